#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace ZenneNo
{
    /// <summary>
    /// A cow placed on a cell of the field, with its health bar,
    /// animation and upgrade values.
    /// </summary>
    class Cow
    {
        /// <summary>
        /// Game time at which the cow was placed; Update measures its attack and idle cycle from
        /// this.
        /// </summary>
        TimeSpan creationTime;
        // The image and bounds of the range circle shown while the cow is clicked
        public Rectangle rectRangeCircle;
        public Texture2D imgRangeCircle;

        public Rectangle rectHealthBar;
        public Texture2D imgHealthBar;

        public Animation EnemyAnimation;
        public Rectangle rectClickOnCow;
        // position and active properties
        public Vector2 Position;
        public bool Active;
        public bool isClicked = false;
        public bool upgraded = false;
        public int cellPosition;
        
        // attributes values
        public int Health = 100;
        public int MaxHealth = 100;
        public int upgradedHealth = 150;
        public int upgradedMaxHealth = 150;
        public int Damage = 2;
        public int upgradedDamage = 4;
        public int Armor = 0;
        public int upgradedArmor = 5;
        public string Speed = "Slow";
        public int Value;
        public int waitTime = 4;
        
        public int upgradedCorn = 5;
        public int upgradedWheat = 0;
        public int upgradedAlfalfa = 15;
        // Used for upgrade image
        public Texture2D imgUpgrade;
        public Texture2D imgUpgradeGray;
        public Texture2D imgUpgradeTemp;
        public Texture2D imgUpgradeHover;
        public Rectangle rectUpgrade;

        public bool inCollision = false;

        public Texture2D imgAnimKick2;
        public Texture2D imgAnimStill2;

        // Get the width of the cow's animation frame
        public int Width
        {
            get { return EnemyAnimation.FrameWidth; }
        }

        // Get the height of the cow's animation frame
        public int Height
        {
            get { return EnemyAnimation.FrameHeight; }
        }

        float enemyMoveSpeed;

        // Resources shared by all cows
        public static int corn = 0, wheat = 0, alfalfa = 20;
        /// <summary>
        /// Initializes the cow's animation, images and bounds.
        /// </summary>
        public void Initialize(Animation animation, Vector2 position, int cellPosition1, Texture2D imgHealthBar1, Texture2D imgRangeCircle1, Texture2D imgUpgrade1, Texture2D imgUpgradeHover1, Texture2D imgUpgradeGray1, TimeSpan creationTime1, Texture2D imgAnimKick21, Texture2D imgAnimStill21)
        {
            EnemyAnimation = animation;
            Position = position;
            EnemyAnimation.Position = Position;
            // The bar starts 19 pixels wide and 3 high; Update moves it and scales its width to
            // the health left.
            rectHealthBar = new Rectangle(0, 0, 19, 3);
            imgHealthBar = imgHealthBar1;
            imgRangeCircle = imgRangeCircle1;
            imgUpgradeTemp = imgUpgrade = imgUpgrade1;
            imgUpgradeHover = imgUpgradeHover1;
            imgUpgradeGray = imgUpgradeGray1;
            imgAnimKick2 = imgAnimKick21;
            imgAnimStill2 = imgAnimStill21;
            // The range circle is offset up and to the left of the sprite so that it is centred on
            // the cow.
            rectRangeCircle = new Rectangle((int)EnemyAnimation.Position.X - 8, (int)EnemyAnimation.Position.Y - 10, 170, 145);
            // The click area sits at the same offset as the health bar, over the cow's body rather
            // than the whole frame.
            rectClickOnCow = new Rectangle((int)EnemyAnimation.Position.X + 71, (int)EnemyAnimation.Position.Y + 32, 40, 50);
            // The upgrade button starts off screen until it is placed.
            rectUpgrade = new Rectangle(-50, -50, 60, 60);
            creationTime = creationTime1;

            // Set the cow to be active
            Active = true;
            cellPosition = cellPosition1;
            enemyMoveSpeed = 6f;
            //priceSell/Value initialization for cow type1
            Value = 100;
        }

        /// <summary>
        /// Updates the cow's animation, health bar and sprite strip.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // actionState rises by one each frame and is reset to zero below once per cycle.
            EnemyAnimation.Update(gameTime);
            EnemyAnimation.actionState++;
            // For as long as the whole seconds since placement are a multiple of waitTime,
            // actionState is held at 0 every frame. It reaches 1 only on the first frame after
            // that second ends.
            if (((int)gameTime.TotalGameTime.TotalSeconds - creationTime.Seconds) % waitTime == 0)
            {
                EnemyAnimation.actionState = 0;
            }
            // When the animation allows stopping, it is cut to five frames at the start of each
            // cycle.
            if (EnemyAnimation.enableAnimStop && EnemyAnimation.actionState == 1)
            {
                EnemyAnimation.frameCount = 5;
            }
            rectHealthBar.X = (int)EnemyAnimation.Position.X + 71;
            rectHealthBar.Y = (int)EnemyAnimation.Position.Y + 32;

            //somewhat stupid to calculate each refresh time the width
            rectHealthBar.Width = 19 * Health / MaxHealth == 0 ? 1 : 19 * Health / MaxHealth;

            // A cow in collision attacks on a 2-second cycle with the kick strip; otherwise it
            // idles on a 4-second cycle with the still strip.
            if (inCollision)
            {
                waitTime = 2;
                EnemyAnimation.spriteStrip = EnemyAnimation.spriteStripAttack;
            }
            else
            {
                waitTime = 4;
                EnemyAnimation.spriteStrip = EnemyAnimation.spriteStripStill;
            }
        }

        /// <summary>
        /// Draws the cow in the level
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (isClicked)
            {
                // The range circle is drawn first so that the health bar and the cow appear on top
                // of it.
                spriteBatch.Draw(imgRangeCircle, rectRangeCircle, Color.White);
            }
            spriteBatch.Draw(imgHealthBar, rectHealthBar, Color.White);
            EnemyAnimation.Draw(spriteBatch);
        }
    }
}
