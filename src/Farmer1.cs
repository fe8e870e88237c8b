/*
 * Moves one worker sprite along scripted routes, one step per Update call. farmerState picks the
 * route, and farmerStatus splits it into an outward leg (1) and a return leg (any other value).
 * The four field states walk the worker to the tractor, drive over one of four Field_1 plots and
 * back, then park and show that plot's bucket. The drainwater1 state walks to a pump, plays the
 * pump animation, and on the way back starts or stops a plot's water flow and scores it.
 * Initialize must run before Update or Draw, because both read the animation, plots and textures
 * it stores.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace ZenneNo
{
    /// <summary>
    /// Positions are screen pixels, and every move below is a fixed amount per Update call, so
    /// route timing is counted in frames rather than seconds.
    /// </summary>
    class Farmer1
    {
        /// <summary>
        /// Highlight box drawn under the worker when it is selected; it starts off screen and
        /// Update moves it to follow the worker.
        /// </summary>
        public Rectangle rectSelectedFarmer;
        public Texture2D imgSelectedFarmer;

        /// <summary>
        /// The worker's animation. Its Position is the one every route reads and writes, and its
        /// spriteStrip also acts as state, since several branches test which strip is showing to
        /// choose their next step.
        /// </summary>
        public Animation enemyAnimation;
        public Vector2 Position;

        /// <summary>
        /// Selects which route Update runs; Update sets it back to doesnt_work when a route ends.
        /// </summary>
        public int farmerState = Farmer.WorkerState.doesnt_work;
        /// <summary>
        /// 1 runs the outward leg of the current task; Update sets it to 0 when that leg ends, and
        /// 0 then runs the return leg.
        /// </summary>
        public int farmerStatus = 0;
        /// <summary>
        /// Phase marker inside the outward field routes: 8 while the first pass along Y is running,
        /// 2 once the sideways move has begun, and back to 8 when the route hands over to the
        /// return leg.
        /// </summary>
        public int farmerDirection = 8;
        /// <summary>
        /// Draw shows the highlight only when this is true and the worker is on foot.
        /// </summary>
        public bool isClicked = false;
        public int test = 0;

        private Field_1 field1;
        private Field_1 field2;
        private Field_1 field3;
        private Field_1 field4;

        /// <summary>
        /// Pump animation whose frame count and stop flag Update sets during drainwater1; its
        /// currentFrame tells Update when pumping is done.
        /// </summary>
        private Animation pumpAnimation;

        /// <summary>
        /// Parked tractor image; Draw hides it while a tractor strip is showing, so only one
        /// tractor is on screen at a time.
        /// </summary>
        private Texture2D imgTractor;
        private Rectangle rectTractor;

        public bool Active = true;

        /// <summary>
        /// Size of the current frame, which Update sets to 39 by 40 on the tractor and 26 by 28 on
        /// foot, so these values change as the worker mounts and dismounts.
        /// </summary>
        public int Width
        {
            get { return enemyAnimation.FrameWidth; }
        }
        public int Height
        {
            get { return enemyAnimation.FrameHeight; }
        }

        /// <summary>
        /// Pixels moved per Update. The outward field routes drop it to 0.15 for the work pass and
        /// test it with == 0.33f to skip their opening branches afterwards; that exact comparison
        /// holds as long as the value is only assigned from these same literals. Every return leg
        /// sets it back to 0.33.
        /// </summary>
        public float speed = 0.33f;

        public int direction = 8;
        public int change = 0;

        /// <summary>
        /// Initializes the farmer.
        /// </summary>
        public void Initialize(Animation animation, Vector2 position, Texture2D imgSelectedFarmer1, Field_1 field1, Field_1 field2, Field_1 field3, Field_1 field4, Animation pumpAnimation1, Texture2D imgTractor1)
        {
            // The start position goes into the animation, which holds the worker's position from
            // here on.
            enemyAnimation = animation;
            enemyAnimation.Position = position;
            imgSelectedFarmer = imgSelectedFarmer1;
            this.field1 = field1;
            this.field2 = field2;
            this.field3 = field3;
            this.field4 = field4;
            pumpAnimation = pumpAnimation1;
            imgTractor = imgTractor1;
            // Starts off screen at (-50, -50), sized to the highlight image made 2 pixels wider
            // and 4 pixels shorter.
            rectSelectedFarmer = new Rectangle(-50, -50, imgSelectedFarmer.Width + 2, imgSelectedFarmer.Height - 4);
            // Tractor parked at (1285, 578), just left of X 1290, where the outward field routes
            // switch the worker from walking to the tractor strips.
            rectTractor = new Rectangle(1285, 578, imgTractor.Width, imgTractor.Height);
        }

        /// <summary>
        /// Moves the farmer.
        /// </summary>
        public void Update(GameTime gameTime) 
        {
            // Offsets (3, 18) place the highlight under the worker. It is taken before this
            // frame's move, so it trails the worker by one step.
            rectSelectedFarmer.X = (int)enemyAnimation.Position.X + 3;
            rectSelectedFarmer.Y = (int)enemyAnimation.Position.Y + 18;

            enemyAnimation.Update(gameTime);

            // Frame size follows the strip chosen on the previous frame. While any tractor strip
            // shows, the engine sound is restarted whenever it is not playing, so it keeps looping
            // until the worker is on foot again.
            if (enemyAnimation.spriteStrip == enemyAnimation.spriteStripTractorUp ||
                enemyAnimation.spriteStrip == enemyAnimation.spriteStripTractorRight ||
                enemyAnimation.spriteStrip == enemyAnimation.spriteStripTractorBottom ||
                enemyAnimation.spriteStrip == enemyAnimation.spriteStripTractorLeft)
            {
                enemyAnimation.FrameWidth = 39;
                enemyAnimation.FrameHeight = 40;

                if (Level1.seiTractor.State == Microsoft.Xna.Framework.Audio.SoundState.Playing)
                { }
                else
                {
                    Level1.seiTractor.Play();
                }
            }
            else
            {
                enemyAnimation.FrameWidth = 26;
                enemyAnimation.FrameHeight = 28;
            }

            // Field 1 outward leg: walk right to X 1290, switch to the tractor and drive left to
            // 1150, then drive up. From Y 575 it slows to 0.15 and drifts right, clearing the
            // plot's shovel, until Y 520. It then drives left past 1143 and back down to 575,
            // drifting left. Return leg: drive down to Y 586, right to 1290, dismount, walk left
            // to 1190 and stop.
            if (farmerState == Farmer.WorkerState.wantsToWorkField1)
            {
                if (farmerStatus == 1)
                {
                    // The strip test keeps this walk from resuming once the strip turns to the
                    // tractor. The speed test keeps it from running after the slow work pass has
                    // begun.
                    if (enemyAnimation.Position.X < 1290f && speed == 0.33f && enemyAnimation.spriteStrip == enemyAnimation.spriteStripRight)
                    {
                        enemyAnimation.Position.X += speed;
                    }
                    else if (enemyAnimation.Position.X > 1150f && speed == 0.33f)
                    {
                        // The walk stops at 1290 with the strip still walking-right, so the next
                        // frame lands here and the worker drives left until X falls to 1150.
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorLeft;
                        enemyAnimation.Position.X -= speed;
                    }
                    else if (enemyAnimation.Position.Y > 520f && farmerDirection == 8)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorUp;
                        enemyAnimation.Position.Y -= speed;

                        // Below Y 575 the work pass begins, and because speed is now 0.15 the two
                        // branches above stop matching. Example: going up from 575 to 520 at 0.15
                        // takes about 367 frames, so the 0.05 nudge moves X about 18 pixels right.
                        if (enemyAnimation.Position.Y <= 575f)
                        {
                            speed = 0.15f;
                            enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorUp;
                            enemyAnimation.Position.X += 0.05f;
                            field1.isShovel = false;
                        }
                    }
                    else if (enemyAnimation.Position.X > 1143f)
                    {
                        // Reached once Y is 520 or less. Moving left to 1143 undoes the rightward
                        // drift, and setting farmerDirection to 2 keeps the upward branch from
                        // running again.
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorLeft;
                        enemyAnimation.Position.X -= speed;
                        farmerDirection = 2;
                    }
                    else if (enemyAnimation.Position.Y < 575f && farmerDirection == 2)
                    {
                        // The downward mirror of the upward pass, drifting left 0.05 per frame
                        // until Y reaches 575.
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorBottom;
                        enemyAnimation.Position.Y += speed;
                        enemyAnimation.Position.X -= 0.05f;
                    }
                    else
                    {
                        // The next frame runs the return leg, and the phase marker is ready for
                        // the next task.
                        farmerStatus = 0;
                        farmerDirection = 8;
                    }
                }
                else
                {
                    // The return leg always runs at full speed, restoring the 0.33 that the
                    // outward tests look for.
                    speed = 0.33f;
                    if (enemyAnimation.Position.Y < 586f)
                    {
                        // Switching to the tractor-right strip as soon as Y reaches 586 enables
                        // the next branch, which only matches that strip.
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorBottom;
                        enemyAnimation.Position.Y += speed;
                        if (enemyAnimation.Position.Y >= 586f)
                            enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorRight;
                    }
                    else if (enemyAnimation.Position.X < 1290f && enemyAnimation.spriteStrip == enemyAnimation.spriteStripTractorRight)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorRight;
                        enemyAnimation.Position.X += speed;
                    }
                    else if (enemyAnimation.Position.X > 1190f)
                    {
                        // Past X 1290 the strip becomes walking-left, so the drive-right branch
                        // cannot fire again while the worker walks back to 1190. The plot's frame
                        // is set to 0 on each frame of this walk.
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripLeft;
                        enemyAnimation.Position.X -= speed;
                        field1.currentFrame = 0;
                    }
                    else
                    {
                        // At X 1190 or less the task ends. The state goes back to doesnt_work, so
                        // no route runs next frame, and the plot's bucket shows its imgBucketTemp
                        // image.
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripStill;
                        farmerState = Farmer.WorkerState.doesnt_work;
                        field1.isBucket = true;
                        field1.imgBucket = field1.imgBucketTemp;
                    }
                }
            }
            // Field 2 has the same shape as field 1 but different turning points. It drives left
            // only to 1210, and after the upward work pass it drives right to 1255, then straight
            // down to 575 without sideways drift. The return leg matches field 1's except for the
            // plot it updates.
            if (farmerState == Farmer.WorkerState.wantsToWorkField2)
            {
                if (farmerStatus == 1)
                {
                    if (enemyAnimation.Position.X < 1290f && speed == 0.33f && enemyAnimation.spriteStrip == enemyAnimation.spriteStripRight)
                    {
                        enemyAnimation.Position.X += speed;
                    }
                    else if (enemyAnimation.Position.X > 1210f && speed == 0.33f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorLeft;
                        enemyAnimation.Position.X -= speed;
                    }
                    else if (enemyAnimation.Position.Y > 520f && farmerDirection == 8)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorUp;
                        enemyAnimation.Position.Y -= speed;

                        if (enemyAnimation.Position.Y <= 575f)
                        {
                            speed = 0.15f;
                            enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorUp;
                            enemyAnimation.Position.X += 0.05f;
                            field2.isShovel = false;
                        }
                    }
                    else if (enemyAnimation.Position.X < 1255f)
                    {
                        // Unlike field 1, this turn is to the right, so it adds to the rightward
                        // drift of the upward pass instead of undoing it.
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorRight;
                        enemyAnimation.Position.X += speed;
                        farmerDirection = 2;
                    }
                    else if (enemyAnimation.Position.Y < 575f && farmerDirection == 2)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorBottom;
                        enemyAnimation.Position.Y += speed;
                    }
                    else
                    {
                        farmerStatus = 0;
                        farmerDirection = 8;
                    }
                }
                else
                {
                    speed = 0.33f;
                    if (enemyAnimation.Position.Y < 586f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorBottom;
                        enemyAnimation.Position.Y += speed;
                        if (enemyAnimation.Position.Y >= 586f)
                            enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorRight;
                    }
                    else if (enemyAnimation.Position.X < 1290f && enemyAnimation.spriteStrip == enemyAnimation.spriteStripTractorRight)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorRight;
                        enemyAnimation.Position.X += speed;
                    }
                    else if (enemyAnimation.Position.X > 1190f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripLeft;
                        enemyAnimation.Position.X -= speed;
                        field2.currentFrame = 0;
                    }
                    else
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripStill;
                        farmerState = Farmer.WorkerState.doesnt_work;
                        field2.isBucket = true;
                        field2.imgBucket = field2.imgBucketTemp;
                    }
                }
            }
            // Field 3 is mirrored vertically. It drives left to 1140, then down; from Y 597 it
            // slows to 0.15 and drifts left, clearing the shovel, until Y 645. It then drives left
            // past 1105 and back up to 597.
            if (farmerState == Farmer.WorkerState.wantsToWorkField3)
            {
                if (farmerStatus == 1)
                {
                    if (enemyAnimation.Position.X < 1290f && speed == 0.33f && enemyAnimation.spriteStrip == enemyAnimation.spriteStripRight)
                    {
                        enemyAnimation.Position.X += speed;
                    }
                    else if (enemyAnimation.Position.X > 1140f && speed == 0.33f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorLeft;
                        enemyAnimation.Position.X -= speed;
                    }
                    else if (enemyAnimation.Position.Y < 645f && farmerDirection == 8)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorBottom;
                        enemyAnimation.Position.Y += speed;

                        // Example: going down from 597 to 645 at 0.15 takes 320 frames, so X
                        // drifts 16 pixels left.
                        if (enemyAnimation.Position.Y >= 597f)
                        {
                            speed = 0.15f;
                            enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorBottom;
                            field3.isShovel = false;
                            enemyAnimation.Position.X -= 0.05f;
                        }
                    }
                    else if (enemyAnimation.Position.X > 1105f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorLeft;
                        enemyAnimation.Position.X -= speed;
                        farmerDirection = 2;
                    }
                    else if (enemyAnimation.Position.Y > 597f && farmerDirection == 2)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorUp;
                        enemyAnimation.Position.Y -= speed;
                    }
                    else
                    {
                        farmerStatus = 0;
                        farmerDirection = 8;
                    }
                }
                else
                {
                    speed = 0.33f;
                    // This plot lies below the Y 586 row, so the return leg drives up to it before
                    // heading right, instead of down as fields 1 and 2 do.
                    if (enemyAnimation.Position.Y > 586f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorUp;
                        enemyAnimation.Position.Y -= speed;
                        if (enemyAnimation.Position.Y <= 586f)
                            enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorRight;
                    }
                    else if (enemyAnimation.Position.X < 1290f && enemyAnimation.spriteStrip == enemyAnimation.spriteStripTractorRight)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorRight;
                        enemyAnimation.Position.X += speed;
                    }
                    else if (enemyAnimation.Position.X > 1190f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripLeft;
                        enemyAnimation.Position.X -= speed;
                        field3.currentFrame = 0;
                    }
                    else
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripStill;
                        farmerState = Farmer.WorkerState.doesnt_work;
                        field3.isBucket = true;
                        field3.imgBucket = field3.imgBucketTemp;
                    }
                }
            }
            // Field 4 works like field 3, but it drives left only to 1205 and slows from Y 596. It
            // then drives right to 1225 and back up to 597, drifting right 0.05 per frame. Its
            // return leg matches field 3's.
            if (farmerState == Farmer.WorkerState.wantsToWorkField4)
            {
                if (farmerStatus == 1)
                {
                    if (enemyAnimation.Position.X < 1290f && speed == 0.33f && enemyAnimation.spriteStrip == enemyAnimation.spriteStripRight)
                    {
                        enemyAnimation.Position.X += speed;
                    }
                    else if (enemyAnimation.Position.X > 1205f && speed == 0.33f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorLeft;
                        enemyAnimation.Position.X -= speed;
                    }
                    else if (enemyAnimation.Position.Y < 645f && farmerDirection == 8)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorBottom;
                        enemyAnimation.Position.Y += speed;

                        if (enemyAnimation.Position.Y >= 596f)
                        {
                            speed = 0.15f;
                            enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorBottom;
                            field4.isShovel = false;
                            enemyAnimation.Position.X -= 0.05f;
                        }
                    }
                    else if (enemyAnimation.Position.X < 1225f)
                    {
                        // This turn is to the right, so it adds to the leftward drift of the
                        // downward pass rather than continuing it.
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorRight;
                        enemyAnimation.Position.X += speed;
                        farmerDirection = 2;
                    }
                    else if (enemyAnimation.Position.Y > 597f && farmerDirection == 2)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorUp;
                        enemyAnimation.Position.Y -= speed;
                        enemyAnimation.Position.X += 0.05f;
                    }
                    else
                    {
                        farmerStatus = 0;
                        farmerDirection = 8;
                    }
                }
                else
                {
                    speed = 0.33f;
                    if (enemyAnimation.Position.Y > 586f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorUp;
                        enemyAnimation.Position.Y -= speed;
                        if (enemyAnimation.Position.Y <= 586f)
                            enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorRight;
                    }
                    else if (enemyAnimation.Position.X < 1290f && enemyAnimation.spriteStrip == enemyAnimation.spriteStripTractorRight)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripTractorRight;
                        enemyAnimation.Position.X += speed;
                    }
                    else if (enemyAnimation.Position.X > 1190f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripLeft;
                        enemyAnimation.Position.X -= speed;
                        field4.currentFrame = 0;
                    }
                    else
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripStill;
                        farmerState = Farmer.WorkerState.doesnt_work;
                        field4.isBucket = true;
                        field4.imgBucket = field4.imgBucketTemp;
                    }
                }
            }
            // Pump trip. Outward, the worker walks left to X 1105 and pumps. On the return walk to
            // 1190 it acts on the first plot, in order 1 to 4, whose clickedBucket is set. That
            // plot's turnOFFWater goes from 0 to 1 (water on, early in the return) and to 2 on
            // arrival, then to 3 on the next trip's return (water off, scored) and back to 0 on
            // arrival. So one trip starts a plot's water and a second trip stops it.
            if (farmerState == Farmer.WorkerState.drainwater1)
            {
                if (farmerStatus == 1)
                {
                    // The walk uses whatever speed is current.
                    if (enemyAnimation.Position.X > 1105f)
                    {
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripLeft;
                        enemyAnimation.Position.X -= speed;
                    }
                    else
                    {
                        // The worker stays here while the pump plays; enableAnimStop false and
                        // frameCount 4 are reapplied on every frame of this phase.
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripPumping;
                        pumpAnimation.enableAnimStop = false;
                        pumpAnimation.frameCount = 4;
                        // Pump frame 3 ends the outward leg. The walking-right strip set here is
                        // the one the return leg moves under, since the return does not set a
                        // strip itself.
                        if (pumpAnimation.currentFrame == 3)
                        {
                            farmerStatus = 0;
                            pumpAnimation.enableAnimStop = true;
                            enemyAnimation.spriteStrip = enemyAnimation.spriteStripRight;
                        }
                    }
                }
                else
                {
                    // Only the first plot with clickedBucket set is handled, so any others wait
                    // for later trips. These checks run on every frame of the walk back, and the
                    // turnOFFWater values make each one act only once.
                    if (field1.clickedBucket == true)
                    {
                        // First trip: the water starts as soon as the walk back begins, and the
                        // plot's frame becomes 1.
                        if (field1.waterFlowShow == false && field1.turnOFFWater == 0)
                        {
                            field1.waterFlowShow = true;
                            field1.turnOFFWater = 1;
                            field1.currentFrame = 1;
                        }
                        // Second trip: the water stops and the plot's gain is scored by comparing
                        // the width of rectWaterFlowOver with rectWaterFlow, in fifths.
                        if (field1.turnOFFWater == 2)
                        {
                            field1.waterFlowShow = false;
                            // The middle fifth gives the full cornGainsMax, the fifths on either
                            // side give 0.6 of it, and both ends give 0.3. The fifths use integer
                            // division and round down. Example: with a flow width of 100 the
                            // thresholds are 80, 60, 40 and 20. An over width of 50 gives full
                            // gain, 70 or 30 gives 0.6, and 85 or 10 gives 0.3.
                            if (field1.rectWaterFlowOver.Width >= 4 * (field1.rectWaterFlow.Width / 5))
                                field1.plantGainsEffective = 0.3f * field1.cornGainsMax;
                            else if (field1.rectWaterFlowOver.Width >= 3 * (field1.rectWaterFlow.Width / 5))
                                field1.plantGainsEffective = 0.6f * field1.cornGainsMax;
                            else if (field1.rectWaterFlowOver.Width >= 2 * (field1.rectWaterFlow.Width / 5))
                                field1.plantGainsEffective = field1.cornGainsMax;
                            else if (field1.rectWaterFlowOver.Width >= field1.rectWaterFlow.Width / 5)
                                field1.plantGainsEffective = 0.6f * field1.cornGainsMax;
                            else
                                field1.plantGainsEffective = 0.3f * field1.cornGainsMax;
                            // Clearing the over width resets the bar for the next watering; state
                            // 3 waits for the arrival step below.
                            field1.rectWaterFlowOver.Width = 0;
                            field1.turnOFFWater = 3;
                        }
                    }
                    else if (field2.clickedBucket == true)
                    {
                        if (field2.waterFlowShow == false && field2.turnOFFWater == 0)
                        {
                            field2.waterFlowShow = true;
                            field2.turnOFFWater = 1;
                            field2.currentFrame = 1;
                        }
                        if (field2.turnOFFWater == 2)
                        {
                            field2.waterFlowShow = false;
                            if (field2.rectWaterFlowOver.Width >= 4 * (field2.rectWaterFlow.Width / 5))
                                field2.plantGainsEffective = 0.3f * field2.cornGainsMax;
                            else if (field2.rectWaterFlowOver.Width >= 3 * (field2.rectWaterFlow.Width / 5))
                                field2.plantGainsEffective = 0.6f * field2.cornGainsMax;
                            else if (field2.rectWaterFlowOver.Width >= 2 * (field2.rectWaterFlow.Width / 5))
                                field2.plantGainsEffective = field2.cornGainsMax;
                            else if (field2.rectWaterFlowOver.Width >= field2.rectWaterFlow.Width / 5)
                                field2.plantGainsEffective = 0.6f * field2.cornGainsMax;
                            else
                                field2.plantGainsEffective = 0.3f * field2.cornGainsMax;
                            field2.rectWaterFlowOver.Width = 0;
                            field2.turnOFFWater = 3;
                        }
                    }
                    else if (field3.clickedBucket == true)
                    {
                        if (field3.waterFlowShow == false && field3.turnOFFWater == 0)
                        {
                            field3.waterFlowShow = true;
                            field3.turnOFFWater = 1;
                            field3.currentFrame = 1;
                        }
                        if (field3.turnOFFWater == 2)
                        {
                            field3.waterFlowShow = false;
                            if (field3.rectWaterFlowOver.Width >= 4 * (field3.rectWaterFlow.Width / 5))
                                field3.plantGainsEffective = 0.3f * field3.cornGainsMax;
                            else if (field3.rectWaterFlowOver.Width >= 3 * (field3.rectWaterFlow.Width / 5))
                                field3.plantGainsEffective = 0.6f * field3.cornGainsMax;
                            else if (field3.rectWaterFlowOver.Width >= 2 * (field3.rectWaterFlow.Width / 5))
                                field3.plantGainsEffective = field3.cornGainsMax;
                            else if (field3.rectWaterFlowOver.Width >= field3.rectWaterFlow.Width / 5)
                                field3.plantGainsEffective = 0.6f * field3.cornGainsMax;
                            else
                                field3.plantGainsEffective = 0.3f * field3.cornGainsMax;
                            field3.rectWaterFlowOver.Width = 0;
                            field3.turnOFFWater = 3;
                        }
                    }
                    else if (field4.clickedBucket == true)
                    {
                        if (field4.waterFlowShow == false && field4.turnOFFWater == 0)
                        {
                            field4.waterFlowShow = true;
                            field4.turnOFFWater = 1;
                            field4.currentFrame = 1;
                        }
                        if (field4.turnOFFWater == 2)
                        {
                            field4.waterFlowShow = false;
                            if (field4.rectWaterFlowOver.Width >= 4 * (field4.rectWaterFlow.Width / 5))
                                field4.plantGainsEffective = 0.3f * field4.cornGainsMax;
                            else if (field4.rectWaterFlowOver.Width >= 3 * (field4.rectWaterFlow.Width / 5))
                                field4.plantGainsEffective = 0.6f * field4.cornGainsMax;
                            else if (field4.rectWaterFlowOver.Width >= 2 * (field4.rectWaterFlow.Width / 5))
                                field4.plantGainsEffective = field4.cornGainsMax;
                            else if (field4.rectWaterFlowOver.Width >= field4.rectWaterFlow.Width / 5)
                                field4.plantGainsEffective = 0.6f * field4.cornGainsMax;
                            else
                                field4.plantGainsEffective = 0.3f * field4.cornGainsMax;
                            field4.rectWaterFlowOver.Width = 0;
                            field4.turnOFFWater = 3;
                        }
                    }

                    // 1190 is the same standing spot where the field routes end.
                    if (enemyAnimation.Position.X < 1190f)
                    {
                        enemyAnimation.Position.X += speed;
                    }
                    else
                    {
                        // Arrival ends the task, and the same first-set-plot order picks which
                        // plot is updated.
                        farmerState = Farmer.WorkerState.doesnt_work;
                        enemyAnimation.spriteStrip = enemyAnimation.spriteStripStill;

                        if (field1.clickedBucket == true)
                        {
                            // A plot is handled again only after its clickedBucket is set anew.
                            field1.clickedBucket = false;
                            // After the first trip the water is flowing, so the bucket switches to
                            // its stop image and turnOFFWater 2 tells the next trip to stop the
                            // water.
                            if (field1.waterFlowShow == true)
                            {
                                field1.isBucket = true;
                                field1.imgBucket = field1.imgBucketStop;
                                field1.turnOFFWater = 2;
                            }
                            // After the second trip the cycle returns to 0, the plot's frame
                            // becomes 2 and its plant timer starts. Both checks cannot pass in one
                            // frame, because the water flag is cleared before turnOFFWater becomes
                            // 3.
                            if (field1.turnOFFWater == 3)
                            {
                                field1.turnOFFWater = 0;
                                field1.currentFrame = 2;
                                field1.plantTimerEnable = true;
                            }
                        }
                        else if (field2.clickedBucket == true)
                        {
                            field2.clickedBucket = false;
                            if (field2.waterFlowShow == true)
                            {
                                field2.isBucket = true;
                                field2.imgBucket = field2.imgBucketStop;
                                field2.turnOFFWater = 2;
                            }
                            if (field2.turnOFFWater == 3)
                            {
                                field2.turnOFFWater = 0;
                                field2.currentFrame = 2;
                                field2.plantTimerEnable = true;
                            }
                        }
                        else if (field3.clickedBucket == true)
                        {
                            field3.clickedBucket = false;
                            if (field3.waterFlowShow == true)
                            {
                                field3.isBucket = true;
                                field3.imgBucket = field3.imgBucketStop;
                                field3.turnOFFWater = 2;
                            }
                            if (field3.turnOFFWater == 3)
                            {
                                field3.turnOFFWater = 0;
                                field3.currentFrame = 2;
                                field3.plantTimerEnable = true;
                            }
                        }
                        else if (field4.clickedBucket == true)
                        {
                            field4.clickedBucket = false;
                            if (field4.waterFlowShow == true)
                            {
                                field4.isBucket = true;
                                field4.imgBucket = field4.imgBucketStop;
                                field4.turnOFFWater = 2;
                            }
                            if (field4.turnOFFWater == 3)
                            {
                                field4.turnOFFWater = 0;
                                field4.currentFrame = 2;
                                field4.plantTimerEnable = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the farmer.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // The highlight is drawn before the worker so it sits underneath, and only while the
            // worker is on foot.
            if (isClicked &&
                enemyAnimation.spriteStrip != enemyAnimation.spriteStripTractorUp &&
                enemyAnimation.spriteStrip != enemyAnimation.spriteStripTractorRight &&
                enemyAnimation.spriteStrip != enemyAnimation.spriteStripTractorBottom &&
                enemyAnimation.spriteStrip != enemyAnimation.spriteStripTractorLeft)
            {
                spriteBatch.Draw(imgSelectedFarmer, rectSelectedFarmer, Color.White);
            }

            // Drawn at the animation's own Position, which the routes in Update move.
            enemyAnimation.Draw(spriteBatch);

            // The parked tractor is drawn over the worker only when no tractor strip is showing,
            // so while driving only the animated tractor appears.
            if (enemyAnimation.spriteStrip != enemyAnimation.spriteStripTractorUp &&
                enemyAnimation.spriteStrip != enemyAnimation.spriteStripTractorRight &&
                enemyAnimation.spriteStrip != enemyAnimation.spriteStripTractorBottom &&
                enemyAnimation.spriteStrip != enemyAnimation.spriteStripTractorLeft)
            {
                spriteBatch.Draw(imgTractor, rectTractor, Color.White);
            }
        }
    }
}
