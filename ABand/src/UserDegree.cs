/*
 * Plays one graded degree made of several beats, each holding a list of moves, and scores live
 * drum input against it. Start must run first, since it sets degree, beat, the life count and the
 * HUD state that every other method reads. On each frame, Update compares the input with the
 * current move. A hit advances soundIndex and totalIndex, and CheckEndOfBeat rolls over into the
 * next beat. A miss costs a life and flashes the fail note. The degree ends in the Result state
 * when the lives run out or the last beat finishes. UpdateIntro slides the lives HUD in before
 * play.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using ContentBeat;
using SpriteSheet;
using System.Xml.Serialization;

namespace ABand
{
    class UserDegree
    {
        /// <summary>
        /// Alpha units lost per second. At 150 per second, a full 255 flash fades out in 1.7 s.
        /// </summary>
        const float FADE_SPEED = 150.0f;
        /// <summary>
        /// Starting Y of the lives HUD and lower clamp of its damper. UpdateIntro moves it toward
        /// SC_HUD_LIVES_TOMB.Y at HUD_SPEED units per second.
        /// </summary>
        const float HUD_MIN = -200;
        const float HUD_SPEED = 500.0f;

        readonly Game1 game;
        readonly DegreeManager degreeManager;
        readonly Drums drums;

        int total_lives = 3;
        Degree degree;
        Beat beat;
        /// <summary>
        /// soundIndex counts moves within the current beat. totalIndex keeps counting across beats
        /// and indexes degreeManager's move states: with two 4-move beats, the first move of beat 1
        /// has soundIndex 0 but totalIndex 4.
        /// </summary>
        int beatIndex = 0;
        int drumkit = 0;
        bool degreeCompleted = false;
        InstrInput instrInput;
        int soundIndex = 0;
        int totalIndex = 0;
        int currentLives = 0;
        Color failNoteColor = Color.White;
        Vector2 hudPos = Common.SC_HUD_LIVES_TOMB;

        readonly FloatDamper damperHud;

        public UserDegree(Game1 gameIn, DegreeManager degreeManagerIn, Drums drumsIn)
        {
            game = gameIn;
            degreeManager = degreeManagerIn;
            drums = drumsIn;
            damperHud = new FloatDamper(HUD_MIN, 0.15f);
            hudPos.Y = HUD_MIN;
        }

        public void Update(GameTime gameTime, double currentTime)
        {
            float elapsed = (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 1000;
            // Move times are relative to the start of the current beat, so this offset changes
            // whenever CheckEndOfBeat advances beatIndex.
            double degreeTime = currentTime - degree.GetTimeStart(beatIndex);


            instrInput = drums.Update(gameTime);           

            // After the last move of the last beat there is nothing left to check until the degree ends.
            switch(soundIndex < beat.GetNumMoves ? beat.IsElementCorrect(degreeTime, instrInput.instrument1, instrInput.instrument2, instrInput.instrument3, soundIndex, drumkit) : (int)eMoveResult.None)
            {
                   
                // Results other than Perfect and Miss fall through the switch, so the move stays
                // pending while the fade and finish checks still run.
                case ((int)eMoveResult.Perfect):
                    degreeManager.SetMoveState(totalIndex, false);
                    drums.PlayInstrumentSchool((eInstruments)instrInput.instrument1, gameTime);
                    // Double and triple are tested separately here, so a move with a third
                    // instrument also plays it even when it is not a double.
                    if (beat.IsElementDouble(soundIndex))
                    {
                        drums.PlayInstrumentSchool((eInstruments)(beat.GetInstrument(soundIndex, 1)), gameTime);
                    }
                    if (beat.IsElementTriple(soundIndex))
                    {
                        drums.PlayInstrumentSchool((eInstruments)(beat.GetInstrument(soundIndex, 2)), gameTime);
                    }
                    beat.Reset();
                    soundIndex++;
                    totalIndex++;        
                    // After a rollover the time is measured from the new beat's start, so the
                    // finish check below uses the right beat.
                    if(CheckEndOfBeat())
                        degreeTime = currentTime - degree.GetTimeStart(beatIndex);
                     
                    break;
                case ((int)eMoveResult.Miss):
                    currentLives--;
                    degreeCompleted = false;
                    degreeManager.SetMoveState(totalIndex, true);
                    soundIndex++; 
                    totalIndex++;
                    failNoteColor.A = 255;
                    IAudioManagerService soundBank = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                    soundBank.PlayFX(eFXSound.FailSchool);
                    soundBank.PlayFX(eFXSound.BrokenStick);
                    // Returning here skips the fade and the finish check. degreeCompleted stays
                    // false, so running out of lives counts as failing.
                    if (currentLives < 1)
                    {
                        degreeManager.SetState(gameTime, eGameplayState.Result);
                        return;
                    }
                    if (CheckEndOfBeat())
                        degreeTime = currentTime - degree.GetTimeStart(beatIndex);
                    break;
            }

            // The cast to byte truncates: at 60 frames per second, 255 - 0.0167*150 = 252.5
            // becomes 252.
            failNoteColor.A = (byte)MathHelper.Clamp( failNoteColor.A - elapsed * FADE_SPEED, 0, 255);
            // HasFinished is only consulted on the last beat. On earlier beats, progress depends
            // entirely on moves being hit or missed.
            if ((beatIndex >= (degree.GetNumBeats) -1) && (degree.HasFinished(degreeTime)))
            {
                degreeCompleted = true;
                degreeManager.SetState(gameTime, eGameplayState.Result);
            }
        }
        public void UpdateAutoplay(GameTime gameTime, double currentTime)
        {
            double degreeTime = currentTime - degree.GetTimeStart(beatIndex);
            
            InstrInput readIn = new InstrInput(0);
            
            beat.IsElementAt(degreeTime, soundIndex, ref readIn.instrument1, ref readIn.instrument2, ref readIn.instrument3);
            // IsElementAt writes through ref. Any value other than 7 left in instrument1 makes the
            // move count as played perfectly.
            if (readIn.instrument1 != 7)
            {
                degreeManager.SetMoveState(totalIndex, false);
                    drums.PlayInstrumentSchool((eInstruments)readIn.instrument1, gameTime); 
                if (beat.IsElementDouble(soundIndex))
                {
                    drums.PlayInstrumentSchool((eInstruments)beat.GetInstrument(soundIndex, 1), gameTime);
                }
                if (beat.IsElementTriple(soundIndex))
                {
                    drums.PlayInstrumentSchool((eInstruments)beat.GetInstrument(soundIndex, 2), gameTime);
                }
                beat.Reset();
                soundIndex++;
                totalIndex++;
                              
                if (CheckEndOfBeat())
                {
                    degreeTime = currentTime - degree.GetTimeStart(beatIndex);
                }
            }

            if ((beatIndex >= (degree.GetNumBeats) -1) && (degree.HasFinished(degreeTime)))
            {
                degreeCompleted = true;
                degreeManager.SetState(gameTime, eGameplayState.Result);
            }
        }

        public void UpdateIntro(GameTime gameTime)
        {
            float elapsed = (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 1000;
            // The target rises by 500 units per second and is clamped between -200 and the HUD's
            // resting Y. The damper then eases CurrentValue toward it with factor 0.15.
            damperHud.targetValue = MathHelper.Clamp(damperHud.targetValue + elapsed * HUD_SPEED, HUD_MIN, Common.SC_HUD_LIVES_TOMB.Y);
            damperHud.Update(elapsed);
            // Snapping within 0.2 of the target makes hudPos exactly equal SC_HUD_LIVES_TOMB,
            // which DrawIntro requires before it shows the life icons.
            hudPos.Y = damperHud.CurrentValue > Common.SC_HUD_LIVES_TOMB.Y - 0.2f ? Common.SC_HUD_LIVES_TOMB.Y : damperHud.CurrentValue;
        }
        public void UpdateDecoration(GameTime gameTime)
        {
            float elapsed = (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 1000;
            failNoteColor.A = (byte)MathHelper.Clamp(failNoteColor.A - elapsed * FADE_SPEED, 0, 255);
        }
        public void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {       
            //hud
            spriteBatch.Draw(spriteSheet.GetSingleTexture, hudPos, spriteSheet.GetSpritePosition(10), Color.White);

            
            // Sprite 8 marks a life still held and sprite 9 a lost one. With total_lives 3 and
            // currentLives 1, slot 0 shows 8 and slots 1 and 2 show 9.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_HUD_LIVE_0, spriteSheet.GetSpritePosition(currentLives > 0 ? 8 : 9), Color.White);
            // Slot 0 is always drawn. For total_lives values other than 2 or 3, only that slot
            // appears.
            switch (total_lives)
            {
                case 2:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_HUD_LIVE_1, spriteSheet.GetSpritePosition(currentLives > 1 ? 8 : 9), Color.White); break;
                case 3:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_HUD_LIVE_1, spriteSheet.GetSpritePosition(currentLives > 1 ? 8 : 9), Color.White);
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_HUD_LIVE_2, spriteSheet.GetSpritePosition(currentLives > 2 ? 8 : 9), Color.White); break;
            }

            // Both fail sprites share failNoteColor, so they flash and fade together and disappear
            // at alpha 0.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(21), failNoteColor);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_MISTAKE_NOTE, spriteSheet.GetSpritePosition(22), failNoteColor);
        }
        public void DrawIntro(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {       
            //hud
            spriteBatch.Draw(spriteSheet.GetSingleTexture, hudPos, spriteSheet.GetSpritePosition(10), Color.White);
            // Exact equality holds only after UpdateIntro has snapped hudPos into place. Until
            // then, only the sliding HUD frame is drawn.
            if (hudPos == Common.SC_HUD_LIVES_TOMB)
            {
                spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_HUD_LIVE_0, spriteSheet.GetSpritePosition(currentLives > 0 ? 8 : 9), Color.White);
                switch (total_lives)
                {
                    case 2:
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_HUD_LIVE_1, spriteSheet.GetSpritePosition(currentLives > 1 ? 8 : 9), Color.White); break;
                    case 3:
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_HUD_LIVE_1, spriteSheet.GetSpritePosition(currentLives > 1 ? 8 : 9), Color.White);
                        spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_HUD_LIVE_2, spriteSheet.GetSpritePosition(currentLives > 2 ? 8 : 9), Color.White); break;
                }
            }

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(21), failNoteColor);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.SC_MISTAKE_NOTE, spriteSheet.GetSpritePosition(22), failNoteColor);
        }
        /// <summary>
        /// Must precede Update, UpdateAutoplay and Init, because they all read degree and beat. It
        /// also puts the HUD back at HUD_MIN, ready for UpdateIntro.
        /// </summary>
        public void Start(Degree degreeIn, int drumkitIn, int totalLivesIn)
        {
            degree = degreeIn;
            drumkit = drumkitIn;
            total_lives = totalLivesIn;
            currentLives = totalLivesIn;
            soundIndex = 0;
            beat = degree.GetBeat(0);
            beatIndex = 0;
            soundIndex = 0;
            totalIndex = 0;
            degreeCompleted = false;
            failNoteColor.A = 0;
            instrInput.Reset();
            hudPos.Y = damperHud.CurrentValue = damperHud.targetValue = HUD_MIN;
        }
        /// <summary>
        /// Restarts the same degree with the lives, drumkit and degree from the last Start. It
        /// leaves degreeCompleted and the HUD position untouched.
        /// </summary>
        public void Init()
        {
            currentLives = total_lives;
            soundIndex = 0;
            beat = degree.GetBeat(0);
            beatIndex = 0;
            soundIndex = 0;
            totalIndex = 0;
            failNoteColor.A = 0;
            instrInput.Reset();
        }
        public int GetCurrentBeat()
        {
            return beatIndex;
        }
        public bool DegreeCompleted()
        {
            return degreeCompleted;
        }
        public bool FailNoteNotVisible()
        {
            return failNoteColor.A == 0;
        }
        public void SetDegreeCompleted()
        {
            degreeCompleted = true;
        }

        /// <summary>
        /// On the last beat, soundIndex is left equal to GetNumMoves. The guard before
        /// IsElementCorrect in Update relies on this to stop checking moves.
        /// </summary>
        bool CheckEndOfBeat()
        {
            if (soundIndex == beat.GetNumMoves)
            {
                if (beatIndex < (degree.GetNumBeats) - 1)
                {
                    beatIndex++;
                    beat = degree.GetBeat(beatIndex);
                    soundIndex = 0;
                    return true;
                }
            }
            return false;
        }
    }
}
