/*
 * Level map chooser screen: a world map on a sheet of paper with six clickable continents, plus
 * Start Game and Back buttons under a centred logo. LoadContent loads every texture, starts the
 * menu song if nothing is already playing, and lays out all rectangles relative to the viewport,
 * the paper and the logo. Update swaps each button or continent to its hover texture while the
 * cursor is over it and treats a release of the left button there as a click. Start Game and every
 * continent load Level1IntroScreen, and Back loads BackgroundScreen. Draw paints the map
 * background with the transition fade, then the paper, continents, padlocks and buttons in that
 * order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    class LevelMapChooserScreen2 : GameScreen
    {
        //Main Menu Items
        Texture2D imgSaveTheWorldLogo;
        /// <summary>
        /// Hit areas of the two buttons; their size is taken from the button textures.
        /// </summary>
        Rectangle rectStartGame, rectBack;
        ContentManager content;
        Texture2D mapLevelChooser;

        //Checkpoints
        Texture2D imgPaper;
        /// <summary>
        /// Placed so the paper is centred in the viewport; every continent rectangle is offset from
        /// its top-left corner.
        /// </summary>
        Rectangle rectPaper;

        Texture2D imgPadlock;

        //Buttons
        Texture2D imgStartGame, imgStartGameTemp, imgStartGameHover, imgBack, imgBackTemp, imgBackHover;
        /// <summary>
        /// Top-left corner of the logo; both buttons are placed relative to it.
        /// </summary>
        Vector2 vectSaveTheWorldLogo;

        //Map
        Texture2D imgNorthAmerica, imgNorthAmericaTemp, imgNorthAmericaHover;
        Rectangle rectNorthAmerica;
        Texture2D imgSouthAmerica, imgSouthAmericaTemp, imgSouthAmericaHover;
        Rectangle rectSouthAmerica;
        Texture2D imgEurope, imgEuropeTemp, imgEuropeHover;
        Rectangle rectEurope;
        Texture2D imgAsia, imgAsiaTemp, imgAsiaHover;
        Rectangle rectAsia;
        Texture2D imgOceania, imgOceaniaTemp, imgOceaniaHover;
        Rectangle rectOceania;
        Texture2D imgAfrica, imgAfricaTemp, imgAfricaHover;
        Rectangle rectAfrica;
        Song mainMenuSound;

        /// <summary>
        /// previousMouseState holds the state from the last update so a press followed by a release
        /// can be told apart from a held button.
        /// </summary>
        public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState();

        public LevelMapChooserScreen2()
        {
            this.TransitionOnTime = TimeSpan.FromSeconds(.5);
            this.TransitionOffTime = TimeSpan.FromSeconds(.5);
        }

        public override void LoadContent()
        {
            if(content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            //Main Menu Items
            imgPaper = content.Load<Texture2D>("MenuItems/paper2");
            // The normal texture goes into both the drawn field and its Temp copy, so leaving
            // hover can bring it back.
            imgNorthAmerica = imgNorthAmericaTemp = content.Load<Texture2D>("MenuItems/northAmerica2");
            imgNorthAmericaHover = content.Load<Texture2D>("MenuItems/northAmericaHover2");
            imgSouthAmerica = imgSouthAmericaTemp = content.Load<Texture2D>("MenuItems/southAmerica2");
            imgSouthAmericaHover = content.Load<Texture2D>("MenuItems/southAmericaHover2");
            imgEurope = imgEuropeTemp = content.Load<Texture2D>("MenuItems/europe2");
            imgEuropeHover = content.Load<Texture2D>("MenuItems/europeHover2");
            imgAsia = imgAsiaTemp = content.Load<Texture2D>("MenuItems/asia2");
            imgAsiaHover = content.Load<Texture2D>("MenuItems/asiaHover2");
            imgOceania = imgOceaniaTemp = content.Load<Texture2D>("MenuItems/oceania2");
            imgOceaniaHover = content.Load<Texture2D>("MenuItems/oceaniaHover2");
            imgAfrica = imgAfricaTemp = content.Load<Texture2D>("MenuItems/africa2");
            imgAfricaHover = content.Load<Texture2D>("MenuItems/africaHover2");
            imgPadlock = content.Load<Texture2D>("MenuItems/padLock");

            mapLevelChooser = content.Load<Texture2D>("MenuItems/mapLevelChooser");
            imgStartGame = imgStartGameTemp = content.Load<Texture2D>("MenuItems/startGame");
            imgStartGameHover = content.Load<Texture2D>("MenuItems/startGameHover");
            imgSaveTheWorldLogo = content.Load<Texture2D>("MenuItems/saveTheWorldLogo");
            imgBack = imgBackTemp = content.Load<Texture2D>("MenuItems/back");
            imgBackHover = content.Load<Texture2D>("MenuItems/backHover");
            imgPadlock = content.Load<Texture2D>("MenuItems/padLock");

            mainMenuSound = content.Load<Song>("Sounds/mainMenuSound");

            // The menu song is started only when nothing is playing, so a song already playing
            // carries on instead of restarting.
            if (MediaPlayer.State != MediaState.Playing)
            {
                MediaPlayer.Play(mainMenuSound);
                MediaPlayer.IsRepeating = true;
            }

            //Main Menu Items
            vectSaveTheWorldLogo.X = (this.ScreenManager.GraphicsDevice.Viewport.Width / 2) - (imgSaveTheWorldLogo.Width / 2);
            vectSaveTheWorldLogo.Y = 50;
   
            //Map
            rectPaper = new Rectangle((this.ScreenManager.GraphicsDevice.Viewport.Width / 2) - (imgPaper.Width / 2), (this.ScreenManager.GraphicsDevice.Viewport.Height / 2) - (imgPaper.Height / 2), imgPaper.Width, imgPaper.Height);
            
            // Offsets in pixels from the paper's top-left corner, each region as large as its
            // texture, so the layout moves with the paper.
            rectNorthAmerica = new Rectangle(rectPaper.X + 50, rectPaper.Y + 100, imgNorthAmerica.Width, imgNorthAmerica.Height);
            rectSouthAmerica = new Rectangle(rectPaper.X + 120, rectPaper.Y + 380, imgSouthAmerica.Width, imgSouthAmerica.Height);
            rectEurope = new Rectangle(rectPaper.X + 670, rectPaper.Y + 295, imgEurope.Width, imgEurope.Height);
            rectAsia = new Rectangle(rectPaper.X + 790, rectPaper.Y + 260, imgAsia.Width, imgAsia.Height);
            rectOceania = new Rectangle(rectPaper.X + 1080, rectPaper.Y + 640, imgOceania.Width, imgOceania.Height);
            rectAfrica = new Rectangle(rectPaper.X + 620, rectPaper.Y + 480, imgAfrica.Width, imgAfrica.Height);


            //Main Menu Items
            rectStartGame = new Rectangle((int)vectSaveTheWorldLogo.X + 100, (int)vectSaveTheWorldLogo.Y + 80, imgStartGame.Width, imgStartGame.Height);
            rectBack = new Rectangle((int)vectSaveTheWorldLogo.X + 100, (int)vectSaveTheWorldLogo.Y + 160, imgBack.Width, imgBack.Height);
            
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, false);

            // A click counts on the frame the left button goes from Pressed to Released.
            // previousMouseState is saved at the end of every update, and also in each hovered
            // button or region, so a click is taken by the first one under the cursor.
            mouseState = Mouse.GetState();
            // Start Game's position is set again from the logo every update; its size stays as set
            // in LoadContent.
            rectStartGame.X = (int)vectSaveTheWorldLogo.X + 100;
            rectStartGame.Y = (int)vectSaveTheWorldLogo.Y + 80;

            //Main Menu Item
            if (rectStartGame.Contains(mouseState.X, mouseState.Y))
            {
                imgStartGame = imgStartGameHover;
                // A click on Start Game loads the first level's intro and stops the menu song, so
                // the song does not carry on into the level.
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new Level1IntroScreen());
                    MediaPlayer.Stop();
                }
                    previousMouseState = mouseState;
            }
            else
            {
                imgStartGame = imgStartGameTemp;
            }
            //Main Menu Item
            if (rectBack.Contains(mouseState.X, mouseState.Y))
            {
                imgBack = imgBackHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    // Back returns to BackgroundScreen; the menu song is left playing.
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new BackgroundScreen());
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgBack = imgBackTemp;
            }

            //Map
            if (rectNorthAmerica.Contains(mouseState.X, mouseState.Y))
            {
                imgNorthAmerica = imgNorthAmericaHover;
                // Every continent loads the same Level1IntroScreen as Start Game, but unlike Start
                // Game these clicks leave the song playing.
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new Level1IntroScreen());
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgNorthAmerica = imgNorthAmericaTemp;
            }

            //Map
            if (rectSouthAmerica.Contains(mouseState.X, mouseState.Y))
            {
                imgSouthAmerica = imgSouthAmericaHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new Level1IntroScreen());
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgSouthAmerica = imgSouthAmericaTemp;
            }

            //Map
            if (rectEurope.Contains(mouseState.X, mouseState.Y))
            {
                imgEurope = imgEuropeHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new Level1IntroScreen());
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgEurope = imgEuropeTemp;
            }

            //Map
            if (rectAsia.Contains(mouseState.X, mouseState.Y))
            {
                imgAsia = imgAsiaHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new Level1IntroScreen());
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgAsia = imgAsiaTemp;
            }

            //Map
            if (rectOceania.Contains(mouseState.X, mouseState.Y))
            {
                imgOceania = imgOceaniaHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new Level1IntroScreen());
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgOceania = imgOceaniaTemp;
            }

            //Map
            if (rectAfrica.Contains(mouseState.X, mouseState.Y))
            {
                imgAfrica = imgAfricaHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new Level1IntroScreen());
                }
                previousMouseState = mouseState;
            }
            else
            {
                imgAfrica = imgAfricaTemp;
            }
            // Saved once more here so the next update compares against this frame even when the
            // cursor is over nothing.
            previousMouseState = mouseState;
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullScreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            spriteBatch.Begin();
                                    
            // Only the background is tinted by TransitionAlpha, so it fades in and out with the
            // screen's transition while everything else is drawn at full colour.
            spriteBatch.Draw(mapLevelChooser, fullScreen, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));

            // The paper is drawn before the continents so they appear on top of it.
            spriteBatch.Draw(this.imgPaper, this.rectPaper, Color.White);

            spriteBatch.Draw(this.imgNorthAmerica, this.rectNorthAmerica, Color.White);
            spriteBatch.Draw(this.imgSouthAmerica, this.rectSouthAmerica, Color.White);
            spriteBatch.Draw(this.imgEurope, this.rectEurope, Color.White);
            spriteBatch.Draw(this.imgAsia, this.rectAsia, Color.White);
            spriteBatch.Draw(this.imgOceania, this.rectOceania, Color.White);
            spriteBatch.Draw(this.imgAfrica, this.rectAfrica, Color.White);

            // Padlocks are drawn 20 right of and 30 below the corner of every continent except
            // North America. They are only drawn, and the clicks on those continents still work.
            spriteBatch.Draw(this.imgPadlock, new Vector2(rectSouthAmerica.X + 20, rectSouthAmerica.Y + 30), Color.White);
            spriteBatch.Draw(this.imgPadlock, new Vector2(rectEurope.X + 20, rectEurope.Y + 30), Color.White);
            spriteBatch.Draw(this.imgPadlock, new Vector2(rectAsia.X + 20, rectAsia.Y + 30), Color.White);
            spriteBatch.Draw(this.imgPadlock, new Vector2(rectOceania.X + 20, rectOceania.Y + 30), Color.White);
            spriteBatch.Draw(this.imgPadlock, new Vector2(rectAfrica.X + 20, rectAfrica.Y + 30), Color.White);

            // The buttons are drawn last, above the map.
            spriteBatch.Draw(this.imgStartGame, this.rectStartGame, Color.White);
            spriteBatch.Draw(this.imgBack, this.rectBack, Color.White);

            spriteBatch.End();

        }

    }
}
