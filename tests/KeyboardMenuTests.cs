/*
 * Drives the main menu by keyboard inside a running game and checks the result on screen and in
 * the menu's private state. Each Fact hands a coroutine to Play; the coroutine yields wait
 * conditions (Func<bool>) or numbers, and steps from helpers such as Press, while the game runs
 * between them. OpenMainMenu must run first in every coroutine, so that MainMenuScreen is the
 * screen whose fields are read. BackBuffer is a game component: a test sets its Next callback,
 * Draw calls it once with that frame's pixels, and the test waits until Next is null again before
 * using what was read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static ZenneNo.Tests.GameRun;

namespace ZenneNo.Tests
{
    /// <summary>
    /// The keyboard menu, MainMenuScreen on MenuScreen: moving the selection, its entries, and the
    /// exit confirmation box. Keys go to the game window through xdotool.
    /// </summary>
    public class KeyboardMenuTests
    {
        /// <summary>
        /// Replaces the intro's menu with MainMenuScreen, as the game moves between its screens,
        /// so nothing else is drawn; returns once it is on.
        /// </summary>
        static IEnumerable OpenMainMenu(GameRun run)
        {
            // Waits until the background screen is fully active before loading the menu.
            yield return (Func<bool>)(() => run.Top<BackgroundScreen>() != null && run.Top<BackgroundScreen>().ScreenState == ScreenState.Active);
            LoadingScreen.Load(run.Screens, false, PlayerIndex.One, new MainMenuScreen());
            // Load does not place the menu at once, so the coroutine waits until MainMenuScreen
            // can be found before callers read its fields.
            yield return (Func<bool>)(() => run.Top<MainMenuScreen>() != null);
        }

        /// <summary>
        /// Reads a private instance field of MenuScreen by name through reflection; a name that
        /// matches no field gives null from GetField, and the call on it then throws.
        /// </summary>
        static T MenuField<T>(MenuScreen menu, string name)
        {
            return (T)typeof(MenuScreen).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
        }

        /// <summary>
        /// Hands the back buffer to Next after the screens have drawn the next frame.
        /// </summary>
        class BackBuffer : DrawableGameComponent
        {
            public Action<Color[]> Next;

            public BackBuffer(Game game) : base(game) { }

            public override void Draw(GameTime gameTime)
            {
                if (Next == null)
                    return;
                // One Color per viewport pixel, row by row, so index y * width + x; TitleTop takes
                // that width to be 1280.
                Color[] pixels = new Color[GraphicsDevice.Viewport.Width * GraphicsDevice.Viewport.Height];
                GraphicsDevice.GetBackBufferData(pixels);
                Next(pixels);
                // Clearing Next makes the callback run for a single frame only, and it is the
                // signal the coroutine's waits on Next == null look for.
                Next = null;
            }
        }

        /// <summary>
        /// The highest row above the entries (Y 175) with anything drawn: the title's top.
        /// </summary>
        static int TitleTop(Color[] pixels)
        {
            // Scans only the rows above Y 175 and turns the first non-black index into a row, e.g.
            // index 64000 / 1280 = row 50; First throws if all those rows are black.
            return Enumerable.Range(0, 175 * 1280).First(i => pixels[i] != Color.Black) / 1280;
        }

        [Fact]
        public void EntriesSlideInTheTitleMovesWithTheTransitionAndUpAndDownWrap()
        {
            Play(UpAndDown);
        }

        static IEnumerable UpAndDown(GameRun run)
        {
            // The component is added before the menu opens so it already draws while the
            // transition runs.
            BackBuffer backBuffer = new BackBuffer(run.GameUnderTest);
            run.GameUnderTest.Components.Add(backBuffer);
            foreach (object step in OpenMainMenu(run))
                yield return step;
            MainMenuScreen menu = run.Top<MainMenuScreen>();
            IList<MenuEntry> entries = MenuField<IList<MenuEntry>>(menu, "menuEntries");

            yield return (Func<bool>)(() => menu.TransitionPosition < 0.6f);
            float position = 0, entryX = 0;
            int titleTop = 0;
            // Records the transition position, the first entry's X and the title's top from the
            // same frame so they can be compared with the settled menu.
            backBuffer.Next = pixels => { position = menu.TransitionPosition; entryX = entries[0].Position.X; titleTop = TitleTop(pixels); };
            yield return (Func<bool>)(() => backBuffer.Next == null);
            Assert.Equal(ScreenState.TransitionOn, menu.ScreenState);

            yield return (Func<bool>)(() => menu.ScreenState == ScreenState.Active);
            backBuffer.Next = pixels =>
            {
                // Once active, the title sits 100·p² rows lower than in the captured frame: with p
                // = 0.5 it has moved 25 rows, within 2 rows of tolerance.
                Assert.Equal(titleTop + 100 * position * position, TitleTop(pixels), 2f);
                // The first entry likewise ends 256·p² pixels further right than it was mid-slide,
                // within one pixel.
                Assert.Equal(entryX + 256 * position * position, entries[0].Position.X, 1f);
                // Entries are centred on X 640 and stacked from Y 175, so the second entry begins
                // one first-entry height below 175.
                Assert.Equal(new Vector2(640 - entries[1].GetWidth(menu) / 2, 175 + entries[0].GetHeight(menu)), entries[1].Position);
            };
            yield return (Func<bool>)(() => backBuffer.Next == null);

            Assert.Equal(0, MenuField<int>(menu, "selectedEntry"));
            // Up from entry 0 wraps to the last entry, 2, which means the menu has three entries;
            // Down from 2 wraps back to 0.
            foreach (object step in run.Press(Keys.Up))
                yield return step;
            Assert.Equal(2, MenuField<int>(menu, "selectedEntry"));
            foreach (object step in run.Press(Keys.Down))
                yield return step;
            Assert.Equal(0, MenuField<int>(menu, "selectedEntry"));
        }

        [Fact]
        public void OptionsOpensTheOptionsScreenAndPlayGameLoadsLevel1()
        {
            Play(PlayAndOptions);
        }

        static IEnumerable PlayAndOptions(GameRun run)
        {
            foreach (object step in OpenMainMenu(run))
                yield return step;
            MainMenuScreen menu = run.Top<MainMenuScreen>();
            // Down then Enter picks entry 1, which opens OptionsScreen above the menu.
            foreach (object step in run.Press(Keys.Down, Keys.Enter))
                yield return step;
            OptionsScreen options = run.Top<OptionsScreen>();
            Assert.Same(options, run.Screens.GetScreens().Last());

            // Its OK button is the mouse's, and OptionsScreen's own: the test takes it off instead.
            run.Screens.RemoveScreen(options);
            // Removing the options screen lets the menu become active again; keys pressed before
            // then would not reach it.
            yield return (Func<bool>)(() => menu.ScreenState == ScreenState.Active);
            // Up from entry 1 selects entry 0, and Enter starts loading the game.
            foreach (object step in run.Press(Keys.Up, Keys.Enter))
                yield return step;
            Assert.NotNull(run.Top<LoadingScreen>());
            yield return (Func<bool>)(() => run.Top<Level1>() != null && run.Top<Level1>().ScreenState == ScreenState.Active);
            // The loading replaces menu and background, so Level1 ends up as the only screen.
            Assert.Single(run.Screens.GetScreens());
        }

        [Fact]
        public void ExitAndEscapeAskFirstCancelReturnsToTheMenuAcceptExits()
        {
            Play(ExitAndEscape);
        }

        static IEnumerable ExitAndEscape(GameRun run)
        {
            foreach (object step in OpenMainMenu(run))
                yield return step;
            MainMenuScreen menu = run.Top<MainMenuScreen>();
            // Escape on the menu does not exit; it opens a MessageBoxScreen above it.
            foreach (object step in run.Press(Keys.Escape))
                yield return step;
            Assert.IsType<MessageBoxScreen>(run.Screens.GetScreens().Last());

            // The box is on top, so this Escape is its cancel and not the menu's.
            foreach (object step in run.Press(Keys.Escape))
                yield return step;
            Assert.Same(menu, run.Screens.GetScreens().Single());
            yield return (Func<bool>)(() => menu.ScreenState == ScreenState.Active);

            // Up from entry 0 wraps to entry 2, the Exit entry, which also asks through the box.
            foreach (object step in run.Press(Keys.Up, Keys.Enter))
                yield return step;
            Assert.IsType<MessageBoxScreen>(run.Screens.GetScreens().Last());
            foreach (object step in run.Press(Keys.Enter))
                yield return step;
            // Enter in the box accepts the exit; the failure after this wait states that the game
            // should have ended before it is over.
            yield return 60;
            Assert.Fail("the game is still running after the exit was accepted");
        }
    }
}
