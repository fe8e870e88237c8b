using System;
using Microsoft.Xna.Framework;

namespace ZenneNo
{
    /// <summary>
    /// Where a screen stands in its transition: coming on, fully on, going off or fully off.
    /// </summary>
    enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    /// <summary>
    /// One layer of the game's screens. The ScreenManager updates and draws it; it fades on when
    /// added and off when exiting. TransitionPosition runs from 1 (off) to 0 (on); a screen that
    /// sets it back to 1 fades on again over TransitionOnTime.
    /// </summary>
    abstract class GameScreen
    {
        public TimeSpan TransitionOnTime { get; protected set; }
        public TimeSpan TransitionOffTime { get; protected set; }
        public float TransitionPosition { get; protected set; } = 1;
        public float TransitionAlpha
        {
            get { return 1f - TransitionPosition; }
        }
        public ScreenState ScreenState { get; protected set; } = ScreenState.TransitionOn;
        bool isExiting;
        bool otherScreenHasFocus;

        /// <summary>
        /// True while no other screen has focus and this one is coming on or on.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return !otherScreenHasFocus &&
                       (ScreenState == ScreenState.TransitionOn || ScreenState == ScreenState.Active);
            }
        }

        public ScreenManager ScreenManager { get; internal set; }
        public PlayerIndex? ControllingPlayer { get; internal set; }

        public virtual void LoadContent() { }
        public virtual void UnloadContent() { }

        /// <summary>
        /// Moves the transition: off while exiting (then the screen is removed) or covered, on
        /// otherwise.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;

            if (isExiting)
            {
                ScreenState = ScreenState.TransitionOff;
                if (!UpdateTransition(gameTime, TransitionOffTime, 1))
                    ScreenManager.RemoveScreen(this);
            }
            else if (coveredByOtherScreen)
            {
                ScreenState = UpdateTransition(gameTime, TransitionOffTime, 1) ? ScreenState.TransitionOff : ScreenState.Hidden;
            }
            else
            {
                ScreenState = UpdateTransition(gameTime, TransitionOnTime, -1) ? ScreenState.TransitionOn : ScreenState.Active;
            }
        }

        /// <summary>
        /// Steps TransitionPosition towards 0 (direction -1) or 1 (direction 1); returns false once
        /// it has arrived.
        /// </summary>
        bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float delta = 1;
            if (time > TimeSpan.Zero)
                delta = (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);

            TransitionPosition += delta * direction;

            if ((direction < 0 && TransitionPosition <= 0) || (direction > 0 && TransitionPosition >= 1))
            {
                TransitionPosition = MathHelper.Clamp(TransitionPosition, 0, 1);
                return false;
            }
            return true;
        }

        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        /// <summary>
        /// Fades the screen off; the ScreenManager removes it once the fade ends.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
                ScreenManager.RemoveScreen(this);
            else
                isExiting = true;
        }
    }
}
