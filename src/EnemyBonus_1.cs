/*
 * A thrower enemy that plays a looping animation, launches a missile on frame 7 and drops it along
 * a fixed arc until it lands near the bottom of the screen. Update drives the whole cycle, from
 * stepping the animation and launching to moving, landing, checking against the tractor and
 * resetting for the next throw. On each landing the missile sets a shared static flag in
 * Level1Delivery if it hit the tractor's rectangle. It also adds an explosion animation to the
 * caller's destroyedCannonBalls list. Initialize must run before Update or Draw.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ZenneNo
{
    class EnemyBonus_1
    {
        public Animation EnemyAnimation;
        private Animation tractorAnimation;
        public Vector2 Position;
        public int Damage = 2;
        Texture2D imgMissile;
        /// <summary>
        /// vectMissileStart is the launch point, 20 pixels right of Position; vectMissile is the
        /// point in flight and is set back to the start after each landing.
        /// </summary>
        public Vector2 vectMissile, vectMissileStart;
        /// <summary>
        /// throwValue is the arc's parameter, rising from throwValueStart at 15 per second while a
        /// missile is in flight.
        /// </summary>
        public float throwValue = -11, throwValueStart = -11;
        public bool missileEnabled = false;
        private bool enteredFirstTime = false;
        /// <summary>
        /// Seconds the animation stays still after each landing before it moves again.
        /// </summary>
        private int time = 0;
        /// <summary>
        /// Total game time stamp of the last landing, or zero before the first one.
        /// </summary>
        TimeSpan currentTotalGameTime;
        private Texture2D imgCannonBallAnimation;
        private List<Animation> destroyedCannonBalls;

        public void Initialize(Animation animation, Vector2 position, Texture2D imgCannonBallAnimation1, Texture2D imgMissile1, int time1, List<Animation> destroyedCannonBalls1, Animation tractorAnimation1)
        {
            this.EnemyAnimation = animation;
            this.imgCannonBallAnimation = imgCannonBallAnimation1;

            Position = position;
            this.EnemyAnimation.Position = this.Position;
            this.imgMissile = imgMissile1;
            this.vectMissileStart = new Vector2(Position.X + 20, Position.Y);
            this.vectMissile = new Vector2(vectMissileStart.X, vectMissileStart.Y);
            this.time = time1;
            this.currentTotalGameTime = TimeSpan.Zero;
            this.destroyedCannonBalls = destroyedCannonBalls1;
            this.tractorAnimation = tractorAnimation1;
        }

        public void Update(GameTime gameTime, TimeSpan currentTotalGameTime1)
        {
            // The animation takes its first step at once, then waits time seconds from the start
            // and from each landing before it moves again.
            if (currentTotalGameTime1.TotalSeconds - currentTotalGameTime.TotalSeconds >= time || !enteredFirstTime)
            {
                enteredFirstTime = true;
                this.EnemyAnimation.Update(gameTime);
            }

            // The missileEnabled check stops a second launch while a missile is already in flight.
            if (this.EnemyAnimation.currentFrame == 7 && this.missileEnabled == false)
            {
                Level1Delivery.cannonThrowSound.Play();
                this.missileEnabled = true;
            }
            else
                if (this.EnemyAnimation.currentFrame == 14)
                {
                    this.EnemyAnimation.currentFrame = 0;
                    this.EnemyAnimation.frameCount = 1;
                }

            if (this.missileEnabled == true)
            {
                throwValue += 15 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                // Y follows a parabola: with throwValue at -11 it is 171, it rises to 50 at
                // throwValue 0 after about 0.73 s, then falls.
                vectMissile.Y = throwValue * throwValue + 50;

                // The throwValue check keeps a landing from being taken while the missile is still
                // rising. Y reaches 600 once throwValue is about 23.5, roughly 2.3 s after launch.
                if (vectMissile.Y >= 600 && throwValue >= 0)
                {
                    if (this.tractorAnimation.destinationRect.Intersects(new Rectangle((int)vectMissile.X, (int)vectMissile.Y, this.imgMissile.Width, this.imgMissile.Height)))
                    {
                        Level1Delivery.collidedWithTractor = true;
                    }

                    Level1Delivery.explosionSound.Play();
                    AddCannonBallAnimation(vectMissile);
                    
                    currentTotalGameTime = currentTotalGameTime1;
                    this.missileEnabled = false;
                    throwValue = throwValueStart;
                    // Vector2 is a struct, so this copies the start point and later moves leave
                    // vectMissileStart unchanged.
                    this.vectMissile = this.vectMissileStart;
                    this.EnemyAnimation.frameCount = 15;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            EnemyAnimation.Draw(spriteBatch);

            if (this.missileEnabled == true)
            {
                spriteBatch.Draw(this.imgMissile, this.vectMissile, Color.White);
            }
        }

        private void AddCannonBallAnimation(Vector2 vectMissile2)
        {
            Animation animation = new Animation();
            // The explosion is placed 30 left of and 55 above the landing point.
            animation.Initialize(this.imgCannonBallAnimation, this.imgCannonBallAnimation, new Vector2(vectMissile2.X - 30, vectMissile2.Y - 55), 78, 100, 11, 40, Color.White, false, 1f, true);

            destroyedCannonBalls.Add(animation);
        }
    }
}
