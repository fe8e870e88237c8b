/*
 * Loads every asset and sets the starting layout for the first level before play begins. It
 * creates a ContentManager rooted at the Content folder if none exists, then loads songs, sound
 * effects, fonts and textures through it into fields of the partial Level1 class. Next it builds
 * rectangles and vectors for panels, buildings, build slots, tooltips and sprites, many taken from
 * texture sizes or from earlier rectangles, so each value must be set before a later statement
 * reads it. It then passes textures and positions to the animation, character, field and gate
 * objects, giving the characters the fields, pump animation and enemy collections they act on.
 * Last, it resets the game's elapsed time so the time spent loading is not handed to the next
 * update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System.Windows;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    partial class Level1: GameScreen
    {
        /// <summary>
        /// Works in three stages that depend on each other: load assets, derive positions from the
        /// loaded textures' sizes, then initialize the sprite and character objects with both. Any
        /// statement that reads a texture's Width or Height, or another rectangle's X and Y, must
        /// stay below the statement that assigns it, or it reads a null texture or a default
        /// rectangle.
        /// </summary>
        public override void LoadContent()
        {
            // The manager is created only when none exists yet, so a repeated call reuses the same
            // manager and its cache of loaded assets. The root "Content" means every asset name
            // below is a path relative to that folder, with no file extension.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            //Sounds
            background1Song = content.Load<Song>("Sounds/lvl1BackgroundSong1");
            // The four background songs are loaded one by one here and collected into bgMusicList
            // further down, so the list's order follows the numbering in these asset names.
            background2Song = content.Load<Song>("Sounds/lvl1BackgroundSong2");
            background3Song = content.Load<Song>("Sounds/lvl1BackgroundSong3");
            background4Song = content.Load<Song>("Sounds/lvl1BackgroundSong4");
            barnSound = content.Load<SoundEffect>("Sounds/barnSound");
            bossPunch = content.Load<SoundEffect>("Sounds/machine");
            // CreateInstance can only run after barnSound has loaded, which is why it comes right
            // after that load. The instance, unlike a direct Play call on the effect, can be
            // paused, stopped or set to loop while it plays.
            seiBarn = barnSound.CreateInstance();
            chickenHitSound = content.Load<SoundEffect>("Sounds/chickenHitSound");
            newMessageSound = content.Load<SoundEffect>("Sounds/newMessageSound");
            objectOverSound = content.Load<SoundEffect>("Sounds/objectOverSound");
            unitPut = content.Load<SoundEffect>("Sounds/unitPutSound");
            cowHitSound = content.Load<SoundEffect>("Sounds/cowHitSound");
            pigMudSound = content.Load<SoundEffect>("Sounds/pigMudSound");
            houseSound = content.Load<SoundEffect>("Sounds/houseSound");
            leftPopUpSound = content.Load<SoundEffect>("Sounds/leftPopUpSound");
            balloonHitSound = content.Load<SoundEffect>("Sounds/balloonHitSound");
            gongSound = content.Load<SoundEffect>("Sounds/gongSound");
            commandSound = content.Load<SoundEffect>("Sounds/commandsSound");
            tractorSound = content.Load<SoundEffect>("Sounds/tractorSound");
            cowClickSound = content.Load<SoundEffect>("Sounds/cowClickSound");
            chickenClickSound = content.Load<SoundEffect>("Sounds/chickenClickSound");
            pigClickSound = content.Load<SoundEffect>("Sounds/pigClickSound");
            womenSound = content.Load<SoundEffect>("Sounds/woman");
            // Same pattern as seiBarn: tractorSound must already be loaded when its controllable
            // instance is created, so this line must stay below that load.
            seiTractor = tractorSound.CreateInstance();
            // Each Add appends, so background1Song sits at index 0 and background4Song at index 3.
            bgMusicList.Add(background1Song);
            bgMusicList.Add(background2Song);
            bgMusicList.Add(background3Song);
            bgMusicList.Add(background4Song);

            // Two fonts are kept apart, gamefont and panelfont, so text in the panels can use a
            // different face or size from the rest of the screen.
            gameFont = content.Load<SpriteFont>("gamefont");
            panelFont = content.Load<SpriteFont>("panelfont");
            // The chained assignment makes imgBook and imgBookTemp refer to the same Texture2D at
            // first. If imgBook is later swapped for another texture, such as imgBookGray on the
            // next line, imgBookTemp still holds the normal one to switch back to. The same Name
            // and NameTemp pairing repeats for many textures below.
            imgBook = imgBookTemp = content.Load<Texture2D>("Level1/book");
            imgBookGray = content.Load<Texture2D>("Level1/bookGray");

            ///////////////////////////////
            //background and other unit1s//
            ///////////////////////////////
            bg = content.Load<Texture2D>("Level1/lvl1_bg");
            // The farmer avatar texture is loaded here, but its rectangle is only built in the
            // positions block, after rectTopPanel exists.
            imgFarmerAvatar = content.Load<Texture2D>("Level1/farmerAvatar");
            river1 = content.Load<Texture2D>("Level1/river1");
            river2 = content.Load<Texture2D>("Level1/river2");
            // imgWaterfall is kept in a field because waterfallAnimation below is initialized with
            // it, rather than loading the sheet again at that point.
            imgWaterfall = content.Load<Texture2D>("Level1/waterfallAnimation");
            imgLeftPopUp = content.Load<Texture2D>("Level1/leftPopUp");
            imgLeftPopUpCommands = content.Load<Texture2D>("Level1/leftPopUpCommands");
            // Next and previous buttons each get a normal texture, a Temp copy of it, and a Hover
            // texture; the Temp field keeps the normal image available whenever the main field
            // holds the hover one.
            imgLeftPopUpNext = imgLeftPopUpNextTemp = content.Load<Texture2D>("Level1/leftPopUpNext");
            imgLeftPopUpNextHover = content.Load<Texture2D>("Level1/leftPopUpNextHover");
            imgLeftPopUpPrevious = imgLeftPopUpPreviousTemp = content.Load<Texture2D>("Level1/leftPopUpPrevious");
            imgLeftPopUpPreviousHover = content.Load<Texture2D>("Level1/leftPopUpPreviousHover");
            imgTopPanel = content.Load<Texture2D>("Level1/top_panel");
            imgBottomPanel = content.Load<Texture2D>("Level1/bottom_panel");
            imgMainTower = imgMainTowerTemp = content.Load<Texture2D>("Level1/mainTower");
            imgMainTowerHover = content.Load<Texture2D>("Level1/mainTower_hover");
            // Buildings follow the same trio of main field, Temp copy and Hover texture; the
            // rectangles that place them on the map come later and take their sizes from these
            // textures.
            imgBarn = imgBarnTemp = content.Load<Texture2D>("Level1/barn");
            imgBarnHover = content.Load<Texture2D>("Level1/barn_hover");
            imgHouse = imgHouseTemp = content.Load<Texture2D>("Level1/house");
            imgHouseHover = content.Load<Texture2D>("Level1/houseHover");
            imgField1 = imgField1Temp = content.Load<Texture2D>("Level1/field1");
            imgField1Hover = content.Load<Texture2D>("Level1/field1Hover");
            // Fields 2 to 4 load the same "Level1/field1" and "Level1/field1Hover" assets as field
            // 1. ContentManager caches loads by asset name, so all four plots share one Texture2D
            // instance each for normal and hover, and their rectangles below all get the same
            // size.
            imgField2 = imgField2Temp = content.Load<Texture2D>("Level1/field1");
            imgField2Hover = content.Load<Texture2D>("Level1/field1Hover");
            imgField3 = imgField3Temp = content.Load<Texture2D>("Level1/field1");
            imgField3Hover = content.Load<Texture2D>("Level1/field1Hover");
            imgField4 = imgField4Temp = content.Load<Texture2D>("Level1/field1");
            imgField4Hover = content.Load<Texture2D>("Level1/field1Hover");
            imgWindmillBody = imgWindmillBodyTemp = content.Load<Texture2D>("Level1/wind-mill");
            imgWindmillBodyHover = content.Load<Texture2D>("Level1/wind-millHover");
            // The propeller is stored apart from the windmill body because it is drawn at its own
            // position, posPropeller, worked out from the body's rectangle further down.
            imgPropeller = content.Load<Texture2D>("Level1/propeller");
            imgPropellerHover = content.Load<Texture2D>("Level1/propellerHover");
            // imgPropellerTemp is loaded by a separate call with the same asset name rather than
            // by a chained assignment; through the ContentManager cache it still receives the same
            // texture as imgPropeller.
            imgPropellerTemp = content.Load<Texture2D>("Level1/propeller");
            imgCorn = content.Load<Texture2D>("Level1/corn");
            imgWheat = content.Load<Texture2D>("Level1/wheat");
            imgAlfalfa = content.Load<Texture2D>("Level1/alfalfa");
            imgSack = content.Load<Texture2D>("Level1/sack");
            imgWood = content.Load<Texture2D>("Level1/wood-icon");
            // These crop and resource icon rectangles start at (-50, -50), above and to the left
            // of the origin, with only their size fixed here, taken from each texture so the
            // rectangle matches the drawn image.
            rectCorn = new Rectangle(-50, -50, imgCorn.Width, imgCorn.Height);
            rectWheat = new Rectangle(-50, -50, imgWheat.Width, imgWheat.Height);
            rectAlfalfa = new Rectangle(-50, -50, imgAlfalfa.Width, imgAlfalfa.Height);
            rectSack = new Rectangle(-50, -50, imgSack.Width, imgSack.Height);
            rectWood = new Rectangle(-50, -50, imgWood.Width, imgWood.Height);
            // The building positions overlay is placed at (570, 705) in the positions block, near
            // the first row of build slots, which start at Y 720.
            imgBuildingPositions = content.Load<Texture2D>("Level1/buildingPositions");
            imgPause = imgPauseTemp = content.Load<Texture2D>("Level1/pause");
            imgPauseHover = content.Load<Texture2D>("Level1/pauseHover");
            // Two tooltip backgrounds are loaded; imgUnitTooltip also gives the size of
            // rectUpgradeTooltip and of the three unit tooltip rectangles built later.
            imgTooltip = content.Load<Texture2D>("Level1/tooltip");
            imgUnitTooltip = content.Load<Texture2D>("Level1/unitTooltip");
            // The girl button has normal, Temp, hover and gray textures; only the wife button
            // below is loaded without a gray variant.
            imgGirl = imgGirlTemp = content.Load<Texture2D>("Level1/girlBottomPanel");
            imgGirlHover = content.Load<Texture2D>("Level1/girlBottomPanelHover");
            imgGirlGray = content.Load<Texture2D>("Level1/girlBottomPanelGray");
            imgWife = imgWifeTemp = content.Load<Texture2D>("Level1/wifeBottomPanel");
            imgWifeHover = content.Load<Texture2D>("Level1/wifeBottomPanelHover");
            // The four center panel tower buttons load the small windmill, house, barn and field
            // images, each with a Temp copy plus hover and gray variants.
            imgPanelCenterTower1 = imgPanelCenterTower1Temp = content.Load<Texture2D>("Level1/windmillSmall");
            imgPanelCenterTower1Hover = content.Load<Texture2D>("Level1/windmillSmallHover");
            imgPanelCenterTower1Gray = content.Load<Texture2D>("Level1/windmillSmallGray");
            imgPanelCenterTower2 = imgPanelCenterTower2Temp = content.Load<Texture2D>("Level1/houseSmall");
            imgPanelCenterTower2Hover = content.Load<Texture2D>("Level1/houseSmallHover");
            imgPanelCenterTower2Gray = content.Load<Texture2D>("Level1/houseSmallGray");
            imgPanelCenterTower3 = imgPanelCenterTower3Temp = content.Load<Texture2D>("Level1/barnSmall");
            imgPanelCenterTower3Hover = content.Load<Texture2D>("Level1/barnSmallHover");
            imgPanelCenterTower3Gray = content.Load<Texture2D>("Level1/barnSmallGray");
            imgPanelCenterTower4 = imgPanelCenterTower4Temp = content.Load<Texture2D>("Level1/fieldSmall");
            imgPanelCenterTower4Hover = content.Load<Texture2D>("Level1/fieldSmallHover");
            imgPanelCenterTower4Gray = content.Load<Texture2D>("Level1/fieldSmallGray");
            // imgPanelLeftImg starts as the same cached barn texture as imgBarn, since both load
            // "Level1/barn".
            imgPanelLeftImg = content.Load<Texture2D>("Level1/barn");
            // The three unit buttons for cow, chicken and pig follow the same main, Temp and hover
            // pattern; their gray versions come after the three pairs.
            imgPanelCenterUnit1 = imgPanelCenterUnit1Temp = content.Load<Texture2D>("Level1/cowBottomPanel");
            imgPanelCenterUnit1Hover = content.Load<Texture2D>("Level1/cowBottomPanelHover");
            imgPanelCenterUnit2 = imgPanelCenterUnit2Temp = content.Load<Texture2D>("Level1/chickenBottomPanel");
            imgPanelCenterUnit2Hover = content.Load<Texture2D>("Level1/chickenBottomPanelHover");
            imgPanelCenterUnit3 = imgPanelCenterUnit3Temp = content.Load<Texture2D>("Level1/pigBottomPanel");
            imgPanelCenterUnit3Hover = content.Load<Texture2D>("Level1/pigBottomPanelHover");
            imgPanelCenterUnit1Gray = content.Load<Texture2D>("Level1/cowBottomPanelGray");
            // These two asset names start with a capital letter while the cow one does not; asset
            // names must match the content entries exactly as written.
            imgPanelCenterUnit2Gray = content.Load<Texture2D>("Level1/ChickenBottomPanelGray");
            imgPanelCenterUnit3Gray = content.Load<Texture2D>("Level1/PigBottomPanelGray");
            // Left panel portraits for the enemy types and the boss, looked up by the asset names
            // given here.
            imgPanelLeftImgWorker = content.Load<Texture2D>("Level1/workerBottomPanel");
            imgPanelLeftImgHammersmith = content.Load<Texture2D>("Level1/hammersmithBottomPanel");
            imgPanelLeftImgSDUX4 = content.Load<Texture2D>("Level1/sdux4BottomPanel");
            imgPanelLeftImgDogroid = content.Load<Texture2D>("Level1/dogroidBottomPanel");
            imgPanelLeftImgBoss = content.Load<Texture2D>("Level1/baggerBottomPanel");
            // Left panel images for each building and for the field, kept apart from the small
            // building icons used as buttons.
            imgPanelLeftMainTower = content.Load<Texture2D>("Level1/mainTowerPanelLeft");
            imgPanelLeftBarn = content.Load<Texture2D>("Level1/barnPanelLeft");
            imgPanelLeftHouse = content.Load<Texture2D>("Level1/housePanelLeft");
            imgPanelLeftField = content.Load<Texture2D>("Level1/imgBottomPanelLeftField");
            // The mill gets normal, Temp, gray and hover textures; rectWindmillMill and
            // rectMillOver below take their size from imgWindmillMill.
            imgWindmillMill = imgWindmillMillTemp = content.Load<Texture2D>("Level1/mill");
            imgWindmillMillGray = content.Load<Texture2D>("Level1/millGray");
            imgWindmillMillHover = content.Load<Texture2D>("Level1/millHover");
            imgWindmillPanelLeft = content.Load<Texture2D>("Level1/windmillPanelLeft");
            imgDismiss = imgDismissTemp = content.Load<Texture2D>("Level1/dismiss");
            imgDismissHover = content.Load<Texture2D>("Level1/dismissHover");
            imgPanelLeftImgFarmer = content.Load<Texture2D>("Level1/farmerPanelLeft");
            imgPanelLeftImgWoman = content.Load<Texture2D>("Level1/womanPanelLeft");
            imgPanelLeftBoy = content.Load<Texture2D>("Level1/boyLeftPanel");
            // Stat icons for health, armor, damage and speed, drawn in 30 by 30 rectangles set in
            // the positions block, not at the textures' own sizes.
            imgHealth = content.Load<Texture2D>("Level1/health");
            imgArmor = content.Load<Texture2D>("Level1/armor");
            imgDamage = content.Load<Texture2D>("Level1/damage");
            imgSpeed = content.Load<Texture2D>("Level1/speed");
            // These load the same asset names as the imgPanelCenterTower textures above, so
            // through the cache they refer to the same Texture2D instances under a second set of
            // field names.
            barnSmall = content.Load<Texture2D>("Level1/barnSmall");
            barnSmallHover = content.Load<Texture2D>("Level1/barnSmallHover");
            fieldSmall = content.Load<Texture2D>("Level1/fieldSmall");
            fieldSmallHover = content.Load<Texture2D>("Level1/fieldSmallHover");
            houseSmall = content.Load<Texture2D>("Level1/houseSmall");
            houseSmallHover = content.Load<Texture2D>("Level1/houseSmallHover");
            windmillSmall = content.Load<Texture2D>("Level1/windmillSmall");
            windmillSmallHover = content.Load<Texture2D>("Level1/windmillSmallHover");
            // Book, girl and wife rectangles take their size from the textures; the Over
            // rectangles copy the button sizes, while the tooltip rectangles use fixed pixel sizes
            // such as 226 by 40, not tied to any texture.
            rectBook = new Rectangle(-50, -50, imgBook.Width, imgBook.Height);
            rectGirl = new Rectangle(-50, -50, imgGirl.Width, imgGirl.Height);
            rectGirlOver = new Rectangle(-50, -50, imgGirl.Width, imgGirl.Height);
            // The widths of the fixed tooltip rectangles differ from one another (226, 350, 260,
            // 280, 300, 150), each a fixed pixel size set here.
            rectTooltipGirl = new Rectangle(-50, -50, 226, 40);
            rectWife = new Rectangle(-50, -50, imgWife.Width, imgWife.Height);
            rectWifeOver = new Rectangle(-50, -50, imgWife.Width, imgWife.Height);
            rectTooltipWife = new Rectangle(-50, -50, 350, 40);
            rectTooltipWindmillMoving = new Rectangle(-50, -50, 260, 35);
            rectTooltipBarn = new Rectangle(-50, -50, 280, 35);
            rectTooltipHouse = new Rectangle(-50, -50, 300, 35);
            rectTooltipGate = new Rectangle(-50, -50, 150, 40);
            rectUpgradeTooltip = new Rectangle(-50, -50, imgUnitTooltip.Width, imgUnitTooltip.Height);
            // The left pop-up starts 550 pixels left of the origin and is centered on Y by
            // subtracting 160 from half the screen height; with screenHeight 768 the Y is 384 -
            // 160 = 224. screenHeight must already hold the real height when this runs.
            rectLeftPopUp = new Rectangle(-550, screenHeight / 2 - 160, imgLeftPopUp.Width, imgLeftPopUp.Height);
            rectLeftPopUpCommands = new Rectangle(-550, screenHeight / 2 - 160, imgLeftPopUpCommands.Width, imgLeftPopUpCommands.Height);
            // The pop-up content area has a fixed size of 400 by 219, not taken from a texture.
            rectLeftPopUpContent = new Rectangle(-50, -50, 400, 219);
            rectLeftPopUpNext = new Rectangle(-50, -50, imgLeftPopUpNext.Width, imgLeftPopUpNext.Height);
            rectLeftPopUpPrevious = new Rectangle(-50, -50, imgLeftPopUpPrevious.Width, imgLeftPopUpPrevious.Height);
            // rectWindmillMill and rectMillOver share one size, so a rectangle used for the mill
            // image and one used for its hover area cover the same area once they share a
            // position.
            rectWindmillMill = new Rectangle(-50, -50, imgWindmillMill.Width, imgWindmillMill.Height);
            rectMillOver = new Rectangle(-50, -50, imgWindmillMill.Width, imgWindmillMill.Height);
            rectTooltipWindmill = new Rectangle(-50, -50, 300, 40);
            rectTooltipFarmerIsWorking = new Rectangle(-50, -50, 250, 40);

            //positions
            rectTopPanel = new Rectangle(0, 0, imgTopPanel.Width, imgTopPanel.Height);
            // The avatar is placed 45 pixels left of the top panel's X, so with the panel at (0,
            // 0) it starts at (-45, 0), 40 by 40.
            rectFarmerAvatar = new Rectangle(rectTopPanel.X - 45, rectTopPanel.Y, 40, 40);
            // The bottom panel also starts at (0, 0); every bottom panel element below adds
            // offsets to its X and Y, so the panel must be assigned before them.
            rectBottomPanel = new Rectangle(0, 0, imgBottomPanel.Width, imgBottomPanel.Height);
            rectPause = new Rectangle(-50, -50, imgPause.Width, imgPause.Height);
            // Buildings are placed at fixed coordinates; the barn at (855, 417) sits 83 pixels
            // above the main tower at (855, 500).
            rectMainTower = new Rectangle(855, 500, imgMainTower.Width, imgMainTower.Height);
            rectBarn = new Rectangle(855, 417, imgBarn.Width, imgBarn.Height);
            rectHouse = new Rectangle(1190, 417, imgHouse.Width, imgHouse.Height);
            // The four plots form two rows: Y 530 for fields 1 and 2 and Y 620 for fields 3 and 4.
            // Field 1's X and Y are the base for the farmer, the woman and the pump, and field 3's
            // for the slingshot and the boy.
            rectField1 = new Rectangle(1115, 530, imgField1.Width, imgField1.Height);
            rectField2 = new Rectangle(1208, 530, imgField2.Width, imgField2.Height);
            rectField3 = new Rectangle(1085, 620, imgField3.Width, imgField3.Height);
            rectField4 = new Rectangle(1185, 620, imgField4.Width, imgField4.Height);
            rectWindmillBody = new Rectangle(785, 580, imgWindmillBody.Width, imgWindmillBody.Height);
            // The propeller position is an offset from the windmill body: (785 + 26, 580 + 22) =
            // (811, 602). It is read once here, so moving rectWindmillBody later does not move it.
            posPropeller = new Vector2(rectWindmillBody.X + 26, rectWindmillBody.Y + 22);
            rectBuildingPositions = new Rectangle(570, 705, imgBuildingPositions.Width, imgBuildingPositions.Height);
            // The four stat icon rectangles share a fixed size of 30 by 30 and start at (-50,
            // -50).
            rectHealth = new Rectangle(-50, -50, 30, 30);
            rectArmor = new Rectangle(-50, -50, 30, 30);
            rectDamage = new Rectangle(-50, -50, 30, 30);
            rectSpeed = new Rectangle(-50, -50, 30, 30);

            //Towers for building
            rectTower1 = new Rectangle(945, 720, 50, 50);
            rectTower2 = new Rectangle(883, 720, 50, 50);
            rectTower3 = new Rectangle(823, 720, 50, 50);
            rectTower4 = new Rectangle(763, 720, 50, 50);
            rectTower5 = new Rectangle(703, 720, 50, 50);
            rectTower6 = new Rectangle(750, 880, 50, 50);
            rectTower7 = new Rectangle(605, 830, 50, 50);
            rectTower8 = new Rectangle(605, 939, 50, 50);
            rectTower9 = new Rectangle(710, 1040, 50, 50);
            rectTower10 = new Rectangle(830, 1090, 50, 50);
            rectTower11 = new Rectangle(980, 1085, 50, 50);
            rectTower12 = new Rectangle(980, 970, 50, 50);
            rectTower13 = new Rectangle(980, 1025, 50, 50);
            rectTower14 = new Rectangle(960, 855, 50, 50);
            rectTower15 = new Rectangle(1110, 720, 50, 50);
            // Rectangle is a struct, so each assignment copies the value into rectCells. Changing
            // rectTower1 afterwards does not change rectCells[0], and rectCells must already have
            // at least 15 slots, indices 0 to 14, or these indexed writes throw.
            rectCells[0] = rectTower1;
            rectCells[1] = rectTower2;
            rectCells[2] = rectTower3;
            rectCells[3] = rectTower4;
            rectCells[4] = rectTower5;
            rectCells[5] = rectTower6;
            rectCells[6] = rectTower7;
            rectCells[7] = rectTower8;
            rectCells[8] = rectTower9;
            rectCells[9] = rectTower10;
            rectCells[10] = rectTower11;
            rectCells[11] = rectTower12;
            rectCells[12] = rectTower13;
            rectCells[13] = rectTower14;
            rectCells[14] = rectTower15;

            // The gate is built at (500, 600) with two health bar textures and three gate images
            // for full, medium and low states, all loaded inline here rather than kept in fields
            // of this class.
            gate = new Gate(new Vector2(500, 600), content.Load<Texture2D>("Level1/healthBar"), content.Load<Texture2D>("Level1/healthBarRed"),
               content.Load<Texture2D>("Level1/gateFull"), content.Load<Texture2D>("Level1/gateMedium"), content.Load<Texture2D>("Level1/gateLow"));

            // With the bottom panel at (0, 0) this gives (10, -36), sized to imgPanelLeftBarn, so
            // that texture must already be loaded.
            rectPanelLeftImg = new Rectangle(rectBottomPanel.X + 10, rectBottomPanel.Y - 36, imgPanelLeftBarn.Width, imgPanelLeftBarn.Height);
            // The center info area spans 500 by 80 from (350, 20) relative to the bottom panel.
            rectPanelCenterInfo = new Rectangle(rectBottomPanel.X + 350, rectBottomPanel.Y + 20, 500, 80);
            // The tower buttons sit at X offsets 368, 464, 560 and 660 and Y offset 25, each 80 by
            // 80; with the panel at (0, 0) the first is at (368, 25).
            rectPanelCenterTower1 = new Rectangle(rectBottomPanel.X + 368, rectBottomPanel.Y + 25, 80, 80);
            rectPanelCenterTower2 = new Rectangle(rectBottomPanel.X + 464, rectBottomPanel.Y + 25, 80, 80);
            rectPanelCenterTower3 = new Rectangle(rectBottomPanel.X + 560, rectBottomPanel.Y + 25, 80, 80);
            rectPanelCenterTower4 = new Rectangle(rectBottomPanel.X + 660, rectBottomPanel.Y + 25, 80, 80);
            // The three unit buttons use the same X offsets and size as the first three tower
            // buttons, so both sets cover the same area of the panel.
            rectPanelCenterUnit1 = new Rectangle(rectBottomPanel.X + 368, rectBottomPanel.Y + 25, 80, 80);
            rectPanelCenterUnit2 = new Rectangle(rectBottomPanel.X + 464, rectBottomPanel.Y + 25, 80, 80);
            rectPanelCenterUnit3 = new Rectangle(rectBottomPanel.X + 560, rectBottomPanel.Y + 25, 80, 80);
            // The dismiss button is 60 by 60 at X offset 650, which overlaps the area of the
            // fourth tower button at offset 660.
            rectDismiss = new Rectangle(rectBottomPanel.X + 650, rectBottomPanel.Y + 25, 60, 60);
            rectTooltipDismiss = new Rectangle(-50, -50, 229, 40);
            // The three unit tooltip rectangles take their size from imgUnitTooltip, so that
            // texture must be loaded before this point.
            rectUnitTooltip = new Rectangle(-50, -50, imgUnitTooltip.Width, imgUnitTooltip.Height);
            rectUnitTooltip2 = new Rectangle(-50, -50, imgUnitTooltip.Width, imgUnitTooltip.Height);
            rectUnitTooltip3 = new Rectangle(-50, -50, imgUnitTooltip.Width, imgUnitTooltip.Height);
            rectTooltipMud = new Rectangle(-50, -50, 200, 40);
            // Each of the three selected-unit images has a main field, a Temp copy, an opacity
            // version and a gray version.
            imgPanelCenterUnitSelected1 = imgPanelCenterUnitSelectedTemp1 = content.Load<Texture2D>("Level1/imgPanelCenterUnitSelected1");
            imgPanelCenterUnitSelectedOpacity1 = content.Load<Texture2D>("Level1/imgPanelCenterUnitSelectedOpacity1");
            imgPanelCenterUnitSelectedGray1 = content.Load<Texture2D>("Level1/imgPanelCenterUnitSelected1Gray");
            imgPanelCenterUnitSelected2 = imgPanelCenterUnitSelectedTemp2 = content.Load<Texture2D>("Level1/imgPanelCenterUnitSelected2");
            imgPanelCenterUnitSelectedOpacity2 = content.Load<Texture2D>("Level1/imgPanelCenterUnitSelectedOpacity2");
            imgPanelCenterUnitSelectedGray2 = content.Load<Texture2D>("Level1/imgPanelCenterUnitSelected2Gray");
            imgPanelCenterUnitSelected3 = imgPanelCenterUnitSelectedTemp3 = content.Load<Texture2D>("Level1/imgPanelCenterUnitSelected3");
            imgPanelCenterUnitSelectedOpacity3 = content.Load<Texture2D>("Level1/imgPanelCenterUnitSelectedOpacity3");
            imgPanelCenterUnitSelectedGray3 = content.Load<Texture2D>("Level1/imgPanelCenterUnitSelected3Gray");
            // The selected-unit rectangle starts at (-200, 0) with zero width and height, so
            // Rectangle.Contains returns false for every point until it is given a size.
            rectPanelCenterUnitSelected = new Rectangle(-200, 0, 0, 0);

            ///////////
            //Sprites//
            ///////////
            imgFadeAwayEnemy = content.Load<Texture2D>("Level1/fadeAwayEnemy");
            // The slingshot sits 100 pixels left of and 10 below field 3: (1085 - 100, 620 + 10) =
            // (985, 630). It must be initialized before the next two statements, which read its
            // Position.
            slightShotAnimation.Initialize(content.Load<Texture2D>("Level1/slightShotAnimation"), new Vector2(rectField3.X - 100, rectField3.Y + 10),
                44, 40, 1, 70, Color.White, true, 1f, true, false);
            // The balloon starts at the slingshot's position; Vector2 is a struct, so this copies
            // the position as it stands now.
            boyBalloonAnimation.Initialize(content.Load<Texture2D>("Level1/balloonAnimation"), content.Load<Texture2D>("Level1/balloonAnimation"),
                slightShotAnimation.Position, 25, 25, 1, 60, Color.White, false, 1f, true);
            // The boy's animation starts at Vector2.Zero; boy.Initialize below receives its own
            // start position.
            boyAnimation.Initialize(content.Load<Texture2D>("Level1/boyAnimationStill"), content.Load<Texture2D>("Level1/boyAnimationStill"),
                Vector2.Zero, 22, 25, 5, 100, Color.White, false, 1f, true);
            // The boy starts at (1085 - 135, 620 + 10) = (950, 630), 35 pixels left of the
            // slingshot. He receives both animations, his button, selection, direction and target
            // textures, and the enemy collections workers, hammersmiths, sdux4s, dogroids and
            // bosses, so those collections must exist before this call.
            boy.Initialize(boyAnimation, boyBalloonAnimation, new Vector2(rectField3.X - 135, rectField3.Y + 10), content.Load<Texture2D>("Level1/boyBottomPanel"),
                content.Load<Texture2D>("Level1/boyBottomPanelHover"), content.Load<Texture2D>("Level1/buttonMudOver"),
                content.Load<Texture2D>("Level1/selectedFriend"), content.Load<Texture2D>("Level1/boyAnimationStill"), content.Load<Texture2D>("Level1/boyAnimationLeft"),
                content.Load<Texture2D>("Level1/boyAnimationRight"), content.Load<Texture2D>("Level1/target"), slightShotAnimation.Position,
                slightShotAnimation, workers, hammersmiths, sdux4s, dogroids, bosses);
            //house
            houseSmoke.Initialize(content.Load<Texture2D>("Level1/houseSmoke"), new Vector2(rectHouse.X + 74, rectHouse.Y - 26),
                23, 30, 9, 200, Color.White, false, 1f, true, false);
            // The book animation gets a normal and a gray sheet and starts at Vector2.Zero.
            leftPopUpBookAnimation.Initialize(content.Load<Texture2D>("Level1/leftPopUpBookAnimation"), content.Load<Texture2D>("Level1/leftPopUpBookAnimationGray"),
                Vector2.Zero, 82, 50, 11, 60, Color.White, false, 1f, true);
            // The singing animation is offset from the house to (1190 + 30, 417 + 30) = (1220,
            // 447).
            womenAnimSing.Initialize(content.Load<Texture2D>("Level1/wifeAnimSing"), new Vector2(rectHouse.X + 30, rectHouse.Y + 30),
                285, 157, 1, 200, Color.White, false, 1f, true, false);
            // The big waterfall is at (1190 + 485, 417 - 420) = (1675, -3), so it starts 3 pixels
            // above the top edge.
            waterfallBigAnimation.Initialize(content.Load<Texture2D>("Level1/waterfallBigAnimation"), new Vector2(rectHouse.X + 485, rectHouse.Y - 420),
                274, 170, 4, 200, Color.White, false, 1f, true, false);
            // This waterfall reuses imgWaterfall from the start of the method, placed at (1740,
            // 147).
            waterfallAnimation.Initialize(imgWaterfall, new Vector2(rectHouse.X + 550, rectHouse.Y - 270),
                92, 50, 6, 400, Color.White, false, 1f, true, false);
            // The pump is at (1115 - 35, 530 + 70) = (1080, 600), below and left of field 1. It
            // must be initialized before farmer.Initialize, which receives it.
            pumpAnimation.Initialize(content.Load<Texture2D>("Level1/imgWaterPump"), new Vector2(rectField1.X - 35, rectField1.Y + 70),
                31, 42, 1, 500, Color.White, true, 1f, true, false);
            // The lights use a fixed position, (1621, 1031), which falls inside rectMayan, set at
            // the end of the method as X 1510 to 1740 and Y 1005 to 1125.
            mayanLightsAnimation.Initialize(content.Load<Texture2D>("Level1/mayanLights"), new Vector2(1621, 1031),
                30, 12, 2, 5000, Color.White, false, 1f, true, false);

            //sheep
            sheepAnimation.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 100, rectHouse.Y - 136),
                15, 13, 5, 400, Color.White, false, 1f, true, false);
            // The second sheep is at (1190 + 110, 417 - 125) = (1300, 292).
            sheepAnimation2.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 110, rectHouse.Y - 125),
                15, 13, 5, 300, Color.White, false, 1f, true, false);
            sheepAnimation3.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 120, rectHouse.Y - 110),
                15, 13, 5, 700, Color.White, false, 1f, true, false);
            sheepAnimation4.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 170, rectHouse.Y - 110),
                15, 13, 5, 500, Color.White, false, 1f, true, false);
            sheepAnimation5.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 140, rectHouse.Y - 120),
                15, 13, 5, 450, Color.White, false, 1f, true, false);
            sheepAnimation6.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 88, rectHouse.Y - 100),
                15, 13, 5, 400, Color.White, false, 1f, true, false);
            sheepAnimation7.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 150, rectHouse.Y - 70),
                15, 13, 5, 350, Color.White, false, 1f, true, false);
            sheepAnimation8.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 170, rectHouse.Y - 70),
                15, 13, 5, 650, Color.White, false, 1f, true, false);
            sheepAnimation9.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 190, rectHouse.Y - 78),
                15, 13, 5, 450, Color.White, false, 1f, true, false);
            sheepAnimation10.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 140, rectHouse.Y - 110),
                15, 13, 5, 300, Color.White, false, 1f, true, false);
            // From here on the last argument is true instead of false, for sheep 11 to 15.
            sheepAnimation11.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 120, rectHouse.Y - 70),
                15, 13, 5, 300, Color.White, false, 1f, true, true);
            sheepAnimation12.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 130, rectHouse.Y - 135),
                15, 13, 5, 350, Color.White, false, 1f, true, true);
            sheepAnimation13.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 120, rectHouse.Y - 90),
                15, 13, 5, 400, Color.White, false, 1f, true, true);
            sheepAnimation14.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 130, rectHouse.Y - 100),
                15, 13, 5, 350, Color.White, false, 1f, true, true);
            sheepAnimation15.Initialize(content.Load<Texture2D>("Level1/sheepAnim"), new Vector2(rectHouse.X + 150, rectHouse.Y - 100),
                15, 13, 5, 300, Color.White, false, 1f, true, true);
            // Field 1 starts at its rectangle's position, (1115, 530). Its crop, button, bucket,
            // shovel and water textures are loaded by name, and the cache gives all four fields
            // the same instances.
            field1.Initialize(new Vector2(rectField1.X, rectField1.Y), content.Load<Texture2D>("Level1/alfalfaAnimation"),
                content.Load<Texture2D>("Level1/cornAnimation"), content.Load<Texture2D>("Level1/wheatAnimation"),
                content.Load<Texture2D>("Level1/imgBottomPanelAlfalfa"), content.Load<Texture2D>("Level1/imgBottomPanelAlfalfaHover"),
                content.Load<Texture2D>("Level1/imgBottomPanelAlfalfaGray"), content.Load<Texture2D>("Level1/imgBottomPanelCorn"),
                content.Load<Texture2D>("Level1/imgBottomPanelCornHover"), content.Load<Texture2D>("Level1/imgBottomPanelCornGray"),
                content.Load<Texture2D>("Level1/imgBottomPanelWheat"), content.Load<Texture2D>("Level1/imgBottomPanelWheatHover"),
                content.Load<Texture2D>("Level1/imgBottomPanelWheatGray"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucket"), content.Load<Texture2D>("Level1/imgBottomPaneBucketHover"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucketGray"), content.Load<Texture2D>("Level1/imgBottomPaneBucketStop"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucketStopHover"),
                content.Load<Texture2D>("Level1/shovel"), content.Load<Texture2D>("Level1/bucket"), content.Load<Texture2D>("Level1/bucketStop"),
                content.Load<Texture2D>("Level1/imgWaterScale"), content.Load<Texture2D>("Level1/waterLevel"));

            // Field 2 gets the same textures as field 1 and differs only in its start position,
            // (1208, 530).
            field2.Initialize(new Vector2(rectField2.X, rectField2.Y), content.Load<Texture2D>("Level1/alfalfaAnimation"),
                content.Load<Texture2D>("Level1/cornAnimation"), content.Load<Texture2D>("Level1/wheatAnimation"),
                content.Load<Texture2D>("Level1/imgBottomPanelAlfalfa"), content.Load<Texture2D>("Level1/imgBottomPanelAlfalfaHover"),
                content.Load<Texture2D>("Level1/imgBottomPanelAlfalfaGray"), content.Load<Texture2D>("Level1/imgBottomPanelCorn"),
                content.Load<Texture2D>("Level1/imgBottomPanelCornHover"), content.Load<Texture2D>("Level1/imgBottomPanelCornGray"),
                content.Load<Texture2D>("Level1/imgBottomPanelWheat"), content.Load<Texture2D>("Level1/imgBottomPanelWheatHover"),
                content.Load<Texture2D>("Level1/imgBottomPanelWheatGray"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucket"), content.Load<Texture2D>("Level1/imgBottomPaneBucketHover"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucketGray"), content.Load<Texture2D>("Level1/imgBottomPaneBucketStop"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucketStopHover"),
                content.Load<Texture2D>("Level1/shovel"), content.Load<Texture2D>("Level1/bucket"), content.Load<Texture2D>("Level1/bucketStop"),
                content.Load<Texture2D>("Level1/imgWaterScale"), content.Load<Texture2D>("Level1/waterLevel"));

            // Field 3 starts at (1085, 620).
            field3.Initialize(new Vector2(rectField3.X, rectField3.Y), content.Load<Texture2D>("Level1/alfalfaAnimation"),
                content.Load<Texture2D>("Level1/cornAnimation"), content.Load<Texture2D>("Level1/wheatAnimation"),
                content.Load<Texture2D>("Level1/imgBottomPanelAlfalfa"), content.Load<Texture2D>("Level1/imgBottomPanelAlfalfaHover"),
                content.Load<Texture2D>("Level1/imgBottomPanelAlfalfaGray"), content.Load<Texture2D>("Level1/imgBottomPanelCorn"),
                content.Load<Texture2D>("Level1/imgBottomPanelCornHover"), content.Load<Texture2D>("Level1/imgBottomPanelCornGray"),
                content.Load<Texture2D>("Level1/imgBottomPanelWheat"), content.Load<Texture2D>("Level1/imgBottomPanelWheatHover"),
                content.Load<Texture2D>("Level1/imgBottomPanelWheatGray"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucket"), content.Load<Texture2D>("Level1/imgBottomPaneBucketHover"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucketGray"), content.Load<Texture2D>("Level1/imgBottomPaneBucketStop"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucketStopHover"),
                content.Load<Texture2D>("Level1/shovel"), content.Load<Texture2D>("Level1/bucket"), content.Load<Texture2D>("Level1/bucketStop"),
                content.Load<Texture2D>("Level1/imgWaterScale"), content.Load<Texture2D>("Level1/waterLevel"));

            // Field 4 starts at (1185, 620); all four fields must be initialized before
            // farmer.Initialize receives them.
            field4.Initialize(new Vector2(rectField4.X, rectField4.Y), content.Load<Texture2D>("Level1/alfalfaAnimation"),
                content.Load<Texture2D>("Level1/cornAnimation"), content.Load<Texture2D>("Level1/wheatAnimation"),
                content.Load<Texture2D>("Level1/imgBottomPanelAlfalfa"), content.Load<Texture2D>("Level1/imgBottomPanelAlfalfaHover"),
                content.Load<Texture2D>("Level1/imgBottomPanelAlfalfaGray"), content.Load<Texture2D>("Level1/imgBottomPanelCorn"),
                content.Load<Texture2D>("Level1/imgBottomPanelCornHover"), content.Load<Texture2D>("Level1/imgBottomPanelCornGray"),
                content.Load<Texture2D>("Level1/imgBottomPanelWheat"), content.Load<Texture2D>("Level1/imgBottomPanelWheatHover"),
                content.Load<Texture2D>("Level1/imgBottomPanelWheatGray"), 
                content.Load<Texture2D>("Level1/imgBottomPaneBucket"), content.Load<Texture2D>("Level1/imgBottomPaneBucketHover"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucketGray"), content.Load<Texture2D>("Level1/imgBottomPaneBucketStop"),
                content.Load<Texture2D>("Level1/imgBottomPaneBucketStopHover"),
                content.Load<Texture2D>("Level1/shovel"), content.Load<Texture2D>("Level1/bucket"), content.Load<Texture2D>("Level1/bucketStop"),
                content.Load<Texture2D>("Level1/imgWaterScale"), content.Load<Texture2D>("Level1/waterLevel"));

            //farmer
            farmerAnimation.Initialize(content.Load<Texture2D>("Level1/farmerAnimationStill"), content.Load<Texture2D>("Level1/farmerAnimationTop"),
                content.Load<Texture2D>("Level1/farmerAnimationRight"), content.Load<Texture2D>("Level1/farmerAnimationBottom"),
                content.Load<Texture2D>("Level1/farmerAnimationLeft"), content.Load<Texture2D>("Level1/tractorTop"), content.Load<Texture2D>("Level1/tractorBottom"),
                content.Load<Texture2D>("Level1/farmerAnimationPlantUp"), content.Load<Texture2D>("Level1/tractorLeft"), content.Load<Texture2D>("Level1/tractorRight"),
                new Vector2(rectField1.X + 75, rectField1.Y + 56), 26, 28, 5, 100, Color.White, false, 1f, true, false);
            // The farmer gets the same start position as its animation, all four fields, the pump
            // animation and a tractor texture.
            farmer.Initialize(farmerAnimation, new Vector2(rectField1.X + 75, rectField1.Y + 56), content.Load<Texture2D>("Level1/selectedFriend"),
                field1, field2, field3, field4, pumpAnimation, content.Load<Texture2D>("Level1/tractor"));

            //woman
            womanAnimation.Initialize(content.Load<Texture2D>("Level1/wifeAnimation"), content.Load<Texture2D>("Level1/wifeAnimation"),
                content.Load<Texture2D>("Level1/wifeAnimation"), content.Load<Texture2D>("Level1/wifeAnimation"),
                new Vector2(rectField1.X + 75, rectField1.Y - 106), 20, 28, 5, 200, Color.White, false, 1f, true);
            woman.Initialize(womanAnimation, new Vector2(rectField1.X - 80, rectField1.Y - 120), content.Load<Texture2D>("Level1/selectedFriend"));

            //messages init
            messages.Add(content.Load<Texture2D>("Level1/message1"));
            messages.Add(content.Load<Texture2D>("Level1/message2"));
            messages.Add(content.Load<Texture2D>("Level1/message3"));
            messages.Add(content.Load<Texture2D>("Level1/message4"));
            imgMessage5 = content.Load<Texture2D>("Level1/message5");
            imgMessage6 = content.Load<Texture2D>("Level1/message6");
            // Fifteen wave message textures, numbered 1 to 15, each in its own field.
            imgMessageWave1 = content.Load<Texture2D>("Level1/messageWave1");
            imgMessageWave2 = content.Load<Texture2D>("Level1/messageWave2");
            imgMessageWave3 = content.Load<Texture2D>("Level1/messageWave3");
            imgMessageWave4 = content.Load<Texture2D>("Level1/messageWave4");
            imgMessageWave5 = content.Load<Texture2D>("Level1/messageWave5");
            imgMessageWave6 = content.Load<Texture2D>("Level1/messageWave6");
            imgMessageWave7 = content.Load<Texture2D>("Level1/messageWave7");
            imgMessageWave8 = content.Load<Texture2D>("Level1/messageWave8");
            imgMessageWave9 = content.Load<Texture2D>("Level1/messageWave9");
            imgMessageWave10 = content.Load<Texture2D>("Level1/messageWave10");
            imgMessageWave11 = content.Load<Texture2D>("Level1/messageWave11");
            imgMessageWave12 = content.Load<Texture2D>("Level1/messageWave12");
            imgMessageWave13 = content.Load<Texture2D>("Level1/messageWave13");
            imgMessageWave14 = content.Load<Texture2D>("Level1/messageWave14");
            imgMessageWave15 = content.Load<Texture2D>("Level1/messageWave15");
            // Four new-enemy messages, one per numbered asset.
            imgMessageUnit1 = content.Load<Texture2D>("Level1/messageNewEnemy1");
            imgMessageUnit2 = content.Load<Texture2D>("Level1/messageNewEnemy2");
            imgMessageUnit3 = content.Load<Texture2D>("Level1/messageNewEnemy3");
            imgMessageUnit4 = content.Load<Texture2D>("Level1/messageNewEnemy4");
            imgMessageMill = content.Load<Texture2D>("Level1/messageMill");

            //animals
            imgCowLeft = content.Load<Texture2D>("Level1/cowLeftPanel");
            imgChickenLeft = content.Load<Texture2D>("Level1/chickenLeftPanel");
            imgPigLeft = content.Load<Texture2D>("Level1/pigLeftPanel");

            //achievements
            imgAchievementGrower = content.Load<Texture2D>("Achievements/achievementGrower");
            imgAchievementDefender = content.Load<Texture2D>("Achievements/achievementDefender");
            imgAchievementGreengreeneverywhere = content.Load<Texture2D>("Achievements/achievementGreengreeneverywhere");
            imgAchievementPopcorn = content.Load<Texture2D>("Achievements/achievementPopcorn");
            imgAchievementWheatness = content.Load<Texture2D>("Achievements/achievementWheatness");
            imgAchievementPartytime = content.Load<Texture2D>("Achievements/achievementPartytime");
            imgAchievementScrapiron = content.Load<Texture2D>("Achievements/achievementScrapiron");
            imgAchievementExplorer = content.Load<Texture2D>("Achievements/achievementExplorer");
            imgAchievementGatekeeper = content.Load<Texture2D>("Achievements/achievementGatekeeper");
            imgAchievementMadeit = content.Load<Texture2D>("Achievements/achievementMadeit");

            // Three fixed map rectangles; rectMayan contains the mayan lights position set
            // earlier.
            rectMountRushmore = new Rectangle(850, 50, 400, 150);
            rectNiagara = new Rectangle(1700, 10, 260, 130);
            rectMayan = new Rectangle(1510, 1005, 230, 120);

            // Resets the game's elapsed time counter, so the long stretch spent loading does not
            // reach the next update as one long frame that the fixed-step loop would try to catch
            // up on.
            ScreenManager.Game.ResetElapsedTime();
        }
    }
}
