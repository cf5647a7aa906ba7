/*
 * Turns drum-pad presses into instrument hits and on-screen feedback for two kit layouts, GH and
 * RB. Each frame the caller uses one of two update methods, which share the input service and one
 * post-processing flash. Update collects every hit into an InstrInput. UpdateWithDrumFeedBack
 * returns one instrument and also fires particles and pad feedback. Each hit sets the flash
 * colour, and the flash is then advanced; the feedback variant and UpdateJustPostProcess also tick
 * the six DrumFeedback objects, which Draw renders over the kit sprite. The listen-and-learn
 * methods replay hits from code instead of input, and the kit type lives in one field set by
 * Initialize or SetDrumkit.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using SpriteSheet;

#endregion

namespace ABand
{
    /// <summary>
    /// Sprite indices of the stage sheet: the sticks per kit type and the message windows.
    /// </summary>
    public enum eenSSprite
    {
        /// <summary>
        /// Members are cast to int and used as sprite indices, so their order (Sticks_GH as 0
        /// through WindowBlank as 5) must match the sprite order of the sheet; the window classes
        /// use the last four.
        /// </summary>
        Sticks_GH, Sticks_RB, RankingHighscores, RankingHighscoresBlank, WindowEnoughSlots, WindowBlank,
    }

    /// <summary>
    /// Owns one flash effect and one feedback object per pad; the RB layout draws no second-cymbal
    /// feedback, so its second-cymbal hits are shown on the tom-tom feedback instead.
    /// </summary>
    public class Drums
    {
        readonly Game1 game;
        /// <summary>
        /// Chooses between GH and RB behaviour in the update, draw and particle methods; only
        /// Initialize and SetDrumkit change it.
        /// </summary>
        eDrumkitType drumType;
        /// <summary>
        /// Colour flash shared by all pads: each hit calls SetValues with that pad's colour and the
        /// frame time, and the update methods advance it once per frame.
        /// </summary>
        readonly PostProcessing postProcess;

        /// <summary>
        /// Per-pad hit feedback, activated by the Activate helpers and PlayListenStudio, ticked by
        /// UpdateWithDrumFeedBack and UpdateJustPostProcess, and drawn by Draw.
        /// </summary>
        readonly DrumFeedback fbSnare1;
        readonly DrumFeedback fbSnare2;
        readonly DrumFeedback fbCymbal1;
        readonly DrumFeedback fbCymbal2;
        readonly DrumFeedback fbTomTom;
        readonly DrumFeedback fbBass;

        #region Drum Lifecycle

        /// <summary>
        /// Only creates the helpers; drumType keeps its default value until Initialize or
        /// SetDrumkit is called.
        /// </summary>
        public Drums(Game1 game)
        {
            this.game = game;
            postProcess = new PostProcessing(game);

            fbSnare1 = new DrumFeedback();
            fbSnare2 = new DrumFeedback();
            fbCymbal1 = new DrumFeedback();
            fbCymbal2 = new DrumFeedback();
            fbTomTom = new DrumFeedback();
            fbBass = new DrumFeedback();
        }

        /// <summary>
        /// Sets the kit type and builds the flash vertices; unlike SetDrumkit it also calls
        /// InitPostProcessingVertices.
        /// </summary>
        public void Initialize(eDrumkitType type)
        {
            drumType = type;
            postProcess.InitPostProcessingVertices();			
        }

        public void LoadContent()
        {
            postProcess.LoadContent();
        }

        #endregion

        #region Method - Update

        /// <summary>
        /// Collects every pad hit this frame into one InstrInput, but fires no particles and does
        /// not tick the feedback objects. Pads are checked in the order Cymbal1, Cymbal2, Snare1,
        /// Snare2, Bass, TomTom, so with simultaneous hits the TomTom colour is the last one passed
        /// to SetValues.
        /// </summary>
        public InstrInput Update(GameTime gameTime)
        {
            IInputManagerInterface input = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
            // With no hits this InstrInput is returned with nothing added; each AddInstr below
            // adds one hit as the instrument's int value.
            InstrInput instrInput = new InstrInput(0);

            if (input.WasPressed(eInput.Cymbal1))
            {
                postProcess.SetValues(Color.Yellow, gameTime);
                instrInput.AddInstr((int)eInstruments.Cymbal1);
            }

            // The second cymbal pad exists only in the GH layout; on an RB kit this input is
            // ignored.
            if ((input.WasPressed(eInput.Cymbal2)) && (drumType == eDrumkitType.GH))	// GH Playstyle
            {
                postProcess.SetValues(Color.OrangeRed, gameTime);
                instrInput.AddInstr((int)eInstruments.Cymbal2);
            }

            if (input.WasPressed(eInput.Snare1))
            {
                postProcess.SetValues(Color.Red, gameTime);
                instrInput.AddInstr((int)eInstruments.Snare1);
            }

            if (input.WasPressed(eInput.Snare2))
            {
                postProcess.SetValues(Color.Green, gameTime);
                instrInput.AddInstr((int)eInstruments.Snare2);
            }

            if (input.WasPressed(eInput.Bass))
            {
                postProcess.SetValues(Color.Purple, gameTime);
                instrInput.AddInstr((int)eInstruments.Bass);
            }

            if (input.WasPressed(eInput.TomTom))
            {
                postProcess.SetValues(Color.Blue, gameTime);
                instrInput.AddInstr((int)eInstruments.TomTom);
            }

            // Runs on every frame, with or without hits.
            postProcess.Update(gameTime);
            return instrInput;
        }

        /// <summary>
        /// Returns at most one instrument per frame: each later check overwrites instrumentPressed,
        /// so with simultaneous hits the last in the order Cymbal1, Cymbal2, Snare1, Snare2, Bass,
        /// TomTom wins. For example, Snare1 and Bass together return Bass, and None means no hit.
        /// Particles and feedback still fire for every pad that was hit.
        /// </summary>
        public eInstruments UpdateWithDrumFeedBack(GameTime gameTime)
        {
            IInputManagerInterface input = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));

            eInstruments instrumentPressed = eInstruments.None;

            if (input.WasPressed(eInput.Cymbal1))
            {
                instrumentPressed = eInstruments.Cymbal1;
                postProcess.SetValues(Color.Yellow, gameTime);

                ActivateCymbal1(drumType);
            }

            if ((input.WasPressed(eInput.Cymbal2)) && (drumType == eDrumkitType.GH))	// GH Playstyle
            {
                instrumentPressed = eInstruments.Cymbal2;
                postProcess.SetValues(Color.OrangeRed, gameTime);
                ActivateCymbal2(eDrumkitType.GH);
            }

            if (input.WasPressed(eInput.Snare1))
            {
                instrumentPressed = eInstruments.Snare1;
                postProcess.SetValues(Color.Red, gameTime);
                ActivateSnare1(drumType);
            }

            if (input.WasPressed(eInput.Snare2))
            {
                // On RB the profile's GetRBInstrument decides what this pad returns. Both branches
                // light the Snare2 feedback at the RB Snare2 particle position; a remapped pad
                // differs only in using the blue particle effect, so the visuals stay on the
                // physical pad while the returned value changes.
                switch (drumType)
                {
                    case eDrumkitType.RB:
                        {
                            IProfileService profServ = (IProfileService)game.Services.GetService(typeof(IProfileService));
                            instrumentPressed = (eInstruments)profServ.GetRBInstrument(eInstruments.Snare2);

                            if (instrumentPressed == eInstruments.Snare2)
                            {
                                ActivateSnare2(drumType);
                            }
                            else
                            {
                                ActivateTomTom2();
                            }

                            break;
                        }
                    case eDrumkitType.GH:
                        {
                            instrumentPressed = eInstruments.Snare2;
                            ActivateSnare2(drumType);
                            break;
                        }
                }
                // Set after the switch, so the flash is green whatever instrument the RB mapping
                // returned.
                postProcess.SetValues(Color.Green, gameTime);
            }

            if (input.WasPressed(eInput.Bass))
            {
                instrumentPressed = eInstruments.Bass;
                postProcess.SetValues(Color.Purple, gameTime);
                ActivateBass(drumType);
            }

            if (input.WasPressed(eInput.TomTom))
            {
                // Mirrors the Snare2 mapping. On RB both branches produce the same result, because
                // the RB branch of ActivateCymbal2 fires the blue tom-tom particles and the
                // tom-tom feedback, so only the returned instrument changes.
                switch (drumType)
                {
                    case eDrumkitType.RB:
                        {
                            IProfileService profServ = (IProfileService)game.Services.GetService(typeof(IProfileService));
                            instrumentPressed = (eInstruments)profServ.GetRBInstrument(eInstruments.TomTom);

                            if (instrumentPressed == eInstruments.TomTom)
                            {
                                ActivateTomTom(drumType);
                            }
                            else
                            {
                                ActivateCymbal2(drumType);
                            }

                            break;
                        }
                    case eDrumkitType.GH:
                        {
                            instrumentPressed = eInstruments.TomTom;
                            ActivateTomTom(drumType);
                            break;
                        }
                }
                postProcess.SetValues(Color.Blue, gameTime);
            }

            postProcess.Update(gameTime);

            // Ticked after the activations above, in the same frame as the hits.
            fbSnare1.Update();
            fbSnare2.Update();
            fbCymbal1.Update();
            fbCymbal2.Update();
            fbTomTom.Update();
            fbBass.Update();

            return instrumentPressed;
        }

        /// <summary>
        /// Advances the flash and all six feedback objects without reading input, so hits started
        /// by PlayListenStudio or PlayInstrumentSchool still get their per-frame updates.
        /// </summary>
        public void UpdateJustPostProcess(GameTime gameTime)
        {
            postProcess.Update(gameTime);

            fbSnare1.Update();
            fbSnare2.Update();
            fbCymbal1.Update();
            fbCymbal2.Update();
            fbTomTom.Update();
            fbBass.Update();
        }
        #endregion

        #region Method - Draw
        /// <summary>
        /// Draws the kit sprite for the current drumType untinted, then each pad's feedback over
        /// it. Each feedback argument equals 38 plus the constant the other overload adds (GH
        /// Snare1 46 = 38 + 8, GH TomTom 38; RB Snare1 52 = 38 + 14). This overload therefore
        /// matches the other one called with drumType, Color.White and textOffset 38.
        /// </summary>
        public void Draw(SpriteSheetObj spriteSheet, SpriteBatch spriteBatch)
        {
            switch (drumType)
            {
                case eDrumkitType.GH:
                    {
                        spriteBatch.Draw(spriteSheet.GetSingleTexture,
                            Common.ST_DRUMKIT_GH, spriteSheet.GetSpritePosition((int)eenSSprite.Sticks_GH), Color.White);

                        fbSnare1.DrawGH(spriteBatch, spriteSheet, 
                            Common.ST_FB_SNARE1_GH, 46);

                        fbSnare2.DrawGH(spriteBatch, spriteSheet,
                            Common.ST_FB_SNARE2_GH, 42);

                        fbCymbal1.DrawGH_Cymbal(spriteBatch, spriteSheet,
                            Common.ST_FB_CYMBAL1_GH, 41);

                        fbCymbal2.DrawGH_Cymbal(spriteBatch, spriteSheet,
                            Common.ST_FB_CYMBAL2_GH, 40);

                        fbTomTom.DrawGH(spriteBatch, spriteSheet,
                            Common.ST_FB_TOMTOM_GH, 38);

                        fbBass.DrawGH(spriteBatch, spriteSheet,
                            Common.ST_FB_BASS_GH, 44);

                        break;
                    }
                // RB draws five feedbacks: with no separate Cymbal2 pad, those hits appear on
                // fbTomTom.
                case eDrumkitType.RB:
                    {
                        spriteBatch.Draw(spriteSheet.GetSingleTexture,
                            Common.ST_DRUMKIT_RB, spriteSheet.GetSpritePosition((int)eenSSprite.Sticks_RB), Color.White);

                        fbSnare1.DrawRB(spriteBatch, spriteSheet,
                            Common.ST_FB_SNARE1_RB, 52);

                        fbSnare2.DrawRB(spriteBatch, spriteSheet,
                            Common.ST_FB_SNARE2_RB, 49);

                        fbCymbal1.DrawRB(spriteBatch, spriteSheet,
                            Common.ST_FB_CYMBAL1_RB, 53);

                        fbTomTom.DrawRB(spriteBatch, spriteSheet,
                            Common.ST_FB_TOMTOM_RB, 48);

                        fbBass.DrawRB_Bass(spriteBatch, spriteSheet,
                            Common.ST_FB_BASS_RB, 50);

                        break;
                    }

            }
        }

        /// <summary>
        /// Draws the given layout regardless of drumType, with the kit sprite tinted by color while
        /// the feedback draws do not receive it. Each feedback gets textOffset plus a per-pad
        /// constant; for example, textOffset 38 on GH gives Snare1 46 and TomTom 38.
        /// </summary>
        public void Draw(SpriteSheetObj spriteSheet, SpriteBatch spriteBatch, 
            eDrumkitType drum, Color color, int textOffset)
        {
            switch (drum)
            {
                case eDrumkitType.GH:
                    {
                        spriteBatch.Draw(spriteSheet.GetSingleTexture,
                            Common.ST_DRUMKIT_GH, spriteSheet.GetSpritePosition((int)eenSSprite.Sticks_GH), color);

                        fbSnare1.DrawGH(spriteBatch, spriteSheet,
                            Common.ST_FB_SNARE1_GH, textOffset + 8);

                        fbSnare2.DrawGH(spriteBatch, spriteSheet,
                            Common.ST_FB_SNARE2_GH, textOffset + 4);

                        fbCymbal1.DrawGH_Cymbal(spriteBatch, spriteSheet,
                            Common.ST_FB_CYMBAL1_GH, textOffset + 3);

                        fbCymbal2.DrawGH_Cymbal(spriteBatch, spriteSheet,
                            Common.ST_FB_CYMBAL2_GH, textOffset + 2);

                        fbTomTom.DrawGH(spriteBatch, spriteSheet,
                            Common.ST_FB_TOMTOM_GH, textOffset);

                        fbBass.DrawGH(spriteBatch, spriteSheet,
                            Common.ST_FB_BASS_GH, textOffset + 6);

                        break;
                    }
                case eDrumkitType.RB:
                    {
                        spriteBatch.Draw(spriteSheet.GetSingleTexture,
                            Common.ST_DRUMKIT_RB, spriteSheet.GetSpritePosition((int)eenSSprite.Sticks_RB), color);

                        fbSnare1.DrawRB(spriteBatch, spriteSheet,
                            Common.ST_FB_SNARE1_RB, textOffset + 14);

                        fbSnare2.DrawRB(spriteBatch, spriteSheet,
                            Common.ST_FB_SNARE2_RB, textOffset + 11);

                        fbCymbal1.DrawRB(spriteBatch, spriteSheet,
                            Common.ST_FB_CYMBAL1_RB, textOffset + 15);

                        fbTomTom.DrawRB(spriteBatch, spriteSheet,
                            Common.ST_FB_TOMTOM_RB, textOffset + 10);

                        fbBass.DrawRB_Bass(spriteBatch, spriteSheet,
                            Common.ST_FB_BASS_RB, textOffset + 12);

                        break;
                    }
            }
        }

        /// <summary>
        /// Kept apart from Draw: it takes no sprite sheet or batch, and the caller decides where in
        /// the frame the flash is rendered.
        /// </summary>
        public void DrawPostprocessing()
        {
            postProcess.Draw();
        }

        #endregion

        #region Method - listen & learn

        /// <summary>
        /// Replays a hit from code: plays the given sound, lights the feedback and sets the flash
        /// colour, without reading input or firing particles. The drum argument decides where
        /// Cymbal2 shows: its own feedback on GH, the tom-tom on any other kit. tomtomChanged moves
        /// a TomTom hit onto the Snare2 feedback while keeping the blue flash.
        /// </summary>
        public void PlayListenStudio(eInstruments instrument, eDrumkitType drum, int sound, bool tomtomChanged,GameTime gameTime)
        {
            IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

            // An instrument outside these six, such as None, plays nothing and changes nothing.
            switch (instrument)
            {
                case eInstruments.Cymbal1:
                    audio.PlayInstrumentSound(eInstruments.Cymbal1, sound);
                    fbCymbal1.Activate();
                    postProcess.SetValues(Color.Yellow, gameTime);
                    break;
                case eInstruments.Cymbal2:
                    audio.PlayInstrumentSound(eInstruments.Cymbal2, sound);
                    if (drum == eDrumkitType.GH)// GH Playstyle
                    {
                        fbCymbal2.Activate();
                        postProcess.SetValues(Color.Orange, gameTime);
                    }
                    else
                    {
                        fbTomTom.Activate();
                        postProcess.SetValues(Color.Blue, gameTime);
                    }
                    break;
                case eInstruments.Snare1:
                    audio.PlayInstrumentSound(eInstruments.Snare1, sound);
                    fbSnare1.Activate();
                    postProcess.SetValues(Color.Red, gameTime);
                    break;
                case eInstruments.Snare2:
                    audio.PlayInstrumentSound(eInstruments.Snare2, sound);
                    fbSnare2.Activate();
                    postProcess.SetValues(Color.Green, gameTime);
                    break;
                case eInstruments.TomTom:
                    audio.PlayInstrumentSound(eInstruments.TomTom, sound);

                    if (!tomtomChanged)
                    {
                        fbTomTom.Activate();
                    }
                    else
                    {
                        fbSnare2.Activate();
                    }
                    postProcess.SetValues(Color.Blue, gameTime);
                    break;
                case eInstruments.Bass:
                    audio.PlayInstrumentSound(eInstruments.Bass, sound);
                    fbBass.Activate();
                    postProcess.SetValues(Color.Purple, gameTime);
                    break;
            }
        }
        /// <summary>
        /// Sound and colour only: plays the school sample and sets the matching flash, with no
        /// feedback, particles or kit dependence. An instrument outside the six still reaches
        /// PlayInstrumentSchool but sets no colour.
        /// </summary>
        public void PlayInstrumentSchool(eInstruments instrument, GameTime gameTime)
        {
            IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audio.PlayInstrumentSchool(instrument);
            switch (instrument)
            {
                case eInstruments.Cymbal1:
                    postProcess.SetValues(Color.Yellow, gameTime);
                    break;
                case eInstruments.Cymbal2:
                    postProcess.SetValues(Color.Orange, gameTime);
                    break;
                case eInstruments.Snare1:
                    postProcess.SetValues(Color.Red, gameTime);
                    break;
                case eInstruments.Snare2:
                    postProcess.SetValues(Color.Green, gameTime);
                    break;
                case eInstruments.TomTom:
                    postProcess.SetValues(Color.Blue, gameTime);
                    break;
                case eInstruments.Bass:
                    postProcess.SetValues(Color.Purple, gameTime);
                    break;
            }
        }
        #endregion

        #region Method - Drumkit

        /// <summary>
        /// Changes the layout used by later updates and draws, without calling
        /// InitPostProcessingVertices.
        /// </summary>
        public void SetDrumkit(eDrumkitType type)
        {
            drumType = type;
        }

        #endregion

        #region Particles

        /// <summary>
        /// Fires the pad's particle effect at the position for the given layout, then activates the
        /// feedback; a kit other than GH or RB skips the particles but still activates the
        /// feedback. The Bass, Snare2 and Snare1 helpers below follow the same pattern.
        /// </summary>
        private void ActivateTomTom(eDrumkitType drum)
        {
            switch (drum)
            {
                case eDrumkitType.GH:
                    game.TriggerParticles(eParticleEffects.SoloBlue, Common.ST_PARTICLES_TOMTOM_GH);
                    break;
                case eDrumkitType.RB:
                    game.TriggerParticles(eParticleEffects.SoloBlue, Common.ST_PARTICLES_TOMTOM_RB);
                    break;
            }
            fbTomTom.Activate();
        }

        /// <summary>
        /// Takes no kit type and always uses the RB Snare2 position with the blue effect;
        /// UpdateWithDrumFeedBack calls it when the profile remaps the RB Snare2 pad.
        /// </summary>
        private void ActivateTomTom2()
        {
            game.TriggerParticles(eParticleEffects.SoloBlue, Common.ST_PARTICLES_SNARE2_RB);
            fbSnare2.Activate();
        }


        private void ActivateBass(eDrumkitType drum)
        {
            switch (drum)
            {
                case eDrumkitType.GH:
                    game.TriggerParticles(eParticleEffects.SoloPurple, Common.ST_PARTICLES_BASS_GH);
                    break;
                case eDrumkitType.RB:
                    game.TriggerParticles(eParticleEffects.SoloPurple, Common.ST_PARTICLES_BASS_RB);
                    break;
            }
            fbBass.Activate();
        }

        private void ActivateSnare2(eDrumkitType drum)
        {
            switch (drum)
            {
                case eDrumkitType.GH:
                    game.TriggerParticles(eParticleEffects.SoloGreen, Common.ST_PARTICLES_SNARE2_GH);
                    break;
                case eDrumkitType.RB:
                    game.TriggerParticles(eParticleEffects.SoloGreen, Common.ST_PARTICLES_SNARE2_RB);
                    break;
            }
            fbSnare2.Activate();
        }

        private void ActivateSnare1(eDrumkitType drum)
        {
            switch (drum)
            {
                case eDrumkitType.GH:
                    game.TriggerParticles(eParticleEffects.SoloRed, Common.ST_PARTICLES_SNARE1_GH);
                    break;
                case eDrumkitType.RB:
                    game.TriggerParticles(eParticleEffects.SoloRed, Common.ST_PARTICLES_SNARE1_RB);
                    break;
            }
            fbSnare1.Activate();
        }

        /// <summary>
        /// Unlike the other helpers, the feedback is inside the switch. On RB a second-cymbal hit
        /// becomes a blue tom-tom hit at the tom-tom position, and any other kit gets neither
        /// particles nor feedback.
        /// </summary>
        private void ActivateCymbal2(eDrumkitType drum)
        {
            switch (drum)
            {
                case eDrumkitType.GH:
                    game.TriggerParticles(eParticleEffects.SoloOrange, Common.ST_PARTICLES_CYMBAL2_GH);
                    fbCymbal2.Activate();
                    break;
                case eDrumkitType.RB:
                    game.TriggerParticles(eParticleEffects.SoloBlue, Common.ST_PARTICLES_TOMTOM_RB);
                    fbTomTom.Activate();
                    break;
            }
        }

        private void ActivateCymbal1(eDrumkitType drum)
        {
            switch (drum)
            {
                case eDrumkitType.GH:
                    game.TriggerParticles(eParticleEffects.SoloYellow, Common.ST_PARTICLES_CYMBAL1_GH);
                    break;
                case eDrumkitType.RB:
                    game.TriggerParticles(eParticleEffects.SoloYellow, Common.ST_PARTICLES_CYMBAL1_RB);
                    break;
            }
            fbCymbal1.Activate();
        }
        #endregion
    }
}
