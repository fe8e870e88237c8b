/*
 * Renders one frame of the level in a single deferred SpriteBatch pass under the camera transform,
 * then may darken the result. Because the batch is deferred, call order is layer order: first the
 * background and placement overlay, then animals, buildings, fields, workers, units and effects,
 * then the top and bottom panels, the context panel chosen by clickedObject, the resource
 * counters, tooltips and finally the message book. Almost every choice reads flags and counters
 * kept on the partial class, such as numberOfFields, defenseStarted, clickedObject and the tooltip
 * states. A few branches also write back to fields: rectTooltipGirl, rectPanelCenterUnitSelected
 * and tooltipUnit.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ZenneNo
{
    partial class Level1 : GameScreen
    {
        #region Draw

        /// <summary>
        /// Draws the level.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Only the color target is cleared, to CornflowerBlue. With ClearOptions.Target the
            // depth value 0 and stencil value 0 passed here are not applied, so those buffers keep
            // their contents.
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.CornflowerBlue, 0, 0);
            // The SpriteBatch comes from ScreenManager. The Begin below is matched by one End near
            // the bottom of the method. Every sprite and string call between them must stay inside
            // that pair, because SpriteBatch throws when Draw is called outside Begin/End.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // Deferred mode queues sprites and submits them at End in call order, so each later
            // call paints over earlier ones. The matrix from cam.get_transformation(device)
            // applies to every sprite in this batch, the HUD and text included. The four nulls
            // keep the default sampler, depth-stencil, rasterizer and effect.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, cam.get_transformation(device));
            // The background is the first sprite, so everything after it is layered on top. rectBg
            // is in the same camera space as the rest of the world.
            spriteBatch.Draw(bg, rectBg, Color.White);
            // When panel 7, 8 or 9 is open, the building-position overlay is drawn right above the
            // background. Animals, buildings and units drawn later therefore still appear over it.
            if (clickedObject == 7 || clickedObject == 8 || clickedObject == 9)
                spriteBatch.Draw(imgBuildingPositions, rectBuildingPositions, Color.White);
                        
            // The pump animation is drawn before the sheep and the buildings, so any of those that
            // overlap it hide it.
            pumpAnimation.Draw(spriteBatch);

            // Smoke appears only once houseCreated is set. It is drawn well before the house
            // sprite, so the house covers any part of the smoke that overlaps it.
            if (houseCreated)
                houseSmoke.Draw(spriteBatch);
            // Fifteen separate sheep animations are drawn one after another in fixed order. Where
            // two overlap, the higher-numbered one ends up on top. All of them come before the
            // barn and house.
            sheepAnimation.Draw(spriteBatch);
            sheepAnimation2.Draw(spriteBatch);
            sheepAnimation3.Draw(spriteBatch);
            sheepAnimation4.Draw(spriteBatch);
            sheepAnimation5.Draw(spriteBatch);
            sheepAnimation6.Draw(spriteBatch);
            sheepAnimation7.Draw(spriteBatch);
            sheepAnimation8.Draw(spriteBatch);
            sheepAnimation9.Draw(spriteBatch);
            sheepAnimation10.Draw(spriteBatch);
            sheepAnimation11.Draw(spriteBatch);
            sheepAnimation12.Draw(spriteBatch);
            sheepAnimation13.Draw(spriteBatch);
            sheepAnimation14.Draw(spriteBatch);
            sheepAnimation15.Draw(spriteBatch);
            // The barn and house appear only after their created flags are set. Because they
            // follow the sheep, a building hides any sheep behind it.
            if (barnCreated)
                spriteBatch.Draw(imgBarn, rectBarn, Color.White);
            if (houseCreated)
                spriteBatch.Draw(imgHouse, rectHouse, Color.White);
            // The main tower and the first field image are drawn without any flag, so they are
            // present from the start.
            spriteBatch.Draw(imgMainTower, rectMainTower, Color.White);
            spriteBatch.Draw(imgField1, rectField1, Color.White);
            // numberOfFields gates the extra field images cumulatively. With numberOfFields = 3,
            // fields 2 and 3 are drawn and field 4 is not. With 1 or less, only field 1 shows.
            if (numberOfFields >= 2)
                spriteBatch.Draw(imgField2, rectField2, Color.White);
            if (numberOfFields >= 3)
                spriteBatch.Draw(imgField3, rectField3, Color.White);
            if (numberOfFields >= 4)
                spriteBatch.Draw(imgField4, rectField4, Color.White);

            // field1.Draw paints what the field object renders on top of the field image drawn
            // above. The field objects follow the same numberOfFields thresholds as their images.
            field1.Draw(spriteBatch);
           
            if (numberOfFields >= 2)
                field2.Draw(spriteBatch);

            if (numberOfFields >= 3)
                field3.Draw(spriteBatch);
            // The farmer and woman are drawn after field1 and field2, so they appear over those
            // fields' contents.
            farmer.Draw(spriteBatch);
            
            woman.Draw(spriteBatch);

            if (numberOfFields >= 3)
                field3.Draw(spriteBatch);

            if (numberOfFields >= 4)
                field4.Draw(spriteBatch);

            // The windmill body and propeller appear only once windmillCreated is set. The body
            // comes first, so the propeller sits on top of it.
            if (windmillCreated)
            {
                spriteBatch.Draw(imgWindmillBody, rectWindmillBody, Color.White);
                // The origin is the texture centre, using integer halves: a 101-pixel-wide texture
                // gives 50. This makes posPropeller the pivot, and RotationAngle, in radians,
                // spins the blades around it. Scale is 1, and the 0 layer depth has no effect in
                // Deferred mode.
                spriteBatch.Draw(imgPropeller, posPropeller, null, Color.White, RotationAngle, new Vector2(imgPropeller.Width / 2, imgPropeller.Height / 2), 1, SpriteEffects.None, 0f); 
            }
            // On the map, the balloon destination marker shows only while
            // boy.drawPutBalloonDestination is set. The kid panel draws the same texture again
            // when boy.isButtonClicked is set.
            if (boy.drawPutBalloonDestination)
                spriteBatch.Draw(boy.imgBalloonDestination, boy.rectBalloonDestination, Color.White);
            // The gate image is drawn every frame. gate.Draw, which adds the health bar pieces,
            // runs only during defense, after the top panel.
            spriteBatch.Draw(gate.imgGate, gate.rectGate, Color.White);
            // Friends, then enemies, are drawn after the gate, so units passing it appear in front
            // of it. Enemies cover friends where they overlap.
            DrawFriends(spriteBatch);
            DrawEnemies(spriteBatch);
            // Draw Fade Away Enemies
            for (int i = 0; i < fadeAwayEnemies.Count; i++)
            {
                // Each fading enemy draws itself. This loop runs after DrawEnemies, so fading
                // sprites overlay living enemies at the same spot.
                fadeAwayEnemies[i].Draw(spriteBatch);
            }
            // Draw achievements
            for (int i = 0; i < achievements.Count; i++)
            {
                // Achievement images are drawn untinted at each entry's position, in list order,
                // so later entries cover earlier ones.
                spriteBatch.Draw(achievements[i].image, achievements[i].position, Color.White);
            }
            // The boy and womenAnimSing come after enemies and achievements, so they sit above the
            // battlefield.
            boy.Draw(spriteBatch);
            womenAnimSing.Draw(spriteBatch);
            
            // slightShotAnimation is drawn only while defenseStarted is true. The boy's balloon
            // animation is drawn only after boy.balloonStart is set.
            if(defenseStarted)
                slightShotAnimation.Draw(spriteBatch);
            if(boy.balloonStart)
                boy.BalloonAnimation.Draw(spriteBatch);
           
            // From here the heads-up display is drawn over the world. It shares the camera matrix,
            // so its rectangles are in the same space as the world sprites.
            spriteBatch.Draw(imgTopPanel, rectTopPanel, Color.White);
            // Resource icons are drawn here. Their numbers come later, in the counter strings
            // placed on rectTopPanel after all panel branches.
            spriteBatch.Draw(imgCorn, rectCorn, Color.White);
            spriteBatch.Draw(imgWheat, rectWheat, Color.White);
            spriteBatch.Draw(imgAlfalfa, rectAlfalfa, Color.White);
            spriteBatch.Draw(imgSack, rectSack, Color.White);
            spriteBatch.Draw(imgWood, rectWood, Color.White);
            // Gate health is shown only during defense. gate.Draw paints first, and the percentage
            // text is layered over it.
            if (defenseStarted)
            {          
                gate.Draw(spriteBatch);
                // The label is centred by hand. Its x is the red bar's X plus half its width minus
                // 20, and it sits 6 pixels above the health bar. For example, a red bar at X 300
                // that is 200 wide gives x 380.
                spriteBatch.DrawString(panelFont, gate.percentHealth + "%", new Vector2(gate.rectHealthBarRed.X+gate.rectHealthBarRed.Width/2-20, gate.rectHealthBar.Y-6), Color.White);
            }

            // The bottom panel is drawn after the gate bar and text. Wherever the two overlap, the
            // panel hides them. Every clickedObject branch below draws on top of this panel.
            spriteBatch.Draw(imgBottomPanel, rectBottomPanel, Color.White);

            // The pause button is drawn after the bottom panel, so the panel never covers it.
            spriteBatch.Draw(imgPause, rectPause, Color.White);

            //Tooltips
            if (tooltipWindmillMoving == 1)
            {
                // The tooltip box and its text share one anchor rectangle. The text is inset 10
                // pixels right and 1 pixel down from the box's corner.
                spriteBatch.Draw(imgTooltip, rectTooltipWindmillMoving, Color.White);
                spriteBatch.DrawString(panelFont, "Mill to get sacks of flour.", new Vector2(rectTooltipWindmillMoving.X + 10, rectTooltipWindmillMoving.Y + 1), Color.AntiqueWhite);
            }

            // The wave counter and the gate, barn and house tooltips all depend on defenseStarted.
            // A tooltip flag set to 1 before defense shows nothing.
            if (defenseStarted)
            {
                // The counter is right-aligned by a fixed offset. A bottom panel at X 0 that is
                // 1000 wide puts the text at x 870, 55 pixels below the panel top. The "/15"
                // suffix is a fixed string.
                spriteBatch.DrawString(panelFont, waveCounter.ToString() + "/15", new Vector2(rectBottomPanel.X + (rectBottomPanel.Width - 130), rectBottomPanel.Y + 55), Color.White);
                // Tooltip states are integers, and 1 means the tooltip is visible. The barn and
                // house tooltips below follow the same rule.
                if (tooltipGate == 1)
                {
                    spriteBatch.Draw(imgTooltip, rectTooltipGate, Color.White);
                    spriteBatch.DrawString(panelFont, "Gate Health", new Vector2(rectTooltipGate.X + 15, rectTooltipGate.Y + 3), Color.AntiqueWhite);
                }
                
                if (tooltipBarn == 1)
                {
                    spriteBatch.Draw(imgTooltip, rectTooltipBarn, Color.White);
                    spriteBatch.DrawString(panelFont, "Call friendly units for help.", new Vector2(rectTooltipBarn.X + 10, rectTooltipBarn.Y), Color.AntiqueWhite);
                }
                if (tooltipHouse == 1)
                {
                    spriteBatch.Draw(imgTooltip, rectTooltipHouse, Color.White);
                    spriteBatch.DrawString(panelFont, "Call family members to help.", new Vector2(rectTooltipHouse.X + 10, rectTooltipHouse.Y), Color.AntiqueWhite);
                }        
            }

            // Exactly one branch of this chain runs per frame, chosen by clickedObject from 1 to
            // 22. Any other value, including 0, draws no context panel, but the rest of the HUD is
            // still drawn. Every branch draws imgPanelLeftImg first.
            if (clickedObject == 1)  // Cow Panel
            {
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);           
                // Before defense this panel shows only the left image. The three unit buttons
                // appear once defenseStarted is set.
                if (defenseStarted)
                {
                    spriteBatch.Draw(imgPanelCenterUnit1, rectPanelCenterUnit1, Color.White);
                    spriteBatch.Draw(imgPanelCenterUnit2, rectPanelCenterUnit2, Color.White);
                    spriteBatch.Draw(imgPanelCenterUnit3, rectPanelCenterUnit3, Color.White);
                }
            }
            else if (clickedObject == 2) // Kid Panel
            {           
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);  
                if (defenseStarted)
                {
                    // During defense the kid panel shows the boy, girl and wife buttons. Their
                    // tooltips and overlays are drawn after them, so they sit on top.
                    spriteBatch.Draw(boy.imgBoy, boy.rectBoy, Color.White);
                    spriteBatch.Draw(imgGirl, rectGirl, Color.White);
                    spriteBatch.Draw(imgWife, rectWife, Color.White);
                    if (tooltipWife == 1)
                    {
                        spriteBatch.Draw(imgTooltip, rectTooltipWife, Color.White);
                        spriteBatch.DrawString(panelFont, "Damage all enemy units on map.", new Vector2(rectTooltipWife.X + 15, rectTooltipWife.Y + 3), Color.AntiqueWhite);
                    }
                    if (tooltipGirl == 1)
                    {
                        // State 1 grows the shared tooltip rectangle to 80 pixels and moves it 90
                        // pixels above the girl button to fit the two-line text. For example,
                        // rectGirl.Y 600 gives a box spanning 510 to 590. These writes persist in
                        // the field.
                        rectTooltipGirl.Height = 80;
                        rectTooltipGirl.Y = rectGirl.Y-90;
                        spriteBatch.Draw(imgTooltip, rectTooltipGirl, Color.White);
                        spriteBatch.DrawString(panelFont, "You need at least 2\n knowledge points.", new Vector2(rectTooltipGirl.X + 12, rectTooltipGirl.Y + 3), Color.AntiqueWhite);
                    }
                    else if (tooltipGirl == 2)
                    {
                        // State 2 shrinks the box back to 40 pixels for one line. Only the height
                        // changes here, and Y keeps the value currently stored in the field.
                        rectTooltipGirl.Height = 40;
                        spriteBatch.Draw(imgTooltip, rectTooltipGirl, Color.White);
                        spriteBatch.DrawString(panelFont, "Send Lynda to spy.", new Vector2(rectTooltipGirl.X + 15, rectTooltipGirl.Y + 3), Color.AntiqueWhite);
                    }
                    // girlCycle and wifeCycle lay boy.imgBoyOver across the matching buttons. That
                    // texture serves as the overlay throughout this method.
                    if (girlCycle)
                        spriteBatch.Draw(boy.imgBoyOver, rectGirlOver, Color.White);
                    if (wifeCycle)
                        spriteBatch.Draw(boy.imgBoyOver, rectWifeOver, Color.White);

                }
                // The boy button is covered whenever buttonClickEnable is false. This check is
                // outside the defenseStarted block, so the overlay can appear before defense
                // starts, even though the button itself is drawn only during defense.
                if(!boy.buttonClickEnable)
                    spriteBatch.Draw(boy.imgBoyOver, boy.rectBoyOver, Color.White);
                // While boy.isButtonClicked is set, the destination marker also shows here, in
                // screen order after the panel overlays.
                if (boy.isButtonClicked)
                    spriteBatch.Draw(boy.imgBalloonDestination, boy.rectBalloonDestination, Color.White);
            }
            else if (clickedObject == 3) // Farmer Panel 1
            {            
                // The farmer panel draws four buttons from field1's own textures and rectangles.
                // Which textures are current, normal or gray, is decided outside this method.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.Draw(field1.imgAlfalfa, field1.rectAlfalfa, Color.White);                
                spriteBatch.Draw(field1.imgCorn, field1.rectCorn, Color.White);                
                spriteBatch.Draw(field1.imgWheat, field1.rectWheat, Color.White);
                spriteBatch.Draw(field1.imgBucket, field1.rectBucket, Color.White);
                // Texture2D comparison is by reference. The crop buttons get the overlay while
                // field1.imgAlfalfa is any texture other than imgAlfalfaGray and the farmer's
                // state is not doesnt_work. The alfalfa texture alone decides for all three crop
                // buttons.
                if (field1.imgAlfalfa != field1.imgAlfalfaGray && farmer.farmerState != Farmer.WorkerState.doesnt_work)
                {
                    // Each new Rectangle copies the button's own X, Y, Width and Height, so the
                    // overlay lands exactly on that button.
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field1.rectAlfalfa.X, field1.rectAlfalfa.Y, field1.rectAlfalfa.Width, field1.rectAlfalfa.Height), Color.White);
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field1.rectCorn.X, field1.rectCorn.Y, field1.rectCorn.Width, field1.rectCorn.Height), Color.White);
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field1.rectWheat.X, field1.rectWheat.Y, field1.rectWheat.Width, field1.rectWheat.Height), Color.White);
                }
                // The bucket uses the same rule with its own gray texture, so it can be overlaid
                // independently of the crop buttons.
                if (field1.imgBucket != field1.imgBucketGray && farmer.farmerState != Farmer.WorkerState.doesnt_work)
                {
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field1.rectBucket.X, field1.rectBucket.Y, field1.rectBucket.Width, field1.rectBucket.Height), Color.White);
                }
                // The water flow image and its over image appear only while field1.waterFlowShow
                // is true, with the over image drawn on top.
                if (field1.waterFlowShow == true)
                {
                    spriteBatch.Draw(field1.imgWaterFlow, field1.rectWaterFlow, Color.White);
                    spriteBatch.Draw(field1.imgWaterFlowOver, field1.rectWaterFlowOver, Color.White);
                }
            }
            else if (clickedObject == 4) // Farmer Panel 2
            {      
                // Same layout and rules as the field1 panel, but with field2's textures and
                // rectangles. The working test still reads the one farmer object.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);              
                spriteBatch.Draw(field2.imgAlfalfa, field2.rectAlfalfa, Color.White);
                spriteBatch.Draw(field2.imgCorn, field2.rectCorn, Color.White);
                spriteBatch.Draw(field2.imgWheat, field2.rectWheat, Color.White);
                spriteBatch.Draw(field2.imgBucket, field2.rectBucket, Color.White);
                if (field2.imgAlfalfa != field2.imgAlfalfaGray && farmer.farmerState != Farmer.WorkerState.doesnt_work)
                {
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field2.rectAlfalfa.X, field2.rectAlfalfa.Y, field2.rectAlfalfa.Width, field2.rectAlfalfa.Height), Color.White);
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field2.rectCorn.X, field2.rectCorn.Y, field2.rectCorn.Width, field2.rectCorn.Height), Color.White);
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field2.rectWheat.X, field2.rectWheat.Y, field2.rectWheat.Width, field2.rectWheat.Height), Color.White);
                }
                if (field2.imgBucket != field2.imgBucketGray && farmer.farmerState != Farmer.WorkerState.doesnt_work)
                {
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field2.rectBucket.X, field2.rectBucket.Y, field2.rectBucket.Width, field2.rectBucket.Height), Color.White);
                }
                if (field2.waterFlowShow == true)
                {
                    spriteBatch.Draw(field2.imgWaterFlow, field2.rectWaterFlow, Color.White);
                    spriteBatch.Draw(field2.imgWaterFlowOver, field2.rectWaterFlowOver, Color.White);
                }
            }
            else if (clickedObject == 5) // Farmer Panel 3
            {         
                // Field3 version of the same panel, with identical gray-texture and farmer-state
                // rules.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);               
                spriteBatch.Draw(field3.imgAlfalfa, field3.rectAlfalfa, Color.White);
                spriteBatch.Draw(field3.imgCorn, field3.rectCorn, Color.White);
                spriteBatch.Draw(field3.imgWheat, field3.rectWheat, Color.White);
                spriteBatch.Draw(field3.imgBucket, field3.rectBucket, Color.White);
                if (field3.imgAlfalfa != field3.imgAlfalfaGray && farmer.farmerState != Farmer.WorkerState.doesnt_work)
                {
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field3.rectAlfalfa.X, field3.rectAlfalfa.Y, field3.rectAlfalfa.Width, field3.rectAlfalfa.Height), Color.White);
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field3.rectCorn.X, field3.rectCorn.Y, field3.rectCorn.Width, field3.rectCorn.Height), Color.White);
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field3.rectWheat.X, field3.rectWheat.Y, field3.rectWheat.Width, field3.rectWheat.Height), Color.White);
                }
                if (field3.imgBucket != field3.imgBucketGray && farmer.farmerState != Farmer.WorkerState.doesnt_work)
                {
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field3.rectBucket.X, field3.rectBucket.Y, field3.rectBucket.Width, field3.rectBucket.Height), Color.White);
                }
                if (field3.waterFlowShow == true)
                {
                    spriteBatch.Draw(field3.imgWaterFlow, field3.rectWaterFlow, Color.White);
                    spriteBatch.Draw(field3.imgWaterFlowOver, field3.rectWaterFlowOver, Color.White);
                }
            }
            else if (clickedObject == 6) // Farmer Panel 4
            {       
                // Field4 version of the same panel, with identical gray-texture and farmer-state
                // rules.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);                
                spriteBatch.Draw(field4.imgAlfalfa, field4.rectAlfalfa, Color.White);
                spriteBatch.Draw(field4.imgCorn, field4.rectCorn, Color.White);
                spriteBatch.Draw(field4.imgWheat, field4.rectWheat, Color.White);
                spriteBatch.Draw(field4.imgBucket, field4.rectBucket, Color.White);
                if (field4.imgAlfalfa != field4.imgAlfalfaGray && farmer.farmerState != Farmer.WorkerState.doesnt_work)
                {
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field4.rectAlfalfa.X, field4.rectAlfalfa.Y, field4.rectAlfalfa.Width, field4.rectAlfalfa.Height), Color.White);
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field4.rectCorn.X, field4.rectCorn.Y, field4.rectCorn.Width, field4.rectCorn.Height), Color.White);
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field4.rectWheat.X, field4.rectWheat.Y, field4.rectWheat.Width, field4.rectWheat.Height), Color.White);
                }
                if (field4.imgBucket != field4.imgBucketGray && farmer.farmerState != Farmer.WorkerState.doesnt_work)
                {
                    spriteBatch.Draw(boy.imgBoyOver, new Rectangle(field4.rectBucket.X, field4.rectBucket.Y, field4.rectBucket.Width, field4.rectBucket.Height), Color.White);
                }
                if (field4.waterFlowShow == true)
                {
                    spriteBatch.Draw(field4.imgWaterFlow, field4.rectWaterFlow, Color.White);
                    spriteBatch.Draw(field4.imgWaterFlowOver, field4.rectWaterFlowOver, Color.White);
                }
            }
            else if (clickedObject == 7) // Cow Panel 1
            {                  
                // The shared selection rectangle is resized to this texture's pixel size every
                // frame, and its X and Y are left unchanged. Branches 8 and 9 do the same with
                // their own selected textures, so the rectangle always matches the current unit.
                rectPanelCenterUnitSelected.Width = imgPanelCenterUnitSelected1.Width;
                rectPanelCenterUnitSelected.Height = imgPanelCenterUnitSelected1.Height;

                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);  
                spriteBatch.Draw(imgPanelCenterUnit1, rectPanelCenterUnit1, Color.White);      
                spriteBatch.Draw(imgPanelCenterUnit2, rectPanelCenterUnit2, Color.White);
                spriteBatch.Draw(imgPanelCenterUnit3, rectPanelCenterUnit3, Color.White);
                // The selected image goes after the three unit buttons, so it overlays them where
                // they meet.
                spriteBatch.Draw(imgPanelCenterUnitSelected1, rectPanelCenterUnitSelected, Color.White);
                // A value of -1 means no cell is marked. Any other value indexes rectCells
                // directly, so it must be a valid index or the lookup throws.
                if (cellTransparentCow != -1)
                {
                    spriteBatch.Draw(imgPanelCenterUnitSelectedOpacity1, rectCells[cellTransparentCow], Color.White);
                }
            }
            else if (clickedObject == 8) // Chicken Panel 1
            {      
                // Chicken version: the rectangle takes the size of the second selected texture,
                // and cellTransparentChicken follows the same -1 rule.
                rectPanelCenterUnitSelected.Width = imgPanelCenterUnitSelected2.Width;
                rectPanelCenterUnitSelected.Height = imgPanelCenterUnitSelected2.Height;
                    
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.Draw(imgPanelCenterUnit1, rectPanelCenterUnit1, Color.White);
                spriteBatch.Draw(imgPanelCenterUnit2, rectPanelCenterUnit2, Color.White);
                spriteBatch.Draw(imgPanelCenterUnit3, rectPanelCenterUnit3, Color.White);
                spriteBatch.Draw(imgPanelCenterUnitSelected2, rectPanelCenterUnitSelected, Color.White);
                if (cellTransparentChicken != -1)
                {
                    spriteBatch.Draw(imgPanelCenterUnitSelectedOpacity2, rectCells[cellTransparentChicken], Color.White);
                }
            }
            else if (clickedObject == 9) // Pig Panel 1
            {               
                // Pig version: the rectangle takes the size of the third selected texture, and
                // cellTransparentPig follows the same -1 rule.
                rectPanelCenterUnitSelected.Width = imgPanelCenterUnitSelected3.Width;
                rectPanelCenterUnitSelected.Height = imgPanelCenterUnitSelected3.Height;

                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);    
                spriteBatch.Draw(imgPanelCenterUnit1, rectPanelCenterUnit1, Color.White);        
                spriteBatch.Draw(imgPanelCenterUnit2, rectPanelCenterUnit2, Color.White);
                spriteBatch.Draw(imgPanelCenterUnit3, rectPanelCenterUnit3, Color.White);
                spriteBatch.Draw(imgPanelCenterUnitSelected3, rectPanelCenterUnitSelected, Color.White);
                if (cellTransparentPig != -1)
                {
                    spriteBatch.Draw(imgPanelCenterUnitSelectedOpacity3, rectCells[cellTransparentPig], Color.White);
                }
            }
            else if (clickedObject == 10) // Action Panel Cow
            {
                // Stats form a 2-by-2 grid relative to the bottom panel. Columns are at +240 and
                // +445, and rows at +40 and +75. With the panel at (100, 500), Health lands at
                // (340, 540) and Speed at (545, 575). Values come from w1 and are concatenated as
                // text.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Health: " + w1.Health, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Armor: " + w1.Armor, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Damage: " + w1.Damage, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Speed: " + w1.Speed, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                
                // The four stat icons use their own fixed rectangles. Every stat branch draws them
                // the same way.
                spriteBatch.Draw(imgHealth, rectHealth, Color.White);
                spriteBatch.Draw(imgArmor, rectArmor, Color.White);
                spriteBatch.Draw(imgDamage, rectDamage, Color.White);
                spriteBatch.Draw(imgSpeed, rectSpeed, Color.White);
            }
            else if (clickedObject == 11) // Action Panel Dispelled Cow
            {
                // Branches 11, 12 and 13 repeat the stat grid. They add a dismiss button, an
                // upgrade button and an upgrade tooltip, each gated by its own flag.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Health: " + c1.Health, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Armor: " + c1.Armor, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Damage: " + c1.Damage, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Speed: " + c1.Speed, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                                
                spriteBatch.Draw(imgHealth, rectHealth, Color.White);
                spriteBatch.Draw(imgArmor, rectArmor, Color.White);
                spriteBatch.Draw(imgDamage, rectDamage, Color.White);
                spriteBatch.Draw(imgSpeed, rectSpeed, Color.White);

                // The dismiss button is drawn before its tooltip, so the tooltip covers it when
                // both overlap.
                spriteBatch.Draw(imgDismiss, rectDismiss, Color.White);

                if (tooltipDismiss == 1)
                {
                    spriteBatch.Draw(imgTooltip, rectTooltipDismiss, Color.White);
                    spriteBatch.DrawString(panelFont, "Click to dismiss unit.", new Vector2(rectTooltipDismiss.X + 12, rectTooltipDismiss.Y + 3), Color.White);
                }
                // The upgrade button shows only while c1.upgraded is false. The tooltip below does
                // not check that flag.
                if (!c1.upgraded)
                {
                    spriteBatch.Draw(c1.imgUpgrade, c1.rectUpgrade, Color.White);
                }
                //Tooltips
                if (tooltipUpgrade == 1)
                {
                    // tooltipUpgrade uses a different value per branch: 1 here, 2 for chickens, 3
                    // for pigs. A value meant for one panel has no effect in the others.
                    spriteBatch.Draw(imgUnitTooltip, rectUpgradeTooltip, Color.White);
                    // The three costs are read from cow's upgraded fields, not from c1. The top
                    // row uses x offsets 115, 207 and 300, the same ones the unit cost tooltip
                    // uses.
                    spriteBatch.DrawString(panelFont, cow.upgradedAlfalfa.ToString(), new Vector2(rectUpgradeTooltip.X + 115, rectUpgradeTooltip.Y + 8), Color.AntiqueWhite);
                    spriteBatch.DrawString(panelFont, cow.upgradedCorn.ToString(), new Vector2(rectUpgradeTooltip.X + 207, rectUpgradeTooltip.Y + 8), Color.AntiqueWhite);
                    spriteBatch.DrawString(panelFont, cow.upgradedWheat.ToString(), new Vector2(rectUpgradeTooltip.X + 300, rectUpgradeTooltip.Y + 8), Color.AntiqueWhite);
                    // The four green labels are fixed strings, not computed from any stat. They
                    // sit in the bottom row at x offsets 70, 165, 260 and 355.
                    spriteBatch.DrawString(panelFont, "+2%", new Vector2(rectUpgradeTooltip.X + 70, rectUpgradeTooltip.Y + 57), Color.LimeGreen);
                    spriteBatch.DrawString(panelFont, "+5%", new Vector2(rectUpgradeTooltip.X + 165, rectUpgradeTooltip.Y + 57), Color.LimeGreen);
                    spriteBatch.DrawString(panelFont, "+8%", new Vector2(rectUpgradeTooltip.X + 260, rectUpgradeTooltip.Y + 57), Color.LimeGreen);
                    spriteBatch.DrawString(panelFont, "+5%", new Vector2(rectUpgradeTooltip.X + 355, rectUpgradeTooltip.Y + 57), Color.LimeGreen);
                }
            }
            else if (clickedObject == 12) // Action Panel Dispelled Chicken
            {
                // Chicken version of the grid, reading ch1. Its upgrade tooltip reads the chicken
                // field's upgraded costs and shows its own fixed percentages.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Health: " + ch1.Health, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Armor: " + ch1.Armor, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Damage: " + ch1.Damage, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Speed: " + ch1.Speed, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                
                spriteBatch.Draw(imgHealth, rectHealth, Color.White);
                spriteBatch.Draw(imgArmor, rectArmor, Color.White);
                spriteBatch.Draw(imgDamage, rectDamage, Color.White);
                spriteBatch.Draw(imgSpeed, rectSpeed, Color.White);

                spriteBatch.Draw(imgDismiss, rectDismiss, Color.White);

                if (tooltipDismiss == 1)
                {
                    spriteBatch.Draw(imgTooltip, rectTooltipDismiss, Color.White);
                    spriteBatch.DrawString(panelFont, "Click to dismiss unit.", new Vector2(rectTooltipDismiss.X + 12, rectTooltipDismiss.Y + 3), Color.White);
                }
                if (!ch1.upgraded)
                {
                    spriteBatch.Draw(ch1.imgUpgrade, ch1.rectUpgrade, Color.White);
                }

                //Tooltips
                if (tooltipUpgrade == 2)
                {
                    spriteBatch.Draw(imgUnitTooltip, rectUpgradeTooltip, Color.White);
                    spriteBatch.DrawString(panelFont, chicken.upgradedAlfalfa.ToString(), new Vector2(rectUpgradeTooltip.X + 115, rectUpgradeTooltip.Y + 8), Color.AntiqueWhite);
                    spriteBatch.DrawString(panelFont, chicken.upgradedCorn.ToString(), new Vector2(rectUpgradeTooltip.X + 207, rectUpgradeTooltip.Y + 8), Color.AntiqueWhite);
                    spriteBatch.DrawString(panelFont, chicken.upgradedWheat.ToString(), new Vector2(rectUpgradeTooltip.X + 300, rectUpgradeTooltip.Y + 8), Color.AntiqueWhite);
                    spriteBatch.DrawString(panelFont, "+20%", new Vector2(rectUpgradeTooltip.X + 70, rectUpgradeTooltip.Y + 57), Color.LimeGreen);
                    spriteBatch.DrawString(panelFont, "+50%", new Vector2(rectUpgradeTooltip.X + 165, rectUpgradeTooltip.Y + 57), Color.LimeGreen);
                    spriteBatch.DrawString(panelFont, "+80%", new Vector2(rectUpgradeTooltip.X + 260, rectUpgradeTooltip.Y + 57), Color.LimeGreen);
                    spriteBatch.DrawString(panelFont, "+7%", new Vector2(rectUpgradeTooltip.X + 355, rectUpgradeTooltip.Y + 57), Color.LimeGreen);

                }
            }
            else if (clickedObject == 13) // Action Panel Dispelled Pig
            {
                // Pig version of the grid, reading p1. It also has a mud button whose overlay and
                // marker are drawn after the tooltips.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Health: " + p1.Health, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Armor: " + p1.Armor, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Damage: " + p1.Damage, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Speed: " + p1.Speed, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 75), Color.AntiqueWhite);

                spriteBatch.Draw(imgHealth, rectHealth, Color.White);
                spriteBatch.Draw(imgArmor, rectArmor, Color.White);
                spriteBatch.Draw(imgDamage, rectDamage, Color.White);
                spriteBatch.Draw(imgSpeed, rectSpeed, Color.White);
                 
                spriteBatch.Draw(imgDismiss, rectDismiss, Color.White);

                // The mud tooltip needs tooltipMud set to 1 and the mud button not yet clicked.
                // Once p1.isButtonClicked is true, it stays hidden.
                if (tooltipMud == 1 && p1.isButtonClicked == false)
                {
                    spriteBatch.Draw(imgTooltip, rectTooltipMud, Color.White);
                    spriteBatch.DrawString(panelFont, "Click to put mud.", new Vector2(rectTooltipMud.X + 12, rectTooltipMud.Y + 3), Color.White);
                }
                if (tooltipDismiss == 1)
                {
                    spriteBatch.Draw(imgTooltip, rectTooltipDismiss, Color.White);
                    spriteBatch.DrawString(panelFont, "Click to dismiss unit.", new Vector2(rectTooltipDismiss.X + 12, rectTooltipDismiss.Y + 3), Color.White);
                }

                if (!p1.upgraded)
                {
                    spriteBatch.Draw(p1.imgUpgrade, p1.rectUpgrade, Color.White);
                }
                //Tooltips
                if (tooltipUpgrade == 3)
                {
                    spriteBatch.Draw(imgUnitTooltip, rectUpgradeTooltip, Color.White);
                    spriteBatch.DrawString(panelFont, pig.upgradedAlfalfa.ToString(), new Vector2(rectUpgradeTooltip.X + 115, rectUpgradeTooltip.Y + 8), Color.AntiqueWhite);
                    spriteBatch.DrawString(panelFont, pig.upgradedCorn.ToString(), new Vector2(rectUpgradeTooltip.X + 207, rectUpgradeTooltip.Y + 8), Color.AntiqueWhite);
                    spriteBatch.DrawString(panelFont, pig.upgradedWheat.ToString(), new Vector2(rectUpgradeTooltip.X + 300, rectUpgradeTooltip.Y + 8), Color.AntiqueWhite);
                    spriteBatch.DrawString(panelFont, "+30%", new Vector2(rectUpgradeTooltip.X + 70, rectUpgradeTooltip.Y + 57), Color.LimeGreen);
                    spriteBatch.DrawString(panelFont, "+60%", new Vector2(rectUpgradeTooltip.X + 165, rectUpgradeTooltip.Y + 57), Color.LimeGreen);
                    spriteBatch.DrawString(panelFont, "+90%", new Vector2(rectUpgradeTooltip.X + 260, rectUpgradeTooltip.Y + 57), Color.LimeGreen);
                    spriteBatch.DrawString(panelFont, "+8%", new Vector2(rectUpgradeTooltip.X + 355, rectUpgradeTooltip.Y + 57), Color.LimeGreen);

                }
                // Button mud
                spriteBatch.Draw(p1.imgButtonMud, p1.rectButtonMud, Color.White);
                // The mud button is always drawn in this panel. mudCycle lays the over image on
                // it, and a click shows the mud marker at p1.rectMud.
                if (p1.mudCycle == true)
                    spriteBatch.Draw(p1.imgButtonMudOver, p1.rectButtonMudOver, Color.White);
                if (p1.isButtonClicked == true)
                    spriteBatch.Draw(p1.imgMud, p1.rectMud, Color.White);
            }
            else if (clickedObject == 14) // Action Panel Regular Cow
            {
                // Branches 14, 15 and 16 repeat the branch 10 stat grid, reading h1, s1 and d1.
                // They have no dismiss or upgrade controls.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Health: " + h1.Health, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Armor: " + h1.Armor, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Damage: " + h1.Damage, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Speed: " + h1.Speed, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 75), Color.AntiqueWhite);

                spriteBatch.Draw(imgHealth, rectHealth, Color.White);
                spriteBatch.Draw(imgArmor, rectArmor, Color.White);
                spriteBatch.Draw(imgDamage, rectDamage, Color.White);
                spriteBatch.Draw(imgSpeed, rectSpeed, Color.White);
            }
            else if (clickedObject == 15) // Action Panel Enhanced Cow
            {
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Health: " + s1.Health, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Armor: " + s1.Armor, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Damage: " + s1.Damage, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Speed: " + s1.Speed, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 75), Color.AntiqueWhite);

                spriteBatch.Draw(imgHealth, rectHealth, Color.White);
                spriteBatch.Draw(imgArmor, rectArmor, Color.White);
                spriteBatch.Draw(imgDamage, rectDamage, Color.White);
                spriteBatch.Draw(imgSpeed, rectSpeed, Color.White);
            }
            else if (clickedObject == 16) // Action Panel Veteran Cow
            {
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Health: " + d1.Health, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Armor: " + d1.Armor, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Damage: " + d1.Damage, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Speed: " + d1.Speed, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 75), Color.AntiqueWhite);

                spriteBatch.Draw(imgHealth, rectHealth, Color.White);
                spriteBatch.Draw(imgArmor, rectArmor, Color.White);
                spriteBatch.Draw(imgDamage, rectDamage, Color.White);
                spriteBatch.Draw(imgSpeed, rectSpeed, Color.White);
            }
            else if (clickedObject == 17) // Helper Panel Kevin
            {            
                // Branches 17, 18 and 22 show only a fixed greeting line, 35 pixels below
                // rectPanelCenterInfo's top edge, with no buttons.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Hi, I'm Kevin, help me save the world.", new Vector2(rectPanelCenterInfo.X, rectPanelCenterInfo.Y + 35), Color.AntiqueWhite);
            }
            else if (clickedObject == 18) // Helper Panel Justin
            {               
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Hi, I'm Justin.", new Vector2 (rectPanelCenterInfo.X, rectPanelCenterInfo.Y+35), Color.AntiqueWhite);
            }
            else if (clickedObject == 19) // Structure Panel Windmill
            {               
                // The windmill panel has one mill button. Its tooltip and the millCycle overlay
                // are drawn after it, so both sit on top.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.Draw(imgWindmillMill, rectWindmillMill, Color.White);
                //Tooltips
                if (tooltipWindmillMill == 1)
                {
                    // The message is fixed text. Whether the tooltip shows is decided by
                    // tooltipWindmillMill, not by any wheat check here.
                    spriteBatch.Draw(imgTooltip, rectTooltipWindmill, Color.White);
                    spriteBatch.DrawString(panelFont, "You need at least 10 Wheat!", new Vector2(rectTooltipWindmill.X + 8, rectTooltipWindmill.Y + 3), Color.White);
                }
                if (millCycle)
                    spriteBatch.Draw(boy.imgBoyOver, rectMillOver, Color.White);
            }
            else if (clickedObject == 20) // Boss Panel Gorgon
            {             
                // The boss panel reuses the stat grid and icons, reading boss.Health, Armor,
                // Damage and Speed.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Health: " + boss.Health, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Armor: " + boss.Armor, new Vector2(rectBottomPanel.X + 240, rectBottomPanel.Y + 75), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Damage: " + boss.Damage, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 40), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, "Speed: " + boss.Speed, new Vector2(rectBottomPanel.X + 445, rectBottomPanel.Y + 75), Color.AntiqueWhite);

                spriteBatch.Draw(imgHealth, rectHealth, Color.White);
                spriteBatch.Draw(imgArmor, rectArmor, Color.White);
                spriteBatch.Draw(imgDamage, rectDamage, Color.White);
                spriteBatch.Draw(imgSpeed, rectSpeed, Color.White);
            }
            else if (clickedObject == 21) // Tower Panel
            {             
                // The tower panel draws four buttons. Their wood tooltips are drawn after the
                // chain and keyed by tooltipTower 1 to 4.
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.Draw(imgPanelCenterTower1, rectPanelCenterTower1, Color.White);                    
                spriteBatch.Draw(imgPanelCenterTower2, rectPanelCenterTower2, Color.White);
                spriteBatch.Draw(imgPanelCenterTower3, rectPanelCenterTower3, Color.White);
                spriteBatch.Draw(imgPanelCenterTower4, rectPanelCenterTower4, Color.White);
            }
            else if (clickedObject == 22) // Helper Panel Nancy
            {              
                spriteBatch.Draw(imgPanelLeftImg, rectPanelLeftImg, Color.White);
                spriteBatch.DrawString(panelFont, "Hi, I'm Nancy, help me save the world.", new Vector2(rectPanelCenterInfo.X, rectPanelCenterInfo.Y + 35), Color.AntiqueWhite);
            }
            // Resource counters come after every panel branch, so no panel covers them. Each
            // string starts with a space and sits at a fixed x offset along rectTopPanel, for
            // example Corn at X + 199.
            spriteBatch.DrawString(panelFont, " Alfalfa:" + Alfalfa, new Vector2(rectTopPanel.X + 42, rectTopPanel.Y + 1), Color.Yellow);
            spriteBatch.DrawString(panelFont, " Corn:" + Corn, new Vector2(rectTopPanel.X + 199, rectTopPanel.Y + 1), Color.Yellow);
            spriteBatch.DrawString(panelFont, " Wheat:" + Wheat, new Vector2(rectTopPanel.X + 339, rectTopPanel.Y + 1), Color.Yellow);
            spriteBatch.DrawString(panelFont, " Sacks:" + sacks, new Vector2(rectTopPanel.X + 493, rectTopPanel.Y + 1), Color.Yellow);
            // Wood is placed far right, at X + 845, with the same 1-pixel top inset as the other
            // counters.
            spriteBatch.DrawString(panelFont, " Wood:" + wood, new Vector2(rectTopPanel.X + 845, rectTopPanel.Y + 1), Color.Yellow);
           
            
            // Farmer Status

            if (farmer.farmerState == Farmer.WorkerState.doesnt_work)
            {
                // The avatar appears only while the farmer's state is doesnt_work. In any other
                // state it is not drawn.
                spriteBatch.Draw(imgFarmerAvatar, rectFarmerAvatar, Color.White);
            }
            else
            {
                // The working message appears only when the farmer is busy and a field panel, 3 to
                // 6, is open.
                if (clickedObject == 3 || clickedObject == 4 || clickedObject == 5 || clickedObject == 6)
                {
                    spriteBatch.Draw(imgTooltip, rectTooltipFarmerIsWorking, Color.White);
                    spriteBatch.DrawString(panelFont, "Farmer is working...", new Vector2(rectTooltipFarmerIsWorking.X + 25, rectTooltipFarmerIsWorking.Y + 3), Color.White);
                }
            }

            // Unit Costs Tooltips

            if (clickedObject == 7 || clickedObject == 8 || clickedObject == 9)
                tooltipUnit = 0;
            // Just before this, tooltipUnit is forced to 0 whenever panel 7, 8 or 9 is open, and
            // the field keeps that 0 after the frame. The cost tooltips need clickedObject 1 and
            // tooltipUnit 1, 2 or 3. The else-if chain shows at most one, each in its own
            // rectangle.
            if (tooltipUnit == 1 && clickedObject == 1)
            {
                spriteBatch.Draw(imgUnitTooltip, rectUnitTooltip, Color.White);
                // The top row shows the three crop costs read from Cow. The bottom row shows
                // Health, Damage, Speed and Armor read from the cow field, at the same x offsets
                // as the upgrade tooltip.
                spriteBatch.DrawString(panelFont, Cow.alfalfa.ToString(), new Vector2(rectUnitTooltip.X + 115, rectUnitTooltip.Y + 8), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, Cow.corn.ToString(), new Vector2(rectUnitTooltip.X + 207, rectUnitTooltip.Y + 8), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, Cow.wheat.ToString(), new Vector2(rectUnitTooltip.X + 300, rectUnitTooltip.Y + 8), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, cow.Health.ToString(), new Vector2(rectUnitTooltip.X + 70, rectUnitTooltip.Y + 57), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, cow.Damage.ToString(), new Vector2(rectUnitTooltip.X + 165, rectUnitTooltip.Y + 57), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, cow.Speed + "", new Vector2(rectUnitTooltip.X + 260, rectUnitTooltip.Y + 57), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, cow.Armor.ToString(), new Vector2(rectUnitTooltip.X + 355, rectUnitTooltip.Y + 57), Color.AntiqueWhite);
            }
            else if (tooltipUnit == 2 && clickedObject == 1)
            {
                // Same layout for chickens: costs come from Chicken, stats from the chicken field,
                // placed in rectUnitTooltip2.
                spriteBatch.Draw(imgUnitTooltip, rectUnitTooltip2, Color.White);
                spriteBatch.DrawString(panelFont, Chicken.alfalfa.ToString(), new Vector2(rectUnitTooltip2.X + 115, rectUnitTooltip2.Y + 8), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, Chicken.corn.ToString(), new Vector2(rectUnitTooltip2.X + 207, rectUnitTooltip2.Y + 8), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, Chicken.wheat.ToString(), new Vector2(rectUnitTooltip2.X + 300, rectUnitTooltip2.Y + 8), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, chicken.Health.ToString(), new Vector2(rectUnitTooltip2.X + 70, rectUnitTooltip2.Y + 57), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, chicken.Damage.ToString(), new Vector2(rectUnitTooltip2.X + 165, rectUnitTooltip2.Y + 57), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, chicken.Speed + "", new Vector2(rectUnitTooltip2.X + 260, rectUnitTooltip2.Y + 57), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, chicken.Armor.ToString(), new Vector2(rectUnitTooltip2.X + 355, rectUnitTooltip2.Y + 57), Color.AntiqueWhite);
            }
            else if (tooltipUnit == 3 && clickedObject == 1)
            {
                // Same layout for pigs: costs come from Pig, stats from the pig field, placed in
                // rectUnitTooltip3.
                spriteBatch.Draw(imgUnitTooltip, rectUnitTooltip3, Color.White);
                spriteBatch.DrawString(panelFont, Pig.alfalfa.ToString(), new Vector2(rectUnitTooltip3.X + 115, rectUnitTooltip3.Y + 8), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, Pig.corn.ToString(), new Vector2(rectUnitTooltip3.X + 207, rectUnitTooltip3.Y + 8), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, Pig.wheat.ToString(), new Vector2(rectUnitTooltip3.X + 300, rectUnitTooltip3.Y + 8), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, pig.Health.ToString(), new Vector2(rectUnitTooltip3.X + 70, rectUnitTooltip3.Y + 57), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, pig.Damage.ToString(), new Vector2(rectUnitTooltip3.X + 165, rectUnitTooltip3.Y + 57), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, pig.Speed + "", new Vector2(rectUnitTooltip3.X + 260, rectUnitTooltip3.Y + 57), Color.AntiqueWhite);
                spriteBatch.DrawString(panelFont, pig.Armor.ToString(), new Vector2(rectUnitTooltip3.X + 355, rectUnitTooltip3.Y + 57), Color.AntiqueWhite);
            }
            // Tower tooltips reuse rectTooltipFarmerIsWorking. The working message needs panels 3
            // to 6 while these need panel 21, so the two never draw together. Values 1 and 3 show
            // the same text.
            if (tooltipTower == 1 && clickedObject == 21)
            {
                spriteBatch.Draw(imgTooltip, rectTooltipFarmerIsWorking, Color.White);
                spriteBatch.DrawString(panelFont, "Require 15 wood.", new Vector2(rectTooltipFarmerIsWorking.X +  25, rectTooltipFarmerIsWorking.Y + 3), Color.White);
            }
            if (tooltipTower == 2 && clickedObject == 21)
            {
                spriteBatch.Draw(imgTooltip, rectTooltipFarmerIsWorking, Color.White);
                spriteBatch.DrawString(panelFont, "Require 20 wood.", new Vector2(rectTooltipFarmerIsWorking.X + 25, rectTooltipFarmerIsWorking.Y + 3), Color.White);
            }
            if (tooltipTower == 3 && clickedObject == 21)
            {
                spriteBatch.Draw(imgTooltip, rectTooltipFarmerIsWorking, Color.White);
                spriteBatch.DrawString(panelFont, "Require 15 wood.", new Vector2(rectTooltipFarmerIsWorking.X + 25, rectTooltipFarmerIsWorking.Y + 3), Color.White);
            }
            if (tooltipTower == 4 && clickedObject == 21)
            {
                spriteBatch.Draw(imgTooltip, rectTooltipFarmerIsWorking, Color.White);
                spriteBatch.DrawString(panelFont, "Require 10 wood.", new Vector2(rectTooltipFarmerIsWorking.X + 25, rectTooltipFarmerIsWorking.Y + 3), Color.White);
            }

            // The book popup is drawn last in the batch, so it sits above the HUD, panels and
            // tooltips.
            spriteBatch.Draw(imgLeftPopUp, rectLeftPopUp, Color.White);
            spriteBatch.Draw(imgLeftPopUpCommands, rectLeftPopUpCommands, Color.White);
            
            spriteBatch.Draw(imgBook, rectBook, Color.White);
            // The counter is 1-based: messagePosition 2 with five messages shows "3/5". Its x is
            // the previous arrow's right edge plus 10.
            spriteBatch.DrawString(panelFont, (messagePosition+1) + "/" + messages.Count, new Vector2(rectLeftPopUpPrevious.X - 5 + rectLeftPopUpPrevious.Width + 15, rectLeftPopUpPrevious.Y + 2), Color.White);
            // messages is indexed directly. It must hold at least one texture, and messagePosition
            // must stay between 0 and messages.Count - 1, or this throws.
            spriteBatch.Draw(messages[messagePosition], rectLeftPopUpContent, Color.White);
            
            // The book animation is drawn over the current message texture.
            leftPopUpBookAnimation.Draw(spriteBatch);
            
            // Arrows switches
            if (messagePosition == 0)
            {
                // Arrow choice follows position. Index 0 shows only next, the last index shows
                // only previous, and any index in between shows both. The branches are tested in
                // that order.
                spriteBatch.Draw(imgLeftPopUpNext, rectLeftPopUpNext, Color.White);
            }
            else if (messagePosition == messages.Count - 1)
            {
                spriteBatch.Draw(imgLeftPopUpPrevious, rectLeftPopUpPrevious, Color.White);
            }
            else
            {
                // In the middle case both arrows are drawn, previous first, then next.
                spriteBatch.Draw(imgLeftPopUpPrevious, rectLeftPopUpPrevious, Color.White);
                spriteBatch.Draw(imgLeftPopUpNext, rectLeftPopUpNext, Color.White);
            }
            
            // End submits the whole deferred queue in call order. Nothing may be drawn with this
            // batch after this call unless Begin is called again.
            spriteBatch.End();

            // The fade runs after End and outside the camera transform. It applies while the
            // screen is transitioning or while pauseAlpha is above zero.
            if (TransitionPosition > 0 || pauseAlpha > 0)
            {
                // Lerp moves from 1 - TransitionAlpha toward 1 by pauseAlpha / 2. With
                // TransitionAlpha 1 and pauseAlpha 1 the result is 0.5. With TransitionAlpha 0.25
                // and pauseAlpha 0 it is 0.75.
                float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);

                // FadeBackBufferToBlack darkens the finished frame by alpha, layering black over
                // everything drawn above.
                ScreenManager.FadeBackBufferToBlack(alpha);
            }
        }

        #endregion
    }
}
