/*
 * Runs the lesson screen on top of GameSchool. StartGame loads a beat's moves into the pooled
 * items, and SetInfo sets the speed, the approach time and the metronome. Each frame, Update
 * advances the items that are within timeToGoal of their time, and Draw renders them over an
 * animated background. The background combines 21 blinking decoration notes and a set of wheels
 * that share one slowly decaying rotation. Items are walked from movesCompleted onward, so their
 * order in itemList must follow the beat's time order.
 */
using ContentBeat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    class GameLessons : GameSchool
    {
        private const int BEAT_OFFSET = 15;

        private const float FADE_SPEED_NOTE = 80f;

        string beatName, difficulty;
        float wheelRotation, wheelSpeed;

        /// <summary>
        /// Indices 0 to 20 are filled in the constructor; the loops in UpdateDecoration and
        /// DrawBackground visit every index below Common.S_NUM_DECO_NOTE, so each of those must be
        /// assigned here.
        /// </summary>
        readonly BlinkObj[] decoNotes;

        public GameLessons(Game1 game) : base(game)
        {
            this.beatName = "";
            this.difficulty = "";

            this.decoNotes = new BlinkObj[Common.S_NUM_DECO_NOTE];

            // Each note's fade speed is 80 plus a random amount from
            // MoreMathHelper.GetRandomFloat(0, 80), so the notes blink out of step; the last
            // argument alternates between 2 and 3 from one note to the next.
            this.decoNotes[0] = new BlinkObj(Common.S_NOTES_0, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
            this.decoNotes[1] = new BlinkObj(Common.S_NOTES_1, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 3);
            this.decoNotes[2] = new BlinkObj(Common.S_NOTES_2, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
            this.decoNotes[3] = new BlinkObj(Common.S_NOTES_3, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 3);
            this.decoNotes[4] = new BlinkObj(Common.S_NOTES_4, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
            this.decoNotes[5] = new BlinkObj(Common.S_NOTES_5, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 3);
            this.decoNotes[6] = new BlinkObj(Common.S_NOTES_6, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
            this.decoNotes[7] = new BlinkObj(Common.S_NOTES_7, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 3);
            this.decoNotes[8] = new BlinkObj(Common.S_NOTES_8, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
            this.decoNotes[9] = new BlinkObj(Common.S_NOTES_9, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 3);
            this.decoNotes[10] = new BlinkObj(Common.S_NOTES_10, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
            this.decoNotes[11] = new BlinkObj(Common.S_NOTES_11, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 3);
            this.decoNotes[12] = new BlinkObj(Common.S_NOTES_12, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
            this.decoNotes[13] = new BlinkObj(Common.S_NOTES_13, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 3);
            this.decoNotes[14] = new BlinkObj(Common.S_NOTES_14, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
            this.decoNotes[15] = new BlinkObj(Common.S_NOTES_15, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 3);
            this.decoNotes[16] = new BlinkObj(Common.S_NOTES_16, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
            this.decoNotes[17] = new BlinkObj(Common.S_NOTES_17, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 3);
            this.decoNotes[18] = new BlinkObj(Common.S_NOTES_18, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
            this.decoNotes[19] = new BlinkObj(Common.S_NOTES_19, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 3);
            this.decoNotes[20] = new BlinkObj(Common.S_NOTES_20, FADE_SPEED_NOTE + MoreMathHelper.GetRandomFloat(0f, FADE_SPEED_NOTE), 2);
        }

        public void Update(GameTime gameTime, double currentTime)
        {
            float timeStep = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;

            // Starts at the first uncompleted move and stops at the first move not yet within
            // timeToGoal of currentTime; for example, with timeToGoal 1980 and currentTime 1000,
            // moves timed up to 2980 are updated.
            int num = this.movesCompleted;
            while (num < this.totalMoves &&
                this.itemList[num].time - currentTime <= this.timeToGoal)
            {
                // movesCompleted grows by one for each item whose Update returns true while num
                // keeps walking, so the scan's starting point only moves on the next frame.
                this.movesCompleted = this.itemList[num].Update(timeStep, this.speed) ? this.movesCompleted + 1 : this.movesCompleted;
                num++;
            }

            // The metronome and decoration advance every frame, even when no move is in range.
            metronome.Update(gameTime);
            UpdateDecoration(gameTime);
        }

        public void UpdateDecoration(GameTime gameTime)
        {
            // Elapsed seconds for this frame.
            float ste = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;

            for (int i = 0; i < Common.S_NUM_DECO_NOTE; i++)
            {
                this.decoNotes[i].Update(gameTime);
            }

            // wheelSpeed decays by 2.5 per second and never drops below 2; starting from 0, the
            // clamp lifts it to 2 on the first frame, after which the rotation drops by about
            // 0.033 radians per frame at 60 fps.
            this.wheelSpeed = MoreMathHelper.ClampMin(this.wheelSpeed - ste * INC_SPEED, MIN_SPEED);
            this.wheelRotation -= ste * this.wheelSpeed;
        }

        public void Draw()
        {
            DrawBackground(this.wheelRotation);
            this.metronome.Draw(spriteBatch, spriteSheet.GetSingleTexture, spriteSheet.GetSpritePosition(1), spriteSheet.GetSpritePosition(23));

            int num = this.movesCompleted;
            // Draws from the first uncompleted move and stops at the first item that is not alive,
            // so a dead item hides every later one for this frame.
            while (num < this.totalMoves && this.itemList[num].alive)
            {
                this.itemList[num].DrawLesson(spriteBatch, spriteSheet);
                num++;
            }

            game.DrawString14(spriteBatch, eAlignment.Left, beatName, CommonText.S_LESSON_NAME, 0f, Color.Black);
            game.DrawString14(spriteBatch, eAlignment.Left, difficulty, CommonText.S_LESSON_DIFFICULTY, 0f, Color.Black);
        }

        /// <summary>
        /// Issues the layers in this order: base image, owls, decoration notes, black wheels,
        /// coloured wheels, then two copies of sprite 7.
        /// </summary>
        public void DrawBackground(float wheelRotationIn)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(0), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_OWLS, spriteSheet.GetSpritePosition(6), Color.White);//BackGroundOwls

            for (int i = 0; i < Common.S_NUM_DECO_NOTE; i++)
            {
                this.decoNotes[i].Draw(spriteBatch, spriteSheet);
            }

            // Every wheel gets the same rotation in radians about the origin constant for its
            // size, so all wheels turn together.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_BLACK_B_0, spriteSheet.GetSpritePosition(8), Color.White, wheelRotationIn, Common.S_WHEEL_BLACK_B_ORI, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_BLACK_B_1, spriteSheet.GetSpritePosition(8), Color.White, wheelRotationIn, Common.S_WHEEL_BLACK_B_ORI, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_BLACK_B_2, spriteSheet.GetSpritePosition(8), Color.White, wheelRotationIn, Common.S_WHEEL_BLACK_B_ORI, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_BLACK_B_3, spriteSheet.GetSpritePosition(8), Color.White, wheelRotationIn, Common.S_WHEEL_BLACK_B_ORI, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_BLACK_B_4, spriteSheet.GetSpritePosition(8), Color.White, wheelRotationIn, Common.S_WHEEL_BLACK_B_ORI, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_BLACK_B_5, spriteSheet.GetSpritePosition(8), Color.White, wheelRotationIn, Common.S_WHEEL_BLACK_B_ORI, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_BLACK_M_0, spriteSheet.GetSpritePosition(9), Color.White, wheelRotationIn, Common.S_WHEEL_BLACK_M_ORI, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_BLACK_M_1, spriteSheet.GetSpritePosition(9), Color.White, wheelRotationIn, Common.S_WHEEL_BLACK_M_ORI, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_BLACK_S_0, spriteSheet.GetSpritePosition(10), Color.White, wheelRotationIn, Common.S_WHEEL_BLACK_S_ORI, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_BLACK_S_1, spriteSheet.GetSpritePosition(10), Color.White, wheelRotationIn, Common.S_WHEEL_BLACK_S_ORI, 1f, SpriteEffects.None, 1f);

            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_M_0, spriteSheet.GetSpritePosition(12), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_M_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_M_1, spriteSheet.GetSpritePosition(12), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_M_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_M_2, spriteSheet.GetSpritePosition(12), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_M_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_M_3, spriteSheet.GetSpritePosition(12), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_M_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_M_4, spriteSheet.GetSpritePosition(12), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_M_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_S_0, spriteSheet.GetSpritePosition(13), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_S_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_S_1, spriteSheet.GetSpritePosition(13), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_S_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_S_2, spriteSheet.GetSpritePosition(13), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_S_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_S_3, spriteSheet.GetSpritePosition(13), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_S_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_S_4, spriteSheet.GetSpritePosition(13), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_S_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_S_5, spriteSheet.GetSpritePosition(13), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_S_OR, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_WHEEL_COLOUR_VS_0, spriteSheet.GetSpritePosition(14), Color.White, wheelRotationIn, Common.S_WHEEL_COLOUR_VS_OR, 1f, SpriteEffects.None, 1f);
            // The same sprite index 7 that Fire draws, placed at fixed positions, with this copy
            // flipped horizontally.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_OWLS_SINGLE_0, spriteSheet.GetSpritePosition(7), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.S_OWLS_SINGLE_1, spriteSheet.GetSpritePosition(7), Color.White);
        }

        public void StartGame(Beat beat, eDrumkitType drumkit, bool hide)
        {
            // local_index always equals j here; beat.GetNumMoves must not exceed the 179-slot
            // pool, or the array access throws.
            int local_index = 0;

            for (int j = 0; j < beat.GetNumMoves; j++)
            {
                // Reset runs before the instruments are added, so they are set on a freshly reset
                // slot.
                this.itemList[local_index].Reset();

                for (int k = 0; k < beat.GetBeatElement(j).instrList.Count; k++)
                {
                    this.itemList[local_index].SetInstrument(beat.GetInstrument(j, k));
                }
                                
                this.itemList[local_index].SetTime(beat.GetBeatElement(j).time);
                // BEAT_OFFSET 15 is passed together with the drumkit to choose the item's text
                // index.
                this.itemList[local_index].SetTextIndex(drumkit, BEAT_OFFSET);

                // hide applies to every move of the beat.
                if (hide)
                    this.itemList[local_index].SetHide();

                local_index++;
            }

            // movesCompleted is left as it is; base Reset is what sets it back to 0.
            this.totalMoves = local_index;
        }

        public void SetInfo(string name, string diff, float speedIn)
        {
            beatName = name;
            difficulty = diff;
            speed = speedIn;
            // Must come after speed is assigned, since TimeToGoalFromSpeed reads that field: 450
            // gives 1980, 650 gives 1355, and any other speed gives -1, under which Update only
            // advances a move once currentTime has passed its time by at least 1.
            timeToGoal = TimeToGoalFromSpeed();

            // The metronome is initialized with the same speed as the moves.
            metronome.InitLesson(speed);
        }
    }
}
