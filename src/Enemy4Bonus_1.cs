using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Awesomium.Xna;
using Awesomium.Core;

namespace ZenneNo
{
    class Enemy4Bonus_1
    {
        public Animation EnemyAnimation;
        Animation tractorAnimation;
        /// <summary>
        /// vectMissileStart is 20 pixels right of the enemy and one missile height below it: enemy
        /// at (300, 200) with a 16-pixel missile gives (320, 216).
        /// </summary>
        public Vector2 Position, vectMissile, vectMissileStart;
		public int Damage = 2;
        public float throwValue = -15, throwValueStart = -15, missileSpeed = 6;
        public bool missileEnabled = false;
        Texture2D imgMissile;

        /// <summary>
        /// Game time of the last landing, zero until one occurs; Update measures the wait from it.
        /// </summary>
        TimeSpan currentTotalGameTime;
        private Texture2D imgCannonBallAnimation;
        /// <summary>
        /// The list is owned by the caller; this class only appends explosions to it.
        /// </summary>
        List<Animation> destroyedCannonBalls;

        /// <summary>
        /// Must be called before Update or Draw, since imgMissile's height is read here and the
        /// animations are used unguarded later.
        /// </summary>
        public void Initialize(Animation animation, Vector2 position, Texture2D imgCannonBallAnimation1, Texture2D imgMissile1, int time1, List<Animation> destroyedCannonBalls1, Animation tractorAnimation1)
        {
            EnemyAnimation = animation;
            imgCannonBallAnimation = imgCannonBallAnimation1;
            Position = position;
            EnemyAnimation.Position = Position;

            imgMissile = imgMissile1;
            vectMissileStart.X = Position.X + 20;
            vectMissileStart.Y = Position.Y + imgMissile.Height;
            vectMissile.X = vectMissileStart.X;
            vectMissile.Y = vectMissileStart.Y;

            time = time1;
            currentTotalGameTime = TimeSpan.Zero;
            destroyedCannonBalls = destroyedCannonBalls1;
            tractorAnimation = tractorAnimation1;
        }
        bool enteredFirstTime = false;
        int time = 0;
        public bool collidedWithTractor = false;
        public void Update(GameTime gameTime, TimeSpan currentTotalGameTime1)
        {
            // After a landing at 10 s with time 3, the animation stays frozen until 13 s. The
            // first call always advances it, because currentTotalGameTime starts at zero.
            if (currentTotalGameTime1.TotalSeconds - currentTotalGameTime.TotalSeconds >= time || enteredFirstTime == false)
            {
                enteredFirstTime = true;
                EnemyAnimation.Update(gameTime);
            }

            // missileEnabled makes the throw fire and its sound play only once per cycle, even if
            // frame 7 lasts several updates.
            if (EnemyAnimation.currentFrame == 7 && missileEnabled == false)
            {
                //throw
                Level1Delivery.cannonThrowSound.Play();
                missileEnabled = true;
            }

            // At frame 15 the animation goes back to frame 0 with frameCount 1; a landing sets
            // frameCount back to 16.
            if (EnemyAnimation.currentFrame == 15)
            {
                EnemyAnimation.currentFrame = 0;
                EnemyAnimation.frameCount = 1;
            }

            if (missileEnabled == true)
            {
                // The missile moves only vertically; its X stays at the start value.
                vectMissile.Y += missileSpeed;

                // 610 is the ground line; the hit test uses the missile rectangle at its landing
                // position only, not along its path. A shell fired upward (negative speed)
                // reaches the line from below.
                if (missileSpeed > 0 ? vectMissile.Y >= 610 : vectMissile.Y <= 610)
                {
                    if (tractorAnimation.destinationRect.Intersects(new Rectangle((int)vectMissile.X, (int)vectMissile.Y, imgMissile.Width, imgMissile.Height)))
                    {
                        Level1Delivery.collidedWithTractor = true;
                    }

                    Level1Delivery.explosionSound.Play();
                    AddCannonBallAnimation(vectMissile);
                    // Records the landing time, which starts the wait checked at the top of
                    // Update.
                    currentTotalGameTime = currentTotalGameTime1;

                    missileEnabled = false;
                    throwValue = throwValueStart;
                    vectMissile = vectMissileStart;
                    EnemyAnimation.frameCount = 16;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            EnemyAnimation.Draw(spriteBatch);
            if (missileEnabled == true)
            {
                spriteBatch.Draw(imgMissile, vectMissile, Color.White);
            }
        }

        /// <summary>
        /// The explosion is placed 30 pixels left of and 55 pixels above the missile's landing
        /// point.
        /// </summary>
        private void AddCannonBallAnimation(Vector2 vectMissile2)
        {
            Animation destroyedCannonBall = new Animation();
            destroyedCannonBall.Initialize(imgCannonBallAnimation, imgCannonBallAnimation, new Vector2(vectMissile2.X - 30, vectMissile2.Y - 55), 78, 100, 11, 40, Color.White, false, 1f, true);

            destroyedCannonBalls.Add(destroyedCannonBall);
        }
    }
}
