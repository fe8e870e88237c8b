/*
 * Holds one placed pig: its animation, health bar, range circle, and the textures and rectangles
 * for its mud and upgrade buttons. Initialize must run before anything else, since Width, Height,
 * Update and Draw all read the EnemyAnimation it stores. Update advances the animation, counts
 * down the mud cycle one whole second at a time, and resizes the health bar. Draw then paints
 * those pieces, which stay public fields for other code to read and set.
 */
namespace ZenneNo
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    class Pig
    {
        TimeSpan creationTime;
        public Rectangle rectRangeCircle;
        public Texture2D imgRangeCircle;

        public Rectangle rectHealthBar;
        public Texture2D imgHealthBar, imgMud, imgMudGray, imgMudTemp, imgMud2, imgMudGray2, imgMudTemp2;
        public Rectangle rectMud;
        public Texture2D imgButtonMud, imgButtonMudHover, imgButtonMudTemp;
        public Rectangle rectButtonMud;
        TimeSpan currentTotalGameTime = TimeSpan.Zero;
        public bool isButtonClicked = false;

        public Texture2D imgButtonMudOver;
        public Rectangle rectButtonMudOver;
        public float buttonMudOverMax;
        public bool mudPut = false;
        public bool mudCycle = false;
        public float mudCycleMaxTime = 20;
        public float mudCycleSeconds = 0;

        public bool isClicked = false;
        public bool upgraded = false;

        // Animation representing the enemy
        public Animation EnemyAnimation;

        // Stats
        public int Health = 120;
        public int MaxHealth = 120;
        /// <summary>
        /// Static, so these three amounts are shared by every Pig rather than held per instance.
        /// </summary>
        public static int corn = 10;
        public static int wheat = 5;
        public static int alfalfa = 5;
        public int upgradedCorn=15;
        public int upgradedWheat = 10;
        public int upgradedAlfalfa = 10;
        public int upgradedHealth = 140;
        public int upgradedMaxHealth = 140;
        public int Damage = 0;
        public int upgradedDamage = 0;
        public int Armor = 0;
        public int upgradedArmor = 0;
        public string Speed="-";

        public Vector2 Position;
        public bool Active;

        public int cellPosition;

        public int Value;
        public int Width
        {
            get { return EnemyAnimation.FrameWidth; }
        }
        public int Height
        {
            get { return EnemyAnimation.FrameHeight; }
        }

        public Texture2D imgUpgrade, imgUpgradeGray, imgUpgradeTemp, imgUpgradeHover;
        public Rectangle rectUpgrade;
        public Texture2D imgAnimationStill2;
        // The speed at which the enemy moves
        private float enemyMoveSpeed;

        // Initialize uses the data passed in from the EnemyManager in order
        // to setup the enemy
        public void Initialize(Animation animation, Vector2 position, int cellPosition1, Texture2D imgHealthBar1, Texture2D imgRangeCircle1, Texture2D imgMud1, Texture2D imgMud21, Texture2D imgMudGray1, Texture2D imgMudGray21, Texture2D imgButtonMud1, Texture2D imgButtonMudHover1, Texture2D imgButtonMudOver1, Texture2D imgUpgrade1, Texture2D imgUpgradeHover1, Texture2D imgUpgradeGray1, TimeSpan creationTime1, Texture2D imgAnimStill21)
        {
            EnemyAnimation = animation;
            Position = position;
            EnemyAnimation.Position = Position;
            rectHealthBar = new Rectangle(0, 0, 19, 3);
            imgHealthBar = imgHealthBar1;

            imgRangeCircle = imgRangeCircle1;
            // Placed once from the starting position, 76 left and 59 above it; Update never moves
            // it.
            rectRangeCircle = new Rectangle((int)EnemyAnimation.Position.X - 76, (int)EnemyAnimation.Position.Y - 59, 200, 170);
            imgUpgrade = imgUpgradeTemp = imgUpgrade1;
            imgUpgradeHover = imgUpgradeHover1;
            imgUpgradeGray = imgUpgradeGray1;
            imgAnimationStill2 = imgAnimStill21;
            // The button and mud rectangles start at (-50, -50) and get their final positions from
            // elsewhere.
            rectUpgrade = new Rectangle(-50, -50, 60, 60);

            imgMud = imgMudTemp = imgMud1;
            imgMudGray = imgMudGray1;
            imgMud2 = imgMudTemp2 = imgMud21;
            imgMudGray2 = imgMudGray21;
            rectMud = new Rectangle(-50, -50, imgMud.Width, imgMud.Height);
            imgButtonMud = imgButtonMudTemp = imgButtonMud1;
            imgButtonMudHover = imgButtonMudHover1;
            rectButtonMud = new Rectangle(-50, -50, 60, 60);
            imgButtonMudOver = imgButtonMudOver1;
            rectButtonMudOver = new Rectangle(-50, -50, rectButtonMud.Width, rectButtonMud.Height);
            // Keeps the full width (60) so Update can shrink the overlay from it and restore it.
            buttonMudOverMax = rectButtonMudOver.Width;

            creationTime = creationTime1;

            Active = true;
            cellPosition = cellPosition1;
            Value = 100;
        }

        public void Update(GameTime gameTime, TimeSpan currentTotalGameTime1)
        {

            EnemyAnimation.Update(gameTime);

            if (mudCycle)
            {
                // Runs only when the whole-second count changes, so each step below happens once
                // per game second, not once per frame.
                if ((int)currentTotalGameTime.TotalSeconds != (int)currentTotalGameTime1.TotalSeconds)
                {
                    // Shrinks the overlay by the share of the cycle used. With a 60 wide overlay
                    // at second 5 of 20: 60 * 15 / 20 = 45.
                    rectButtonMudOver.Width = (int)(buttonMudOverMax * ((mudCycleMaxTime - mudCycleSeconds) / mudCycleMaxTime));
                    mudCycleSeconds++;
                    // The mud stays visible for the first 10 seconds of the cycle, but the cycle
                    // itself lasts mudCycleMaxTime seconds.
                    if (mudCycleSeconds > 10)
                    {
                        mudPut = false;
                    }
                    if (mudCycleSeconds > mudCycleMaxTime)
                    {
                        mudCycle = false;
                        mudCycleSeconds = 0;
                        // Ending the cycle resets the counter and the overlay, so the next cycle
                        // starts from full width.
                        rectButtonMudOver.Width = (int)buttonMudOverMax;
                    }
                    currentTotalGameTime = currentTotalGameTime1;
                }
            }

            EnemyAnimation.actionState++;
            
            // This uses creationTime.Seconds, the seconds part of the TimeSpan, not its total.
            // Within a matching second, for example creation at 2s and total time 10s, since 8 % 4
            // == 0, the counter is reset on every frame, so it only climbs during the other three
            // seconds.
            if (((int)gameTime.TotalGameTime.TotalSeconds - creationTime.Seconds) % 4 == 0)
                EnemyAnimation.actionState = 0;
           

            // Because the increment comes before the reset, actionState is 1 only on the first
            // frame after a reset second ends. That is the one frame where frameCount is set to 5.
            if (EnemyAnimation.enableAnimStop)
                if (EnemyAnimation.actionState == 1)
                    EnemyAnimation.frameCount = 5;

            rectHealthBar.X = (int)EnemyAnimation.Position.X+20;
            rectHealthBar.Y = (int)EnemyAnimation.Position.Y-5;
            // Integer share of the 19 pixel bar, for example 60 of 120 health gives 9. A result of
            // 0, such as 3 health giving 57 / 120, is raised to 1 so the bar stays visible.
            rectHealthBar.Width = ((19 * Health) / MaxHealth) == 0 ? 1 : (19 * Health) / MaxHealth;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Draw order puts the mud first and the animation last, so the pig is painted over its
            // mud, range circle and health bar.
            if (mudPut)
            {
                spriteBatch.Draw(imgMud, rectMud, Color.White);
            }
            if (isClicked)
                spriteBatch.Draw(imgRangeCircle, rectRangeCircle, Color.White);

            spriteBatch.Draw(imgHealthBar, rectHealthBar, Color.White);

            EnemyAnimation.Draw(spriteBatch);        
        }
    }
}
