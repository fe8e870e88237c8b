/*
 * Moves one unit along a fixed route, switches its sprite strip at each turn, and keeps a health
 * bar and a selection outline positioned on it. direction holds the heading (8 up, 4 left, 6
 * right), and change counts the route stage from 0 to 4, so each turn fires once and in order. The
 * unit goes up until Y < 970, left until X < 680, up until Y < 790, right until X > 1042, then up
 * until Y < 690, where it stops and shows its attack strip. Initialize must run before Update,
 * Draw, Width or Height, since they all use the animation it stores.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace ZenneNo
{
    class SDUX4
    {
        //SDU4
        public bool isClicked=false;

        public int test = 0;
        public bool Active = true;
        public bool collidedWithGate = false;
        public float speed = 0.33f;
        public float speedTemp = 0.33f;
        public int direction = 8;
        public int change=0;
       
   

        public TimeSpan enteredInChickensRange;
        public Rectangle rectHealthBar;
        public Texture2D imgHealthBar;
        public Rectangle rectHealthBarRed;
        public Texture2D imgHealthBarRed;
        public Texture2D imgSelectedWorker;
        public Rectangle rectSelectedWorker;

        public Animation enemyAnimation;
     
        public Vector2 Position;
        public int Health = 100;
        public int MaxHealth = 100;
       public int Damage = 4;
      public int Armor = 0;
      public string Speed = "Fast";
     
      public float descreasedSpeed;

        public int collidedWithCow = 0;
        public bool collidedWithPig = false;
        // Get the width of the unit
        public int Width
        {
            get { return enemyAnimation.FrameWidth; }
        }

        // Get the height of the unit
        public int Height
        {
            get { return enemyAnimation.FrameHeight; }
        }

        public void Initialize(Animation animation, Vector2 position, Texture2D imgHealthBar1, Texture2D imgHealthBarRed1,Texture2D imgSelectedWorker1)
        {
            enemyAnimation = animation;
            enemyAnimation.Position = position;
           
              // --- HEALTH BAR
            rectHealthBar = new Rectangle(0, 0, 25, 3);
            imgHealthBar = imgHealthBar1;

            rectHealthBarRed = new Rectangle(0, 0, 25, 3);
            imgHealthBarRed = imgHealthBarRed1;

            imgSelectedWorker = imgSelectedWorker1;
            rectSelectedWorker = new Rectangle(0, 0, imgSelectedWorker.Width+12, imgSelectedWorker.Height+4);
            // Half the starting speed: 0.33 * 0.5 = 0.165.
            descreasedSpeed = speed * (0.50f);
        }

        public void Update(GameTime gameTime)
        {

            // Once Y falls below 690, whatever the heading, the speed drops to 0, so the unit
            // stops there.
            if (enemyAnimation.Position.Y < 690)
            {
                speed = 0;
            }
            if (direction == 8)
            {
                // At 0.33 per update, a unit starting at Y 1000 needs 91 updates to pass below 970
                // and make its first turn.
                enemyAnimation.Position.Y -= speed;
                rectSelectedWorker.X = (int)enemyAnimation.Position.X;
                // The selection outline follows the unit, 26 pixels below its position.
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 26;

                if (enemyAnimation.Position.Y < 970 && change== 0)
                {
                    direction = 4;
                    change = 1;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripLeft;
                }
                else if (enemyAnimation.Position.Y < 790 && change == 2)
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
                rectSelectedWorker.X = (int)enemyAnimation.Position.X;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 26;

                if (enemyAnimation.Position.X < 680 && change == 1)
                {
                    direction = 8;
                    change = 2 ;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripUp;
                }


         
            }
            else if (direction == 6)
            {
                enemyAnimation.Position.X += speed;
                rectSelectedWorker.X = (int)enemyAnimation.Position.X;
                rectSelectedWorker.Y = (int)enemyAnimation.Position.Y + 26;

                if (enemyAnimation.Position.X > 1042 && change==3)
                {
                    direction = 8;
                    change = 4;
                    enemyAnimation.spriteStrip = enemyAnimation.spriteStripUp;
                }

            }
            enemyAnimation.Update(gameTime);
            // Update the health rectangles
            rectHealthBar.X =(int) enemyAnimation.Position.X+2;
            rectHealthBar.Y = (int)enemyAnimation.Position.Y -7;

            rectHealthBarRed.X = (int)enemyAnimation.Position.X+2;
            rectHealthBarRed.Y = (int)enemyAnimation.Position.Y -7;
            // Multiplying before dividing keeps integer precision: Health 50 gives 25*50/100 = 12
            // pixels, and Health 3 gives 0, which is raised to 1 so a sliver stays visible.
            // MaxHealth must not be 0.
            rectHealthBar.Width = (25 * Health / MaxHealth) == 0 ? 1 : (25 * Health / MaxHealth);




        }//eof update

        public void Draw(SpriteBatch spriteBatch)
        {//draw health bars


            //-------health bar
            spriteBatch.Draw(imgHealthBarRed, rectHealthBarRed, Color.White);
            spriteBatch.Draw(imgHealthBar, rectHealthBar, Color.White);

             //-------draw selected worker
            if (isClicked)
            {
                spriteBatch.Draw(imgSelectedWorker, rectSelectedWorker, Color.White);
            }

            // Drawn last, so the unit sits over its health bars and selection outline.
            enemyAnimation.Draw(spriteBatch);

        }




    }
}
