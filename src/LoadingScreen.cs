using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ZenneNo
{
    /// <summary>
    /// Moves between screens: every current screen exits, and once they have all gone the new
    /// screens are added. A slow load shows "Loading..." while it runs.
    /// </summary>
    class LoadingScreen : GameScreen
    {
        bool loadingIsSlow;
        bool otherScreensAreGone;
        GameScreen[] screensToLoad;

        LoadingScreen(bool loadingIsSlow, GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Starts the move. A loading screen has no fade-off, so a later call removes an earlier
        /// one at once, and a screen that calls this on every frame of its fade loads one set.
        /// </summary>
        public static void Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer, params GameScreen[] screensToLoad)
        {
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();

            screenManager.AddScreen(new LoadingScreen(loadingIsSlow, screensToLoad), controllingPlayer);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (otherScreensAreGone)
            {
                ScreenManager.RemoveScreen(this);

                foreach (GameScreen screen in screensToLoad)
                    ScreenManager.AddScreen(screen, ControllingPlayer);

                // The load took a while: the next frame must not try to catch up.
                ScreenManager.Game.ResetElapsedTime();
            }
        }

        /// <summary>
        /// The old screens are gone once this is the only screen left and fully on; the new ones
        /// load on the next update, after "Loading..." has been drawn once.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (ScreenState == ScreenState.Active && ScreenManager.GetScreens().Length == 1)
                otherScreensAreGone = true;

            if (loadingIsSlow)
            {
                SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
                SpriteFont font = ScreenManager.Font;
                Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                const string message = "Loading...";
                Vector2 textSize = font.MeasureString(message);
                Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - textSize) / 2;

                spriteBatch.Begin();
                spriteBatch.DrawString(font, message, textPosition, Color.White * TransitionAlpha);
                spriteBatch.End();
            }
        }
    }
}
