/*
 * Holds the state of the first level screen and builds its starting layout in the constructor. The
 * constructor sets transition times and reads the display size. It builds a camera and centres its
 * shared static position on the screen. It then copies the starting crop amounts into the screen's
 * counters and allocates every unit list and animation. Last, it creates fifteen waves and fills
 * each wave's spawn order, starts the spawn clock at zero with a 3.5 second interval, and turns
 * off song repeat.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using System.Windows.Forms;

namespace ZenneNo
{
    partial class Level1 : GameScreen
    {
        List<Song> bgMusicList = new List<Song>();
        /// <summary>
        /// Index into bgMusicList, starting at the first song.
        /// </summary>
        int currentSong = 0;
        int gongWave = 0;

        bool pause = false;

        /// <summary>
        /// All three start at -1 rather than 0, so the value 0 stays free for a real cell.
        /// </summary>
        int cellTransparentCow = -1, cellTransparentChicken = -1, cellTransparentPig = -1;
        public bool defenseStarted = false;
        int workerRangeState = 0;

        /// <summary>
        /// Rectangle is a struct, so each of the 15 entries starts as an empty rectangle at the
        /// origin until it is assigned.
        /// </summary>
        Rectangle[] rectCells = new Rectangle[15];

        bool wifeButtonClickEnable = true;
        int wifeSeconds = 0;
        TimeSpan wifeTime = TimeSpan.Zero;
        bool wifeCycle = false;
        /// <summary>
        /// Upper bound for wifeSeconds; girlSecondsMax and millSecondsMax play the same role for
        /// their own counters.
        /// </summary>
        int wifeSecondsMax = 340;
        int tooltipWife = 0, tooltipGate = 0, tooltipBarn = 0, tooltipHouse = 0, tooltipWindmillMoving = 0;

        bool windmillCreated = false, houseCreated = false, barnCreated = false, mountRushmoreEnabled = true;
        bool niagaraEnabled = true, mayanEnabled = true;

        int numberOfFields = 1;

        Cow cow = new Cow();
        Pig pig = new Pig();
        Chicken chicken = new Chicken();

        /// <summary>
        /// Starting crop amounts, public so other code can read or change them before the
        /// constructor copies them into Alfalfa, Corn and Wheat.
        /// </summary>
        public int tempCorn = 25, tempWheat = 10, tempAlfalfa = 25;

        //mouse
        public MouseState mouseState = Mouse.GetState();
        /// <summary>
        /// Both states are sampled at construction, so they start equal and a first comparison
        /// between them sees no change.
        /// </summary>
        public MouseState previousMouseState = Mouse.GetState();

        int girlSeconds = 0;
        TimeSpan girlTime = TimeSpan.Zero;
        bool girlCycle = false;
        bool girlButtonClickEnable = false;
        int girlSecondsMax = 370;
        int tooltipGirl = 0;

        public int messagePosition = 0;
        int clickedObject = 0;
        public int waveCounter = 0;

        int leftPopUpStepMoveValue = 10;
        /// <summary>
        /// Starts at -350 and is paired with a step value of 10, the amount leftPopUpStepMoveValue
        /// holds.
        /// </summary>
        int leftPopUpStep = -350;
        public bool readyToClose = false;
        public int leftPopUpDirection = 6;

        int tooltipDismiss = 0, tooltipUnit = 0, tooltipTower = 0, tooltipUpgrade = 0, tooltipMud = 0;

        
        int tooltipWindmillMill = 0;
        bool millCycle = false;
        TimeSpan millTime = TimeSpan.Zero;
        int millSeconds = 0;
        int millSecondsMax = 10;
        bool millButtonClickEnable = true;

        int sackRequirement = 5;
        int sacks = 5;
        bool sacksChanged = false;

        int wood = 10;
        bool woodChanged = false;

        bool achievAlfalfa = false, achievCorn = false, achievWheat = false;

        public bool WelcomeScreenState = true;

        public Level1()
        {
            // The screen fades in over 1.5 seconds and fades out over 0.5 seconds.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            //global resolution settings
            screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;

            // The camera is created before its static _pos is set, and both lines below read the
            // static cameraWidth and cameraHeight.
            cam = new Camera2d(2000, 1242, 10, 1280, 720);

            // Integer centring: with a cameraWidth of 2000 and a 1280 wide screen, X = 1000 - 640
            // = 360. Because _pos is static, every Camera2d shares this position.
            Camera2d._pos.X = Camera2d.cameraWidth / 2 - screenWidth / 2;
            Camera2d._pos.Y = Camera2d.cameraHeight / 2 - screenHeight / 2;

            // Starting stocks come from the public temp fields, so changes made to them before
            // construction never reach this point; here they are 25 alfalfa, 25 corn and 10 wheat.
            Alfalfa = tempAlfalfa;
            Corn = tempCorn;
            Wheat = tempWheat;
            readyToOpen = true;
            knowledge = 10;

            // Background and river both span the whole camera area.
            rectBg = new Rectangle(0, 0, Camera2d.cameraWidth, Camera2d.cameraHeight);
            rectRiver = new Rectangle(0, 0, Camera2d.cameraWidth, Camera2d.cameraHeight);

            field1 = new Field_1();
            field2 = new Field_1();
            field3 = new Field_1();
            field4 = new Field_1();

            farmer = new Farmer1();
            woman = new Woman();

            workers = new List<Worker>();
            hammersmiths = new List<Hammersmith>();
            sdux4s = new List<SDUX4>();
            dogroids = new List<Dogroid>();
            cows = new List<Cow>();
            chickens = new List<Chicken>();
            pigs = new List<Pig>();
            bosses = new List<Boss>();
            waves = new List<Wave>();
            messages = new List<Texture2D>();
            achievements = new List<Achievement>();
            fadeAwayEnemies = new List<Animation>();

            houseSmoke = new Animation();
            leftPopUpBookAnimation = new Animation();
            womenAnimSing = new Animation();
            waterfallBigAnimation = new Animation();
            waterfallAnimation = new Animation();
            pumpAnimation = new Animation();
            mayanLightsAnimation = new Animation();

            sheepAnimation = new Animation();
            sheepAnimation2 = new Animation();
            sheepAnimation3 = new Animation();
            sheepAnimation4 = new Animation();
            sheepAnimation5 = new Animation();
            sheepAnimation6 = new Animation();
            sheepAnimation7 = new Animation();
            sheepAnimation8 = new Animation();
            sheepAnimation9 = new Animation();
            sheepAnimation10 = new Animation();
            sheepAnimation11 = new Animation();
            sheepAnimation12 = new Animation();
            sheepAnimation13 = new Animation();
            sheepAnimation14 = new Animation();
            sheepAnimation15 = new Animation();

            farmerAnimation = new Animation();
            womanAnimation = new Animation();
            boyBalloonAnimation = new Animation();
            boyAnimation = new Animation();
            slightShotAnimation = new Animation();

            boy = new Boy_1();

            //enemy types spawned in each wave, in order
            int[][] waveOrders = new int[][]
            {
                new int[] { 1 },
                new int[] { 1, 1 },
                new int[] { 1, 1 },
                new int[] { 2, 2 },
                new int[] { 1, 1, 2 },
                new int[] { 1, 2, 2 },
                new int[] { 1, 2, 3 },
                new int[] { 1, 3, 3, 2 },
                new int[] { 1, 1, 2, 3, 1 },
                new int[] { 3, 3, 2, 2, 2 },
                new int[] { 1, 1, 2, 4, 4 },
                new int[] { 2, 4, 4, 3, 3 },
                new int[] { 3, 4, 4, 2, 2, 3 },
                new int[] { 1, 1, 4, 2, 3, 4 },
                new int[] { 2, 2, 5, 3, 2, 4 }
            };

            // All waves are created first so that waves[i] exists in the next loop; their count
            // comes from waveOrders, which gives 15.
            for (int i = 0; i < waveOrders.Length; i++)
                waves.Add(new Wave());

            for (int i = 0; i < waveOrders.Length; i++)
            {
                // Types are appended in array order, so wave index 7 spawns types 1, 3, 3, 2 in
                // that sequence.
                foreach (int enemyType in waveOrders[i])
                    waves[i].order.Add(enemyType);
            }

            previousSpawnTime = TimeSpan.Zero;
            // The float 3.5f widens to a double, giving a 3.5 second interval between spawns.
            enemySpawnTime = TimeSpan.FromSeconds(3.5f);
            currentTotalGameTime = TimeSpan.Zero;
            wavesTime = TimeSpan.Zero;

            // With repeat off, a song stops at its end instead of looping.
            MediaPlayer.IsRepeating = false;
        }
    }
}
