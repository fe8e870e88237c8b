using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenneNo.Tests
{
    /// <summary>
    /// Runs the real game under Xvfb and plays a script in it, one step per frame. A script yields
    /// an int to wait that many frames, or a Func&lt;bool&gt; to wait until it holds (at most 30 s).
    /// Input goes through xdotool, as a player's would. MonoGame runs one game per process, so each
    /// test runs again in a process of its own (this assembly's Main), where the game is played.
    /// </summary>
    class GameRun : GameComponent
    {
        readonly IEnumerator script;
        int framesToWait;
        Func<bool> condition;
        Stopwatch conditionClock = new Stopwatch();

        public readonly GameStateManagementGame GameUnderTest;
        public ScreenManager Screens
        {
            get { return GameUnderTest.Components.OfType<ScreenManager>().Single(); }
        }

        GameRun(GameStateManagementGame game, Func<GameRun, IEnumerable> script) : base(game)
        {
            GameUnderTest = game;
            this.script = script(this).GetEnumerator();
        }

        const string InOwnProcess = "ZENNENO_TEST_PROCESS";

        /// <summary>
        /// Starts the game as Program.Main does and runs the script until it ends (then the game
        /// exits) or the game exits by itself. Called from a test, it runs that test in a process
        /// of its own and fails with what that process printed.
        /// </summary>
        public static void Play(Func<GameRun, IEnumerable> script, [CallerMemberName] string test = null)
        {
            if (Environment.GetEnvironmentVariable(InOwnProcess) == null)
            {
                Type testClass = script.Method.DeclaringType;
                while (testClass.IsNested)
                    testClass = testClass.DeclaringType;
                ProcessStartInfo start = new ProcessStartInfo("dotnet")
                {
                    ArgumentList = { typeof(GameRun).Assembly.Location, testClass.FullName, test },
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                start.Environment[InOwnProcess] = "1";
                using (Process process = Process.Start(start))
                {
                    var output = process.StandardOutput.ReadToEndAsync();
                    string errors = process.StandardError.ReadToEnd();
                    if (!process.WaitForExit(120000))
                        process.Kill(true);
                    Assert.True(process.HasExited && process.ExitCode == 0, output.Result + errors);
                }
                return;
            }
            using (GameStateManagementGame game = new GameStateManagementGame())
            {
                game.Components.Add(new GameRun(game, script));
                game.Run();
            }
        }

        /// <summary>
        /// The test's own process: runs one test method, named by its class and its name.
        /// </summary>
        static int Main(string[] args)
        {
            try
            {
                Type testClass = typeof(GameRun).Assembly.GetType(args[0]);
                testClass.GetMethod(args[1]).Invoke(Activator.CreateInstance(testClass), null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
        }

        /// <summary>
        /// Updates the screens this many times a frame, so game time runs that much faster; every
        /// update sees the same input, as when a slow machine catches up.
        /// </summary>
        public int Speed = 1;

        public override void Update(GameTime gameTime)
        {
            for (int i = 1; i < Speed; i++)
                Screens.Update(gameTime);

            if (framesToWait > 0)
            {
                framesToWait--;
                return;
            }
            if (condition != null)
            {
                if (!condition())
                {
                    if (conditionClock.Elapsed > TimeSpan.FromSeconds(30))
                        throw new TimeoutException("a condition of the script never held");
                    return;
                }
                condition = null;
            }
            if (!script.MoveNext())
            {
                Game.Exit();
                return;
            }
            if (script.Current is int frames)
                framesToWait = frames;
            else if (script.Current is Func<bool> until)
            {
                condition = until;
                conditionClock.Restart();
            }
        }

        /// <summary>
        /// Presses a key in the game window, holding it from the frame the game reads it for some
        /// frames, then releases it and waits until the game reads that too.
        /// </summary>
        public IEnumerable Key(Keys key, int frames = 1)
        {
            string name = key == Keys.Enter ? "Return" : key.ToString();
            Xdo("keydown " + name);
            yield return (Func<bool>)(() => Keyboard.GetState().IsKeyDown(key));
            yield return frames;
            Xdo("keyup " + name);
            yield return (Func<bool>)(() => Keyboard.GetState().IsKeyUp(key));
            yield return 1;
        }

        /// <summary>
        /// Presses the keys in turn.
        /// </summary>
        public IEnumerable Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                foreach (object step in Key(key))
                    yield return step;
            }
        }

        public T Top<T>() where T : GameScreen
        {
            return Screens.GetScreens().OfType<T>().LastOrDefault();
        }

        public static void Xdo(string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
                process.WaitForExit();
        }

        /// <summary>
        /// Moves the pointer to a point of the game window and waits until the game reads it
        /// there. SDL sees a jump of the pointer only with a relative move after it, so the jump
        /// lands one pixel off and steps back.
        /// </summary>
        public IEnumerable Move(Point point)
        {
            Rectangle window = GameUnderTest.Window.ClientBounds;
            Xdo($"mousemove {window.X + point.X + 1} {window.Y + point.Y} mousemove_relative -- -1 0");
            yield return (Func<bool>)(() => Mouse.GetState().Position == point);
            yield return 1;
        }

        /// <summary>
        /// Moves the pointer over a point of the game window, then presses and releases a button
        /// (xdotool's number: 1 the left, 3 the right), each held until the game has read it.
        /// </summary>
        public IEnumerable Click(Point point, int button = 1)
        {
            return Drag(point, point, button);
        }

        /// <summary>
        /// Presses a button over one point and releases it over another (over the same one for a
        /// click), each held until the game has read it.
        /// </summary>
        IEnumerable Drag(Point from, Point to, int button)
        {
            Func<ButtonState> state = () => button == 1 ? Mouse.GetState().LeftButton : Mouse.GetState().RightButton;
            foreach (object step in Move(from))
                yield return step;
            Xdo("mousedown " + button);
            yield return (Func<bool>)(() => state() == ButtonState.Pressed);
            yield return 2;
            if (to != from)
            {
                foreach (object step in Move(to))
                    yield return step;
            }
            Xdo("mouseup " + button);
            yield return (Func<bool>)(() => state() == ButtonState.Released);
            yield return 2;
        }

        /// <summary>
        /// Presses the left button over a point, slides off to another and releases it there, then
        /// comes back over the first with the button up, as a player who changes their mind.
        /// </summary>
        public IEnumerable PressAndSlideOff(Point over, Point off)
        {
            foreach (object step in Drag(over, off, 1))
                yield return step;
            foreach (object step in Move(over))
                yield return step;
            yield return 2;
        }

        /// <summary>
        /// Calls a method of the object's own class that takes no arguments, such as a private one.
        /// </summary>
        public static void Call(object owner, string name)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, null);
        }

        /// <summary>
        /// A field of the object's class or of a class it derives from.
        /// </summary>
        static FieldInfo FieldOf(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) == null)
                type = type.BaseType;
            return type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)FieldOf(owner, name).GetValue(owner);
        }

        public static void SetField(object owner, string name, object value)
        {
            FieldOf(owner, name).SetValue(owner, value);
        }

        /// <summary>
        /// The achievements file as BackgroundScreen names it.
        /// </summary>
        public static string AchievementsFile
        {
            get { return Application.StartupPath + "\\achievements.txt"; }
        }
    }
}
