/*
 * Routes drum pad presses and menu requests to six instrument cue objects (two cymbals, two
 * snares, a tom-tom and a bass), all built from one sound bank. Initialize must run before any
 * other method, since every play, query and select call dereferences those cue fields. PlayDrums
 * picks a mapping by kit type. The GH mapping sends each pad to its own instrument, while the RB
 * mapping reads the player profile to decide whether two pads play their own sound or a
 * neighbour's. PlayDrumsSchool and PlayInstrumentSchool play fixed sound ids, and the remaining
 * methods forward an instrument choice to the matching cue.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace ABand
{
    public class DrumKit
    {
        /// <summary>
        /// Held only to look up IProfileService from game.Services in the RB mapping.
        /// </summary>
        private readonly Game1 game;
        #region Fields
        /// <summary>
        /// Both cymbals and both snares are separate cue instances, so each keeps its own selected
        /// sound and current sound id.
        /// </summary>
        private CymbalCue cymbal1Cue, cymbal2Cue;
        private SnareCue snare1Cue, snare2Cue;
        private TomTomCue tomTomCue;
        private BassCue bassCue;
        #endregion

        public DrumKit(Game1 gameIn)
        {
            game = gameIn;
        }

        /// <summary>
        /// Each cue is constructed and then initialized in turn, and all six share the same sound
        /// bank.
        /// </summary>
        public void Initialize(SoundBank soundBank)
        {
            cymbal1Cue = new CymbalCue(soundBank);
            cymbal1Cue.Initialize();
            cymbal2Cue = new CymbalCue(soundBank);
            cymbal2Cue.Initialize();
            snare1Cue = new SnareCue(soundBank);
            snare1Cue.Initialize();
            snare2Cue = new SnareCue(soundBank);
            snare2Cue.Initialize();
            tomTomCue = new TomTomCue(soundBank);
            tomTomCue.Initialize();
            bassCue = new BassCue(soundBank);
            bassCue.Initialize();
        }

        /// <summary>
        /// Play the drum kit of the selected type
        /// </summary>
        /// <param name="inputManager">Input manager with the pressed pads</param>
        /// <param name="drumkit">Type of the drum kit</param>
        public void PlayDrums(IInputManagerInterface inputManager, eDrumkitType drumkit)
        {
            // Kit types other than GH and RB fall through the switch and play nothing.
            switch (drumkit)
            {
                case eDrumkitType.GH:
                    PlayDrumsGH(inputManager);
                    break;
                case eDrumkitType.RB:
                    PlayDrumsRB(inputManager);
                    break;
            }
        }

        /// <summary>
        /// Play the school drum kit
        /// </summary>
        /// <param name="inputManager">Input manager with the pressed pads</param>
        public void PlayDrumsSchool(IInputManagerInterface inputManager)
        {
            // Each pad is tested on its own, so several pads pressed in the same frame all sound.
            if (inputManager.WasPressed(eInput.Cymbal1Audio)) PlayInstrumentSchool(eInstruments.Cymbal1);
            if (inputManager.WasPressed(eInput.Cymbal2Audio)) PlayInstrumentSchool(eInstruments.Cymbal2);
            if (inputManager.WasPressed(eInput.Snare1Audio)) PlayInstrumentSchool(eInstruments.Snare1);
            if (inputManager.WasPressed(eInput.Snare2Audio)) PlayInstrumentSchool(eInstruments.Snare2);
            if (inputManager.WasPressed(eInput.TomTomAudio)) PlayInstrumentSchool(eInstruments.TomTom);
            if (inputManager.WasPressed(eInput.BassAudio)) PlayInstrumentSchool(eInstruments.Bass);
        }

        /// <summary>
        /// Play one instrument with school order default sound
        /// </summary>
        /// <param name="instrument">Instrument to play</param>
        public void PlayInstrumentSchool(eInstruments instrument)
        {
            // Sound ids are fixed per instrument: Cymbal1 uses 6, Snare2 uses 1 and the rest use
            // 0. They do not depend on the sound chosen through SetSound.
            switch (instrument)
            {
                case eInstruments.Cymbal1:
                    cymbal1Cue.PlaySound(6);
                    break;
                case eInstruments.Cymbal2:
                    cymbal2Cue.PlaySound(0);
                    break;
                case eInstruments.Snare1:
                    snare1Cue.PlaySound(0);
                    break;
                case eInstruments.Snare2:
                    snare2Cue.PlaySound(1);
                    break;
                case eInstruments.TomTom:
                    tomTomCue.PlaySound(0);
                    break;
                case eInstruments.Bass:
                    bassCue.PlaySound(0);
                    break;
            }
        }

        /// <summary>
        /// Play one instrument with the selected instrument
        /// </summary>
        /// <param name="instrument">Instrument to play</param>
        /// <param name="sound">Sound to play</param>
        public void PlayInstrumentSound(eInstruments instrument, int sound)
        {
            // Forwards sound unchanged, and this method does no range check; instruments outside
            // the six cases are ignored.
            switch (instrument)
            {
                case eInstruments.Cymbal1:
                    cymbal1Cue.PlaySound(sound);
                    break;
                case eInstruments.Cymbal2:
                    cymbal2Cue.PlaySound(sound);
                    break;
                case eInstruments.Snare1:
                    snare1Cue.PlaySound(sound);
                    break;
                case eInstruments.Snare2:
                    snare2Cue.PlaySound(sound);
                    break;
                case eInstruments.TomTom:
                    tomTomCue.PlaySound(sound);
                    break;
                case eInstruments.Bass:
                    bassCue.PlaySound(sound);
                    break;
            }
        }

        /// <summary>
        /// Instrument sound list
        /// </summary>
        /// <param name="instrument">Instrument to query</param>
        /// <returns>Names of the sounds of the instrument</returns>
        public string[] GetInstrumentSoundList(eInstruments instrument)
        {
            // An instrument outside the six cases falls through to the Cymbal1 list below instead
            // of returning null.
            switch (instrument)
            {
                case eInstruments.Cymbal1:
                    return cymbal1Cue.GetInstrumentSoundList();
                case eInstruments.Cymbal2:
                    return cymbal2Cue.GetInstrumentSoundList();
                case eInstruments.Snare1:
                    return snare1Cue.GetInstrumentSoundList();
                case eInstruments.Snare2:
                    return snare2Cue.GetInstrumentSoundList();
                case eInstruments.TomTom:
                    return tomTomCue.GetInstrumentSoundList();
                case eInstruments.Bass:
                    return bassCue.GetInstrumentSoundList();
            }

            return cymbal1Cue.GetInstrumentSoundList();
        }

        /// <summary>
        /// Current sound of the instrument
        /// </summary>
        /// <param name="instrument">Instrument to query</param>
        /// <returns>Id of the current sound</returns>
        public int GetInstrumentCurrentSoundId(eInstruments instrument)
        {
            // Unmatched instruments return 0, the same value as a cue whose current id is 0, so
            // callers cannot tell the two apart.
            switch (instrument)
            {
                case eInstruments.Cymbal1:
                    return cymbal1Cue.GetCurrentSoundId();
                case eInstruments.Cymbal2:
                    return cymbal2Cue.GetCurrentSoundId();
                case eInstruments.Snare1:
                    return snare1Cue.GetCurrentSoundId();
                case eInstruments.Snare2:
                    return snare2Cue.GetCurrentSoundId();
                case eInstruments.TomTom:
                    return tomTomCue.GetCurrentSoundId();
                case eInstruments.Bass:
                    return bassCue.GetCurrentSoundId();
            }

            return 0;
        }

        /// <summary>
        /// Set the drum kit sound
        /// </summary>
        /// <param name="instrument">Instrument to change</param>
        /// <param name="sound">Sound to select</param>
        public void SetSound(eInstruments instrument, int sound)
        {
            // Unmatched instruments are ignored; otherwise the chosen sound is handed to that
            // instrument's cue through SelectSound.
            switch (instrument)
            {
                case eInstruments.Cymbal1:
                    cymbal1Cue.SelectSound(sound);
                    break;
                case eInstruments.Cymbal2:
                    cymbal2Cue.SelectSound(sound);
                    break;
                case eInstruments.Snare1:
                    snare1Cue.SelectSound(sound);
                    break;
                case eInstruments.Snare2:
                    snare2Cue.SelectSound(sound);
                    break;
                case eInstruments.TomTom:
                    tomTomCue.SelectSound(sound);
                    break;
                case eInstruments.Bass:
                    bassCue.SelectSound(sound);
                    break;
            }
        }

        /// <summary>
        /// GH mapping: all six pads, including Cymbal2Audio, play the cue of the same name, each
        /// checked independently.
        /// </summary>
        private void PlayDrumsGH(IInputManagerInterface inputManager)
        {
            // If one button is pressed, the drums play the adequate sound
            if (inputManager.WasPressed(eInput.Cymbal1Audio)) cymbal1Cue.Play();
            if (inputManager.WasPressed(eInput.Cymbal2Audio)) cymbal2Cue.Play();
            if (inputManager.WasPressed(eInput.Snare1Audio)) snare1Cue.Play();
            if (inputManager.WasPressed(eInput.Snare2Audio)) snare2Cue.Play();
            if (inputManager.WasPressed(eInput.TomTomAudio)) tomTomCue.Play();
            if (inputManager.WasPressed(eInput.BassAudio)) bassCue.Play();
        }

        /// <summary>
        /// RB mapping: Cymbal2Audio is not read here, so cymbal2 sounds only through the TomTom pad
        /// when the profile value is not 4.
        /// </summary>
        private void PlayDrumsRB(IInputManagerInterface inputManager)
        {
            // If one button is pressed, the drums play the adequate sound
            if (inputManager.WasPressed(eInput.Cymbal1Audio)) cymbal1Cue.Play();
            if (inputManager.WasPressed(eInput.Snare1Audio)) snare1Cue.Play();
            // The profile is looked up on each Snare2 press. IProfileService must be registered in
            // game.Services, because GetService yields null for an unregistered service and the
            // call below then throws. A profile value of 3 keeps the snare2 sound; any other value
            // plays the tom-tom instead.
            if (inputManager.WasPressed(eInput.Snare2Audio))
            {
                // Get the profile
                IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
                var soundType = profileService.GetRBInstrument(eInstruments.Snare2);
                if (soundType == 3) snare2Cue.Play();
                else tomTomCue.Play();
            }
            // Same lookup for the TomTom pad: value 4 plays the tom-tom and any other value plays
            // cymbal2. With neither value set, the Snare2 pad gives the tom-tom and the TomTom pad
            // gives cymbal2.
            if (inputManager.WasPressed(eInput.TomTomAudio))
            {
                IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
                var soundType = profileService.GetRBInstrument(eInstruments.TomTom);
                if (soundType == 4) tomTomCue.Play();
                else cymbal2Cue.Play();
            }
            // The bass pad ignores the profile in this mapping and always plays the bass cue.
            if (inputManager.WasPressed(eInput.BassAudio)) bassCue.Play();
        }
    }
}
