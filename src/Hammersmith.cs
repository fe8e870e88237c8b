/*
 * Moves one enemy unit along a fixed path of straight legs (up, left, up, right, up) until it
 * halts at an attack point, with a health bar and an optional selection outline that follow it.
 * Initialize must run before Update and Draw, which use the animation and textures it stores. Each
 * Update moves the animation, advances its frame, and then places the bars from the new position.
 * Health is public and is lowered by other code; Update scales it into the bar width.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    class Hammersmith
    {
        /// <summary>
        /// Draw shows the selection outline only while this is true.
        /// </summary>
        public bool isClicked = false;
        public int test = 0;

        public TimeSpan enteredInChickensRange;
        public bool Active = true;

        public float speed = 0.23f;
        public float speedTemp = 0.23f;

        /// <summary>
        /// 8 moves up (Y decreases), 4 moves left and 6 moves right; change counts turns taken,
        /// from 0 to 4, so each turn fires once and in order.
        /// </summary>
        public int direction = 8;
        public int change = 0;

        public int Health = 130;
        public int MaxHealth = 130;
        public int Damage = 5;
        public int Armor = 0;

        public Rectangle rectHealthBar;
        public Texture2D imgHealthBar;
        public Rectangle rectHealthBarRed;
        public Texture2D imgHealthBarRed;

        public Texture2D imgSelectedWorker;
        public Rectangle rectSelectedWorker;

        public Animation enemyAnimation;
        public int Width
        {
            get { return enemyAnimation.FrameWidth; }
        }

        public int Height
        {
            get { return enemyAnimation.FrameHeight; }
        }

        public Vector2 Position;
        public float descreasedSpeed;

        public void Initialize(Animation animation, Vector2 position, Texture2D imgHealthBar1, Texture2D imgHealthBarRed1, Texture2D imgSelectedWorker1)
        {
            enemyAnimation = animation;

            enemyAnimation.Position = position;

            rectHealthBar = new Rectangle(0, 0, 27, 3);
            imgHealthBar = imgHealthBar1;

            rectHealthBarRed = new Rectangle(0, 0, 27, 3);
            imgHealthBarRed = imgHealthBarRed1;

            imgSelectedWorker = imgSelectedWorker1;
            // The outline is 6 pixels wider and 4 taller than its texture.
            rectSelectedWorker = new Rectangle(0, 0, imgSelectedWorker.Width + 6, imgSelectedWorker.Height + 4);

            // Half of the starting speed, fixed here; later changes to speed do not affect it.
            descreasedSpeed = speed * 0.5f;
        }

        public string Speed = "Slow";

        public bool collidedWithGate = false;
        public int collidedWithCow = 0;
        public bool collidedWithPig = false;

        public void Update(GameTime gameTime)
        {
            // Anything above Y 690 stops, whatever its direction or turn count.
            if (enemyAnimation.Position.Y < 690)
            {
                speed = 0;
            }

            if (direction == 8)
            {
                enemyAnimation.Position.Y -= speed;
                rectSelectedWorker.X = (int)enemyAnimation.Position.X + 20;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 30;

                // Path: up until Y < 960, left until X < 665, up until Y < 780, right until X >
                // 1020, then up until Y < 690, where it halts on the attack strip; none of these
                // turns shifts the position.
                if (enemyAnimation.Position.Y < 960 && change == 0)
                {
                    direction = 4;
                    change = 1;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripLeft;
                }
                else if (enemyAnimation.Position.Y < 780 && change == 2)
                {
                    direction = 6;
                    change = 3;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripRight;
                }
                else if (enemyAnimation.Position.Y < 690 && change == 4)
                {
                    speed = 0;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripAttack;
                }
            }
            else if (direction == 4)
            {
                enemyAnimation.Position.X -= speed;
                rectSelectedWorker.X = (int)enemyAnimation.Position.X + 10;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 30;

                if (enemyAnimation.Position.X < 665 && change == 1)
                {
                    direction = 8;
                    change = 2;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripUp;
                }
            }
            else if (direction == 6)
            {
                enemyAnimation.Position.X += speed;
                rectSelectedWorker.X = (int)enemyAnimation.Position.X + 19;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 30;

                if (enemyAnimation.Position.X > 1020 && change == 3)
                {
                    direction = 8;
                    change = 4;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripUp;
                }
            }

            enemyAnimation.Update(gameTime);

            // The bars sit at the top of the sprite, 19 pixels in, at the same spot for every
            // direction.
            rectHealthBar.X = (int)enemyAnimation.Position.X + 19;
            rectHealthBar.Y = (int)enemyAnimation.Position.Y;

            rectHealthBarRed.X = (int)enemyAnimation.Position.X + 19;
            rectHealthBarRed.Y = (int)enemyAnimation.Position.Y;

            // Scales health to a 27-pixel bar with integer division, with a floor of 1: 65 of 130
            // gives 13, and 4 of 130 gives 108/130 = 0, drawn as 1.
            rectHealthBar.Width = (27 * (Health) / (MaxHealth)) == 0 ? 1 : (27 * (Health) / (MaxHealth));
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The red backing goes first and current health over it, so the exposed red shows lost
            // health; the animation is drawn last, on top.
            spriteBatch.Draw(imgHealthBarRed, rectHealthBarRed, Color.White);
            spriteBatch.Draw(imgHealthBar, rectHealthBar, Color.White);


            if (isClicked)
            {
                spriteBatch.Draw(imgSelectedWorker, rectSelectedWorker, Color.White);
            }

            enemyAnimation.Draw(spriteBatch);
        }

    }
}
