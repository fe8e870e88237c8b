using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ZenneNo
{
    class Gate
    {
        private TimeSpan creationTime;
        public Rectangle rectHealthBar;
        public Texture2D imgHealthBar;
        public Rectangle rectHealthBarRed;
        public Texture2D imgHealthBarRed;
        public Rectangle rectGate;
        public Texture2D imgGate;
        public Texture2D imgGateFull;
        public Texture2D imgGateMedium;
        public Texture2D imgGateLow;

        public Animation EnemyAnimation;
        public Rectangle rectClickOnCow;
        public Vector2 Position;

        public bool Active;
        public int Health = 5000;
        public int MaxHealth =5000;
        public bool isClicked=false;
        public bool inCollision=false;
        public bool upgraded = false;
        public int percentHealth= 100;
        public int Value;
        public int Width
        {
            get { return EnemyAnimation.FrameWidth; }
        }

        public int Height
        {
            get { return EnemyAnimation.FrameHeight; }
        }

        public Gate(Vector2 position1, Texture2D imgHealthBar1, Texture2D imgHealthBarRed1, Texture2D imgGate1, Texture2D imgGate2, Texture2D imgGate3)
        {

            Position = position1;

            rectHealthBar = new Rectangle(-50, -50, 140, 22);
            imgHealthBar = imgHealthBar1;

            rectHealthBarRed = new Rectangle(-50, -50, 140, 22);
            imgHealthBarRed = imgHealthBarRed1;

            imgGate = imgGateFull = imgGate1;
            imgGateMedium = imgGate2;
            imgGateLow = imgGate3;
            rectGate = new Rectangle(990, 683, imgGate.Width, imgGate.Height);





        }

        public void Update(GameTime gameTime)
        {
            rectHealthBar.Width = (rectHealthBarRed.Width*Health/MaxHealth)==0? 1: rectHealthBarRed.Width*Health/MaxHealth;
            percentHealth =  (int)(((float)Health / (float)MaxHealth) * 100);

            if (percentHealth >= 65)
            {
                imgGate = imgGateFull;
            }
            else if (percentHealth >= 35)
            {
                imgGate = imgGateMedium;
            }
            else
            {
                imgGate = imgGateLow;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            
            spriteBatch.Draw(imgHealthBarRed, rectHealthBarRed, Color.White);
            spriteBatch.Draw(imgHealthBar, rectHealthBar, Color.White);
            
        }


    }
}
