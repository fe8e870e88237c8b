/*
 * Walks from the start screen to the world map and on to the delivery bonus level, clicking as a
 * player would and checking which screens the run holds. Progress is kept in levels.txt beside the
 * executable. Each test deletes or writes that file before Play, so the map starts either locked
 * with "0" or unlocked with "11". ToTheMap and ToTheDelivery chain the clicks a test needs first,
 * and Shown turns a screen being on top and active into a condition the run waits for. The
 * delivery scenarios move the tractor and set static flags directly, reaching a hit or the road's
 * end without driving there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static ZenneNo.Tests.GameRun;

namespace ZenneNo.Tests
{
    /// <summary>
    /// The world map that Start Game opens, and the delivery bonus level that Level1's victory
    /// unlocks on it.
    /// </summary>
    public class MapAndDeliveryTests
    {
        /// <summary>
        /// The path is the executable's folder joined to levels.txt; the tests delete or write the
        /// file around each Play.
        /// </summary>
        static readonly string LevelsFile = Application.StartupPath + "\\levels.txt";

        static Func<bool> Shown<T>(GameRun run) where T : GameScreen
        {
            // A screen of type T must be found and its state must be Active; one that is present
            // but not yet Active does not pass.
            return () => run.Top<T>() != null && run.Top<T>().ScreenState == ScreenState.Active;
        }

        /// <summary>
        /// From the start to the map, and from the map's bonus marker to the delivery level past
        /// its welcome pop-up.
        /// </summary>
        static IEnumerable ToTheMap(GameRun run)
        {
            yield return Shown<BackgroundScreen>(run);
            foreach (object step in run.Click(Field<Rectangle>(run.Top<BackgroundScreen>(), "rectStartGame").Center))
                yield return step;
            yield return Shown<LevelMapChooserScreen>(run);
        }

        static IEnumerable ToTheDelivery(GameRun run)
        {
            foreach (object step in ToTheMap(run))
                yield return step;
            foreach (object step in run.Click(Field<Rectangle>(run.Top<LevelMapChooserScreen>(), "rectBonus").Center))
                yield return step;
            yield return Shown<DeliverWelcomeScreenLevel1>(run);
            // The welcome pop-up must be dismissed with its Ok before the delivery level itself
            // counts as shown.
            foreach (object step in run.Click(Field<Rectangle>(run.Top<DeliverWelcomeScreenLevel1>(), "rectOk").Center))
                yield return step;
            yield return Shown<Level1Delivery>(run);
        }

        [Fact]
        public void MapHighlightsNorthAmericaKeepsTheBonusLockedGoesBackAndOpensLevel1AfterItsIntro()
        {
            // Deleted first, so the "0" read below is what reaching the map wrote.
            File.Delete(LevelsFile);
            Play(Map);
        }

        static IEnumerable Map(GameRun run)
        {
            foreach (object step in ToTheMap(run))
                yield return step;
            LevelMapChooserScreen map = run.Top<LevelMapChooserScreen>();
            Assert.Equal(new[] { "0" }, File.ReadAllLines(LevelsFile));

            // Hovering over North America swaps in the hover pictures for it, Alaska and Greenland
            // at once.
            foreach (object step in run.Move(Field<Rectangle>(map, "rectNorthAmerica").Center))
                yield return step;
            Assert.Same(Field<object>(map, "imgNorthAmericaHover"), Field<object>(map, "imgNorthAmerica"));
            Assert.Same(Field<object>(map, "imgAlaskaHover"), Field<object>(map, "imgAlaska"));
            Assert.Same(Field<object>(map, "imgGreenlandHover"), Field<object>(map, "imgGreenland"));
            // Pressing on North America and releasing at (5, 715) opens nothing, and the map stays
            // the only screen.
            foreach (object step in run.PressAndSlideOff(Field<Rectangle>(map, "rectNorthAmerica").Center, new Point(5, 715)))
                yield return step;
            Assert.Same(map, run.Screens.GetScreens().Single());

            // With progress "0" the bonus is locked: 20 steps after the click, the map is still
            // the only screen.
            foreach (object step in run.Click(Field<Rectangle>(map, "rectBonus").Center))
                yield return step;
            yield return 20;
            Assert.Same(map, run.Screens.GetScreens().Single());

            // Back leaves the map. Walking to the map again and clicking North America opens the
            // intro, then Level1, which ends as the run's only screen.
            foreach (object step in run.Click(Field<Rectangle>(map, "rectBack").Center))
                yield return step;
            foreach (object step in ToTheMap(run))
                yield return step;
            foreach (object step in run.Click(Field<Rectangle>(run.Top<LevelMapChooserScreen>(), "rectNorthAmerica").Center))
                yield return step;
            yield return Shown<Level1IntroScreen>(run);
            yield return Shown<Level1>(run);
            Assert.Single(run.Screens.GetScreens());
        }

        [Fact]
        public void Level1sVictoryUnlocksTheBonusMarkerWhichOpensTheDelivery()
        {
            File.Delete(LevelsFile);
            Play(Bonus);
        }

        static IEnumerable Bonus(GameRun run)
        {
            yield return Shown<BackgroundScreen>(run);
            // Level1 puts its victory pop-up over the level once the last wave is beaten.
            run.Screens.AddScreen(new VictoryScreenLevel1(), PlayerIndex.One);
            yield return Shown<VictoryScreenLevel1>(run);
            foreach (object step in run.Click(Field<Rectangle>(run.Top<VictoryScreenLevel1>(), "rectOk").Center))
                yield return step;
            // Ok on the victory pop-up writes "11" to levels.txt, and the bonus marker then opens
            // the delivery.
            Assert.Equal(new[] { "11" }, File.ReadAllLines(LevelsFile));

            foreach (object step in ToTheMap(run))
                yield return step;
            foreach (object step in run.Click(Field<Rectangle>(run.Top<LevelMapChooserScreen>(), "rectBonus").Center))
                yield return step;
            yield return Shown<Level1Delivery>(run);
        }

        [Fact]
        public void DeliveryWelcomesOnceDrivesScrollsPausesAndOffersRetryAfterAHit()
        {
            File.WriteAllLines(LevelsFile, new[] { "11" });
            Play(Delivery);
        }

        static IEnumerable Delivery(GameRun run)
        {
            foreach (object step in ToTheDelivery(run))
                yield return step;
            Level1Delivery delivery = run.Top<Level1Delivery>();
            Animation tractor = Field<Animation>(delivery, "tractorAnimation");
            Camera2d cam = Field<Camera2d>(delivery, "cam");
            // After 10 steps the welcome pop-up is gone and does not return on its own.
            yield return 10;
            Assert.Null(run.Top<DeliverWelcomeScreenLevel1>());

            // The first cannon waits its 6 s, fires, and once its shell has landed waits again.
            EnemyBonus_1 cannon = Field<List<EnemyBonus_1>>(delivery, "enemies")[0];
            // Played faster until the cannon fires and its shell lands. Then its frame and timer
            // must stay unchanged over 60 steps.
            run.Speed = 5;
            yield return (Func<bool>)(() => cannon.missileEnabled);
            yield return (Func<bool>)(() => !cannon.missileEnabled);
            run.Speed = 1;
            (int, int) still = (cannon.EnemyAnimation.currentFrame, cannon.EnemyAnimation.elapsedTime);
            yield return 60;
            Assert.Equal(still, (cannon.EnemyAnimation.currentFrame, cannon.EnemyAnimation.elapsedTime));

            // A click on the road at (60, 620) sets the tractor moving right.
            foreach (object step in run.Click(new Point(60, 620)))
                yield return step;
            float x = tractor.Position.X;
            yield return 10;
            Assert.True(tractor.Position.X > x);

            // The right arrow scrolls the camera in x. Moving the mouse to the bottom edge and
            // back scrolls it in y.
            foreach (object step in run.Key(Keys.Right, 3))
                yield return step;
            Assert.True(cam.Pos.X > 0);
            foreach (object step in run.Move(new Point(640, 719)))
                yield return step;
            foreach (object step in run.Move(new Point(640, 360)))
                yield return step;
            Assert.True(cam.Pos.Y > 0);

            // rectPause is in world terms, so the camera position is subtracted to click it on
            // screen. Escape then closes the pause menu, opens it again, and a third Escape closes
            // it.
            foreach (object step in run.Click(Field<Rectangle>(delivery, "rectPause").Center - cam.Pos.ToPoint()))
                yield return step;
            Assert.NotNull(run.Top<LevelPauseScreen>());
            foreach (object step in run.Key(Keys.Escape, 3))
                yield return step;
            Assert.Null(run.Top<LevelPauseScreen>());
            foreach (object step in run.Key(Keys.Escape, 3))
                yield return step;
            Assert.NotNull(run.Top<LevelPauseScreen>());
            foreach (object step in run.Key(Keys.Escape, 3))
                yield return step;

            // Drives to 935 on the road and is put there, above the cannon at 910 that fires
            // upward.
            foreach (object step in run.Click(new Point(935, 620) - cam.Pos.ToPoint()))
                yield return step;
            // Set at 905, the tractor is hit and the retry menu appears.
            tractor.Position.X = 905;
            yield return Shown<Level1DeliveryRetryMenuScreen>(run);
            // Sliding off Main Menu starts no loading. Retry builds a new delivery that opens with
            // its welcome again.
            foreach (object step in run.PressAndSlideOff(Field<Rectangle>(run.Top<Level1DeliveryRetryMenuScreen>(), "rectMainMenu").Center, new Point(5, 5)))
                yield return step;
            Assert.Null(run.Top<LoadingScreen>());
            foreach (object step in run.Click(Field<Rectangle>(run.Top<Level1DeliveryRetryMenuScreen>(), "rectRetry").Center))
                yield return step;
            yield return Shown<DeliverWelcomeScreenLevel1>(run);
            Assert.NotSame(delivery, run.Top<Level1Delivery>());

            foreach (object step in run.Click(Field<Rectangle>(run.Top<DeliverWelcomeScreenLevel1>(), "rectOk").Center))
                yield return step;
            // Setting the static hit flag directly brings the retry menu back, and Main Menu then
            // returns to the start screen.
            Level1Delivery.collidedWithTractor = true;
            yield return Shown<Level1DeliveryRetryMenuScreen>(run);
            foreach (object step in run.Click(Field<Rectangle>(run.Top<Level1DeliveryRetryMenuScreen>(), "rectMainMenu").Center))
                yield return step;
            yield return Shown<BackgroundScreen>(run);
        }

        [Fact]
        public void ReachingTheRightEndShowsOneCongratulationsSetsMadeItAndOkReturnsToTheMenu()
        {
            // Progress "11" unlocks the bonus, and eleven zeros reset the achievements so the one
            // set below is seen to change.
            File.WriteAllLines(LevelsFile, new[] { "11" });
            File.WriteAllLines(AchievementsFile, Enumerable.Repeat("0", 11));
            Play(Delivered);
        }

        static IEnumerable Delivered(GameRun run)
        {
            foreach (object step in ToTheDelivery(run))
                yield return step;
            // Moved to 1990 without driving, the tractor brings up one congratulations screen. It
            // is still alone after 30 steps, and achievementMadeIt becomes 1.
            Field<Animation>(run.Top<Level1Delivery>(), "tractorAnimation").Position.X = 1990;
            yield return Shown<Level1DeliveryCongradulationsScreen>(run);
            yield return 30;
            Assert.Single(run.Screens.GetScreens().OfType<Level1DeliveryCongradulationsScreen>());
            Assert.Equal(1, BackgroundScreen.achievementMadeIt);

            // Ok returns to the start screen, which is left as the run's only screen.
            foreach (object step in run.Click(Field<Rectangle>(run.Top<Level1DeliveryCongradulationsScreen>(), "rectOk").Center))
                yield return step;
            yield return Shown<BackgroundScreen>(run);
            Assert.Single(run.Screens.GetScreens());
        }
    }
}
