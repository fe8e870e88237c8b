/*
 * Spawns, updates, draws and deselects the level's enemy and friendly units, and drives the
 * sliding message panel at the left of the view. UpdateWave walks the current wave's order list
 * and calls one of the enemy Add methods, each of which loads textures into a new Animation,
 * initializes the unit with it and appends the unit to that type's list. AddCow, AddChicken and
 * AddPig place their unit relative to an entry of rectCells instead of at a fixed spawn point. The
 * per-frame Update methods walk each list backwards, update every unit and drop those whose Health
 * is zero or below; a dropped enemy is also removed from every chicken's matching list, replaced
 * by a fade-away animation and counted in BackgroundScreen.scrapIronCounter. updateLeftPopUp turns
 * mouse state plus camera position into hover, paging and open or close actions, then recomputes
 * every panel rectangle from leftPopUpStep.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    partial class Level1 : GameScreen
    {
        /// <summary>
        /// Spawns one Worker at the fixed spawn point and appends it to workers, where
        /// UpdateWorkers and DrawEnemies pick it up on later frames.
        /// </summary>
        void AddWorker()
        {
            Animation worker1 = new Animation();
            Worker w = new Worker();

            // The animation is initialized first because the unit's spawn Y below is computed from
            // worker1.FrameHeight.
            worker1.Initialize(
                            content.Load<Texture2D>(@"Level1/workerAnimUp"),
                            content.Load<Texture2D>(@"Level1/workerAnimRight"),
                            content.Load<Texture2D>(@"Level1/workerAnimLeft"),
                            content.Load<Texture2D>(@"Level1/workerAnimAttack"),
                            Vector2.Zero, 17, 31, 4, 100, Color.White, false, 1f, true);

            // The spawn Y is Camera2d.cameraHeight minus the frame height, so the unit starts one
            // frame height above that value; the two health bar textures and the selection texture
            // are the same assets every enemy type receives.
            w.Initialize(worker1, new Vector2(920, Camera2d.cameraHeight - worker1.FrameHeight), content.Load<Texture2D>(@"Level1/healthBar"), content.Load<Texture2D>(@"Level1/healthBarRed"), content.Load<Texture2D>(@"Level1/selectedWorker"));

            workers.Add(w);
        }

        /// <summary>
        /// Same pattern as AddWorker with the hammersmith textures and frame sizes, spawning at X
        /// 890 and appending to hammersmiths.
        /// </summary>
        void AddHammersmith()
        {
            Animation hammersmith1 = new Animation();
            Hammersmith h = new Hammersmith();

            // The fourth texture here is the kick strip, passed in the same slot the other enemies
            // use for their attack strip.
            hammersmith1.Initialize(
                            content.Load<Texture2D>(@"Level1/hammersmithAnimUp"),
                            content.Load<Texture2D>(@"Level1/hammersmithAnimRight"),
                            content.Load<Texture2D>(@"Level1/hammersmithAnimLeft"),
                            content.Load<Texture2D>(@"Level1/hammersmithAnimKick"),
                            Vector2.Zero, 55, 45, 5, 100, Color.White, false, 1f, true);

            h.Initialize(hammersmith1, new Vector2(890, Camera2d.cameraHeight - hammersmith1.FrameHeight), content.Load<Texture2D>(@"Level1/healthBar"), content.Load<Texture2D>(@"Level1/healthBarRed"), content.Load<Texture2D>(@"Level1/selectedWorker"));

            hammersmiths.Add(h);
        }

        /// <summary>
        /// Same pattern as AddWorker for SDUX4, spawning at X 912 and appending to sdux4s.
        /// </summary>
        void AddSDUX4()
        {
            Animation sdux4_1 = new Animation();
            SDUX4 sd = new SDUX4();

            sdux4_1.Initialize(
                            content.Load<Texture2D>(@"Level1/sdux4AnimUp"),
                            content.Load<Texture2D>(@"Level1/sdux4AnimRight"),
                            content.Load<Texture2D>(@"Level1/sdux4AnimLeft"),
                            content.Load<Texture2D>(@"Level1/sdux4AnimAttack"),
                            Vector2.Zero, 31, 42, 4, 100, Color.White, false, 1f, true);

            // Loading the same asset names repeatedly goes through the ContentManager, which
            // caches loaded assets by name, so each spawn does not reread the files.
            sd.Initialize(sdux4_1, new Vector2(912, Camera2d.cameraHeight - sdux4_1.FrameHeight), content.Load<Texture2D>(@"Level1/healthBar"), content.Load<Texture2D>(@"Level1/healthBarRed"), content.Load<Texture2D>(@"Level1/selectedWorker"));

            sdux4s.Add(sd);
        }
        /// <summary>
        /// Same pattern as AddWorker for Dogroid; it shares the X 912 spawn point with AddSDUX4,
        /// and the Y differs only through its own frame height.
        /// </summary>
        void AddDogroid()
        {
            Animation dogroid1 = new Animation();
            Dogroid d = new Dogroid();

            dogroid1.Initialize(
                            content.Load<Texture2D>(@"Level1/dogroidAnimUp"),
                            content.Load<Texture2D>(@"Level1/dogroidAnimRight"),
                            content.Load<Texture2D>(@"Level1/dogroidAnimLeft"),
                            content.Load<Texture2D>(@"Level1/dogroidAnimAttack"),
                            Vector2.Zero, 22, 31, 5, 100, Color.White, false, 1f, true);

            d.Initialize(dogroid1, new Vector2(912, Camera2d.cameraHeight - dogroid1.FrameHeight), content.Load<Texture2D>(@"Level1/healthBar"), content.Load<Texture2D>(@"Level1/healthBarRed"), content.Load<Texture2D>(@"Level1/selectedWorker"));

            dogroids.Add(d);
        }

        /// <summary>
        /// cellPosition indexes rectCells; the cow is offset from that cell so its 154x130 sprite
        /// lines up with it.
        /// </summary>
        void AddCow(int cellPosition)
        {
            // Only two texture strips are passed here, unlike the enemies' four, and the
            // second-level kick and still strips are handed to the Cow itself instead.
            Animation cow1 = new Animation();
            Cow c = new Cow();

            cow1.Initialize(
                            content.Load<Texture2D>(@"Level1/cowAnimationStill"),
                            content.Load<Texture2D>(@"Level1/cowAnimationKick"),
                            Vector2.Zero, 154, 130, 5, 100, Color.White, true, 1f, true);

            // The unit also receives currentTotalGameTime at creation, along with the range and
            // upgrade textures in normal, hover and gray forms.
            c.Initialize(cow1, new Vector2(rectCells[cellPosition].X - 70, rectCells[cellPosition].Y - 32), cellPosition, content.Load<Texture2D>(@"Level1/healthBar"), content.Load<Texture2D>(@"Level1/range"), content.Load<Texture2D>(@"Level1/upgrade"), content.Load<Texture2D>(@"Level1/upgradeHover"), content.Load<Texture2D>(@"Level1/upgradeGray"), currentTotalGameTime, content.Load<Texture2D>(@"Level1/cowAnimationKick2"), content.Load<Texture2D>(@"Level1/cowAnimationStill2"));

            cows.Add(c);
        }

        /// <summary>
        /// Builds a Chicken on the cell at cellPosition; it is offset 7 pixels left of the cell
        /// corner with no vertical shift, and gets an egg texture plus a second set of direction
        /// strips.
        /// </summary>
        void AddChicken(int cellPosition)
        {
            Animation chicken1 = new Animation();
            Chicken ch = new Chicken();

            // Five strips are passed here (still and four diagonal directions), with 50 by 48 as
            // the frame size arguments.
            chicken1.Initialize(
                            content.Load<Texture2D>(@"Level1/chickenAnimationStill"),
                            content.Load<Texture2D>(@"Level1/chickenAnimationUpLeft"),
                            content.Load<Texture2D>(@"Level1/chickenAnimationUpRight"),
                            content.Load<Texture2D>(@"Level1/chickenAnimationBottomRight"),
                            content.Load<Texture2D>(@"Level1/chickenAnimationBottomLeft"),
                            Vector2.Zero, 50, 48, 7, 100, Color.White, true, 1f, true);

            // The chicken keeps its cellPosition and the creation time; its enemy lists are what
            // the enemy Update methods clean when an enemy dies.
            ch.Initialize(chicken1, new Vector2(rectCells[cellPosition].X - 7, rectCells[cellPosition].Y), cellPosition, content.Load<Texture2D>(@"Level1/healthBar"), content.Load<Texture2D>(@"Level1/range"), content.Load<Texture2D>(@"Level1/egg"), content.Load<Texture2D>(@"Level1/upgrade"), content.Load<Texture2D>(@"Level1/upgradeHover"), content.Load<Texture2D>(@"Level1/upgradeGray"), currentTotalGameTime, content.Load<Texture2D>(@"Level1/chickenAnimationBottomLeft2"), content.Load<Texture2D>(@"Level1/chickenAnimationBottomRight2"), content.Load<Texture2D>(@"Level1/chickenAnimationUpLeft2"), content.Load<Texture2D>(@"Level1/chickenAnimationUpRight2"), content.Load<Texture2D>(@"Level1/chickenAnimationStill2"));

            chickens.Add(ch);
        }

        /// <summary>
        /// Builds a Pig on the cell at cellPosition, shifted 5 pixels left and 10 down from the
        /// cell corner.
        /// </summary>
        void AddPig(int cellPosition)
        {
            Animation pig1 = new Animation();
            Pig p = new Pig();

            // The same still texture is passed twice, so both strips of the pig animation show the
            // same frames; the frame time argument is 200 here versus 100 for the other units.
            pig1.Initialize(
                            content.Load<Texture2D>(@"Level1/pigAnimationStill"),
                            content.Load<Texture2D>(@"Level1/pigAnimationStill"),
                            Vector2.Zero, 58, 40, 5, 200, Color.White, true, 1f, true);

            // Besides the upgrade textures, the pig receives mud textures and a mud button in
            // normal, hover and over states.
            p.Initialize(pig1, new Vector2(rectCells[cellPosition].X - 5, rectCells[cellPosition].Y + 10), cellPosition, content.Load<Texture2D>(@"Level1/healthBar"), content.Load<Texture2D>(@"Level1/range"), content.Load<Texture2D>(@"Level1/mud"), content.Load<Texture2D>(@"Level1/mud2"), content.Load<Texture2D>(@"Level1/mudGray"), content.Load<Texture2D>(@"Level1/mudGray2"), content.Load<Texture2D>(@"Level1/buttonMud"), content.Load<Texture2D>(@"Level1/buttonMudHover"), content.Load<Texture2D>(@"Level1/buttonMudOver"), content.Load<Texture2D>(@"Level1/upgrade"), content.Load<Texture2D>(@"Level1/upgradeHover"), content.Load<Texture2D>(@"Level1/upgradeGray"), currentTotalGameTime, content.Load<Texture2D>(@"Level1/pigAnimationStill2"));

            pigs.Add(p);
        }

        /// <summary>
        /// Spawns a Boss at X 905 with the bagger textures, following the same steps as AddWorker,
        /// and appends it to bosses.
        /// </summary>
        void AddBoss()
        {
            Animation boss1 = new Animation();
            Boss b = new Boss();

            boss1.Initialize(
                            content.Load<Texture2D>(@"Level1/baggerUp"),
                            content.Load<Texture2D>(@"Level1/baggerRight"),
                            content.Load<Texture2D>(@"Level1/baggerLeft"),
                            content.Load<Texture2D>(@"Level1/baggerAttack"),
                            Vector2.Zero, 80, 70, 7, 100, Color.White, false, 1f, true);

            b.Initialize(boss1, new Vector2(905, Camera2d.cameraHeight - boss1.FrameHeight), content.Load<Texture2D>(@"Level1/healthBar"), content.Load<Texture2D>(@"Level1/healthBarRed"), content.Load<Texture2D>(@"Level1/selectedWorker"));

            bosses.Add(b);
        }

        /// <summary>
        /// Spawns at most one enemy per call, once more than enemySpawnTime has passed since
        /// previousSpawnTime; for example with enemySpawnTime 2000 and previousSpawnTime 5000, a
        /// call at 7000 does nothing and one at 7001 spawns.
        /// </summary>
        void UpdateWave(GameTime gameTime)
        {
            // waveCounter is treated as 1-based, so the wave at index waveCounter - 1 is read and
            // a waveCounter of 0 disables spawning.
            if (currentTotalGameTime - previousSpawnTime > enemySpawnTime && waveCounter >= 1)
            {
                // The timer restarts even when the wave's order is already used up, so that case
                // just waits another interval without spawning.
                previousSpawnTime = currentTotalGameTime;

                // orderCounter is the wave's read position in order; once it reaches order.Count
                // nothing more is spawned for that wave.
                if (waves[waveCounter - 1].orderCounter < waves[waveCounter - 1].order.Count)
                {
                    // Codes 1 to 5 choose worker, hammersmith, SDUX4, dogroid or boss; any other
                    // code spawns nothing but still consumes its slot below.
                    int enemyType = waves[waveCounter - 1].order[waves[waveCounter - 1].orderCounter];
                    if (enemyType == 1)
                    {
                        AddWorker();
                    }
                    else if (enemyType == 2)
                    {
                        AddHammersmith();
                    }
                    else if (enemyType == 3)
                    {
                        AddSDUX4();
                    }
                    else if (enemyType == 4)
                    {
                        AddDogroid();
                    }
                    else if (enemyType == 5)
                    {
                        AddBoss();
                    }
                    // Advancing after the spawn means each order entry is used exactly once, in
                    // list order.
                    waves[waveCounter - 1].orderCounter++;
                }
            }
        }

        /// <summary>
        /// Updates every worker and removes the dead ones; the same steps are repeated for the
        /// other enemy types in the methods below.
        /// </summary>
        void UpdateWorkers(GameTime gameTime)
        {
            // Iterating from the end lets RemoveAt(i) run inside the loop without shifting entries
            // that have not been visited yet.
            for (int i = workers.Count - 1; i >= 0; i--)
            {
                workers[i].Update(gameTime);
                // A unit is dead as soon as Health reaches zero or goes negative in the update
                // just made.
                if (workers[i].Health <= 0)
                {
                    // clickedObject is reset to 0 only when the dying worker is the same instance
                    // as w1 and clickedObject is 10.
                    if (workers[i] == w1 && clickedObject == 10)
                    {
                        clickedObject = 0;
                    }
                    // Each chicken keeps its own list of workers; removing the dead one here keeps
                    // chickens from holding an entry for a unit no longer in workers.
                    for (int j = 0; j < chickens.Count; j++)
                    {
                        if (chickens[j].workers.Contains(workers[i]))
                        {
                            chickens[j].workers.Remove(workers[i]);
                        }
                    }
                    Animation fadeAwayEnemy = new Animation();
                    // The fade-away effect uses the shared imgFadeAwayEnemy texture and is placed
                    // at the dead unit's last animation position, so it must be read before
                    // RemoveAt.
                    fadeAwayEnemy.Initialize(imgFadeAwayEnemy, workers[i].enemyAnimation.Position, 28, 36, 10, 35, Color.White, false, 1f, true, false);
                    fadeAwayEnemies.Add(fadeAwayEnemy);
                    workers.RemoveAt(i);

                    // Each removed enemy adds exactly one to the shared scrap iron count, whatever
                    // its type.
                    BackgroundScreen.scrapIronCounter++;
                }
            }
        }

        void UpdateHammersmiths(GameTime gameTime)
        {
            for (int i = hammersmiths.Count - 1; i >= 0; i--)
            {
                hammersmiths[i].Update(gameTime);
                if (hammersmiths[i].Health <= 0)
                {
                    // Same reset as in UpdateWorkers, here for the instance in h1 with
                    // clickedObject 14.
                    if (hammersmiths[i] == h1 && clickedObject == 14)
                    {
                        clickedObject = 0;
                    }
                    // The dead hammersmith is purged from every chicken's hammersmiths list.
                    for (int j = 0; j < chickens.Count; j++)
                    {
                        if (chickens[j].hammersmiths.Contains(hammersmiths[i]))
                        {
                            chickens[j].hammersmiths.Remove(hammersmiths[i]);
                        }
                    }
                    Animation fadeAwayEnemy = new Animation();
                    fadeAwayEnemy.Initialize(imgFadeAwayEnemy, hammersmiths[i].enemyAnimation.Position, 28, 36, 10, 35, Color.White, false, 1f, true, false);
                    fadeAwayEnemies.Add(fadeAwayEnemy);
                    hammersmiths.RemoveAt(i);

                    BackgroundScreen.scrapIronCounter++;
                }
            }
        }

        void UpdateSDUX4s(GameTime gameTime)
        {
            for (int i = sdux4s.Count - 1; i >= 0; i--)
            {
                sdux4s[i].Update(gameTime);
                if (sdux4s[i].Health <= 0)
                {
                    // Same reset for the instance in s1 with clickedObject 15.
                    if (sdux4s[i] == s1 && clickedObject == 15)
                    {
                        clickedObject = 0;
                    }
                    for (int j = 0; j < chickens.Count; j++)
                    {
                        if (chickens[j].sdux4s.Contains(sdux4s[i]))
                        {
                            chickens[j].sdux4s.Remove(sdux4s[i]);
                        }
                    }
                    Animation fadeAwayEnemy = new Animation();
                    fadeAwayEnemy.Initialize(imgFadeAwayEnemy, sdux4s[i].enemyAnimation.Position, 28, 36, 10, 35, Color.White, false, 1f, true, false);
                    fadeAwayEnemies.Add(fadeAwayEnemy);
                    sdux4s.RemoveAt(i);

                    BackgroundScreen.scrapIronCounter++;
                }
            }
        }

        void UpdateDogroids(GameTime gameTime)
        {
            for (int i = dogroids.Count - 1; i >= 0; i--)
            {
                dogroids[i].Update(gameTime);
                if (dogroids[i].Health <= 0)
                {
                    // Same reset for the instance in d1 with clickedObject 16.
                    if (dogroids[i] == d1 && clickedObject == 16)
                    {
                        clickedObject = 0;
                    }
                    for (int j = 0; j < chickens.Count; j++)
                    {
                        if (chickens[j].dogroids.Contains(dogroids[i]))
                        {
                            chickens[j].dogroids.Remove(dogroids[i]);
                        }
                    }
                    Animation fadeAwayEnemy = new Animation();
                    fadeAwayEnemy.Initialize(imgFadeAwayEnemy, dogroids[i].enemyAnimation.Position, 28, 36, 10, 35, Color.White, false, 1f, true, false);
                    fadeAwayEnemies.Add(fadeAwayEnemy);
                    dogroids.RemoveAt(i);

                    BackgroundScreen.scrapIronCounter++;
                }
            }
        }

        void UpdateBosses(GameTime gameTime)
        {
            for (int i = bosses.Count - 1; i >= 0; i--)
            {
                bosses[i].Update(gameTime);
                if (bosses[i].Health <= 0)
                {
                    // Same reset for the instance in boss with clickedObject 20.
                    if (bosses[i] == boss && clickedObject == 20)
                    {
                        clickedObject = 0;
                    }
                    for (int j = 0; j < chickens.Count; j++)
                    {
                        if (chickens[j].bosses.Contains(bosses[i]))
                        {
                            chickens[j].bosses.Remove(bosses[i]);
                        }
                    }
                    Animation fadeAwayEnemy = new Animation();
                    fadeAwayEnemy.Initialize(imgFadeAwayEnemy, bosses[i].enemyAnimation.Position, 28, 36, 10, 35, Color.White, false, 1f, true, false);
                    fadeAwayEnemies.Add(fadeAwayEnemy);
                    // A boss is removed and rewarded exactly like any other enemy: one fade-away
                    // and one scrap iron.
                    bosses.RemoveAt(i);

                    BackgroundScreen.scrapIronCounter++;
                }
            }
        }

        /// <summary>
        /// Updates cows, chickens and pigs in that order and removes those whose Health is zero or
        /// below, playing that animal's click sound on removal; no fade-away or scrap iron is
        /// produced for them.
        /// </summary>
        void UpdateFriends(GameTime gameTime)
        {
            for (int i = cows.Count - 1; i >= 0; i--)
            {
                cows[i].Update(gameTime);
                if (cows[i].Health <= 0)
                {
                    // Reset of clickedObject for the cow held in c1 when clickedObject is 11.
                    if (cows[i] == c1 && clickedObject == 11)
                    {
                        clickedObject = 0;
                    }
                    cows.RemoveAt(i);
                    cowClickSound.Play();
                }
            }

            // Chickens are removed from the list but nothing else is cleaned here; enemies are not
            // touched.
            for (int i = chickens.Count - 1; i >= 0; i--)
            {
                chickens[i].Update(gameTime);
                if (chickens[i].Health <= 0)
                {
                    // Reset of clickedObject for the chicken held in ch1 when clickedObject is 12.
                    if (chickens[i] == ch1 && clickedObject == 12)
                    {
                        clickedObject = 0;
                    }
                    chickens.RemoveAt(i);
                    chickenClickSound.Play();
                }
            }

            for (int i = pigs.Count - 1; i >= 0; i--)
            {
                // Pigs alone also receive currentTotalGameTime on update.
                pigs[i].Update(gameTime, currentTotalGameTime);
                if (pigs[i].Health <= 0)
                {
                    // Reset of clickedObject for the pig held in p1 when clickedObject is 13.
                    if (pigs[i] == p1 && clickedObject == 13)
                    {
                        clickedObject = 0;
                    }
                    pigs.RemoveAt(i);
                    pigClickSound.Play();
                }
            }
        }

        /// <summary>
        /// Within one SpriteBatch pass later draws land on top, so dogroids are drawn beneath
        /// SDUX4s, workers, hammersmiths and finally bosses.
        /// </summary>
        void DrawEnemies(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < dogroids.Count; i++)
            {
                dogroids[i].Draw(spriteBatch);
            }
            for (int i = 0; i < sdux4s.Count; i++)
            {
                sdux4s[i].Draw(spriteBatch);
            }
            for (int i = 0; i < workers.Count; i++)
            {
                workers[i].Draw(spriteBatch);
            }
            for (int i = 0; i < hammersmiths.Count; i++)
            {
                hammersmiths[i].Draw(spriteBatch);
            }
            for (int i = 0; i < bosses.Count; i++)
            {
                bosses[i].Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Pigs are drawn first and chickens last, so chickens appear above cows and cows above
        /// pigs where they overlap.
        /// </summary>
        void DrawFriends(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < pigs.Count; i++)
            {
                pigs[i].Draw(spriteBatch);
            }
            for (int i = 0; i < cows.Count; i++)
            {
                cows[i].Draw(spriteBatch);
            }
            for (int i = 0; i < chickens.Count; i++)
            {
                chickens[i].Draw(spriteBatch);
            }
        }

        /// <summary>
        /// Clears isClicked on the farmer, boy, woman and every unit in every list; clickedObject
        /// itself is left unchanged.
        /// </summary>
        void Deselect()
        {
            farmer.isClicked = false;
            boy.isClicked = false;
            woman.isClicked = false;

            for (int i = 0; i < cows.Count; i++)
            {
                cows[i].isClicked = false;
            }
            for (int i = 0; i < chickens.Count; i++)
            {
                chickens[i].isClicked = false;
            }
            for (int i = 0; i < pigs.Count; i++)
            {
                pigs[i].isClicked = false;
            }
            for (int i = 0; i < workers.Count; i++)
            {
                workers[i].isClicked = false;
            }
            for (int i = 0; i < hammersmiths.Count; i++)
            {
                hammersmiths[i].isClicked = false;
            }
            for (int i = 0; i < sdux4s.Count; i++)
            {
                sdux4s[i].isClicked = false;
            }
            for (int i = 0; i < dogroids.Count; i++)
            {
                dogroids[i].isClicked = false;
            }
            for (int i = 0; i < bosses.Count; i++)
            {
                bosses[i].isClicked = false;
            }
        }

        /// <summary>
        /// Runs once per frame: first resets or sets the Next and Previous hover images, then
        /// handles one click, advances any slide in progress and finally lays out every panel
        /// rectangle.
        /// </summary>
        public void updateLeftPopUp()
        {
            // Mouse coordinates are screen-relative, so Camera2d._pos is added to compare them
            // with the world-space rectangles.
            if (rectLeftPopUpNext.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) == false)
            {
                imgLeftPopUpNext = imgLeftPopUpNextTemp;
            }
            if (rectLeftPopUpPrevious.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) == false)
            {
                imgLeftPopUpPrevious = imgLeftPopUpPreviousTemp;
            }
            // Next is only active while messagePosition < messages.Count - 1 and Previous only
            // while it is above 0, which keeps messagePosition within 0 to messages.Count - 1.
            if (rectLeftPopUpNext.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && messagePosition < messages.Count - 1)
            {
                imgLeftPopUpNext = imgLeftPopUpNextHover;
                // A click is recognized on release, when the previous state was Pressed and the
                // current one is Released.
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    messagePosition++;
                    leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripAttack;
                    commandSound.Play();
                }
                // previousMouseState is refreshed only inside these three branches, that is, while
                // the cursor is over the panel or an active button.
                previousMouseState = mouseState;
            }
            else if (rectLeftPopUpPrevious.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && messagePosition > 0)
            {
                imgLeftPopUpPrevious = imgLeftPopUpPreviousHover;
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    messagePosition--;
                    leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripAttack;
                    commandSound.Play();
                }
                previousMouseState = mouseState;
            }
            else if (rectLeftPopUp.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
            {
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripAttack;
                    // Only one of these two ifs can fire per click: (true, false) becomes (false,
                    // false) and the second check then fails; (false, true) becomes (false, false)
                    // through the second. Both flags false means the panel is sliding.
                    if (readyToOpen && !readyToClose)
                    {
                        readyToOpen = false;
                        leftPopUpSound.Play();
                    }
                    if (!readyToOpen && readyToClose)
                    {
                        readyToClose = false;
                        leftPopUpSound.Play();
                    }
                }
                previousMouseState = mouseState;
            }
            // Direction 6 grows leftPopUpStep by leftPopUpStepMoveValue each frame until the next
            // step would reach the camera's left edge, then snaps the step to 0, marks the panel
            // ready to close and switches to direction 4.
            if (!readyToOpen && !readyToClose && leftPopUpDirection == 6)
            {
                // The test uses the X from the previous layout, since rectLeftPopUp.X is only
                // recomputed at the end of this method.
                if (rectLeftPopUp.X + leftPopUpStepMoveValue < (int)Camera2d._pos.X)
                {
                    leftPopUpStep += leftPopUpStepMoveValue;
                }
                else
                {
                    readyToClose = true;
                    rectLeftPopUp.X = (int)Camera2d._pos.X;
                    leftPopUpStep = 0;
                    leftPopUpDirection = 4;
                }
            }
            // Setting readyToClose above makes this block's condition false, so a finished opening
            // does not start closing in the same frame.
            if (!readyToOpen && !readyToClose && leftPopUpDirection == 4)
            {
                // Direction 4 shrinks the step by 10 per frame until it reaches -(Width - 50); for
                // example with Width 300 the step ends at -250, leaving 50 pixels of the panel
                // inside the view.
                if (rectLeftPopUp.X - leftPopUpStepMoveValue > (int)Camera2d._pos.X - (rectLeftPopUp.Width - 50))
                {
                    leftPopUpStep -= 10;
                }
                else
                {
                    readyToOpen = true;
                    rectLeftPopUp.X = -(rectLeftPopUp.Width - 50);
                    leftPopUpStep = -(rectLeftPopUp.Width - 50);
                    leftPopUpDirection = 6;
                }
            }
            
            
            // The panel's final X always comes from camPosX plus leftPopUpStep, so the step is
            // what persists between frames and the panel follows the camera.
            rectLeftPopUp.X = camPosX + leftPopUpStep;
            // Vertically the panel is centered on the screen and shifted by camPosY.
            rectLeftPopUp.Y = screenHeight / 2 - rectLeftPopUp.Height / 2 + camPosY;

            // The commands strip is centered on the panel width minus its 50-pixel visible edge
            // and sits 7 pixels above the panel's bottom edge.
            rectLeftPopUpCommands.X = rectLeftPopUp.X + (rectLeftPopUp.Width - 50) / 2 - rectLeftPopUpCommands.Width / 2;
            rectLeftPopUpCommands.Y = rectLeftPopUp.Y + rectLeftPopUp.Height - 7;

            rectLeftPopUpContent.X = rectLeftPopUp.X;
            rectLeftPopUpContent.Y = rectLeftPopUp.Y;

            // The book animation sits 10 pixels in from the panel's right edge and 5 pixels below
            // vertical center, so it stays visible when the panel is closed.
            leftPopUpBookAnimation.Position.X = rectLeftPopUp.X + rectLeftPopUp.Width - 10;
            leftPopUpBookAnimation.Position.Y = rectLeftPopUp.Y + rectLeftPopUp.Height / 2 - leftPopUpBookAnimation.FrameHeight / 2 + 5;

            // Next starts 6 pixels right of the panel's horizontal center and Previous starts 85
            // pixels left of it, both on the commands row.
            rectLeftPopUpNext.X = rectLeftPopUp.X + rectLeftPopUp.Width / 2 + 6;
            rectLeftPopUpNext.Y = rectLeftPopUp.Y + rectLeftPopUp.Height - 7;

            rectLeftPopUpPrevious.X = rectLeftPopUp.X + rectLeftPopUp.Width / 2 - 85;
            rectLeftPopUpPrevious.Y = rectLeftPopUp.Y + rectLeftPopUp.Height - 7;
        }
    }
}
