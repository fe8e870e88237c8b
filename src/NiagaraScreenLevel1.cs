/*
 * Shows a quiz popup in three stages held in QuestionState. First comes a fact page with a Next
 * button, then one of three question images picked at random with four answer buttons, then the
 * answer marks with an OK button that closes the screen. Update reads the mouse each frame, swaps
 * button textures on hover, and counts a click when the left button goes from pressed to released
 * over a button. Each accepted click plays Level1.objectOverSound, and a correct answer adds 2 to
 * the shared Level1.knowledge. Draw renders the stage, question and chosen answer that Update
 * sets.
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

namespace ZenneNo
{
    class NiagaraScreenLevel1 : GameScreen
    {
        public NiagaraScreenLevel1()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            // Random.Next(1, 4) excludes the upper bound, so question is 1, 2 or 3. It is picked
            // once per screen instance, so each new popup may get a different question.
            Random rnd = new Random();
            question = rnd.Next(1, 4);
        }

        KeyboardState previousKeyboardState = Keyboard.GetState();

        KeyboardState keyboardState;
        /// <summary>
        /// A click counts only on a pressed-to-released change between previousMouseState and
        /// mouseState, so both start from the same reading taken when the screen is built.
        /// </summary>
        public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState();

        ContentManager content;
        Texture2D backgroundTexture;
        Viewport viewport;

        Rectangle rectPopUp, rectOk;
        Texture2D imgOk, imgOkTemp, imgOkHover, imgOkGray;
        Texture2D imgQuestion1, imgQuestion2, imgQuestion3, imgQuestion;
        Texture2D imgFacts;

        Rectangle rectA, rectB, rectC, rectD;
        Texture2D imgA, imgAHover, imgATemp;
        Texture2D imgB, imgBHover, imgBTemp;
        Texture2D imgC, imgCHover, imgCTemp;
        Texture2D imgD, imgDHover, imgDTemp;

        Texture2D imgNext, imgNextHover, imgNextTemp;
        Rectangle rectFacts, rectNext;

        Texture2D imgCorrect, imgWrong;

        SpriteFont gameFont;

        /// <summary>
        /// QuestionState only moves forward: Next sets 1, any answer sets 2, and OK in stage 2
        /// removes the screen.
        /// </summary>
        int QuestionState = 0; //0-fact 1-question 2-answer
        int questionAnswer = 0;
        /// <summary>
        /// selectedAnswer is 0 before a choice, then holds 1 to 4 for buttons A to D.
        /// </summary>
        int selectedAnswer = 0;

        int question = 0;

        public override void LoadContent()
        {
            // The screen owns its own ContentManager, so UnloadContent frees only what this popup
            // loaded.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBgFacts");

            imgOkTemp = content.Load<Texture2D>("MenuItems/ok");
            imgOkHover = content.Load<Texture2D>("MenuItems/okHover");
            // The OK button starts gray. Update only changes imgOk in stage 2, so it stays gray
            // while the question waits for an answer.
            imgOk = imgOkGray = content.Load<Texture2D>("MenuItems/okGray");

            imgNext = imgNextTemp = content.Load<Texture2D>("MenuItems/next");
            imgNextHover = content.Load<Texture2D>("MenuItems/nextHover");

            imgA = imgATemp = content.Load<Texture2D>("MenuItems/a");
            imgAHover = content.Load<Texture2D>("MenuItems/aHover");
            imgB = imgBTemp = content.Load<Texture2D>("MenuItems/b");
            imgBHover = content.Load<Texture2D>("MenuItems/bHover");
            imgC = imgCTemp = content.Load<Texture2D>("MenuItems/c");
            imgCHover = content.Load<Texture2D>("MenuItems/cHover");
            imgD = imgDTemp = content.Load<Texture2D>("MenuItems/d");
            imgDHover = content.Load<Texture2D>("MenuItems/dHover");

            imgFacts = content.Load<Texture2D>("MenuItems/NiagaraFacts");

            imgQuestion1 = content.Load<Texture2D>("MenuItems/NiagaraQuestion1");
            imgQuestion2 = content.Load<Texture2D>("MenuItems/NiagaraQuestion2");
            imgQuestion3 = content.Load<Texture2D>("MenuItems/NiagaraQuestion3");

            imgCorrect = content.Load<Texture2D>("MenuItems/correct");
            imgWrong = content.Load<Texture2D>("MenuItems/wrong");

            gameFont = content.Load<SpriteFont>("gamefont");

            viewport = ScreenManager.GraphicsDevice.Viewport;

            // Centres the background. For example, an 800-wide texture in a 1280-wide viewport
            // gives X = 640 - 400 = 240.
            rectPopUp = new Rectangle(viewport.Width / 2 - backgroundTexture.Width / 2, viewport.Height / 2 - backgroundTexture.Height / 2, backgroundTexture.Width, backgroundTexture.Height);

            // The OK button is centred horizontally, 60 pixels above the popup's bottom edge.
            rectOk = new Rectangle(rectPopUp.X + rectPopUp.Width / 2 - imgOk.Width / 2, rectPopUp.Y + rectPopUp.Height - 60, imgOk.Width, imgOk.Height);

            // Fact and question images share rectFacts, anchored at the popup's top-left corner.
            // The answer buttons are placed from it, 185 pixels in, with rows at 240, 310, 380 and
            // 450 pixels down.
            rectFacts = new Rectangle(rectPopUp.X, rectPopUp.Y, imgFacts.Width, imgFacts.Height);

            rectA = new Rectangle(rectFacts.X + 185, rectFacts.Y + 240, imgA.Width, imgA.Height);
            rectB = new Rectangle(rectA.X, rectFacts.Y + 310, imgB.Width, imgB.Height);
            rectC = new Rectangle(rectB.X, rectFacts.Y + 380, imgC.Width, imgC.Height);
            rectD = new Rectangle(rectC.X, rectFacts.Y + 450, imgD.Width, imgD.Height);

            // The Next button sits 500 pixels right of the popup's left edge and 50 pixels above
            // its bottom.
            rectNext = new Rectangle(rectPopUp.X + 500, (rectPopUp.Y - 50 + rectPopUp.Height), imgNext.Width, imgNext.Height);
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen keeps the base transition logic from treating
            // this popup as covered by another screen.
            base.Update(gameTime, otherScreenHasFocus, false);

            keyboardState = Keyboard.GetState();

            mouseState = Mouse.GetState();

            // Re-derived on every update. The correct button number equals the question number, so
            // D, button 4, is never correct for these three questions.
            if(question == 1)
            {
                imgQuestion = imgQuestion1;
                questionAnswer = 1;
            }

            else if(question == 2)
            {
                imgQuestion = imgQuestion2;
                questionAnswer = 2;
            }

            else
            {
                imgQuestion = imgQuestion3;
                questionAnswer = 3;
            }

            // In stage 0 only the Next button responds; a click moves to the question stage.
            if(QuestionState == 0)
            {
                if(rectNext.Contains(mouseState.X, mouseState.Y))
                {
                    imgNext = imgNextHover;

                    // A click is a release: the button was pressed on the previous reading and is
                    // up now, with the pointer over the button both times.
                    if(previousMouseState.LeftButton == ButtonState.Pressed &&
                        mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();

                        // The assignment to previousMouseState at the end of this update stops the
                        // same release from also counting as an answer click on the next one.
                        QuestionState = 1;
                    }

                    previousMouseState = mouseState;
                }

                else
                {
                    imgNext = imgNextTemp;
                }
            }

            else if(QuestionState == 1)
            {
                // Each of the four buttons is tested in turn with its own hover and click check. A
                // click records the choice, moves to stage 2 and scores only when it matches
                // questionAnswer.
                if (rectA.Contains(mouseState.X, mouseState.Y))
                {
                    imgA = imgAHover;

                    if (previousMouseState.LeftButton == ButtonState.Pressed &&
                        mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();

                        selectedAnswer = 1;
                        QuestionState = 2;

                        if (selectedAnswer == questionAnswer)
                        {
                            // knowledge lives on Level1, so the reward outlasts this screen. Once
                            // stage 2 is set, later updates no longer check the answer buttons.
                            Level1.knowledge += 2;
                        }
                    }

                    previousMouseState = mouseState;
                }

                else
                {
                    imgA = imgATemp;
                }

                if (rectB.Contains(mouseState.X, mouseState.Y))
                {
                    imgB = imgBHover;

                    if (previousMouseState.LeftButton == ButtonState.Pressed &&
                        mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();

                        selectedAnswer = 2;
                        QuestionState = 2;

                        if (selectedAnswer == questionAnswer)
                        {
                            Level1.knowledge += 2;
                        }
                    }

                    previousMouseState = mouseState;
                }

                else
                {
                    imgB = imgBTemp;
                }

                if (rectC.Contains(mouseState.X, mouseState.Y))
                {
                    imgC = imgCHover;

                    if (previousMouseState.LeftButton == ButtonState.Pressed &&
                        mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();

                        selectedAnswer = 3;
                        QuestionState = 2;

                        if (selectedAnswer == questionAnswer)
                        {
                            Level1.knowledge += 2;
                        }
                    }

                    previousMouseState = mouseState;
                }

                else
                {
                    imgC = imgCTemp;
                }

                if (rectD.Contains(mouseState.X, mouseState.Y))
                {
                    imgD = imgDHover;

                    if (previousMouseState.LeftButton == ButtonState.Pressed &&
                        mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();

                        selectedAnswer = 4;
                        QuestionState = 2;

                        if (selectedAnswer == questionAnswer)
                        {
                            Level1.knowledge += 2;
                        }
                    }

                    previousMouseState = mouseState;
                }

                else
                {
                    imgD = imgDTemp;
                }
            }
            
            else
            {
                // In stage 2 only the OK button responds, and its click removes this screen from
                // the ScreenManager.
                if (rectOk.Contains(mouseState.X, mouseState.Y))
                {
                    imgOk = imgOkHover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed &&
                        mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();

                        ScreenManager.RemoveScreen(this);
                    }

                    previousMouseState = mouseState;
                }

                else
                {
                    imgOk = imgOkTemp;
                }
            }
            // Kept on every update too, so a press released away from the buttons is not taken
            // for a click once the pointer comes back over one.
            previousMouseState = mouseState;
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();

            // All three colour channels take TransitionAlpha, so the background darkens and
            // brightens as the screen transitions on and off.
            spriteBatch.Draw(backgroundTexture, rectPopUp, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));

            if (QuestionState == 0)
            {
                spriteBatch.Draw(imgFacts, rectFacts, Color.White);
                spriteBatch.Draw(imgNext, rectNext, Color.White);
            }

            else
            {
                // Stages 1 and 2 draw the question image in the fact image's place, together with
                // the OK button and all four answer buttons.
                spriteBatch.Draw(imgQuestion, rectFacts, Color.White);
                spriteBatch.Draw(imgOk, rectOk, Color.White);

                spriteBatch.Draw(imgA, rectA, Color.White);
                spriteBatch.Draw(imgB, rectB, Color.White);
                spriteBatch.Draw(imgC, rectC, Color.White);
                spriteBatch.Draw(imgD, rectD, Color.White);

                // The correct mark goes left of the right answer's button. When the choice
                // differs, the wrong mark goes left of the chosen button at the same offset, 5
                // pixels clear of its edge.
                if (QuestionState == 2)
                {
                    if (questionAnswer == 1)
                    {
                        spriteBatch.Draw(imgCorrect, new Vector2(rectA.X - imgCorrect.Width - 5, rectA.Y), Color.White);
                    }

                    else if (questionAnswer == 2)
                    {
                        spriteBatch.Draw(imgCorrect, new Vector2(rectB.X - imgCorrect.Width - 5, rectB.Y), Color.White);
                    }

                    else if (questionAnswer == 3)
                    {
                        spriteBatch.Draw(imgCorrect, new Vector2(rectC.X - imgCorrect.Width - 5, rectC.Y), Color.White);
                    }

                    else if (questionAnswer == 4)
                    {
                        spriteBatch.Draw(imgCorrect, new Vector2(rectD.X - imgCorrect.Width - 5, rectD.Y), Color.White);
                    }

                    if (selectedAnswer == 1 && selectedAnswer != questionAnswer)
                    {
                        spriteBatch.Draw(imgWrong, new Vector2(rectA.X - imgCorrect.Width - 5, rectA.Y), Color.White);
                    }

                    else if (selectedAnswer == 2 && selectedAnswer != questionAnswer)
                    {
                        spriteBatch.Draw(imgWrong, new Vector2(rectB.X - imgCorrect.Width - 5, rectB.Y), Color.White);
                    }

                    else if (selectedAnswer == 3 && selectedAnswer != questionAnswer)
                    {
                        spriteBatch.Draw(imgWrong, new Vector2(rectC.X - imgCorrect.Width - 5, rectC.Y), Color.White);
                    }

                    else if (selectedAnswer == 4 && selectedAnswer != questionAnswer)
                    {
                        spriteBatch.Draw(imgWrong, new Vector2(rectD.X - imgCorrect.Width - 5, rectD.Y), Color.White);
                    }
                }
            }

            spriteBatch.End();
        }
    }
}
