/*
 * Checks screens laid over others, using MenuShown and Centre from MenuTests together with
 * GameRun's pointer and keyboard steps. Each scenario first waits for the menu and then feeds the
 * steps of run.Move, run.Click, run.PressAndSlideOff or run.Press through its own yields. Top<T>
 * finds a screen of a type, while the last entry of GetScreens is the one laid over the rest.
 * Closing a screen starts a fade, so a Gone condition is yielded before anything that needs it off
 * the stack.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static ZenneNo.Tests.GameRun;
using static ZenneNo.Tests.MenuTests;

namespace ZenneNo.Tests
{
    /// <summary>
    /// The screens laid over others: Options, Encyclopedia and Achievements from the main menu's
    /// buttons, and the pause screen over Level1.
    /// </summary>
    public class OverlayTests
    {
        /// <summary>
        /// The badges in the order of their counters in achievements.txt, which is also the order
        /// of their tooltip numbers.
        /// </summary>
        static readonly string[] Badges =
        {
            "Grower", "Defender", "Greengreeneverywhere", "Popcorn", "Wheatness",
            "Partytime", "Scrapiron", "Explorer", "Gatekeeper", "Madeit",
        };

        static Func<bool> Gone<T>(GameRun run) where T : GameScreen
        {
            // Holds once no screen of type T is left on the stack, which is after a closed
            // screen's fade has finished.
            return () => run.Top<T>() == null;
        }

        [Fact]
        public void OptionsButtonOpensOptionsOverTheMenuUntilOk()
        {
            // The button name builds the field names read below: rect plus the name, img plus the
            // name, and the same with Hover appended.
            Play(run => PopUpOverMenu<OptionsScreen>(run, "Options"));
        }

        [Fact]
        public void EncyclopediaButtonOpensTheEncyclopediaOverTheMenuUntilOk()
        {
            Play(run => PopUpOverMenu<EncyclopediaScreen>(run, "Encyclopedia"));
        }

        /// <summary>
        /// The button shows its hover image under the pointer, opens nothing for a press released
        /// off it and opens its pop-up on a click; while the pop-up covers the menu the button
        /// opens nothing more; OK fades the pop-up off, and then the button works again.
        /// </summary>
        static IEnumerable PopUpOverMenu<T>(GameRun run, string button) where T : GameScreen
        {
            yield return MenuShown(run);
            BackgroundScreen menu = run.Top<BackgroundScreen>();
            foreach (object step in run.Move(Centre(menu, "rect" + button)))
                yield return step;
            // Hover shows as the button's texture field holding the very same object as its Hover
            // texture.
            Assert.Same(Field<Texture2D>(menu, "img" + button + "Hover"), Field<Texture2D>(menu, "img" + button));
            // A press on the button that is released at (5, 5) must open nothing.
            foreach (object step in run.PressAndSlideOff(Centre(menu, "rect" + button), new Point(5, 5)))
                yield return step;
            Assert.Null(run.Top<T>());

            foreach (object step in run.Click(Centre(menu, "rect" + button)))
                yield return step;
            T popUp = run.Top<T>();
            Assert.NotNull(popUp);
            // The new pop-up is the last screen, above the menu.
            Assert.Same(popUp, run.Screens.GetScreens().Last());

            foreach (object step in run.Click(Centre(menu, "rect" + button)))
                yield return step;
            Assert.Single(run.Screens.GetScreens().OfType<T>());

            foreach (object step in run.Click(Centre(popUp, "rectOk")))
                yield return step;
            // After OK, Top still finds this same pop-up while it fades, so the Gone wait is
            // needed before the menu's button can be clicked again.
            Assert.Same(popUp, run.Top<T>());
            yield return Gone<T>(run);

            foreach (object step in run.Click(Centre(menu, "rect" + button)))
                yield return step;
            Assert.NotNull(run.Top<T>());
            // A fresh instance is opened each time, not the closed one reused.
            Assert.NotSame(popUp, run.Top<T>());
        }

        [Fact]
        public void AchievementsButtonShowsTheBadgesFromTheFileAndTheirTooltips()
        {
            // A mix of earned and unearned badges, plus 7 for the eleventh counter, so both
            // texture choices are checked.
            File.WriteAllLines(AchievementsFile, new[] { "1", "0", "0", "1", "1", "0", "1", "0", "0", "1", "7" });
            BackgroundScreen.fileRead = false;
            Play(Achievements);
        }

        static IEnumerable Achievements(GameRun run)
        {
            yield return MenuShown(run);
            foreach (object step in run.Click(Centre(run.Top<BackgroundScreen>(), "rectAchievements")))
                yield return step;
            AchievementsScreen screen = run.Top<AchievementsScreen>();
            Assert.NotNull(screen);

            string[] earned = File.ReadAllLines(AchievementsFile);
            for (int i = 0; i < Badges.Length; i++)
            {
                // Line i of the file picks the texture: "1" expects the plain name, and anything
                // else the Gray variant; for example, Defender's "0" expects
                // achievementDefenderGray.
                string gray = earned[i] == "1" ? "" : "Gray";
                Assert.Equal("Achievements/achievement" + Badges[i] + gray, Field<Texture2D>(screen, "imgAchievement" + Badges[i]).Name);

                foreach (object step in run.Move(Centre(screen, "rectAchievement" + Badges[i])))
                    yield return step;
                // Tooltip numbers start at 1, so hovering Grower, the first badge, must give 1 and
                // Madeit must give 10.
                Assert.Equal(i + 1, Field<int>(screen, "tooltip"));
            }

            foreach (object step in run.Click(Centre(screen, "rectOk")))
                yield return step;
            yield return Gone<AchievementsScreen>(run);
        }

        [Fact]
        public void PauseOverLevel1ResumesOnResumeOrEscapeShowsAchievementsAndGoesToTheMenu()
        {
            Play(Pause);
        }

        static IEnumerable Pause(GameRun run)
        {
            yield return MenuShown(run);
            // Level1 is loaded straight from the menu through LoadingScreen.Load, skipping the map
            // chooser.
            LoadingScreen.Load(run.Screens, true, PlayerIndex.One, new Level1());
            yield return (Func<bool>)(() => run.Top<Level1>() != null && run.Top<Level1>().ScreenState == ScreenState.Active);

            foreach (object step in run.Press(Keys.Escape))
                yield return step;
            Assert.NotNull(run.Top<LevelPauseScreen>());
            // A press on Achievements that is released at (900, 600) must open nothing and leave
            // the pause screen last.
            foreach (object step in run.PressAndSlideOff(Centre(run.Top<LevelPauseScreen>(), "rectAchievements"), new Point(900, 600)))
                yield return step;
            Assert.IsType<LevelPauseScreen>(run.Screens.GetScreens().Last());
            foreach (object step in run.Click(Centre(run.Top<LevelPauseScreen>(), "rectResume")))
                yield return step;
            // Resume removes the pause screen with no wait.
            Assert.Null(run.Top<LevelPauseScreen>());

            foreach (object step in run.Press(Keys.Escape))
                yield return step;
            Assert.NotNull(run.Top<LevelPauseScreen>());
            // A second Escape while paused closes the pause screen, just as Resume does.
            foreach (object step in run.Press(Keys.Escape))
                yield return step;
            Assert.Null(run.Top<LevelPauseScreen>());

            foreach (object step in run.Press(Keys.Escape))
                yield return step;
            // Kept so that, after Achievements closes, the check can show the same pause screen is
            // back on top.
            LevelPauseScreen pause = run.Top<LevelPauseScreen>();
            foreach (object step in run.Click(Centre(pause, "rectAchievements")))
                yield return step;
            Assert.IsType<AchievementsScreen>(run.Screens.GetScreens().Last());
            foreach (object step in run.Click(Centre(run.Top<AchievementsScreen>(), "rectOk")))
                yield return step;
            yield return Gone<AchievementsScreen>(run);
            Assert.Same(pause, run.Screens.GetScreens().Last());

            // Main Menu leads back to a menu that is the only screen, with Level1 and the pause
            // screen removed.
            foreach (object step in run.Click(Centre(pause, "rectMainMenu")))
                yield return step;
            yield return MenuShown(run);
            Assert.Single(run.Screens.GetScreens());
        }
    }
}
