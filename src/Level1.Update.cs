/*
 * Runs one frame of the first level. It fades the pause overlay, then, only while the screen is
 * active, reads the mouse and keyboard, moves the camera, plays music, advances the wave and
 * income clocks, updates units and collisions, lays out the HUD and handles every click. HUD
 * rectangles are kept in world coordinates beside the camera, so each hit test adds Camera2d._pos
 * to the cursor. A click is a left press in previousMouseState followed by a release in
 * mouseState, and clickedObject holds the current selection, which decides which panel buttons
 * respond. HandleInput only opens the pause screen, using the pause flag set here, the pause keys
 * or an unplugged pad.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenneNo
{
    partial class Level1 : GameScreen    
    {
        /// <summary>
        /// Per-frame update for the level. All game logic runs only while the screen is active, and
        /// the pause fade runs even when it is not.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)            
        {
            // The base receives false for coveredByOtherScreen. The real value is used only for
            // the pause fade below.
            base.Update(gameTime, otherScreenHasFocus, false);

            // The fade moves by 1/32 per frame, so it goes fully in or out in 32 frames and stays
            // clamped to the range 0 to 1.
            if (coveredByOtherScreen)
                pauseAlpha = Math.Min(pauseAlpha + 1f / 32, 1);
            else
                pauseAlpha = Math.Max(pauseAlpha - 1f / 32, 0);

            if (IsActive)
            {

                #region ViewPort
                // Screen size is read again every frame, so the panel layout below follows any
                // change to the viewport.
                viewport = this.ScreenManager.GraphicsDevice.Viewport;
                // screenWidth and screenHeight feed the edge-scroll tests and the panel centring
                // below, so they must be refreshed before either of those runs.
                screenWidth = viewport.Width;
                screenHeight = viewport.Height;
                #endregion


                // mouseState is this frame's raw reading. previousMouseState still holds the last
                // stored state, and every click test in this method compares the two.
                mouseState = Mouse.GetState();
                // The camera keys use IsKeyDown on this raw state. Holding a key keeps the camera
                // moving every frame, not once per press.
                keyboardState = Keyboard.GetState();

                // When a track ends, the next one starts and the index wraps. With 3 tracks the
                // order is 0, 1, 2, 0, and so on.
                if (MediaPlayer.State != MediaState.Playing)
                {
                    // The track at currentSong is played first and the index advanced after, so
                    // currentSong always names the next track to start. Example with 3 tracks and
                    // currentSong 2: track 2 plays, the index becomes 3, which is above Count - 1
                    // = 2, so it goes back to 0.
                    MediaPlayer.Play(bgMusicList[currentSong]);
                    currentSong++;
                    if (currentSong > bgMusicList.Count - 1) { currentSong = 0; }
                }

                // Left and Right are not exclusive. Holding both calls decreaseX and increaseX in
                // the same frame.
                if (keyboardState.IsKeyDown(Keys.Left))
                {
                    cam.decreaseX();
                }
                if (keyboardState.IsKeyDown(Keys.Right))
                {
                    cam.increaseX();
                }

                if (keyboardState.IsKeyDown(Keys.Up))
                {
                    // Up calls decreaseY and Down calls increaseY, so world Y grows downward, the
                    // same as screen Y.
                    cam.decreaseY();
                }
                if (keyboardState.IsKeyDown(Keys.Down))
                {
                    cam.increaseY();
                }

                // Zoom changes by 0.1 for every frame the key is held, not once per key press.
                if (keyboardState.IsKeyDown(Keys.D1))
                {
                    // After ten frames of holding 1 the zoom has risen by 1.0. Holding 1 and 2
                    // together adds and removes 0.1 in the same frame.
                    cam._zoom += 0.1f;
                }
                if (keyboardState.IsKeyDown(Keys.D2))
                {
                    cam._zoom -= 0.1f;
                }

                // Edge scrolling uses a 5 px margin on the right, bottom and top edges, but only a
                // 1 px margin on the left.
                if (mouseState.X > screenWidth - 5)
                {
                    cam.increaseX();
                }

                // X < 1 fires only at X 0 or less. On a 1280 px wide view, the right edge scrolls
                // from X 1276 up, because 1280 - 5 = 1275 and the test is strictly greater.
                if (mouseState.X < 1)
                {
                    cam.decreaseX();
                }

                // On a 720 px tall view, the bottom scroll starts at Y 716 and the top scroll at Y
                // 4 or less.
                if (mouseState.Y > screenHeight - 5)
                {
                    cam.increaseY();
                }

                if (mouseState.Y < 5)
                {
                    cam.decreaseY();
                }

                // RotationAngle grows by the frame time in seconds, so it turns at one radian per
                // second.
                RotationAngle += (float)gameTime.ElapsedGameTime.TotalSeconds;
                // The camera offset is truncated to whole pixels. Every mouse test below adds it
                // to the mouse position to turn screen coordinates into world coordinates.
                camPosX = (int)Camera2d._pos.X;
                // camPosX and camPosY serve HUD placement and the achievement banners. The click
                // tests below compute the same cast inline from Camera2d._pos.
                camPosY = (int)Camera2d._pos.Y;

                #region Waves
                // This clock only advances while the screen is active, so time spent behind
                // another screen does not count.
                currentTotalGameTime = currentTotalGameTime + gameTime.ElapsedGameTime;
                
                // The wave clock stays frozen until more than four messages exist. Starting the
                // defence adds two messages.
                if (messages.Count > 4)
                {
                    // wavesTime drives waveCounter further down. Each whole minute on this clock
                    // is one wave.
                    wavesTime = wavesTime + gameTime.ElapsedGameTime;
                }

                // gongWave holds the last wave that was announced, so each wave change plays the
                // gong and adds its messages exactly once.
                if (gongWave != waveCounter) 
                {
                    // waveCounter is recomputed further down, after this check. A wave change made
                    // at the end of one frame is therefore announced on the next frame.
                    gongSound.Play();
                    gongWave = waveCounter;
                    // Waves 1, 3, 7 and 11 add a unit message. The separate chain below adds a
                    // mill message on waves 5, 10 and 14. The two sets do not overlap, so a wave
                    // never adds both.
                    if (waveCounter == 1)
                    {
                        messages.Add(imgMessageUnit1);
                        // messagePosition points the popup at the message just added, which is the
                        // last index of the list.
                        messagePosition = messages.Count - 1;
                        // The popup book is switched back to its still strip whenever a new
                        // message arrives.
                        leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill; 
                    }
                    else if (waveCounter == 3)
                    {
                        // Each unit-message branch moves messagePosition to the new last index.
                        // The popup jumps to it even if the player was reading an older message.
                        messages.Add(imgMessageUnit2);
                        messagePosition = messages.Count - 1;
                        leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                    }
                    else if (waveCounter == 7)
                    {
                        messages.Add(imgMessageUnit3);
                        messagePosition = messages.Count - 1;
                        leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                    }
                    else if (waveCounter == 11)
                    {
                        messages.Add(imgMessageUnit4);
                        messagePosition = messages.Count - 1;
                        leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                    }
                    // Only these mill messages also play newMessageSound. The unit messages above
                    // are announced by the gong alone.
                    if (waveCounter == 5)
                    {
                        // Waves 5, 10 and 14 all add the same imgMessageMill image, so the list
                        // can hold that image up to three times.
                        messages.Add(imgMessageMill);
                        messagePosition = messages.Count - 1;
                        newMessageSound.Play();
                        leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                    }
                    else if (waveCounter == 10)
                    {
                        messages.Add(imgMessageMill);
                        messagePosition = messages.Count - 1;
                        newMessageSound.Play();
                        leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                    }
                    else if (waveCounter == 14)
                    {
                        messages.Add(imgMessageMill);
                        messagePosition = messages.Count - 1;
                        newMessageSound.Play();
                        leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                    }
                }
                #endregion

                // waveCounter is the whole number of minutes on the wave clock, from 1 to 15.
                // Before the first minute it keeps its current value, and after 15 minutes it
                // stays at 15.
                if ((int)wavesTime.TotalMinutes == 1) { waveCounter = 1; }
                else if ((int)wavesTime.TotalMinutes == 2) { waveCounter = 2; }
                else if ((int)wavesTime.TotalMinutes == 3) { waveCounter = 3; }
                else if ((int)wavesTime.TotalMinutes == 4) { waveCounter = 4; }
                else if ((int)wavesTime.TotalMinutes == 5) { waveCounter = 5; }
                else if ((int)wavesTime.TotalMinutes == 6) { waveCounter = 6; }
                else if ((int)wavesTime.TotalMinutes == 7) { waveCounter = 7; }
                else if ((int)wavesTime.TotalMinutes == 8) { waveCounter = 8; }
                else if ((int)wavesTime.TotalMinutes == 9) { waveCounter = 9; }
                else if ((int)wavesTime.TotalMinutes == 10) { waveCounter = 10; }
                else if ((int)wavesTime.TotalMinutes == 11) { waveCounter = 11; }
                else if ((int)wavesTime.TotalMinutes == 12) { waveCounter = 12; }
                else if ((int)wavesTime.TotalMinutes == 13) { waveCounter = 13; }
                else if ((int)wavesTime.TotalMinutes == 14) { waveCounter = 14; }
                else if ((int)wavesTime.TotalMinutes == 15) { waveCounter = 15; }

                // Units move before collisions are checked, so collisions see this frame's
                // positions.
                UpdateWave(gameTime);
                // Each unit list gets its own update, in a fixed order: workers, hammersmiths,
                // SDUX4s, dogroids, bosses, then friends.
                UpdateWorkers(gameTime);
                UpdateHammersmiths(gameTime);
                UpdateSDUX4s(gameTime);
                UpdateDogroids(gameTime);
                UpdateBosses(gameTime);
                UpdateFriends(gameTime);

                // checkCollisions and updateLeftPopUp take no arguments. They work on the level's
                // shared fields after all units have moved.
                checkCollisions();
                updateLeftPopUp();

                // The fields get the accumulated level time as well as the frame time.
                field1.Update(gameTime, currentTotalGameTime);
                // All four fields are updated every frame, including fields not yet bought through
                // numberOfFields.
                field2.Update(gameTime, currentTotalGameTime);
                field3.Update(gameTime, currentTotalGameTime);
                field4.Update(gameTime, currentTotalGameTime);

                // Many frames fall inside the same whole second, so woodChanged makes the bonus
                // apply once per matching second. That gives +2 wood at seconds 0, 5, 10 and so
                // on, which is 24 per minute.
                if ((int)currentTotalGameTime.TotalSeconds % 5 == 0)
                {
                    if (!woodChanged) 
                    {
                        // At 60 frames per second, the 60 frames that fall in second 5 add only 2
                        // wood in total. woodChanged is reset on the first frame of second 6.
                        wood = wood + 2; 
                        woodChanged = true;
                    }
                }

                else { woodChanged = false; }

                // One sack is used up once per matching minute, including the first second of
                // play. If a sack is due and none are left, the game-over screen opens instead.
                if ((int)currentTotalGameTime.TotalSeconds % 60 == 0)
                {
                    if (!sacksChanged) 
                    {
                        // The first sack is used at second 0. A level that starts with one sack
                        // therefore has none left before the first minute ends, and the check at
                        // second 60 opens the game-over screen.
                        if (sacks > 0) { sacks--; }
                        else { this.ScreenManager.AddScreen(new GameOverScreenLevel1(), ControllingPlayer); }
                        // sacksChanged is also set on the game-over branch, so that screen is
                        // added only once per matching second.
                        sacksChanged = true;
                    }
                }

                else { sacksChanged = false; }

                // gate.Update runs before the HUD layout, which then places the gate's health bars
                // for this frame.
                gate.Update(gameTime);
                  
                #region GUI

                #region TopPanel
                // The top panel is centred horizontally and has the camera offset added, so it
                // stays fixed on screen while the world scrolls.
                rectTopPanel.X = (screenWidth - imgTopPanel.Width) / 2 + camPosX;
                // A fixed 5 px gap from the top edge of the view.
                rectTopPanel.Y = 5 + camPosY;

                // The counters sit at fixed pixel offsets from the top panel's left edge, so they
                // must move if the panel image changes.
                rectCorn.X = rectTopPanel.X + 172;
                // Example: a 1280 px view, a 1000 px panel and camPosX 50 give a panel X of (1280
                // - 1000) / 2 + 50 = 190. Corn then sits at 362, wheat at 502, sacks at 654 and
                // wood at 1005.
                rectCorn.Y = rectTopPanel.Y;

                rectWheat.X = rectTopPanel.X + 312;
                rectWheat.Y = rectTopPanel.Y;

                // Alfalfa is the leftmost counter at 15 px, before corn and wheat. The order of
                // these assignments is not the order on screen.
                rectAlfalfa.X = rectTopPanel.X + 15;
                rectAlfalfa.Y = rectTopPanel.Y;

                rectSack.X = rectTopPanel.X + 464;
                rectSack.Y = rectTopPanel.Y;

                // Wood sits far right at 815 px, past the gate's health bar at 640 px.
                rectWood.X = rectTopPanel.X + 815;
                rectWood.Y = rectTopPanel.Y;

                // The health bar and its red backing share one position. The chained assignment
                // keeps them aligned.
                gate.rectHealthBar.X = gate.rectHealthBarRed.X = rectTopPanel.X + 640;
                // Both bars sit 7 px below the top panel's top edge.
                gate.rectHealthBar.Y = gate.rectHealthBarRed.Y = rectTopPanel.Y + 7;
                #endregion

                #region BottomPanel
                // The bottom panel is anchored to the bottom edge of the screen and follows the
                // camera the same way as the top panel.
                rectBottomPanel.X = (screenWidth - imgBottomPanel.Width) / 2 + camPosX;
                // Example: a 720 px view, a 150 px panel and camPosY 0 give Y = 570, so the
                // panel's bottom edge meets the bottom of the screen.
                rectBottomPanel.Y = screenHeight - imgBottomPanel.Height + camPosY;

                rectPanelLeftImg.X = rectBottomPanel.X + 10;
                // A negative offset lifts the left image 36 px above the panel's top edge, 10 px
                // in from its left side.
                rectPanelLeftImg.Y = rectBottomPanel.Y - 36;

                rectPanelCenterInfo.X = rectBottomPanel.X + 350;
                // The centre info area starts 350 px in and 20 px down. That is the same spot the
                // boy button gets near the end of this method.
                rectPanelCenterInfo.Y = rectBottomPanel.Y + 20;

                // Tower buttons and unit buttons share the same slots. Which set is used depends
                // on clickedObject.
                rectPanelCenterTower1.X = rectBottomPanel.X + 368;
                // Slots are spaced at 368, 464, 560 and 660 px from the panel's left edge, all 15
                // px down. The unit buttons reuse the first three slots.
                rectPanelCenterTower1.Y = rectBottomPanel.Y + 15;
                rectPanelCenterTower2.X = rectBottomPanel.X + 464;
                rectPanelCenterTower2.Y = rectBottomPanel.Y + 15;
                rectPanelCenterTower3.X = rectBottomPanel.X + 560;
                rectPanelCenterTower3.Y = rectBottomPanel.Y + 15;
                rectPanelCenterTower4.X = rectBottomPanel.X + 660;
                rectPanelCenterTower4.Y = rectBottomPanel.Y + 15;

                rectPanelCenterUnit1.X = rectBottomPanel.X + 368;
                rectPanelCenterUnit1.Y = rectBottomPanel.Y + 15;
                rectPanelCenterUnit2.X = rectBottomPanel.X + 464;
                rectPanelCenterUnit2.Y = rectBottomPanel.Y + 15;
                 rectPanelCenterUnit3.X = rectBottomPanel.X + 560;
                rectPanelCenterUnit3.Y = rectBottomPanel.Y + 15;

                rectHealth.X = rectBottomPanel.X + 200;
                // Health and armor form one column at 200 px, and damage and speed another at 400
                // px. The rows sit at 40 and 72 px, 32 px apart.
                rectHealth.Y = rectBottomPanel.Y + 40;

                rectArmor.X = rectBottomPanel.X + 200;
                rectArmor.Y = rectBottomPanel.Y + 72;

                rectDamage.X = rectBottomPanel.X + 400;
                rectDamage.Y = rectBottomPanel.Y + 40;

                rectSpeed.X = rectBottomPanel.X + 400;
                rectSpeed.Y = rectBottomPanel.Y + 72;

                // The mill button takes the first slot, the same X as the first tower and unit
                // buttons.
                rectWindmillMill.X = rectBottomPanel.X + 368;
                // The mill button and its progress overlay share one Y value.
                rectMillOver.Y = rectWindmillMill.Y = rectBottomPanel.Y + 15;

                // The windmill tooltip sits 100 px left of the mill button and 55 px above it.
                rectTooltipWindmill.X = rectWindmillMill.X - 100;
                rectTooltipWindmill.Y = rectWindmillMill.Y - 55;

                #region AddedRectangles
                rectTooltipFarmerIsWorking.X = rectTooltipWindmill.X + 110;
                // The farmer-is-working tooltip goes 110 px right of the windmill tooltip, on the
                // same row.
                rectTooltipFarmerIsWorking.Y = rectTooltipWindmill.Y;

                // All four fields put their buttons in the same panel slots. Only the selected
                // field's buttons are handled below.
                field1.rectAlfalfa.X = rectBottomPanel.X + 368;
                field1.rectAlfalfa.Y = rectBottomPanel.Y + 15;
                field1.rectCorn.X = rectBottomPanel.X + 464;
                field1.rectCorn.Y = rectBottomPanel.Y + 15;
                field1.rectWheat.X = rectBottomPanel.X + 560;
                field1.rectWheat.Y = rectBottomPanel.Y + 15;

                field1.rectBucket.X = rectBottomPanel.X + 676;
                // The bucket has its own slot at 676 px, 10 px lower than the crop buttons at 15
                // px.
                field1.rectBucket.Y = rectBottomPanel.Y + 25;
              
                field1.rectWaterFlow.X = rectBottomPanel.X + 20;
                field1.rectWaterFlow.Y = rectBottomPanel.Y - 55;
                field1.rectWaterFlowOver.X = rectBottomPanel.X + 20;
                // The water flow bar and its overlay share X. The overlay sits 14 px lower, at -41
                // instead of -55 from the panel top.
                field1.rectWaterFlowOver.Y = rectBottomPanel.Y - 41;

                // Fields 2 to 4 repeat field 1's offsets exactly. A change to one field's layout
                // must be copied to all four.
                field2.rectAlfalfa.X = rectBottomPanel.X + 368;
                field2.rectAlfalfa.Y = rectBottomPanel.Y + 15;
                field2.rectCorn.X = rectBottomPanel.X + 464;
                field2.rectCorn.Y = rectBottomPanel.Y + 15;
                field2.rectWheat.X = rectBottomPanel.X + 560;
                field2.rectWheat.Y = rectBottomPanel.Y + 15;

                field2.rectBucket.X = rectBottomPanel.X + 676;
                field2.rectBucket.Y = rectBottomPanel.Y + 25;

                field2.rectWaterFlow.X = rectBottomPanel.X + 20;
                field2.rectWaterFlow.Y = rectBottomPanel.Y - 55;
                field2.rectWaterFlowOver.X = rectBottomPanel.X + 20;
                field2.rectWaterFlowOver.Y = rectBottomPanel.Y - 41;

                field3.rectAlfalfa.X = rectBottomPanel.X + 368;
                field3.rectAlfalfa.Y = rectBottomPanel.Y + 15;
                field3.rectCorn.X = rectBottomPanel.X + 464;
                field3.rectCorn.Y = rectBottomPanel.Y + 15;
                field3.rectWheat.X = rectBottomPanel.X + 560;
                field3.rectWheat.Y = rectBottomPanel.Y + 15;

                field3.rectBucket.X = rectBottomPanel.X + 676;
                field3.rectBucket.Y = rectBottomPanel.Y + 25;

                field3.rectWaterFlow.X = rectBottomPanel.X + 20;
                field3.rectWaterFlow.Y = rectBottomPanel.Y - 55;
                field3.rectWaterFlowOver.X = rectBottomPanel.X + 20;
                field3.rectWaterFlowOver.Y = rectBottomPanel.Y - 41;

                field4.rectAlfalfa.X = rectBottomPanel.X + 368;
                field4.rectAlfalfa.Y = rectBottomPanel.Y + 15;
                field4.rectCorn.X = rectBottomPanel.X + 464;
                field4.rectCorn.Y = rectBottomPanel.Y + 15;
                field4.rectWheat.X = rectBottomPanel.X + 560;
                field4.rectWheat.Y = rectBottomPanel.Y + 15;

                field4.rectBucket.X = rectBottomPanel.X + 676;
                field4.rectBucket.Y = rectBottomPanel.Y + 25;

                field4.rectWaterFlow.X = rectBottomPanel.X + 20;
                field4.rectWaterFlow.Y = rectBottomPanel.Y - 55;
                field4.rectWaterFlowOver.X = rectBottomPanel.X + 20;
                field4.rectWaterFlowOver.Y = rectBottomPanel.Y - 41;

                rectDismiss.X = rectBottomPanel.X + 740;
                // Dismiss sits 740 px in and 40 px down, on the same row as the upgrade button at
                // 660 px.
                rectDismiss.Y = rectBottomPanel.Y + 40;

                // Tooltips are placed relative to their owning button, so they follow the panel.
                rectTooltipGirl.X = rectGirl.X - 65;
                // rectGirl is positioned near the end of this method. This tooltip therefore uses
                // the girl button's position from the previous frame.
                rectTooltipGirl.Y = rectGirl.Y - 50;
                // The gate tooltip hangs 40 px below the red health bar, whose position was set a
                // few lines above in this frame.
                rectTooltipGate.X = gate.rectHealthBarRed.X;
                rectTooltipGate.Y = gate.rectHealthBarRed.Y + 40;
                rectTooltipDismiss.X = rectDismiss.X - 65;
                // The dismiss tooltip uses the same offsets as the girl and mud tooltips: 65 px
                // left of its button and 50 px above it.
                rectTooltipDismiss.Y = rectDismiss.Y - 50;

                rectUpgradeTooltip.X = rectTooltipDismiss.X - 195;
                // The upgrade tooltip is chained to the dismiss tooltip, 195 px further left and
                // 60 px higher. Moving rectDismiss moves all three.
                rectUpgradeTooltip.Y = rectTooltipDismiss.Y - 60;

                rectUnitTooltip.X = rectBottomPanel.X + 200;
                // The three unit tooltips are 100 px apart horizontally, and all sit 100 px above
                // the panel.
                rectUnitTooltip.Y = rectBottomPanel.Y - 100;
                rectUnitTooltip2.X = rectBottomPanel.X + 300;
                rectUnitTooltip2.Y = rectBottomPanel.Y - 100;
                rectUnitTooltip3.X = rectBottomPanel.X + 400;
                rectUnitTooltip3.Y = rectBottomPanel.Y - 100;

                rectFarmerAvatar.X = rectTopPanel.X - 45;
                // The farmer avatar hangs 45 px to the left of the top panel, level with its top
                // edge.
                rectFarmerAvatar.Y = rectTopPanel.Y;

                rectPause.X = rectBottomPanel.X + 895;
                // The pause button is the rightmost panel item, 895 px in and 35 px down.
                rectPause.Y = rectBottomPanel.Y + 35;
                #endregion
                #endregion
                #endregion

                #region ClickingBooks
                // A click is a press in the previous state followed by a release now. Each book
                // opens its quiz screen only once, because its flag is cleared before the screen
                // is added.
                if (rectMountRushmore.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && mountRushmoreEnabled)
                {
                    // These book tests do not store previousMouseState, unlike the hover blocks
                    // further down. They never take the click away from later blocks in the same
                    // frame.
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        mountRushmoreEnabled = false;
                        // The quiz screens are added for ControllingPlayer, the same player that
                        // owns this level.
                        this.ScreenManager.AddScreen(new MountRushmoreQuizScreenLevel1(), ControllingPlayer);
                    }
                }

                if (rectNiagara.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && niagaraEnabled)
                {
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        niagaraEnabled = false;
                        this.ScreenManager.AddScreen(new NiagaraScreenLevel1(), ControllingPlayer);
                    }
                }

                if (rectMayan.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && mayanEnabled)
                {
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        mayanEnabled = false;
                        this.ScreenManager.AddScreen(new MayanScreenLevel1(), ControllingPlayer);
                    }
                }
                #endregion

                #region CenterPanelIcons
                // The unit icons turn gray when any one of the three crops is below that unit's
                // cost.
                if (Corn >= Cow.corn && Alfalfa >= Cow.alfalfa && Wheat >= Cow.wheat)
                {
                    // The Temp images hold the normal look. Assigning them brings an icon back
                    // after a gray frame.
                    imgPanelCenterUnit1 = imgPanelCenterUnit1Temp;
                    imgPanelCenterUnitSelected1 = imgPanelCenterUnitSelectedTemp1;
                }
                else
                {
                    // The panel icon and its selected version turn gray together, so both show the
                    // same affordability state.
                    imgPanelCenterUnit1 = imgPanelCenterUnit1Gray;
                    imgPanelCenterUnitSelected1 = imgPanelCenterUnitSelectedGray1;
                }

                if (Corn >= Chicken.corn && Alfalfa >= Chicken.alfalfa && Wheat >= Chicken.wheat)
                {
                    imgPanelCenterUnit2 = imgPanelCenterUnit2Temp;
                    imgPanelCenterUnitSelected2 = imgPanelCenterUnitSelectedTemp2;
                }
                else
                {
                    imgPanelCenterUnit2 = imgPanelCenterUnit2Gray;
                    imgPanelCenterUnitSelected2 = imgPanelCenterUnitSelectedGray2;
                }

                if (Corn >= Pig.corn && Alfalfa >= Pig.alfalfa && Wheat >= Pig.wheat)
                {
                    imgPanelCenterUnit3 = imgPanelCenterUnit3Temp;
                    imgPanelCenterUnitSelected3 = imgPanelCenterUnitSelectedTemp3;
                }
                else
                {
                    imgPanelCenterUnit3 = imgPanelCenterUnit3Gray;
                    imgPanelCenterUnitSelected3 = imgPanelCenterUnitSelectedGray3;
                }
                #endregion

                // The windmill responds to hover and clicks only after it has been built.
                if (rectWindmillBody.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && windmillCreated)
                {
                    // Hovering swaps both windmill parts to their hover images. The else branch
                    // restores the Temp images whenever the cursor leaves or the windmill is not
                    // built.
                    imgWindmillBody = imgWindmillBodyHover;
                    imgPropeller = imgPropellerHover;
                    // tooltipWindmillMoving works as an on/off flag: 1 while hovered, 0 otherwise.
                    tooltipWindmillMoving = 1;

                    // Selecting the windmill sets clickedObject to 19, which enables the mill
                    // button block below.
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        // clickedObject codes used in this method: 0 none, 1 barn, 2 house, 3 to 6
                        // fields 1 to 4, 7 to 9 cow, chicken and pig placement, 10 worker, 11 cow,
                        // 12 chicken, 13 pig, 14 hammersmith, 15 SDUX4, 16 dogroid, 17 farmer, 18
                        // boy, 19 windmill, 20 boss, 21 main tower, 22 woman.
                        clickedObject = 19;
                        // activeObject records the selected rectangle, so the click-outside test
                        // near the end knows what counts as inside.
                        activeObject = rectWindmillBody;
                        imgPanelLeftImg = imgWindmillPanelLeft;
                        Deselect();
                        
                    }
                    // previousMouseState is overwritten in many hover blocks throughout this
                    // method. After the first overwrite, later blocks in the same frame see no
                    // press-to-release change. A single click is therefore consumed by the first
                    // hovered block that updates the state, so the order of these blocks decides
                    // what a click hits.
                    previousMouseState = mouseState;
                }

                else
                {
                    imgWindmillBody = imgWindmillBodyTemp;
                    imgPropeller = imgPropellerTemp;
                    tooltipWindmillMoving = 0;
                }

                #region MillClicked
                if (clickedObject == 19)
                {
                    // The mill is usable when the wheat covers sackRequirement. The tooltip below
                    // uses its own fixed limit of 50.
                    if (Wheat - sackRequirement >= 0) 
                    {
                        // Example: with sackRequirement 30 and 25 wheat, 25 - 30 is below zero and
                        // the mill shows gray. With 30 wheat it shows normal.
                        imgWindmillMill = imgWindmillMillTemp;
                    }

                    else 
                    {
                        imgWindmillMill = imgWindmillMillGray;
                    }

                    // rectWindmillMill was positioned in the layout section earlier in this frame,
                    // so this hit test uses the current panel position.
                    if (rectWindmillMill.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y)) 
                    {
                        if (Wheat < 50) 
                        {
                            // Once set while the cursor is on the button, this flag stays 1 until
                            // the cursor leaves, even if wheat rises past 50.
                            tooltipWindmillMill = 1;
                        }

                        // The hover image is not shown while a milling cycle is running.
                        if (imgWindmillMill == imgWindmillMillTemp && !millCycle) 
                        {
                            // Hover replaces only the Temp image. A gray button never highlights,
                            // because its image is never Temp.
                            imgWindmillMill = imgWindmillMillHover;
                        }

                        // One click turns sackRequirement wheat into one sack. It then locks the
                        // button until the milling cycle ends.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && imgWindmillMill != imgWindmillMillGray && millButtonClickEnable) 
                        {
                            // The gray check reads the image chosen a few lines above from the
                            // wheat stock, so this branch runs only when Wheat covers
                            // sackRequirement.
                            Wheat -= sackRequirement;
                            sacks++;
                            // millButtonClickEnable stays false until the cycle block below passes
                            // millSecondsMax. That is what locks the button.
                            millButtonClickEnable = false;
                            millCycle = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else 
                    {
                        if (imgWindmillMill == imgWindmillMillHover) 
                        {
                            // Leaving the button restores the normal image only from hover. A gray
                            // image stays gray.
                            imgWindmillMill = imgWindmillMillTemp;
                            tooltipWindmillMill = 0;
                        }

                        else 
                        {
                            tooltipWindmillMill = 0;
                        }
                    }
                }
                #endregion

                // The cycle advances once each time the whole-second count changes. The overlay
                // width is full * (max - seconds) / max. With millSecondsMax = 10, the ticks give
                // 10/10, 9/10, ... 0/10 of the width. The cycle ends on the tick where the count
                // passes 10, which is 11 ticks in all.
                if (millCycle)
                {
                    // When a click starts a new cycle, millTime still holds the second of the
                    // previous tick. In most cases the first tick, with the full overlay width,
                    // therefore comes on the next frame.
                    if ((int)millTime.TotalSeconds != (int)currentTotalGameTime.TotalSeconds) 
                    {
                        rectMillOver.Width = (int)(rectWindmillMill.Width * ((float)(millSecondsMax - millSeconds) / (float)millSecondsMax));
                        // millSeconds counts the ticks since the cycle began.
                        millSeconds++;

                        // Example with millSecondsMax 10: the tick that raises millSeconds to 11
                        // ends the cycle, unlocks the button, resets the counter to 0 and gives
                        // the overlay the full button width again.
                        if (millSeconds > millSecondsMax) 
                        {
                            millCycle = false;
                            millButtonClickEnable = true;
                            millSeconds = 0;
                            rectMillOver.Width = rectWindmillMill.Width;
                        }
                        // millTime is refreshed on every tick, so after a cycle it holds roughly
                        // the time the cycle ended.
                        millTime = currentTotalGameTime;
                    }
                    // The overlay is kept flush with the button's right edge, so it shrinks from
                    // left to right.
                    rectMillOver.X = rectWindmillMill.X + rectWindmillMill.Width - rectMillOver.Width;
                }

                // && binds tighter than ||. The defence starts either 50 s after the last mill
                // tick once at least one sack exists, or once 120 s of level time have passed.
                // defenseStarted makes this fire only once.
                if ((int)(currentTotalGameTime.TotalSeconds - millTime.TotalSeconds) > 50 && sacks >= 1 && !defenseStarted || (int)currentTotalGameTime.TotalSeconds > 120 && !defenseStarted) 
                {
                    // defenseStarted also gates the house actions, the unit buttons and the gate
                    // tooltip further down.
                    defenseStarted = true;
                    messages.Add(imgMessage5);
                    messages.Add(imgMessage6);
                    // The message cursor is set to the fixed index 4, not to the newest message.
                    messagePosition = 4;
                    // The popup book goes back to its still strip, as it does for every new
                    // message.
                    leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                    // The books are closed for good once the defence begins. The girl starts on
                    // cooldown, and the explorer achievement below checks these flags.
                    mountRushmoreEnabled = niagaraEnabled = mayanEnabled = false;
                    girlCycle = true;
                    // The dialog screen is added on the same frame the defence starts, for the
                    // same controlling player.
                    this.ScreenManager.AddScreen(new DialogScreenLevel1(), ControllingPlayer);
                }

                #region GirlWifeCycles
                // The girl and wife cooldowns use the same once-per-second tick as the mill, each
                // lasting its max + 1 seconds.
                if (girlCycle)
                {
                    if ((int)girlTime.TotalSeconds != (int)currentTotalGameTime.TotalSeconds)
                    {
                        // Example with girlSecondsMax 20: on the tick where girlSeconds is 5, the
                        // width is rectGirl.Width * 15 / 20, three quarters of the button.
                        rectGirlOver.Width = (int)(rectGirl.Width * ((float)(girlSecondsMax - girlSeconds) / (float)girlSecondsMax));
                        girlSeconds++;

                        if (girlSeconds > girlSecondsMax)
                        {
                            girlCycle = false;
                            // girlButtonClickEnable becomes true again only here, after a full
                            // cycle.
                            girlButtonClickEnable = true;
                            girlSeconds = 0;
                            rectGirlOver.Width = rectGirl.Width;
                        }
                        // girlTime works like millTime: it holds the level time of the last tick,
                        // which paces the next one.
                        girlTime = currentTotalGameTime;
                    }
                }

                if (wifeCycle)
                {
                    if ((int)wifeTime.TotalSeconds != (int)currentTotalGameTime.TotalSeconds)
                    {
                        // The girl and wife overlays get their X in the WifeGirl block near the
                        // end of the method, every frame. The mill overlay instead gets its X
                        // inside its cycle block.
                        rectWifeOver.Width = (int)(rectWife.Width * ((float)(wifeSecondsMax - wifeSeconds) / (float)wifeSecondsMax));
                        wifeSeconds++;

                        if (wifeSeconds > wifeSecondsMax)
                        {
                            wifeCycle = false;
                            // The wife cycle is started only by the wife button in the house
                            // block. The girl cycle also starts when the defence begins.
                            wifeButtonClickEnable = true;
                            wifeSeconds = 0;
                            rectWifeOver.Width = rectWife.Width;
                        }
                        wifeTime = currentTotalGameTime;
                    }
                }
                #endregion

                #region PauseClicked
                // Clicking pause only sets the flag here; HandleInput opens the pause screen.
                if (rectPause.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                {
                    // The hover image depends only on the cursor, not on the current selection.
                    imgPause = imgPauseHover;

                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        // HandleInput clears pause after adding the screen, so one click opens one
                        // pause screen.
                        pause = true;
                    }
                    previousMouseState = mouseState;
                }

                else
                {
                    imgPause = imgPauseTemp;
                }
                #endregion

                #region CowClicked
                // Cows are hit-tested with rectClickOnCow, while the other units use their sprite
                // rectangle.
                for (int i = 0; i < cows.Count; i++)
                {
                    // The loop does not stop at the first hit. If cow rectangles overlap, the
                    // first cow hovered stores previousMouseState, and any later cow under the
                    // cursor then sees no press-to-release change.
                    if (cows[i].rectClickOnCow.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        // A unit can't be selected while it overlaps the bottom panel or while a
                        // boy balloon is being placed.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && !boy.isButtonClicked && !rectBottomPanel.Contains(cows[i].EnemyAnimation.destinationRect))
                        {
                            clickedObject = 11;
                            // activeObject takes rectClickOnCow, the same rectangle used for the
                            // hit test, so clicking the cow again does not count as clicking
                            // outside.
                            activeObject = cows[i].rectClickOnCow;
                            imgPanelLeftImg = imgCowLeft;
                            // The stats are copied into the panel fields at the moment of
                            // selection.
                            Health = cows[i].Health;
                            Armor = cows[i].Armor;
                            Damage = cows[i].Damage;
                            Speed = cows[i].Speed;
                            cowClickSound.Play();
                            // c1 keeps a reference to the selected cow. The dismiss and upgrade
                            // blocks act on it while clickedObject stays 11.
                            c1 = cows.ElementAt(i);
                            Deselect();
                            // isClicked is set after the Deselect call, so whatever that call
                            // resets cannot undo the new selection.
                            cows[i].isClicked = true;
                        }
                        previousMouseState = mouseState;
                    }
                }

                if (clickedObject == 11)
                {
                    // rectDismiss is shared by cows, chickens and pigs. Only the block that
                    // matches clickedObject reads it.
                    if (rectDismiss.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        tooltipDismiss = 1;
                        imgDismiss = imgDismissHover;

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                        {
                            clickedObject = 0;
                            imgDismiss = imgDismissTemp;
                            // Dismissing a cow refunds half of each crop cost, multiplied by the
                            // cow's health over its maximum health.
                            Corn += Cow.corn / 2 * c1.Health / c1.MaxHealth;
                            // Example, worked left to right: a cost of 40 with health 30 of 60
                            // gives 40 / 2 = 20, then 20 * 30 = 600, then 600 / 60 = 10.
                            Wheat += Cow.wheat / 2 * c1.Health / c1.MaxHealth;
                            Alfalfa += Cow.alfalfa / 2 * c1.Health / c1.MaxHealth;
                            // Remove is given the same reference held in c1.
                            cows.Remove(c1);
                            cowClickSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        imgDismiss = imgDismissTemp;
                        tooltipDismiss = 0;
                    }

                    // The upgrade button is recomputed each frame from current crop stock.
                    // Over-affordance only applies while not already upgraded.
                    if (Alfalfa >= c1.upgradedAlfalfa && Corn >= c1.upgradedCorn && Wheat >= c1.upgradedWheat)
                    {
                        c1.imgUpgrade = c1.imgUpgradeTemp;
                    }
                    else
                    {
                        c1.imgUpgrade = c1.imgUpgradeGray;
                    }

                    // Three conditions must hold: the cursor is over the button, the button is not
                    // gray, and the cow is not upgraded. Otherwise the click is ignored and
                    // previousMouseState is not stored.
                    if (c1.rectUpgrade.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && c1.imgUpgrade != c1.imgUpgradeGray && !c1.upgraded)
                    {
                        if (c1.imgUpgrade == c1.imgUpgradeTemp)
                        {
                            c1.imgUpgrade = c1.imgUpgradeHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                        {
                            // The upgrade replaces the stats with fixed upgraded values instead of
                            // adding to them. It can only happen once, because of the upgraded
                            // check.
                            c1.Health = c1.upgradedHealth;
                            c1.MaxHealth = c1.upgradedMaxHealth;
                            c1.Damage = c1.upgradedDamage;
                            c1.Armor = c1.upgradedArmor;
                            Alfalfa -= c1.upgradedAlfalfa;
                            Corn -= c1.upgradedCorn;
                            Wheat -= c1.upgradedWheat;
                            // The upgrade sets a fixed range size of 190x162 and moves its corner
                            // by -10 and -8. Repeating these lines would drift the circle.
                            c1.rectRangeCircle.Width = 190;
                            c1.rectRangeCircle.Height = 162;
                            // The shift of 10 and 8 keeps the centre only if the old size was 170
                            // x 162. For example, a 170 x 146 circle at (300, 200) becomes 190 x
                            // 162 at (290, 192), with its centre still at (385, 273).
                            c1.rectRangeCircle.X -= 10;
                            c1.rectRangeCircle.Y -= 8;
                            // upgraded is set last in the click branch. The hover and tooltip
                            // tests read it to block a second upgrade.
                            c1.upgraded = true;
                            // The cow swaps only its attack and still strips. The chicken swaps
                            // four walking strips plus its still strip, and the pig swaps one main
                            // strip.
                            c1.EnemyAnimation.spriteStripAttack = c1.imgAnimKick2;
                            c1.EnemyAnimation.spriteStripStill = c1.imgAnimStill2;
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (c1.imgUpgrade == c1.imgUpgradeHover)
                        {
                            c1.imgUpgrade = c1.imgUpgradeTemp;
                        }
                    }

                    if (c1.rectUpgrade.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !c1.upgraded)
                    {
                        // tooltipUpgrade follows the cursor whether or not the button is gray, but
                        // stays 0 once the cow is upgraded.
                        tooltipUpgrade = 1;
                    }
                    else
                    {
                        tooltipUpgrade = 0;
                    }

                    // The upgrade button is placed after the hit test, so the test uses last
                    // frame's position.
                    c1.rectUpgrade.X = rectBottomPanel.X + 660;
                    // The cow, chicken and pig upgrade buttons share this slot, 660 px in and 40
                    // px down.
                    c1.rectUpgrade.Y = rectBottomPanel.Y + 40;
                }
                #endregion

                #region ChickenClicked
                for (int i = 0; i < chickens.Count; i++)
                {
                    // Chickens, pigs and enemies are hit-tested on their sprite rectangle, and boy
                    // placement blocks selection for them.
                    if (chickens[i].EnemyAnimation.destinationRect.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !boy.isButtonClicked)
                    {
                        // Selection is refused only when the whole sprite rectangle lies inside
                        // the panel. A unit that merely overlaps the panel edge can still be
                        // selected.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && !rectBottomPanel.Contains(chickens[i].EnemyAnimation.destinationRect))
                        {
                            clickedObject = 12;
                            // Rectangle is a value type, so activeObject keeps the chicken's
                            // rectangle as it was at the click. It does not follow the chicken
                            // afterwards.
                            activeObject = chickens[i].EnemyAnimation.destinationRect;
                            imgPanelLeftImg = imgChickenLeft;
                            Health = chickens[i].Health;
                            Armor = chickens[i].Armor;
                            Damage = chickens[i].Damage;
                            Speed = chickens[i].Speed;
                            chickenClickSound.Play();
                            ch1 = chickens.ElementAt(i);
                            Deselect();
                            chickens[i].isClicked = true;
                        }
                        previousMouseState = mouseState;
                    }
                }

                if (clickedObject == 12)
                {
                    if (rectDismiss.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        tooltipDismiss = 1;
                        imgDismiss = imgDismissHover;

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                        {
                            clickedObject = 0;
                            imgDismiss = imgDismissTemp;
                            // The refund uses the same rule as the cow, with Chicken's costs and
                            // ch1's health.
                            Corn += Chicken.corn / 2 * ch1.Health / ch1.MaxHealth;
                            Wheat += Chicken.wheat / 2 * ch1.Health / ch1.MaxHealth;
                            Alfalfa += Chicken.alfalfa / 2 * ch1.Health / ch1.MaxHealth;
                            chickens.Remove(ch1);
                            chickenClickSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        imgDismiss = imgDismissTemp;
                        tooltipDismiss = 0;
                    }

                    // Affordability is rechecked every frame from the current crop stock, so the
                    // button turns gray as soon as any crop falls short.
                    if (Alfalfa >= ch1.upgradedAlfalfa && Corn >= ch1.upgradedCorn && Wheat >= ch1.upgradedWheat)
                    {
                        ch1.imgUpgrade = ch1.imgUpgradeTemp;
                    }
                    else
                    {
                        ch1.imgUpgrade = ch1.imgUpgradeGray;
                    }

                    if (ch1.rectUpgrade.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && ch1.imgUpgrade != ch1.imgUpgradeGray && !ch1.upgraded)
                    {
                        if (ch1.imgUpgrade == ch1.imgUpgradeTemp)
                        {
                            ch1.imgUpgrade = ch1.imgUpgradeHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                        {
                            ch1.Health = ch1.upgradedHealth;
                            ch1.MaxHealth = ch1.upgradedMaxHealth;
                            ch1.Damage = ch1.upgradedDamage;
                            ch1.Armor = ch1.upgradedArmor;
                            Alfalfa -= ch1.upgradedAlfalfa;
                            Corn -= ch1.upgradedCorn;
                            Wheat -= ch1.upgradedWheat;
                            // The chicken's upgraded circle is 220 x 187, larger than the cow's
                            // 190 x 162, with the same shift of -10 and -8. The centre stays put
                            // only if the old size was 200 x 171.
                            ch1.rectRangeCircle.Width = 220;
                            ch1.rectRangeCircle.Height = 187;
                            ch1.rectRangeCircle.X -= 10;
                            ch1.rectRangeCircle.Y -= 8;
                            // The chicken's normal upgrade image is swapped for the gray one, so
                            // the button keeps looking disabled after the upgrade.
                            ch1.imgUpgradeTemp = ch1.imgUpgradeGray;
                            ch1.upgraded = true;
                            // The four directional walking strips and the still strip all switch
                            // to their second set.
                            ch1.EnemyAnimation.spriteStripBottomLeft = ch1.imgAnimBottomLeft2;
                            ch1.EnemyAnimation.spriteStripBottomRight = ch1.imgAnimBottomRight2;
                            ch1.EnemyAnimation.spriteStripUpLeft = ch1.imgAnimTopLeft2;
                            ch1.EnemyAnimation.spriteStripUpRight = ch1.imgAnimTopRight2;
                            ch1.EnemyAnimation.spriteStripStill = ch1.imgAnimStill2;
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (ch1.imgUpgrade == ch1.imgUpgradeHover)
                        {
                            ch1.imgUpgrade = ch1.imgUpgradeTemp;
                        }
                    }

                    // tooltipUpgrade 2 stands for the chicken here. The same field is cleared to 0
                    // as soon as the cursor leaves.
                    if (ch1.rectUpgrade.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !ch1.upgraded)
                    {
                        // tooltipUpgrade uses 1 for cow, 2 for chicken and 3 for pig.
                        tooltipUpgrade = 2;
                    }
                    else
                    {
                        tooltipUpgrade = 0;
                    }

                    ch1.rectUpgrade.X = rectBottomPanel.X + 660;
                    ch1.rectUpgrade.Y = rectBottomPanel.Y + 40;
                }
                #endregion

                #region PigClicked
                for (int i = 0; i < pigs.Count; i++)
                {
                    if (pigs[i].EnemyAnimation.destinationRect.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !boy.isButtonClicked)
                    {
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && !rectBottomPanel.Contains(pigs[i].EnemyAnimation.destinationRect))
                        {
                            clickedObject = 13;
                            activeObject = pigs[i].EnemyAnimation.destinationRect;
                            imgPanelLeftImg = imgPigLeft;
                            Health = pigs[i].Health;
                            Armor = pigs[i].Armor;
                            Damage = pigs[i].Damage;
                            Speed = pigs[i].Speed;
                            pigClickSound.Play();
                            p1 = pigs.ElementAt(i);
                            Deselect();
                            pigs[i].isClicked = true;
                        }
                        previousMouseState = mouseState;
                    }
                }

                // Besides dismiss and upgrade, the pig block has a mud button with its own
                // placement mode.
                if (clickedObject == 13)
                {
                    // The mud button and its cooldown overlay are placed before the hit tests in
                    // this block, so they use this frame's panel position.
                    p1.rectButtonMud.X = rectBottomPanel.X + 580;
                    // The mud button and its overlay share Y through the chained assignment.
                    p1.rectButtonMud.Y = p1.rectButtonMudOver.Y = rectBottomPanel.Y + 40;
                    // The mud tooltip sits 65 px left of the mud button and 50 px above it.
                    rectTooltipMud.X = p1.rectButtonMud.X - 65;
                    rectTooltipMud.Y = p1.rectButtonMud.Y - 50;
                    // The overlay is right-aligned inside a button of width buttonMudOverMax.
                    p1.rectButtonMudOver.X = p1.rectButtonMud.X + ((int)p1.buttonMudOverMax - p1.rectButtonMudOver.Width);

                    if (p1.rectButtonMud.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        tooltipMud = 1;

                        // The hover image is shown only while the pig is idle, with no mud cycle
                        // running and no placement in progress.
                        if (!p1.mudCycle && !p1.isButtonClicked)
                        {
                            p1.imgButtonMud = p1.imgButtonMudHover;
                        }

                        // A click starts mud placement only when no mud cycle is running.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && !p1.mudCycle)
                        {
                            // isButtonClicked puts the pig into mud placement. The block further
                            // down then moves rectMud with the cursor every frame.
                            p1.isButtonClicked = true;
                            // The button goes back to its normal image, so it does not stay
                            // highlighted during placement.
                            p1.imgButtonMud = p1.imgButtonMudTemp;
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        // While a mud cycle runs, this branch leaves the button image alone.
                        if (!p1.mudCycle)
                        {
                            p1.imgButtonMud = p1.imgButtonMudTemp;
                        }
                        tooltipMud = 0;
                    }

                    if (rectDismiss.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        tooltipDismiss = 1;
                        imgDismiss = imgDismissHover;

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                        {
                            clickedObject = 0;
                            imgDismiss = imgDismissTemp;
                            // The refund uses the same rule as the cow, with Pig's costs and p1's
                            // health.
                            Corn += Pig.corn / 2 * p1.Health / p1.MaxHealth;
                            Wheat += Pig.wheat / 2 * p1.Health / p1.MaxHealth;
                            Alfalfa += Pig.alfalfa / 2 * p1.Health / p1.MaxHealth;
                            pigs.Remove(p1);
                            pigClickSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        imgDismiss = imgDismissTemp;
                        tooltipDismiss = 0;
                    }

                    if (Alfalfa >= p1.upgradedAlfalfa && Corn >= p1.upgradedCorn && Wheat >= p1.upgradedWheat)
                    {
                        p1.imgUpgrade = p1.imgUpgradeTemp;
                    }
                    else
                    {
                        p1.imgUpgrade = p1.imgUpgradeGray;
                    }

                    // The pig's hover image does not check upgraded, but the click itself does, so
                    // a pig upgrades only once.
                    if (p1.rectUpgrade.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && p1.imgUpgrade != p1.imgUpgradeGray)
                    {
                        if (p1.imgUpgrade == p1.imgUpgradeTemp)
                        {
                            p1.imgUpgrade = p1.imgUpgradeHover;
                        }

                        // The upgraded check is made here, on the click, instead of in the hover
                        // test above.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && !p1.upgraded)
                        {
                            p1.Health = p1.upgradedHealth;
                            p1.MaxHealth = p1.upgradedMaxHealth;
                            p1.Damage = p1.upgradedDamage;
                            p1.Armor = p1.upgradedArmor;
                            Alfalfa -= p1.upgradedAlfalfa;
                            Corn -= p1.upgradedCorn;
                            Wheat -= p1.upgradedWheat;
                            // The upgraded pig gets a 15 s mud cycle and a larger 45x27 mud patch.
                            p1.mudCycleMaxTime = 15f;
                            p1.rectMud.Width = 45;
                            p1.rectMud.Height = 27;
                            // As with the chicken, Temp now points at the gray image. The
                            // affordability check above can then only ever pick gray, so the
                            // button never highlights again.
                            p1.imgUpgradeTemp = p1.imgUpgradeGray;
                            p1.upgraded = true;
                            // All three mud images switch to their second versions, so both the
                            // placeable and the blocked preview show the upgraded patch.
                            p1.imgMudTemp = p1.imgMudTemp2;
                            p1.imgMud = p1.imgMud2;
                            p1.imgMudGray = p1.imgMudGray2;
                            // The upgraded pig switches its main strip to imgAnimationStill2.
                            p1.EnemyAnimation.spriteStrip = p1.imgAnimationStill2;
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (p1.imgUpgrade == p1.imgUpgradeHover)
                        {
                            p1.imgUpgrade = p1.imgUpgradeTemp;
                        }
                    }

                    // While placing, the mud patch follows the cursor with a 15 px offset. It can
                    // only be dropped fully inside the pig's range circle, and a right-click
                    // cancels placement.
                    if (p1.isButtonClicked)
                    {
                        // Example: a cursor at (400, 300) with the camera at (100, 50) puts the
                        // patch corner at (485, 335).
                        p1.rectMud.X = (int)Camera2d._pos.X + mouseState.X - 15;
                        p1.rectMud.Y = (int)Camera2d._pos.Y + mouseState.Y - 15;

                        // Contains with a rectangle needs the whole patch inside. Near the
                        // circle's edge the patch turns gray even while the cursor is still
                        // inside.
                        if (p1.rectRangeCircle.Contains(p1.rectMud))
                        {
                            p1.imgMud = p1.imgMudTemp;

                            if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                            {
                                p1.isButtonClicked = false;
                                p1.mudCycle = true;
                                // mudPut is set together with mudCycle when the patch is dropped.
                                // mudCycle keeps the mud button's click test above from firing
                                // while it stays true.
                                p1.mudPut = true;
                                pigMudSound.Play();
                            }
                            previousMouseState = mouseState;
                        }

                        else
                        {
                            p1.imgMud = p1.imgMudGray;
                        }

                        // Inside the circle, previousMouseState has just been overwritten. A right
                        // release therefore cancels placement only while the patch is outside the
                        // circle.
                        if (previousMouseState.RightButton == ButtonState.Pressed && mouseState.RightButton == ButtonState.Released)
                        {
                            p1.isButtonClicked = false;
                        }
                        previousMouseState = mouseState;
                    }

                    if (p1.rectUpgrade.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !p1.upgraded)
                    {
                        // tooltipUpgrade 3 stands for the pig here.
                        tooltipUpgrade = 3;
                    }
                    else
                    {
                        tooltipUpgrade = 0;
                    }

                    p1.rectUpgrade.X = rectBottomPanel.X + 660;
                    p1.rectUpgrade.Y = rectBottomPanel.Y + 40;
                }
                #endregion

                #region EnemyClicked
                // Enemy selection only fills the info panel and the stats. Enemies have no dismiss
                // or upgrade actions here.
                for (int i = 0; i < workers.Count; i++)
                {
                    // Workers, bosses, hammersmiths, SDUX4s and dogroids use the field
                    // enemyAnimation in lower case. Cows, chickens and pigs use EnemyAnimation.
                    if (workers[i].enemyAnimation.destinationRect.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !boy.isButtonClicked)
                    {
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && !rectBottomPanel.Contains(workers[i].enemyAnimation.destinationRect))
                        {
                            clickedObject = 10;
                            // Rectangle is a value type, so the stored activeObject stays where
                            // the worker was at the click.
                            activeObject = workers[i].enemyAnimation.destinationRect;
                            imgPanelLeftImg = imgPanelLeftImgWorker;
                            Health = workers[i].Health;
                            Armor = workers[i].Armor;
                            Damage = workers[i].Damage;
                            Speed = workers[i].Speed;
                            w1 = workers.ElementAt(i);
                            Deselect();
                            workers[i].isClicked = true;
                        }
                        previousMouseState = mouseState;
                    }
                }

                // Bosses are scanned after workers. Where a worker and a boss overlap, a worker
                // hovered first stores the mouse state, and the boss then sees no click.
                for (int i = 0; i < bosses.Count; i++)
                {
                    if (bosses[i].enemyAnimation.destinationRect.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !boy.isButtonClicked)
                    {
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && !rectBottomPanel.Contains(bosses[i].enemyAnimation.destinationRect))
                        {
                            clickedObject = 20;
                            activeObject = bosses[i].enemyAnimation.destinationRect;
                            imgPanelLeftImg = imgPanelLeftImgBoss;
                            Health = bosses[i].Health;
                            Armor = bosses[i].Armor;
                            Damage = bosses[i].Damage;
                            Speed = bosses[i].Speed;
                            // boss keeps the selected boss for this screen.
                            boss = bosses.ElementAt(i);
                            Deselect();
                            bosses[i].isClicked = true;
                        }
                        previousMouseState = mouseState;
                    }
                }

                for (int i = 0; i < hammersmiths.Count; i++)
                {
                    if (hammersmiths[i].enemyAnimation.destinationRect.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !boy.isButtonClicked)
                    {
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && !rectBottomPanel.Contains(hammersmiths[i].enemyAnimation.destinationRect))
                        {
                            clickedObject = 14;
                            activeObject = hammersmiths[i].enemyAnimation.destinationRect;
                            imgPanelLeftImg = imgPanelLeftImgHammersmith;
                            Health = hammersmiths[i].Health;
                            Armor = hammersmiths[i].Armor;
                            Damage = hammersmiths[i].Damage;
                            Speed = hammersmiths[i].Speed;
                            h1 = hammersmiths.ElementAt(i);
                            Deselect();
                            hammersmiths[i].isClicked = true;
                        }
                        previousMouseState = mouseState;
                    }
                }

                for (int i = 0; i < sdux4s.Count; i++)
                {
                    if (sdux4s[i].enemyAnimation.destinationRect.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !boy.isButtonClicked)
                    {
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && !rectBottomPanel.Contains(sdux4s[i].enemyAnimation.destinationRect))
                        {
                            clickedObject = 15;
                            activeObject = sdux4s[i].enemyAnimation.destinationRect;
                            imgPanelLeftImg = imgPanelLeftImgSDUX4;
                            Health = sdux4s[i].Health;
                            Armor = sdux4s[i].Armor;
                            Damage = sdux4s[i].Damage;
                            Speed = sdux4s[i].Speed;
                            s1 = sdux4s.ElementAt(i);
                            Deselect();
                            sdux4s[i].isClicked = true;
                        }
                        previousMouseState = mouseState;
                    }
                }

                for (int i = 0; i < dogroids.Count; i++)
                {
                    if (dogroids[i].enemyAnimation.destinationRect.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !boy.isButtonClicked)
                    {
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && !rectBottomPanel.Contains(dogroids[i].enemyAnimation.destinationRect))
                        {
                            clickedObject = 16;
                            activeObject = dogroids[i].enemyAnimation.destinationRect;
                            imgPanelLeftImg = imgPanelLeftImgDogroid;
                            Health = dogroids[i].Health;
                            Armor = dogroids[i].Armor;
                            Damage = dogroids[i].Damage;
                            Speed = dogroids[i].Speed;
                            d1 = dogroids.ElementAt(i);
                            Deselect();
                            dogroids[i].isClicked = true;
                        }
                        previousMouseState = mouseState;
                    }
                }
                #endregion

                #region FamilyClicked
                // Family members can be selected even during boy balloon placement, unlike the
                // units.
                if (farmer.enemyAnimation.destinationRect.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                {
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        // Unlike units and enemies, family members copy no stats into Health,
                        // Armor, Damage or Speed.
                        clickedObject = 17;
                        activeObject = farmer.enemyAnimation.destinationRect;
                        imgPanelLeftImg = imgPanelLeftImgFarmer;
                        Deselect();
                        farmer.isClicked = true;
                    }
                    previousMouseState = mouseState;
                }

                if (woman.enemyAnimation.destinationRect.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                {
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        // The woman takes clickedObject 22, the highest code in this method.
                        clickedObject = 22;
                        activeObject = woman.enemyAnimation.destinationRect;
                        imgPanelLeftImg = imgPanelLeftImgWoman;
                        Deselect();
                        woman.isClicked = true;
                    }
                    previousMouseState = mouseState;
                }

                // This test uses the boy's sprite. The boy's panel button, rectBoy, is a separate
                // rectangle tested in the house block.
                if (boy.EnemyAnimation.destinationRect.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                {
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        clickedObject = 18;
                        activeObject = boy.EnemyAnimation.destinationRect;
                        imgPanelLeftImg = imgPanelLeftBoy;
                        Deselect();
                        boy.isClicked = true;
                    }
                    previousMouseState = mouseState;
                }
                #endregion

                if (defenseStarted)
                {
                    if (gate.rectHealthBarRed.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        // tooltipGate is updated only after the defence starts. Before that it
                        // keeps whatever value it already had.
                        tooltipGate = 1;
                    }
                    else
                    {
                        tooltipGate = 0;
                    }
                }
              
                #region GirlClicked
                // The house's girl, wife and boy actions are available only after the house is
                // selected and the defence has started.
                if (clickedObject == 2 && defenseStarted)
                {
                    // The girl needs at least 2 knowledge. Below that her button is gray and shows
                    // tooltip 1 instead of 2.
                    if (knowledge < 2)
                    {
                        imgGirl = imgGirlGray;
                    }

                    else 
                    {
                        imgGirl = imgGirlTemp;
                    }

                    if (rectGirl.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {

                        if (knowledge < 2)
                        {
                            // tooltipGirl 1 means not enough knowledge, 2 means ready, and 0
                            // clears it when the cursor leaves.
                            tooltipGirl = 1;
                        }

                        else 
                        {
                            tooltipGirl = 2;
                        }

                        // Hover needs a button that is not gray and not on cooldown. During the
                        // cooldown the normal or gray image stays.
                        if (imgGirl != imgGirlGray && girlButtonClickEnable)
                        {
                            imgGirl = imgGirlHover;
                        }
                       
                        // knowledge >= 2 is checked twice, through the gray image and directly.
                        // Both come from the same value in this frame.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && knowledge >= 2 && imgGirl != imgGirlGray && girlButtonClickEnable)
                        {
                            girlButtonClickEnable = false;
                            // The cooldown block sits earlier in the method, so its first tick
                            // comes on the next frame. No knowledge is deducted in this method.
                            girlCycle = true;
                            objectOverSound.Play();
                       

                            // The message added is for the next wave. waveCounter 0 adds the wave
                            // 1 message, and so on up to waveCounter 14. At waveCounter 15 no
                            // message is added, but the cooldown still starts.
                            if (waveCounter == 0)
                            {
                                messages.Add(imgMessageWave1);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 1)
                            {
                                // Example: with waveCounter 1, the next wave is 2 and
                                // imgMessageWave2 is added.
                                messages.Add(imgMessageWave2);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 2)
                            {
                                messages.Add(imgMessageWave3);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 3)
                            {
                                messages.Add(imgMessageWave4);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 4)
                            {
                                messages.Add(imgMessageWave5);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 5)
                            {
                                messages.Add(imgMessageWave6);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 6)
                            {
                                messages.Add(imgMessageWave7);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 7)
                            {
                                messages.Add(imgMessageWave8);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }


                            else if (waveCounter == 8)
                            {
                                messages.Add(imgMessageWave9);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 9)
                            {
                                messages.Add(imgMessageWave10);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 10)
                            {
                                messages.Add(imgMessageWave11);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 11)
                            {
                                messages.Add(imgMessageWave12);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 12)
                            {
                                messages.Add(imgMessageWave13);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 13)
                            {
                                messages.Add(imgMessageWave14);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }

                            else if (waveCounter == 14)
                            {
                                messages.Add(imgMessageWave15);
                                leftPopUpBookAnimation.spriteStrip = leftPopUpBookAnimation.spriteStripStill;
                                newMessageSound.Play();
                            }
                       
                            // The cursor moves to the newest message even when none was added.
                            messagePosition = messages.Count - 1;
                            
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (imgGirl != imgGirlGray)
                        {
                            imgGirl = imgGirlTemp;
                            // Leaving the button restores the normal image only when it is not
                            // gray. Both paths clear the tooltip.
                            tooltipGirl = 0;
                        }

                        else 
                        {
                            tooltipGirl = 0;
                        }
                    }
                #endregion

                    #region WifeClicked
                    // No knowledge or gray image is involved here. Only wifeButtonClickEnable
                    // gates the click.
                    if (rectWife.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        tooltipWife = 1;

                        if (!wifeCycle)
                        {
                            // During the cooldown the hover image is not applied, so the button
                            // keeps its normal look.
                            imgWife = imgWifeHover;
                        }


                        // The wife's song deals a flat 30 damage to every living enemy of every
                        // type. It then waits for its cooldown.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && wifeButtonClickEnable)
                        {
                            // The button locks at once, and the wife cycle above restores it after
                            // wifeSecondsMax + 1 ticks.
                            wifeButtonClickEnable = false;
                            wifeCycle = true;
                            imgWife = imgWifeTemp;
                            womenSound.Play();
                            // The sing animation is set to 7 frames here and reset to a single
                            // frame once it reaches frame 6.
                            womenAnimSing.frameCount = 7;

                            for (int i = 0; i < workers.Count; i++)
                            {
                                // Each enemy loses exactly 30 health here, with no armor term in
                                // this line. An enemy at 20 health ends at -10.
                                workers[i].Health -= 30;
                            }

                            for (int i = 0; i < hammersmiths.Count; i++)
                            {
                                hammersmiths[i].Health -= 30;
                            }

                            for (int i = 0; i < sdux4s.Count; i++)
                            {
                                sdux4s[i].Health -= 30;
                            }

                            for (int i = 0; i < dogroids.Count; i++)
                            {
                                dogroids[i].Health -= 30;
                            }

                            for (int i = 0; i < bosses.Count; i++)
                            {
                                bosses[i].Health -= 30;
                            }
                        }

                        // The wife block stores previousMouseState while hovered, like the other
                        // buttons.
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        imgWife = imgWifeTemp;
                        tooltipWife = 0;
                    }
                    #endregion

                    #region BoyClicked
                    if (boy.rectBoy.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {

                        if (!boy.isButtonClicked && !boy.boyCycle)
                        {

                            // The hover image is used only when no placement and no cycle are
                            // active. Leaving the button always restores imgBoyTemp.
                            boy.imgBoy = boy.imgBoyHover;
                        }

                        // Clicking the boy only starts placement. The balloon is launched by the
                        // next valid left click in the world.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && boy.buttonClickEnable)
                        {
                            boy.isButtonClicked = true;
                            // boy.buttonClickEnable gates the start and is not changed in this
                            // method.
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        boy.imgBoy = boy.imgBoyTemp;
                    }

                    if (boy.isButtonClicked)
                    {
                        // The destination marker is offset by 35 and 40 px, so the cursor sits
                        // near its centre.
                        boy.rectBalloonDestination.X = (int)Camera2d._pos.X + mouseState.X - 35;
                        // Example: a cursor at (500, 400) with the camera at (0, 0) puts the
                        // marker at (465, 360).
                        boy.rectBalloonDestination.Y = (int)Camera2d._pos.Y + mouseState.Y - 40;

                        // A target is accepted only below the vertical midpoint of field 3. Clicks
                        // above it are ignored, and placement stays active.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released
                            && boy.rectBalloonDestination.Y > rectField3.Y + rectField3.Height / 2)
                        {
                            // Example: if rectField3 has Y 300 and height 200, the marker's Y must
                            // be above 400 for the launch to be accepted.
                            boy.isButtonClicked = false;
                            boy.boyStart = true;
                            boy.drawPutBalloonDestination = true;
                            // The balloon target is set so the balloon sprite's centre matches the
                            // marker's centre.
                            boy.rectBalloonDestinationTarget.X = boy.rectBalloonDestination.X + boy.rectBalloonDestination.Width / 2 - boy.BalloonAnimation.FrameWidth / 2;
                            // Example: a 70 x 80 marker at (465, 360) and a 40 x 40 balloon frame
                            // give a target of 465 + 35 - 20 = 480 and 360 + 40 - 20 = 380.
                            boy.rectBalloonDestinationTarget.Y = boy.rectBalloonDestination.Y + boy.rectBalloonDestination.Height / 2 - boy.BalloonAnimation.FrameHeight / 2;     
                        }

                        if (previousMouseState.RightButton == ButtonState.Pressed && mouseState.RightButton == ButtonState.Released)
                        {
                            // A right release cancels placement without launching. The boy button
                            // then has to be clicked again.
                            boy.isButtonClicked = false;
                        }
                        previousMouseState = mouseState;
                    }
                    #endregion
                }

                #region FieldClicked

                else if (clickedObject == 3)
                {
                    // Field 1's hover image is forced while it is selected. The hover block below
                    // leaves it in place while clickedObject is 3.
                    imgField1 = imgField1Hover;

                    // Field buttons need both the field selection and an idle farmer. A busy
                    // farmer blocks hover and clicks alike.
                    if (field1.rectAlfalfa.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        // Crop buttons react only while the farmer is idle. A planting order sends
                        // the farmer to walk to the field, and the chosen crop sets that field's
                        // plant animation.
                        if (field1.imgAlfalfa != field1.imgAlfalfaGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field1.imgAlfalfa = field1.imgAlfalfaHover;
                        }

                        // field1.isShovel gates planting but not the hover image, so a button can
                        // highlight while a click does nothing.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field1.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField1;
                            // farmerStatus becomes notSelected on every order given from the field
                            // panel, for planting and for the bucket.
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            // Only the crop clicked last counts. After the click the farmer is no
                            // longer idle, so a second crop click is blocked until he returns to
                            // doesnt_work.
                            field1.imgAnimationPlant = field1.imgAnimationAlfalfa;
                            // Planting each crop type once, on any field, sets its flag for the
                            // grower achievement.
                            achievAlfalfa = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field1.imgAlfalfa != field1.imgAlfalfaGray)
                        {
                            field1.imgAlfalfa = field1.imgAlfalfaTemp;
                        }
                    }

                    if (field1.rectCorn.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field1.imgCorn != field1.imgCornGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field1.imgCorn = field1.imgCornHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field1.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField1;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            // Choosing corn puts the corn plant animation into field 1's
                            // imgAnimationPlant.
                            field1.imgAnimationPlant = field1.imgAnimationCorn;
                            achievCorn = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field1.imgCorn != field1.imgCornGray)
                        {
                            field1.imgCorn = field1.imgCornTemp;
                        }
                    }

                    if (field1.rectWheat.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field1.imgWheat != field1.imgWheatGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field1.imgWheat = field1.imgWheatHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field1.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField1;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            field1.imgAnimationPlant = field1.imgAnimationWheat;
                            achievWheat = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field1.imgWheat != field1.imgWheatGray)
                        {
                            field1.imgWheat = field1.imgWheatTemp;
                        }
                    }

                    if (field1.rectBucket.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        // The bucket has normal, hover, gray, stop and stop-hover images. The
                        // hover swaps keep the stop and gray states from being replaced.
                        if ((field1.imgBucket != field1.imgBucketGray && field1.imgBucket != field1.imgBucketStop && field1.imgBucket != field1.imgBucketStopHover) && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field1.imgBucket = field1.imgBucketHover;
                        }

                        if (field1.imgBucket == field1.imgBucketStop && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            // The stop image has its own hover pair, swapped in only while the
                            // farmer is idle.
                            field1.imgBucket = field1.imgBucketStopHover;
                        }

                        // Draining needs isBucket and an idle farmer. The bucket is then grayed
                        // and disabled until the field sets isBucket again.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field1.isBucket && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            // All four fields use the drainwater1 state. The field's clickedBucket
                            // flag tells which field is meant.
                            farmer.farmerState = Farmer.WorkerState.drainwater1;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            field1.clickedBucket = true;
                            // isBucket false also blocks the next drain click on this field.
                            field1.isBucket = false;
                            field1.imgBucket = field1.imgBucketGray;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field1.imgBucket != field1.imgBucketGray && field1.imgBucket != field1.imgBucketStop && field1.imgBucket != field1.imgBucketStopHover) 
                        {
                            // Leaving the bucket turns hover back to normal and stop-hover back to
                            // stop. Gray stays gray.
                            field1.imgBucket = field1.imgBucketTemp;
                        }
                            
                        else if (field1.imgBucket == field1.imgBucketStopHover) 
                        {
                            field1.imgBucket = field1.imgBucketStop;
                        }
                    }
                }

                else if (clickedObject == 4)
                {

                    // Field 2 repeats field 1's block with wantsToWorkField2. Its image is not
                    // forced to hover here while it is selected, as field 1's is.
                    if (field2.rectAlfalfa.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field2.imgAlfalfa != field2.imgAlfalfaGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field2.imgAlfalfa = field2.imgAlfalfaHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field2.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField2;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            field2.imgAnimationPlant = field2.imgAnimationAlfalfa;
                            achievAlfalfa = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field2.imgAlfalfa != field2.imgAlfalfaGray)
                        {
                            field2.imgAlfalfa = field2.imgAlfalfaTemp;
                        }
                    }

                    if (field2.rectCorn.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field2.imgCorn != field2.imgCornGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field2.imgCorn = field2.imgCornHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field2.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField2;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            field2.imgAnimationPlant = field2.imgAnimationCorn;
                            achievCorn = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field2.imgCorn != field2.imgCornGray)
                        {
                            field2.imgCorn = field2.imgCornTemp;
                        }
                    }

                    if (field2.rectWheat.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field2.imgWheat != field2.imgWheatGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field2.imgWheat = field2.imgWheatHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field2.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField2;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            field2.imgAnimationPlant = field2.imgAnimationWheat;
                            achievWheat = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field2.imgWheat != field2.imgWheatGray)
                        {
                            field2.imgWheat = field2.imgWheatTemp;
                        }
                    }

                    if (field2.rectBucket.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if ((field2.imgBucket != field2.imgBucketGray && field2.imgBucket != field2.imgBucketStop && field2.imgBucket != field2.imgBucketStopHover) && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field2.imgBucket = field2.imgBucketHover;
                        }

                        if (field2.imgBucket == field2.imgBucketStop && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field2.imgBucket = field2.imgBucketStopHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field2.isBucket && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.drainwater1;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            field2.clickedBucket = true;
                            field2.isBucket = false;
                            field2.imgBucket = field2.imgBucketGray;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field2.imgBucket != field2.imgBucketGray && field2.imgBucket != field2.imgBucketStop && field2.imgBucket != field2.imgBucketStopHover)
                        {
                            field2.imgBucket = field2.imgBucketTemp;
                        }

                        else if (field2.imgBucket == field2.imgBucketStopHover)
                        {
                            field2.imgBucket = field2.imgBucketStop;
                        }
                    }
                }

                else if (clickedObject == 5)
                {

                    // Field 3 uses the same pattern, with wantsToWorkField3.
                    if (field3.rectAlfalfa.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field3.imgAlfalfa != field3.imgAlfalfaGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field3.imgAlfalfa = field3.imgAlfalfaHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field3.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField3;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            field3.imgAnimationPlant = field3.imgAnimationAlfalfa;
                            achievAlfalfa = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field3.imgAlfalfa != field3.imgAlfalfaGray)
                        {
                            field3.imgAlfalfa = field3.imgAlfalfaTemp;
                        }
                    }

                    if (field3.rectCorn.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field3.imgCorn != field3.imgCornGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field3.imgCorn = field3.imgCornHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field3.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField3;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            field3.imgAnimationPlant = field3.imgAnimationCorn;
                            achievCorn = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field3.imgCorn != field3.imgCornGray)
                        {
                            field3.imgCorn = field3.imgCornTemp;
                        }
                    }

                    if (field3.rectWheat.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field3.imgWheat != field3.imgWheatGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field3.imgWheat = field3.imgWheatHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field3.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField3;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            field3.imgAnimationPlant = field3.imgAnimationWheat;
                            achievWheat = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field3.imgWheat != field3.imgWheatGray)
                        {
                            field3.imgWheat = field3.imgWheatTemp;
                        }
                    }

                    if (field3.rectBucket.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if ((field3.imgBucket != field3.imgBucketGray && field3.imgBucket != field3.imgBucketStop && field3.imgBucket != field3.imgBucketStopHover) && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field3.imgBucket = field3.imgBucketHover;
                        }

                        if (field3.imgBucket == field3.imgBucketStop && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field3.imgBucket = field3.imgBucketStopHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field3.isBucket && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.drainwater1;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            field3.clickedBucket = true;
                            field3.isBucket = false;
                            field3.imgBucket = field3.imgBucketGray;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field3.imgBucket != field3.imgBucketGray && field3.imgBucket != field3.imgBucketStop && field3.imgBucket != field3.imgBucketStopHover)
                        {
                            field3.imgBucket = field3.imgBucketTemp;
                        }

                        else if(field3.imgBucket == field3.imgBucketStopHover)
                        {
                            field3.imgBucket = field3.imgBucketStop;
                        }
                    }
                }

                else if (clickedObject == 6)
                {
                    // Field 4 uses the same pattern, with wantsToWorkField4.
                    if (field4.rectAlfalfa.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field4.imgAlfalfa != field4.imgAlfalfaGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field4.imgAlfalfa = field4.imgAlfalfaHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field4.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField4;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            field4.imgAnimationPlant = field4.imgAnimationAlfalfa;
                            achievAlfalfa = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field4.imgAlfalfa != field4.imgAlfalfaGray)
                        {
                            field4.imgAlfalfa = field4.imgAlfalfaTemp;
                        }
                    }

                    if (field4.rectCorn.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field4.imgCorn != field4.imgCornGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field4.imgCorn = field4.imgCornHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field4.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField4;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            field4.imgAnimationPlant = field4.imgAnimationCorn;
                            achievCorn = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field4.imgCorn != field4.imgCornGray)
                        {
                            field4.imgCorn = field4.imgCornTemp;
                        }
                    }

                    if (field4.rectWheat.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (field4.imgWheat != field4.imgWheatGray && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field4.imgWheat = field4.imgWheatHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field4.isShovel && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.wantsToWorkField4;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            farmer.enemyAnimation.spriteStrip = farmer.enemyAnimation.spriteStripRight;
                            field4.imgAnimationPlant = field4.imgAnimationWheat;
                            achievWheat = true;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field4.imgWheat != field4.imgWheatGray)
                        {
                            field4.imgWheat = field4.imgWheatTemp;
                        }
                    }

                    if (field4.rectBucket.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if ((field4.imgBucket != field4.imgBucketGray && field4.imgBucket != field4.imgBucketStop && field4.imgBucket != field4.imgBucketStopHover) && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field4.imgBucket = field4.imgBucketHover;
                        }

                        if (field4.imgBucket == field4.imgBucketStop && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            field4.imgBucket = field4.imgBucketStopHover;
                        }

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && field4.isBucket && farmer.farmerState == Farmer.WorkerState.doesnt_work)
                        {
                            farmer.farmerState = Farmer.WorkerState.drainwater1;
                            farmer.farmerStatus = Farmer.Select.notSelected;
                            field4.clickedBucket = true;
                            field4.isBucket = false;
                            field4.imgBucket = field4.imgBucketGray;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }

                    else
                    {
                        if (field4.imgBucket != field4.imgBucketGray && field4.imgBucket != field4.imgBucketStop && field4.imgBucket != field4.imgBucketStopHover)
                        {
                            field4.imgBucket = field4.imgBucketTemp;
                        }

                       else if (field4.imgBucket == field4.imgBucketStopHover)
                        {
                            field4.imgBucket = field4.imgBucketStop;
                        }
                    }
                }
                #endregion

                #region UnitPut
                // Unit placement mode: 7 places a cow, 8 a chicken and 9 a pig. The selected icon
                // follows the cursor in world coordinates.
                if (clickedObject == 7)
                {

                    rectPanelCenterUnitSelected.X = (int)Camera2d._pos.X + mouseState.X;
                    rectPanelCenterUnitSelected.Y = (int)Camera2d._pos.Y + mouseState.Y;

                    // There are 15 cells. A cell is busy if any cow, chicken or pig has that
                    // cellPosition. The loop stops at the first cell under the cursor.
                    for (int i = 0; i < rectCells.Length; i++) 
                    {
                        // Cells are tested in index order and the loop breaks on the first match,
                        // so overlapping cells resolve to the lowest index.
                        if (rectCells[i].Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y)) 
                        {            
                            Boolean busyCell = false;
                            for (int j = 0; j < cows.Count; j++) 
                            {
                                if (cows[j].cellPosition == i) 
                                {
                                    busyCell = true;
                                    break;  
                                }
                            }
                            for (int j = 0; j < chickens.Count; j++)
                            {
                                if (chickens[j].cellPosition == i)
                                {
                                    busyCell = true;
                                    break;
                                }
                            }
                            for (int j = 0; j < pigs.Count; j++)
                            {
                                if (pigs[j].cellPosition == i)
                                {
                                    busyCell = true;
                                    break;
                                }
                            }
                            // A free cell either takes the unit on a click the player can afford,
                            // or is marked for the transparent preview. Placement mode stays on,
                            // so several units can be placed in a row.
                            if (!busyCell) 
                            {
                                // Cost is checked again at drop time. When the player can't afford
                                // it, the click only sets the preview.
                                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && Corn >= Cow.corn && Alfalfa >= Cow.alfalfa && Wheat >= Cow.wheat)
                                {
                                    AddCow(i);
                                    // The cost is taken after AddCow, so AddCow runs with the crop
                                    // totals from before the purchase.
                                    Corn -= Cow.corn;
                                    Wheat -= Cow.wheat;
                                    Alfalfa -= Cow.alfalfa;
                                    unitPut.Play();
                               }
                               else
                                {
                                    // Plain hovering and an unaffordable click both land here, so
                                    // the preview shows on any free cell.
                                    cellTransparentCow = i;
                                }
                            }
                            // Each cell passed before the match sets the preview to -1. A busy
                            // cell under the cursor therefore leaves -1, except cell 0, which
                            // keeps the preview index from an earlier frame.
                            break;
                        }
                        else
                        {
                            // -1 means no preview cell.
                            cellTransparentCow = -1;
                        }
                    }

                    // A right-click leaves placement and goes back to the barn selection.
                    if (previousMouseState.RightButton == ButtonState.Pressed && mouseState.RightButton == ButtonState.Released)
                    {
                        // Cancelling returns to clickedObject 1 without calling Deselect, so the
                        // barn stays selected.
                        clickedObject = 1;
                        activeObject = rectBarn;
                        // X = -200 moves the held icon off-screen.
                        rectPanelCenterUnitSelected.X = -200;
                        cellTransparentCow = -1;
                    }
                    // previousMouseState is stored on every placement frame, wherever the cursor
                    // is.
                    previousMouseState = mouseState;
                }

                else if (clickedObject == 8)
                {
                    // Chicken placement runs the same cell search as the cow, with Chicken's costs
                    // and cellTransparentChicken.
                    rectPanelCenterUnitSelected.X = (int)Camera2d._pos.X + mouseState.X;
                    rectPanelCenterUnitSelected.Y = (int)Camera2d._pos.Y + mouseState.Y;

                    for (int i = 0; i < rectCells.Length; i++)
                    {
                        if (rectCells[i].Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                        {
                            Boolean busyCell = false;
                            for (int j = 0; j < cows.Count; j++)
                            {
                                if (cows[j].cellPosition == i)
                                {
                                    busyCell = true;
                                    break;
                                }
                            }
                            for (int j = 0; j < chickens.Count; j++)
                            {
                                if (chickens[j].cellPosition == i)
                                {
                                    busyCell = true;
                                    break;
                                }
                            }
                            for (int j = 0; j < pigs.Count; j++)
                            {
                                if (pigs[j].cellPosition == i)
                                {
                                    busyCell = true;
                                    break;
                                }
                            }
                            if (!busyCell) 
                            {
                                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && Corn >= Chicken.corn && Alfalfa >= Chicken.alfalfa && Wheat >= Chicken.wheat)
                                {
                                    AddChicken(i);
                                    Corn -= Chicken.corn;
                                    Wheat -= Chicken.wheat;
                                    Alfalfa -= Chicken.alfalfa;
                                    unitPut.Play();
                                }
                                else 
                                {
                                    cellTransparentChicken = i;
                                }
                            }                           
                            break;
                        }
                        else 
                        {
                            cellTransparentChicken = -1;
                        }
                    }

                    if (previousMouseState.RightButton == ButtonState.Pressed && mouseState.RightButton == ButtonState.Released)
                    {
                        clickedObject = 1;
                        activeObject = rectBarn;
                        rectPanelCenterUnitSelected.X = -200;
                        cellTransparentChicken = -1;
                    }
                    previousMouseState = mouseState;
                }

                else if (clickedObject == 9)
                {
                    // Pig placement runs the same cell search, with Pig's costs and
                    // cellTransparentPig.
                    rectPanelCenterUnitSelected.X = (int)Camera2d._pos.X + mouseState.X;
                    rectPanelCenterUnitSelected.Y = (int)Camera2d._pos.Y + mouseState.Y;

                    for (int i = 0; i < rectCells.Length; i++)
                    {
                        if (rectCells[i].Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                        {
                            Boolean busyCell = false;
                            for (int j = 0; j < cows.Count; j++)
                            {
                                if (cows[j].cellPosition == i)
                                {
                                    busyCell = true;
                                    break;
                                }
                            }
                            for (int j = 0; j < chickens.Count; j++)
                            {
                                if (chickens[j].cellPosition == i)
                                {
                                    busyCell = true;
                                    break;
                                }
                            }
                            for (int j = 0; j < pigs.Count; j++)
                            {
                                if (pigs[j].cellPosition == i)
                                {
                                    busyCell = true;
                                    break;
                                }
                            }
                            if (!busyCell) 
                            {
                                if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && Corn >= Pig.corn && Alfalfa >= Pig.alfalfa && Wheat >= Pig.wheat)
                                {
                                    AddPig(i);
                                    Corn -= Pig.corn;
                                    Wheat -= Pig.wheat;
                                    Alfalfa -= Pig.alfalfa;
                                    unitPut.Play();
                                }
                                else 
                                {
                                    cellTransparentPig = i;
                                }
                            }    
                            break;
                        }
                        else 
                        {
                            cellTransparentPig = -1;
                        }
                    }

                    if (previousMouseState.RightButton == ButtonState.Pressed && mouseState.RightButton == ButtonState.Released)
                    {
                        clickedObject = 1;
                        activeObject = rectBarn;
                        rectPanelCenterUnitSelected.X = -200;
                        cellTransparentPig = -1;
                    }
                    previousMouseState = mouseState;
                }
                #endregion

                #region TowerClicked
                // The main tower is always clickable and opens the build menu (clickedObject 21).
                if (rectMainTower.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                {
                    // The main tower's hover image is set every frame, whatever is selected.
                    imgMainTower = imgMainTowerHover;

                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        clickedObject = 21;
                        activeObject = rectMainTower;
                        imgPanelLeftImg = imgPanelLeftMainTower;
                        Deselect();
                    }
                    previousMouseState = mouseState;
                }

                else
                {
                    imgMainTower = imgMainTowerTemp;
                }

                if (rectBarn.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && barnCreated)
                {
                    imgBarn = imgBarnHover;
                    // tooltipBarn follows the hover: 1 over a built barn, 0 otherwise.
                    tooltipBarn = 1;

                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        clickedObject = 1;
                        activeObject = rectBarn;
                        imgPanelLeftImg = imgPanelLeftBarn;
                        // The barn sound is not restarted while it is still playing.
                        if(seiBarn.State == SoundState.Playing) { }
                        else
                            seiBarn.Play();
                        // Deselect runs after the barn sound, as the last step of selecting the
                        // barn.
                        Deselect();
                    }
                    previousMouseState = mouseState;
                }

                else
                {
                    imgBarn = imgBarnTemp;
                    tooltipBarn = 0;
                }

                if (rectHouse.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && houseCreated)
                {
                    imgHouse = imgHouseHover;
                    // tooltipHouse follows the hover in the same way as tooltipBarn.
                    tooltipHouse = 1;

                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        clickedObject = 2;
                        activeObject = rectHouse;
                        imgPanelLeftImg = imgPanelLeftHouse;
                        houseSound.Play();
                        Deselect();
                    }
                    previousMouseState = mouseState;
                }

                else
                {
                    imgHouse = imgHouseTemp;
                    tooltipHouse = 0;
                }

                // Field 1 always exists. Fields 2 to 4 react only once numberOfFields reaches
                // them.
                if (rectField1.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                {
                    // The field panel blocks ran earlier in this method. A field selected here
                    // only gets its panel buttons from the next frame on.
                    imgField1 = imgField1Hover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        clickedObject = 3;
                        activeObject = rectField1;
                        imgPanelLeftImg = imgPanelLeftField;
                        objectOverSound.Play();
                        Deselect();
                    }
                    previousMouseState = mouseState;
                }

                else
                {
                    // A selected field keeps its hover image when the cursor leaves it.
                    if (clickedObject != 3)
                    {
                        imgField1 = imgField1Temp;
                    }
                }

                // numberOfFields >= 2 ties field 2 to the first field bought in the build menu.
                if (rectField2.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && numberOfFields>=2)
                {
                    imgField2 = imgField2Hover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        clickedObject = 4;
                        activeObject = rectField2;
                        imgPanelLeftImg = imgPanelLeftField;
                        objectOverSound.Play();
                        Deselect();
                    }
                    previousMouseState = mouseState;
                }

                else
                {
                    if (clickedObject != 4)
                    {
                        imgField2 = imgField2Temp;
                    }
                }

                if (rectField3.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && numberOfFields >= 3)
                {
                    imgField3 = imgField3Hover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        clickedObject = 5;
                        activeObject = rectField3;
                        imgPanelLeftImg = imgPanelLeftField;
                        objectOverSound.Play();
                        Deselect();
                    }
                    previousMouseState = mouseState;
                }

                else
                {
                    if (clickedObject != 5)
                    {
                        imgField3 = imgField3Temp;
                    }
                }

                if (rectField4.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && numberOfFields >= 4)
                {
                    imgField4 = imgField4Hover;
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        clickedObject = 6;
                        activeObject = rectField4;
                        imgPanelLeftImg = imgPanelLeftField;
                        objectOverSound.Play();
                        Deselect();
                    }
                    previousMouseState = mouseState;
                }

                else
                {
                    if (clickedObject != 6)
                    {
                        imgField4 = imgField4Temp;
                    }
                }

                // The unit buttons work only from the barn selection and only after the defence
                // has started.
                if (clickedObject == 1 && defenseStarted)
                {
                    if (rectPanelCenterUnit1.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        // These tests read the gray images chosen in the CenterPanelIcons section
                        // this frame, so an unaffordable icon never highlights.
                        if (imgPanelCenterUnit1 != imgPanelCenterUnit1Gray)
                        {
                            imgPanelCenterUnit1 = imgPanelCenterUnit1Hover;
                        }
                        // tooltipUnit names the hovered slot, 1 to 3. The catch-all test after the
                        // build menu clears it.
                        tooltipUnit = 1;

                        // Entering placement requires the full cost to be affordable at the moment
                        // of the click. The cost is only paid when the unit is placed.
                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && clickedObject == 1 && Corn >= Cow.corn && Alfalfa >= Cow.alfalfa && Wheat >= Cow.wheat)
                        {
                            // The UnitPut block ran earlier in this method, so placement mode
                            // starts working on the next frame.
                            clickedObject = 7;
                            activeObject = rectPanelCenterUnit1;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }
                    else 
                    {
                        if (imgPanelCenterUnit1 != imgPanelCenterUnit1Gray)
                        {
                            imgPanelCenterUnit1 = imgPanelCenterUnit1Temp;
                        }
                    }

                    if (rectPanelCenterUnit2.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (imgPanelCenterUnit2 != imgPanelCenterUnit2Gray)
                        {
                            imgPanelCenterUnit2 = imgPanelCenterUnit2Hover;
                        }
                        tooltipUnit = 2;

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && clickedObject == 1 && Corn >= Chicken.corn && Alfalfa >= Chicken.alfalfa && Wheat >= Chicken.wheat)
                        {
                            clickedObject = 8;
                            activeObject = rectPanelCenterUnit2;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }
                    else 
                    {
                        if (imgPanelCenterUnit2 != imgPanelCenterUnit2Gray) 
                        {
                            imgPanelCenterUnit2 = imgPanelCenterUnit2Temp;
                        }
                    }

                    if (rectPanelCenterUnit3.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                    {
                        if (imgPanelCenterUnit3 != imgPanelCenterUnit3Gray)
                        {
                            imgPanelCenterUnit3 = imgPanelCenterUnit3Hover;
                        }
                        tooltipUnit = 3;

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && clickedObject == 1 && Corn >= Pig.corn && Alfalfa >= Pig.alfalfa && Wheat >= Pig.wheat)
                        {
                            clickedObject = 9;
                            activeObject = rectPanelCenterUnit3;
                            objectOverSound.Play();
                        }
                        previousMouseState = mouseState;
                    }
                    else 
                    {
                        if (imgPanelCenterUnit3 != imgPanelCenterUnit3Gray)
                        {
                            imgPanelCenterUnit3 = imgPanelCenterUnit3Temp;
                        }
                    }
                }

                // Build menu: windmill 15 wood, house 20, barn 15, extra field 10. These costs
                // must match the thresholds in checkWoodImages. The click is allowed only when the
                // icon is not gray, and the gray state comes from that check on the previous
                // frame.
                if (clickedObject == 21) 
                {
                    // Each build button works only until its building exists. The windmill slot
                    // stops reacting once windmillCreated is true.
                    if (rectPanelCenterTower1.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !windmillCreated)
                    {
                        if (imgPanelCenterTower1 != imgPanelCenterTower1Gray)
                        {
                            imgPanelCenterTower1 = imgPanelCenterTower1Hover;
                        }
                        tooltipTower = 1;

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && imgPanelCenterTower1 != imgPanelCenterTower1Gray)
                        {
                            activeObject = rectPanelCenterTower1;
                            objectOverSound.Play();
                            // The icon is grayed and the flag set in the same step, so a later
                            // click finds the slot disabled.
                            imgPanelCenterTower1 = imgPanelCenterTower1Gray;
                            windmillCreated = true;
                            tooltipTower = 0;
                            // Example: 32 wood buys the windmill and leaves 17. That is enough for
                            // the barn at 15 but not for the house at 20.
                            wood -= 15;
                        }
                        previousMouseState = mouseState;
                    }
                    else
                    {
                        if (imgPanelCenterTower1 != imgPanelCenterTower1Gray)
                        {
                            imgPanelCenterTower1 = imgPanelCenterTower1Temp;
                        }
                    }

                    if (rectPanelCenterTower2.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !houseCreated)
                    {
                        if (imgPanelCenterTower2 != imgPanelCenterTower2Gray)
                        {
                            imgPanelCenterTower2 = imgPanelCenterTower2Hover;
                        }
                        tooltipTower = 2;

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && imgPanelCenterTower2 != imgPanelCenterTower2Gray)
                        {
                            activeObject = rectPanelCenterTower2;
                            objectOverSound.Play();
                            imgPanelCenterTower2 = imgPanelCenterTower2Gray;
                            houseCreated = true;
                            tooltipTower = 0;
                            // The house is the most expensive building, at 20 wood.
                            wood -= 20;
                        }
                        previousMouseState = mouseState;
                    }
                    else 
                    {
                        if (imgPanelCenterTower2 != imgPanelCenterTower2Gray)
                        {
                            imgPanelCenterTower2 = imgPanelCenterTower2Temp;
                        }
                    }

                    if (rectPanelCenterTower3.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !barnCreated)
                    {
                        if (imgPanelCenterTower3 != imgPanelCenterTower3Gray)
                        {
                            imgPanelCenterTower3 = imgPanelCenterTower3Hover;
                        }
                        tooltipTower = 3;

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && imgPanelCenterTower3 != imgPanelCenterTower3Gray)
                        {
                            activeObject = rectPanelCenterTower3;
                            objectOverSound.Play();
                            imgPanelCenterTower3 = imgPanelCenterTower3Gray;
                            barnCreated = true;
                            tooltipTower = 0;
                            wood -= 15;
                        }
                        previousMouseState = mouseState;
                    }
                    else 
                    {
                        if (imgPanelCenterTower3 != imgPanelCenterTower3Gray)
                        {
                            imgPanelCenterTower3 = imgPanelCenterTower3Temp;
                        }
                    }

                    // Fields can be bought one at a time until there are 4. The button then stays
                    // gray.
                    if (rectPanelCenterTower4.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && numberOfFields<4)
                    {
                        if (imgPanelCenterTower4 != imgPanelCenterTower4Gray)
                        {
                            imgPanelCenterTower4 = imgPanelCenterTower4Hover;
                        }
                        tooltipTower = 4;

                        if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released && imgPanelCenterTower4 != imgPanelCenterTower4Gray)
                        {
                            activeObject = rectPanelCenterTower4;
                            objectOverSound.Play();
                            // Example: starting from one field, three purchases at 10 wood each
                            // bring the count to 4. After that the slot stops reacting.
                            numberOfFields++;
                            wood -= 10;
                            if (numberOfFields == 4) 
                            {
                                imgPanelCenterTower4 = imgPanelCenterTower4Gray;
                                tooltipTower = 0;
                            }
                        }
                        previousMouseState = mouseState;
                    }
                    else
                    {
                        if (imgPanelCenterTower4 != imgPanelCenterTower4Gray)
                        {
                            imgPanelCenterTower4 = imgPanelCenterTower4Temp;
                        }
                    }

                }

                // A left click outside both the selected object and the bottom panel clears the
                // selection.
                if (!activeObject.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !rectBottomPanel.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                {
                    // Nearly every hover block above has already stored previousMouseState this
                    // frame. This test therefore sees only a click that no earlier block took.
                    if (previousMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Released)
                    {
                        clickedObject = 0;
                        Deselect();
                    }
                    previousMouseState = mouseState;
                }

                // Tooltips are cleared here instead of in each button's else branch.
                if (!rectPanelCenterUnit1.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !rectPanelCenterUnit2.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !rectPanelCenterUnit3.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                {
                    // tooltipUnit is cleared whenever none of the three unit slots is hovered,
                    // whatever the current selection.
                    tooltipUnit = 0;
                }

                if (!rectPanelCenterTower1.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !rectPanelCenterTower2.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !rectPanelCenterTower3.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y) && !rectPanelCenterTower4.Contains((int)Camera2d._pos.X + mouseState.X, (int)Camera2d._pos.Y + mouseState.Y))
                {
                    // tooltipTower is cleared the same way, when none of the four build slots is
                    // hovered.
                    tooltipTower = 0;
                }
                #endregion
                
                #region checkWoodImages
                // Build icons turn gray when wood is short or the building already exists. This
                // overrides any hover image set above for this frame.
                if (wood >= 15 && !windmillCreated)
                {
                    imgPanelCenterTower1 = imgPanelCenterTower1Temp;
                }
                else
                {
                    imgPanelCenterTower1 = imgPanelCenterTower1Gray;
                }
                if (wood >= 20 && !houseCreated)
                {
                    imgPanelCenterTower2 = imgPanelCenterTower2Temp;
                }
                else
                {
                    imgPanelCenterTower2 = imgPanelCenterTower2Gray;
                }
                if (wood >= 15 && !barnCreated)
                {
                    imgPanelCenterTower3 = imgPanelCenterTower3Temp;
                }
                else
                {
                    imgPanelCenterTower3 = imgPanelCenterTower3Gray;
                }
                // This threshold matches the 10 wood field price and the four-field limit in the
                // build menu.
                if (wood >= 10 && numberOfFields<4)
                {
                    imgPanelCenterTower4 = imgPanelCenterTower4Temp;
                }
                else
                {
                    imgPanelCenterTower4 = imgPanelCenterTower4Gray;
                }
                #endregion
                // The sing animation is updated before its frame is checked, so the reset happens
                // on the same frame it reaches frame 6.
                womenAnimSing.Update(gameTime);
                // The sing animation returns to a single idle frame once it reaches frame 6.
                if (womenAnimSing.currentFrame == 6) 
                {
                    womenAnimSing.frameCount = 1;
                    womenAnimSing.currentFrame = 0;
                }
                // The pump and slingshot animations advance on every active frame, with no
                // condition.
                pumpAnimation.Update(gameTime);
                slightShotAnimation.Update(gameTime);
                // Chimney smoke animates only once the house is built.
                if(houseCreated)
                    houseSmoke.Update(gameTime);

                #region BookUpdate
                leftPopUpBookAnimation.Update(gameTime);
                #endregion

                #region SheepUpdate
                // All fifteen sheep animations are updated one after another, each from its own
                // frame state.
                sheepAnimation.Update(gameTime);
                sheepAnimation2.Update(gameTime);
                sheepAnimation3.Update(gameTime);
                sheepAnimation4.Update(gameTime);
                sheepAnimation5.Update(gameTime);
                sheepAnimation6.Update(gameTime);
                sheepAnimation7.Update(gameTime);
                sheepAnimation8.Update(gameTime);
                sheepAnimation9.Update(gameTime);
                sheepAnimation10.Update(gameTime);
                sheepAnimation11.Update(gameTime);
                sheepAnimation12.Update(gameTime);
                sheepAnimation13.Update(gameTime);
                sheepAnimation14.Update(gameTime);
                sheepAnimation15.Update(gameTime);
                #endregion

                // The farmer, woman and boy update after all click handling, so state set by this
                // frame's clicks is already in place when their updates run.
                farmer.Update(gameTime);
                woman.Update(gameTime);
                // Only the boy receives the level clock as well as the frame time.
                boy.Update(gameTime, currentTotalGameTime);

                #region BookPos
                // The book icon is kept near the popup's right edge and vertically centred with a
                // 5 px drop.
                rectBook.X = rectLeftPopUp.X + rectLeftPopUp.Width - rectBook.Width - 11;
                // Example: a popup at (0, 100) of size 300 x 200 and a 40 x 40 book give X = 0 +
                // 300 - 40 - 11 = 249 and Y = 100 + 100 - 20 + 5 = 185.
                rectBook.Y = rectLeftPopUp.Y + rectLeftPopUp.Height / 2 - rectBook.Height / 2 + 5;
                #endregion

                #region BoyPos
                // The boy button takes the slot 350 px in, before the girl at 450 and the wife at
                // 550, all on the row 20 px down.
                boy.rectBoy.X = rectBottomPanel.X + 350;
                boy.rectBoy.Y = rectBottomPanel.Y + 20;
                // The boy's cooldown overlay is right-aligned inside a button of width boyOverMax.
                boy.rectBoyOver.X = boy.rectBoy.X + ((int)boy.boyOverMax - boy.rectBoyOver.Width);
                boy.rectBoyOver.Y = boy.rectBoy.Y;
                #endregion

                #region WifeGirl
                rectGirl.X = rectBottomPanel.X + 450;
                rectGirl.Y = rectBottomPanel.Y + 20;
                rectWife.X = rectBottomPanel.X + 550;
                rectWife.Y = rectBottomPanel.Y + 20;
                rectTooltipWife.X = rectWife.X - 140;
                rectTooltipWife.Y = rectWife.Y - 50;
                // The girl and wife overlays are right-aligned like the mill overlay, so a
                // shrinking width uncovers each button from the left.
                rectGirlOver.X = rectGirl.X + rectGirl.Width - rectGirlOver.Width;
                rectGirlOver.Y = rectGirl.Y;
                rectWifeOver.X = rectWife.X + rectWife.Width - rectWifeOver.Width;
                rectWifeOver.Y = rectWife.Y;
                #endregion

                #region Tooltips
                // Each tooltip keeps a fixed offset above and to the left of its building: 100 and
                // 60 px for the windmill, 92 and 50 for the barn, 88 and 50 for the house.
                rectTooltipWindmillMoving.X = rectWindmillBody.X - 100;
                rectTooltipWindmillMoving.Y = rectWindmillBody.Y - 60;
                rectTooltipBarn.X = rectBarn.X - 92;
                rectTooltipBarn.Y = rectBarn.Y - 50;
                rectTooltipHouse.X = rectHouse.X - 88;
                rectTooltipHouse.Y = rectHouse.Y - 50;
                #endregion


                #region Fading Anim
                // A fading enemy animation is removed when it reaches frame 9.
                for (int i = 0; i < fadeAwayEnemies.Count; i++) 
                {
                    fadeAwayEnemies[i].Update(gameTime);

                    if (fadeAwayEnemies[i].currentFrame == 9) 
                    {
                        fadeAwayEnemies.Remove(fadeAwayEnemies[i]);
                    }
                }
                #endregion

                #region Achievements
                for (int i = 0; i < achievements.Count; i++)
                {
                    // Achievement banners slide down 1 px per frame at the right screen edge. Each
                    // is removed once it passes the bottom of the view.
                    achievements[i].position.Y += 1.0f;
                    // Example: camPosX 100, a 1280 px view and a 200 px banner give X = 100 + 1280
                    // - 200 - 50 = 1130.
                    achievements[i].position.X = camPosX + screenWidth - achievements[i].image.Width - achievements[i].image.Width / 4;
                    // The bottom test adds camPosY, so a banner leaves once its world Y passes the
                    // bottom edge of the view.
                    if (achievements[i].position.Y > screenHeight + camPosY) { achievements.Remove(achievements[i]); }

                }

                // The achievement flags live on BackgroundScreen. Once a flag is 1, this method
                // never awards that achievement again.
                if (achievAlfalfa && achievCorn && achievWheat && BackgroundScreen.achievementGrower == 0)
                {
                    // The flag is set before the banner is added, so this check fails on every
                    // later frame.
                    BackgroundScreen.achievementGrower = 1;
                    // New banners are given a screen X without the camera offset. The loop above
                    // switches them to world X on the next frame.
                    achievements.Add(new Achievement(imgAchievementGrower, new Vector2(screenWidth - imgAchievementGrower.Width - imgAchievementGrower.Width / 4, camPosY)));
                }
                if (defenseStarted && !mountRushmoreEnabled && !niagaraEnabled && !mayanEnabled && BackgroundScreen.achievementExplorer == 0)
                {
                    BackgroundScreen.achievementExplorer = 1;
                    // The explorer banner starts 100 px higher, so it is offset from a banner
                    // awarded in the same frame.
                    achievements.Add(new Achievement(imgAchievementExplorer, new Vector2(screenWidth - imgAchievementExplorer.Width - imgAchievementExplorer.Width / 4, camPosY - 100)));
                }
                // Each crop achievement triggers at 500 of that single crop.
                if (Alfalfa >= 500 && BackgroundScreen.achievementGreenGreenEverywhere == 0)
                {
                    BackgroundScreen.achievementGreenGreenEverywhere = 1;
                    achievements.Add(new Achievement(imgAchievementGreengreeneverywhere, new Vector2(screenWidth - imgAchievementGreengreeneverywhere.Width - imgAchievementGreengreeneverywhere.Width / 4, camPosY)));
                }
                if (Corn >= 500 && BackgroundScreen.achievementPopcorn == 0)
                {
                    BackgroundScreen.achievementPopcorn = 1;
                    achievements.Add(new Achievement(imgAchievementPopcorn, new Vector2(screenWidth - imgAchievementPopcorn.Width - imgAchievementPopcorn.Width / 4, camPosY)));
                }
                if (Wheat >= 500 && BackgroundScreen.achievementWheatness == 0)
                {
                    BackgroundScreen.achievementWheatness = 1;
                    achievements.Add(new Achievement(imgAchievementWheatness, new Vector2(screenWidth - imgAchievementWheatness.Width - imgAchievementWheatness.Width / 4, camPosY)));
                }
                // Party time counts cows, chickens and pigs together. For example, 4 cows, 3
                // chickens and 3 pigs reach 10.
                if (cows.Count + chickens.Count + pigs.Count >= 10 && BackgroundScreen.achievementPartyTime == 0)
                {
                    BackgroundScreen.achievementPartyTime = 1;
                    achievements.Add(new Achievement(imgAchievementPartytime, new Vector2(screenWidth - imgAchievementPartytime.Width - imgAchievementPartytime.Width / 4, camPosY)));
                }
                // These use exact counts, so they fire only on a frame where scrapIronCounter
                // equals 1 or 100.
                if (BackgroundScreen.scrapIronCounter == 1 && BackgroundScreen.achievementDefender == 0)
                {
                    BackgroundScreen.achievementDefender = 1;
                    achievements.Add(new Achievement(imgAchievementDefender, new Vector2(screenWidth - imgAchievementDefender.Width - imgAchievementDefender.Width / 4, camPosY)));
                }
                if (BackgroundScreen.scrapIronCounter == 100 && BackgroundScreen.achievementScrapIron == 0)
                {
                    BackgroundScreen.achievementScrapIron = 1;
                    achievements.Add(new Achievement(imgAchievementScrapiron, new Vector2(screenWidth - imgAchievementScrapiron.Width - imgAchievementScrapiron.Width / 4, camPosY)));
                }
                #endregion

                // Kept on every active update too, so a press released where no block reads the
                // mouse is not taken for a click once the pointer comes over a button.
                previousMouseState = mouseState;
       
            }
        }

        /// <summary>
        /// Opens the pause screen on the pause button, on Escape or Back/Start, or when the
        /// controlling pad is unplugged.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // ControllingPlayer must have a value here, because .Value on an empty nullable
            // throws.
            int playerIndex = (int)ControllingPlayer.Value;
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];
            // The pad counts as disconnected only if it is off now and was connected on some
            // earlier frame. Playing with no pad at all never pauses.
            bool gamePadDisconnected = !gamePadState.IsConnected && input.GamePadWasConnected[playerIndex];

            // IsPauseGame is given the controlling player, so only that slot is tested. A press on
            // another pad does not pause.
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected || pause)
            {
                this.ScreenManager.AddScreen(new LevelPauseScreen(), ControllingPlayer);
                // pause is cleared only after the screen is added, so a click on the pause button
                // opens one screen.
                pause = false;
            }
        }
    }
}
