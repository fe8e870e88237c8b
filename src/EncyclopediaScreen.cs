/*
 * Shows a centred pop-up with the encyclopedia text image and an OK button, and closes it when OK
 * is clicked. Update reads keyboard and mouse once per frame, swaps the OK texture on hover and
 * treats a press-then-release over OK as a click. That click sets clickedClose and resets the
 * transition and pause fade. A later Update removes the screen once TransitionPosition is back at
 * zero. Draw hides the pop-up after the click and fades the back buffer by the transition and
 * pauseAlpha.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace ZenneNo
{
    class EncyclopediaScreen:GameScreen
    {
        /// <summary>
        /// Once set, Draw stops drawing the pop-up sprites, and Update removes the screen as soon
        /// as TransitionPosition reaches zero.
        /// </summary>
        bool clickedClose = false;
        float pauseAlpha;
        SpriteFont achievementFont;
        KeyboardState previousKeyboardState = Keyboard.GetState();
        KeyboardState keyboardState;
        public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState();
        ContentManager content;
        Texture2D backgroundTexture;
        Viewport viewport;

        int tooltip = 0;
        Rectangle rectPopUp, rectOk;
        Texture2D imgOk, imgOkTemp, imgOkHover, imgEcyclopediaText, imgCreditsText;

        Vector2 achievementDescription;

        public EncyclopediaScreen()
        {
            this.TransitionOnTime = TimeSpan.FromSeconds(0.5);
            this.TransitionOffTime = TimeSpan.FromSeconds(2);
        }

        public override void LoadContent()
        {
            // The manager is created only on the first call, so later LoadContent calls reuse it.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            imgEcyclopediaText = content.Load<Texture2D>("MenuItems/encyclopediaText");
            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBgFacts");
            // imgOkTemp keeps the normal OK texture so Update can restore it after imgOk has been
            // swapped to the hover image.
            imgOkTemp = imgOk = content.Load<Texture2D>("MenuItems/ok");
            imgOkHover = content.Load<Texture2D>("MenuItems/okHover");
            achievementFont = content.Load<SpriteFont>("panelfont");

            viewport = this.ScreenManager.GraphicsDevice.Viewport;

            // Centres the pop-up at its native size: for an 800-wide viewport and a 400-wide
            // texture, X is 400 - 200 = 200.
            rectPopUp = new Rectangle(viewport.Width / 2 - backgroundTexture.Width / 2, viewport.Height / 2 - backgroundTexture.Height / 2, backgroundTexture.Width, backgroundTexture.Height);
            // Centres OK horizontally in the pop-up with its bottom edge on the pop-up's bottom
            // edge.
            rectOk = new Rectangle(rectPopUp.X + rectPopUp.Width / 2 - imgOk.Width / 2, rectPopUp.Y + rectPopUp.Height - imgOk.Height, imgOk.Width, imgOk.Height);
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The base always gets false for coveredByOtherScreen, while the real flag still
            // drives pauseAlpha below.
            base.Update(gameTime, otherScreenHasFocus, false);
            keyboardState = Keyboard.GetState();
            mouseState = Mouse.GetState();

            // Moving 1/32 per update, pauseAlpha goes from 0 to 1 in 32 updates and is clamped to
            // that range.
            if (coveredByOtherScreen)
                this.pauseAlpha = Math.Min(this.pauseAlpha + 1f / 32, 1);
            else
                this.pauseAlpha = Math.Max(this.pauseAlpha - 1f / 32, 0);
            if (TransitionPosition <= 0f && clickedClose)
            {
                this.ScreenManager.RemoveScreen(this);
            }

            if (rectOk.Contains(mouseState.X, mouseState.Y))
            {
                imgOk = imgOkHover;

                // A click is a press on the previous update and a release on this one, with the
                // pointer over OK now.
                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                {
                    TransitionPosition = 1f;
                    pauseAlpha = 0f;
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
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;

            spriteBatch.Begin();

            if (!clickedClose)
            {
                // The background is tinted by TransitionAlpha, so it darkens toward black as the
                // transition alpha falls.
                spriteBatch.Draw(backgroundTexture, rectPopUp, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
                spriteBatch.Draw(imgEcyclopediaText, rectPopUp, Color.White);
                spriteBatch.Draw(imgOk, rectOk, Color.White);
            }

            spriteBatch.End();

            if (TransitionPosition > 0 || pauseAlpha > 0)
            {
                // With TransitionAlpha 1 and pauseAlpha 1, alpha is Lerp(0, 1, 0.5) = 0.5, a half
                // fade.
                float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);

                ScreenManager.FadeBackBufferToBlack(alpha);
            }
        }
    }
}
