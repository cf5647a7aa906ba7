/*
 * Plays a single-beat lesson against live drum input or autoplay, with no lives. Restart must run
 * first to supply the beat and drumkit. Each frame, Update checks the move at soundIndex: a hit
 * plays its instruments and advances, and the lesson completes once every move is hit or the beat
 * finishes. The first miss ends the lesson in the Result state and starts the fail-note flash,
 * which fades in UpdateDecoration.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using ContentBeat;
using SpriteSheet;

namespace ABand
{
    class UserLessons
    {
        const float FADE_SPEED = 150.0f;

        readonly Game1 game;
        readonly LessonManager lessons;
        readonly Drums drums;

        /// <summary>
        /// Only one beat per lesson: soundIndex indexes its moves directly and is also the index
        /// handed to LessonManager.SetMoveState.
        /// </summary>
        Beat beat;        
        bool lessonCompleted = false;
        InstrInput instrInput;
        int soundIndex = 0;
        int drumkit = 0;
        Color failNoteColor = Color.White;
        public UserLessons(Game1 gameIn, LessonManager lessonIn, Drums drumsIn)
        {
            game = gameIn;
            lessons = lessonIn;
            drums = drumsIn;
        }

        public void Update(GameTime gameTime, double currentTime)
        {
            instrInput = drums.Update(gameTime);

            switch(beat.IsElementCorrect(currentTime, instrInput.instrument1, instrInput.instrument2, instrInput.instrument3, soundIndex, drumkit))
            {
                   
                // Unlike UserDegree, the third instrument is only checked inside the double
                // branch, so it plays only for moves that are also doubles.
                case ((int)eMoveResult.Perfect):                    
                    lessons.SetMoveState(soundIndex, false);
                        drums.PlayInstrumentSchool((eInstruments)instrInput.instrument1, gameTime);
                        
                    if (beat.IsElementDouble(soundIndex))
                    {
                        drums.PlayInstrumentSchool((eInstruments)(beat.GetInstrument(soundIndex, 1)), gameTime);
                        if (beat.IsElementTriple(soundIndex))
                        {
                            drums.PlayInstrumentSchool((eInstruments)(beat.GetInstrument(soundIndex, 2)), gameTime);
                        }
                    }                    
                    soundIndex++;               
                   
                    // Reaching the move count completes the lesson immediately, without waiting
                    // for the beat's end time.
                    if (soundIndex == beat.GetNumMoves)
                    {
                        
                        lessonCompleted = true;
                        lessons.SetState(gameTime, eGameplayState.Result);
                    }                    

                    break;
                // No lives here: a single miss ends the lesson as failed, and soundIndex is not
                // advanced.
                case ((int)eMoveResult.Miss):
                    lessons.SetMoveState(soundIndex, true);
                    lessonCompleted = false;
                    lessons.SetState(gameTime, eGameplayState.Result);
                    failNoteColor.A = 255;
                    IAudioManagerService soundBank = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                    soundBank.PlayFX(eFXSound.FailSchool);
                    break;
            }

            // The fade runs in the same frame as a miss, so the 255 flash already drops to 252 at
            // 60 frames per second (255 - 0.0167*150, truncated).
            UpdateDecoration(gameTime);

            // Time-based completion: if the beat finishes without a miss, the lesson counts as
            // completed even when moves were never hit.
            if (beat.HasFinished(currentTime))
            {              
                lessonCompleted = true;
                lessons.SetState(gameTime, eGameplayState.Result);
            }
        }

        public void UpdateAutoPlay(GameTime gameTime, double currentTime)
        {
             
            InstrInput readIn = new InstrInput(0);
            
            beat.IsElementAt(currentTime, soundIndex, ref readIn.instrument1, ref readIn.instrument2, ref readIn.instrument3);           

            // Any value other than 7 left in instrument1 by IsElementAt plays the move as if it
            // were hit perfectly.
            if (readIn.instrument1 != 7)
            {
                lessons.SetMoveState(soundIndex, false);

                    drums.PlayInstrumentSchool((eInstruments)readIn.instrument1, gameTime); 
                    if (beat.IsElementDouble(soundIndex))
                    {
                        drums.PlayInstrumentSchool((eInstruments)beat.GetInstrument(soundIndex, 1), gameTime);
                        if (beat.IsElementTriple(soundIndex))
                        {
                            drums.PlayInstrumentSchool((eInstruments)beat.GetInstrument(soundIndex, 2), gameTime);
                        }
                    }

                soundIndex++;
                               
                if (soundIndex == beat.GetNumMoves)
                {
                    lessonCompleted = true;
                    lessons.SetState(gameTime, eGameplayState.Result);
                }

            }
        }     

        public void UpdateDecoration(GameTime gameTime)
        {
            float elapsed = (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 1000;
            failNoteColor.A = (byte)MathHelper.Clamp(failNoteColor.A - elapsed * FADE_SPEED, 0, 255);
        }

        public void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {      
            // Sprites 4 and 5 share failNoteColor, so they stay invisible until a miss sets alpha
            // to 255.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(4), failNoteColor);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_MISTAKE_NOTE, spriteSheet.GetSpritePosition(5), failNoteColor);
        }

        /// <summary>
        /// Must run before Update or UpdateAutoPlay, since both dereference beat. It also clears
        /// the completion flag and hides the fail note.
        /// </summary>
        public void Restart(Beat beatIn, int drumkitIndex)
        {
            beat = beatIn;
            drumkit = drumkitIndex;
            soundIndex = 0;
            failNoteColor.A = 0;
            lessonCompleted = false;                     
        }
        public bool LessonCompleted()
        {
            return lessonCompleted;
        }
        public void SetLessonCompleted()
        {
            lessonCompleted = true;
        }
        
    }
}
