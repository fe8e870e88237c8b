/*
 * A cannon enemy that lobs a ball along a fixed parabola down onto the road and reports whether
 * the ball hit the tractor. Level1Delivery calls Initialize once, then Update and Draw every
 * frame. The explosion list and tractor animation it receives belong to the level, so impacts
 * become level-owned explosions and hits reach the level through its static flag.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ZenneNo
{
    class Enemy2Bonus_1
    {
        public Animation EnemyAnimation;

        Animation tractorAnimation;

        public Vector2 Position;
        Texture2D imgMissile;
        public Vector2 vectMissile;
        public Vector2 vectMissileStart;

        public int Damage = 2;

        /// <summary>
        /// throwValue drives the parabola. It starts at -15 and grows by 15 per second, and Update
        /// puts the ball at Y = throwValue² + 500. So the ball starts at Y 725, peaks at 500 when
        /// the value is 0, and lands at 600 when it reaches 10, about 1.67 seconds after launch.
        /// </summary>
        public float throwValue = -15f;
        public float throwValueStart = -15f;

        public bool missileEnabled = false;
        /// <summary>
        /// Lets the very first Update advance the animation at once, so the first shot doesn't wait
        /// out the delay.
        /// </summary>
        bool enteredFirstTime = false;

        TimeSpan currentTotalGameTime;

        Texture2D imgCannonBallAnimation;

        List<Animation> destroyedCannonBalls;

        int time = 0;

        public bool collidedWithTractor = false;

        public void Initialize(Animation animation, Vector2 position, Texture2D imgCannonBallAnimation1, Texture2D imgMissile1, int time1, List<Animation> destroyedCannonBalls1, Animation tractorAnimation1)
        {
            EnemyAnimation = animation;

            imgCannonBallAnimation = imgCannonBallAnimation1; 
			
            Position = position;

            EnemyAnimation.Position = Position;

            imgMissile = imgMissile1;
            vectMissileStart = new Vector2(Position.X + 20, Position.Y);
            vectMissile = new Vector2(vectMissileStart.X, vectMissileStart.Y);

            time = time1;

            currentTotalGameTime = TimeSpan.Zero;

            destroyedCannonBalls = destroyedCannonBalls1;

            tractorAnimation = tractorAnimation1;
        }

        public void Update(GameTime gameTime, TimeSpan currentTotalGameTime1)
        {
			// After the first shot, the animation only advances once time seconds have passed
			// since the last landing stored in currentTotalGameTime. Past that point it advances
			// every frame until the next landing resets the mark.
			if((currentTotalGameTime1.TotalSeconds - currentTotalGameTime.TotalSeconds >= time) || !enteredFirstTime)
            {
				enteredFirstTime = true;
                EnemyAnimation.Update(gameTime);
            }
			
			// Frame 7 launches the ball; the missileEnabled check keeps the sound from replaying
			// while the animation stays on that frame.
			if(EnemyAnimation.currentFrame == 7 && !missileEnabled)
            {
                Level1Delivery.cannonThrowSound.Play();
                missileEnabled = true;
            }
            else
                if(EnemyAnimation.currentFrame == 14)
                {
                    // Frame 14 rewinds to 0 and cuts frameCount to 1. It is only set back to 15
                    // when the ball lands, which ties the next firing cycle to the landing.
                    EnemyAnimation.currentFrame = 0;
                    EnemyAnimation.frameCount = 1;
                }
			
			if(missileEnabled)
            {
                throwValue += 15f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                vectMissile.Y = throwValue * throwValue + 500; 

                // The throwValue >= 0 test keeps the launch from counting as a landing, since Y
                // also starts past 600 (at 725) on the way up.
                if (vectMissile.Y >= 600 && throwValue >= 0)
                {
                    if(tractorAnimation.destinationRect.Intersects(new Rectangle((int)vectMissile.X, (int)vectMissile.Y, imgMissile.Width, imgMissile.Height)))
                    {
                        // Only the level's static flag is set here; Level1Delivery.HandleInput
                        // reads it and clears it.
                        Level1Delivery.collidedWithTractor = true; 
                    }					
                    Level1Delivery.explosionSound.Play(); 
                    AddCannonBallAnimation(vectMissile); 
					
                    currentTotalGameTime = currentTotalGameTime1;
                    missileEnabled = false;
                    throwValue = throwValueStart;
                    // Vector2 is a struct, so this copies the start point and the next flight
                    // begins at the cannon's X again.
                    vectMissile = vectMissileStart;
                    EnemyAnimation.frameCount = 15; 
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            EnemyAnimation.Draw(spriteBatch);

            if (missileEnabled)
            {
                spriteBatch.Draw(imgMissile, vectMissile, Color.White); 
            }
        }

        private void AddCannonBallAnimation(Vector2 vectMissile2)
        {
            Animation destroyedCannonBall = new Animation(); 

            // The explosion is placed 30 left of and 55 above the ball's point; the level updates
            // it and removes it at frame 10.
            destroyedCannonBall.Initialize(imgCannonBallAnimation, imgCannonBallAnimation, new Vector2(vectMissile2.X - 30, vectMissile2.Y - 55), 78, 100, 11, 40, Color.White, false, 1f, true); 
            
            destroyedCannonBalls.Add(destroyedCannonBall);            
        }
    }
}
