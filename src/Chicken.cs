/*
 * Runs one egg-throwing chicken unit: it picks which enemy in range to attack, turns its sprite
 * toward that enemy, flies an egg along a straight line to it and takes damage off the enemy on a
 * hit. Outside code fills the five public enemy lists. firstEnemyInRange then chooses the
 * earliest-entered enemy across them and records the choice in first and the firstX1 fields. In
 * the same call it launches, resets or steps the egg and calls checkEggCollisions. Update reads
 * that same state to pick a facing sprite strip, advance the animation and size the health bar,
 * and Draw renders the result. The start flag links the steps: firstEnemyInRange raises it when
 * the animation reaches frame 4 with a target present, and checkEggCollisions clears it when an
 * egg lands.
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
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace ZenneNo
{
    /// <summary>
    /// Holds the chicken's stats, textures and targeting state. Initialize must run before Update,
    /// Draw or firstEnemyInRange, because it sets the animation reference and creates the enemy
    /// lists those methods dereference.
    /// </summary>
    class Chicken
    {
        /// <summary>
        /// Size comes from the animation's frame size, so these properties need Initialize to have
        /// set EnemyAnimation.
        /// </summary>
        public int Width
        {
            get { return EnemyAnimation.FrameWidth; }
        }
        public int Height
        {
            get { return EnemyAnimation.FrameHeight; }
        }

        /// <summary>
        /// Code of the chosen target's type, set by firstEnemyInRange: 0 none, 1 worker, 2
        /// hammersmith, 3 sdux4, 4 dogroid, 5 boss. Update and checkEggCollisions branch on it to
        /// know which firstX1 field to read.
        /// </summary>
        public int first = 0;
        /// <summary>
        /// Value of first at the end of the previous firstEnemyInRange call. A difference from the
        /// current value sends the egg back to the chicken.
        /// </summary>
        public int previous = 0;
        /// <summary>
        /// Entry time of the target chosen so far. Each later enemy type is compared against it.
        /// </summary>
        public TimeSpan firstTimeOfEnemyEntry = TimeSpan.Zero;
        /// <summary>
        /// Game time passed to Initialize. Update uses only its Seconds component.
        /// </summary>
        private TimeSpan creationTime;
        /// <summary>
        /// Enemies in range, one list per type, filled and emptied by outside code. An empty list
        /// means no enemy of that type. Each call to firstEnemyInRange rescans all five lists from
        /// the start.
        /// </summary>
        public List<Worker> workers;
        public List<Hammersmith> hammersmiths;
        public List<SDUX4> sdux4s;
        public List<Dogroid> dogroids;
        public List<Boss> bosses;
        /// <summary>
        /// Earliest-entered enemy of each type, with its value from the previous call beside it.
        /// When a list is empty, its field keeps whatever it last held, so it is only meaningful
        /// while first names that type.
        /// </summary>
        private Worker firstw1;
        private Worker firstw1Previous;
        private Hammersmith firsth1;
        private Hammersmith firsth1Previous;
        private SDUX4 firsts1;
        private SDUX4 firsts1Previous;
        private Dogroid firstd1;
        private Dogroid firstd1Previous;
        private Boss firstb1;
        private Boss firstb1Previous;
        public int animationState = 0;
        /// <summary>
        /// Pixels the egg moves per call along its dominant axis. The other coordinate is
        /// recomputed from the line equation, so its per-call change can be larger or smaller.
        /// </summary>
        private int eggSpeed = 2;
        /// <summary>
        /// True while an egg is in flight. It is raised at animation frame 4 with a target present
        /// and lowered on a hit.
        /// </summary>
        private bool start = false;
        private bool animationRun = true;

        /// <summary>
        /// Stores the animation, textures and spawn time, places the chicken and sets the fixed
        /// rectangles. The range-circle and egg rectangles are derived from the position only here,
        /// so later changes to Position do not move them. The egg starts on the chicken, which is
        /// also where Draw hides it.
        /// </summary>
        public void Initialize(Animation animation, Vector2 position, int cellPosition1, Texture2D imgHealthBar1,Texture2D imgRangeCircle1, Texture2D imgEgg1, Texture2D imgUpgrade1, Texture2D imgUpgradeHover1, Texture2D imgUpgradeGray1,TimeSpan creationTime1,Texture2D imgAnimBottomLeft21, Texture2D imgAnimBottomRight21, Texture2D imgAnimTopLeft21, Texture2D imgAnimTopRight21, Texture2D imgAnimStill21)
        {
            EnemyAnimation = animation;
            Position = position;
            EnemyAnimation.Position = Position;
            // The full health bar is 19 by 3 pixels. Update rescales only its width.
            rectHealthBar = new Rectangle(0, 0, 19, 3);
            imgHealthBar = imgHealthBar1;
            imgRangeCircle = imgRangeCircle1;
            // The circle is 200 by 170, placed 80 left of and 55 above the sprite's corner. Its
            // centre therefore lies at offset (20, 30) from that corner.
            rectRangeCircle = new Rectangle((int)EnemyAnimation.Position.X - 80, (int)EnemyAnimation.Position.Y - 55, 200, 170);
            imgUpgrade = imgUpgradeTemp = imgUpgrade1;
            imgUpgradeHover = imgUpgradeHover1;
            imgUpgradeGray = imgUpgradeGray1;
            imgAnimBottomLeft2 = imgAnimBottomLeft21;
            imgAnimBottomRight2 = imgAnimBottomRight21;
            imgAnimTopLeft2 = imgAnimTopLeft21;
            imgAnimTopRight2 = imgAnimTopRight21;
            imgAnimStill2 = imgAnimStill21;
            rectUpgrade = new Rectangle(-50, -50, 60, 60);
            creationTime = creationTime1;
            Active = true;
            cellPosition = cellPosition1;
            enemyMoveSpeed = 6f;
            Value = 100;
            workers = new List<Worker>();
            hammersmiths = new List<Hammersmith>();
            sdux4s = new List<SDUX4>();
            dogroids = new List<Dogroid>();
            bosses = new List<Boss>();
            imgEgg = imgEgg1;
            // The egg is a 10 by 10 rectangle, resting at the sprite's corner until a throw.
            rectEgg = new Rectangle((int)EnemyAnimation.Position.X, (int)EnemyAnimation.Position.Y, 10, 10);
        }
        private Rectangle rectEgg;
        private Texture2D imgEgg;
        public Rectangle rectRangeCircle;
        public Texture2D imgRangeCircle;
        public Rectangle rectHealthBar;
        public Texture2D imgHealthBar;
        public Animation EnemyAnimation;
        public Vector2 Position;
        public bool isClicked = false;
        public bool Active;
        public int cellPosition;
        /// <summary>
        /// Base and upgraded stats sit side by side. The shown methods read only Health, MaxHealth
        /// and Damage, and each egg hit subtracts Damage from the target.
        /// </summary>
        public bool upgraded = false;
        public int upgradedCorn = 20;
        public int upgradedWheat = 10;
        public int upgradedAlfalfa = 10;
        public int Health=80;
        public int MaxHealth=80;
        public int upgradedHealth=100;
        public int upgradedMaxHealth=100;
        public int Damage = 4;
        public int upgradedDamage = 8;
        public int Armor = 0;
        public int upgradedArmor = 5;
        public string Speed = "Fast";
        public int Value;
        public Texture2D imgUpgrade;
        public Texture2D imgUpgradeGray;
        public Texture2D imgUpgradeTemp;
        public Texture2D imgUpgradeHover;
        public Rectangle rectUpgrade;
        public Texture2D imgAnimBottomLeft2;
        public Texture2D imgAnimBottomRight2;
        public Texture2D imgAnimTopLeft2;
        public Texture2D imgAnimTopRight2;
        public Texture2D imgAnimStill2;
        /// <summary>
        /// Static, so one value is shared by every Chicken instance rather than held per chicken.
        /// </summary>
        public static int corn = 25;
        public static int wheat = 10;
        public static int alfalfa = 0;
        private float enemyMoveSpeed;

        /// <summary>
        /// Per-frame visual step. It manages the animation's action counter, picks a facing strip
        /// toward the current target, advances the animation, and moves and sizes the health bar.
        /// It reads the target state but never changes it; that state comes from the latest
        /// firstEnemyInRange call.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // actionState counts calls and is cleared below whenever a 4-second condition holds.
            EnemyAnimation.actionState++;
             
            // Whole seconds of total game time minus the Seconds component (0 to 59) of
            // creationTime. For example, creationTime at 1 minute 7 seconds and 15 total seconds
            // give 15 - 7 = 8, a multiple of 4, so every call in that second clears the counter.
            if ((((int)(gameTime.TotalGameTime.TotalSeconds) - creationTime.Seconds) 
                % 4 == 0)
                )
            {
                EnemyAnimation.actionState = 0;
            }

            // During a clearing second, each call increments to 1 and then resets to 0. The check
            // therefore sees 1 only on the first call after such a second. With stopping enabled,
            // that call sets the frame count to 7.
            if (EnemyAnimation.enableAnimStop == true && EnemyAnimation.actionState == 1)
            {
                EnemyAnimation.frameCount = 7;
            }
            // No target, so the chicken shows its still strip.
            if (first == 0)
            {
                animStill();
            }

            else if (first == 1)
            {//go to first worker 
                // Screen coordinates grow downward, so a target with a smaller Y is above the
                // chicken. If the chicken and target share an exact X or Y, no branch matches and
                // the previous strip stays in use.
                if (EnemyAnimation.Position.X>firstw1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y > firstw1.enemyAnimation.Position.Y)
                {
                    animUpLeft();
                }


                else if (EnemyAnimation.Position.X < firstw1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y > firstw1.enemyAnimation.Position.Y)
                {
                    animUpRight();
                }





                else if (EnemyAnimation.Position.X < firstw1.enemyAnimation.Position.X &&
                        EnemyAnimation.Position.Y < firstw1.enemyAnimation.Position.Y)
                {
                    animBottomRight();
                }

                else if (EnemyAnimation.Position.X >firstw1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y < firstw1.enemyAnimation.Position.Y)
                {
                    animBottomLeft();
                }

            }

            else if (first == 2)
            {//hammersmith
                if (EnemyAnimation.Position.X > firsth1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y > firsth1.enemyAnimation.Position.Y)
                {
                    animUpLeft();
                }


                else if (EnemyAnimation.Position.X < firsth1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y > firsth1.enemyAnimation.Position.Y)
                {
                    animUpRight();
                }





                else if (EnemyAnimation.Position.X < firsth1.enemyAnimation.Position.X &&
                        EnemyAnimation.Position.Y < firsth1.enemyAnimation.Position.Y)
                {
                    animBottomRight();
                }

                else if (EnemyAnimation.Position.X > firsth1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y < firsth1.enemyAnimation.Position.Y)
                {
                    animBottomLeft();
                }

            }

            else if (first == 3)
            {//sdux4
                if (EnemyAnimation.Position.X > firsts1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y > firsts1.enemyAnimation.Position.Y)
                {
                    animUpLeft();
                }


                else if (EnemyAnimation.Position.X < firsts1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y > firsts1.enemyAnimation.Position.Y)
                {
                    animUpRight();
                }





                else if (EnemyAnimation.Position.X < firsts1.enemyAnimation.Position.X &&
                        EnemyAnimation.Position.Y < firsts1.enemyAnimation.Position.Y)
                {
                    animBottomRight();
                }

                else if (EnemyAnimation.Position.X > firsts1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y < firsts1.enemyAnimation.Position.Y)
                {
                    animBottomLeft();
                }

            }

            else if (first == 4)
            {//dogroid
                if (EnemyAnimation.Position.X > firstd1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y > firstd1.enemyAnimation.Position.Y)
                {
                    animUpLeft();
                }


                else if (EnemyAnimation.Position.X < firstd1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y > firstd1.enemyAnimation.Position.Y)
                {
                    animUpRight();
                }





                else if (EnemyAnimation.Position.X < firstd1.enemyAnimation.Position.X &&
                        EnemyAnimation.Position.Y < firstd1.enemyAnimation.Position.Y)
                {
                    animBottomRight();
                }

                else if (EnemyAnimation.Position.X > firstd1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y < firstd1.enemyAnimation.Position.Y)
                {
                    animBottomLeft();
                }

            }

            else if (first == 5)
            {//boss
                if (EnemyAnimation.Position.X > firstb1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y > firstb1.enemyAnimation.Position.Y)
                {
                    animUpLeft();
                }


                else if (EnemyAnimation.Position.X < firstb1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y > firstb1.enemyAnimation.Position.Y)
                {
                    animUpRight();
                }





                else if (EnemyAnimation.Position.X < firstb1.enemyAnimation.Position.X &&
                        EnemyAnimation.Position.Y < firstb1.enemyAnimation.Position.Y)
                {
                    animBottomRight();
                }

                else if (EnemyAnimation.Position.X > firstb1.enemyAnimation.Position.X &&
                    EnemyAnimation.Position.Y < firstb1.enemyAnimation.Position.Y)
                {
                    animBottomLeft();
                }

            }




            // The animation advances only after actionState, frameCount and spriteStrip have been
            // settled for this call.
            EnemyAnimation.Update(gameTime);
            // The bar sits 12 pixels right of and 5 above the sprite's corner and follows it every
            // call.
            rectHealthBar.X = (int)EnemyAnimation.Position.X+12;
            rectHealthBar.Y = (int)EnemyAnimation.Position.Y-5;

            // Width is 19 scaled by Health over MaxHealth with integer division, and a zero result
            // is raised to 1. For example, Health 40 of 80 gives 760 / 80 = 9. Health 4 gives 76 /
            // 80 = 0, which is drawn as 1.
            rectHealthBar.Width = (19 * Health / MaxHealth) == 0 ? 1 : 19 * Health / MaxHealth;
        }

        /// <summary>
        /// Call order sets layering: the range circle first, then the health bar and the egg, with
        /// the sprite drawn last on top.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // The range circle is shown only while the chicken is selected.
            if (isClicked == true)
            {
                spriteBatch.Draw(imgRangeCircle, rectRangeCircle, Color.White);







            }
            spriteBatch.Draw(imgHealthBar, rectHealthBar, Color.White);

            // The egg is hidden while its X equals the chicken's. That is where it rests between
            // throws and after every reset.
            if (rectEgg.X != (int)EnemyAnimation.Position.X)
            {
                spriteBatch.Draw(imgEgg, rectEgg, Color.White);
            }
                EnemyAnimation.Draw(spriteBatch);
        }
         /// <summary>
         /// Targeting and egg step. For each enemy type, it finds the enemy with the smallest
         /// enteredInChickensRange, then keeps the earliest across types. Ties go to the type
         /// checked first, in the order worker, hammersmith, sdux4, dogroid, boss. It then decides
         /// whether to launch, reset or step the egg, tests for a hit, and saves this call's choice
         /// for the next comparison.
         /// </summary>
         public void firstEnemyInRange()
        {
            // first is rebuilt from scratch on each call. If every list is empty, it stays 0 and
            // no firstX1 field is used.
            first = 0;
            if (workers.Count != 0)
            {
                // Seeds the choice with the first entry, then replaces it only with a strictly
                // earlier one, so among equal times the lowest index wins.
                firstw1 = workers[0];
            }
            for (int i = 0; i < workers.Count; i++)
            {
                if (workers[i].enteredInChickensRange < firstw1.enteredInChickensRange)
                {
                    firstw1 = workers[i];
                }
            }
            if (workers.Count != 0)
            {
                first = 1;
                // firstTimeOfEnemyEntry holds the chosen target's time. The blocks below compare
                // their own earliest time against it, and store their own when they take over.
                firstTimeOfEnemyEntry = firstw1.enteredInChickensRange; 
                
            }






            // For example, a worker entering at 5 s gives first 1 and time 5 s. A hammersmith at 3
            // s then wins with 3 < 5, setting first 2 and time 3 s. An sdux4 at 4 s then loses
            // because 4 < 3 is false.
            if (hammersmiths.Count != 0)
            {
                firsth1 = hammersmiths[0];
            }
            for (int i = 0; i < hammersmiths.Count; i++)
            {
                if (hammersmiths[i].enteredInChickensRange < firsth1.enteredInChickensRange)
                {
                    firsth1 = hammersmiths[i];
                }
            }
            if (hammersmiths.Count != 0)
            {
                // This type takes over only when it is strictly earlier than the current choice,
                // or when nothing has been chosen yet.
                if (first != 0 && firsth1.enteredInChickensRange < firstTimeOfEnemyEntry)
                {
                    first = 2;
                }
                else if (first == 0)
                {
                    first = 2;
                }
                // The entry time is stored only when this type won, so the next block compares
                // against the current winner.
                if (first == 2)
                {
                    firstTimeOfEnemyEntry = firsth1.enteredInChickensRange;
                }
            }




            if (sdux4s.Count != 0)
            {
                firsts1 = sdux4s[0];
            }
            for (int i = 0; i < sdux4s.Count; i++)
            {
                if (sdux4s[i].enteredInChickensRange < firsts1.enteredInChickensRange)
                {
                    firsts1 = sdux4s[i];
                }
            }
            if (sdux4s.Count != 0)
            {
                // Same rule as the hammersmith block: strictly earlier beats the current choice,
                // and otherwise this type is taken only when nothing has been chosen yet.
                if (first != 0 && firsts1.enteredInChickensRange < firstTimeOfEnemyEntry)
                {
                    first = 3;
                }
                else if (first == 0)
                {
                    first = 3;
                }
                if (first == 3)
                {
                    firstTimeOfEnemyEntry = firsts1.enteredInChickensRange;
                }
            } 
            



            if (dogroids.Count != 0)
            {
                firstd1 = dogroids[0];
            }
            for (int i = 0; i < dogroids.Count; i++)
            {
                if (dogroids[i].enteredInChickensRange < firstd1.enteredInChickensRange)
                {
                    firstd1 = dogroids[i];
                }
            }
            if (dogroids.Count != 0)
            {
                // Same takeover rule for dogroids. The stored time again follows the winner.
                if (first != 0 && firstd1.enteredInChickensRange < firstTimeOfEnemyEntry)
                {
                    first = 4;
                }
                else if (first == 0)
                {
                    first = 4;
                }
                if (first == 4)
                {
                    firstTimeOfEnemyEntry = firstd1.enteredInChickensRange;
                }
            }





            if (bosses.Count != 0)
            {
                firstb1 = bosses[0];
            }
            for (int i = 0; i < bosses.Count; i++)
            {
                if (bosses[i].enteredInChickensRange < firstb1.enteredInChickensRange)
                {
                    firstb1 = bosses[i];
                }
            }
            // As the last type checked, the boss block sets only first and leaves
            // firstTimeOfEnemyEntry as it was.
            if (bosses.Count != 0)
            {
                if (first != 0 && firstb1.enteredInChickensRange < firstTimeOfEnemyEntry)
                {
                    first = 5;
                }
                else if (first == 0)
                {
                    first = 5;
                }
            }

            // With a target, reaching frame 4 raises start and launches the egg. start then stays
            // up through later frames until checkEggCollisions registers a hit.
            if (first != 0)
            {if (EnemyAnimation.currentFrame == EnemyAnimation.frameCount)
                {
                    animationRun = false;
                }
                if (EnemyAnimation.currentFrame == 4)
                {
                    start = true;
                }
            }


            // The egg returns to the chicken whenever there is no target or the target changed
            // since the last call, whether to another type or to another enemy of the same type. A
            // new throw therefore always starts from the chicken.
            if (first == 0 || previous != first || firstw1Previous != firstw1 || firsth1Previous != firsth1 || firsts1Previous != firsts1||
               firstd1Previous != firstd1 || firstb1Previous != firstb1)
            {
                rectEgg.X = (int)EnemyAnimation.Position.X;
                rectEgg.Y = (int)EnemyAnimation.Position.Y;
            }


            // While an egg is in flight, it moves eggSpeed pixels along whichever axis is farther
            // from the target. The other coordinate is then taken from the line through chicken
            // and target, so the egg follows that line.
            if (start == true)
            {
                if (first == 1)
                {
                    // When the egg is farther from the target in X than in Y, X steps and Y is
                    // derived. On an exact tie, the Y branch below runs instead.
                    if (Math.Abs(rectEgg.X - (int)firstw1.enemyAnimation.Position.X) > Math.Abs(rectEgg.Y - (int)firstw1.enemyAnimation.Position.Y))
                    {
                        if (rectEgg.X > (int)firstw1.enemyAnimation.Position.X)
                        {
                            rectEgg.X -= eggSpeed;
                            // Two-point line form anchored at the chicken: y = cy + (ty - cy) * (x
                            // - cx) / (tx - cx), in integers. For example, with chicken (100,100),
                            // target (140,120) and egg x 102, y = 100 + 20*2/40 = 101. Multiplying
                            // before dividing keeps small steps from rounding to zero. A target
                            // straight above or below the chicken has no such y: y then stays.
                            if ((int)firstw1.enemyAnimation.Position.X != (int)EnemyAnimation.Position.X)
                                rectEgg.Y = (((int)firstw1.enemyAnimation.Position.Y - (int)EnemyAnimation.Position.Y) * (rectEgg.X - (int)EnemyAnimation.Position.X) / ((int)firstw1.enemyAnimation.Position.X - (int)EnemyAnimation.Position.X)) + (int)EnemyAnimation.Position.Y;
                        } // a >  b 2-pt form
                        else if (rectEgg.X < (int)firstw1.enemyAnimation.Position.X)
                        {
                            // Moving right toward the target, with Y derived from the same
                            // chicken-anchored line form.
                            rectEgg.X += eggSpeed;

                            if ((int)firstw1.enemyAnimation.Position.X != (int)EnemyAnimation.Position.X)
                                rectEgg.Y = (((int)firstw1.enemyAnimation.Position.Y - (int)EnemyAnimation.Position.Y) * (rectEgg.X - (int)EnemyAnimation.Position.X) / ((int)firstw1.enemyAnimation.Position.X - (int)EnemyAnimation.Position.X)) + (int)EnemyAnimation.Position.Y;
                        }// a< b
                    }
                    else
                    {
                        // Y is the dominant or equal axis, so Y steps and X is derived. If both
                        // distances are zero, neither inner branch runs and the egg stays put.
                        if (rectEgg.Y>(int)firstw1.enemyAnimation.Position.Y)
                        {
                            rectEgg.Y -= eggSpeed;
                          
                            // Same line solved for x and anchored at the target: x = tx + (y - ty)
                            // * (cx - tx) / (cy - ty). For example, with chicken (100,100), target
                            // (110,140) and egg y 102, x = 110 + (-38)*(-10)/(-40) = 110 - 9 = 101
                            // after integer truncation. A target level with the chicken has no
                            // such x: x then stays.
                            if ((int)EnemyAnimation.Position.Y != (int)firstw1.enemyAnimation.Position.Y)
                                rectEgg.X = (((rectEgg.Y - (int)firstw1.enemyAnimation.Position.Y) * ((int)EnemyAnimation.Position.X - (int)firstw1.enemyAnimation.Position.X)) / ((int)EnemyAnimation.Position.Y - (int)firstw1.enemyAnimation.Position.Y)) + (int)firstw1.enemyAnimation.Position.X;
                        }
                        //a>b
                        else if (rectEgg.Y < (int)firstw1.enemyAnimation.Position.Y)
                        {
                            // Moving down toward the target, with X derived from the same
                            // target-anchored line form.
                            rectEgg.Y += eggSpeed;
                           
                            if ((int)EnemyAnimation.Position.Y != (int)firstw1.enemyAnimation.Position.Y)
                                rectEgg.X = (((rectEgg.Y - (int)firstw1.enemyAnimation.Position.Y) * ((int)EnemyAnimation.Position.X - (int)firstw1.enemyAnimation.Position.X)) / ((int)EnemyAnimation.Position.Y - (int)firstw1.enemyAnimation.Position.Y)) + (int)firstw1.enemyAnimation.Position.X;
                        }//a< b
                    }
                }

                // Same stepping as in the worker case, aimed at the chosen hammersmith.
                if (first == 2)//hammersmith
                {
                    if (Math.Abs(rectEgg.X - (int)firsth1.enemyAnimation.Position.X) > Math.Abs(rectEgg.Y - (int)firsth1.enemyAnimation.Position.Y))
                    {
                        if (rectEgg.X > (int)firsth1.enemyAnimation.Position.X)
                        {
                            rectEgg.X -= eggSpeed;
                            if ((int)firsth1.enemyAnimation.Position.X != (int)EnemyAnimation.Position.X)
                                rectEgg.Y = (((int)firsth1.enemyAnimation.Position.Y - (int)EnemyAnimation.Position.Y) * (rectEgg.X - (int)EnemyAnimation.Position.X) / ((int)firsth1.enemyAnimation.Position.X - (int)EnemyAnimation.Position.X)) + (int)EnemyAnimation.Position.Y;
                        } // a >  b 2-pt form
                        else if (rectEgg.X < (int)firsth1.enemyAnimation.Position.X)
                        {
                            rectEgg.X += eggSpeed;

                            if ((int)firsth1.enemyAnimation.Position.X != (int)EnemyAnimation.Position.X)
                                rectEgg.Y = (((int)firsth1.enemyAnimation.Position.Y - (int)EnemyAnimation.Position.Y) * (rectEgg.X - (int)EnemyAnimation.Position.X) / ((int)firsth1.enemyAnimation.Position.X - (int)EnemyAnimation.Position.X)) + (int)EnemyAnimation.Position.Y;
                        }// a< b
                    }
                    else
                    {
                        if (rectEgg.Y > (int)firsth1.enemyAnimation.Position.Y)
                        {
                            rectEgg.Y -= eggSpeed;

                            if ((int)EnemyAnimation.Position.Y != (int)firsth1.enemyAnimation.Position.Y)
                                rectEgg.X = (((rectEgg.Y - (int)firsth1.enemyAnimation.Position.Y) * ((int)EnemyAnimation.Position.X - (int)firsth1.enemyAnimation.Position.X)) / ((int)EnemyAnimation.Position.Y - (int)firsth1.enemyAnimation.Position.Y)) + (int)firsth1.enemyAnimation.Position.X;
                        }
                        //a>b
                        else if (rectEgg.Y < (int)firsth1.enemyAnimation.Position.Y)
                        {
                            rectEgg.Y += eggSpeed;

                            if ((int)EnemyAnimation.Position.Y != (int)firsth1.enemyAnimation.Position.Y)
                                rectEgg.X = (((rectEgg.Y - (int)firsth1.enemyAnimation.Position.Y) * ((int)EnemyAnimation.Position.X - (int)firsth1.enemyAnimation.Position.X)) / ((int)EnemyAnimation.Position.Y - (int)firsth1.enemyAnimation.Position.Y)) + (int)firsth1.enemyAnimation.Position.X;
                        }//a< b
                    }
                }

                // Same stepping as in the worker case, aimed at the chosen sdux4.
                if (first == 3)//sdux4
                {
                    if (Math.Abs(rectEgg.X - (int)firsts1.enemyAnimation.Position.X) > Math.Abs(rectEgg.Y- (int)firsts1.enemyAnimation.Position.Y))
                    {
                        if (rectEgg.X > (int)firsts1.enemyAnimation.Position.X)
                        {
                            rectEgg.X -= eggSpeed;
                            if ((int)firsts1.enemyAnimation.Position.X != (int)EnemyAnimation.Position.X)
                                rectEgg.Y = (((int)firsts1.enemyAnimation.Position.Y - (int)EnemyAnimation.Position.Y) * (rectEgg.X - (int)EnemyAnimation.Position.X) / ((int)firsts1.enemyAnimation.Position.X - (int)EnemyAnimation.Position.X)) + (int)EnemyAnimation.Position.Y;
                        } // a >  b 2-pt form
                        else if (rectEgg.X < (int)firsts1.enemyAnimation.Position.X)
                        {
                            rectEgg.X += eggSpeed;

                            if ((int)firsts1.enemyAnimation.Position.X != (int)EnemyAnimation.Position.X)
                                rectEgg.Y = (((int)firsts1.enemyAnimation.Position.Y - (int)EnemyAnimation.Position.Y) * (rectEgg.X - (int)EnemyAnimation.Position.X) / ((int)firsts1.enemyAnimation.Position.X - (int)EnemyAnimation.Position.X)) + (int)EnemyAnimation.Position.Y;
                        }// a< b
                    }
                    else
                    {
                        if (rectEgg.Y > (int)firsts1.enemyAnimation.Position.Y)
                        {
                            rectEgg.Y -= eggSpeed;

                            if ((int)EnemyAnimation.Position.Y != (int)firsts1.enemyAnimation.Position.Y)
                                rectEgg.X = (((rectEgg.Y - (int)firsts1.enemyAnimation.Position.Y) * ((int)EnemyAnimation.Position.X - (int)firsts1.enemyAnimation.Position.X)) / ((int)EnemyAnimation.Position.Y - (int)firsts1.enemyAnimation.Position.Y)) + (int)firsts1.enemyAnimation.Position.X;
                        }
                        //a>b
                        else if (rectEgg.Y < (int)firsts1.enemyAnimation.Position.Y)
                        {
                            rectEgg.Y += eggSpeed;

                            if ((int)EnemyAnimation.Position.Y != (int)firsts1.enemyAnimation.Position.Y)
                                rectEgg.X = (((rectEgg.Y - (int)firsts1.enemyAnimation.Position.Y) * ((int)EnemyAnimation.Position.X - (int)firsts1.enemyAnimation.Position.X)) / ((int)EnemyAnimation.Position.Y - (int)firsts1.enemyAnimation.Position.Y)) + (int)firsts1.enemyAnimation.Position.X;
                        }//a< b
                    }
                }

                // Same stepping as in the worker case, aimed at the chosen dogroid.
                if (first == 4)//dogroid
                {
                    if (Math.Abs(rectEgg.X - (int)firstd1.enemyAnimation.Position.X) > Math.Abs(rectEgg.Y - (int)firstd1.enemyAnimation.Position.Y))
                    {
                        if (rectEgg.X > (int)firstd1.enemyAnimation.Position.X)
                        {
                            rectEgg.X -= eggSpeed;
                            if ((int)firstd1.enemyAnimation.Position.X != (int)EnemyAnimation.Position.X)
                                rectEgg.Y = (((int)firstd1.enemyAnimation.Position.Y - (int)EnemyAnimation.Position.Y) * (rectEgg.X - (int)EnemyAnimation.Position.X) / ((int)firstd1.enemyAnimation.Position.X - (int)EnemyAnimation.Position.X)) + (int)EnemyAnimation.Position.Y;
                        } // a >  b 2-pt form
                        else if (rectEgg.X < (int)firstd1.enemyAnimation.Position.X)
                        {
                            rectEgg.X += eggSpeed;

                            if ((int)firstd1.enemyAnimation.Position.X != (int)EnemyAnimation.Position.X)
                                rectEgg.Y = (((int)firstd1.enemyAnimation.Position.Y - (int)EnemyAnimation.Position.Y) * (rectEgg.X - (int)EnemyAnimation.Position.X) / ((int)firstd1.enemyAnimation.Position.X - (int)EnemyAnimation.Position.X)) + (int)EnemyAnimation.Position.Y;
                        }// a< b
                    }
                    else
                    {
                        if (rectEgg.Y > (int)firstd1.enemyAnimation.Position.Y)
                        {
                            rectEgg.Y -= eggSpeed;

                            if ((int)EnemyAnimation.Position.Y != (int)firstd1.enemyAnimation.Position.Y)
                                rectEgg.X = (((rectEgg.Y - (int)firstd1.enemyAnimation.Position.Y) * ((int)EnemyAnimation.Position.X - (int)firstd1.enemyAnimation.Position.X)) / ((int)EnemyAnimation.Position.Y - (int)firstd1.enemyAnimation.Position.Y)) + (int)firstd1.enemyAnimation.Position.X;
                        }
                        //a>b
                        else if (rectEgg.Y < (int)firstd1.enemyAnimation.Position.Y)
                        {
                            rectEgg.Y += eggSpeed;

                            if ((int)EnemyAnimation.Position.Y != (int)firstd1.enemyAnimation.Position.Y)
                                rectEgg.X = (((rectEgg.Y - (int)firstd1.enemyAnimation.Position.Y) * ((int)EnemyAnimation.Position.X - (int)firstd1.enemyAnimation.Position.X)) / ((int)EnemyAnimation.Position.Y - (int)firstd1.enemyAnimation.Position.Y)) + (int)firstd1.enemyAnimation.Position.X;
                        }//a< b
                    }
                }

                // Same stepping as in the worker case, aimed at the chosen boss.
                if (first == 5)//boss
                {
                    if (Math.Abs(rectEgg.X - (int)firstb1.enemyAnimation.Position.X) > Math.Abs(rectEgg.Y - (int)firstb1.enemyAnimation.Position.Y))
                    {
                        if (rectEgg.X > (int)firstb1.enemyAnimation.Position.X)
                        {
                            rectEgg.X -= eggSpeed;
                            if ((int)firstb1.enemyAnimation.Position.X != (int)EnemyAnimation.Position.X)
                                rectEgg.Y = (((int)firstb1.enemyAnimation.Position.Y - (int)EnemyAnimation.Position.Y) * (rectEgg.X - (int)EnemyAnimation.Position.X) / ((int)firstb1.enemyAnimation.Position.X - (int)EnemyAnimation.Position.X)) + (int)EnemyAnimation.Position.Y;
                        } // a >  b 2-pt form
                        else if (rectEgg.X < (int)firstb1.enemyAnimation.Position.X)
                        {
                            rectEgg.X += eggSpeed;

                            if ((int)firstb1.enemyAnimation.Position.X != (int)EnemyAnimation.Position.X)
                                rectEgg.Y = (((int)firstb1.enemyAnimation.Position.Y - (int)EnemyAnimation.Position.Y) * (rectEgg.X - (int)EnemyAnimation.Position.X) / ((int)firstb1.enemyAnimation.Position.X - (int)EnemyAnimation.Position.X)) + (int)EnemyAnimation.Position.Y;
                        }// a< b
                    }
                    else
                    {
                        if (rectEgg.Y > (int)firstb1.enemyAnimation.Position.Y)
                        {
                            rectEgg.Y -= eggSpeed;

                            if ((int)EnemyAnimation.Position.Y != (int)firstb1.enemyAnimation.Position.Y)
                                rectEgg.X = (((rectEgg.Y - (int)firstb1.enemyAnimation.Position.Y) * ((int)EnemyAnimation.Position.X - (int)firstb1.enemyAnimation.Position.X)) / ((int)EnemyAnimation.Position.Y - (int)firstb1.enemyAnimation.Position.Y)) + (int)firstb1.enemyAnimation.Position.X;
                        }
                        //a>b
                        else if (rectEgg.Y < (int)firstb1.enemyAnimation.Position.Y)
                        {
                            rectEgg.Y += eggSpeed;

                            if ((int)EnemyAnimation.Position.Y != (int)firstb1.enemyAnimation.Position.Y)
                                rectEgg.X = (((rectEgg.Y - (int)firstb1.enemyAnimation.Position.Y) * ((int)EnemyAnimation.Position.X - (int)firstb1.enemyAnimation.Position.X)) / ((int)EnemyAnimation.Position.Y - (int)firstb1.enemyAnimation.Position.Y)) + (int)firstb1.enemyAnimation.Position.X;
                        }//a< b
                    }
                }
            }
            // The hit test runs on every call, even with no egg in flight, because it also sets
            // the animation's stop flag and frame count for the current target state.
            checkEggCollisions();

            // Saved after the egg logic, so the reset check on the next call compares against this
            // call's choice.
            previous = first;
            firstw1Previous = firstw1;
            firsth1Previous = firsth1;
            firsts1Previous = firsts1;
            firstd1Previous = firstd1;
            firstb1Previous = firstb1;

        }
        /// <summary>
        /// With no target, it allows the animation to stop. With a target, it keeps the animation
        /// running at 7 frames and tests the egg against the target's destination rectangle. A hit
        /// puts the egg back on the chicken and clears start, so the next throw waits for frame 4
        /// again. It also takes Damage off the target's Health and plays the hit sound held by
        /// Level1.
        /// </summary>
        public void checkEggCollisions()
        {
            if (first == 0)
            {
                EnemyAnimation.enableAnimStop = true;
            }
            else if (first == 1)
            {
                EnemyAnimation.enableAnimStop = false;
                EnemyAnimation.frameCount = 7;
                // Damage is the base value of 4. upgradedDamage is not read here.
                if (rectEgg.Intersects(firstw1.enemyAnimation.destinationRect))
                {
                    rectEgg.X = (int)EnemyAnimation.Position.X;
                    rectEgg.Y = (int)EnemyAnimation.Position.Y;
                    start = false;
                    firstw1.Health -= Damage;
                    Level1.chickenHitSound.Play();
                }
            }
            else if (first == 2)
            {
                EnemyAnimation.enableAnimStop = false;
                EnemyAnimation.frameCount = 7;
                if (rectEgg.Intersects(firsth1.enemyAnimation.destinationRect))
                {
                    rectEgg.X = (int)EnemyAnimation.Position.X;
                    rectEgg.Y = (int)EnemyAnimation.Position.Y;
                    start = false;
                    firsth1.Health -= Damage;
                    Level1.chickenHitSound.Play();
                }
            }
            else if (first == 3)
            {
                EnemyAnimation.enableAnimStop = false;
                EnemyAnimation.frameCount = 7;
                if (rectEgg.Intersects(firsts1.enemyAnimation.destinationRect))
                {
                    rectEgg.X = (int)EnemyAnimation.Position.X;
                    rectEgg.Y = (int)EnemyAnimation.Position.Y;
                    start = false;
                    firsts1.Health -= Damage;
                    Level1.chickenHitSound.Play();
                }
            }
            else if (first == 4)
            {
                EnemyAnimation.enableAnimStop = false;
                EnemyAnimation.frameCount = 7;
                if (rectEgg.Intersects(firstd1.enemyAnimation.destinationRect))
                {
                    rectEgg.X = (int)EnemyAnimation.Position.X;
                    rectEgg.Y = (int)EnemyAnimation.Position.Y;
                    start = false;
                    firstd1.Health -= Damage;
                    Level1.chickenHitSound.Play();
                }
            }
            else if (first == 5)
            {
                EnemyAnimation.enableAnimStop = false;
                EnemyAnimation.frameCount = 7;
                if (rectEgg.Intersects(firstb1.enemyAnimation.destinationRect))
                {
                    rectEgg.X = (int)EnemyAnimation.Position.X;
                    rectEgg.Y = (int)EnemyAnimation.Position.Y;
                    start = false;
                    firstb1.Health -= Damage;
                    Level1.chickenHitSound.Play();
                }
            }

        }
        /// <summary>
        /// Each anim helper only swaps the strip the animation draws from and leaves every other
        /// animation field as it is.
        /// </summary>
        public void animStill()
        {
            EnemyAnimation.spriteStrip = EnemyAnimation.spriteStripStill;  
        } 
        public void animUpRight()
        {
            EnemyAnimation.spriteStrip = EnemyAnimation.spriteStripUpRight;
        }
        public void animUpLeft()
        {
            EnemyAnimation.spriteStrip = EnemyAnimation.spriteStripUpLeft;
        }
        public void animBottomRight()
        {
            EnemyAnimation.spriteStrip = EnemyAnimation.spriteStripBottomRight;
        }
        public void animBottomLeft()
        {
            EnemyAnimation.spriteStrip = EnemyAnimation.spriteStripBottomLeft;
        }
    }
}
