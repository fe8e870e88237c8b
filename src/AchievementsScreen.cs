/*
 * Shows a pop-up with ten achievement icons in two rows of five over a centred background. Each
 * icon is loaded in colour or in its "Gray" version depending on whether a flag on
 * BackgroundScreen equals 1. LoadContent works out the whole layout once from the viewport and
 * texture sizes. Update reads the mouse, sets the hover state (OK texture, tooltip index) and the
 * close flag. Draw reads that shared state to draw icons and text, and Update removes the screen
 * once the transition after a click has run down.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Awesomium.Xna;
using Awesomium.Core;

namespace ZenneNo
{
    class AchievementsScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Darkening level kept between 0 and 1 and stepped by 1/32 per update; Draw mixes half of
        /// it into the black fade.
        /// </summary>
        float pauseAlpha;
        /// <summary>
        /// Once set, Draw stops drawing the pop-up, and Update removes the screen as soon as
        /// TransitionPosition is at or below 0.
        /// </summary>
        bool clickedClose = false;

        SpriteFont achievementFont;

        KeyboardState previousKeyboardState = Keyboard.GetState();


        KeyboardState keyboardState;

        /// <summary>
        /// A private ContentManager, so UnloadContent releases only the assets this screen loaded.
        /// </summary>
        ContentManager content;

        Texture2D backgroundTexture;

        Viewport viewport;

        Rectangle rectPopUp;
        Rectangle rectOk;

        /// <summary>
        /// imgOk is the texture actually drawn; imgOkTemp keeps the normal texture so the hover
        /// swap can be undone each frame.
        /// </summary>
        Texture2D imgOk;
        Texture2D imgOkTemp;
        Texture2D imgOkHover;
        
        /// <summary>
        /// Each icon field holds either the coloured or the gray texture, chosen once in
        /// LoadContent; the screen must be reloaded to reflect newly earned achievements.
        /// </summary>
        Texture2D imgAchievementGrower;
        Texture2D imgAchievementDefender;
        Texture2D imgAchievementGreengreeneverywhere;
        Texture2D imgAchievementPopcorn;
        Texture2D imgAchievementPartytime;
        Texture2D imgAchievementWheatness;
        Texture2D imgAchievementScrapiron;
        Texture2D imgAchievementExplorer;
        Texture2D imgAchievementGatekeeper;
        Texture2D imgAchievementMadeit;

        /// <summary>
        /// Hit areas for the icons; Update tests the mouse against them and Draw uses them as
        /// destination rectangles, so both always agree.
        /// </summary>
        Rectangle rectAchievementGrower;
        Rectangle rectAchievementDefender;
        Rectangle rectAchievementGreengreeneverywhere;
        Rectangle rectAchievementPopcorn;
        Rectangle rectAchievementPartytime;
        Rectangle rectAchievementWheatness;
        Rectangle rectAchievementScrapiron;
        Rectangle rectAchievementExplorer;
        Rectangle rectAchievementGatekeeper;
        Rectangle rectAchievementMadeit;
        /// <summary>
        /// Anchor for the tooltip description text; titles are drawn relative to it.
        /// </summary>
        Vector2 achievementDescription;

        /// <summary>
        /// 0 means no icon hovered, 1 to 10 select an icon. Wheatness is 5 and Partytime is 6,
        /// unlike their positions on screen, so the numbering in Update and Draw must be changed
        /// together.
        /// </summary>
        int tooltip = 0;
        #endregion

        /// <summary>
        /// previousMouseState holds the last update's mouse so a press followed by a release can be
        /// recognised as a click.
        /// </summary>
        public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState();

        #region Construction

        /// <summary>
        /// Fade-in takes half a second and fade-out two seconds.
        /// </summary>
        public AchievementsScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(2);
        }

        #endregion
      
        #region Load/Unload

        /// <summary>
        /// The layout depends on the viewport size read here, so it is not recomputed if the
        /// viewport changes later.
        /// </summary>
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBgFacts");
            imgOkTemp = imgOk = content.Load<Texture2D>("MenuItems/ok");
            imgOkHover = content.Load<Texture2D>("MenuItems/okHover");
            achievementFont = content.Load<SpriteFont>("panelfont");

            viewport = ScreenManager.GraphicsDevice.Viewport;

            // Centres the background: for a 1280x720 viewport and an 800x600 texture, X = 640 -
            // 400 = 240 and Y = 360 - 300 = 60.
            rectPopUp = new Rectangle(
                    (viewport.Width / 2) - (backgroundTexture.Width / 2),
                    (viewport.Height / 2) - (backgroundTexture.Height / 2),
                    backgroundTexture.Width,
                    backgroundTexture.Height);

            // Centres OK horizontally and puts its top two button heights above the pop-up bottom,
            // leaving one button height of margin. With the pop-up above and a 100x40 button, X =
            // 240 + 400 - 50 = 590 and Y = 60 + 600 - 80 = 580.
            rectOk = new Rectangle(
                    rectPopUp.X + rectPopUp.Width / 2 - imgOk.Width / 2,
                    rectPopUp.Y + rectPopUp.Height - imgOk.Height * 2,
                    imgOk.Width,
                    imgOk.Height);

            // Only the value 1 selects the coloured texture; 0 or any other value shows the gray
            // one.
            if (BackgroundScreen.achievementGrower == 1)
            {
                imgAchievementGrower = content.Load<Texture2D>("Achievements/achievementGrower");
            }
            else
            {
                imgAchievementGrower = content.Load<Texture2D>("Achievements/achievementGrowerGray");
            }

            if (BackgroundScreen.achievementDefender == 1)
            {
                imgAchievementDefender = content.Load<Texture2D>("Achievements/achievementDefender");
            }
            else
            {
                imgAchievementDefender = content.Load<Texture2D>("Achievements/achievementDefenderGray");
            }
 
            if (BackgroundScreen.achievementGreenGreenEverywhere == 1)
            {
                imgAchievementGreengreeneverywhere = content.Load<Texture2D>("Achievements/achievementGreengreeneverywhere");
            }
            else
            {
                imgAchievementGreengreeneverywhere = content.Load<Texture2D>("Achievements/achievementGreengreeneverywhereGray");
            }

            if (BackgroundScreen.achievementPopcorn == 1)
            {
                imgAchievementPopcorn = content.Load<Texture2D>("Achievements/achievementPopcorn");
            }
            else
            {
                imgAchievementPopcorn = content.Load<Texture2D>("Achievements/achievementPopcornGray");
            }

            if (BackgroundScreen.achievementWheatness == 1)
            {
                imgAchievementWheatness = content.Load<Texture2D>("Achievements/achievementWheatness");
            }
            else
            {
                imgAchievementWheatness = content.Load<Texture2D>("Achievements/achievementWheatnessGray");
            }
 
            if (BackgroundScreen.achievementPartyTime == 1)
            {
                imgAchievementPartytime = content.Load<Texture2D>("Achievements/achievementPartytime");
            }
            else
            {
                imgAchievementPartytime = content.Load<Texture2D>("Achievements/achievementPartytimeGray");
            }
 
            if (BackgroundScreen.achievementScrapIron == 1)
            {
                imgAchievementScrapiron = content.Load<Texture2D>("Achievements/achievementScrapiron");
            }
            else
            {
                imgAchievementScrapiron = content.Load<Texture2D>("Achievements/achievementScrapironGray");
            }

            if (BackgroundScreen.achievementExplorer == 1)
            {
                imgAchievementExplorer = content.Load<Texture2D>("Achievements/achievementExplorer");
            }
            else
            {
                imgAchievementExplorer = content.Load<Texture2D>("Achievements/achievementExplorerGray");
            }

            if (BackgroundScreen.achievementGateKeeper == 1)
            {
                imgAchievementGatekeeper = content.Load<Texture2D>("Achievements/achievementGatekeeper");
            }
            else
            {
                imgAchievementGatekeeper = content.Load<Texture2D>("Achievements/achievementGatekeeperGray");
            }

            if (BackgroundScreen.achievementMadeIt == 1)
            {
                imgAchievementMadeit = content.Load<Texture2D>("Achievements/achievementMadeit");
            }
            else
            {
                imgAchievementMadeit = content.Load<Texture2D>("Achievements/achievementMadeitGray");
            }

                // Icons sit at fixed pixel offsets from the pop-up corner: columns at +170 to +570
                // in steps of 100, rows at +150 and +400. These offsets do not scale with the
                // background texture. Icons wider than 100 pixels would overlap, and the earlier
                // test in Update's chain would win.
                rectAchievementGrower = new Rectangle(
                    rectPopUp.X + 170,
                    rectPopUp.Y + 150,
                    imgAchievementGrower.Width,
                    imgAchievementGrower.Height);

            rectAchievementDefender = new Rectangle(
                rectPopUp.X + 270,
                rectPopUp.Y + 150,
                imgAchievementGrower.Width,
                imgAchievementGrower.Height);

            rectAchievementGreengreeneverywhere = new Rectangle(
                rectPopUp.X + 370,
                rectPopUp.Y + 150,
                imgAchievementGreengreeneverywhere.Width,
                imgAchievementGreengreeneverywhere.Height);

            rectAchievementPopcorn = new Rectangle(
                rectPopUp.X + 470,
                rectPopUp.Y + 150,
                imgAchievementPopcorn.Width,
                imgAchievementPopcorn.Height);

            rectAchievementPartytime = new Rectangle(
                rectPopUp.X + 570,
                rectPopUp.Y + 150,
                imgAchievementPartytime.Width,
                imgAchievementPartytime.Height);

            rectAchievementWheatness = new Rectangle(
                rectPopUp.X + 170,
                rectPopUp.Y + 400,
                imgAchievementWheatness.Width,
                imgAchievementWheatness.Height);

            rectAchievementScrapiron = new Rectangle(
                rectPopUp.X + 270,
                rectPopUp.Y + 400,
                imgAchievementScrapiron.Width,
                imgAchievementScrapiron.Height);

            rectAchievementExplorer = new Rectangle(
                rectPopUp.X + 370,
                rectPopUp.Y + 400,
                imgAchievementExplorer.Width,
                imgAchievementExplorer.Height);

            rectAchievementGatekeeper = new Rectangle(
                rectPopUp.X + 470,
                rectPopUp.Y + 400,
                imgAchievementGatekeeper.Width,
                imgAchievementGatekeeper.Height);

            rectAchievementMadeit = new Rectangle(
                rectPopUp.X + 570,
                rectPopUp.Y + 400,
                imgAchievementMadeit.Width,
                imgAchievementMadeit.Height);

            // Text anchor is left-aligned with the first column at pop-up Y + 300, between the two
            // icon rows (+150 and +400); titles go 50 pixels higher, at Y + 250.
            achievementDescription = new Vector2(
                rectAchievementGrower.X,
                rectAchievementGrower.Y+150);


                    
            }

        /// <summary>
        /// Releases every asset loaded through this screen's ContentManager, both the icon textures
        /// and the shared UI textures.
        /// </summary>
        public override void UnloadContent()
        {
            content.Unload();
        }

        #endregion

        #region Update and Draw

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The base update always receives false for coveredByOtherScreen, while the fade below
            // uses the real argument.
            base.Update(gameTime, otherScreenHasFocus, false);

                keyboardState = Keyboard.GetState();
                mouseState = Mouse.GetState();

                // Gradually fade in or out depending on whether we are covered
                // by another screen.
                if (coveredByOtherScreen)
                    pauseAlpha = Math.Min(pauseAlpha + 1f / 32, 1);
                else
                    pauseAlpha = Math.Max(pauseAlpha - 1f / 32, 0);

            // Checked before this frame's click test, so removal never happens in the same update
            // as the click, which sets TransitionPosition to 1.
            if (TransitionPosition <= 0 && clickedClose == true)
            {
                ScreenManager.RemoveScreen(this);
            }

            // Hover swaps the texture every frame, and leaving the button restores the normal one
            // in the else branch.
            if (rectOk.Contains(mouseState.X, mouseState.Y))
            {
                imgOk = imgOkHover;
                // A click is a left press seen last update followed by a release now, with the
                // pointer over OK at the release.
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    // Restarts the transition from 1 and clears the darkening, so the fade in Draw
                    // depends only on the transition while closing.
                    TransitionPosition = 1;
                    pauseAlpha = 0;
                    clickedClose = true;
                }
            }
            else
            {
                imgOk = imgOkTemp;
            }
            // Kept wherever the pointer is, so a press released away from OK is not taken for a
            // click once the pointer comes back over it.
            previousMouseState = mouseState;

            // The first rectangle containing the pointer wins; when the pointer is over none,
            // tooltip drops to 0 and Draw shows no text.
            if (rectAchievementGrower.Contains(mouseState.X, mouseState.Y))
            {
                tooltip = 1;
            }
            else if (rectAchievementDefender.Contains(mouseState.X, mouseState.Y))
            {
                tooltip = 2;
            }
            else if (rectAchievementGreengreeneverywhere.Contains(mouseState.X, mouseState.Y))
            {
                tooltip = 3;
            }
            else if (rectAchievementPopcorn.Contains(mouseState.X, mouseState.Y))
            {
                tooltip = 4;
            }

            else if (rectAchievementWheatness.Contains(mouseState.X, mouseState.Y))
            {
                tooltip = 5;
            }
            else if (rectAchievementPartytime.Contains(mouseState.X, mouseState.Y))
            {
                tooltip = 6;
            }
            else if (rectAchievementScrapiron.Contains(mouseState.X, mouseState.Y))
            {
                tooltip = 7;
            }
            else if (rectAchievementExplorer.Contains(mouseState.X, mouseState.Y))
            {
                tooltip = 8;
            }
            else if (rectAchievementGatekeeper.Contains(mouseState.X, mouseState.Y))
            {
                tooltip = 9;
            }
            else if (rectAchievementMadeit.Contains(mouseState.X, mouseState.Y))
            {
                tooltip = 10;
            }
            else
            {
                tooltip = 0;
            }

        }


        /// <summary>
        /// Only the fade is drawn once closing has started; the pop-up, icons and text disappear
        /// immediately on the click.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            if (clickedClose == false)
            {
                // Background colour is (a, a, a) with full opacity, so it darkens toward black as
                // TransitionAlpha falls; the OK button and icons are drawn untinted.
                spriteBatch.Draw(backgroundTexture, rectPopUp, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
                spriteBatch.Draw(imgOk, rectOk, Color.White);
                              
                spriteBatch.Draw(imgAchievementGrower, rectAchievementGrower, Color.White);
                spriteBatch.Draw(imgAchievementDefender, rectAchievementDefender, Color.White);
                spriteBatch.Draw(imgAchievementGreengreeneverywhere, rectAchievementGreengreeneverywhere, Color.White);
                spriteBatch.Draw(imgAchievementPopcorn, rectAchievementPopcorn, Color.White);

                spriteBatch.Draw(imgAchievementPartytime, rectAchievementPartytime, Color.White);
                spriteBatch.Draw(imgAchievementWheatness, rectAchievementWheatness, Color.White);
                spriteBatch.Draw(imgAchievementScrapiron, rectAchievementScrapiron, Color.White);
                spriteBatch.Draw(imgAchievementExplorer, rectAchievementExplorer, Color.White);
                spriteBatch.Draw(imgAchievementGatekeeper, rectAchievementGatekeeper, Color.White);
                spriteBatch.Draw(imgAchievementMadeit, rectAchievementMadeit, Color.White);

                // Description at the anchor and title 50 pixels above it, shifted 200 pixels right
                // (150 for the longer "Green green everywhere" title). Descriptions 8 and 9 break
                // onto a second line with "\n".
                if (tooltip == 1)
                {
                    spriteBatch.DrawString(achievementFont, "All three types of plants planted.", achievementDescription, Color.Black);
                    spriteBatch.DrawString(achievementFont, "Grower", new Vector2(achievementDescription.X + 200, achievementDescription.Y - 50), Color.Black);
                }
                else if (tooltip == 2)
                {
                    spriteBatch.DrawString(achievementFont, "First enemy destroyed.", achievementDescription, Color.Black);
                    spriteBatch.DrawString(achievementFont, "Defender", new Vector2(achievementDescription.X + 200, achievementDescription.Y - 50), Color.Black);
                }
                else if (tooltip == 3)
                {
                    spriteBatch.DrawString(achievementFont, "500 alfalfa collected.", achievementDescription, Color.Black);
                    spriteBatch.DrawString(achievementFont, "Green green everywhere", new Vector2(achievementDescription.X + 150, achievementDescription.Y - 50), Color.Black);
                }
                else if (tooltip == 4)
                {
                    spriteBatch.DrawString(achievementFont, "500 corn collected.", achievementDescription, Color.Black);
                    spriteBatch.DrawString(achievementFont, "Popcorn", new Vector2(achievementDescription.X + 200, achievementDescription.Y - 50), Color.Black);
                }

                else if (tooltip == 5)
                {
                    spriteBatch.DrawString(achievementFont, "500 wheat collected.", achievementDescription, Color.Black);
                    spriteBatch.DrawString(achievementFont, "Wheatness", new Vector2(achievementDescription.X + 200, achievementDescription.Y - 50), Color.Black);
                }
                else if (tooltip == 6)
                {
                    spriteBatch.DrawString(achievementFont, "10 friendly units on map.", achievementDescription, Color.Black);
                    spriteBatch.DrawString(achievementFont, "Party time", new Vector2(achievementDescription.X + 200, achievementDescription.Y - 50), Color.Black);
                }
                else if (tooltip == 7)
                {
                    spriteBatch.DrawString(achievementFont, "100 robots destroyed.", achievementDescription, Color.Black);
                    spriteBatch.DrawString(achievementFont, "Scrapiron", new Vector2(achievementDescription.X + 200, achievementDescription.Y - 50), Color.Black);
                }
                else if (tooltip == 8)
                {
                    spriteBatch.DrawString(achievementFont, "Entire continent of North America\n explored.", achievementDescription, Color.Black);
                    spriteBatch.DrawString(achievementFont, "Explorer", new Vector2(achievementDescription.X + 200, achievementDescription.Y - 50), Color.Black);
                }
                else if (tooltip == 9)
                {
                    spriteBatch.DrawString(achievementFont, "Level completed without any damage\n to gate.", achievementDescription, Color.Black);
                    spriteBatch.DrawString(achievementFont, "Gatekeeper", new Vector2(achievementDescription.X + 200, achievementDescription.Y - 50), Color.Black);
                }
                else if (tooltip == 10)
                {
                    spriteBatch.DrawString(achievementFont, "Food successfully delivered.", achievementDescription, Color.Black);
                    spriteBatch.DrawString(achievementFont, "Madeit", new Vector2(achievementDescription.X + 200, achievementDescription.Y - 50), Color.Black);
                }



            }

            // The batch is ended before fading, so the fade is applied outside this batch over
            // everything already drawn.
            spriteBatch.End();
            if (TransitionPosition > 0 || pauseAlpha > 0)
            {
                // With TransitionAlpha 1 and pauseAlpha 0 this gives 0, no fade; with pauseAlpha 1
                // it gives Lerp(0, 1, 0.5) = 0.5, half black.
                float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);

                ScreenManager.FadeBackBufferToBlack(alpha);
            }
        }


        #endregion
    }
}
