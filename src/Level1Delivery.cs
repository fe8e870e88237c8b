/*
 * Runs a level, as a screen of the screen manager, in which the player steers a tractor along a
 * road under cannon fire. LoadContent builds the tractor, the cursor marker, the shared sounds and
 * four kinds of cannon, all sharing one explosion list and the tractor animation. Each active
 * Update scrolls the camera by keys or screen edges, turns road clicks into a target X for the
 * tractor, advances enemies and explosions, and checks the pause button. HandleInput then turns
 * the pause flag and the static collision flag into overlay screens. Draw renders everything
 * through the camera transform and fades for transitions and covering screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    class Level1Delivery : GameScreen
    {
        /// <summary>
        /// Stays true until the welcome overlay has been added, so that overlay is added only once.
        /// </summary>
        public bool WelcomeScreenState = true; 

	
        /// <summary>
        /// These sounds are static so the enemy classes can play them; LoadContent must run before
        /// any enemy Update uses them.
        /// </summary>
        public static SoundEffect explosionSound;
        public static SoundEffect cannonThrowSound; 

        ContentManager content;
        SpriteFont gameFont;
		
        GraphicsDevice device;
		
		Song background1Song;

        KeyboardState keyboardState;
		/// <summary>
		/// Mouse positions are in screen coordinates; the code adds the camera position before
		/// comparing them with world rectangles such as the road and the pause button.
		/// </summary>
		public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState(); 

        int screenWidth;
        int screenHeight;

        int camPosX;
        int camPosY;
		
		bool tractorMoving = false;
        float tractorSpeed = 0.5f;
        /// <summary>
        /// The world X that the tractor's center drives toward; it only matters while tractorMoving
        /// is true.
        /// </summary>
        int pointPlace = 30;
		
		bool footsteps = false;
        Vector2 vectFootsteps = Vector2.Zero;

        TimeSpan currentTotalGameTime;

        Camera2d cam;

        Viewport viewport;

        Texture2D imgBg;
		
        Rectangle rectBg;

        List<EnemyBonus_1> enemies;
        List<Enemy2Bonus_1> enemies2;
        List<Enemy3Bonus_1> enemies3;
        List<Enemy4Bonus_1> enemies4; 

        List<Animation> destroyedCannonBalls;

        Animation tractorAnimation;
        Animation footstepsAnimation;

        Rectangle rectRoad;

        float pauseAlpha;

        /// <summary>
        /// Cannons set this when a landing ball overlaps the tractor. It is static so enemies can
        /// reach it without a reference to the level.
        /// </summary>
        public static bool collidedWithTractor = false; 

        Texture2D imgTwoStones;

        SoundEffectInstance seiTractorDelivery;
        SoundEffect tractorSoundDelivery;

        Texture2D imgPause,imgPauseTemp,imgPauseHover; 
        Rectangle rectPause;
        bool pause = false;

		public Level1Delivery()
		{
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
			
			// Taken from the display mode only to size the camera; each active Update replaces
			// both values with the viewport size.
			screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
			screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
						
            cam = new Camera2d(2000, 1242, 10, screenWidth, screenHeight);
			
			rectBg = new Rectangle(0,0,Camera2d.cameraWidth,Camera2d.cameraHeight);

            enemies = new List<EnemyBonus_1>();
            enemies2 = new List<Enemy2Bonus_1>();
            enemies3 = new List<Enemy3Bonus_1>();
            enemies4 = new List<Enemy4Bonus_1>(); 

            destroyedCannonBalls = new List<Animation>(); 

            currentTotalGameTime = TimeSpan.Zero;
            tractorAnimation = new Animation();
            footstepsAnimation = new Animation();

            // The road band covers world Y 580 to 680 across the whole map; only clicks inside it
            // move the tractor.
            rectRoad = new Rectangle(0, 580, Camera2d.cameraWidth, 100); 
		}
				
		public override void LoadContent()
		{
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            imgPauseTemp = imgPause = content.Load<Texture2D>("MenuItems/deliveryPause");
            imgPauseHover = content.Load<Texture2D>("MenuItems/deliveryPauseHover");

            explosionSound = content.Load<SoundEffect>("Sounds/explosionSound");
            cannonThrowSound = content.Load<SoundEffect>("Sounds/cannonThrowSound"); 

            gameFont = content.Load<SpriteFont>("gamefont");
			imgBg = content.Load<Texture2D>("Level1/Level1Delivery");
            imgTwoStones = content.Load<Texture2D>("Level1/stonesLevel1Delivery"); 

			// The tractor starts at world (5, 600), inside the road band.
			tractorAnimation.Initialize(content.Load<Texture2D>("Level1/level1DeliveryTractor"), new Vector2(5, 600), 60, 40, 5, 200, Color.White, false, 1f, true, false);
            footstepsAnimation.Initialize(content.Load<Texture2D>("Level1/footStepsAnimation"), new Vector2(-50, -50), 30, 37, 4, 200, Color.White, false, 1f, true, false);

            tractorSoundDelivery = content.Load<SoundEffect>("Sounds/tractorSound"); 
			background1Song = content.Load<Song>("Sounds/lvl1BackgroundSong2");

            seiTractorDelivery = tractorSoundDelivery.CreateInstance(); 
			
			// Each call places a cannon at world (x, y) and passes the last value as its time. For
			// Enemy2Bonus_1, that is the number of seconds between a ball landing and the next
			// shot.
			AddEnemy(160, 150, 6);
			AddEnemy(1020, 200, 5); 			
			AddEnemy(1385, 150, 3); 
            
			AddEnemy2(450, 730, 7); 
			AddEnemy2(1680, 730, 4); 
				
			AddEnemy3(910, 730, 4); 
			AddEnemy3(1135, 730, 5); 
				
			AddEnemy4(550, 230, 7); 
			AddEnemy4(1690, 230, 6); 

            // Parked at (-50, -50) until the first active Update pins it to the screen corner.
            rectPause = new Rectangle( -50, -50, imgPause.Width, imgPause.Height); 

			// Resets elapsed time so the loading work doesn't show up as one long first frame.
			ScreenManager.Game.ResetElapsedTime(); 
		}
		
		public override void UnloadContent()
		{
			MediaPlayer.Stop();			
			content.Unload();
		}		
		
		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
            // Passes false for covered, so the base update always treats this screen as uncovered;
            // a covering screen only shows here as the pauseAlpha dim.
            base.Update(gameTime, otherScreenHasFocus, false);
			
			// pauseAlpha moves by 1/32 per update, so a full dim or undim takes 32 updates.
			if (coveredByOtherScreen)
                pauseAlpha = Math.Min(pauseAlpha + (1f/32), 1);
            else
                pauseAlpha = Math.Max(pauseAlpha - (1f/32), 0);
			
			mouseState = Mouse.GetState();         
			keyboardState = Keyboard.GetState();
			
			camPosX = (int)cam.Pos.X;
            camPosY = (int)cam.Pos.Y;
			
            if (IsActive)
            {
                if (WelcomeScreenState)
                {
                    // Adds the welcome overlay once the transition position has dropped to 0.75,
                    // then clears the flag so this happens only once.
                    if (TransitionPosition <= 0.75)
                    {
                        this.ScreenManager.AddScreen(new DeliverWelcomeScreenLevel1(), ControllingPlayer);
                        WelcomeScreenState = false;
                    }
                }

				
				
				viewport = this.ScreenManager.GraphicsDevice.Viewport;
				screenWidth = viewport.Width;
				screenHeight = viewport.Height;
				

				
				
				// Restarts the song whenever it isn't playing, so it loops.
				if (MediaPlayer.State != MediaState.Playing)
				{
					MediaPlayer.Play(background1Song);
				}
				
				if (keyboardState.IsKeyDown(Keys.Left))
				{
					cam.decreaseX();
				}
				if (keyboardState.IsKeyDown(Keys.Right))
				{
					cam.increaseX();
				}
				if (keyboardState.IsKeyDown(Keys.Up))
				{
					cam.decreaseY();
				}
				if (keyboardState.IsKeyDown(Keys.Down))
				{
					cam.increaseY();
				}
				
				
				// Edge scrolling moves the camera the same way the arrow keys do. It triggers when
				// the pointer is within 5 pixels of the right, bottom or top edge, or at the left
				// edge.
				if (mouseState.X > (screenWidth) - 5)
				{
					cam.increaseX();
				}
				if (mouseState.X < 0 + 1)
				{
					cam.decreaseX();
				}				
				if (mouseState.Y > (screenHeight) - 5)
				{
					cam.increaseY();
				}				
				if (mouseState.Y < 0 + 5)
				{
					cam.decreaseY();
				}	                

                // The button is drawn in world space, so adding the camera position keeps it at a
                // fixed screen spot, two button sizes from the right and bottom edges (plus 10
                // down). For example, a 1280-wide viewport and a 64-wide button give X = 1152 +
                // camera X.
                rectPause.X = screenWidth - (rectPause.Width * 2) + (int)cam.Pos.X;
                rectPause.Y = screenHeight - (rectPause.Height * 2) + 10 + (int)cam.Pos.Y; 

                if (seiTractorDelivery.State == SoundState.Playing)
                {
                }
                else
                {
                    // Replays the tractor sound whenever it ends, so it loops.
                    seiTractorDelivery.Play(); 
                }

                // Puts the cursor marker one frame size up and to the left of the pointer, in
                // world coordinates.
                footstepsAnimation.Position.X = mouseState.X + camPosX - footstepsAnimation.FrameWidth;
                footstepsAnimation.Position.Y = mouseState.Y + camPosY - footstepsAnimation.FrameHeight; 
            
				// The level clock only advances during active updates, so cannon delays don't run
				// while an overlay has focus.
				currentTotalGameTime = currentTotalGameTime + gameTime.ElapsedGameTime;

				tractorMovement(); 
				
				UpdateEnemies(gameTime);

                // Explosions are removed on frame 10; the i-- keeps the element that slides into
                // slot i from being skipped.
                for (int i = 0; i < destroyedCannonBalls.Count; i++)
                {
                    destroyedCannonBalls[i].Update(gameTime);

                    if (destroyedCannonBalls[i].currentFrame == 10)
                    {
                        destroyedCannonBalls.Remove(destroyedCannonBalls[i]); 
                        i--;
                    }
                }
			
				tractorAnimation.Update(gameTime);
                footstepsAnimation.Update(gameTime); 

                if (rectPause.Contains(mouseState.X + camPosX, mouseState.Y + camPosY))
                {
                    imgPause = imgPauseHover; 

                    // A click means pressed last update and released now; it only sets the flag,
                    // and HandleInput opens the pause screen.
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        pause = true; 
                    }

                    previousMouseState = mouseState; 
                }
                else
                {
                    imgPause = imgPauseTemp; 
                }
                // Kept on every active update too, so a press released away from the road and the
                // pause button is not taken for a click once the pointer comes back over them.
                previousMouseState = mouseState;
            }
		}
		
		public override void HandleInput(InputState input)
		{
			if (input == null)
                throw new ArgumentNullException("input");
			
			// ControllingPlayer must have a value; reading Value on an empty nullable throws.
			int playerIndex = (int)ControllingPlayer.Value;
			
			KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
			GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];
			// Counts as a pause only when a pad that was connected is now gone.
			bool gamePadDisconnected = !gamePadState.IsConnected && input.GamePadWasConnected[playerIndex];
			
			if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected || pause)
            {
                this.ScreenManager.AddScreen(new LevelPauseScreen(), ControllingPlayer);
                // Clearing the flag after adding the screen makes one click open one pause screen.
                pause = false; 
            }

			
			if(collidedWithTractor)
            {
				// Cleared before the retry menu is added, so one hit opens one menu.
				collidedWithTractor = false;
				this.ScreenManager.AddScreen(new Level1DeliveryRetryMenuScreen(),ControllingPlayer);	
            }
		}
		
		public override void Draw(GameTime gameTime)
		{
			this.ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.CornflowerBlue, 0, 0);
			SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
			
			// The camera transformation makes every draw until End use world coordinates.
			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, cam.get_transformation(device));

			// Draw order sets layering: background, tractor, cannons, then explosions. The stones
			// cover those, and the cursor marker and pause button sit on top.
			spriteBatch.Draw(imgBg, rectBg, Color.White);
			tractorAnimation.Draw(spriteBatch);
			
			DrawEnemies(spriteBatch);

            for(int i = 0; i < destroyedCannonBalls.Count; i++)
            {
                destroyedCannonBalls[i].Draw(spriteBatch); 
            }

            // The stones sit at world (780, 585).
            spriteBatch.Draw(imgTwoStones, new Vector2(900 - 120, 700 - 115), Color.White);

            if(footsteps)
            {
                footstepsAnimation.Draw(spriteBatch);
            }

            spriteBatch.Draw(imgPause, rectPause, Color.White);  

			spriteBatch.End();
			
			if ((TransitionPosition > 0) || (pauseAlpha > 0))
            {
                // For example, a fully transitioned screen (TransitionAlpha 1) with pauseAlpha 1
                // gives Lerp(0, 1, 0.5) = 0.5, a half fade. With pauseAlpha 0, only the transition
                // fade applies.
                float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);

                ScreenManager.FadeBackBufferToBlack(alpha);
            }
		}
		
		
		/**
		 * Pozivi metoda vezani za update-
		 */
		private void tractorMovement()
        {
            // The cursor marker is shown only while the pointer is over the road, and a release
            // there sets the target X.
            if (rectRoad.Contains(mouseState.X + camPosX, mouseState.Y + camPosY))
            {
                footsteps = true; 

                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    pointPlace = mouseState.X + camPosX; 
                    tractorMoving = true;
                }

                // Stored here as well as at the end of Update; the click test compares against the
                // state from the previous update.
                previousMouseState = mouseState; 
            }
            else
            {
                footsteps = false; 
            }

            
			
			// Past world X 1700 the tractor ignores clicks and keeps driving right at
			// tractorSpeed. When its X reaches the camera width, it records the achievement and
			// adds the congratulations screen.
			if(tractorAnimation.Position.X >= 1700)
			{
				tractorAnimation.Position.X +=  tractorSpeed;
				
				if(tractorAnimation.Position.X >= Camera2d.cameraWidth)
				{
					BackgroundScreen.achievementMadeIt = 1;
					this.ScreenManager.AddScreen(new Level1DeliveryCongradulationsScreen(), ControllingPlayer);
				}					
			}
			else
			{
				if (tractorMoving)
				{
					// Moves the tractor's center 0.5 per update toward pointPlace and stops once
					// it reaches or passes it. For example, a center 300 pixels short of the
					// target takes 600 updates.
					if (tractorAnimation.Position.X + (tractorAnimation.FrameWidth / 2) < pointPlace)
					{
						tractorAnimation.Position.X += tractorSpeed;

						if (tractorAnimation.Position.X + (tractorAnimation.FrameWidth / 2) >= pointPlace)
						{
							tractorMoving = false;
						}
					}

					if (tractorAnimation.Position.X + (tractorAnimation.FrameWidth / 2) > pointPlace)
					{
						tractorAnimation.Position.X -= tractorSpeed;

						if (tractorAnimation.Position.X + (tractorAnimation.FrameWidth / 2) <= pointPlace)
						{
							tractorMoving = false;
						}
					}
				}
			}

            
		}
		
		private void DrawEnemies(SpriteBatch spriteBatch)
		{
			for(int i = 0; i < enemies.Count; i++)
				enemies[i].Draw(spriteBatch);

            for (int i = 0; i < enemies2.Count; i++)
                enemies2[i].Draw(spriteBatch);

            for (int i = 0; i < enemies3.Count; i++)
                enemies3[i].Draw(spriteBatch);

            for (int i = 0; i < enemies4.Count; i++)
                enemies4[i].Draw(spriteBatch);
		}
		
		private void UpdateEnemies(GameTime gameTime)
		{
			// Enemies get the level clock rather than the game's total time, so their delays only
			// count active play.
			for(int i = 0; i < enemies.Count; i++)
				enemies[i].Update(gameTime, currentTotalGameTime);
            
            for (int i = 0; i < enemies2.Count; i++)
                enemies2[i].Update(gameTime, currentTotalGameTime);

            for (int i = 0; i < enemies3.Count; i++)
                enemies3[i].Update(gameTime, currentTotalGameTime);
            
            for (int i = 0; i < enemies4.Count; i++)
                enemies4[i].Update(gameTime, currentTotalGameTime);
		}
		
		/**
		 * Metode vezane za add enemy
		 */
		private void AddEnemy(int x, int y, int time)
        {
            // Each cannon gets its own Animation so their frames advance on their own, while the
            // explosion list and the tractor are shared with the level.
            Animation enemyAnimation = new Animation(); 

            enemyAnimation.Initialize(content.Load<Texture2D>("Level1/enemyCanon"), content.Load<Texture2D>("Level1/enemyCanon"), Vector2.Zero, 58, 130, 15, 40, Color.White, false, 1f, true); 

            EnemyBonus_1 enemy = new EnemyBonus_1();
			enemy.Initialize(enemyAnimation, new Vector2(x, y), content.Load<Texture2D>("Level1/cannonBallAnimation"), content.Load<Texture2D>("Level1/cannonBall"), time, destroyedCannonBalls, tractorAnimation);
			enemies.Add(enemy);

        }

        private void AddEnemy2(int x, int y, int time)
        {
            Animation enemyAnimation = new Animation(); 
			
			// Same setup as AddEnemy; only the enemy class differs, and the firing logic lives in
			// Enemy2Bonus_1.
			enemyAnimation.Initialize(content.Load<Texture2D>("Level1/enemyCanon"), content.Load<Texture2D>("Level1/enemyCanon"), Vector2.Zero, 58, 130, 15, 40, Color.White, false, 1f, true); 

            Enemy2Bonus_1 enemy2 = new Enemy2Bonus_1();
			enemy2.Initialize(enemyAnimation, new Vector2(x,y), content.Load<Texture2D>("Level1/cannonBallAnimation"), content.Load<Texture2D>("Level1/cannonBall"), time, destroyedCannonBalls, tractorAnimation);
			enemies2.Add(enemy2);
        }

        private void AddEnemy3(int x, int y, int time)
        {
            Animation enemyAnimation = new Animation(); 
			
			// These cannons use a different sheet and different Initialize values from the first
			// two kinds.
			enemyAnimation.Initialize(content.Load<Texture2D>("Level1/enemyCannon3"), content.Load<Texture2D>("Level1/enemyCannon3"), Vector2.Zero, 56, 121, 16, 30, Color.White, false, 1f, true); 

            Enemy3Bonus_1 enemy3 = new Enemy3Bonus_1();
			enemy3.Initialize(enemyAnimation, new Vector2(x,y), content.Load<Texture2D>("Level1/cannonBallAnimation"), content.Load<Texture2D>("Level1/cannonBall"), time, destroyedCannonBalls, tractorAnimation);
			enemies3.Add(enemy3);
        }

        private void AddEnemy4(int x, int y, int time)
        {
            Animation enemyAnimation = new Animation(); 
			
			// Same setup as AddEnemy3 apart from the texture and the enemy class.
			enemyAnimation.Initialize(content.Load<Texture2D>("Level1/enemyCannon4"), content.Load<Texture2D>("Level1/enemyCannon4"), Vector2.Zero, 56, 121, 16, 30, Color.White, false, 1f, true); 

            Enemy4Bonus_1 enemy4 = new Enemy4Bonus_1();
			enemy4.Initialize(enemyAnimation, new Vector2(x,y), content.Load<Texture2D>("Level1/cannonBallAnimation"), content.Load<Texture2D>("Level1/cannonBall"), time, destroyedCannonBalls, tractorAnimation);
			enemies4.Add(enemy4);
        }		
	}
}
