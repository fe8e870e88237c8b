/*
 * Drives the game from launch through its start menu, each fact handing an iterator scenario to
 * Play. Between yields, the scenario asserts on the screen stack, on media state and on
 * BackgroundScreen's static counters. Private fields are read by name through Field, so renaming
 * one in a screen class breaks these tests only at run time. Because the counters and fileRead are
 * static, they persist across runs in the process, so the file tests rewrite AchievementsFile and
 * clear fileRead first.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static ZenneNo.Tests.GameRun;

namespace ZenneNo.Tests
{
    /// <summary>
    /// The start: intro, then the main menu with its achievements file, Exit and Start Game.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// Expected lines of AchievementsFile after Exit, which sets the eleven counters to 1
        /// through 11 so that any swapped pair shows up as a mismatch.
        /// </summary>
        static readonly string[] Counted = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11" };

        /// <summary>
        /// Reads the ten achievement counters and scrapIronCounter in the order of the file's
        /// lines, for comparison with Counted or with zeros.
        /// </summary>
        static int[] Counters()
        {
            return new[]
            {
                BackgroundScreen.achievementGrower, BackgroundScreen.achievementDefender,
                BackgroundScreen.achievementGreenGreenEverywhere, BackgroundScreen.achievementPopcorn,
                BackgroundScreen.achievementWheatness, BackgroundScreen.achievementPartyTime,
                BackgroundScreen.achievementScrapIron, BackgroundScreen.achievementExplorer,
                BackgroundScreen.achievementGateKeeper, BackgroundScreen.achievementMadeIt,
                BackgroundScreen.scrapIronCounter,
            };
        }

        internal static Func<bool> MenuShown(GameRun run)
        {
            // The null check comes first so ScreenState is never read from a missing menu.
            return () => run.Top<BackgroundScreen>() != null && run.Top<BackgroundScreen>().ScreenState == ScreenState.Active;
        }

        internal static Point Centre(object screen, string rectangle)
        {
            // The named field must be a Rectangle on that screen; its centre is the point the
            // scenarios move to or click.
            return Field<Rectangle>(screen, rectangle).Center;
        }

        [Fact]
        public void StartPlaysTheIntroToItsEndThenOneMenuWithMusic()
        {
            Play(Start);
        }

        static IEnumerable Start(GameRun run)
        {
            Assert.Equal("ZenneNo", run.GameUnderTest.Window.Title);
            Assert.Equal(new Point(1280, 720), run.GameUnderTest.Window.ClientBounds.Size);
            // Captured now so the video's state can still be checked after the intro has left the
            // stack.
            VideoPlayer player = Field<VideoPlayer>(run.Top<IntroScreen>(), "videoPlayer");
            yield return 60;
            Assert.Equal(MediaState.Playing, player.State);
            Assert.Null(run.Top<BackgroundScreen>());

            // The clip's end starts one move to the menu, which waits out the intro's fade.
            yield return (Func<bool>)(() => run.Top<LoadingScreen>() != null);
            // Kept so the next check can show the same loading screen is still on top, meaning the
            // clip's end started only one move.
            LoadingScreen loading = run.Top<LoadingScreen>();
            yield return 10;
            Assert.Same(loading, run.Top<LoadingScreen>());

            yield return MenuShown(run);
            // Once the menu is Active, the video has stopped, the intro and loading screens are
            // gone, and the menu music is playing.
            Assert.Equal(MediaState.Stopped, player.State);
            Assert.Single(run.Screens.GetScreens());
            Assert.Equal(MediaState.Playing, MediaPlayer.State);

            BackgroundScreen menu = run.Top<BackgroundScreen>();
            // Copied before the wait so the checks after it can show the logo moving and the
            // rotation angle growing.
            Vector2 logo = Field<Vector2>(menu, "vectSaveTheWorldLogo");
            float angle = Field<float>(menu, "RotationAngle");
            yield return 30;
            Assert.NotEqual(logo.Y, Field<Vector2>(menu, "vectSaveTheWorldLogo").Y);
            Assert.True(Field<float>(menu, "RotationAngle") > angle);
        }

        [Fact]
        public void FirstMenuWritesElevenZerosAndALaterStartReadsTheCountersInOrder()
        {
            // With no file and fileRead cleared, the menu must create the file itself.
            File.Delete(AchievementsFile);
            BackgroundScreen.fileRead = false;
            Play(FirstMenu);
        }

        static IEnumerable FirstMenu(GameRun run)
        {
            yield return MenuShown(run);
            Assert.Equal(Enumerable.Repeat("0", 11), File.ReadAllLines(AchievementsFile));
            Assert.Equal(new int[11], Counters());

            // Rewriting the file and clearing fileRead again makes the running menu reread it, so
            // after two yields the counters must hold 1 to 11 in order.
            File.WriteAllLines(AchievementsFile, Counted);
            BackgroundScreen.fileRead = false;
            yield return 2;
            Assert.Equal(Counted, Counters().Select(c => c.ToString()));
        }

        [Fact]
        public void ExitWritesTheCountersInOrderThenCloses()
        {
            // Starting from eleven zeros means the check after Play can only pass if Exit wrote
            // the counters.
            File.WriteAllLines(AchievementsFile, Enumerable.Repeat("0", 11));
            BackgroundScreen.fileRead = false;
            Play(Exit);
            Assert.Equal(Counted, File.ReadAllLines(AchievementsFile));
        }

        static IEnumerable Exit(GameRun run)
        {
            yield return MenuShown(run);
            // Each counter gets a distinct value so the written order can be checked line by line.
            BackgroundScreen.achievementGrower = 1;
            BackgroundScreen.achievementDefender = 2;
            BackgroundScreen.achievementGreenGreenEverywhere = 3;
            BackgroundScreen.achievementPopcorn = 4;
            BackgroundScreen.achievementWheatness = 5;
            BackgroundScreen.achievementPartyTime = 6;
            BackgroundScreen.achievementScrapIron = 7;
            BackgroundScreen.achievementExplorer = 8;
            BackgroundScreen.achievementGateKeeper = 9;
            BackgroundScreen.achievementMadeIt = 10;
            BackgroundScreen.scrapIronCounter = 11;
            foreach (object step in run.Click(Centre(run.Top<BackgroundScreen>(), "rectExit")))
                yield return step;
            // Exit should have ended the game before this wait finishes, so reaching Assert.Fail
            // means it did not.
            yield return 60;
            Assert.Fail("the game is still running after Exit");
        }

        [Fact]
        public void StartGameStopsTheMusicAndOpensTheMap()
        {
            Play(StartGame);
        }

        static IEnumerable StartGame(GameRun run)
        {
            yield return MenuShown(run);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            foreach (object step in run.Click(Centre(run.Top<BackgroundScreen>(), "rectStartGame")))
                yield return step;
            // Right after the click, a LoadingScreen is on top and the menu music has stopped
            // playing.
            Assert.NotNull(run.Top<LoadingScreen>());
            Assert.NotEqual(MediaState.Playing, MediaPlayer.State);

            yield return (Func<bool>)(() => run.Top<LevelMapChooserScreen>() != null && run.Top<LevelMapChooserScreen>().ScreenState == ScreenState.Active);
            Assert.Single(run.Screens.GetScreens());
            // The song now playing must be the chooser's own mainMenuSound, not the menu's.
            Assert.Same(Field<Song>(run.Top<LevelMapChooserScreen>(), "mainMenuSound"), MediaPlayer.Queue.ActiveSong);
            yield return 10;
        }
    }
}
