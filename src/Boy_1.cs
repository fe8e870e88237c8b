/*
 * Runs a player unit that throws a balloon. The boy walks right to a slingshot, the slingshot
 * animation plays, the boy walks back, and the balloon flies in a straight line to a target point.
 * When the balloon's burst animation ends, every enemy in five shared lists whose rectangle
 * overlaps the destination marker loses balloonDamage health, and a cooldown of boySecondsMax
 * seconds begins. Update drives each phase through boolean flags, starting when boyStart becomes
 * true; it reads the destination rectangles but never moves them. Initialize must run first to
 * supply the animations, textures and enemy lists.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    class Boy_1
    {
        public Animation EnemyAnimation;
        public Animation BalloonAnimation;

        public Animation slightShotAnimation;

        /// <summary>
        /// Health removed from each enemy the marker overlaps, applied once per balloon.
        /// </summary>
        public int balloonDamage = 30;

        public bool isClicked = false;
        public bool isButtonClicked = false;

        public bool balloonStart = false;
        /// <summary>
        /// Guards the hit sound so it plays once per balloon rather than on every frame the balloon
        /// touches the target.
        /// </summary>
        bool balloonSoundStart = true;
        public bool boyStart = false;
        public bool boyBack = false;

        public bool drawPutBalloonDestination = false;

        /// <summary>
        /// Cooldown bar: boyOverMax is its full width, boySeconds counts whole seconds since the
        /// burst, and boySecondsMax is the cooldown length.
        /// </summary>
        public float boyOverMax = 0f;
        public float boySecondsMax = 25f;
        public float boySeconds = 0f;
        public bool boyCycle = false;
        public bool enableBoyDraw = true;
        /// <summary>
        /// Cleared when a launch starts and set again only when the cooldown finishes, so a new
        /// launch has to wait for the whole cycle.
        /// </summary>
        public bool buttonClickEnable = true;

        /// <summary>
        /// Pixels moved per frame along the balloon's main axis; balloonSpeedTemp keeps the value
        /// to restore after the balloon has stopped at its target.
        /// </summary>
        public float balloonSpeed = 0.7f;
        public float balloonSpeedTemp = 0.7f;
        public int Width
        {
            get { return EnemyAnimation.FrameWidth; }
        }

        public int Height
        {
            get { return EnemyAnimation.FrameHeight; }
        }

        public Vector2 Position;
        public Vector2 enemyStartPosition;
        public Vector2 slightShotPosition;

        public bool Active;

        public int Health = 100;
        public int MaxHealth = 100;
        public int Damage = 15;
        public int Armor = 10;
        public int AtkSpeed = 5;


        float enemyMoveSpeed = 0.3f;


        public Rectangle rectBoy;
        public Texture2D imgBoy;
        public Texture2D imgBoyTemp;
        public Texture2D imgBoyHover;
        public Texture2D imgBoyOver;
        public Rectangle rectBoyOver;
        public Rectangle rectSelectedBoy;
        public Texture2D imgSelectedBoy;

        Texture2D spriteStripStill;
        Texture2D spriteStripLeft;
        Texture2D spriteStripRight;

        public Texture2D imgBalloonDestination;
        public Rectangle rectBalloonDestination;
        public Rectangle rectBalloonDestinationTarget;

        public Vector2 ballonPosition;


        public int Value;

        /// <summary>
        /// Initialize the object.
        /// </summary>
        public void Initialize(Animation animation, Animation BalloonAnimation1, Vector2 position, Texture2D imgBoy1,
            Texture2D imgBoyHover1, Texture2D imgBoyOver1, Texture2D imgSelectedBoy1,
            Texture2D spriteStripStill1, Texture2D spriteStripLeft1, Texture2D spriteStripRight1, Texture2D imgBalloonDestination1,
            Vector2 slightShotPosition1, Animation slightShotAnimation1,
            List<Worker> workers1, List<Hammersmith> hammersmiths1, List<SDUX4> sdux4s1, List<Dogroid> dogroids1, List<Boss> bosses1)
        {
            EnemyAnimation = animation;

            BalloonAnimation = BalloonAnimation1;


            Position = position;
            // The start position is kept so the walk back knows where to stop.
            enemyStartPosition = Position;
            EnemyAnimation.Position = Position;

            slightShotPosition = slightShotPosition1;
            // The balloon launches from 16 pixels right of the slingshot and is put back at this
            // point after each burst.
            ballonPosition.X = slightShotPosition.X + 16;
            ballonPosition.Y = slightShotPosition.Y;

            Active = true;

            Value = 100;

            imgBoy = imgBoy1;
            imgBoyTemp = imgBoy;
            rectBoy = new Rectangle(-50, -50, 80, 80);
            imgBoyHover = imgBoyHover1;

            // The cooldown bar starts as wide as the boy's 80-pixel rectangle.
            boyOverMax = rectBoy.Width;
            imgBoyOver = imgBoyOver1;
            rectBoyOver = new Rectangle(-50, -50, rectBoy.Width, rectBoy.Height);

            imgSelectedBoy = imgSelectedBoy1;
            rectSelectedBoy = new Rectangle(-50, -50, imgSelectedBoy.Width + 2, imgSelectedBoy.Height);

            spriteStripStill = spriteStripStill1;
            spriteStripLeft = spriteStripLeft1;
            spriteStripRight = spriteStripRight1;

            imgBalloonDestination = imgBalloonDestination1;
            rectBalloonDestination = new Rectangle(-50, -50, imgBalloonDestination.Width, imgBalloonDestination.Height);
            // A 5x5 target point: the balloon stops where it touches this, while damage uses the
            // larger destination marker.
            rectBalloonDestinationTarget = new Rectangle(-50, -50, 5, 5);

            slightShotAnimation = slightShotAnimation1;

            // Starting at zero means the first cooldown check after the game's first second counts
            // a tick at once and then syncs to the current time.
            currentTotalGameTime = TimeSpan.Zero;

            // The lists are stored by reference, so the balloon checks whichever enemies are in
            // the caller's lists at the moment it bursts.
            workers = workers1;
            hammersmiths = hammersmiths1;
            sdux4s = sdux4s1;
            dogroids = dogroids1;
            bosses = bosses1;
        }

        TimeSpan currentTotalGameTime;
        List<Worker> workers;
        List<Hammersmith> hammersmiths;
        List<SDUX4> sdux4s;
        List<Dogroid> dogroids;
        List<Boss> bosses;

        public void Update(GameTime gameTime, TimeSpan currentTotalGameTime1)
        {
            // Phase one: walk right until 15 pixels past the slingshot's X, then hide the boy and
            // give the slingshot six frames to play.
            if (boyStart)
            {
                buttonClickEnable = false;

                EnemyAnimation.spriteStrip = spriteStripRight;
                if (EnemyAnimation.Position.X < slightShotPosition.X + 15)
                    EnemyAnimation.Position.X += enemyMoveSpeed;
                else
                {
                    slightShotAnimation.frameCount = 6;  //drop slight shotted boy
                    boyStart = false;
                    enableBoyDraw = false;
                }
            }

            // When the slingshot reaches its sixth frame (index 5), the boy starts back.
            if (slightShotAnimation.currentFrame == 5)
            {
                boyBack = true;
            }

            if (boyBack)
            {
                EnemyAnimation.spriteStrip = spriteStripLeft;

                // The boy is still hidden only on the first frame of the return, so this is where
                // the balloon launches; enableBoyDraw is set back to true below.
                if (enableBoyDraw == false)
                {
                    balloonStart = true;
                }
                // Walk left until back at the starting X, then switch to the standing strip.
                if (enemyStartPosition.X < EnemyAnimation.Position.X)
                    EnemyAnimation.Position.X -= enemyMoveSpeed;
                else
                {
                    boyBack = false;
                    EnemyAnimation.spriteStrip = spriteStripStill;
                }

                enableBoyDraw = true;
            }



            // A tick counts whenever the whole-second part of total game time changes. The bar
            // shrinks to (25 - s)/25 of its width, so after 5 ticks it is (int)(80 * 20/25) = 64.
            // On the 26th tick boySeconds exceeds 25, the cycle ends, the button is enabled again
            // and the bar returns to full width.
            if (boyCycle)  //cycle of boy
            {
                if ((int)currentTotalGameTime.TotalSeconds != (int)currentTotalGameTime1.TotalSeconds)
                {
                    boySeconds++;
                    rectBoyOver.Width = (int)(boyOverMax * ((boySecondsMax - boySeconds) / boySecondsMax));

                    if (boySeconds > boySecondsMax)
                    {
                        boyCycle = false;
                        buttonClickEnable = true;

                        boySeconds = 0;
                        rectBoyOver.Width = (int)boyOverMax;
                    }
                    currentTotalGameTime = currentTotalGameTime1;
                }
            }

            // The selection outline follows the boy, 1 pixel left and 12 pixels down.
            rectSelectedBoy.X = (int)EnemyAnimation.Position.X - 1;
            rectSelectedBoy.Y = (int)EnemyAnimation.Position.Y + 12;
            EnemyAnimation.Update(gameTime);

            if (balloonStart)
            {
                // On reaching the target the balloon halts and switches to a 7-frame burst
                // animation.
                if (BalloonAnimation.destinationRect.Intersects(rectBalloonDestinationTarget))
                {
                    balloonSpeed = 0;

                    BalloonAnimation.frameCount = 7;
                    BalloonAnimation.enableAnimStop = true; //for repeat balloon when it touch the destination rect

                    if (balloonSoundStart)
                    {
                        Level1.balloonHitSound.Play();
                        balloonSoundStart = false;
                    }

                    // Frame 6, the burst's last, ends the throw: speed and position are reset for
                    // the next balloon, the marker is hidden, and the cooldown starts.
                    if (BalloonAnimation.currentFrame == 6)
                    {
                        balloonSpeed = balloonSpeedTemp;

                        balloonStart = false;
                        BalloonAnimation.Position = ballonPosition;
                        drawPutBalloonDestination = false;

                        boyCycle = true;
                        balloonSoundStart = true;

                        // balloon attack
                        for (int i = 0; i < workers.Count; i++)
                        {
                            // Each enemy is tested against the marker, not the 5x5 target, so one
                            // balloon can hit several enemies; each hit lands once, since clearing
                            // balloonStart above keeps this block from running again.
                            if (rectBalloonDestination.Intersects(workers[i].enemyAnimation.destinationRect))
                            {
                                workers[i].Health = workers[i].Health - balloonDamage;
                            }
                        }

                        for (int i = 0; i < hammersmiths.Count; i++)
                        {
                            if (rectBalloonDestination.Intersects(hammersmiths[i].enemyAnimation.destinationRect))
                            {
                                hammersmiths[i].Health = hammersmiths[i].Health - balloonDamage;
                            }
                        }

                        for (int i = 0; i < sdux4s.Count; i++)
                        {
                            if (rectBalloonDestination.Intersects(sdux4s[i].enemyAnimation.destinationRect))
                            {
                                sdux4s[i].Health = sdux4s[i].Health - balloonDamage;
                            }
                        }

                        for (int i = 0; i < dogroids.Count; i++)
                        {
                            if (rectBalloonDestination.Intersects(dogroids[i].enemyAnimation.destinationRect))
                            {
                                dogroids[i].Health = dogroids[i].Health - balloonDamage;
                            }
                        }

                        for (int i = 0; i < bosses.Count; i++)
                        {
                            if (rectBalloonDestination.Intersects(bosses[i].enemyAnimation.destinationRect))
                            {
                                bosses[i].Health = bosses[i].Health - balloonDamage;
                            }
                        }
                    }
                }

                BalloonAnimation.Update(gameTime);
                // Moves along the straight line from the launch point to the target. It steps
                // balloonSpeed on the axis with the larger remaining distance and solves the line
                // equation for the other coordinate. For example, from (100, 200) to (300, 100), X
                // leads; at X = 100.7, Y = (100 - 200) * 0.7 / 200 + 200 = 199.65.
                if (Math.Abs(BalloonAnimation.Position.X - rectBalloonDestinationTarget.X) > Math.Abs(BalloonAnimation.Position.Y - rectBalloonDestinationTarget.Y))
                {
                    if (BalloonAnimation.Position.X > rectBalloonDestinationTarget.X)
                    {
                        BalloonAnimation.Position.X -= balloonSpeed;
                        BalloonAnimation.Position.Y = (rectBalloonDestinationTarget.Y - ballonPosition.Y) * (BalloonAnimation.Position.X - ballonPosition.X) / (rectBalloonDestinationTarget.X - ballonPosition.X) + ballonPosition.Y;
                    }
                    else if (BalloonAnimation.Position.X < rectBalloonDestinationTarget.X)
                    {
                        BalloonAnimation.Position.X += balloonSpeed;
                        BalloonAnimation.Position.Y = (rectBalloonDestinationTarget.Y - ballonPosition.Y) * (BalloonAnimation.Position.X - ballonPosition.X) / (rectBalloonDestinationTarget.X - ballonPosition.X) + ballonPosition.Y;
                    }
                }
                else
                {
                    // Steeper paths step on Y instead and solve for X in the same way.
                    if (BalloonAnimation.Position.Y > rectBalloonDestinationTarget.Y)
                    {
                        BalloonAnimation.Position.Y -= balloonSpeed;
                        BalloonAnimation.Position.X = (BalloonAnimation.Position.Y - rectBalloonDestinationTarget.Y) * (ballonPosition.X - rectBalloonDestinationTarget.X) / (ballonPosition.Y - rectBalloonDestinationTarget.Y) + rectBalloonDestinationTarget.X;
                    }
                    else if (BalloonAnimation.Position.Y < rectBalloonDestinationTarget.Y)
                    {
                        BalloonAnimation.Position.Y += balloonSpeed;
                        BalloonAnimation.Position.X = (BalloonAnimation.Position.Y - rectBalloonDestinationTarget.Y) * (ballonPosition.X - rectBalloonDestinationTarget.X) / (ballonPosition.Y - rectBalloonDestinationTarget.Y) + rectBalloonDestinationTarget.X;
                    }
                }
            }
        }

        /// <summary>
        /// Draw the boy.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // The outline is drawn before the boy so the sprite appears over it; while the boy is
            // hidden at the slingshot, only the outline can show.
            if (isClicked)
            {
                spriteBatch.Draw(imgSelectedBoy, rectSelectedBoy, Color.White);
            }

            if (enableBoyDraw)
            {
                EnemyAnimation.Draw(spriteBatch);
            }
        }

    }
}
