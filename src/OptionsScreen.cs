/*
 * Shows a centred options pop-up with an OK button that swaps to a hover image under the pointer
 * and closes the screen on a completed click. A click does not remove the screen at once: it sets
 * TransitionPosition to 1 and clickedClose. After that, Draw shows only a fade to black, and
 * Update removes the screen once TransitionPosition is back at 0 or below. pauseAlpha adds a
 * separate darkening while another screen covers this one.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ZenneNo
{
    class OptionsScreen: GameScreen
    {
        /// <summary>
        /// Kept between 0 and 1; Update moves it by 1/32 per call, so a full fade in or out takes
        /// 32 updates.
        /// </summary>
        float pauseAlpha;
        SpriteFont achievementFont;
        KeyboardState keyboardState;
        ContentManager content;

      Texture2D backgroundTexture;
      Viewport viewport;

        //---------rectangles
       Rectangle rectPopUp;
       Rectangle rectOk;

         //Ok image
        Texture2D imgOk;//intitial ok image
        Texture2D imgOkTemp;
        Texture2D imgOkHover;//ok image when hovered with mouse

        Texture2D imgOptionsText;

         Vector2 achievementDescription;

        bool clickedClose = false;
        KeyboardState previousKeyboardState = Keyboard.GetState();
         int tooltip = 0;
        //mouse
        public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState();

   

        public OptionsScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(2);
        }




        public override void LoadContent()
        {

            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            //----------Load image
            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBgFacts");
          
            imgOkTemp = imgOk = content.Load<Texture2D>("MenuItems/ok");
            imgOkHover = content.Load<Texture2D>("MenuItems/okHover");

            imgOptionsText = content.Load<Texture2D>("MenuItems/optionsText");


             achievementFont = content.Load<SpriteFont>("panelfont");
            //---------rectangles
            viewport = ScreenManager.GraphicsDevice.Viewport;
            rectPopUp = new Rectangle((viewport.Width / 2) - (backgroundTexture.Width / 2), (viewport.Height / 2) - (backgroundTexture.Height / 2), backgroundTexture.Width, backgroundTexture.Height);

           
            // The button's top sits two button heights above the pop-up's bottom edge, which
            // leaves one button height of margin below it.
            rectOk = new Rectangle(rectPopUp.X + rectPopUp.Width / 2 - imgOk.Width / 2, rectPopUp.Y + rectPopUp.Height - imgOk.Height * 2, imgOk.Width, imgOk.Height);

          
        }
        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The base update is always told the screen is not covered, while the real flag still
            // drives pauseAlpha below.
            base.Update(gameTime, otherScreenHasFocus, false);

            keyboardState = Keyboard.GetState();
            mouseState = Mouse.GetState();

            // Gradually fade in or out depending on whether we are covered by the pause screen.
            if (coveredByOtherScreen)
                pauseAlpha = Math.Min(pauseAlpha + 1f / 32, 1);
            else
                pauseAlpha = Math.Max(pauseAlpha - 1f / 32, 0);

            // This check runs before the click handling, so the screen is never removed in the
            // same update as the click that sets the flag.
            if (TransitionPosition <= 0 && clickedClose)
            {
                this.ScreenManager.RemoveScreen(this);
            }

            //------------when pointer is on close button
            if (rectOk.Contains(mouseState.X, mouseState.Y))
            {
               
                //texture to show when hovered 
                imgOk = imgOkHover;

                // A click counts only when the button was held on the previous update and is
                // released on this one while the pointer is over OK.
                if (previousMouseState.LeftButton == ButtonState.Pressed &&
        mouseState.LeftButton == ButtonState.Released)
                {
                    //to close screen
                    TransitionPosition = 1;
                    // Clearing pauseAlpha leaves the transition alone to set the fade in Draw.
                    pauseAlpha = 0;
                    clickedClose = true;
                }

            }
            else
            {
                imgOk = imgOkTemp;
            }

            //sets previous mouse state to mouse state wherever the pointer is, so a press
            //released away from OK is not taken for a click once the pointer comes back over it
            previousMouseState = mouseState;

            


         

        }//eof updaet



        public override void Draw(GameTime gameTime)
        {


            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();


            // After a click the pop-up is no longer drawn, so only the fade below shows.
            if (!clickedClose)
            {
                //color drawn is semi transparent 
                spriteBatch.Draw(backgroundTexture, rectPopUp, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));

                //---------ok
                spriteBatch.Draw(imgOk, rectOk, Color.White);
                //options words
                spriteBatch.Draw(imgOptionsText, rectPopUp, Color.White);
            }

            spriteBatch.End();


            if ((TransitionPosition > 0) || (pauseAlpha > 0))
            {
                // With TransitionAlpha 1 and pauseAlpha 1 this gives Lerp(0, 1, 0.5) = 0.5, a
                // half-black overlay; with pauseAlpha 0 it is just 1 - TransitionAlpha.
                float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);

                ScreenManager.FadeBackBufferToBlack(alpha);
            }



        }





    }
}
