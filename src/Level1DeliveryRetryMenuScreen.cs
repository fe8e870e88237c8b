/*
 * Shows a centred pop-up with Retry and Main Menu buttons, swapping each button to its hover
 * texture while the pointer is over it. A click is a left press seen on one update followed by a
 * release on the next, over a button. Retry removes this screen and loads a new Level1Delivery
 * through LoadingScreen; Main Menu does the same with a BackgroundScreen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;
namespace ZenneNo
{
    class Level1DeliveryRetryMenuScreen : GameScreen
    {
        KeyboardState previousKeyboardState = Keyboard.GetState(), keyboardState;

        ContentManager content;

        Texture2D backgroundTexture;

        Viewport viewport;

        Rectangle rectPopUp, rectRetry, rectMainMenu;

        /// <summary>
        /// The Temp fields hold the normal textures so the hover swap can be undone when the
        /// pointer leaves.
        /// </summary>
        Texture2D imgRetry, imgRetryTemp, imgRetryHover, imgMenu, imgMenuTemp, imgMenuHover;
        /// <summary>
        /// Both start from the pointer state at construction, so a mouse button held as the screen
        /// opens and released over a button counts as a click.
        /// </summary>
        public MouseState mouseState = Mouse.GetState(), previousMouseState = Mouse.GetState();

        public Level1DeliveryRetryMenuScreen()
        {
            this.TransitionOnTime = TimeSpan.FromSeconds(0.5);
            this.TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBg");

            imgRetryTemp = imgRetry = content.Load<Texture2D>("MenuItems/retry");
            imgRetryHover = content.Load<Texture2D>("MenuItems/retryHover");

            imgMenuTemp = imgMenu = content.Load<Texture2D>("MenuItems/menu");
            imgMenuHover = content.Load<Texture2D>("MenuItems/menuHover");
        
            viewport = ScreenManager.GraphicsDevice.Viewport;
            // Centres the pop-up: a 1280x720 viewport and a 700x600 texture give X = 640 - 350 =
            // 290 and Y = 360 - 300 = 60. The buttons sit at fixed offsets inside it, 300x100
            // each, the second 160 pixels below the first.
            rectPopUp = new Rectangle((viewport.Width/2) - (backgroundTexture.Width/2),(viewport.Height/2) - (backgroundTexture.Height/2), backgroundTexture.Width, backgroundTexture.Height);

            rectRetry = new Rectangle(rectPopUp.X + 200, rectPopUp.Y + 200, 300, 100);
            rectMainMenu = new Rectangle(rectPopUp.X + 200, rectPopUp.Y + 360, 300, 100);

        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {

            // Passes false for coveredByOtherScreen, so the base update runs as if this pop-up
            // were never covered.
            base.Update(gameTime, otherScreenHasFocus, false);
            keyboardState = Keyboard.GetState();
            mouseState = Mouse.GetState();
            if (keyboardState.IsKeyDown(Keys.Escape) && (previousKeyboardState.IsKeyUp(Keys.Escape)))
            {
            }
            previousKeyboardState = keyboardState;

            if (rectRetry.Contains(mouseState.X, mouseState.Y)) 
            {
                imgRetry = imgRetryHover;
                // Release after press, checked against the previous update's state, so holding the
                // button does nothing until it is let go.
                if ((previousMouseState.LeftButton == ButtonState.Pressed)&&(mouseState.LeftButton == ButtonState.Released))
                {
                    // Removed before the load so the pop-up does not stay on the screen stack.
                    this.ScreenManager.RemoveScreen(this);
                    
                    LoadingScreen.Load(ScreenManager, false, ControllingPlayer, new Level1Delivery());
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgRetry = imgRetryTemp;
            }

            if (rectMainMenu.Contains(mouseState.X, mouseState.Y))
            {
                imgMenu = imgMenuHover;
                if ((previousMouseState.LeftButton == ButtonState.Pressed)&&(mouseState.LeftButton == ButtonState.Released))
                {
                    this.ScreenManager.RemoveScreen(this);
                   
                    LoadingScreen.Load(ScreenManager, false, ControllingPlayer, new BackgroundScreen());
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgMenu = imgMenuTemp;
            }
            // Kept on every update too, so a press released away from the buttons is not taken
            // for a click once the pointer comes back over one.
            previousMouseState = mouseState;
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            
            spriteBatch.Begin();
            // Tinting all channels with TransitionAlpha fades the pop-up in and out; the buttons
            // use white and are not faded.
            spriteBatch.Draw(
                backgroundTexture,
                rectPopUp,
                new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            
            spriteBatch.Draw(imgRetry,rectRetry,Color.White);
            spriteBatch.Draw(imgMenu,rectMainMenu,Color.White);
            
            spriteBatch.End();
        }
    }
}
