/*
 * Base for the school modes, holding a fixed pool of 179 GameSchoolItem objects reused across
 * beats, the metronome, and the move counters that subclasses advance. LoadContent must run before
 * any drawing, since the sprite batch and sheet are only set there.
 */
using ContentBeat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    class GameSchool
    {
        const int MAX_NUM_MOVES = 179;

        private const int TIME_TO_GOAL_450 = 1980;
        private const int TIME_TO_GOAL_650 = 1355;

        /// <summary>
        /// Rates for GameLessons.UpdateDecoration, where the wheel slows by INC_SPEED per second
        /// down to MIN_SPEED.
        /// </summary>
        protected const float INC_SPEED = 2.50f;
        protected const float MIN_SPEED = 2.00f;
 
        protected readonly Game1 game;
        protected SpriteBatch spriteBatch;
        protected SpriteSheet.SpriteSheetObj spriteSheet;
        protected readonly SchoolMetronome metronome;

        protected int totalMoves, movesCompleted;
        protected float speed;
        protected float timeToGoal = TIME_TO_GOAL_450;
        /// <summary>
        /// Allocated once; totalMoves marks how many slots the current beat uses.
        /// </summary>
        protected readonly GameSchoolItem[] itemList = new GameSchoolItem[MAX_NUM_MOVES];

        protected GameSchool(Game1 game)
        {
            this.game = game;
            this.metronome = new SchoolMetronome();

            for (int i = 0; i < GameSchool.MAX_NUM_MOVES; i++)
            {
                this.itemList[i] = new GameSchoolItem();
            }
        }

        public void LoadContent(SpriteBatch spriteBatchIn, SpriteSheet.SpriteSheetObj spriteSheetIn)
        {
            this.spriteSheet = spriteSheetIn;
            this.spriteBatch = spriteBatchIn;
        }

        public virtual void Reset()
        {
            this.totalMoves = 0;
            this.movesCompleted = 0;

            for (int i = 0; i < GameSchool.MAX_NUM_MOVES; i++)
            {
                this.itemList[i].Reset();
            }
        }

        /// <summary>
        /// moveIndex must be below 179, or the array access throws.
        /// </summary>
        public void SetMoveState(int moveIndex, bool fail)
        {
            if (fail)
            {
                this.itemList[moveIndex].SetFail();
            }
            else
            {
                this.itemList[moveIndex].SetPlayed();
            }
        }

        /// <summary>
        /// Uses exact float comparison, so only the speeds 450 and 650 map to a time, and any other
        /// speed yields -1.
        /// </summary>
        protected float TimeToGoalFromSpeed()
        {
            if (this.speed == 450f)
            {
                return TIME_TO_GOAL_450;
            }
            else if (this.speed == 650f)
            {
                return TIME_TO_GOAL_650;
            }

            return -1;
        }
    }
}
