/*
 * Runs one frame's combat and end-of-level checks for the level screen. Chickens first rebuild
 * per-enemy-type lists of the enemies inside their range, and are then asked for their first enemy
 * in range. Cows hit overlapping enemies once per attack swing, pig mud slows enemies, and SDUX4s
 * wear pigs down. Attacking enemies damage the gate on frame 2 of their attack strip. Latch fields
 * on each enemy (collidedWithCow, collidedWithGate, collidedWithPig) carry state between calls so
 * a hit lands once per swing, and the call ends by adding a game-over or victory screen when the
 * gate falls or the last wave is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    partial class Level1 : GameScreen
    {
        /// <summary>
        /// Static, so these counts are shared by every Level1 instance and keep their values when a
        /// new Level1 screen is made; they start at 25, 10, 25 and 10.
        /// </summary>
        public static int Corn = 25, Wheat = 10, Alfalfa = 25, knowledge = 10;
        
        /// <summary>
        /// Static flag, starting true and shared by every Level1 instance.
        /// </summary>
        public static bool readyToOpen = true;

        /// <summary>
        /// Meant to run once per update, and its phases depend on their order. Chicken range lists
        /// must be rebuilt before firstEnemyInRange reads them, and speeds must be reset before mud
        /// slows enemies again. Most phases repeat the same pattern across the enemy lists:
        /// workers, hammersmiths, sdux4s, dogroids and bosses.
        /// </summary>
        public void checkCollisions()
        {
            //Chickens---------------------------

            for (int i = 0; i < chickens.Count; i++)//range check
            {
                // Each chicken keeps its own list per enemy type. An enemy is added when it first
                // overlaps the range and removed once it no longer does, so the list mirrors the
                // current overlap.
                for (int j = 0; j < workers.Count; j++)
                {
                    if (chickens[i].rectRangeCircle.Intersects(workers[j].enemyAnimation.destinationRect))
                    {

                        if (!chickens[i].workers.Contains(workers[j]))
                        {
                            // Stamped only on entry, not while the enemy stays in range: an enemy
                            // entering at time T keeps T for as long as it overlaps. The field is
                            // one per enemy, so with two chickens it holds the latest entry into
                            // either range.
                            workers[j].enteredInChickensRange = currentTotalGameTime;
                            chickens[i].workers.Add(workers[j]);
                        }
                    }
                    else
                    {
                        if (chickens[i].workers.Contains(workers[j]))
                        {
                            chickens[i].workers.Remove(workers[j]);
                        }
                    }
                }
                // Same add-on-entry, remove-on-exit pattern as for workers, repeated below for
                // sdux4s, dogroids and bosses.
                for (int j = 0; j < hammersmiths.Count; j++)
                {
                    if (chickens[i].rectRangeCircle.Intersects(hammersmiths[j].enemyAnimation.destinationRect))
                    {

                        if (!chickens[i].hammersmiths.Contains(hammersmiths[j]))
                        {
                            hammersmiths[j].enteredInChickensRange = currentTotalGameTime;
                            chickens[i].hammersmiths.Add(hammersmiths[j]);
                        }
                    }
                    else
                    {
                        if (chickens[i].hammersmiths.Contains(hammersmiths[j]))
                        {
                            chickens[i].hammersmiths.Remove(hammersmiths[j]);
                        }
                    }
                }
                for (int j = 0; j < sdux4s.Count; j++)
                {
                    if (chickens[i].rectRangeCircle.Intersects(sdux4s[j].enemyAnimation.destinationRect))
                    {

                        if (!chickens[i].sdux4s.Contains(sdux4s[j]))
                        {
                            sdux4s[j].enteredInChickensRange = currentTotalGameTime;
                            chickens[i].sdux4s.Add(sdux4s[j]);
                        }
                    }
                    else
                    {
                        if (chickens[i].sdux4s.Contains(sdux4s[j]))
                        {
                            chickens[i].sdux4s.Remove(sdux4s[j]);
                        }
                    }
                }
                for (int j = 0; j < dogroids.Count; j++)
                {
                    if (chickens[i].rectRangeCircle.Intersects(dogroids[j].enemyAnimation.destinationRect))
                    {
                        if (!chickens[i].dogroids.Contains(dogroids[j]))
                        {

                            dogroids[j].enteredInChickensRange = currentTotalGameTime;
                            chickens[i].dogroids.Add(dogroids[j]);
                        }

                    }
                    else
                    {
                        if (chickens[i].dogroids.Contains(dogroids[j]))
                        {
                            chickens[i].dogroids.Remove(dogroids[j]);
                        }
                    }
                }
                for (int j = 0; j < bosses.Count; j++)
                {
                    if (chickens[i].rectRangeCircle.Intersects(bosses[j].enemyAnimation.destinationRect))
                    {

                        if (!chickens[i].bosses.Contains(bosses[j]))
                        {
                            bosses[j].enteredInChickensRange = currentTotalGameTime;
                            chickens[i].bosses.Add(bosses[j]);
                        }
                    }
                    else
                    {
                        if (chickens[i].bosses.Contains(bosses[j]))
                        {
                            chickens[i].bosses.Remove(bosses[j]);
                        }
                    }
                }
            }
            // Runs only after every chicken's five lists have been rebuilt for this frame, so the
            // choice works from current overlaps.
            for (int i = 0; i < chickens.Count; i++)//first enemy in range check
            {
                chickens[i].firstEnemyInRange();
            }

            // Cleared for all cows first, so inCollision ends the pass true only if some enemy
            // overlaps that cow this frame.
            for (int i = 0; i < cows.Count; i++)
            {
                cows[i].inCollision = false;
            }
            for (int i = 0; i < cows.Count; i++)//Cows
            {
                for (int j = 0; j < workers.Count; j++)//against workers
                {

                    if (workers[j].enemyAnimation.destinationRect.Intersects(cows[i].rectRangeCircle))
                    {
                        cows[i].inCollision = true;
                        // A cow deals damage on frame 2 of its animation, and collidedWithCow on
                        // the enemy stops repeat hits while frame 2 lasts over several updates.
                        // Trace: on frame 2 the cow hits and the latch becomes 1; if frame 2 holds
                        // next update, there is no hit; on frame 3 the latch returns to 0. The
                        // latch is shared by all cows, so if two overlapping cows are both on
                        // frame 2, only the first in the list hits.
                        if ((cows[i].EnemyAnimation.currentFrame == 2) && (workers[j].collidedWithCow == 0))
                        {

                            workers[j].Health -= (cows[i].Damage);
                            workers[j].collidedWithCow++;
                            cowHitSound.Play();
                        }
                        else
                        {
                            // The latch clears once an overlapping cow's frame passes 2 and no
                            // overlapping cow is still on frame 2, ready for the next swing.
                            if (cows[i].EnemyAnimation.currentFrame > 2 && !cows.Exists(cow => cow.EnemyAnimation.currentFrame == 2 && workers[j].enemyAnimation.destinationRect.Intersects(cow.rectRangeCircle)))
                            {
                                workers[j].collidedWithCow = 0;
                            }
                        }
                    }
                }
                for (int j = 0; j < hammersmiths.Count; j++)//against Hammersmiths
                {

                    if (hammersmiths[j].enemyAnimation.destinationRect.Intersects(cows[i].rectRangeCircle))
                    {
                        cows[i].inCollision = true;
                        if ((cows[i].EnemyAnimation.currentFrame == 2) && (hammersmiths[j].collidedWithCow == 0))
                        {
                            hammersmiths[j].Health -= (cows[i].Damage);
                            hammersmiths[j].collidedWithCow++;
                            cowHitSound.Play();
                        }
                        else
                        {
                            // Same hit-once-per-swing rule as against workers.
                            if (cows[i].EnemyAnimation.currentFrame > 2 && !cows.Exists(cow => cow.EnemyAnimation.currentFrame == 2 && hammersmiths[j].enemyAnimation.destinationRect.Intersects(cow.rectRangeCircle)))
                            {
                                hammersmiths[j].collidedWithCow = 0;
                            }
                        }
                    }
                }

                for (int j = 0; j < sdux4s.Count; j++)//against SDUX4
                {

                    if (sdux4s[j].enemyAnimation.destinationRect.Intersects(cows[i].rectRangeCircle))
                    {
                        cows[i].inCollision = true;
                        if ((cows[i].EnemyAnimation.currentFrame == 2) && (sdux4s[j].collidedWithCow == 0))
                        {
                            sdux4s[j].Health -= (cows[i].Damage);
                            sdux4s[j].collidedWithCow++;
                            cowHitSound.Play();
                            // Only against SDUX4s does the cow also take damage, losing 4 health
                            // for each hit it lands.
                            cows[i].Health -= 4;
                        }
                        else
                        {
                            if (cows[i].EnemyAnimation.currentFrame > 2 && !cows.Exists(cow => cow.EnemyAnimation.currentFrame == 2 && sdux4s[j].enemyAnimation.destinationRect.Intersects(cow.rectRangeCircle)))
                            {
                                sdux4s[j].collidedWithCow = 0;
                            }
                        }
                    }
                }

                for (int j = 0; j < dogroids.Count; j++)//against Dogroids
                {

                    if (dogroids[j].enemyAnimation.destinationRect.Intersects(cows[i].rectRangeCircle))
                    {
                        cows[i].inCollision = true;
                        if ((cows[i].EnemyAnimation.currentFrame == 2) && (dogroids[j].collidedWithCow == 0))
                        {
                            dogroids[j].Health -= (cows[i].Damage);
                            dogroids[j].collidedWithCow++;
                            cowHitSound.Play();
                        }
                        else
                        {
                            if (cows[i].EnemyAnimation.currentFrame > 2 && !cows.Exists(cow => cow.EnemyAnimation.currentFrame == 2 && dogroids[j].enemyAnimation.destinationRect.Intersects(cow.rectRangeCircle)))
                            {
                                dogroids[j].collidedWithCow = 0;
                            }
                        }
                    }
                }

                for (int j = 0; j < bosses.Count; j++)//against Bosses
                {

                    if (bosses[j].enemyAnimation.destinationRect.Intersects(cows[i].rectRangeCircle))
                    {
                        cows[i].inCollision = true;
                        if ((cows[i].EnemyAnimation.currentFrame == 2) && (bosses[j].collidedWithCow == 0))
                        {
                            bosses[j].Health -= (cows[i].Damage);
                            bosses[j].collidedWithCow++;
                            cowHitSound.Play();
                        }
                        else
                        {
                            if (cows[i].EnemyAnimation.currentFrame > 2 && !cows.Exists(cow => cow.EnemyAnimation.currentFrame == 2 && bosses[j].enemyAnimation.destinationRect.Intersects(cow.rectRangeCircle)))
                            {
                                bosses[j].collidedWithCow = 0;
                            }
                        }
                    }
                }


            }

            //Workers---------------------------

            //reseting the workers collidedWithPig variable
            for (int i = 0; i < workers.Count; i++)
            {
                // Every enemy type the mud loops handle starts the frame at its normal speed with
                // its pig flag clear, so the pig loops below slow only those standing in mud now.
                workers[i].collidedWithPig = false;
                workers[i].speed = workers[i].speedTemp;
            }
            for (int i = 0; i < hammersmiths.Count; i++)
            {
                hammersmiths[i].collidedWithPig = false;
                hammersmiths[i].speed = hammersmiths[i].speedTemp;
            }
            for (int i = 0; i < sdux4s.Count; i++)
            {
                sdux4s[i].collidedWithPig = false;
                sdux4s[i].speed = sdux4s[i].speedTemp;
            }
            for (int i = 0; i < bosses.Count; i++)
            {
                bosses[i].collidedWithPig = false;
                bosses[i].speed = bosses[i].speedTemp;
            }
            for (int i = 0; i < pigs.Count; i++)//Pigs
            {
                for (int j = 0; j < workers.Count; j++)//against workers mud
                {
                    // Mud slows an enemy only after the pig has put it down, and the test uses
                    // rectSelectedWorker rather than the drawn rectangle.
                    if ((pigs[i].mudPut == true) && workers[j].rectSelectedWorker.Intersects((pigs[i].rectMud)))
                    {
                        workers[j].speed = workers[j].descreasedSpeed;

                        workers[j].collidedWithPig = true;
                    }
                    else
                    {
                        // collidedWithPig keeps an earlier pig's slowdown. If pig 0's mud slows a
                        // worker and pig 1's mud misses it, this branch sees the flag and leaves
                        // the decreased speed in place.
                        if (!workers[j].collidedWithPig)
                        {
                            workers[j].speed = workers[j].speedTemp;
                        }
                    }

                }
                for (int j = 0; j < hammersmiths.Count; j++)//against Hammersmith mud
                {
                    if ((pigs[i].mudPut == true) && hammersmiths[j].rectSelectedWorker.Intersects((pigs[i].rectMud)))
                    {
                        hammersmiths[j].speed = hammersmiths[j].descreasedSpeed;

                        hammersmiths[j].collidedWithPig = true;
                    }
                    else
                    {
                        if (!hammersmiths[j].collidedWithPig)
                        {
                            hammersmiths[j].speed = hammersmiths[j].speedTemp;
                        }
                    }

                }

                // SDUX4s are slowed by mud like the others, and in the same loop they can also
                // damage the pig.
                for (int j = 0; j < sdux4s.Count; j++)//against SDUX4 mud
                {
                    if ((pigs[i].mudPut == true) && sdux4s[j].rectSelectedWorker.Intersects((pigs[i].rectMud)))
                    {
                        sdux4s[j].speed = sdux4s[j].descreasedSpeed;

                        sdux4s[j].collidedWithPig = true;
                    }
                    else
                    {
                        if (!sdux4s[j].collidedWithPig)
                        {
                            sdux4s[j].speed = sdux4s[j].speedTemp;
                        }
                    }

                    
                    // An overlapping SDUX4 takes 2 health from the pig, but only on an update
                    // where both animations' elapsedTime values are exactly 0. Overlap on the
                    // updates in between costs nothing.
                    if ((sdux4s[j].enemyAnimation.destinationRect.Intersects(pigs[i].rectRangeCircle)) && ((pigs[i].EnemyAnimation.elapsedTime == 0) && (sdux4s[j].enemyAnimation.elapsedTime == 0)))
                    {
                        pigs[i].Health -= 2;
                    }


                }

                // Bosses are only slowed by mud here; unlike SDUX4s, they do not damage pigs.
                for (int j = 0; j < bosses.Count; j++)//against Boss mud
                {
                    if ((pigs[i].mudPut == true) && bosses[j].rectSelectedWorker.Intersects((pigs[i].rectMud)))
                    {
                        bosses[j].speed = bosses[j].descreasedSpeed;

                        bosses[j].collidedWithPig = true;
                    }
                    else
                    {
                        if (!bosses[j].collidedWithPig)
                        {
                            bosses[j].speed = bosses[j].speedTemp;
                        }
                    }

                }
            }



           

            // Gate damage comes from enemies playing their attack strip. Each one deals its Damage
            // once at frame 2, and collidedWithGate blocks repeats until the frame passes 2.
            for (int i = 0; i < workers.Count; i++)//Workers
            {
                //collision against gate
                if (workers[i].enemyAnimation.spriteStrip == workers[i].enemyAnimation.spriteStripAttack)
                {
                    if ((workers[i].enemyAnimation.currentFrame == 2)&&(!workers[i].collidedWithGate))
                    {
                        gate.Health -= workers[i].Damage;
                        
                        workers[i].collidedWithGate = true;

                    }
                }
                // This reset sits outside the attack-strip test, so it clears the latch on any
                // strip once the frame is past 2.
                if (workers[i].enemyAnimation.currentFrame > 2)
                {
                    workers[i].collidedWithGate = false;
                }
            }
            for (int i = 0; i < hammersmiths.Count; i++)//Hammersmiths
            {
                //collision against gate
                if (hammersmiths[i].enemyAnimation.spriteStrip == hammersmiths[i].enemyAnimation.spriteStripAttack)
                {
                    if ((hammersmiths[i].enemyAnimation.currentFrame == 2) && (!hammersmiths[i].collidedWithGate))
                    {
                        gate.Health -= hammersmiths[i].Damage;

                        hammersmiths[i].collidedWithGate = true;

                    }
                }
                if (hammersmiths[i].enemyAnimation.currentFrame > 2)
                {
                    hammersmiths[i].collidedWithGate = false;
                }
            }
            for (int i = 0; i < sdux4s.Count; i++)//SDUX4s
            {
                //collision against gate
                if (sdux4s[i].enemyAnimation.spriteStrip == sdux4s[i].enemyAnimation.spriteStripAttack)
                {
                    if ((sdux4s[i].enemyAnimation.currentFrame == 2) && (!sdux4s[i].collidedWithGate))
                    {
                        gate.Health -= sdux4s[i].Damage;

                        sdux4s[i].collidedWithGate = true;

                    }
                }
                if (sdux4s[i].enemyAnimation.currentFrame > 2)
                {
                    sdux4s[i].collidedWithGate = false;
                }
            }
            for (int i = 0; i < dogroids.Count; i++)//Dogroids
            {
                //collision against gate
                if (dogroids[i].enemyAnimation.spriteStrip == dogroids[i].enemyAnimation.spriteStripAttack)
                {
                    if ((dogroids[i].enemyAnimation.currentFrame == 2) && (!dogroids[i].collidedWithGate))
                    {
                        gate.Health -= dogroids[i].Damage;

                        dogroids[i].collidedWithGate = true;

                    }
                }
                if (dogroids[i].enemyAnimation.currentFrame > 2)
                {
                    dogroids[i].collidedWithGate = false;
                }
            }
            for (int i = 0; i < bosses.Count; i++)//Bosses
            {
                //collision against gate
                if (bosses[i].enemyAnimation.spriteStrip == bosses[i].enemyAnimation.spriteStripAttack)
                {
                    if ((bosses[i].enemyAnimation.currentFrame == 2) && (!bosses[i].collidedWithGate))
                    {
                        // Only bosses also play a punch sound when their blow lands.
                        bossPunch.Play();
                        gate.Health -= bosses[i].Damage;

                        bosses[i].collidedWithGate = true;

                    }
                }
                if (bosses[i].enemyAnimation.currentFrame > 2)
                {
                    bosses[i].collidedWithGate = false;
                }
            }

            // No return follows, so the win and loss checks below still run in the same call.
            if (gate.percentHealth <= 0)
            {
                // Passes ControllingPlayer, so the game-over screen serves the same player.
                this.ScreenManager.AddScreen(new GameOverScreenLevel1(), ControllingPlayer);
            }
            // Victory needs all of these: a wave counter of 15, at least 5 sacks, every entry of
            // the last wave's order spawned (orderCounter equals order.Count for waves[14]), and
            // no enemy of any type left. waveCounter == 15 is tested first, so the && stops before
            // waves[waveCounter - 1] is indexed for other counts.
            if ((waveCounter == 15) && (sacks >= 5) && (waves[waveCounter - 1].orderCounter == waves[waveCounter - 1].order.Count) && (workers.Count == 0) && (hammersmiths.Count == 0) && (sdux4s.Count == 0) && (dogroids.Count == 0) && (bosses.Count == 0))
            {
                // A gate that took no damage earns the Gatekeeper achievement.
                if (gate.Health == gate.MaxHealth && BackgroundScreen.achievementGateKeeper == 0)
                {
                    // Setting the shared flag to 1 keeps the award from being added again. The
                    // badge sits a quarter of its width in from the right edge: with a 1280-wide
                    // screen and a 200-wide image, X = 1280 - 200 - 50 = 1030, at the camera's Y.
                    BackgroundScreen.achievementGateKeeper = 1;
                    achievements.Add(new Achievement(imgAchievementGatekeeper, new Vector2(screenWidth - imgAchievementGatekeeper.Width - imgAchievementGatekeeper.Width / 4, camPosY)));
                }
                this.ScreenManager.AddScreen(new VictoryScreenLevel1(), ControllingPlayer);
            }
            // Same conditions as for victory but with fewer than 5 sacks, so once the last wave is
            // cleared exactly one of the two screens is added.
            if ((waveCounter == 15) && (sacks < 5) && (waves[waveCounter - 1].orderCounter == waves[waveCounter - 1].order.Count) && (workers.Count == 0) && (hammersmiths.Count == 0) && (sdux4s.Count == 0) && (dogroids.Count == 0) && (bosses.Count == 0))
            {
                this.ScreenManager.AddScreen(new GameOverScreenLevel1(), ControllingPlayer);
            }
        }

    }
}
