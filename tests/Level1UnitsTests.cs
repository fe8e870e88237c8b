/*
 * Drives Level1's defence through the clicks a player makes, then checks the level's fields. Each
 * test hands an iterator to Play. The iterator yields steps for the GameRun: numbers, clicks from
 * run.Click, and Func<bool> conditions that the run waits on before the next assertion.
 * EnterDefence always comes first, because every scenario needs the barn and house built. Place,
 * Look and ClickCell then buy units as a player does, and private state is read and set through
 * Field, SetField and Call. Stocks such as Level1.Alfalfa and the camera's position are static, so
 * each scenario sets the amounts it needs before buying.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using static ZenneNo.Tests.GameRun;
using static ZenneNo.Tests.Level1Tests;

namespace ZenneNo.Tests
{
    /// <summary>
    /// Level1's defence by hand: the barn's cows, chickens and pigs, and the house's boy, girl
    /// and wife.
    /// </summary>
    public class Level1UnitsTests
    {
        /// <summary>
        /// Enters Level1 with the barn and the house built and the defence on (its dialog, which
        /// would pause the level, kept off).
        /// </summary>
        static IEnumerable EnterDefence(GameRun run)
        {
            // EnterLevel1's steps pass through unchanged, so Level1 is on top of the run before
            // the next line reads it.
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            // The three flags are set only after entry, so later clicks find the defence running
            // and both buildings standing.
            level.defenseStarted = true;
            SetField(level, "barnCreated", true);
            SetField(level, "houseCreated", true);
        }

        /// <summary>
        /// Moves the camera to height y, as a player scrolls, to bring the buildings (261) or the
        /// unit cells (511) into view; the panels follow on the next frame.
        /// </summary>
        static IEnumerable Look(float y)
        {
            // Only the camera's static position changes, and x stays at 360, so every Look moves
            // vertically alone.
            Camera2d._pos = new Vector2(360, y);
            yield return 2;
        }

        /// <summary>
        /// Place looks at Buildings before pressing the barn and its buttons, and at Cells before
        /// clicking a cell.
        /// </summary>
        const float Buildings = 261, Cells = 511;

        /// <summary>
        /// A one-pixel rectangle at world point (x, y) lets OnScreen turn a single world point into
        /// the screen point to click.
        /// </summary>
        static Point At(int x, int y)
        {
            return OnScreen(new Rectangle(x, y, 1, 1));
        }

        static IEnumerable ClickCell(GameRun run, Level1 level, int cell)
        {
            // Reads the cell rectangles fresh on each call and clicks where OnScreen puts the
            // chosen cell; an index past the array's end throws.
            return run.Click(OnScreen(Field<Rectangle[]>(level, "rectCells")[cell]));
        }

        /// <summary>
        /// Selects the barn, presses a unit's button, clicks a cell, then leaves placing with a
        /// right-click away from the units, as a player buys a unit.
        /// </summary>
        static IEnumerable Place(GameRun run, Level1 level, string button, int cell)
        {
            // The order matters: the barn is selected before its unit button is pressed, and the
            // camera moves to the cells before a cell is clicked. The closing right-click lets the
            // next Place start from no placing.
            foreach (object step in Look(Buildings)) yield return step;
            foreach (object step in ClickWorld(run, level, "rectBarn")) yield return step;
            foreach (object step in ClickWorld(run, level, button)) yield return step;
            foreach (object step in Look(Cells)) yield return step;
            foreach (object step in ClickCell(run, level, cell)) yield return step;
            foreach (object step in run.Click(new Point(300, 150), 3)) yield return step;
        }

        /// <summary>
        /// Starts wave 1 (its one worker comes at once) instead of waiting its minute.
        /// </summary>
        static IEnumerable FirstWorker(Level1 level)
        {
            // The list is captured first, so the condition watches the list the level fills.
            // Setting waveCounter to 1 starts wave 1 without its wait, and the step holds until
            // exactly one worker is in it.
            List<Worker> workers = Field<List<Worker>>(level, "workers");
            SetField(level, "waveCounter", 1);
            yield return (Func<bool>)(() => workers.Count == 1);
        }

        [Fact]
        public void BarnSellsACowOnlyForItsCostOntoAFreeCellUntilRightClicked()
        {
            Play(Buying);
        }

        static IEnumerable Buying(GameRun run)
        {
            foreach (object step in EnterDefence(run)) yield return step;
            Level1 level = run.Top<Level1>();
            List<Cow> cows = Field<List<Cow>>(level, "cows");
            Rectangle[] cells = Field<Rectangle[]>(level, "rectCells");
            // The barn is selected before the stock is set, so each press below is judged on the
            // alfalfa held alone.
            foreach (object step in ClickWorld(run, level, "rectBarn")) yield return step;

            // One short of the cow's cost: the press leaves clickedObject at 1, with the barn
            // still selected and no placing started.
            Level1.Alfalfa = Cow.alfalfa - 1;
            foreach (object step in ClickWorld(run, level, "rectPanelCenterUnit1")) yield return step;
            Assert.Equal(1, Field<int>(level, "clickedObject"));
            // With the cost plus 10, the press moves clickedObject to 7. The alfalfa is taken only
            // when a cell is clicked.
            Level1.Alfalfa = Cow.alfalfa + 10;
            foreach (object step in ClickWorld(run, level, "rectPanelCenterUnit1")) yield return step;
            Assert.Equal(7, Field<int>(level, "clickedObject"));

            // Clicking cell 0 buys exactly one cow there. Paying the cost out of cost + 10 leaves
            // 10 alfalfa.
            foreach (object step in ClickCell(run, level, 0)) yield return step;
            Assert.Equal(0, Assert.Single(cows).cellPosition);
            Assert.Equal(10, Level1.Alfalfa);
            // With 10 alfalfa left, clicking cell 1 adds no second cow.
            foreach (object step in ClickCell(run, level, 1)) yield return step;
            Assert.Single(cows);
            // The stock is exactly the cost again, so only the cell being taken can stop the click
            // below from buying.
            Level1.Alfalfa = Cow.alfalfa;
            // Cell 0's right edge: in the cell, beside the cow's body.
            foreach (object step in run.Click(At(cells[0].Right - 3, cells[0].Center.Y))) yield return step;
            // Still one cow and the alfalfa untouched: a taken cell costs nothing.
            Assert.Single(cows);
            Assert.Equal(Cow.alfalfa, Level1.Alfalfa);

            // The right-click leaves placing and returns clickedObject to 1. A click on the free
            // cell 1 then buys nothing, although the cost is held.
            foreach (object step in run.Click(OnScreen(cells[1]), 3)) yield return step;
            Assert.Equal(1, Field<int>(level, "clickedObject"));
            foreach (object step in ClickCell(run, level, 1)) yield return step;
            Assert.Single(cows);
        }

        [Fact]
        public void PigsMudSlowsAWorkerAChickensEggThenACowsKickHurtIt()
        {
            Play(Fighting);
        }

        static IEnumerable Fighting(GameRun run)
        {
            foreach (object step in EnterDefence(run)) yield return step;
            Level1 level = run.Top<Level1>();
            Level1.Corn = Level1.Wheat = Level1.Alfalfa = 100;
            foreach (object step in Place(run, level, "rectPanelCenterUnit1", 0)) yield return step;
            foreach (object step in Place(run, level, "rectPanelCenterUnit2", 11)) yield return step;
            foreach (object step in Place(run, level, "rectPanelCenterUnit3", 12)) yield return step;
            // Cow in cell 0, chicken in cell 11, pig in cell 12, each paid out of the 100 of every
            // stock set above.
            Cow cow = Field<List<Cow>>(level, "cows")[0];
            Chicken chicken = Field<List<Chicken>>(level, "chickens")[0];
            Pig pig = Field<List<Pig>>(level, "pigs")[0];

            // The worker walks up at x 920 past the chicken and the pig, left, up, then right
            // past the cow to the gate.
            foreach (object step in FirstWorker(level)) yield return step;
            Worker worker = Field<List<Worker>>(level, "workers")[0];
            // Selecting the pig and pressing its mud button lets the third click lay mud at world
            // point (935, 1120), as mudPut confirms.
            foreach (object step in run.Click(OnScreen(pig.EnemyAnimation.destinationRect))) yield return step;
            foreach (object step in run.Click(OnScreen(pig.rectButtonMud))) yield return step;
            foreach (object step in run.Click(At(935, 1120))) yield return step;
            Assert.True(pig.mudPut);

            // Played faster while waiting: first the mud drops the worker to its decreased speed,
            // then a chicken egg lowers its health by exactly one chicken Damage.
            run.Speed = 2;
            yield return (Func<bool>)(() => worker.speed == worker.descreasedSpeed);
            yield return (Func<bool>)(() => worker.Health < 100);
            Assert.Equal(100 - chicken.Damage, worker.Health);

            // Played faster until change reaches 3, then at normal speed so the next health drop
            // is caught alone. From the health recorded, it must fall by exactly one cow Damage.
            run.Speed = 10;
            yield return (Func<bool>)(() => worker.change == 3);
            run.Speed = 1;
            int health = worker.Health;
            yield return (Func<bool>)(() => worker.Health < health);
            Assert.Equal(health - cow.Damage, worker.Health);
        }

        [Fact]
        public void ChickenAimsAtTheEarliestEnemyOfAnyTypeAndThrowsAtOneStraightBelowOrLevel()
        {
            Play(Aiming);
        }

        static IEnumerable Aiming(GameRun run)
        {
            foreach (object step in EnterDefence(run)) yield return step;
            Level1 level = run.Top<Level1>();
            Level1.Corn = Level1.Wheat = Level1.Alfalfa = 100;
            foreach (object step in Place(run, level, "rectPanelCenterUnit2", 11)) yield return step;
            Chicken chicken = Field<List<Chicken>>(level, "chickens")[0];
            // One enemy of each kind is added through the level's private Add methods, and each
            // sits at index 0 of its own list.
            Call(level, "AddWorker");
            Call(level, "AddHammersmith");
            Call(level, "AddSDUX4");
            Worker worker = Field<List<Worker>>(level, "workers")[0];
            Hammersmith hammersmith = Field<List<Hammersmith>>(level, "hammersmiths")[0];
            SDUX4 sdux4 = Field<List<SDUX4>>(level, "sdux4s")[0];

            // In the chicken's range since 10 s, 5 s and 7 s: the hammersmith came first.
            worker.enteredInChickensRange = TimeSpan.FromSeconds(10);
            hammersmith.enteredInChickensRange = TimeSpan.FromSeconds(5);
            sdux4.enteredInChickensRange = TimeSpan.FromSeconds(7);
            chicken.workers.Add(worker);
            chicken.hammersmiths.Add(hammersmith);
            chicken.sdux4s.Add(sdux4);
            // firstEnemyInRange compares enteredInChickensRange across all three lists. The
            // hammersmith at 5 s beats the sdux4 at 7 s and the worker at 10 s, so first becomes
            // 2.
            chicken.firstEnemyInRange();
            Assert.Equal(2, chicken.first);

            // The worker alone, with an egg in flight: the worker straight below the chicken, the
            // egg off to the right; then the worker level with it, the egg below.
            chicken.hammersmiths.Clear();
            chicken.sdux4s.Clear();
            // With only the worker left, this call picks it before an egg is set in flight.
            chicken.firstEnemyInRange();
            // With start set, each call below moves rectEgg 2 pixels along one axis, toward the
            // worker.
            SetField(chicken, "start", true);
            Point at = chicken.EnemyAnimation.Position.ToPoint();
            // Worker 10 below the chicken at the same x, egg 30 to the right: the egg steps from
            // X+30 to X+28, toward the worker's column, and keeps its Y.
            worker.enemyAnimation.Position = new Vector2(at.X, at.Y + 10);
            SetField(chicken, "rectEgg", new Rectangle(at.X + 30, at.Y, 10, 10));
            chicken.firstEnemyInRange();
            Assert.Equal(new Point(at.X + 28, at.Y), Field<Rectangle>(chicken, "rectEgg").Location);
            // Worker level with the chicken, 10 to its right, egg 30 below at the chicken's x: the
            // egg steps from Y+30 to Y+28 and keeps its X.
            worker.enemyAnimation.Position = new Vector2(at.X + 10, at.Y);
            SetField(chicken, "rectEgg", new Rectangle(at.X, at.Y + 30, 10, 10));
            chicken.firstEnemyInRange();
            Assert.Equal(new Point(at.X, at.Y + 28), Field<Rectangle>(chicken, "rectEgg").Location);
        }

        [Fact]
        public void TwoCowsOnOneEnemyStrikeItOncePerSwing()
        {
            Play(TwoCows);
        }

        static IEnumerable TwoCows(GameRun run)
        {
            foreach (object step in EnterDefence(run)) yield return step;
            Level1 level = run.Top<Level1>();
            Level1.Alfalfa = 100;
            foreach (object step in Place(run, level, "rectPanelCenterUnit1", 0)) yield return step;
            foreach (object step in Place(run, level, "rectPanelCenterUnit1", 1)) yield return step;
            List<Cow> cows = Field<List<Cow>>(level, "cows");
            Call(level, "AddWorker");
            Worker worker = Field<List<Worker>>(level, "workers")[0];

            // Where both cows reach, the first on its kicking frame and the second past it, for
            // two updates.
            worker.enemyAnimation.destinationRect = Rectangle.Intersect(cows[0].rectRangeCircle, cows[1].rectRangeCircle);
            // An empty intersection would mean the range circles don't overlap, so no single spot
            // could reach both cows.
            Assert.False(worker.enemyAnimation.destinationRect.IsEmpty);
            cows[0].EnemyAnimation.currentFrame = 2;
            cows[1].EnemyAnimation.currentFrame = 3;
            // Over the two checks the worker must lose a single Damage, falling from 100 to 100
            // minus cows[0].Damage, not twice that.
            level.checkCollisions();
            level.checkCollisions();
            Assert.Equal(100 - cows[0].Damage, worker.Health);
        }

        [Fact]
        public void SelectedCowShowsItsStatsUpgradesOnceAndADismissRefundsByItsHealth()
        {
            Play(Upgrading);
        }

        static IEnumerable Upgrading(GameRun run)
        {
            foreach (object step in EnterDefence(run)) yield return step;
            Level1 level = run.Top<Level1>();
            // A fresh Cow is made only to read the upgrade prices. The stocks are set so that the
            // buy plus one upgrade spend all of them.
            Cow bought = new Cow();
            Level1.Alfalfa = Cow.alfalfa + bought.upgradedAlfalfa;
            Level1.Corn = bought.upgradedCorn;
            foreach (object step in Place(run, level, "rectPanelCenterUnit1", 0)) yield return step;
            List<Cow> cows = Field<List<Cow>>(level, "cows");
            Cow cow = Assert.Single(cows);

            // Clicking the cow selects it: clickedObject becomes 11, c1 holds this cow, and the
            // level's Health and Speed fields show 100 and Slow.
            foreach (object step in run.Click(OnScreen(cow.rectClickOnCow))) yield return step;
            Assert.Equal(11, Field<int>(level, "clickedObject"));
            Assert.Same(cow, Field<Cow>(level, "c1"));
            Assert.True(cow.isClicked);
            Assert.Equal(100, Field<int>(level, "Health"));
            Assert.Equal("Slow", Field<string>(level, "Speed"));

            // The first upgrade spends upgradedAlfalfa and upgradedCorn, leaving (0, 0). It raises
            // Health and MaxHealth to 150, Damage to 4 and Armor to 5.
            foreach (object step in run.Click(OnScreen(cow.rectUpgrade))) yield return step;
            Assert.True(cow.upgraded);
            Assert.Equal((150, 150, 4, 5), (cow.Health, cow.MaxHealth, cow.Damage, cow.Armor));
            Assert.Equal((0, 0), (Level1.Alfalfa, Level1.Corn));
            // With 100 of each restored, a second press spends nothing, since a cow upgrades only
            // once.
            Level1.Alfalfa = Level1.Corn = 100;
            foreach (object step in run.Click(OnScreen(cow.rectUpgrade))) yield return step;
            Assert.Equal((100, 100), (Level1.Alfalfa, Level1.Corn));

            // Hurt to half its health, the cow gives back half of half its cost.
            cow.Health = 75;
            foreach (object step in ClickWorld(run, level, "rectDismiss")) yield return step;
            Assert.Empty(cows);
            // Worked: Health 75 of MaxHealth 150 is half, so Cow.alfalfa / 4 is added to the 100
            // held. The cow also leaves the list and the selection returns to 0.
            Assert.Equal(100 + Cow.alfalfa / 4, Level1.Alfalfa);
            Assert.Equal(0, Field<int>(level, "clickedObject"));
        }

        [Fact]
        public void HouseGirlSpiesTheNextWaveWifeHurtsEveryEnemyBoysBalloonHitsWhereAimed()
        {
            Play(House);
        }

        static IEnumerable House(GameRun run)
        {
            foreach (object step in EnterDefence(run)) yield return step;
            Level1 level = run.Top<Level1>();
            // messages is captured to count what the girl adds. The boy is read now because its
            // state is checked after its clicks.
            List<Texture2D> messages = Field<List<Texture2D>>(level, "messages");
            Boy_1 boy = Field<Boy_1>(level, "boy");
            // Selecting the house sets clickedObject to 2.
            foreach (object step in ClickWorld(run, level, "rectHouse")) yield return step;
            Assert.Equal(2, Field<int>(level, "clickedObject"));

            // The girl's first cool-down, from the defence's start, would last six minutes.
            SetField(level, "girlButtonClickEnable", true);
            Level1.knowledge = 1;
            int count = messages.Count;
            foreach (object step in ClickWorld(run, level, "rectGirl")) yield return step;
            Assert.Equal(count, messages.Count);
            Level1.knowledge = 2;
            foreach (object step in ClickWorld(run, level, "rectGirl")) yield return step;
            Assert.Equal(count + 1, messages.Count);
            Assert.Same(Field<Texture2D>(level, "imgMessageWave1"), messages[count]);
            foreach (object step in ClickWorld(run, level, "rectGirl")) yield return step;
            Assert.Equal(count + 1, messages.Count);

            foreach (object step in FirstWorker(level)) yield return step;
            Worker worker = Field<List<Worker>>(level, "workers")[0];
            // Played faster until the worker's sprite strip is its attack strip, then back to
            // normal speed for the wife and the boy.
            run.Speed = 10;
            yield return (Func<bool>)(() => worker.enemyAnimation.spriteStrip == worker.enemyAnimation.spriteStripAttack);
            run.Speed = 1;

            // The wife's first click takes the worker from 100 to 70; a second click right after
            // changes nothing.
            foreach (object step in ClickWorld(run, level, "rectWife")) yield return step;
            Assert.Equal(70, worker.Health);
            foreach (object step in ClickWorld(run, level, "rectWife")) yield return step;
            Assert.Equal(70, worker.Health);

            // The balloon flies only below field 3's middle; the worker stands at the gate.
            Rectangle field3 = Field<Rectangle>(level, "rectField3");
            // After the boy is clicked, a click on field 3's top-left corner, above its middle,
            // starts no flight. A click at the worker's bottom centre does.
            foreach (object step in run.Click(OnScreen(boy.rectBoy))) yield return step;
            foreach (object step in run.Click(At(field3.X, field3.Y))) yield return step;
            Assert.False(boy.boyStart);
            Rectangle target = worker.enemyAnimation.destinationRect;
            foreach (object step in run.Click(At(target.Center.X, target.Bottom))) yield return step;
            Assert.True(boy.boyStart);
            // Played faster until the balloon's cycle ends: its hit takes the worker from 70 to
            // 40, and a later click on the boy leaves its button unclicked.
            run.Speed = 5;
            yield return (Func<bool>)(() => boy.boyCycle);
            Assert.Equal(40, worker.Health);
            foreach (object step in run.Click(OnScreen(boy.rectBoy))) yield return step;
            Assert.False(boy.isButtonClicked);
        }
    }
}
