/*
 * Shows a pop-up quiz over the game in three stages: a facts page, then one of three randomly
 * chosen questions with four choices, then the marked answer. The stage index drives both Update
 * and Draw: Update swaps hover textures, detects clicks and advances the stage, while Draw picks
 * which images to show from the same index. A click counts only when the left button was pressed
 * on the previous update and is released on this one. A correct answer adds 2 to Level1.knowledge,
 * and pressing OK on the answer page removes the screen from its ScreenManager.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    class MountRushmoreQuizScreenLevel1 : GameScreen
    {
        #region Fields

        KeyboardState keyboardState;
        /// <summary>
        /// Only the mouse states are compared between updates for click detection; these keyboard
        /// states take part in no decision.
        /// </summary>
        KeyboardState previousKeyboardState = Keyboard.GetState();

        ContentManager content;
        Texture2D backgroundTexture;
        Viewport viewport;
        Rectangle rectPopUp;

        // 0 -- Important Facts About Mt. Rushmoore
        // 1 -- Mt. Rushmoore Quiz Question
        // 2 -- Mt. Raushmoore Quiz Answer
        int QuestionState = 0;

        /// <summary>
        /// Choice numbers run 1 to 4 for A to D; questionAnswer is set every update from question,
        /// and selectedAnswer stays 0 until a choice is clicked.
        /// </summary>
        int questionAnswer = 0;
        int selectedAnswer = 0;
        int question = 0;

        // Buttons
        Rectangle rectOk;
        /// <summary>
        /// The Temp textures hold the normal look so it can be restored after a hover swap; imgOk
        /// starts as the gray texture and only changes once the answer page is reached.
        /// </summary>
        Texture2D imgOk, imgOkTemp, imgOkHover, imgOkGray;

        // Questions
        Texture2D imgQuestion1, imgQuestion2, imgQuestion3, imgQuestion;

        // Facts
        Texture2D imgFacts;

        // Choices
        Rectangle rectA;
        Rectangle rectB;
        Rectangle rectC;
        Rectangle rectD;

        Texture2D imgA, imgAHover, imgATemp;
        Texture2D imgB, imgBHover, imgBTemp;
        Texture2D imgC, imgCHover, imgCTemp;
        Texture2D imgD, imgDHover, imgDTemp;

        // Next Button
        Texture2D imgNext, imgNextHover, imgNextTemp;
        Rectangle rectFacts, rectNext;

        // Correct Wrong Images Check
        Texture2D imgCorrect, imgWrong;

        // Font
        SpriteFont gameFont;

        /// <summary>
        /// Starting both states from the current mouse means a button already held when the screen
        /// opens gives no press on the first update, so no click is taken from it.
        /// </summary>
        public MouseState mouseState = Mouse.GetState();
        public MouseState previousMouseState = Mouse.GetState();
        #endregion

        public MountRushmoreQuizScreenLevel1()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            Random ques = new Random();

            // Next(1, 4) excludes its upper bound, so question is 1, 2 or 3, fixed for the life of
            // this screen.
            question = ques.Next(1, 4);
        }

        public override void LoadContent()
        {
            // Reuses an existing manager if content was already set, so a second load does not
            // create another one.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBgFacts");

            imgOkTemp = content.Load<Texture2D>("MenuItems/ok");
            imgOkHover = content.Load<Texture2D>("MenuItems/okHover");
            // Chained assignment: the OK button is first drawn gray, and Update later switches
            // imgOk between the hover and normal textures.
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

            imgFacts = content.Load<Texture2D>("MenuItems/MountrushmoreFacts");

            imgQuestion1 = content.Load<Texture2D>("MenuItems/MountrushmoreQuestion1");
            imgQuestion2 = content.Load<Texture2D>("MenuItems/MountrushmoreQuestion2");
            imgQuestion3 = content.Load<Texture2D>("MenuItems/MountrushmoreQuestion3");

            imgCorrect = content.Load<Texture2D>("MenuItems/correct");
            imgWrong = content.Load<Texture2D>("MenuItems/wrong");

            gameFont = content.Load<SpriteFont>("gamefont");

            viewport = ScreenManager.GraphicsDevice.Viewport;
            // Centres the pop-up in the viewport; for an 800x480 viewport and a 600x400 background
            // this gives X = 400 - 300 = 100 and Y = 240 - 200 = 40.
            rectPopUp = new Rectangle(viewport.Width / 2 - backgroundTexture.Width / 2,
                viewport.Height / 2 - backgroundTexture.Height / 2, backgroundTexture.Width, backgroundTexture.Height);
            // OK is centred horizontally on the pop-up with its top 60 pixels above the pop-up's
            // bottom edge; it depends on imgOk already being loaded above.
            rectOk = new Rectangle(rectPopUp.X + rectPopUp.Width / 2 - imgOk.Width / 2, rectPopUp.Y + rectPopUp.Height - 60, imgOk.Width, imgOk.Height);
            
            rectFacts = new Rectangle(rectPopUp.X, rectPopUp.Y, imgFacts.Width, imgFacts.Height);

            // The four choices share one X, 185 pixels right of the facts image, and stack
            // downward 70 pixels apart at offsets 240, 310, 380 and 450.
            rectA = new Rectangle(rectFacts.X + 185, rectFacts.Y + 240, imgA.Width, imgA.Height);
            rectB = new Rectangle(rectA.X, rectFacts.Y + 310, imgB.Width, imgB.Height);
            rectC = new Rectangle(rectB.X, rectFacts.Y + 380, imgC.Width, imgC.Height);
            rectD = new Rectangle(rectC.X, rectFacts.Y + 450, imgD.Width, imgD.Height);
            
            // Next sits 500 pixels in from the pop-up's left edge with its top 50 pixels above the
            // pop-up's bottom edge.
            rectNext = new Rectangle(rectPopUp.X + 500, rectPopUp.Y - 50 + rectPopUp.Height, imgNext.Width, imgNext.Height);
        }

        public override void UnloadContent()
        {
            // Releases every asset loaded through this screen's own manager.
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passes false instead of coveredByOtherScreen, so the base update is always told this
            // screen is not covered.
            base.Update(gameTime, otherScreenHasFocus, false);

            keyboardState = Keyboard.GetState();
            mouseState = Mouse.GetState();

            // Runs every update; question 1 expects B (2), question 2 expects D (4), and question
            // 3 expects C (3).
            if (question == 1)
            {
                imgQuestion = imgQuestion1;
                questionAnswer = 2;
            }
            else if (question == 2)
            {
                imgQuestion = imgQuestion2;
                questionAnswer = 4;
            }
            else
            {
                imgQuestion = imgQuestion3;
                questionAnswer = 3;
            }

            if (QuestionState == 0)
            {
                if (rectNext.Contains(mouseState.X, mouseState.Y))
                {
                    imgNext = imgNextHover;

                    // A click is a release following a press, for example previous Pressed and
                    // current Released over Next moves to the question page.
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();

                        QuestionState = 1;
                    }
                    // Updating the previous state here, and again at the end of Update, keeps one
                    // press from counting as a click on a later update.
                    previousMouseState = mouseState;
                }
                else
                {
                    imgNext = imgNextTemp;
                }
            }
            else if (QuestionState == 1)
            {
                // Answer A
                if (rectA.Contains(mouseState.X, mouseState.Y))
                {
                    imgA = imgAHover;

                    // Each choice both records its number and finishes the question; if 1 equals
                    // questionAnswer the player earns 2 knowledge, otherwise nothing is added.
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();
                        selectedAnswer = 1;
                        QuestionState = 2;
                        if (selectedAnswer == questionAnswer)
                        {
                            // Reached at most once per screen, because the stage moves to 2 in the
                            // same step and choice clicks are only handled while the stage is 1.
                            Level1.knowledge += 2;
                        }
                    }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgA = imgATemp;
                }
                // Answer B
                if (rectB.Contains(mouseState.X, mouseState.Y))
                {
                    imgB = imgBHover;

                    // All four choice checks run on the same update, so a choice clicked earlier
                    // in this block has already set the stage to 2 before the later checks run.
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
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
                // Answer C
                if (rectC.Contains(mouseState.X, mouseState.Y))
                {
                    imgC = imgCHover;

                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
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
                // Answer D
                if (rectD.Contains(mouseState.X, mouseState.Y))
                {
                    imgD = imgDHover;

                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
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
                // Okay
                if (rectOk.Contains(mouseState.X, mouseState.Y))
                {
                    // Hover only starts swapping the OK texture once the answer page is reached;
                    // until then the button keeps the gray texture from LoadContent.
                    imgOk = imgOkHover;

                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();

                        // Removes this screen from its ScreenManager so control goes back to
                        // whichever screen was below it.
                        this.ScreenManager.RemoveScreen(this);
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

            // TransitionAlpha is used for all three colour channels, so the background darkens
            // toward black while the screen transitions.
            spriteBatch.Draw(backgroundTexture, rectPopUp, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            
            // The facts page shows only the facts image and Next; the other two stages share the
            // question layout.
            if (QuestionState == 0)
            {
                spriteBatch.Draw(imgFacts, rectFacts, Color.White);
                spriteBatch.Draw(imgNext, rectNext, Color.White);
            }
            else
            {
                // Quesiton image
                spriteBatch.Draw(imgQuestion, rectFacts, Color.White);
                // Ok Button
                spriteBatch.Draw(imgOk, rectOk, Color.White);

                // Choices
                //Answer A
                spriteBatch.Draw(imgA, rectA, Color.White);

                //Answer B
                spriteBatch.Draw(imgB, rectB, Color.White);

                //Answer C
                spriteBatch.Draw(imgC, rectC, Color.White);

                //Answer D
                spriteBatch.Draw(imgD, rectD, Color.White);

                // Marks are shown only after a choice; the right answer always gets the correct
                // mark, and a different chosen answer also gets the wrong mark.
                if (QuestionState == 2)
                {
                    // Show Correct Answer
                    if (questionAnswer == 1)
                    {
                        // Places the mark just left of the choice, 5 pixels of gap; if imgCorrect
                        // is 40 wide and rectA.X is 285, it is drawn at X 240.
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

                    // Show Wrong Answer
                    if (selectedAnswer == 1 && selectedAnswer != questionAnswer)
                    {
                        // Offsets by imgCorrect's width, not imgWrong's, so both marks start at
                        // the same X to the left of the choices.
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

            // Ends the batch begun above, which flushes every sprite queued since Begin to the
            // screen.
            spriteBatch.End();
        }
    }
}
