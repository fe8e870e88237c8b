using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

using System.Windows.Forms;

namespace ZenneNo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class GameStateManagementGame : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;

        ScreenManager screenManager;
        /// <summary>
        /// These are loaded once into the game's ContentManager, which caches them for later loads
        /// of the same name.
        /// </summary>
        static readonly string[] preloadAssets =
{
            "gradient",
        };

//Mouse
        public static MouseState mouseState;
        public static int screenWidth;
        int screenHeight;



        public GameStateManagementGame()
        {
           
            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);
            // custom mouse pointer
            // On Windows the game window handle belongs to a Windows Forms form, and the custom
            // cursor is set on that form; elsewhere there is neither user32 nor a form.
            if (System.OperatingSystem.IsWindows())
            {
                Cursor blockcursor = NativeMethods.LoadCustomCursor("Content/cursor.cur");
                Form gameWindow = (Form)Control.FromHandle(Window.Handle);
                gameWindow.Cursor = blockcursor;
            }
            

            //screen size
            screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.PreferMultiSampling = true;
            graphics.IsFullScreen = false;

            // Applied here so the window already has its size before the screen manager is added.
            graphics.ApplyChanges();

            Window.Title = "ZenneNo";

            // Keeps the pointer visible over the window, where the form's custom cursor is shown.
            IsMouseVisible = true;
            
            // Create the screen manager component.
            screenManager = new ScreenManager(this);

            Components.Add(screenManager);

            // Activate the first screens.
            screenManager.AddScreen(new IntroScreen(),null);
        }

     


        protected override void LoadContent()
        {
            foreach (string asset in preloadAssets)
            {
                Content.Load<object>(asset);
            }
        }


        protected override void Draw(GameTime gameTime)
        {
            // Cleared first so the screen manager's drawing in base.Draw lands on black.
            graphics.GraphicsDevice.Clear(Color.Black);

            base.Draw(gameTime);
        }





    }
}
