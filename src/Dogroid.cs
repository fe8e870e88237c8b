/*
 * Moves one enemy along a fixed path of up, left, up, right and up legs toward a stopping line,
 * switching its animation strip and frame size at each turn, and draws it with a health bar and an
 * optional selection marker. Initialize must run first, because Update and Draw read the animation
 * and textures it stores. Update is then called each frame before Draw, since Draw relies on the
 * rectangles that Update places around the current animation position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    class Dogroid
    {
        public TimeSpan enteredInChickensRange;

        public bool isClicked = false;
        public int test = 0;

        public Rectangle rectHealthBar;
        public Texture2D imgHealthBar;

        public Rectangle rectHealthBarRed;
        public Texture2D imgHealthBarRed;

        public Texture2D imgSelectedWorker;
        public Rectangle rectSelectedWorker;

        public Animation enemyAnimation;
        public Vector2 Position;

        /// <summary>
        /// Width and Height follow the current frame size, which Update switches between 22 and 47
        /// pixels wide as the enemy turns.
        /// </summary>
        public int Width
        {
            get { return enemyAnimation.FrameWidth; }
        }

        public int Height
        {
            get { return enemyAnimation.FrameHeight; }
        }

        public bool Active = true;
        public bool collidedWithGate = false;
        public float speed = 0.43f;
        public float speedTemp = 0.43f;
        public float descreasedSpeed;

        /// <summary>
        /// direction selects the leg that Update runs: 8 moves up, 4 moves left and 6 moves right.
        /// change counts the turns taken, from 0 to 4, so each turn test fires once and only in
        /// order.
        /// </summary>
        public int direction = 8;
        public int change = 0;

        public int Health = 70;
        public int MaxHealth = 70;

        public int Damage = 3;
        public int Armor = 0;
        public string Speed = "Very Fast";
        public int collidedWithCow = 0;
        public bool collidedWithPig = false;

        public void Initialize(Animation animation, Vector2 position, Texture2D imgHealthBar1,
            Texture2D imgHealthBarRed1, Texture2D imgSelectedWorker1)
        {
            enemyAnimation = animation;
            enemyAnimation.Position = position;

            rectHealthBar = new Rectangle(0, 0, 22, 3);
            imgHealthBar = imgHealthBar1;

            rectHealthBarRed = new Rectangle(0, 0, 22, 3);
            imgHealthBarRed = imgHealthBarRed1;

            imgSelectedWorker = imgSelectedWorker1;
            // Starts at the up-leg width; Update widens it by 18 or 19 pixels on sideways legs,
            // where frames are 47 wide.
            rectSelectedWorker = new Rectangle(0, 0, imgSelectedWorker.Width + 8, imgSelectedWorker.Height);

            // Half the starting speed, which is 0.215 with the default 0.43.
            descreasedSpeed = speed * .5f;
        }

        public void Update(GameTime gameTime)
        {
            // Once the enemy is above y 690, Update itself keeps speed at zero on every later
            // call, whatever leg it is on.
            if (enemyAnimation.Position.Y < 690)
            {
                speed = 0f;
            }

            if (direction == 8)  //for top-down motion
            {
                enemyAnimation.Position.Y -= speed;
                enemyAnimation.frameCount = 5;
                enemyAnimation.FrameWidth = 22;

                rectSelectedWorker.X = (int)enemyAnimation.Position.X - 2;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 17;
                rectSelectedWorker.Width = imgSelectedWorker.Width + 8;

                // Turn order: up until y < 970, left until x < 693, up until y < 780, right until
                // x > 1042, then up until y < 690, where it stops and switches to the attack
                // strip.
                if (enemyAnimation.Position.Y < 970 && change == 0)  //for first left-right turn
                {
                    direction = 4;
                    change = 1;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripLeft;
                }

                else if (enemyAnimation.Position.Y < 780 && change == 2)  //for second left-right turn
                {
                    direction = 6;
                    change = 3;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripRight;
                }

                else if (enemyAnimation.Position.Y < 690 && change == 4)  //third turn prepare for attack
                {
                    speed = 0;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripAttack;
                }
            }

            else if (direction == 4)  //for left-right motion
            {
                enemyAnimation.Position.X -= speed;
                enemyAnimation.frameCount = 7;
                enemyAnimation.FrameWidth = 47;
                // Up legs do not reset frameTime, so within Update it stays 50 after the first
                // sideways leg.
                enemyAnimation.frameTime = 50;

                rectSelectedWorker.X = (int)enemyAnimation.Position.X + 7;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 17;
                rectSelectedWorker.Width = imgSelectedWorker.Width + 18;

                if (enemyAnimation.Position.X < 693 && change == 1)
                {
                    direction = 8;
                    change = 2;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripUp;
                }
            }

            else if (direction == 6)  //for right-left motion
            {
                enemyAnimation.Position.X += speed;
                enemyAnimation.frameCount = 7;
                enemyAnimation.FrameWidth = 47;
                enemyAnimation.frameTime = 50;

                rectSelectedWorker.X = (int)enemyAnimation.Position.X + 3;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 17;
                rectSelectedWorker.Width = imgSelectedWorker.Width + 19;

                if (enemyAnimation.Position.X > 1042 && change == 3)
                {
                    direction = 8;
                    change = 4;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripUp;
                }
            }

            enemyAnimation.Update(gameTime);

            // Both bars sit 5 pixels above the sprite, one pixel left of its edge, and the red bar
            // keeps the full 22-pixel width.
            rectHealthBar.X = (int)enemyAnimation.Position.X - 1;
            rectHealthBar.Y = (int)enemyAnimation.Position.Y - 5;

            rectHealthBarRed.X = (int)enemyAnimation.Position.X - 1;
            rectHealthBarRed.Y = (int)enemyAnimation.Position.Y - 5;

            // Integer width scaled to 22 pixels. Health 35 of 70 gives 770 / 70 = 11, while Health
            // 2 gives 44 / 70 = 0, which is raised to 1 so the bar never has zero width.
            rectHealthBar.Width = ((22 * Health) / MaxHealth) == 0 ? 1 : ((22 * Health) / MaxHealth);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Red is drawn first and green over it, so the part of the red bar left showing marks
            // lost health.
            spriteBatch.Draw(imgHealthBarRed, rectHealthBarRed, Color.White);

            spriteBatch.Draw(imgHealthBar, rectHealthBar, Color.White);

            // The selection marker is drawn before the sprite, so the sprite covers it where they
            // overlap.
            if (isClicked == true)
            {
                spriteBatch.Draw(imgSelectedWorker, rectSelectedWorker, Color.White);
            }

            enemyAnimation.Draw(spriteBatch);
        }
    }
}
