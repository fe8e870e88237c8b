/*
 * Shows a centred pause popup with Resume, Achievements and Main Menu buttons over the running
 * game. Escape, detected on its press edge, or a release-click on Resume removes this screen; Main
 * Menu loads a new BackgroundScreen through LoadingScreen, and Achievements adds an
 * AchievementsScreen on top. The layout is fixed in LoadContent from the viewport size at that
 * moment, and input is ignored while another screen covers this one.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace ZenneNo
{
    /// <summary>
    /// The pause menu comes up over the top of the game,
    /// giving the player options to resume, view achievements or return to the main menu.
    /// </summary>
    class LevelPauseScreen : GameScreen
    {
        KeyboardState keyboardState;
        ContentManager content;
       
      
        Texture2D backgroundTexture; 
        Viewport viewport; 
        Rectangle rectPopUp;
        Rectangle rectResume; 
        Rectangle rectMainMenu; 
        Rectangle rectAchievements; 
    
        Texture2D imgResume;
        Texture2D imgResumeTemp;
        Texture2D imgResumeHover;
 
        
        Texture2D imgMenu;
        Texture2D imgMenuTemp;
        Texture2D imgMenuHover;

        
        Texture2D imgAchievements;
        Texture2D imgAchievementsTemp;
        Texture2D imgAchievementsHover;
        
       SpriteFont pauseFont;
        /// <summary>
        /// Captured at construction, so if Escape is still held when the popup appears it does not
        /// close it at once; the key must be released and pressed again.
        /// </summary>
        KeyboardState previousKeyboardState = Keyboard.GetState();
       public MouseState mouseState = Mouse.GetState();
       /// <summary>
       /// A click is a Pressed-to-Released change between these two readings while the pointer is
       /// over a button.
       /// </summary>
       public MouseState previousMouseState = Mouse.GetState();



        #region Initialization

        public LevelPauseScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            pauseFont = content.Load<SpriteFont>("pausefont");

            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBg");

            imgResume = imgResumeTemp = content.Load<Texture2D>("MenuItems/resume");
            imgResumeHover = content.Load<Texture2D>("MenuItems/resumeHover");

            imgMenu = imgMenuTemp = content.Load<Texture2D>("MenuItems/menu");
            imgMenuHover = content.Load<Texture2D>("MenuItems/menuHover");

            imgAchievements = imgAchievementsTemp = content.Load<Texture2D>("MenuItems/achievements");
            imgAchievementsHover = content.Load<Texture2D>("MenuItems/achievementsHover");

            // Read once here, so the popup is not re-centred if the viewport changes later; for
            // example a 1280×720 viewport and an 800×600 popup texture put rectPopUp at (240, 60).
            viewport = ScreenManager.GraphicsDevice.Viewport;
            // Sized to the popup texture and centred in the viewport; the buttons are placed
            // relative to it.
            rectPopUp = new Rectangle(viewport.Width / 2 - backgroundTexture.Width / 2, viewport.Height / 2 - backgroundTexture.Height / 2,backgroundTexture.Width,backgroundTexture.Height);
            // The three buttons share the X offset 270 and sit 80 pixels apart vertically, so they
            // move with the popup's centred corner.
            rectResume = new Rectangle(rectPopUp.X+270, rectPopUp.Y+260, imgResume.Width, imgResume.Height);
            rectAchievements = new Rectangle(rectPopUp.X + 270, rectPopUp.Y+340, imgMenu.Width, imgMenu.Height);
            rectMainMenu = new Rectangle(rectPopUp.X + 270, rectPopUp.Y+420, imgMenu.Width, imgMenu.Height);

        }

        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }


        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the state of the game.
        /// </summary>
       
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            
            // Passing false stops the base update treating this screen as covered while the
            // achievements screen sits on top of it; the real flag still gates input below.
            base.Update(gameTime, otherScreenHasFocus, false);
            keyboardState = Keyboard.GetState();
            mouseState = Mouse.GetState();
            if (!coveredByOtherScreen)
            {
                
                   
                // Edge test: only the update where Escape goes from up to down closes the popup,
                // and previousKeyboardState is refreshed only while uncovered.
                if (keyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape))
                {
                    ScreenManager.RemoveScreen(this);
                }
                previousKeyboardState = keyboardState;
                if (rectResume.Contains(mouseState.X, mouseState.Y))
                {
                    imgResume = imgResumeHover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        ScreenManager.RemoveScreen(this);
                    }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgResume = imgResumeTemp;
                }
                
                if (rectMainMenu.Contains(mouseState.X, mouseState.Y))
                {
                    imgMenu = imgMenuHover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        // Builds a new BackgroundScreen; its static fileRead flag keeps it from
                        // reading achievements.txt again if the main menu already did.
                        LoadingScreen.Load(ScreenManager, false, ControllingPlayer, new BackgroundScreen());
                    }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgMenu = imgMenuTemp;
                }

                 if (rectAchievements.Contains(mouseState.X, mouseState.Y))
                {
                    imgAchievements = imgAchievementsHover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        // Opened for ControllingPlayer, whereas the main menu's buttons pass
                        // PlayerIndex.One.
                        ScreenManager.AddScreen(new AchievementsScreen(), ControllingPlayer);
                    }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgAchievements = imgAchievementsTemp;
                }
                // Kept on every uncovered update too, so a press released away from the buttons
                // is not taken for a click once the pointer comes back over one.
                previousMouseState = mouseState;
            }
          
        }


        /// <summary>
        /// Draws the pause menu screen.
        /// </summary>
       
        public override void Draw(GameTime gameTime)
        {
         
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            // Only the popup background is tinted by TransitionAlpha; the label and the buttons
            // are drawn at full colour.
            spriteBatch.Draw(backgroundTexture, rectPopUp, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            // The label sits at a fixed offset from the popup's corner, so it follows the centring
            // done in LoadContent.
            spriteBatch.DrawString(pauseFont, "Pause", new Vector2(rectPopUp.X + 285, rectPopUp.Y + 175), Color.Black);
            spriteBatch.Draw(imgResume, rectResume, Color.White);
            spriteBatch.Draw(imgMenu, rectMainMenu, Color.White);
            spriteBatch.Draw(imgAchievements, rectAchievements, Color.White);
            spriteBatch.End();
          
          
        }
        #endregion
    }
}
