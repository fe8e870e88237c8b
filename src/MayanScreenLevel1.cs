/*
 * A quiz popup in three stages, kept in QuestionState. Stage 0 shows a facts image and a Next
 * button. Stage 1 shows one of three question images with answer buttons A to D. Stage 2 marks the
 * correct and the chosen answer and offers OK, which removes the screen. Update moves between
 * stages on mouse clicks, and Draw reads the same state to pick what to show. A click is a
 * left-button release following a press, found by comparing mouseState with previousMouseState,
 * which Update stores at its end.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZenneNo
{
    class MayanScreenLevel1 : GameScreen
    {
        KeyboardState keyboardState;
        private KeyboardState previousKeyboardState = Keyboard.GetState();
        /// <summary>
        /// 0 is the facts page, 1 waits for an answer, and 2 shows the result. The value only goes
        /// up.
        /// </summary>
        private int QuestionState = 0;
        ContentManager content;
        Texture2D backgroundTexture;
        Viewport viewport;
        Rectangle rectPopUp,rectOk;
        /// <summary>
        /// imgOk is the texture that gets drawn. Update swaps in imgOkHover or imgOkTemp, and
        /// imgOkGray is only the starting value.
        /// </summary>
        Texture2D imgOk, imgOkTemp, imgOkHover, imgOkGray;
        Texture2D imgQuestion1, imgQuestion2, imgQuestion3, imgQuestion;
        Texture2D imgFacts;
        Rectangle rectA, rectB, rectC, rectD;
        /// <summary>
        /// Each img field holds the texture currently drawn for that button. Update sets it to the
        /// Hover variant while the pointer is over the button and back to the Temp variant
        /// otherwise.
        /// </summary>
        Texture2D imgA, imgAHover, imgATemp;
        Texture2D imgB, imgBHover, imgBTemp;
        Texture2D imgC, imgCHover, imgCTemp;
        Texture2D imgD, imgDHover, imgDTemp;
        Texture2D imgNext, imgNextHover, imgNextTemp;
        Rectangle rectFacts, rectNext;
        Texture2D imgCorrect, imgWrong;
        SpriteFont gameFont;
        /// <summary>
        /// Both use 1 to 4 for A to D. selectedAnswer stays 0 until a choice is clicked.
        /// </summary>
        private int questionAnswer = 0, selectedAnswer = 0;
        private int question = 0;
        /// <summary>
        /// Both states are read at construction, so the first press/release comparison has a
        /// baseline.
        /// </summary>
        public MouseState mouseState = Mouse.GetState(), previousMouseState = Mouse.GetState();

        public MayanScreenLevel1()
        {
            TransitionOnTime = System.TimeSpan.FromSeconds(0.5);
            TransitionOffTime = System.TimeSpan.FromSeconds(0.5);
            Random rnd = new Random();
            // The upper bound of Random.Next is exclusive, so question is 1, 2 or 3.
            question = rnd.Next(1, 4);
        }

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            backgroundTexture = content.Load<Texture2D>("MenuItems/popUpBgFacts");
            imgOkTemp = content.Load<Texture2D>("MenuItems/ok");
            imgOkHover = content.Load<Texture2D>("MenuItems/okHover");
            // OK starts out gray and keeps that texture through stage 1. Update replaces it only
            // in stage 2.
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
            imgFacts = content.Load<Texture2D>("MenuItems/MayanFacts");
            imgQuestion1 = content.Load<Texture2D>("MenuItems/MayanQuestion1");
            imgQuestion2 = content.Load<Texture2D>("MenuItems/MayanQuestion2");
            imgQuestion3 = content.Load<Texture2D>("MenuItems/MayanQuestion3");
            imgCorrect = content.Load<Texture2D>("MenuItems/correct");
            imgWrong = content.Load<Texture2D>("MenuItems/wrong");
            gameFont = content.Load<SpriteFont>("gamefont");
            viewport = ScreenManager.GraphicsDevice.Viewport;
            // The popup is centred in the viewport. For example, a 1280-wide viewport and an
            // 800-wide texture give X = 640 - 400 = 240.
            rectPopUp = new Rectangle(viewport.Width / 2 - backgroundTexture.Width / 2, viewport.Height / 2 - backgroundTexture.Height / 2, backgroundTexture.Width, backgroundTexture.Height);
            // OK is centred horizontally in the popup, with its top 60 px above the popup's bottom
            // edge.
            rectOk = new Rectangle(rectPopUp.X + rectPopUp.Width / 2 - imgOk.Width / 2, rectPopUp.Y + rectPopUp.Height - 60, imgOk.Width, imgOk.Height);
            rectFacts = new Rectangle(rectPopUp.X, rectPopUp.Y, imgFacts.Width, imgFacts.Height);
            // The answers form a column 185 px right of the facts image. Their tops sit at 240,
            // 310, 380 and 450 px, so they are spaced 70 px apart.
            rectA = new Rectangle(rectFacts.X + 185, rectFacts.Y + 240, imgA.Width, imgA.Height);
            rectB = new Rectangle(rectA.X, rectFacts.Y + 310, imgB.Width, imgB.Height);
            rectC = new Rectangle(rectB.X, rectFacts.Y + 380, imgC.Width, imgC.Height);
            rectD = new Rectangle(rectC.X, rectFacts.Y + 450, imgD.Width, imgD.Height);
            // Next sits 500 px from the popup's left edge, with its top 50 px above the bottom
            // edge.
            rectNext = new Rectangle(rectPopUp.X + 500, rectPopUp.Y - 50 + rectPopUp.Height, imgNext.Width, imgNext.Height);
        }

        public override void UnloadContent()
        {
            // Unload frees every asset loaded through this screen's own ContentManager.
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // False is passed instead of coveredByOtherScreen, so the base update never treats
            // this popup as covered.
            base.Update(gameTime, otherScreenHasFocus, false);

            keyboardState = Keyboard.GetState();
            mouseState = Mouse.GetState();

            // The question image and its answer are set again on every update from the fixed
            // question. For example, question 2 gives imgQuestion2 with answer 1, which is A.
            if (question == 1){
                imgQuestion = imgQuestion1;
                questionAnswer = 4;
            }
            else if (question == 2)
            {
                imgQuestion = imgQuestion2;
                questionAnswer = 1;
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
                    // The click only counts when the button was pressed on the last update and is
                    // released now.
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();
                        // From the next Draw on, the question image and the answer buttons replace
                        // the facts page.
                        QuestionState = 1;
                    }
                    previousMouseState = mouseState;
                }
                else
                {
                    imgNext = imgNextTemp;
                }
            }

            else if (QuestionState == 1)
            {
                // The four answer blocks below follow the same steps. Hovering swaps the texture,
                // and a click stores the choice, moves to stage 2 and adds 2 to Level1.knowledge
                // on a match. For example, question 1 has answer 4: clicking D adds 2, while
                // clicking A only records 1.
                if (rectA.Contains(mouseState.X, mouseState.Y))
                {
                    imgA = imgAHover;                    
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();
                        selectedAnswer = 1;
                        // Once the state is 2, the stage 1 branch stops running from the next
                        // update. No later click can change the choice or add points again.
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
                    imgA = imgATemp;
                }

                if (rectB.Contains(mouseState.X, mouseState.Y))
                {
                    imgB = imgBHover;                    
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
                // Stage 2 reacts only to OK. Clicking it removes this screen from the
                // ScreenManager.
                if (rectOk.Contains(mouseState.X, mouseState.Y))
                {
                    imgOk = imgOkHover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        Level1.objectOverSound.Play();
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
            SpriteBatch sprite = ScreenManager.SpriteBatch;

            sprite.Begin();
            // TransitionAlpha is used for all three colour channels, so the background is tinted
            // along with the screen's transition.
            sprite.Draw(backgroundTexture, rectPopUp, new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));

            if (QuestionState == 0)
            {
                sprite.Draw(imgFacts, rectFacts, Color.White);
                sprite.Draw(imgNext, rectNext, Color.White);
            }
            else
            {
                sprite.Draw(imgQuestion, rectFacts, Color.White);
                // During stage 1, imgOk is still the gray texture from LoadContent.
                sprite.Draw(imgOk, rectOk, Color.White);
                sprite.Draw(imgA, rectA, Color.White);
                sprite.Draw(imgB, rectB, Color.White);
                sprite.Draw(imgC, rectC, Color.White);
                sprite.Draw(imgD, rectD, Color.White);
                // The tick goes beside the correct answer whether or not it was chosen.
                if (QuestionState == 2)
                {
                    if (questionAnswer == 1)
                    {
                        // The marker is drawn left of the button and overlaps it by 2 px. For
                        // example, with rectA.X = 425 and a 40 px wide marker, it is drawn at X =
                        // 387.
                        sprite.Draw(imgCorrect, new Vector2(rectA.X - imgCorrect.Width + 2, rectA.Y), Color.White);
                    }
                    else if (questionAnswer == 2)
                    {
                        sprite.Draw(imgCorrect, new Vector2(rectB.X - imgCorrect.Width + 2, rectB.Y), Color.White);
                    }
                    else if (questionAnswer == 3)
                    {
                        sprite.Draw(imgCorrect, new Vector2(rectC.X - imgCorrect.Width + 2, rectC.Y), Color.White);
                    }
                    else if (questionAnswer == 4)
                    {
                        sprite.Draw(imgCorrect, new Vector2(rectD.X - imgCorrect.Width + 2, rectD.Y), Color.White);
                    }
                    // A cross is added only when the choice differs from the answer. It uses the
                    // tick's width for its offset, so it lines up with the tick column.
                    if (selectedAnswer == 1 && selectedAnswer != questionAnswer)
                    {
                        sprite.Draw(imgWrong, new Vector2(rectA.X - imgCorrect.Width + 2, rectA.Y), Color.White);
                    }
                    else if (selectedAnswer == 2 && selectedAnswer != questionAnswer)
                    {
                        sprite.Draw(imgWrong, new Vector2(rectB.X - imgCorrect.Width + 2, rectB.Y), Color.White);
                    }
                    else if (selectedAnswer == 3 && selectedAnswer != questionAnswer)
                    {
                        sprite.Draw(imgWrong, new Vector2(rectC.X - imgCorrect.Width + 2, rectC.Y), Color.White);
                    }
                    else if (selectedAnswer == 4 && selectedAnswer != questionAnswer)
                    {
                        sprite.Draw(imgWrong, new Vector2(rectD.X - imgCorrect.Width + 2, rectD.Y), Color.White);
                    }
                }
            }
            
            sprite.End();
        }
    }
}
