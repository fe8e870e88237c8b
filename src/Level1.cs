/*
 * Holds the state of one level screen built on GameScreen: a content manager, fonts, songs and
 * sound effects, textures paired with rectangles for placement and hit areas, enemy lists next to
 * single enemy references, spawn and wave timers, animations, a camera and a viewport. Only fields
 * are declared. Apart from the two camera offsets, none of them is given a value here, so each
 * reference field starts as null. Each Rectangle, TimeSpan, Vector2 and numeric field starts at
 * its zero default until assigned.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
namespace ZenneNo
{
    partial class Level1 : GameScreen
    {
        /// <summary>
        /// A ContentManager caches each loaded asset by name and disposes them all together in
        /// Unload, so the textures, fonts and sounds held below remain usable only while the
        /// manager that loaded them has not been unloaded.
        /// </summary>
        ContentManager content;

        // Fonts
        SpriteFont gameFont;
        SpriteFont panelFont;

        GraphicsDevice device; //Needed in order to clear the screen

        // Music
        Song background1Song;
        /// <summary>
        /// Songs play through the static MediaPlayer, which plays one Song at a time, so starting
        /// any of these four background songs replaces whichever one is playing.
        /// </summary>
        Song background2Song;
        Song background3Song;
        Song background4Song;

        // Sound Effects
        SoundEffect barnSound;
        SoundEffect bossPunch;
        SoundEffect newMessageSound;
        /// <summary>
        /// Public static, so this one SoundEffect is shared by every Level1 instance and can be
        /// reached as Level1.objectOverSound without a screen reference; an assignment made through
        /// any instance replaces it for all.
        /// </summary>
        public static SoundEffect objectOverSound;
        /// <summary>
        /// A SoundEffectInstance is a single playback voice that can be paused, stopped, looped and
        /// have its state checked on its own, unlike a SoundEffect, whose Play starts an
        /// independent sound each call.
        /// </summary>
        SoundEffectInstance seiBarn;
        SoundEffect pigMudSound;
        SoundEffect houseSound;
        SoundEffect leftPopUpSound;
        /// <summary>
        /// Static like objectOverSound, so a single balloon hit sound is shared across every Level1
        /// instance and reachable from other classes.
        /// </summary>
        public static SoundEffect balloonHitSound;
        SoundEffect gongSound;
        SoundEffect commandSound;
        SoundEffect tractorSound;
        SoundEffect cowClickSound;
        /// <summary>
        /// Static SoundEffectInstance, so there is one tractor voice for the whole type; any code
        /// that stops or loops it affects what every instance hears.
        /// </summary>
        public static SoundEffectInstance seiTractor;
        SoundEffect chickenClickSound;
        SoundEffect pigClickSound;
        SoundEffect womenSound;
        /// <summary>
        /// Another shared static sound, reachable as Level1.chickenHitSound from code that holds no
        /// screen reference.
        /// </summary>
        public static SoundEffect chickenHitSound;
        SoundEffect unitPut;
        SoundEffect cowHitSound;

        //Pause Menu
        float pauseAlpha;
        /// <summary>
        /// Rectangle is a struct, so this and every other Rectangle field starts as a zero-sized
        /// rectangle at (0,0); Contains for any point returns false until it is given a size.
        /// </summary>
        Rectangle rectPause;
        Texture2D imgPause;
        Texture2D imgPauseHover;
        Texture2D imgPauseTemp;
        Texture2D imgTooltip;
        Texture2D imgUnitTooltip;
        Rectangle rectUpgradeTooltip;

        // Right Positioned Book
        Texture2D imgBook;
        Texture2D imgBookTemp;
        Texture2D imgBookGray;
        Rectangle rectBook;

        #region Fields
        /// <summary>
        /// Both screen dimensions are 0 until assigned, so any size derived from them before that
        /// is also 0.
        /// </summary>
        int screenWidth;
        int screenHeight;
        //Camera positions (initial)
        int camPosX = 0;
        /// <summary>
        /// The explicit 0 is the same as the int default, so both camera offsets start at the world
        /// origin.
        /// </summary>
        int camPosY = 0;
        // Wife
        Rectangle rectWife;
        Texture2D imgWife;
        Texture2D imgWifeTemp; // Used to draw hover effect
        Texture2D imgWifeHover;
        Texture2D imgWifeGray;
        Rectangle rectWifeOver;
        Rectangle rectTooltipWife;
        Rectangle rectTooltipGate;
        Rectangle rectTooltipBarn;
        Rectangle rectTooltipHouse;
        Rectangle rectTooltipWindmillMoving;
        // Girl
        Rectangle rectGirl;
        Texture2D imgGirl;
        Texture2D imgGirlTemp; // Used to draw hover effect
        Texture2D imgGirlHover;
        Texture2D imgGirlGray;
        Rectangle rectTooltipGirl;
        Rectangle rectGirlOver;
        //Rushmore
        Rectangle rectMountRushmore;
        //Niagara
        Rectangle rectNiagara;
        //Mayan
        Rectangle rectMayan;
        // Dynamic Attributes
        int Health;
        /// <summary>
        /// Health, Armor and Damage are ints starting at 0, while Speed below is a string, so it
        /// holds text rather than a number and starts null.
        /// </summary>
        int Armor;
        int Damage;
        string Speed;
        Texture2D imgHealth;
        Texture2D imgArmor;
        Texture2D imgDamage;
        Texture2D imgSpeed;
        Rectangle rectHealth;
        Rectangle rectArmor;
        Rectangle rectDamage;
        Rectangle rectSpeed;
        // Fields
        Field_1 field1;
        /// <summary>
        /// All four field slots use the same Field_1 type but are separate references, each null
        /// until assigned.
        /// </summary>
        Field_1 field2;
        Field_1 field3;
        Field_1 field4;
        // Gate
        Gate gate;
        // Wheat
        public Rectangle rectCorn;
        /// <summary>
        /// These rectangles and textures are public instance fields, so other classes reach them
        /// only through a Level1 reference, unlike the static sounds above.
        /// </summary>
        public Rectangle rectWheat;
        public Rectangle rectAlfalfa;
        public Rectangle rectSack;
        public Rectangle rectWood;
        public Texture2D imgCorn;
        public Texture2D imgWheat;
        public Texture2D imgAlfalfa;
        public Texture2D imgSack;
        public Texture2D imgWood;
        // Mud
        Rectangle rectTooltipMud;
        // Enemies
        Worker w1;
        /// <summary>
        /// A single enemy reference holds at most one object of its type, while the matching list
        /// below can hold any number of them.
        /// </summary>
        Cow c1;
        Chicken ch1;
        Pig p1;
        Hammersmith h1;
        SDUX4 s1;
        Dogroid d1;
        /// <summary>
        /// Boss is kept both as this single reference and as the bosses list, so the two are
        /// separate fields that can refer to different objects.
        /// </summary>
        Boss boss;
        /// <summary>
        /// Defaults to 0, which is also the index of the first element in a non-empty list.
        /// </summary>
        int indexClickedWorker;
        // Camera
        Camera2d cam;
        // Keyboard
        KeyboardState keyboardState;
        // Enemies list
        List<Cow> cows;
        /// <summary>
        /// Each enemy List is null until constructed; reading Count or iterating it before then
        /// throws NullReferenceException.
        /// </summary>
        List<Chicken> chickens;
        List<Pig> pigs;
        List<Worker> workers;
        List<Hammersmith> hammersmiths;
        List<SDUX4> sdux4s;
        List<Dogroid> dogroids;
        List<Boss> bosses;
        // Messages
        List<Texture2D> messages;
        /// <summary>
        /// Waves and achievements are held in lists, while the wave message textures below are held
        /// in separate fields.
        /// </summary>
        List<Wave> waves;
        List<Achievement> achievements;
        /// <summary>
        /// Holds Animation objects rather than enemy objects, so an entry here is independent of
        /// the enemy lists above.
        /// </summary>
        List<Animation> fadeAwayEnemies;
        Texture2D imgFadeAwayEnemy;
        Texture2D imgMessage5;
        Texture2D imgMessage6;
        /// <summary>
        /// Fifteen wave message textures, imgMessageWave1 through imgMessageWave15, each its own
        /// field rather than a collection, so a wave number cannot index them directly.
        /// </summary>
        Texture2D imgMessageWave1;
        Texture2D imgMessageWave2;
        Texture2D imgMessageWave3;
        Texture2D imgMessageWave4;
        Texture2D imgMessageWave5;
        Texture2D imgMessageWave6;
        Texture2D imgMessageWave7;
        Texture2D imgMessageWave8;
        Texture2D imgMessageWave9;
        Texture2D imgMessageWave10;
        Texture2D imgMessageWave11;
        Texture2D imgMessageWave12;
        Texture2D imgMessageWave13;
        Texture2D imgMessageWave14;
        Texture2D imgMessageWave15;
        /// <summary>
        /// Four unit message textures, imgMessageUnit1 through imgMessageUnit4, declared as
        /// separate fields.
        /// </summary>
        Texture2D imgMessageUnit1;
        Texture2D imgMessageUnit2;
        Texture2D imgMessageUnit3;
        Texture2D imgMessageUnit4;
        Texture2D imgMessageMill;
        Texture2D imgCowLeft;
        Texture2D imgChickenLeft;
        Texture2D imgPigLeft;
        // Small Bottom Panel
        Texture2D barnSmall;
        Texture2D barnSmallHover;
        Texture2D fieldSmall;
        Texture2D fieldSmallHover;
        Texture2D houseSmall;
        Texture2D houseSmallHover;
        Texture2D windmillSmall;
        Texture2D windmillSmallHover;
        // Positions to be drawn in the small bottom panel
        Rectangle activeObject; // could be any of the Rectangles above
        // For the enemies
        TimeSpan enemySpawnTime;
        /// <summary>
        /// TimeSpan is a struct, so enemySpawnTime, this field, currentTotalGameTime and wavesTime
        /// all start at TimeSpan.Zero rather than null, and any difference between two of them is
        /// zero until one is set.
        /// </summary>
        TimeSpan previousSpawnTime;
        TimeSpan currentTotalGameTime;
        TimeSpan wavesTime;

        // Top Panel
        Texture2D imgTopPanel;
        Rectangle rectTopPanel;

        //background
        Texture2D bg;
        /// <summary>
        /// The background texture and its rectangle are separate fields, so the rectangle stays
        /// zero-sized until it is assigned, regardless of the texture's own size.
        /// </summary>
        Rectangle rectBg;

        // Farmer Avatar
        Texture2D imgFarmerAvatar;
        Rectangle rectFarmerAvatar;
        Farmer1 farmer;

        // Left element of the Bottom Panel
        Texture2D imgPanelLeftImgFarmer;
        Woman woman;
        Texture2D imgPanelLeftImgWoman;
        Texture2D imgPanelLeftBoy;
        Texture2D imgBottomPanel;
        Rectangle rectBottomPanel;
        // Towers
        Texture2D imgMainTower;
        Texture2D imgMainTowerHover;
        /// <summary>
        /// The main tower uses the same trio of base, hover and temporary textures that the barn,
        /// house and four fields below repeat, each trio with one rectangle.
        /// </summary>
        Texture2D imgMainTowerTemp; // This one is used so 
                                     // the texture2d doesn't change on hover
        Rectangle rectMainTower;
        // Barn
        Texture2D imgBarn;
        Texture2D imgBarnHover;
        Texture2D imgBarnTemp;
        Rectangle rectBarn;
        // House
        Texture2D imgHouse;
        Texture2D imgHouseHover;
        Texture2D imgHouseTemp;
        Rectangle rectHouse;
        // Field1
        Texture2D imgField1;
        /// <summary>
        /// Each field plot has its own textures and rectangle even though the four plot groups
        /// share one layout of names.
        /// </summary>
        Texture2D imgField1Hover;
        Texture2D imgField1Temp;
        Rectangle rectField1;
        // Field2
        Texture2D imgField2;
        Texture2D imgField2Hover;
        Texture2D imgField2Temp;
        Rectangle rectField2;
        // Field3
        Texture2D imgField3;
        Texture2D imgField3Hover;
        Texture2D imgField3Temp;
        Rectangle rectField3;
        // Field4
        Texture2D imgField4;
        Texture2D imgField4Hover;
        Texture2D imgField4Temp;
        Rectangle rectField4;
        // Images in the Panel Left
        Texture2D imgPanelLeftImg;
        Rectangle rectPanelLeftImg;
        Texture2D imgPanelLeftImgWorker;
        Texture2D imgPanelLeftImgHammersmith;
        Texture2D imgPanelLeftImgSDUX4;
        Texture2D imgPanelLeftImgDogroid;
        Texture2D imgPanelLeftImgBoss;
        Texture2D imgPanelLeftMainTower;
        Texture2D imgPanelLeftBarn;
        Texture2D imgPanelLeftHouse;
        Texture2D imgPanelLeftField;

        // Upper Area of the Bottom Panel
        Rectangle rectPanelCenterInfo;
        // Buttons for upgrading towers
        Rectangle rectPanelCenterTower1;
        /// <summary>
        /// Each of the four tower upgrade buttons has one rectangle and four textures: base, hover,
        /// temporary and gray.
        /// </summary>
        Texture2D imgPanelCenterTower1;
        Texture2D imgPanelCenterTower1Hover;
        Texture2D imgPanelCenterTower1Temp;
        Texture2D imgPanelCenterTower1Gray;
        Rectangle rectPanelCenterTower2;
        Texture2D imgPanelCenterTower2;
        Texture2D imgPanelCenterTower2Hover;
        Texture2D imgPanelCenterTower2Temp;
        Texture2D imgPanelCenterTower2Gray;
        Rectangle rectPanelCenterTower3;
        Texture2D imgPanelCenterTower3;
        Texture2D imgPanelCenterTower3Hover;
        Texture2D imgPanelCenterTower3Temp;
        Texture2D imgPanelCenterTower3Gray;
        Rectangle rectPanelCenterTower4;
        Texture2D imgPanelCenterTower4;
        Texture2D imgPanelCenterTower4Hover;
        Texture2D imgPanelCenterTower4Temp;
        Texture2D imgPanelCenterTower4Gray;
        // Buttons for purchasing units
        Rectangle rectPanelCenterUnit1;
        /// <summary>
        /// The three unit purchase buttons follow the same pattern as the tower buttons: one
        /// rectangle and four textures per button.
        /// </summary>
        Texture2D imgPanelCenterUnit1;
        Texture2D imgPanelCenterUnit1Hover;
        Texture2D imgPanelCenterUnit1Temp;
        Texture2D imgPanelCenterUnit1Gray;
        Rectangle rectPanelCenterUnit2;
        Texture2D imgPanelCenterUnit2;
        Texture2D imgPanelCenterUnit2Hover;
        Texture2D imgPanelCenterUnit2Temp;
        Texture2D imgPanelCenterUnit2Gray;
        Rectangle rectPanelCenterUnit3;
        Texture2D imgPanelCenterUnit3;
        Texture2D imgPanelCenterUnit3Hover;
        Texture2D imgPanelCenterUnit3Temp;
        Texture2D imgPanelCenterUnit3Gray;
        // Images that appear when an item is being hovered
        Texture2D imgPanelCenterUnitSelected1;
        /// <summary>
        /// All three selected-unit texture sets share the single rectPanelCenterUnitSelected
        /// declared below, so they all have one position on screen.
        /// </summary>
        Texture2D imgPanelCenterUnitSelectedOpacity1;
        Texture2D imgPanelCenterUnitSelectedTemp1;
        Texture2D imgPanelCenterUnitSelectedGray1;
        Texture2D imgPanelCenterUnitSelected2;
        Texture2D imgPanelCenterUnitSelectedOpacity2;
        Texture2D imgPanelCenterUnitSelectedTemp2;
        Texture2D imgPanelCenterUnitSelectedGray2;
        Texture2D imgPanelCenterUnitSelected3;
        Texture2D imgPanelCenterUnitSelectedOpacity3;
        Texture2D imgPanelCenterUnitSelectedTemp3;
        Texture2D imgPanelCenterUnitSelectedGray3;
        Rectangle rectPanelCenterUnitSelected;

        // Left PopUp
        Texture2D imgLeftPopUp;
        Texture2D imgLeftPopUpCommands;
        Rectangle rectLeftPopUp;
        Rectangle rectLeftPopUpCommands;
        /// <summary>
        /// The left pop-up has three rectangles (frame, commands and content) plus next and
        /// previous buttons, each button with its own base, hover and temporary textures.
        /// </summary>
        Rectangle rectLeftPopUpContent;
        Texture2D imgLeftPopUpNext;
        Texture2D imgLeftPopUpNextHover;
        Texture2D imgLeftPopUpNextTemp;
        Rectangle rectLeftPopUpNext;
        Texture2D imgLeftPopUpPrevious;
        Texture2D imgLeftPopUpPreviousHover;
        Texture2D imgLeftPopUpPreviousTemp;
        Rectangle rectLeftPopUpPrevious;
        // Dismiss Button for the Additional Info
        Texture2D imgDismiss;
        Rectangle rectDismiss;
        Texture2D imgDismissHover;
        Texture2D imgDismissTemp; // Used to draw hover effect
        Rectangle rectTooltipDismiss;
        /// <summary>
        /// Three unit tooltip rectangles, one for each unit purchase button, held separately from
        /// rectUpgradeTooltip.
        /// </summary>
        Rectangle rectUnitTooltip;
        Rectangle rectUnitTooltip2;
        Rectangle rectUnitTooltip3;
        // Building Positions
        Rectangle rectBuildingPositions;
        Texture2D imgBuildingPositions;
        /// <summary>
        /// Fifteen building slots, rectTower1 through rectTower15, each a separate Rectangle field
        /// that starts at (0,0) with no size.
        /// </summary>
        Rectangle rectTower1;
        Rectangle rectTower2;
        Rectangle rectTower3;
        Rectangle rectTower4;
        Rectangle rectTower5;
        Rectangle rectTower6;
        Rectangle rectTower7;
        Rectangle rectTower8;
        Rectangle rectTower9;
        Rectangle rectTower10;
        Rectangle rectTower11;
        Rectangle rectTower12;
        Rectangle rectTower13;
        Rectangle rectTower14;
        Rectangle rectTower15;
        // Windmill
        Texture2D imgWindmillBody;
        Texture2D imgWindmillBodyHover;
        Texture2D imgWindmillBodyTemp;
        Texture2D imgWindmillPanelLeft;
        Texture2D imgWindmillMill;
        Texture2D imgWindmillMillHover;
        Texture2D imgWindmillMillTemp;
        Rectangle rectTooltipWindmill;
        Rectangle rectTooltipFarmerIsWorking;
        Texture2D imgWindmillMillGray;
        /// <summary>
        /// The windmill is split into a mill part and a body part, each with its own rectangle,
        /// texture and hover texture, and rectMillOver is a third rectangle.
        /// </summary>
        Rectangle rectWindmillMill;
        Rectangle rectWindmillBody;
        Rectangle rectMillOver;
        // Windmill propellers
        Texture2D imgPropeller;
        Texture2D imgPropellerHover;
        Texture2D imgPropellerTemp;
        /// <summary>
        /// A Vector2 holds float coordinates, unlike the int-based Rectangle fields, and starts at
        /// (0,0).
        /// </summary>
        Vector2 posPropeller;
        /// <summary>
        /// Two river textures share the single rectRiver below.
        /// </summary>
        Texture2D river1;
        Texture2D river2;
        Rectangle rectRiver;

        // Animations
        Animation womenAnimSing;
        Animation waterfallBigAnimation;
        Animation houseSmoke;
        Animation leftPopUpBookAnimation;
        // Waterfall
        Texture2D imgWaterfall;
        Animation waterfallAnimation;
        Animation pumpAnimation;
        Animation mayanLightsAnimation;
        // Sheep
        Animation sheepAnimation;
        Animation sheepAnimation2;
        /// <summary>
        /// Fifteen sheep animations, sheepAnimation and sheepAnimation2 through sheepAnimation15,
        /// each a separate Animation reference that is null until created.
        /// </summary>
        Animation sheepAnimation3;
        Animation sheepAnimation4;
        Animation sheepAnimation5;
        Animation sheepAnimation6;
        Animation sheepAnimation7;
        Animation sheepAnimation8;
        Animation sheepAnimation9;
        Animation sheepAnimation10;
        Animation sheepAnimation11;
        Animation sheepAnimation12;
        Animation sheepAnimation13;
        Animation sheepAnimation14;
        Animation sheepAnimation15;
        Animation farmerAnimation;
        Animation womanAnimation;
        Animation boyAnimation;
        // Shot
        Animation slightShotAnimation;
        /// <summary>
        /// The slingshot and balloon animations are separate Animation objects from the Boy_1
        /// instance declared below.
        /// </summary>
        Animation boyBalloonAnimation;
        // Boy
        Boy_1 boy;
        // Achievements
        Texture2D imgAchievementGrower;
        /// <summary>
        /// Ten achievement textures, imgAchievementGrower through imgAchievementMadeit, each a
        /// separate field next to the achievements list declared above.
        /// </summary>
        Texture2D imgAchievementDefender;
        Texture2D imgAchievementGreengreeneverywhere;
        Texture2D imgAchievementPopcorn;
        Texture2D imgAchievementPartytime;
        Texture2D imgAchievementWheatness;
        Texture2D imgAchievementScrapiron;
        Texture2D imgAchievementExplorer;
        Texture2D imgAchievementGatekeeper;
        Texture2D imgAchievementMadeit;
        //rotation angle used for propellers
        float RotationAngle;
        //Viewport for scaling images
        Viewport viewport;
        #endregion
    }
}
