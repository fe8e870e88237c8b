namespace ZenneNo
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    /// <summary>
    /// The game over pop-up is shown when the level is lost. Clicking the
    /// OK button removes it and goes back to the background screen.
    /// </summary>
    class GameOverScreenLevel1 : GameScreen
    {
        #region Fields

        /// <summary>
        /// Read at construction so the first Update compares against the real input state.
        /// </summary>
        KeyboardState previousKeyboardState = Keyboard.GetState();
        KeyboardState keyboardState;
        public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState();
        ContentManager content;
        Texture2D backgroundTexture, imgOk, imgOkTemp, imgOkHover, imgGameover;
        Viewport viewport;
        Rectangle rectPopUp, rectOk;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public GameOverScreenLevel1()
        {
            // TransitionAlpha, used in Draw, fades the pop-up background over these times.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        /// <summary>
        /// Loads graphics content for this screen into its own ContentManager
        /// and lays out the pop-up and its OK button in the middle of the viewport.
        /// </summary>
        public override void LoadContent()
        {
            // Created only once, so calling LoadContent again reuses the same manager.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            imgGameover = content.Load<Texture2D>("MenuItems/gameover");
            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBgFacts");
            imgOkTemp = imgOk = content.Load<Texture2D>("MenuItems/ok");
            imgOkHover = content.Load<Texture2D>("MenuItems/okHover");
            viewport = ScreenManager.GraphicsDevice.Viewport;
            rectPopUp = new Rectangle(viewport.Width / 2 - backgroundTexture.Width / 2, viewport.Height / 2 - backgroundTexture.Height / 2, backgroundTexture.Width, backgroundTexture.Height);
            // Centred horizontally, with its bottom one button height above the pop-up's bottom.
            // Pop-up 400x300 at (200,150) with a 100x50 button gives (350,350).
            rectOk = new Rectangle(rectPopUp.X + rectPopUp.Width / 2 - imgOk.Width / 2, rectPopUp.Y + rectPopUp.Height - imgOk.Height * 2, imgOk.Width, imgOk.Height);
        }


        /// <summary>
        /// Unloads graphics content for this screen.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }

        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the pop-up: highlights the OK button on hover and
        /// leaves the screen when it is clicked.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passes false so the base update never treats this pop-up as covered.
            base.Update(gameTime, otherScreenHasFocus, false);
            keyboardState = Keyboard.GetState();
            mouseState = Mouse.GetState();

            if (rectOk.Contains(mouseState.X, mouseState.Y))
            {
                imgOk = imgOkHover;
                // Fires on release after a press.
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    // Removes itself before loading the background screen.
                    ScreenManager.RemoveScreen(this);
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new BackgroundScreen());
                }
            }
            else
                imgOk = imgOkTemp;
            // Kept wherever the pointer is, so a press released away from OK is not taken for a
            // click once the pointer comes back over it.
            previousMouseState = mouseState;
        }


        /// <summary>
        /// Draws the game over pop-up.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();
            // Only the background is tinted by TransitionAlpha; the OK button and game-over art
            // draw at full colour, with the art last.
            spriteBatch.Draw(backgroundTexture, rectPopUp, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            spriteBatch.Draw(imgOk, rectOk, Color.White);
            spriteBatch.Draw(imgGameover, rectPopUp, Color.White);
            spriteBatch.End();
        }

        #endregion
    }
}
