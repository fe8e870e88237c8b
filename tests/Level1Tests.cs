/*
 * Plays Level1 from the menu and checks its camera, farming, buildings, pop-ups, defence waves,
 * pause and its end in game over or victory. Each Fact runs a coroutine through Play; EnterLevel1
 * must come first in each, and the level's private fields are read and set by name through Field
 * and SetField. Clicks aim at world rectangles, so OnScreen subtracts the static Camera2d._pos,
 * and any step that moves the camera changes where later clicks land. Static counters such as
 * Level1.Corn, Wheat and knowledge are compared with values read during the run, not with fixed
 * numbers. Most tests set defenseStarted so that the defence dialog, which pauses the level, never
 * opens while they work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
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
            // Yields the menu's own wait first, so that loading starts from a settled menu, as the
            // game itself does.
            yield return MenuTests.MenuShown(run);
            LoadingScreen.Load(run.Screens, true, PlayerIndex.One, new Level1());
            // Returns only once Level1 is active, since clicks and keys are not handled while it
            // is transitioning on.
            yield return (Func<bool>)(() => run.Top<Level1>() != null && run.Top<Level1>().ScreenState == ScreenState.Active);
        }

        /// <summary>
        /// Where a point of the world is on the screen, with the camera where it is now.
        /// </summary>
        internal static Point OnScreen(Rectangle world)
        {
            // Takes the rectangle's centre and subtracts the camera: a centre of (900, 400) with
            // the camera at (360, 261) is clicked at (540, 139); the camera is truncated to int.
            return new Point(world.Center.X - (int)Camera2d._pos.X, world.Center.Y - (int)Camera2d._pos.Y);
        }

        internal static IEnumerable ClickWorld(GameRun run, Level1 level, string rectangle)
        {
            // The rectangle is looked up by its field name in Level1 and read at call time, so a
            // rectangle that moves with the camera is clicked where it is now.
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
            // The level opens with the camera at (360, 261).
            Assert.Equal(new Vector2(360, 261), Camera2d._pos);

            foreach (object step in run.Key(Keys.Right, 60)) yield return step;
            foreach (object step in run.Key(Keys.Down, 60)) yield return step;
            // Holding Right and Down stops at X 720, the map's 2000 width less the 1280 screen,
            // and at Y 521; neither goes further.
            Assert.Equal(new Vector2(2000 - 1280, 521), Camera2d._pos);

            // Resting the mouse on the left edge and then the top edge scrolls to X 0 and Y 1, the
            // smallest values the camera takes here.
            foreach (object step in run.Move(new Point(0, 300))) yield return step;
            yield return 100;
            foreach (object step in run.Move(new Point(640, 0))) yield return step;
            yield return 100;
            Assert.Equal(new Vector2(0, 1), Camera2d._pos);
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

            // Clicking the field opens its buttons; clicking corn then sends the farmer to plough
            // it.
            foreach (object step in ClickWorld(run, level, "rectField1")) yield return step;
            foreach (object step in run.Click(OnScreen(field.rectCorn))) yield return step;
            Assert.Equal(Farmer.WorkerState.wantsToWorkField1, farmer.farmerState);

            // Speed is raised only for the waits and put back to 1 before each click, so clicks
            // land at normal pace.
            run.Speed = 10;
            // Ploughing ends with the farmer idle and the bucket button shown.
            yield return (Func<bool>)(() => farmer.farmerState == Farmer.WorkerState.doesnt_work && field.isBucket);
            run.Speed = 1;
            foreach (object step in run.Click(OnScreen(field.rectBucket))) yield return step;
            Assert.Equal(Farmer.WorkerState.drainwater1, farmer.farmerState);

            run.Speed = 10;
            yield return (Func<bool>)(() => farmer.farmerState == Farmer.WorkerState.doesnt_work);
            // After the first watering the water flow shows and turnOFFWater is 2.
            Assert.True(field.waterFlowShow);
            Assert.Equal(2, field.turnOFFWater);
            // Waits for the overflow to reach two fifths of the flow width, in integer steps: a
            // width of 250 needs 2 × 50 = 100.
            yield return (Func<bool>)(() => field.rectWaterFlowOver.Width >= 2 * (field.rectWaterFlow.Width / 5));
            run.Speed = 1;
            // A second bucket click at that point sends the farmer to water again.
            foreach (object step in run.Click(OnScreen(field.rectBucket))) yield return step;
            Assert.Equal(Farmer.WorkerState.drainwater1, farmer.farmerState);

            run.Speed = 10;
            // Watering ends with the plant timer running, the flow hidden and a positive gain.
            yield return (Func<bool>)(() => field.plantTimerEnable);
            Assert.False(field.waterFlowShow);
            Assert.True(field.plantGainsEffective > 0);
            // Corn is static, so it is read just before the growth and compared after it.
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

            // With 14 wood the first tower button builds nothing and takes no wood.
            SetField(level, "wood", 14);
            foreach (object step in ClickWorld(run, level, "rectPanelCenterTower1")) yield return step;
            Assert.False(Field<bool>(level, "windmillCreated"));
            Assert.Equal(14, Field<int>(level, "wood"));

            SetField(level, "wood", 80);
            Rectangle panel = Field<Rectangle>(level, "rectBottomPanel");
            // A point inside the bottom panel but beside its buttons, used to release the press.
            Point besideTheButtons = OnScreen(new Rectangle(panel.X + 270, panel.Y + 60, 1, 1));
            // Pressing the button and releasing beside it builds nothing; only a full click does.
            foreach (object step in run.PressAndSlideOff(OnScreen(Field<Rectangle>(level, "rectPanelCenterTower1")), besideTheButtons)) yield return step;
            Assert.False(Field<bool>(level, "windmillCreated"));
            foreach (object step in ClickWorld(run, level, "rectPanelCenterTower1")) yield return step;
            Assert.True(Field<bool>(level, "windmillCreated"));
            // The windmill costs 15: 80 goes to 65, and house and barn together bring it to 30.
            Assert.Equal(65, Field<int>(level, "wood"));
            foreach (object step in ClickWorld(run, level, "rectPanelCenterTower2")) yield return step;
            Assert.True(Field<bool>(level, "houseCreated"));
            foreach (object step in ClickWorld(run, level, "rectPanelCenterTower3")) yield return step;
            Assert.True(Field<bool>(level, "barnCreated"));
            Assert.Equal(30, Field<int>(level, "wood"));
            // Each of three more fields raises numberOfFields by one, from 2 to 4, and together
            // they take the last 30 wood.
            for (int field = 2; field <= 4; field++)
            {
                foreach (object step in ClickWorld(run, level, "rectPanelCenterTower4")) yield return step;
                Assert.Equal(field, Field<int>(level, "numberOfFields"));
            }
            Assert.Equal(0, Field<int>(level, "wood"));

            run.Speed = 10;
            // At speed 10, the game time between reaching 2 and 4 wood is compared, so it is
            // measured in game seconds: 2 wood every 5 seconds.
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
            // Setting windmillCreated skips building, so only the mill is tested.
            SetField(level, "windmillCreated", true);
            foreach (object step in ClickWorld(run, level, "rectWindmillBody")) yield return step;
            int sacks = Field<int>(level, "sacks");
            int wheat = Level1.Wheat;

            foreach (object step in ClickWorld(run, level, "rectWindmillMill")) yield return step;
            // One mill click turns 5 wheat into one sack.
            Assert.Equal(sacks + 1, Field<int>(level, "sacks"));
            Assert.Equal(wheat - 5, Level1.Wheat);
            // A second click at once adds nothing while the mill cools down.
            foreach (object step in ClickWorld(run, level, "rectWindmillMill")) yield return step;
            Assert.Equal(sacks + 1, Field<int>(level, "sacks"));

            run.Speed = 10;
            // Waits for millButtonClickEnable, after which a click makes a second sack.
            yield return (Func<bool>)(() => Field<bool>(level, "millButtonClickEnable"));
            run.Speed = 1;
            foreach (object step in ClickWorld(run, level, "rectWindmillMill")) yield return step;
            Assert.Equal(sacks + 2, Field<int>(level, "sacks"));
        }

        [Fact]
        public void MessageBookOpensPagesAndCloses()
        {
            Play(MessageBook);
        }

        static IEnumerable MessageBook(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            level.defenseStarted = true;
            Rectangle book = Field<Rectangle>(level, "rectLeftPopUp");
            // Closed, the book lies off the left edge with only its last 50 pixels on screen: its
            // right edge is camera X + 50.
            Assert.Equal(Camera2d._pos.X + 50, book.Right);

            // Clicking at screen X 25, within that visible strip at the book's height, opens it.
            foreach (object step in run.Click(new Point(25, OnScreen(book).Y))) yield return step;
            yield return (Func<bool>)(() => level.readyToClose);
            // Opened, it has slid in to start at the camera's X.
            Assert.Equal((int)Camera2d._pos.X, Field<Rectangle>(level, "rectLeftPopUp").X);

            foreach (object step in ClickWorld(run, level, "rectLeftPopUpNext")) yield return step;
            Assert.Equal(1, level.messagePosition);
            foreach (object step in ClickWorld(run, level, "rectLeftPopUpPrevious")) yield return step;
            Assert.Equal(0, level.messagePosition);
            // Previous on page 0 leaves it at 0.
            foreach (object step in ClickWorld(run, level, "rectLeftPopUpPrevious")) yield return step;
            Assert.Equal(0, level.messagePosition);

            foreach (object step in ClickWorld(run, level, "rectLeftPopUp")) yield return step;
            // Clicking the book again slides it back; readyToOpen marks it closed.
            yield return (Func<bool>)(() => Level1.readyToOpen);
            Assert.Equal(Camera2d._pos.X + 50, Field<Rectangle>(level, "rectLeftPopUp").Right);
        }

        [Fact]
        public void EachQuizBookOpensOnceAndARightAnswerAddsTwoKnowledge()
        {
            Play(QuizBooks);
        }

        static IEnumerable QuizBooks(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            level.defenseStarted = true;
            // Each book is reached by moving the camera so its rectangle is on screen.
            foreach (object step in Quiz<MountRushmoreQuizScreenLevel1>(run, level, "rectMountRushmore", new Vector2(700, 1))) yield return step;
            foreach (object step in Quiz<NiagaraScreenLevel1>(run, level, "rectNiagara", new Vector2(720, 1))) yield return step;
            foreach (object step in Quiz<MayanScreenLevel1>(run, level, "rectMayan", new Vector2(720, 521))) yield return step;
            // Sixteen is the knowledge after the three +2 gains checked inside Quiz.
            Assert.Equal(16, Level1.knowledge);
        }

        /// <summary>
        /// Opens a book's quiz, reads the facts (a press released off Next turns no page), gives
        /// the right answer and closes it with OK; then the book no longer opens.
        /// </summary>
        static IEnumerable Quiz<T>(GameRun run, Level1 level, string book, Vector2 camera) where T : GameScreen
        {
            // Setting the camera directly moves where OnScreen clicks, so it waits a little for
            // the level to draw there.
            Camera2d._pos = camera;
            yield return 2;
            int knowledge = Level1.knowledge;
            foreach (object step in ClickWorld(run, level, book)) yield return step;
            T quiz = run.Top<T>();
            Assert.NotNull(quiz);
            // The quiz covers the level, which stops being active until the quiz is closed.
            Assert.False(level.IsActive);
            yield return 30;
            // A press on Next released at (5, 715) turns no page, so QuestionState stays 0.
            foreach (object step in run.PressAndSlideOff(Field<Rectangle>(quiz, "rectNext").Center, new Point(5, 715))) yield return step;
            Assert.Equal(0, Field<int>(quiz, "QuestionState"));

            foreach (object step in run.Click(Field<Rectangle>(quiz, "rectNext").Center)) yield return step;
            // questionAnswer runs from 1 to 4 and names rectA to rectD: 3 gives "rectC".
            string answer = "rect" + "ABCD"[Field<int>(quiz, "questionAnswer") - 1];
            foreach (object step in run.Click(Field<Rectangle>(quiz, answer).Center)) yield return step;
            Assert.Equal(knowledge + 2, Level1.knowledge);
            foreach (object step in run.Click(Field<Rectangle>(quiz, "rectOk").Center)) yield return step;
            Assert.Null(run.Top<T>());
            Assert.True(level.IsActive);

            // The same book clicked again opens no quiz.
            foreach (object step in ClickWorld(run, level, book)) yield return step;
            Assert.Null(run.Top<T>());
        }

        [Fact]
        public void DefenceStartsAfterFiftySecondsOfIdleMillThenWavesHurtTheGate()
        {
            Play(Defence);
        }

        static IEnumerable Defence(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            // Runs at speed 10 until the defence dialog opens, then at 1 so the time read is
            // close.
            run.Speed = 10;
            yield return (Func<bool>)(() => run.Top<DialogScreenLevel1>() != null);
            run.Speed = 1;
            yield return 1;
            // The dialog opens between 50 and 52 seconds of game time, along with 6 messages, no
            // quiz book enabled and the level inactive.
            Assert.InRange(Field<TimeSpan>(level, "currentTotalGameTime").TotalSeconds, 50, 52);
            Assert.True(level.defenseStarted);
            Assert.Equal(6, Field<List<Microsoft.Xna.Framework.Graphics.Texture2D>>(level, "messages").Count);
            Assert.False(Field<bool>(level, "mountRushmoreEnabled") || Field<bool>(level, "niagaraEnabled") || Field<bool>(level, "mayanEnabled"));
            Assert.False(level.IsActive);
            yield return 30;
            foreach (object step in run.Click(Field<Rectangle>(run.Top<DialogScreenLevel1>(), "rectOk").Center)) yield return step;
            Assert.Null(run.Top<DialogScreenLevel1>());

            // Plenty of sacks keeps the level running through the waves.
            SetField(level, "sacks", 50);
            run.Speed = 20;
            yield return (Func<bool>)(() => Field<List<Worker>>(level, "workers").Count == 1);
            Assert.Equal(1, level.waveCounter);
            // Setting wavesTime to 15 minutes skips ahead to wave 15, whose enemies are then
            // counted.
            SetField(level, "wavesTime", TimeSpan.FromMinutes(15));
            yield return (Func<bool>)(() => Field<List<Boss>>(level, "bosses").Count == 1 && Field<List<Dogroid>>(level, "dogroids").Count == 1);
            Assert.Equal(15, level.waveCounter);
            Assert.Equal(3, Field<List<Hammersmith>>(level, "hammersmiths").Count);
            Assert.Single(Field<List<SDUX4>>(level, "sdux4s"));
            Gate gate = Field<Gate>(level, "gate");
            // The enemies reach the gate and take away some of its health.
            yield return (Func<bool>)(() => gate.Health < gate.MaxHealth);
        }

        [Fact]
        public void PauseButtonFreezesTheLevelUnderThePauseScreenUntilResume()
        {
            Play(Pause);
        }

        static IEnumerable Pause(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            foreach (object step in ClickWorld(run, level, "rectPause")) yield return step;
            LevelPauseScreen pause = run.Top<LevelPauseScreen>();
            Assert.NotNull(pause);
            TimeSpan time = Field<TimeSpan>(level, "currentTotalGameTime");
            yield return 30;
            // Under the pause screen the level's game time does not advance.
            Assert.Equal(time, Field<TimeSpan>(level, "currentTotalGameTime"));

            foreach (object step in run.Click(Field<Rectangle>(pause, "rectResume").Center)) yield return step;
            Assert.Null(run.Top<LevelPauseScreen>());
            Assert.True(level.IsActive);
            yield return 5;
            // After Resume the level is active and its time moves on again.
            Assert.True(Field<TimeSpan>(level, "currentTotalGameTime") > time);
        }

        /// <summary>
        /// Waits for the game-over pop-up and clicks its OK, which returns to the menu.
        /// </summary>
        static IEnumerable GameOverToMenu(GameRun run)
        {
            yield return (Func<bool>)(() => run.Top<GameOverScreenLevel1>() != null);
            yield return 30;
            foreach (object step in run.Click(Field<Rectangle>(run.Top<GameOverScreenLevel1>(), "rectOk").Center)) yield return step;
            yield return MenuTests.MenuShown(run);
            // Back at the menu only one screen remains.
            Assert.Single(run.Screens.GetScreens());
        }

        [Fact]
        public void GameIsOverWhenTheSacksRunOutTheGateFallsOrTheLastWaveEndsShortOfSacks()
        {
            Play(GameOver);
        }

        static IEnumerable GameOver(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            level.defenseStarted = true;
            // With no sacks and the defence started, no game over shows in the first 59 seconds;
            // it comes after.
            SetField(level, "sacks", 0);
            run.Speed = 10;
            yield return (Func<bool>)(() => Field<TimeSpan>(level, "currentTotalGameTime").TotalSeconds > 59);
            Assert.Null(run.Top<GameOverScreenLevel1>());
            run.Speed = 1;
            foreach (object step in GameOverToMenu(run)) yield return step;

            foreach (object step in EnterLevel1(run)) yield return step;
            level = run.Top<Level1>();
            level.defenseStarted = true;
            // A gate at 0 health ends the game.
            Field<Gate>(level, "gate").Health = 0;
            foreach (object step in GameOverToMenu(run)) yield return step;

            foreach (object step in EnterLevel1(run)) yield return step;
            level = run.Top<Level1>();
            level.defenseStarted = true;
            // Four sacks when the last wave ends also end in game over.
            SetField(level, "sacks", 4);
            foreach (object step in ClearLastWave(level)) yield return step;
            foreach (object step in GameOverToMenu(run)) yield return step;
        }

        /// <summary>
        /// Brings the level to wave 15 with every enemy of it spawned and gone.
        /// </summary>
        static IEnumerable ClearLastWave(Level1 level)
        {
            SetField(level, "wavesTime", TimeSpan.FromMinutes(15));
            yield return 2;
            Assert.Equal(15, level.waveCounter);
            // waves[14] is the fifteenth wave; setting orderCounter to its order count marks every
            // spawn of it as done.
            Wave last = Field<List<Wave>>(level, "waves")[14];
            last.orderCounter = last.order.Count;
        }

        [Fact]
        public void VictoryWithFiveSacksWritesLevelsAndAwardsGatekeeperThenReturnsToTheMenu()
        {
            // levels.txt is deleted and the achievements reset to 11 zeros before the game starts,
            // so the files checked afterwards are the ones this run writes.
            string levels = System.Windows.Forms.Application.StartupPath + "\\levels.txt";
            System.IO.File.Delete(levels);
            System.IO.File.WriteAllLines(AchievementsFile, Enumerable.Repeat("0", 11));
            Play(Victory);
            Assert.Equal(new[] { "11" }, System.IO.File.ReadAllLines(levels));
        }

        static IEnumerable Victory(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            level.defenseStarted = true;
            SetField(level, "sacks", 6);
            foreach (object step in ClearLastWave(level)) yield return step;
            yield return (Func<bool>)(() => run.Top<VictoryScreenLevel1>() != null);
            // Victory awards GateKeeper and adds exactly one achievement banner to the level.
            Assert.Equal(1, BackgroundScreen.achievementGateKeeper);
            Assert.Single(Field<List<Achievement>>(level, "achievements"));
            yield return 30;
            foreach (object step in run.Click(Field<Rectangle>(run.Top<VictoryScreenLevel1>(), "rectOk").Center)) yield return step;
            yield return MenuTests.MenuShown(run);
        }

        [Fact]
        public void AchievementEarnedInPlayShowsItsBannerAndIsSavedByExit()
        {
            System.IO.File.WriteAllLines(AchievementsFile, Enumerable.Repeat("0", 11));
            Play(Achievements);
            // The third line of the achievements file is the one the run sets to 1.
            Assert.Equal("1", System.IO.File.ReadAllLines(AchievementsFile)[2]);
        }

        static IEnumerable Achievements(GameRun run)
        {
            foreach (object step in EnterLevel1(run)) yield return step;
            Level1 level = run.Top<Level1>();
            level.defenseStarted = true;
            // Setting Alfalfa to 500 earns GreenGreenEverywhere within two steps and shows its
            // banner.
            Level1.Alfalfa = 500;
            yield return 2;
            Assert.Equal(1, BackgroundScreen.achievementGreenGreenEverywhere);
            Assert.Single(Field<List<Achievement>>(level, "achievements"));

            foreach (object step in ClickWorld(run, level, "rectPause")) yield return step;
            foreach (object step in run.Click(Field<Rectangle>(run.Top<LevelPauseScreen>(), "rectMainMenu").Center)) yield return step;
            yield return MenuTests.MenuShown(run);
            // The achievement stays set after the level is left through the pause screen's main
            // menu.
            Assert.Equal(1, BackgroundScreen.achievementGreenGreenEverywhere);
            foreach (object step in run.Click(MenuTests.Centre(run.Top<BackgroundScreen>(), "rectExit"))) yield return step;
            // Exit on the menu should end the game; the failure after this wait is reached only if
            // it still runs.
            yield return 60;
            Assert.Fail("the game is still running after Exit");
        }
    }
}
