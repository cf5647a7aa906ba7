/*
 * Drives the recording-studio menu, which has two choices: record (index 0) and listen (index 1),
 * each linked to a popup menu. ProcessInput moves the selection. On A it hands control to the
 * listen popup, or to the record popup if a save slot is free; if none is free it opens a slots
 * window that blocks input until it closes. Update runs one-time setup on the Starting frame,
 * forwards updates to whichever popup is open, and animates the decoration: blinking lights and
 * equalizers for record, random sparkles for listen, and reel wheels that spin backwards while a
 * popup is moving. Draw never calls Begin, so the sprite batch must already be begun.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SpriteSheet;

namespace ABand
{
    public class MenuRecordStudio : Menu
    {
        //constants
        private const int NUM_EQ = 6;
        private const int NUM_LIGHTS = 9;
        private const float FADE_SPEED = 100f;

        //var
        private GameTime gameTime;
        private readonly PopUpSave popUpRecord;
        private readonly PopUpLoad popUpListen;
        private readonly ButtonObj recordButton, listenButton;
        private readonly WindowEnoughSlots windowEnoughSlots;
        /// <summary>
        /// True while the slots window is open. ProcessInput ignores all input then, and the
        /// window's ProcessInput clears the flag through its ref argument.
        /// </summary>
        private bool isWindowActive;
        /// <summary>
        /// Shows whether the record or the listen popup is open. At most one popup gets a full
        /// Update per frame, and the record popup is checked first.
        /// </summary>
        private bool isRecordActive;
        private bool isListenActive;

        //objects
        private float wheelRotation, wheelSpeed = 0.7f;
        private readonly BlinkObj onAir;
        private readonly BlinkObj[] smallLights = new BlinkObj[NUM_LIGHTS];
        private readonly AnimHelper[] equalizers = new AnimHelper[NUM_EQ];
        private readonly AnimHelper lights;

        public MenuRecordStudio(Game1 game)
            : base(game, 22)
        {
            this.popUpRecord = new PopUpSave(this.game, this);
            this.popUpListen = new PopUpLoad(this.game, this);
            this.windowEnoughSlots = new WindowEnoughSlots(game);
            this.recordButton = new ButtonObj(this.game,
                Common.MRS_RECORD_BUTTON, Common.MRS_RECORD_INK, CommonText.MRS_RECORD, Common.MRS_RECORD_BUTTON_O, 5, 6, Strings.MRS_Record);
            this.listenButton = new ButtonObj(this.game,
                Common.MRS_LISTEN_BUTTON, Common.MRS_LISTEN_INK, CommonText.MRS_LISTEN, Common.MRS_LISTEN_BUTTON_O, 7, 8, Strings.MRS_Listen);
            // Record starts highlighted, matching the initial selectedItem of 0.
            this.recordButton.SetButtonState(eButtonState.Selected);

            this.onAir = new BlinkObj(Common.MRS_ONAIR, FADE_SPEED, 255f, 120f, 11);

            // Each small light gets the base fade speed plus its own random extra, so the nine
            // lights blink out of step.
            this.smallLights[0] = new BlinkObj(Common.MRS_LIGHT_0,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300), 255f, 0f, 10);
            this.smallLights[1] = new BlinkObj(Common.MRS_LIGHT_1,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300), 255f, 0f, 10);
            this.smallLights[2] = new BlinkObj(Common.MRS_LIGHT_2,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300), 255f, 0f, 10);
            this.smallLights[3] = new BlinkObj(Common.MRS_LIGHT_3,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300), 255f, 0f, 10);
            this.smallLights[4] = new BlinkObj(Common.MRS_LIGHT_4,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300), 255f, 0f, 10);
            this.smallLights[5] = new BlinkObj(Common.MRS_LIGHT_5,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300), 255f, 0f, 10);
            this.smallLights[6] = new BlinkObj(Common.MRS_LIGHT_6,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300), 255f, 0f, 10);
            this.smallLights[7] = new BlinkObj(Common.MRS_LIGHT_7,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300), 255f, 0f, 10);
            this.smallLights[8] = new BlinkObj(Common.MRS_LIGHT_8,
                FADE_SPEED + MoreMathHelper.GetRandomInteger(300), 255f, 0f, 10);

            for (int i = 0; i < NUM_EQ; i++)
            {
                this.equalizers[i] = new AnimHelper(17, 5);
            }

            this.lights = new AnimHelper(13, 4);
        }

        public void LoadContent(SpriteBatch spriteBatchIn)
        {
            this.windowEnoughSlots.LoadContent(spriteBatchIn);

            // This order sets the indices: the record popup is item 0 and the listen popup item 1.
            // These match selectedItem values and the Right bound itemList.Count - 1.
            this.AddMenuItem(this.popUpRecord);
            this.AddMenuItem(this.popUpListen);

            // The sprite sheet is loaded before the popups below receive it; passing it earlier
            // would hand them the unset field.
            this.LoadContent(spriteBatchIn, "Content\\Textures\\HDReady\\Menu\\Record\\Record");

            this.popUpRecord.LoadContent(spriteBatchIn, spriteSheet);
            this.popUpListen.LoadContent(spriteBatchIn, spriteSheet);
        }

        public override void Update(GameTime gameTimeIn)
        {
            // Stored because Draw takes no time parameter but still drives the looping animations.
            this.gameTime = gameTimeIn;

            // The base.Update call at the end of this method turns Starting into Active, so this
            // setup runs on exactly one frame after WakeUp.
            if (this.windowState == eWindowState.Starting)
            {
				Game1.SetRichPresence((GamerPresenceMode)36);

                IAudioManagerService audioManagerService =
                    (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

                audioManagerService.SetPlaylistState(ePlaylistState.FadeOut);
                audioManagerService.StopFXLoop();
                audioManagerService.PlayFX(eFXSound.ChainSlow);

                // Each equalizer and the light strip get their own random offset so their loops do
                // not play in step.
                this.equalizers[0].InitPositionOffset(Common.MRS_EQUALIZER_0,
                    MoreMathHelper.GetRandomInteger(3) + 4);
                this.equalizers[1].InitPositionOffset(Common.MRS_EQUALIZER_1,
                    MoreMathHelper.GetRandomInteger(3) + 4);
                this.equalizers[2].InitPositionOffset(Common.MRS_EQUALIZER_2,
                    MoreMathHelper.GetRandomInteger(3) + 4);
                this.equalizers[3].InitPositionOffset(Common.MRS_EQUALIZER_3,
                    MoreMathHelper.GetRandomInteger(3) + 4);
                this.equalizers[4].InitPositionOffset(Common.MRS_EQUALIZER_4,
                    MoreMathHelper.GetRandomInteger(3) + 4);
                this.equalizers[5].InitPositionOffset(Common.MRS_EQUALIZER_5,
                    MoreMathHelper.GetRandomInteger(3) + 4);
                this.lights.InitPositionOffset(Common.MRS_LIGHTS,
                    MoreMathHelper.GetRandomInteger(3) + 4);

                this.onAir.Reset();

                for (int i = 0; i < NUM_LIGHTS; i++)
                {
                    this.smallLights[i].Reset();
                }
            }

            // Only the open popup updates fully. With none open, both popups run their idle
            // update, and the slots window, if open, handles input.
            if (this.isRecordActive)
            {
                this.popUpRecord.Update(gameTimeIn);
            }

            else if (this.isListenActive)
            {
                this.popUpListen.Update(gameTimeIn);
            }

            else
            {
                this.popUpListen.UpdatePopUpBack(gameTimeIn);
                this.popUpRecord.UpdatePopUpBack(gameTimeIn);

                if (this.isWindowActive)
                {
                    this.windowEnoughSlots.ProcessInput(ref isWindowActive);
                }
            }

            // Each frame, each button is told whether its index is the selected one.
            recordButton.Update(gameTime, this.selectedItem == 0);
            listenButton.Update(gameTime, this.selectedItem == 1);

            this.UpdateDecoration(gameTime);
            // Base update comes last so the Starting branch above sees the state before it
            // changes.
            base.Update(gameTime);
        }

        public override void Draw()
        {
            // The background sprite comes first, then the popups, button ink, decoration, slots
            // window and A/B hints, each drawn over the ones before.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero,
                     spriteSheet.GetSpritePosition(0), Color.White);

            popUpRecord.Draw(this.selectedItem == 0);
            popUpListen.Draw(this.selectedItem == 1);

            popUpRecord.DrawPopUp(this.selectedItem == 0);
            popUpListen.DrawPopUp(this.selectedItem == 1);

            recordButton.DrawInk(spriteBatch, spriteSheet);
            listenButton.DrawInk(spriteBatch, spriteSheet);

            this.DrawDecoration();

            if (isWindowActive)
            {
                this.windowEnoughSlots.Draw(spriteSheet);
            }

            this.buttonHelper.DrawABButton(spriteBatch, spriteSheet);
        }

        /// <summary>
        /// CheckPreviousMenu calls this on B, after Reset. It stops the ambience loop and returns
        /// the main menu from the menu manager.
        /// </summary>
        public override Menu GetPreviousMenu()
        {
            //turn off ambiance
            IAudioManagerService audioManagerService =
                (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioManagerService.StopFXLoop();

            IMenuManagerService menuManagerService =
                (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            return menuManagerService.GetMenu(eTypeMenu.MenuMain);
        }

        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTimeIn)
        {
            // While the slots window is open no input reaches this menu, not even B.
            if (isWindowActive)
            {
                return this;
            }

            IAudioManagerService audioManagerService =
               (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

            // With two items, Right only moves 0 to 1 and Left only moves 1 to 0. If both are
            // pressed in one frame, the Left check runs second and the selection ends on record.
            if (inputManager.WasPressed(eInput.Right) && selectedItem < itemList.Count - 1)
            {
                audioManagerService.PlayMenuMove();

                this.listenButton.SetButtonState(eButtonState.Selected);
                this.recordButton.SetButtonState(eButtonState.NotSelected);
                selectedItem++;

                // The on-air blink restarts when the selection leaves record, so it begins fresh
                // the next time record is shown.
                this.onAir.Reset();
            }

            if (inputManager.WasPressed(eInput.Left) && selectedItem > 0)
            {
                audioManagerService.PlayMenuMove();

                this.recordButton.SetButtonState(eButtonState.Selected);
                this.listenButton.SetButtonState(eButtonState.NotSelected);
                selectedItem--;
            }

            // A is ignored while either popup is still moving, that is, until both report their
            // final position.
            if (inputManager.WasPressed(eInput.A) && popUpListen.IsAFinalPosition() &&
                popUpRecord.IsAFinalPosition())
            {
                this.isListenActive = selectedItem == 1;

                //selecting a listen
                if (isListenActive)
                {
                    this.listenButton.SetButtonState(eButtonState.FadeOut);
                    this.recordButton.SetButtonState(eButtonState.NotSelected);

                    game.SetParticlesOff();

                    windowState = eWindowState.Ending;
                    audioManagerService.PlayMenuEnter();
                    return this.itemList[selectedItem].itemLink;
                }

                //if it's a record
                else
                {
                    ISaveSongsService saveSongsService = (ISaveSongsService)game.Services.GetService
                        (typeof(ISaveSongsService));

                    IProfileService profileService = (IProfileService)game.Services.GetService
                        (typeof(IProfileService));

                    // A free slot is needed: with 5 slots and 4 saved songs the record popup
                    // opens; with 5 saved it does not.
                    if (profileService.GetNumSaveSlots() > saveSongsService.GetSavedSongNames().Count)
                    {
                        // This is true whenever it is reached, since this branch runs only with
                        // selectedItem 0.
                        this.isRecordActive = selectedItem == 0;
                        this.recordButton.SetButtonState(eButtonState.FadeOut);
                        this.listenButton.SetButtonState(eButtonState.NotSelected);

                        this.windowState = eWindowState.Ending;
                        audioManagerService.PlayMenuEnter();
                        return this.itemList[selectedItem].itemLink;
                    }

                    else
                    {
                        // With no free slot, the blocking window opens and the pause sound plays,
                        // and the menu stays current.
                        this.isWindowActive = true;
                        audioManagerService.PlayFX(eFXSound.Pause);
                    }
                }
            }

            // Also reached after a blocked record attempt, so B in the same frame can still leave
            // the menu.
            return CheckPreviousMenu(inputManager);
        }

        public void SetSaveActive()
        {
            // Flips the flag rather than setting it, so two calls restore the earlier value; the
            // button fades either way.
            this.isRecordActive = !this.isRecordActive;
            this.recordButton.SetButtonState(eButtonState.FadeOut);
        }

        public void SetLoadActive()
        {
            this.isListenActive = !this.isListenActive;
            this.listenButton.SetButtonState(eButtonState.FadeOut);
        }

        public void ChangeRecordButtonState(eButtonState state)
        {
            this.recordButton.SetButtonState(state);

            // Selecting the button also moves selectedItem, so the highlight and the index agree.
            if (state == eButtonState.Selected)
            {
                this.selectedItem = 0;
            }
        }

        public void ChangeListenButtonState(eButtonState state)
        {
            this.listenButton.SetButtonState(state);

            if (state == eButtonState.Selected)
            {
                this.selectedItem = 1;
            }
        }

        /// <summary>
        /// Restores the initial record selection, closes both popups, turns off particles and
        /// restarts the on-air blink.
        /// </summary>
        public override void Reset()
        {
            this.selectedItem = 0;
            this.listenButton.SetButtonState(eButtonState.NotSelected);
            this.recordButton.SetButtonState(eButtonState.Selected);

            this.isRecordActive = false;
            this.isListenActive = false;

            this.popUpRecord.Reset();
            this.popUpListen.Reset();

            game.SetParticlesOff();

            this.onAir.Reset();
        }

        private void UpdateDecoration(GameTime gameTimeIn)
        {
            // Frame time converted from milliseconds to seconds.
            float dt = (float)gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000f;

            // wheelRotation is in radians, as SpriteBatch takes it, and wheelSpeed is in radians
            // per second. The speed is 0.7 normally and -10 while a popup moves, which spins the
            // reels fast backwards: at a 16.67 ms frame, about 0.0117 against -0.167 radians per
            // frame.
            wheelSpeed = popUpListen.IsAFinalPosition() && popUpRecord.IsAFinalPosition() ? 0.7f : -10f;
            wheelRotation += dt * wheelSpeed;

            // The record decoration follows selectedItem, while the sparkles below follow the
            // listen button state, which is not Selected while that button fades out.
            if (this.selectedItem == 0)
            {
                this.onAir.Update(gameTimeIn);

                for (int i = 0; i < NUM_LIGHTS; i++)
                {
                    this.smallLights[i].Update(gameTimeIn);
                }
            }

            else if (this.listenButton.GetButtonState() == eButtonState.Selected)
            {
                // In this else-if chain each spot has its own random check, and at most one
                // sparkle burst and spark sound play per frame.
                if (MoreMathHelper.GetRandomTrue(100))
                {
                    game.TriggerParticles(eParticleEffects.RecordSparkles, new Vector2(1016f, 538f));

                    IAudioManagerService audioManagerService0 =
                        (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

                    audioManagerService0.PlayFX(eFXSound.Sparks);
                }

                else if (MoreMathHelper.GetRandomTrue(120))
                {
                    game.TriggerParticles(eParticleEffects.RecordSparkles, new Vector2(908f, 582f));

                    IAudioManagerService audioManagerService1 =
                        (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

                    audioManagerService1.PlayFX(eFXSound.Sparks);
                }

                else if (MoreMathHelper.GetRandomTrue(160))
                {
                    game.TriggerParticles(eParticleEffects.RecordSparkles, new Vector2(885f, 540f));

                    IAudioManagerService audioManagerService1 =
                        (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

                    audioManagerService1.PlayFX(eFXSound.Sparks);
                }
            }

            // The random beep plays only while neither popup is open.
            if (!isRecordActive && !isListenActive && MoreMathHelper.GetRandomTrue(10))
            {
                IAudioManagerService audioManagerService2 =
                   (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManagerService2.PlayFX(eFXSound.Beep);
            }
        }

        private void DrawDecoration()
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_POPUP_TOP,
                    spriteSheet.GetSpritePosition(3), Color.White);

            if (selectedItem == 0)
            {
                // On-air shows whenever record is selected. The lights, equalizers and light strip
                // also need the record button state to be Selected, so they vanish while it fades
                // out.
                this.onAir.Draw(spriteBatch, spriteSheet);

                if (recordButton.GetButtonState() == eButtonState.Selected)
                {
                    for (int i = 0; i < NUM_LIGHTS; i++)
                    {
                        this.smallLights[i].Draw(spriteBatch, spriteSheet);
                    }

                    for (int i = 0; i < NUM_EQ; i++)
                    {
                        this.equalizers[i].DrawLoopAnim(spriteBatch, spriteSheet, gameTime);
                    }

                    this.lights.DrawLoopAnim(spriteBatch, spriteSheet, gameTime);
                }
            }

            // Eight copies of one wheel sprite turn about a shared origin, with alternating
            // rotation signs so neighbouring wheels turn opposite ways, at scales from 0.5 to 1.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_WHEEL_0,
                spriteSheet.GetSpritePosition(9), Color.White, -wheelRotation,
                Common.MRS_WHEEL_ORIG, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_WHEEL_1,
                spriteSheet.GetSpritePosition(9), Color.White, wheelRotation,
                Common.MRS_WHEEL_ORIG, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_WHEEL_2,
                spriteSheet.GetSpritePosition(9), Color.White, -wheelRotation,
                Common.MRS_WHEEL_ORIG, 0.6f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_WHEEL_3,
                spriteSheet.GetSpritePosition(9), Color.White, wheelRotation,
                Common.MRS_WHEEL_ORIG, 0.5f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_WHEEL_4,
                spriteSheet.GetSpritePosition(9), Color.White, wheelRotation,
                Common.MRS_WHEEL_ORIG, 0.7f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_WHEEL_5,
                spriteSheet.GetSpritePosition(9), Color.White, -wheelRotation,
                Common.MRS_WHEEL_ORIG, 0.5f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_WHEEL_6,
                spriteSheet.GetSpritePosition(9), Color.White, wheelRotation,
                Common.MRS_WHEEL_ORIG, 0.7f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_WHEEL_7,
                spriteSheet.GetSpritePosition(9), Color.White, wheelRotation,
                Common.MRS_WHEEL_ORIG, 1f, SpriteEffects.None, 1f);
        }
    }
}
