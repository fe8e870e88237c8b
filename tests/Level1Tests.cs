using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;
using static ZenneNo.Tests.GameRun;

namespace ZenneNo.Tests
{
    /// <summary>
    /// Level1 played from the menu: the camera, farming, building, the pop-ups, the defence and
    /// the level's end.
    /// </summary>
    public class Level1Tests
    {
        /// <summary>
        /// Waits for the menu, then loads Level1 through the loading screen as the menu does.
        /// </summary>
        internal static IEnumerable EnterLevel1(GameRun run)
        {
            yield return MenuTests.MenuShown(run);
            LoadingScreen.Load(run.Screens, true, PlayerIndex.One, new Level1());
            yield return (Func<bool>)(() => run.Top<Level1>() != null && run.Top<Level1>().ScreenState == ScreenState.Active);
        }

        /// <summary>
        /// Where a point of the world is on the screen, with the camera where it is now.
        /// </summary>
        internal static Point OnScreen(Rectangle world)
        {
            return new Point(world.Center.X - (int)Camera2d._pos.X, world.Center.Y - (int)Camera2d._pos.Y);
        }

        internal static IEnumerable ClickWorld(GameRun run, Level1 level, string rectangle)
        {
            return run.Click(OnScreen(Field<Rectangle>(level, rectangle)));
        }

        [Fact]
        public void CameraScrollsWithArrowKeysAndScreenEdgesWithinTheMap()
        {
            Play(Camera);
        }

        static IEnumerable Camera(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Assert.Equal(new Vector2(360, 261), Camera2d._pos);

            foreach (object step in run.Key("Right", 60)) yield return step;
            foreach (object step in run.Key("Down", 60)) yield return step;
            Assert.Equal(new Vector2(2000 - 1280, 521), Camera2d._pos);

            run.Move(new Point(0, 300));
            yield return 100;
            run.Move(new Point(640, 0));
            yield return 100;
            Assert.Equal(new Vector2(0, 1), Camera2d._pos);
            run.Move(new Point(640, 360));
        }
    
        [Fact]
        public void FieldIsPloughedWateredAndGrowsIntoTheCounters()
        {
            Play(Fields);
        }

        static IEnumerable Fields(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            Farmer1 farmer = Field<Farmer1>(level, "farmer");
            Field_1 field = Field<Field_1>(level, "field1");
            // Farming alone: the defence, which would pause the level with its dialog, is kept off.
            level.defenseStarted = true;

            foreach (object step in ClickWorld(run, level, "rectField1")) yield return step;
            foreach (object step in run.Click(OnScreen(field.rectCorn))) yield return step;
            Assert.Equal(Farmer.WorkerState.wantsToWorkField1, farmer.farmerState);

            run.Speed = 10;
            yield return (Func<bool>)(() => farmer.farmerState == Farmer.WorkerState.doesnt_work && field.isBucket);
            run.Speed = 1;
            foreach (object step in run.Click(OnScreen(field.rectBucket))) yield return step;
            Assert.Equal(Farmer.WorkerState.drainwater1, farmer.farmerState);

            run.Speed = 10;
            yield return (Func<bool>)(() => farmer.farmerState == Farmer.WorkerState.doesnt_work);
            Assert.True(field.waterFlowShow);
            Assert.Equal(2, field.turnOFFWater);
            yield return (Func<bool>)(() => field.rectWaterFlowOver.Width >= 2 * (field.rectWaterFlow.Width / 5));
            run.Speed = 1;
            foreach (object step in run.Click(OnScreen(field.rectBucket))) yield return step;
            Assert.Equal(Farmer.WorkerState.drainwater1, farmer.farmerState);

            run.Speed = 10;
            yield return (Func<bool>)(() => field.plantTimerEnable);
            Assert.False(field.waterFlowShow);
            Assert.True(field.plantGainsEffective > 0);
            int corn = Level1.Corn;
            run.Speed = 30;
            yield return (Func<bool>)(() => field.plantTimer > 40);
            Assert.True(Level1.Corn > corn);
        }

        [Fact]
        public void MainTowerBuildsForWoodWhichGrowsTwoEveryFiveSeconds()
        {
            Play(Buildings);
        }

        static IEnumerable Buildings(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            level.defenseStarted = true;
            foreach (object step in ClickWorld(run, level, "rectMainTower")) yield return step;

            SetField(level, "wood", 14);
            foreach (object step in ClickWorld(run, level, "rectPanelCenterTower1")) yield return step;
            Assert.False(Field<bool>(level, "windmillCreated"));
            Assert.Equal(14, Field<int>(level, "wood"));

            SetField(level, "wood", 80);
            foreach (object step in ClickWorld(run, level, "rectPanelCenterTower1")) yield return step;
            Assert.True(Field<bool>(level, "windmillCreated"));
            Assert.Equal(65, Field<int>(level, "wood"));
            foreach (object step in ClickWorld(run, level, "rectPanelCenterTower2")) yield return step;
            Assert.True(Field<bool>(level, "houseCreated"));
            foreach (object step in ClickWorld(run, level, "rectPanelCenterTower3")) yield return step;
            Assert.True(Field<bool>(level, "barnCreated"));
            Assert.Equal(30, Field<int>(level, "wood"));
            for (int field = 2; field <= 4; field++)
            {
                foreach (object step in ClickWorld(run, level, "rectPanelCenterTower4")) yield return step;
                Assert.Equal(field, Field<int>(level, "numberOfFields"));
            }
            Assert.Equal(0, Field<int>(level, "wood"));

            run.Speed = 10;
            yield return (Func<bool>)(() => Field<int>(level, "wood") == 2);
            TimeSpan grown = Field<TimeSpan>(level, "currentTotalGameTime");
            yield return (Func<bool>)(() => Field<int>(level, "wood") == 4);
            Assert.Equal(5, (int)Math.Round((Field<TimeSpan>(level, "currentTotalGameTime") - grown).TotalSeconds));
        }

        [Fact]
        public void WindmillTurnsFiveWheatIntoASackThenCoolsDown()
        {
            Play(Windmill);
        }

        static IEnumerable Windmill(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            level.defenseStarted = true;
            SetField(level, "windmillCreated", true);
            foreach (object step in ClickWorld(run, level, "rectWindmillBody")) yield return step;
            int sacks = Field<int>(level, "sacks");
            int wheat = Level1.Wheat;

            foreach (object step in ClickWorld(run, level, "rectWindmillMill")) yield return step;
            Assert.Equal(sacks + 1, Field<int>(level, "sacks"));
            Assert.Equal(wheat - 5, Level1.Wheat);
            foreach (object step in ClickWorld(run, level, "rectWindmillMill")) yield return step;
            Assert.Equal(sacks + 1, Field<int>(level, "sacks"));

            run.Speed = 10;
            yield return (Func<bool>)(() => Field<bool>(level, "millButtonClickEnable"));
            run.Speed = 1;
            foreach (object step in ClickWorld(run, level, "rectWindmillMill")) yield return step;
            Assert.Equal(sacks + 2, Field<int>(level, "sacks"));
        }
    }
}
