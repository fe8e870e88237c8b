/*
 * Runs the main menu that sits beneath the other menu screens: it loads the menu art and music,
 * animates an anchor point that every button is positioned from, and turns mouse releases over a
 * button into opening the level chooser, options, achievements or encyclopedia screens or
 * quitting. On the first update in the process it loads eleven counters from achievements.txt into
 * public static fields, first filling the file with zeros if it is empty, and the exit button
 * writes them back in the same order. Update must run before the first Draw, because Update is
 * what places the buttons; Draw then layers the art back to front.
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
using System.IO;
#endregion

namespace ZenneNo
{
    /// <summary>
    /// The main menu screen shown behind the other menus.
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        #region Fields

        
        /// <summary>
        /// Static, so it survives new BackgroundScreen instances: a menu reopened from the pause
        /// screen's main-menu button does not read the file again while this stays true.
        /// </summary>
        public static bool fileRead = false;
        /// <summary>
        /// The eleven counters from here down match, in order, the eleven lines of
        /// achievements.txt; Update reads them and the exit button writes them in exactly this
        /// sequence, so adding one means changing the reader, the zero-filled default and the
        /// writer together.
        /// </summary>
        public static int achievementGrower = 0;
        public static int achievementDefender = 0;
        public static int achievementGreenGreenEverywhere = 0;
        public static int achievementPopcorn = 0;
        public static int achievementWheatness = 0;
        public static int achievementPartyTime = 0;
        public static int achievementScrapIron = 0;
        public static int achievementExplorer = 0;
        public static int achievementGateKeeper = 0;
        public static int achievementMadeIt = 0;
        public static int scrapIronCounter = 0; 
        

        ContentManager content;

        Texture2D backgroundTexture;

        Texture2D imgMan;
        Texture2D imgTheLast; 

        Rectangle rectMan;
        Rectangle rectTheLast; 

        Song mainMenuSound; 

        Viewport viewport;

        Rectangle rectStartGame;
        Rectangle rectOptions;
        Rectangle rectAchievements;
        Rectangle rectEncyclopedia;
        Rectangle rectCredits;
        Rectangle rectExit;


        Texture2D imgStartGame;
        Texture2D imgStartGameTemp;
        Texture2D imgStartGameHover;

        Texture2D imgOptions;
        Texture2D imgOptionsTemp;
        Texture2D imgOptionsHover;

        Texture2D imgAchievements;
        Texture2D imgAchievementsTemp;
        Texture2D imgAchievementsHover;

        Texture2D imgEncyclopedia;
        Texture2D imgEncyclopediaTemp;
        Texture2D imgEncyclopediaHover;

        Texture2D imgCredits;
        Texture2D imgCreditsTemp;
        Texture2D imgCreditsHover;


        Texture2D imgExit;
        Texture2D imgExitTemp;
        Texture2D imgExitHover;


        Texture2D imgSaveTheWorldLogo;

        /// <summary>
        /// Anchor for all menu buttons; Update re-centres its X on the viewport each frame and
        /// moves its Y between startPositionY and startPositionY + movingRange. The logo texture
        /// itself is drawn at the origin, not at this point.
        /// </summary>
        Vector2 vectSaveTheWorldLogo;
        float startPositionY = 50;
        /// <summary>
        /// Per-update step in pixels, not scaled by elapsed time, so with a range of 10 one sweep
        /// takes about 100 updates regardless of frame rate.
        /// </summary>
        float movingSpeed = 0.1f;
        float movingRange = 10f;
       public MouseState mouseState = Mouse.GetState();
       /// <summary>
       /// A click is a Pressed-to-Released change between previousMouseState, saved during the last
       /// uncovered update, and mouseState, while the pointer is over a button.
       /// </summary>
       public MouseState previousMouseState = Mouse.GetState();

       Texture2D imgPlanet;
       /// <summary>
       /// Radians, increased in Update by 1/16 per second of game time, so the planet turns once in
       /// about 2π × 16 ≈ 100 seconds.
       /// </summary>
       float RotationAngle;

       /// <summary>
       /// 2 makes the anchor move down the screen (Y grows) and 8 makes it move up; only these two
       /// values are ever assigned.
       /// </summary>
       int direction = 2;


        #endregion

        #region Initialization

        public BackgroundScreen() 
        {
            
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        /// <summary>
        /// Loads graphics content for this screen and starts the menu music.
        /// </summary>
        public override void LoadContent()
        {
            // Created once per instance and reused if LoadContent runs again; UnloadContent
            // releases everything loaded through it.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            // Starts off screen to the left, but the first Update replaces X with the centred
            // value, so only startPositionY carries over.
            vectSaveTheWorldLogo = new Vector2(-500, startPositionY);

            backgroundTexture = content.Load<Texture2D>("MenuItems/start_menu_bg");
            imgMan = content.Load<Texture2D>("MenuItems/colony");
            imgTheLast = content.Load<Texture2D>("MenuItems/the-last");

            imgStartGame = imgStartGameTemp = content.Load<Texture2D>("MenuItems/startscreenStartButton");
            imgStartGameHover = content.Load<Texture2D>("MenuItems/startscreenStartButtonHover");

            imgOptions = imgOptionsTemp = content.Load<Texture2D>("MenuItems/options");
            imgOptionsHover = content.Load<Texture2D>("MenuItems/optionsHover");

            imgAchievements = imgAchievementsTemp = content.Load<Texture2D>("MenuItems/achievements");
            imgAchievementsHover = content.Load<Texture2D>("MenuItems/achievementsHover");

            imgEncyclopedia = imgEncyclopediaTemp = content.Load<Texture2D>("MenuItems/encyclopedia");
            imgEncyclopediaHover = content.Load<Texture2D>("MenuItems/encyclopediaHover");

            imgCredits = imgCreditsTemp = content.Load<Texture2D>("MenuItems/credits");
            imgCreditsHover = content.Load<Texture2D>("MenuItems/creditsHover");

            imgExit = imgExitTemp = content.Load<Texture2D>("MenuItems/startscreenExitButton");
            imgExitHover = content.Load<Texture2D>("MenuItems/exitHover");

            imgExitHover = content.Load<Texture2D>("MenuItems/startscreenExitButtonHover");

            imgSaveTheWorldLogo = content.Load<Texture2D>("MenuItems/blueSky");
            imgPlanet = content.Load<Texture2D>("MenuItems/sunshineIntro");

            mainMenuSound = content.Load<Song>("Sounds/mainMenuSound");
            // Music that is already playing is left alone, so returning to the menu does not
            // restart the track; repeat is switched on either way.
            if (MediaPlayer.State != MediaState.Playing)  
            {  
            MediaPlayer.Play(mainMenuSound); 
            }
            MediaPlayer.IsRepeating = true;

            // Starts 600 pixels left of the screen; Update slides it right 10 pixels per update
            // until X reaches 0, which takes 60 updates.
            rectMan = new Rectangle((-600), 0, imgMan.Width, imgMan.Height);
            // Starts 200 pixels down and rises 3 pixels per update while Y > 0; since 200 is not a
            // multiple of 3 it stops at -1 after 67 updates.
            rectTheLast = new Rectangle(0, 200, imgTheLast.Width, imgTheLast.Height);


            // These positions are provisional: Update overwrites X and Y of each button rectangle
            // every frame, so only the widths and heights taken from the textures matter here.
            rectStartGame = new Rectangle((int)vectSaveTheWorldLogo.X, (int)vectSaveTheWorldLogo.Y, imgStartGame.Width, imgStartGame.Height);
            rectOptions = new Rectangle((int)vectSaveTheWorldLogo.X + 100, (int)vectSaveTheWorldLogo.Y + 160, imgOptions.Width, imgOptions.Height);
            rectAchievements = new Rectangle((int)vectSaveTheWorldLogo.X + 100, (int)vectSaveTheWorldLogo.Y + 240, imgAchievements.Width, imgAchievements.Height);
            rectEncyclopedia = new Rectangle((int)vectSaveTheWorldLogo.X + 100, (int)vectSaveTheWorldLogo.Y + 320, imgEncyclopedia.Width, imgEncyclopedia.Height);
            rectCredits = new Rectangle((int)vectSaveTheWorldLogo.X + 100, (int)vectSaveTheWorldLogo.Y + 400, imgCredits.Width, imgCredits.Height);
            rectExit = new Rectangle((int)vectSaveTheWorldLogo.X + 100, (int)vectSaveTheWorldLogo.Y + 480, imgExit.Width, imgExit.Height);
        }
      

        /// <summary>
        /// Unloads graphics content used by this screen.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }


        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the background screen. Unlike most screens, this should not
        /// transition off even if it has been covered by another screen: it is
        /// supposed to be covered, after all! This overload forces the
        /// coveredByOtherScreen parameter to false in order to stop the base
        /// Update method wanting to transition off.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The real coveredByOtherScreen is still used below to block hover and clicks while
            // another screen is on top; the slide, bob and rotation animations keep running either
            // way.
            base.Update(gameTime, otherScreenHasFocus, false);
            if (rectMan.X < 0) rectMan.X += 10; 
            if (rectTheLast.Y > 0) rectTheLast.Y -= 3;
            
            // First update only: FileMode.OpenOrCreate makes an empty file next to the executable
            // if none exists, and an empty file gets eleven zero lines written through the same
            // stream while the static counters keep their current values.
            if (fileRead == false)
            {
                FileStream inputFile = new FileStream(System.Windows.Forms.Application.StartupPath + "\\achievements.txt", FileMode.OpenOrCreate);
                StreamReader strRdr = new StreamReader(inputFile);
                if (strRdr.EndOfStream)
                {
                    StreamWriter strWrt = new StreamWriter(inputFile);
                    strWrt.WriteLine(0);
                    strWrt.WriteLine(0);
                    strWrt.WriteLine(0);
                    strWrt.WriteLine(0);
                    strWrt.WriteLine(0);
                    strWrt.WriteLine(0);
                    strWrt.WriteLine(0);
                    strWrt.WriteLine(0);
                    strWrt.WriteLine(0);
                    strWrt.WriteLine(0);
                    strWrt.WriteLine(0);
                    strWrt.Close();
                }
                else
                {
                    // Each ReadLine must yield an integer: a file with fewer than eleven lines
                    // makes ReadLine return null and int.Parse throw, and so does any non-numeric
                    // line.
                    achievementGrower = int.Parse(strRdr.ReadLine());
                    achievementDefender = int.Parse(strRdr.ReadLine());
                    achievementGreenGreenEverywhere = int.Parse(strRdr.ReadLine());
                    achievementPopcorn = int.Parse(strRdr.ReadLine());
                    achievementWheatness = int.Parse(strRdr.ReadLine());
                    achievementPartyTime = int.Parse(strRdr.ReadLine());
                    achievementScrapIron = int.Parse(strRdr.ReadLine());
                    achievementExplorer = int.Parse(strRdr.ReadLine());
                    achievementGateKeeper = int.Parse(strRdr.ReadLine());
                    achievementMadeIt = int.Parse(strRdr.ReadLine());
                    scrapIronCounter = int.Parse(strRdr.ReadLine());
                }
                strRdr.Close();
                inputFile.Close();
                fileRead = true;
            }
            mouseState = Mouse.GetState();

            // Integer division centres the logo's width in the viewport, for example a 1280-wide
            // viewport and a 1000-wide texture give X = 640 - 500 = 140; it is recomputed every
            // frame, so it follows viewport changes.
            vectSaveTheWorldLogo.X = ScreenManager.GraphicsDevice.Viewport.Width / 2 - imgSaveTheWorldLogo.Width / 2;
            // With speed 0.1 and range 10, Y climbs from 50 by 0.1 per update until it exceeds 60,
            // flips to 8, then falls until it drops below 50 and flips back to 2.
            if (direction == 2)
            {
                vectSaveTheWorldLogo.Y = vectSaveTheWorldLogo.Y + movingSpeed;
                if (vectSaveTheWorldLogo.Y > startPositionY + movingRange)
                {
                    direction = 8;
                }
                
            }
            else 
            {
                vectSaveTheWorldLogo.Y = vectSaveTheWorldLogo.Y - movingSpeed;
                if (vectSaveTheWorldLogo.Y < startPositionY)
                {
                    direction = 2;
                }
               
            }
            RotationAngle += (float)gameTime.ElapsedGameTime.TotalSeconds / 16f;
            // Button offsets are fixed pixel distances from the anchor, so all buttons rise and
            // fall together with it.
            rectStartGame.X = (int)vectSaveTheWorldLogo.X + 270;
            rectStartGame.Y = (int)vectSaveTheWorldLogo.Y + 25;

            rectOptions.X = (int)vectSaveTheWorldLogo.X + 50;
            rectOptions.Y = (int)vectSaveTheWorldLogo.Y + 330;

            rectAchievements.X = (int)vectSaveTheWorldLogo.X + 50;
            rectAchievements.Y = (int)vectSaveTheWorldLogo.Y + 410;

            rectEncyclopedia.X = (int)vectSaveTheWorldLogo.X + 240;
            rectEncyclopedia.Y = (int)vectSaveTheWorldLogo.Y + 250;

            rectCredits.X = (int)vectSaveTheWorldLogo.X + 240;
            rectCredits.Y = (int)vectSaveTheWorldLogo.Y + 330;

            rectExit.X = (int)vectSaveTheWorldLogo.X + 880;
            rectExit.Y = (int)vectSaveTheWorldLogo.Y + 85;

            if (!coveredByOtherScreen)
            {
                if (rectStartGame.Contains(mouseState.X, mouseState.Y))
                {
                    imgStartGame = imgStartGameHover;
                    // The click fires on release: the saved state was Pressed and the current one
                    // is Released, with the pointer over this button at the moment of release.
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        // Music is stopped before the level chooser loads, so the
                        // MediaPlayer.State check in LoadContent starts the menu track again when
                        // a new menu is loaded.
                        MediaPlayer.Stop();
                        LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new LevelMapChooserScreen());
                      }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgStartGame = imgStartGameTemp;
                }

                if (rectOptions.Contains(mouseState.X, mouseState.Y))
                {
                    imgOptions = imgOptionsHover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        // Added on top rather than replacing the menu, which stays in the screen
                        // list beneath it and keeps animating.
                        ScreenManager.AddScreen(new OptionsScreen(), PlayerIndex.One);
                    }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgOptions = imgOptionsTemp;
                }

                if (rectAchievements.Contains(mouseState.X, mouseState.Y))
                {
                    imgAchievements = imgAchievementsHover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        ScreenManager.AddScreen(new AchievementsScreen(), PlayerIndex.One);
                    }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgAchievements = imgAchievementsTemp;
                }

                if (rectEncyclopedia.Contains(mouseState.X, mouseState.Y))
                {
                    imgEncyclopedia = imgEncyclopediaHover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        ScreenManager.AddScreen(new EncyclopediaScreen(), PlayerIndex.One);
                    }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgEncyclopedia = imgEncyclopediaTemp;
                }

               
                if (rectExit.Contains(mouseState.X, mouseState.Y))
                {
                    imgExit = imgExitHover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                       
                        
                        // FileMode.Create truncates any existing file, then the counters are
                        // written in the same order Update reads them, with scrapIronCounter last,
                        // before the game exits.
                        FileStream outputFile = new FileStream(System.Windows.Forms.Application.StartupPath + "\\achievements.txt", FileMode.Create);
                        StreamWriter strWrt = new StreamWriter(outputFile);
                        strWrt.WriteLine(achievementGrower);
                        strWrt.WriteLine(achievementDefender);
                        strWrt.WriteLine(achievementGreenGreenEverywhere);
                        strWrt.WriteLine(achievementPopcorn);
                        strWrt.WriteLine(achievementWheatness);
                        strWrt.WriteLine(achievementPartyTime);
                        strWrt.WriteLine(achievementScrapIron);
                        strWrt.WriteLine(achievementExplorer);
                        strWrt.WriteLine(achievementGateKeeper);
                        strWrt.WriteLine(achievementMadeIt);
                        
                        strWrt.WriteLine(scrapIronCounter);
                        strWrt.Close();
                        outputFile.Close();
                  
                        ScreenManager.Game.Exit(); 
                    }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgExit = imgExitTemp;
                }
                // Kept on every uncovered update too, so a press released away from the buttons
                // is not taken for a click once the pointer comes back over one.
                previousMouseState = mouseState;

            }

        }


        /// <summary>
        /// Draws the background screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // Used to stretch the background texture over the whole current viewport.
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            spriteBatch.Begin();
            // Layers are drawn back to front in call order: sky at the origin at its own size, the
            // rotating planet, the sliding title, the stretched background, the colony art, then
            // the buttons.
            spriteBatch.Draw(imgSaveTheWorldLogo, new Vector2(0, 0), Color.White);
            // The origin argument is the texture centre, so the planet spins about its middle, and
            // that middle sits at the viewport centre.
            spriteBatch.Draw(imgPlanet, new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2, ScreenManager.GraphicsDevice.Viewport.Height / 2), null, Color.White, 
                RotationAngle, new Vector2(imgPlanet.Width / 2, imgPlanet.Height / 2), 1, SpriteEffects.None, 0f);
            spriteBatch.Draw(imgTheLast, rectTheLast, Color.White);
            // Only this layer is tinted by TransitionAlpha in all three channels; every other
            // layer is drawn with Color.White.
            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            spriteBatch.Draw(imgMan, rectMan, Color.White);
            spriteBatch.Draw(imgStartGame, rectStartGame, Color.White);
            spriteBatch.Draw(imgOptions, rectOptions, Color.White);
            spriteBatch.Draw(imgAchievements, rectAchievements, Color.White);
            spriteBatch.Draw(imgEncyclopedia, rectEncyclopedia, Color.White);
            // Drawn by position rather than by rectangle, so the hover texture appears at its own
            // size, while the other buttons are stretched to rectangles sized from their normal
            // textures.
            spriteBatch.Draw(imgExit, new Vector2(rectExit.X, rectExit.Y), Color.White);
            spriteBatch.End();

        }
     
        #endregion
    }
}
