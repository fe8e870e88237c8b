using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    /// <summary>
    /// Level 1's intro, opened from the world map: plays its clip, then stops the music and loads
    /// Level1.
    /// </summary>
    class Level1IntroScreen : IntroScreen
    {
        public Level1IntroScreen()
        {
            clip = "Level1/Intro";
        }

        protected override void VideoEnded()
        {
            MediaPlayer.Stop();
            LoadingScreen.Load(ScreenManager, true, ControllingPlayer, new Level1());
        }
    }
}
