/*
 * Pairs one animation with a selection marker that is drawn under it while isClicked is set.
 * Initialize must run before Width, Height, Update or Draw, because each of them uses
 * enemyAnimation or the marker texture.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ZenneNo
{
    class Woman
    {
        public Animation enemyAnimation;
        public bool isClicked = false;
        public Vector2 Position;

        public bool Active = true;
        public float speed = 0.33f, speedTemp = 0.33f;
        public TimeSpan enteredInChickensRange;

        public Texture2D imgSelectedWorker;
        public Rectangle rectSelectedWorker;

        public int Width
        {
            get { return enemyAnimation.FrameWidth; }
        }

        public int Height
        {
            get { return enemyAnimation.FrameHeight; }
        }

        public void Initialize(Animation animation, Vector2 position, Texture2D imgSelectedWorker1)
        {
            this.enemyAnimation = animation;

            enemyAnimation.Position = position;
            this.imgSelectedWorker = imgSelectedWorker1;
            // The marker starts off-screen at (-50, -50) until the first Update moves it to the
            // animation; its size is the texture's width plus 2 and height minus 4.
            rectSelectedWorker = new Rectangle(-50, -50, imgSelectedWorker.Width + 2, imgSelectedWorker.Height - 4);
        }

        public void Update(GameTime gameTime)
        {
            // The marker follows the animation at an offset of (3, 18): a position of (100, 200)
            // puts it at (103, 218).
            rectSelectedWorker.X = (int)enemyAnimation.Position.X + 3;
            rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 18;
            enemyAnimation.Update(gameTime);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The marker is drawn before the animation, so the animation appears on top of it.
            if (this.isClicked)
            {
                spriteBatch.Draw(imgSelectedWorker, rectSelectedWorker, Color.White);
            }
            // Draw the animation
            enemyAnimation.Draw(spriteBatch);
        }

    }
}
