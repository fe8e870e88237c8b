using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ZenneNo
{
    /// <summary>
    /// Intro dialog pop-up, removed from the screen manager when OK is clicked.
    /// </summary>
    class DialogScreenLevel1:GameScreen
    {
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

        Texture2D imgDialogText;
        Rectangle rectDialogText;
        /// <summary>
        /// The text image drawn on the pop-up; another level's pop-up names its own.
        /// </summary>
        protected string dialogText = "MenuItems/dialogText";

        /// <summary>
        /// These initialisers read the input at construction, so the first Update compares against
        /// the state at that moment.
        /// </summary>
        KeyboardState keyboardState = Keyboard.GetState();
        KeyboardState previousKeyboardState = Keyboard.GetState();

        //mouse
        public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState();



   

        public DialogScreenLevel1()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }



        public override void LoadContent()
        {

            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            //----------Load image
            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBgFacts");

            // imgOkTemp keeps the normal texture so the hover swap can be undone.
            imgOkTemp = imgOk =content.Load<Texture2D>("MenuItems/ok");
            imgOkHover =content.Load<Texture2D>("MenuItems/okHover");

            imgDialogText = content.Load<Texture2D>(dialogText);

            //---------rectangles
            viewport = ScreenManager.GraphicsDevice.Viewport;
            // Centres the pop-up in the viewport: a 600 px texture in a 1280 px viewport gives X
            // 340.
            rectPopUp = new Rectangle((viewport.Width / 2) - (backgroundTexture.Width / 2), (viewport.Height / 2) - (backgroundTexture.Height / 2), backgroundTexture.Width, backgroundTexture.Height);

            // OK is centred horizontally, with its top 60 px above the pop-up's bottom edge.
            rectOk = new Rectangle(rectPopUp.X + rectPopUp.Width / 2 - imgOk.Width / 2, rectPopUp.Y + rectPopUp.Height - 60, imgOk.Width, imgOk.Height);
            rectDialogText = new Rectangle(rectPopUp.X , rectPopUp.Y , imgDialogText.Width, imgDialogText.Height);


        }
        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The base update always gets false for coveredByOtherScreen, whatever the caller
            // passes.
            base.Update(gameTime, otherScreenHasFocus, false);

            mouseState = Mouse.GetState();
            keyboardState = Keyboard.GetState();

            //------------when pointer is on close button
            if (rectOk.Contains(mouseState.X, mouseState.Y))
            {
               
                //texture to show when hovered 
                imgOk = imgOkHover;

                // A click is a release: the button was down last frame and is up now, with the
                // pointer over OK.
                if (previousMouseState.LeftButton == ButtonState.Pressed &&
        mouseState.LeftButton == ButtonState.Released)
                {
                    //to close screen
                    this.ScreenManager.RemoveScreen(this);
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

            //color drawn is semi transparent 
            spriteBatch.Draw(backgroundTexture, rectPopUp, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));

            //---------ok
            spriteBatch.Draw(imgOk, rectOk, Color.White);
            //-dialog
            spriteBatch.Draw(imgDialogText, rectDialogText, Color.White);

            spriteBatch.End();


        }


    }
}
