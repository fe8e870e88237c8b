/*
 * A level-complete popup with an OK button. Clicking OK overwrites levels.txt in the application's
 * startup folder with the number 11. It then removes this screen and loads a BackgroundScreen
 * through LoadingScreen. Like the quiz popup, a click is a left-button release that follows a
 * recorded press.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;

namespace ZenneNo
{
    class VictoryScreenLevel1 : GameScreen
    {
        KeyboardState keyboardState;
        private KeyboardState previousKeyboardState = Keyboard.GetState();
        ContentManager content;
        Texture2D backgroundTexture;
        Texture2D imgComplete;
        Viewport viewport;
        Rectangle rectPopUp, rectOk;
        /// <summary>
        /// imgOk is the texture drawn, switched between the normal and hover textures in Update.
        /// </summary>
        Texture2D imgOk, imgOkTemp, imgOkHover;
        public MouseState mouseState = Mouse.GetState(), previousMouseState = Mouse.GetState();
        

        public VictoryScreenLevel1()
        {
            TransitionOnTime = System.TimeSpan.FromSeconds(0.5);
            TransitionOffTime = System.TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            imgComplete = content.Load<Texture2D>("MenuItems/completed");
            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBgFacts");
            imgOkTemp = imgOk = content.Load<Texture2D>("MenuItems/ok");
            imgOkHover = content.Load<Texture2D>("MenuItems/okHover");
            viewport = ScreenManager.GraphicsDevice.Viewport;
            // The popup is centred in the viewport, using the background texture's own size.
            rectPopUp = new Rectangle(viewport.Width / 2 - backgroundTexture.Width / 2, viewport.Height / 2 - backgroundTexture.Height / 2, backgroundTexture.Width, backgroundTexture.Height);
            // OK is centred horizontally. Its top is two button heights above the popup bottom;
            // for example, a bottom at 700 and a 50 px button give Y = 600.
            rectOk = new Rectangle(rectPopUp.X + rectPopUp.Width / 2 - imgOk.Width / 2, rectPopUp.Y + rectPopUp.Height - imgOk.Height*2, imgOk.Width, imgOk.Height);
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // False is passed for coveredByOtherScreen, so the base update never sees this popup
            // as covered.
            base.Update(gameTime, otherScreenHasFocus, false);

            keyboardState = Keyboard.GetState();
            mouseState = Mouse.GetState();

            if (rectOk.Contains(mouseState.X, mouseState.Y))
            {
                imgOk = imgOkHover;
                // A click counts on release after a press.
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    // FileMode.Create makes the file if it is missing and truncates it if it
                    // exists, so it ends up holding only the line written next.
                    FileStream fs = new FileStream(System.Windows.Forms.Application.StartupPath + "\\levels.txt", FileMode.Create);
                    StreamWriter streamWriter = new StreamWriter(fs);
                    streamWriter.WriteLine(11);
                    streamWriter.Close();
                    fs.Close();
                    // The screen removes itself before the loading screen is started.
                    this.ScreenManager.RemoveScreen(this);
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new BackgroundScreen());
                }
            }
            else
            {
                imgOk = imgOkTemp;
            }
            // Kept wherever the pointer is, so a press released away from OK is not taken for a
            // click once the pointer comes back over it.
            previousMouseState = mouseState;
        }


        public override void Draw(GameTime gameTime)
        {
            SpriteBatch sprite = ScreenManager.SpriteBatch;
            sprite.Begin();
            sprite.Draw(backgroundTexture, rectPopUp, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            sprite.Draw(imgOk, rectOk, Color.White);
            // The completion image is drawn last and stretched over the whole popup rectangle, so
            // it lies on top of the OK button's area.
            sprite.Draw(imgComplete, rectPopUp, Color.White);
            sprite.End();
        }
    }
}
