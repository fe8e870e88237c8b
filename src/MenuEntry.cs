using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ZenneNo
{
    /// <summary>
    /// One line of text in a MenuScreen. The menu places it each frame and raises Selected when
    /// the player chooses it.
    /// </summary>
    class MenuEntry
    {
        string text;

        public event EventHandler<PlayerIndexEventArgs> Selected;

        public Vector2 Position { get; set; }

        public MenuEntry(string text)
        {
            this.text = text;
        }

        public virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        /// <summary>
        /// Nothing of an entry changes from frame to frame: Draw shows the selection as it is.
        /// </summary>
        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
        }

        /// <summary>
        /// The selected entry is yellow, the others white; both fade with the menu's transition.
        /// Called inside the menu's SpriteBatch Begin and End.
        /// </summary>
        public virtual void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            Color color = (isSelected ? Color.Yellow : Color.White) * screen.TransitionAlpha;

            screen.ScreenManager.SpriteBatch.DrawString(screen.ScreenManager.Font, text, Position, color);
        }

        public virtual int GetHeight(MenuScreen screen)
        {
            return screen.ScreenManager.Font.LineSpacing;
        }

        public virtual int GetWidth(MenuScreen screen)
        {
            return (int)screen.ScreenManager.Font.MeasureString(text).X;
        }
    }
}
