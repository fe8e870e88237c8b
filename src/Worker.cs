/*
 * Moves one walking unit along a fixed path on screen and draws it with a health bar and an
 * optional selection marker. Update runs a small state machine: direction picks the axis of
 * motion, and change counts the turns taken so far. Each turn happens when the position passes a
 * set coordinate, and it swaps the Animation's current strip to match. The position changes by
 * speed pixels per call, with no scaling by elapsed time, and the change is applied to
 * enemyAnimation.Position. The animation and the overlay rectangles then follow that position.
 * Initialize must run before Update or Draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    class Worker
    {
        public int test = 0;
        public bool Active = true;
        public bool collidedWithGate = false;
        public bool isClicked = false;

        /// <summary>
        /// Pixels moved per Update call; setting it to 0 halts the unit.
        /// </summary>
        public float speed = 0.33f;
        public float speedTemp = 0.33f;
        /// <summary>
        /// Half of speed as it stands when Initialize runs, which is 0.165 with the default.
        /// </summary>
        public float descreasedSpeed;

        public Rectangle rectHealthBar;
        public Texture2D imgHealthBar;

        public Rectangle rectHealthBarRed;
        public Texture2D imgHealthBarRed;

        public Texture2D imgSelectedWorker;
        public Rectangle rectSelectedWorker;

        public Vector2 Position;
        public Animation enemyAnimation;

        /// <summary>
        /// 8 moves up (Y decreases), 4 moves left and 6 moves right; any other value leaves the
        /// unit in place.
        /// </summary>
        public int direction = 8;
        /// <summary>
        /// Turn counter along the path: 0 before the first turn, rising by one at each turn up to
        /// 4.
        /// </summary>
        public int change = 0;

        public int Health = 100;
        public int MaxHealth = 100;

        public int Damage = 3;
        public int Armor = 0;
        public string Speed = "Fast";

        public TimeSpan enteredInChickensRange;

        public int collidedWithCow=0;

        public bool collidedWithPig = false;


        /// <summary>
        /// Unscaled frame size, read from the animation supplied to Initialize.
        /// </summary>
        public int Width
        {
            get { return enemyAnimation.FrameWidth; }
        }


        public int Height
        {
            get { return enemyAnimation.FrameHeight; }
        }

        /// <summary>
        /// imgSelectedWorker1 must be non-null, because its size sets the marker rectangle. Both
        /// health-bar rectangles start 19 by 3 at the origin until Update moves them.
        /// </summary>
        public void Initialize(Animation animation, Vector2 position, Texture2D imgHealthBar1, Texture2D imgHealthBarRed1, Texture2D imgSelectedWorker1)
        {
            enemyAnimation = animation;
            enemyAnimation.Position = position;
            rectHealthBar = new Rectangle(0, 0, 19, 3);
            imgHealthBar = imgHealthBar1;
            rectHealthBarRed = new Rectangle(0, 0, 19, 3);
            imgHealthBarRed = imgHealthBarRed1;
            imgSelectedWorker = imgSelectedWorker1;
            rectSelectedWorker = new Rectangle(0, 0, imgSelectedWorker.Width, imgSelectedWorker.Height);
            descreasedSpeed = speed * 0.5f;
        }

        public void Update(GameTime gameTime)
        {
            // Any position above y 690 stops movement, whatever leg the unit is on.
            if (enemyAnimation.Position.Y < 690f)
            {
                this.speed = 0;
            }

            if (direction == 8)
            {
                enemyAnimation.Position.Y -= speed;
                rectSelectedWorker.X = (int)enemyAnimation.Position.X - 1;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 17;

                // Path: up until y < 970, left until x < 693, up until y < 790, right until x >
                // 1042, then up until y < 690, where the unit stops and switches to the attack
                // strip. The change checks keep each threshold from firing twice.
                if (enemyAnimation.Position.Y < 970 && change == 0)
                {
                    direction = 4;
                    this.change = 1;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripLeft;
                }

                else if (enemyAnimation.Position.Y < 790 && change == 2)
                {
                    direction = 6;
                    this.change = 3;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripRight;
                }

                else if (enemyAnimation.Position.Y < 690 && change == 4)
                {
                    this.speed = 0;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripAttack;
                }
            }

            else if (direction == 4)
            {
                enemyAnimation.Position.X -= speed;
                // The marker offset depends on direction: 3 pixels left here, 1 when moving up and
                // none when moving right, always 17 down.
                rectSelectedWorker.X = (int)enemyAnimation.Position.X - 3;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 17;
                
                if (enemyAnimation.Position.X < 693 && change == 1)
                {
                    direction = 8;
                    this.change = 2;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripUp;
                }
            }

            else if (direction == 6)
            {
                enemyAnimation.Position.X += speed;
                rectSelectedWorker.X = (int)enemyAnimation.Position.X;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 17;

                if (enemyAnimation.Position.X > 1042 && change == 3)
                {
                    direction = 8;
                    this.change = 4;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripUp;
                }
            }
            // Runs after the move so the animation's destination rectangle uses the position from
            // this call.
            enemyAnimation.Update(gameTime);
            
            rectHealthBar.X = (int)enemyAnimation.Position.X - 2;
            rectHealthBar.Y = (int)enemyAnimation.Position.Y - 7;

            rectHealthBarRed.X = (int)enemyAnimation.Position.X - 2;
            rectHealthBarRed.Y = (int)enemyAnimation.Position.Y - 7;
            // The filled width is health out of 19 pixels, rounded down but never below 1. For
            // example, Health 50 of 100 gives 9, and Health 3 gives 57 / 100 = 0, which is shown
            // as 1.
            rectHealthBar.Width = ((19 * Health) / MaxHealth) == 0 ? 1 : ((19 * Health) / MaxHealth);

        }

        public void Draw(SpriteBatch spriteBatch)
        {

            
            // The full-width bar is drawn first, so the shortened bar drawn over it leaves the
            // rest of the full bar visible.
            spriteBatch.Draw(this.imgHealthBarRed, this.rectHealthBarRed, Color.White);
            spriteBatch.Draw(this.imgHealthBar, this.rectHealthBar, Color.White);

            if (isClicked)
            {
                spriteBatch.Draw(this.imgSelectedWorker, this.rectSelectedWorker, Color.White);
            }
            // The unit is drawn last, above both bars and the marker.
            enemyAnimation.Draw(spriteBatch);
        }
    }
}
