using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    /// <summary>
    /// Plays the intro video full screen, then moves on to the background/menu screen.
    /// </summary>
    class IntroScreen : GameScreen
    {
        ContentManager content;
        VideoPlayer videoPlayer = new VideoPlayer();
        Video myVideoFile;
        /// <summary>
        /// The clip to play; a level's intro names its own.
        /// </summary>
        protected string clip = "MenuItems/Intro";
        public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState();

        public IntroScreen()
        {
            this.TransitionOnTime = TimeSpan.FromSeconds(.5);
            this.TransitionOffTime = TimeSpan.FromSeconds(.5);
        }

        public override void LoadContent()
        {
            if(content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            myVideoFile = content.Load<Video>(clip);
            videoPlayer.Play(myVideoFile);
        }

        public override void UnloadContent()
        {
            content.Unload();
        }
        
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passes false for coveredByOtherScreen so the loading screen placed on top does not
            // stop this screen from updating and fading.
            base.Update(gameTime, otherScreenHasFocus, false);

            // Any state other than Playing, including the video's end, starts the switch, once:
            // the screen then transitions off.
            if (videoPlayer.State != MediaState.Playing && ScreenState != ScreenState.TransitionOff)
                VideoEnded();
        }

        /// <summary>
        /// Moves on once the clip has ended: to the menu here, to its level in a level's intro.
        /// </summary>
        protected virtual void VideoEnded()
        {
            LoadingScreen.Load(ScreenManager, true, PlayerIndex.One, new BackgroundScreen());
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullScreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            spriteBatch.Begin();
            // TransitionAlpha on all three channels fades the video in and out through black.
            spriteBatch.Draw(videoPlayer.GetTexture(), fullScreen, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            spriteBatch.End();
        } 

    }
}
