/*
 * Moves one large enemy along a fixed path of straight legs (up, left, up, right, up) until it
 * halts at an attack point, switching sprite strips at each turn. Initialize must run first,
 * because Update and Draw rely on the animation, bar rectangles and selection texture it sets.
 * Each Update moves the animation, advances its frame, and then places the health bars and
 * selection outline from the new position, so Draw shows the current state. Health is public and
 * is lowered by other code; Update turns it into the bar width.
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
    class Boss
    {
        /// <summary>
        /// Draw shows the selection outline only while this is true.
        /// </summary>
        public bool isClicked = false;
        public int test = 0;

        public TimeSpan enteredInChickensRange;
        public bool Active = true;

        public bool collidedWithGate = false;

        public float speed = 0.33f;
        public float speedTemp = 0.33f;

        /// <summary>
        /// Movement code: 8 moves up (Y decreases), 4 moves left, 6 moves right; any other value
        /// leaves the unit where it is.
        /// </summary>
        public int direction = 8;
        /// <summary>
        /// Counts turns taken, from 0 to 4, so each turn on the path fires once and in order; a
        /// position test applies only at its matching count.
        /// </summary>
        public int change = 0;

        public int Health = 800;
        public int MaxHealth = 800;
        public int Damage = 25;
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

            rectHealthBar = new Rectangle(0, 0, 38, 3);
            imgHealthBar = imgHealthBar1;

            rectHealthBarRed = new Rectangle(0, 0, 38, 3);
            imgHealthBarRed = imgHealthBarRed1;

            imgSelectedWorker = imgSelectedWorker1;
            rectSelectedWorker = new Rectangle(0, 0, imgSelectedWorker.Width * 2, imgSelectedWorker.Height * 2);

            // Half of the starting speed, computed once here; later changes to speed do not update
            // it.
            descreasedSpeed = speed * 0.5f;
        }

        public string Speed = "Slow";

        public int collidedWithCow = 0;
        public bool collidedWithPig = false;

        public void Update(GameTime gameTime)
        {
            // Walking up uses a 41-pixel-wide frame, while the side-facing and attack strips use
            // 80-pixel frames.
            if (direction == 8 && enemyAnimation.spriteStrip != enemyAnimation.spriteStripAttack)
            {
                enemyAnimation.FrameWidth = 41;
            }
            else
            {
                enemyAnimation.FrameWidth = 80;
            }

            // Above Y 675 the unit is halted whatever its direction or turn count.
            if (enemyAnimation.Position.Y < 675)
            {
                speed = 0;
            }

            if (direction == 8)
            {
                enemyAnimation.Position.Y -= speed;
                rectSelectedWorker.X = (int)enemyAnimation.Position.X;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 39;

                // Path trace: up until Y < 940, then left (shifted 30 pixels) until X < 663, then
                // up (shifted back 20) until Y < 760, then right until X > 1012, then up until Y <
                // 675, where it stops on the attack strip.
                if (enemyAnimation.Position.Y < 940 && change == 0)
                {
                    direction = 4;
                    change = 1;
                    enemyAnimation.Position.X -= 30;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripLeft;
                }
                else if (enemyAnimation.Position.Y < 760 && change == 2)
                {
                    direction = 6;
                    change = 3;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripRight;
                }
                else if (enemyAnimation.Position.Y < 675 && change == 4)
                {
                    speed = 0;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripAttack;
                    rectSelectedWorker.X = (int)enemyAnimation.Position.X + 4;
                    rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 36;
                }
            }
            else if (direction == 4)
            {
                enemyAnimation.Position.X -= speed;
                rectSelectedWorker.X = (int)enemyAnimation.Position.X + 37;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 40;

                if (enemyAnimation.Position.X < 663 && change == 1)
                {
                    direction = 8;
                    change = 2;
                    enemyAnimation.Position.X += 20;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripUp;
                }
            }
            else if (direction == 6)
            {
                enemyAnimation.Position.X += speed;
                rectSelectedWorker.X = (int)enemyAnimation.Position.X + 3;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 42;

                if (enemyAnimation.Position.X > 1012 && change == 3)
                {
                    direction = 8;
                    change = 4;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripUp;
                }
            }

            enemyAnimation.Update(gameTime);

            // The bars sit 7 pixels above the sprite, with a smaller horizontal offset for the
            // narrower upward frame.
            if (direction == 8)
            {
                rectHealthBar.X = (int)enemyAnimation.Position.X + 6;
                rectHealthBar.Y = (int)enemyAnimation.Position.Y - 7;

                rectHealthBarRed.X = (int)enemyAnimation.Position.X + 6;
                rectHealthBarRed.Y = (int)enemyAnimation.Position.Y - 7;
            }
            else
            {
                rectHealthBar.X = (int)enemyAnimation.Position.X + 20;
                rectHealthBar.Y = (int)enemyAnimation.Position.Y - 7;

                rectHealthBarRed.X = (int)enemyAnimation.Position.X + 20;
                rectHealthBarRed.Y = (int)enemyAnimation.Position.Y - 7;
            }

            // Scales health to a 38-pixel bar with integer division, with a floor of 1 so a nearly
            // dead unit still shows a sliver: 400 of 800 gives 19, and 10 of 800 gives 380/800 =
            // 0, drawn as 1.
            rectHealthBar.Width = (38 * (Health) / (MaxHealth)) == 0 ? 1 : (38 * (Health) / (MaxHealth));
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The full red bar goes first and the health bar over it, so the uncovered red part
            // shows lost health; the animation is drawn last, on top.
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
