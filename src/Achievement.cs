/*
 * Pairs an achievement texture with the position it is drawn at; the constructor stores both
 * unchanged, and either public field can be changed afterward.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    class Achievement
    {
        public Texture2D image;
        public Vector2 position;

        public Achievement(Texture2D image1, Vector2 position1)
        {
            image = image1;
            position = position1;
        }
    }
}
