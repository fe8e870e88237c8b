/*
 * Shows a continent-selection map. LoadContent fetches textures and a looping menu song, then
 * places every continent, marker and button as an offset from a paper rectangle centered in the
 * viewport. The first Update reads a saved level number from a text file beside the executable,
 * and that number decides whether the bonus marker is clickable and padlocked. Each Update swaps
 * in hover images for regions under the pointer. A press followed by a release inside the back
 * button, North America or the unlocked bonus loads the next screen through LoadingScreen. Draw
 * paints everything back to front with whichever images Update last picked.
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
using System.Windows.Forms;
#endregion

namespace ZenneNo
{
    class LevelMapChooserScreen : GameScreen
    {
        #region Graphics

        Texture2D imgSaveTheWorldLogo;
        Rectangle rectStartGame, rectBack;
        Texture2D imgPath;
        Rectangle rectPath;
        /// <summary>
        /// The bonus marker, which only responds to clicks once the saved level equals 11.
        /// </summary>
        Texture2D imgBonus, imgBonusHover, imgBonusTemp;
        Rectangle rectBonus;

        #endregion

        #region Fields

        /// <summary>
        /// Created once in LoadContent and emptied in UnloadContent; it owns every texture and the
        /// song this screen loads.
        /// </summary>
        ContentManager content;
        Texture2D mapLevelChooser;
        Texture2D imgPaper;
        Rectangle rectPaper;
        Texture2D imgChooseContinent;
        Rectangle rectChooseContinent;

        Texture2D imgPadlock;

        /// <summary>
        /// Each button or region keeps three textures: the one Draw uses, the plain one (Temp) that
        /// Update restores when the pointer leaves, and the hover one it swaps in while the pointer
        /// is over it.
        /// </summary>
        Texture2D imgStartGame, imgStartGameTemp, imgStartGameHover;
        Texture2D imgBack, imgBackTemp, imgBackHover;

        /// <summary>
        /// Top-left of the logo, centered horizontally; the start button rectangle is placed
        /// relative to it.
        /// </summary>
        Vector2 vectSaveTheWorldLogo;
        #endregion


        /// <summary>
        /// Avalible continents
        /// </summary> 

        #region North America
        Texture2D imgNorthAmerica, imgNorthAmericaTemp, imgNorthAmericaHover;
        /// <summary>
        /// Hovering this one area highlights Alaska and Greenland together with North America, and
        /// a click here starts the first level.
        /// </summary>
        Rectangle rectNorthAmerica;
        #endregion

        #region Alaska
        Texture2D imgAlaska, imgAlaskaTemp, imgAlaskaHover;
        Rectangle rectAlaska;
        #endregion

        #region Greenland
        Texture2D imgGreenland, imgGreenlandTemp, imgGreenlandHover;
        Rectangle rectGreenland;
        #endregion

        /// <summary>
        /// Continents with padlock - disabled
        /// </summary>
        #region South America
        Texture2D imgSouthAmerica, imgSouthAmericaTemp, imgSouthAmericaHover;
        /// <summary>
        /// These rectangles serve as hover areas in Update and as anchors for the padlock positions
        /// in Draw.
        /// </summary>
        Rectangle rectSouthAmerica;
        #endregion
        #region Europe
        Texture2D imgEurope, imgEuropeTemp, imgEuropeHover;
        Rectangle rectEurope;
        #endregion
        #region Asia
        Texture2D imgAsia, imgAsiaTemp, imgAsiaHover;
        Rectangle rectAsia;
        #endregion
        #region Oceania
        Texture2D imgOceania, imgOceaniaTemp, imgOceaniaHover;
        Rectangle rectOceania;
        #endregion
        #region Africa
        Texture2D imgAfrica, imgAfricaTemp, imgAfricaHover;
        Rectangle rectAfrica;
        #endregion
        #region Madagascar
        /// <summary>
        /// Update never tests this rectangle, so Madagascar always keeps its plain image.
        /// </summary>
        Texture2D imgMadagascar, imgMadagascarTemp, imgMadagascarHover;
        Rectangle rectMadagascar;
        #endregion
        /// <summary>
        /// Started in LoadContent only when nothing is already playing; UnloadContent stops it.
        /// </summary>
        Song mainMenuSound;

        /// <summary>
        /// A click is detected on the release edge: previous state Pressed and current state
        /// Released. Both start from the real mouse so the first comparison uses an actual state.
        /// </summary>
        public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState();

        /// <summary>
        /// fileRead makes the file read happen once per screen instance. level holds the first line
        /// of the file as an integer, and the value 11 unlocks the bonus.
        /// </summary>
        public bool fileRead = false;
        public int level = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        public LevelMapChooserScreen()
        {
            // Half-second fades; during them Draw tints the background with TransitionAlpha.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        /// <summary>
        /// Load graphics content for the game
        /// </summary>
        public override void LoadContent()
        {
            // Reuses the existing manager if content is loaded again.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            imgPaper = content.Load<Texture2D>("MenuItems/paper1");
            imgChooseContinent = content.Load<Texture2D>("MenuItems/chooseContinent");

            // The chained assignment makes the drawn image and its Temp copy the same plain
            // texture at start.
            imgAlaska = imgAlaskaTemp = content.Load<Texture2D>("MenuItems/alaska");
            imgAlaskaHover = content.Load<Texture2D>("MenuItems/alaskaHover");
            imgGreenland = imgGreenlandTemp = content.Load<Texture2D>("MenuItems/greenland");
            imgGreenlandHover = content.Load<Texture2D>("MenuItems/greenlandHover");
            imgNorthAmerica = imgNorthAmericaTemp = content.Load<Texture2D>("MenuItems/northAmerica");
            imgNorthAmericaHover = content.Load<Texture2D>("MenuItems/northAmericaHover");
            imgBonus = imgBonusTemp = content.Load<Texture2D>("MenuItems/D");
            imgBonusHover = content.Load<Texture2D>("MenuItems/DHover");
            imgSouthAmerica = imgSouthAmericaTemp = content.Load<Texture2D>("MenuItems/southAmerica");
            imgSouthAmericaHover = content.Load<Texture2D>("MenuItems/southAmericaHover");
            imgEurope = imgEuropeTemp = content.Load<Texture2D>("MenuItems/europe");
            imgEuropeHover = content.Load<Texture2D>("MenuItems/europeHover");
            imgAsia = imgAsiaTemp = content.Load<Texture2D>("MenuItems/asia");
            imgAsiaHover = content.Load<Texture2D>("MenuItems/asiaHover");
            imgOceania = imgOceaniaTemp = content.Load<Texture2D>("MenuItems/oceania");
            imgOceaniaHover = content.Load<Texture2D>("MenuItems/oceaniaHover");
            imgAfrica = imgAfricaTemp = content.Load<Texture2D>("MenuItems/africa");
            imgAfricaHover = content.Load<Texture2D>("MenuItems/africaHover");
            imgMadagascar = imgMadagascarTemp = content.Load<Texture2D>("MenuItems/madagaskar");
            imgMadagascarHover = content.Load<Texture2D>("MenuItems/madagaskarHover");

            imgPadlock = content.Load<Texture2D>("MenuItems/padLock");

            mapLevelChooser = content.Load<Texture2D>("MenuItems/mapLevelChooser");


            imgStartGame = imgStartGameTemp = content.Load<Texture2D>("MenuItems/startGame");
            imgStartGameHover = content.Load<Texture2D>("MenuItems/startGameHover");
            imgSaveTheWorldLogo = content.Load<Texture2D>("MenuItems/saveTheWorldLogo");
            imgBack = imgBackTemp = content.Load<Texture2D>("MenuItems/back");
            imgBackHover = content.Load<Texture2D>("MenuItems/backHover");
            imgPadlock = content.Load<Texture2D>("MenuItems/padLock");
            imgPath = content.Load<Texture2D>("MenuItems/path");
            mainMenuSound = content.Load<Song>("Sounds/mainMenuSound");
            // Played once loaded: the menu's Start stops its music before opening the map.
            if (MediaPlayer.State != MediaState.Playing)
            {
                MediaPlayer.Play(mainMenuSound);
                MediaPlayer.IsRepeating = true;
            }

            // Integer division centers the logo. For example, a 1280-wide viewport and a 400-wide
            // logo give X = 640 - 200 = 440, so the start button lands at 540, 130.
            vectSaveTheWorldLogo.X = (ScreenManager.GraphicsDevice.Viewport.Width / 2) - (imgSaveTheWorldLogo.Width / 2);
            vectSaveTheWorldLogo.Y = 50;

            /// <summary>
            /// Paper Initialization
            /// </summary>
            rectPaper = new Rectangle(
                ScreenManager.GraphicsDevice.Viewport.Width / 2 - imgPaper.Width / 2,
                ScreenManager.GraphicsDevice.Viewport.Height / 2 - imgPaper.Height / 2,
                imgPaper.Width,
                imgPaper.Height);
            // Every map element below is offset from the paper's top-left corner. For example,
            // with a 1280x720 viewport and a 1000x700 paper, the paper sits at 140, 10, so the
            // path is at 240, 280.
            rectPath = new Rectangle(rectPaper.X + 100, rectPaper.Y + 270,
                imgPath.Width,
                imgPath.Height);
            /// <summary>
            /// Continents initialization - 1st parameter is the offset from the paper's left, 2nd parameter - from its top;
            /// </summary>
            rectAlaska = new Rectangle(rectPaper.X + 55, rectPaper.Y + 170,
                imgAlaska.Width,
                imgAlaska.Height);

            // Rectangle sizes come from each texture, so a hover image is drawn stretched to the
            // plain image's size.
            rectNorthAmerica = new Rectangle(rectPaper.X + 175, rectPaper.Y + 170,
                imgNorthAmerica.Width,
                imgNorthAmerica.Height);

            rectGreenland = new Rectangle(rectPaper.X + 275, rectPaper.Y + 120,
                imgGreenland.Width,
                imgGreenland.Height);

            // Placed just below the path, so the bonus marker appears to sit on it.
            rectBonus = new Rectangle(rectPaper.X + 120, rectPaper.Y + 350,
                        imgBonus.Width,
                        imgBonus.Height);

            rectSouthAmerica = new Rectangle(rectPaper.X + 220, rectPaper.Y + 445,
                imgSouthAmerica.Width,
                imgSouthAmerica.Height);

            rectEurope = new Rectangle(rectPaper.X + 450, rectPaper.Y + 255,
                imgEurope.Width,
                imgEurope.Height);

            rectAsia = new Rectangle(rectPaper.X + 550, rectPaper.Y + 200,
                imgAsia.Width,
                imgAsia.Height);

            rectAfrica = new Rectangle(rectPaper.X + 430, rectPaper.Y + 430,
                imgAfrica.Width,
                imgAfrica.Height);
            rectMadagascar = new Rectangle(rectPaper.X + 610, rectPaper.Y + 610,
                imgMadagascar.Width,
                imgMadagascar.Height);
            rectOceania = new Rectangle(rectPaper.X + 900, rectPaper.Y + 600,
                imgOceania.Width,
                imgOceania.Height);
            // Derived from the logo position; Update recomputes the same values every frame.
            rectStartGame = new Rectangle((int)vectSaveTheWorldLogo.X + 100, (int)vectSaveTheWorldLogo.Y + 80,
                imgStartGame.Width,
                imgStartGame.Height);

            // Centered horizontally and raised 130 pixels above the paper's bottom edge.
            rectBack = new Rectangle(
                ScreenManager.GraphicsDevice.Viewport.Width / 2 - imgBack.Width / 2,
                rectPaper.Y + rectPaper.Height - 130,
                imgBack.Width,
                imgBack.Height);
            // Centered, then nudged 45 pixels right and pinned 5 pixels from the top.
            rectChooseContinent = new Rectangle(ScreenManager.GraphicsDevice.Viewport.Width / 2 - imgChooseContinent.Width / 2 + 45, 5,
                imgChooseContinent.Width,
                imgChooseContinent.Height);
        }

        /// <summary>
        /// Unload graphics content
        /// </summary>
        public override void UnloadContent()
        {
            // Unloading releases every texture and the song loaded through this manager, and
            // stopping the player keeps the menu music from running into the next screen.
            content.Unload();
            MediaPlayer.Stop();
        }

        /// <summary>
        /// Updates the state of the game.  
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Always ensure to call base class
            base.Update(gameTime, otherScreenHasFocus, false);
            // Reading the file here rather than in LoadContent means it happens on the first
            // Update; until then level is 0.
            if (!fileRead)
            { 
                // OpenOrCreate creates an empty file on first run, which sends control to the else
                // branch so the file gets seeded with 0.
                FileStream fstream = new FileStream(Application.StartupPath + "\\levels.txt", FileMode.OpenOrCreate);
                {
                    StreamReader sr = new StreamReader(fstream);
                    if (!sr.EndOfStream)
                    {
                        // Only the first line is read. int.Parse throws on text that is not a
                        // whole number, and in that case fileRead stays false.
                        level = int.Parse(sr.ReadLine());
                    }
                    else
                    {
                        // The writer shares the stream, which is still at position 0 in an empty
                        // file, so it writes "0" and a newline as the first line.
                        StreamWriter sw = new StreamWriter(fstream);
                        sw.WriteLine(0);
                        sw.Close();                
                    }
                
                    sr.Close();
                    fstream.Close();
                    // Set only after the read or seed completes, so the file is touched once per
                    // screen instance.
                    fileRead = true;
                }
            }

            // Polled once per update so every region test in this frame sees the same state.
            mouseState = Mouse.GetState();
            // Kept at the same spot each frame, relative to the logo vector.
            rectStartGame.X = (int)vectSaveTheWorldLogo.X + 100;
            rectStartGame.Y = (int)vectSaveTheWorldLogo.Y + 80;

            /// <summary>
            /// Return to menu block
            /// </summary>
            if (rectBack.Contains(mouseState.X, mouseState.Y))
            {
                imgBack = imgBackHover;
                // The click fires on release: a frame with the button down followed by a frame
                // with it up, both inside the rectangle.
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    // Replaces this screen with BackgroundScreen through LoadingScreen.
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new BackgroundScreen());
                }
                // Copying the state here makes any later test in this same frame compare Released
                // with Released, so one release can trigger at most one region per update.
                previousMouseState = mouseState;
            }
            else
            {
                imgBack = imgBackTemp;
            }

            // The three northern regions share one hit area, so their hover images switch
            // together.
            if (rectNorthAmerica.Contains(mouseState.X, mouseState.Y))
            {
                imgNorthAmerica = imgNorthAmericaHover;
                imgAlaska = imgAlaskaHover;
                imgGreenland = imgGreenlandHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    // Clicking North America opens the first level's intro screen.
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new Level1IntroScreen());
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgNorthAmerica = imgNorthAmericaTemp;
                imgAlaska = imgAlaskaTemp;
                imgGreenland = imgGreenlandTemp;
            }

            // The test is for exactly 11, so a value of 10, 12 or any other number leaves the
            // bonus inert and padlocked.
            if (level == 11)
            {
                if (rectBonus.Contains(mouseState.X, mouseState.Y))
                {
                    imgBonus = imgBonusHover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        // Clicking the unlocked bonus opens Level1Delivery.
                        LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new Level1Delivery());
                    }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgBonus = imgBonusTemp;
                }
            }
            // For this and the regions after it, hovering only swaps the image; they open no
            // screen.
            if (rectSouthAmerica.Contains(mouseState.X, mouseState.Y))
            {
                imgSouthAmerica = imgSouthAmericaHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgSouthAmerica = imgSouthAmericaTemp;
            }

            if (rectEurope.Contains(mouseState.X, mouseState.Y))
            {
                imgEurope = imgEuropeHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgEurope = imgEuropeTemp;
            }

            if (rectAsia.Contains(mouseState.X, mouseState.Y))
            {
                imgAsia = imgAsiaHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgAsia = imgAsiaTemp;
            }

            if (rectOceania.Contains(mouseState.X, mouseState.Y))
            {
                imgOceania = imgOceaniaHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgOceania = imgOceaniaTemp;
            }

            if (rectAfrica.Contains(mouseState.X, mouseState.Y))
            {
                imgAfrica = imgAfricaHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgAfrica = imgAfricaTemp;
            }
            // Kept on every update too, so a press released away from the buttons is not taken
            // for a click once the pointer comes back over one.
            previousMouseState = mouseState;
        }

        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The sprite batch and viewport come from the shared ScreenManager.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle viewportRect = new Rectangle(0, 0, viewport.Width, viewport.Height);

            // Everything between Begin and End is drawn in call order, so each later draw covers
            // the earlier ones.
            spriteBatch.Begin();
            // Draw the background
            spriteBatch.Draw(mapLevelChooser, viewportRect,
                             new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            // Only the background takes the transition tint; the paper and everything on it are
            // drawn at full color.
            spriteBatch.Draw(imgPaper, rectPaper, Color.White);

            /// <summary>
            /// Continents drawing
            /// </summary>
            spriteBatch.Draw(imgAlaska, rectAlaska, Color.White);
            // Each draw uses the image Update last chose, hover or plain.
            spriteBatch.Draw(imgGreenland, rectGreenland, Color.White);
            spriteBatch.Draw(imgNorthAmerica, rectNorthAmerica, Color.White);
            spriteBatch.Draw(imgSouthAmerica, rectSouthAmerica, Color.White);
            spriteBatch.Draw(imgEurope, rectEurope, Color.White);
            spriteBatch.Draw(imgAsia, rectAsia, Color.White);
            spriteBatch.Draw(imgOceania, rectOceania, Color.White);
            spriteBatch.Draw(imgAfrica, rectAfrica, Color.White);
            spriteBatch.Draw(imgMadagascar, rectMadagascar, Color.White);

            // The path and bonus marker come after the continents so they sit on top of the map.
            spriteBatch.Draw(imgPath, rectPath, Color.White);
            spriteBatch.Draw(imgBonus, rectBonus, Color.White);
            /// <summary>
            /// Padlocks - for not availible continents
            /// </summary>
            spriteBatch.Draw(imgPadlock, new Vector2(rectSouthAmerica.X + 60, rectSouthAmerica.Y + 80), Color.White);
            // Each padlock is a fixed offset from its continent's top-left and is drawn at the
            // texture's own size via a Vector2 position.
            spriteBatch.Draw(imgPadlock, new Vector2(rectEurope.X + 75, rectEurope.Y + 75), Color.White);
            spriteBatch.Draw(imgPadlock, new Vector2(rectAsia.X + 200, rectAsia.Y + 120), Color.White);
            spriteBatch.Draw(imgPadlock, new Vector2(rectOceania.X + 40, rectOceania.Y + 25), Color.White);
            spriteBatch.Draw(imgPadlock, new Vector2(rectAfrica.X + 100, rectAfrica.Y + 80), Color.White);
            // The bonus marker keeps its padlock until level 11 unlocks it.
            if (level != 11)
            {
                // Set 5 pixels right of and above the bonus marker's corner.
                spriteBatch.Draw(imgPadlock, new Vector2(rectBonus.X + 5, rectBonus.Y - 5), Color.White);
            }

            // The back button and title are drawn last, over the map and padlocks.
            spriteBatch.Draw(imgBack, rectBack, Color.White);
            spriteBatch.Draw(imgChooseContinent, rectChooseContinent, Color.White);
            spriteBatch.End();
            
        }
    }
}
