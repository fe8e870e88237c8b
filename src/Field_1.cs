using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ZenneNo
{
    class Field_1
    {
        public Texture2D imgAnimationAlfalfa;
        public Texture2D imgAnimationCorn;
        public Texture2D imgAnimationWheat;
        public Texture2D imgAnimationPlant;
        public Rectangle rectDestination;
        public Rectangle rectSource;
        public Texture2D imgAlfalfa;
        public Texture2D imgAlfalfaHover;
        public Rectangle rectAlfalfa;
        public Texture2D imgAlfalfaGray;
        public Texture2D imgAlfalfaTemp;
        public Texture2D imgCorn;
        public Texture2D imgCornHover;
        public Rectangle rectCorn;
        public Texture2D imgCornGray;
        public Texture2D imgCornTemp;
        public Texture2D imgWheat;
        public Texture2D imgWheatHover;
        public Rectangle rectWheat;
        public Texture2D imgWheatGray;
        public Texture2D imgWheatTemp;
        public Texture2D imgBucket;
        public Rectangle rectBucket;
        public Texture2D imgBucketHover;
        public Texture2D imgBucketGray;
        public Texture2D imgBucketTemp;
        public Texture2D imgBucketStop;
        public Texture2D imgBucketStopHover;
        public Rectangle rectMovingElement;
        public Texture2D imgShovel;
        public Texture2D imgMovingBucket;
        public Texture2D imgMovingBucketTemp;
        public Texture2D imgMovingBucketStop;
        public bool isShovel = true;
        public bool isBucket = false;
        public Vector2 Position;
        public Texture2D imgWaterFlow;
        public Rectangle rectWaterFlow;
        public Texture2D imgWaterFlowOver;
        public Rectangle rectWaterFlowOver;
        public float waterFlowOverIncrement = 0;
        public float plantValueTemp = 0;
        public float cornGainsMax = 42;
        public float plantGainsEffective = 0;
        public float plantGainsTime = 57;
        public bool waterFlowShow = false;
        public bool clickedBucket = false;
        public int direction = 2;
        public int turnOFFWater = 0;
        public TimeSpan currentTotalGameTime;
        public int currentFrame = -1;
        public bool plantTimerEnable = false;
        public int plantTimer = 0;
        public int movingRange;
        public Vector2 elementPosition;

        public void Initialize(Vector2 Position1, Texture2D imgAnimationAlfalfa1, Texture2D imgAnimationCorn1, Texture2D imgAnimationWheat1, 
            Texture2D imgAlfalfa1, Texture2D imgAlfalfa1Hover,  Texture2D imgAlfalfaGray1,
            Texture2D imgCorn1, Texture2D imgCorn1Hover,  Texture2D imgCornGray1,
            Texture2D imgWheat1, Texture2D imgWheat1Hover,  Texture2D imgWheatGray1,
            Texture2D imgBucket1, Texture2D imgBucket1Hover, Texture2D imgBucketGray1, 
            Texture2D imgBucketStop1, Texture2D imgBucketStop1Hover, 
            Texture2D imgShovel1, 
            Texture2D imgMovingBucket1, Texture2D imgMovingBucketStop1,
            Texture2D imgWaterFlow1, 
            Texture2D imgWaterFlowOver1)
        {
            Position = Position1;
            elementPosition = Position;

            imgAnimationAlfalfa = imgAnimationAlfalfa1;
            imgAnimationCorn = imgAnimationCorn1;
            imgAnimationWheat = imgAnimationWheat1;

            imgAlfalfa = imgAlfalfa1;
            imgAlfalfaTemp = imgAlfalfa1;
            imgAlfalfaGray = imgAlfalfaGray1;
            imgAlfalfaHover = imgAlfalfa1Hover;
            rectDestination = new Rectangle((int)Position.X - 5,
                                (int)Position.Y - 32,
                                108, 110);
            rectSource = new Rectangle(currentFrame * rectDestination.Width, 0, 108, 110);

            rectAlfalfa = new Rectangle(-50, -50, imgAlfalfa.Width, imgAlfalfa.Height);



            imgCorn = imgCorn1;
            imgCornTemp = imgCorn1;
            imgCornGray = imgCornGray1;
            imgCornHover = imgCorn1Hover;
            rectCorn = new Rectangle(-50, -50, imgCorn.Width, imgCorn.Height);


            imgWheat = imgWheat1;
            imgWheatTemp = imgWheat1;
            imgWheatGray = imgWheatGray1;
            imgWheatHover = imgWheat1Hover;

            rectWheat = new Rectangle(-50, -50, imgWheat.Width, imgWheat.Height);
            
            imgShovel = imgShovel1;

            imgBucketTemp = imgBucket1;
            imgBucketGray = imgBucketGray1;
            imgBucket = imgBucketGray;
            imgBucketStopHover = imgBucketStop1Hover;
            imgBucketHover = imgBucket1Hover;
            imgBucketStop = imgBucketStop1;

            rectBucket = new Rectangle(-50, -50, imgBucket.Width-10, imgBucket.Height-10);

            imgMovingBucketTemp = imgMovingBucket1;
            imgMovingBucket = imgMovingBucket1;

            imgMovingBucketStop = imgMovingBucketStop1;

            //Rectangle moving bucket/lopata
            rectMovingElement = new Rectangle((int)Position.X + 40,
                               (int)Position.Y,
                               30, 30);
            movingRange = rectMovingElement.Y+15;

            //Rectangle water flow
            imgWaterFlow = imgWaterFlow1;
            rectWaterFlow = new Rectangle(-50, -50, imgWaterFlow.Width, imgWaterFlow.Height);

            imgWaterFlowOver = imgWaterFlowOver1;
            rectWaterFlowOver = new Rectangle(-50, -50, 0, imgWaterFlowOver.Height-6);

            currentTotalGameTime = TimeSpan.Zero;




        }

        public void Update(GameTime gameTime, TimeSpan currentTotalGameTime1)
        {

            if (plantTimerEnable == true)
            {
                if ((int)currentTotalGameTime.TotalSeconds != (int)currentTotalGameTime1.TotalSeconds)
                {
                    plantTimer++;
                    currentTotalGameTime = currentTotalGameTime1;

                    if (plantTimer >= 30 && plantTimer <=90)
                    {
                        plantValueTemp +=plantGainsEffective/plantGainsTime;
                        if(imgAnimationPlant == imgAnimationAlfalfa)
                        {
                            Level1.Alfalfa += (int)plantValueTemp;
                        }
                        else if (imgAnimationPlant == imgAnimationCorn)
                        {
                            Level1.Corn += (int)plantValueTemp;
                        }
                        else if (imgAnimationPlant == imgAnimationWheat)
                        {
                            Level1.Wheat += (int)plantValueTemp;
                        }
                        
                        if(plantValueTemp >=1)
                        {
                            plantValueTemp -= (int)plantValueTemp;
                        }

                    }
                    
                



                }

                if (plantTimer == 30)
                {
                    currentFrame = currentFrame + 1;
                    plantTimer = plantTimer+1;
                }
                else if (plantTimer == 60)
                {
                    currentFrame = currentFrame + 1;
                    plantTimer = plantTimer+1;
                }
                else if (plantTimer == 90)
                {
                    currentFrame = currentFrame + 1;
                    plantTimer = plantTimer+1;
                }
                else if (plantTimer == 110)
                {
                    currentFrame = currentFrame + 1;
                    plantTimer = plantTimer+1;
                }
                else if (plantTimer == 130)
                {
                    currentFrame = currentFrame + 1;
                    plantTimer = plantTimer+1;
                }
                else if (plantTimer == 150)
                {
                    plantValueTemp = 0;
                    plantGainsEffective = 0;
                    plantTimerEnable = false;
                    plantTimer = 0;
                    currentFrame = -1;

                    isShovel = true;
                }
            

            }
            if ((int)elementPosition.Y <= movingRange && direction == 2)
            {
                elementPosition.Y += 0.3f;
                
                if ((int)elementPosition.Y == movingRange)
                {
                    direction = 8;
                }
            }
            else
            {
                elementPosition.Y -= 0.3f;
                
                if ((int)elementPosition.Y == (int)Position.Y + 5)
                {
                    direction = 2;
                }
            }



            rectMovingElement.Y= (int)elementPosition.Y;

            if (isShovel == true)
            {
                imgAlfalfa = imgAlfalfaTemp;
                imgCorn = imgCornTemp;
                imgWheat = imgWheatTemp;
            }
            else
            {
                imgAlfalfa = imgAlfalfaGray;
                imgCorn = imgCornGray;
                imgWheat = imgWheatGray;
            }
            if(imgBucket == imgBucketStop ||imgBucket == imgBucketStopHover)
            {
                imgMovingBucket = imgMovingBucketStop;
            }
            else
            {
                imgMovingBucket = imgMovingBucketTemp;
            }



            rectSource.X = currentFrame * rectDestination.Width;

            if(waterFlowShow == true)
            {
                if(rectWaterFlowOver.Width<rectWaterFlow.Width)
                {
                    waterFlowOverIncrement+=0.05f;
                    rectWaterFlowOver.Width += (int)waterFlowOverIncrement;
                    if (waterFlowOverIncrement > 1)
                    {
                        waterFlowOverIncrement = 0;
                    }
                }
            }
            

        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (currentFrame != -1)
            {
                spriteBatch.Draw(imgAnimationPlant, rectDestination, rectSource, Color.White);
            }

            if (isShovel == true)
            {
                spriteBatch.Draw(imgShovel, rectMovingElement, Color.White);
            }
            else if (isBucket == true)
            {
                spriteBatch.Draw(imgMovingBucket, rectMovingElement, Color.White);
            }
        }
    }
}
