/*
 * Releases this level's resources when the screen is unloaded by stopping background music and
 * then unloading everything loaded through the screen's content manager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    partial class Level1:GameScreen
    {
        #region Initialization

        #region Unload Content

        /// <summary>
        /// MediaPlayer muss gestoppt werden, kurze Beschreibung
        /// </summary>
        public override void UnloadContent()
        {
            // Stopping comes first so the player is not still playing a song that the following
            // unload may dispose.
            MediaPlayer.Stop();
            // Disposes every asset this manager loaded, so none of them may be used again until
            // reloaded.
            content.Unload();
        }

        #endregion


        #endregion
    }
}
