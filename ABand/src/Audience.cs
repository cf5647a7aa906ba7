/*
 * Draws a crowd of 75 looping animated figures in three equal bands of 25, each band using its own
 * frame range, plus a front row of 10 static sprites drawn over them. The constructor sizes each
 * band's animations from that band's inclusive frame range. Initialize must then run to assign
 * texture indices, positions and random flips. Draw renders the three bands first and the front
 * row afterwards, so the front row overlaps them. The textIndex passed to Initialize is added to
 * every texture index, so all figures shift within the sprite sheet together.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ABand;

namespace ABand
{
    public class Audience
    {
        private const int FRONT_LINE = 10;
        private const int NUM_ANIMS = 75;
        private const int MAX_BACK_0 = 25;
        private const int MAX_BACK_1 = 25;
        /// <summary>
        /// Whatever is left of NUM_ANIMS after the first two bands, 75 - 25 - 25 = 25, so the three
        /// bands always cover the whole array.
        /// </summary>
        private const int MAX_BACK_2 = NUM_ANIMS - MAX_BACK_0 - MAX_BACK_1;

        private readonly AnimHelper[] audienceAnim = new AnimHelper[NUM_ANIMS];
        /// <summary>
        /// Kept in an array of structs, so calls like audienceFirst[i].SetPos change the array
        /// element itself; copying an element into a local first would change only the copy.
        /// </summary>
        struct FirstRow
        {
            Vector2 position;
            int texIndex;
            SpriteEffects effect;

            public Vector2 GetPos ( ) { return position;}
            public void SetPos (Vector2 v ) { position = v;}
            public int GetIndex() { return texIndex;}
            public void SetIndex ( int i ) { texIndex = i;}
            public SpriteEffects GetEffect ( ) { return effect;}
            public void SetEffect ( SpriteEffects eff ) { effect = eff;}
        }

        private readonly FirstRow[] audienceFirst = new FirstRow [FRONT_LINE];

        #region Constructor
        public Audience( )
        {
            int min = 0;
            int max = MAX_BACK_0;

            for (int i = min; i < max; i++)
            {
                // The frame count is END - START + 1 because both bounds are inclusive; for
                // example, a range from 4 to 9 gives 6 frames.
                audienceAnim[i] = new AnimHelper(-1, Common.AUDIENCE26_END - Common.AUDIENCE26_START + 1);
            }

            min = max;
            max += MAX_BACK_1;
            for (int i = min; i < max; i++)
            {
                audienceAnim[i] = new AnimHelper(-1, Common.AUDIENCE47_END - Common.AUDIENCE47_START + 1);
            }

            min = max;
            max += MAX_BACK_2;

            for (int i = min; i < max; i++)
            {
                audienceAnim[i] = new AnimHelper(-1, Common.AUDIENCE48_END - Common.AUDIENCE48_START + 1);
            }
        }

        #endregion

        #region Initialization
        /// <summary>
        /// Until this runs, the front row keeps default struct values: position (0,0), texture
        /// index 0 and no flip.
        /// </summary>
        public void Initialize(int textIndex)
        {
            Vector2 firstPos = new Vector2(200f, 300f);

            for (int i = 0; i < FRONT_LINE; i++)
            {
                audienceFirst[i].SetPos(firstPos);
                audienceFirst[i].SetIndex((MoreMathHelper.GetRandomInteger(2)) + textIndex);
                audienceFirst[i].SetEffect(MoreMathHelper.GetRandomInteger(2) == 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None);

                // Each sprite steps right by a random 70 to 100 and is capped at 1100, so the
                // tenth sprite lands between 200 + 9*70 = 830 and 1100.
                firstPos.Y = MoreMathHelper.GetRandomFloat(290f, 310f);
                firstPos.X = MoreMathHelper.ClampMax(firstPos.X + MoreMathHelper.GetRandomFloat(70f, 100f), 1100f);
            }

            for (int i = 0; i < NUM_ANIMS; i++)
            {
                // Indices 0 to 24 use the AUDIENCE26 frames, 25 to 49 use AUDIENCE47, and 50 to 74
                // use AUDIENCE48, matching the bands built in the constructor.
                if (i < MAX_BACK_0)
                    audienceAnim[i].SetTextIndex(textIndex + Common.AUDIENCE26);
                else if (i >= MAX_BACK_0 && i < MAX_BACK_0 + MAX_BACK_1)
                    audienceAnim[i].SetTextIndex(textIndex + Common.AUDIENCE47);
                else
                    audienceAnim[i].SetTextIndex(textIndex + Common.AUDIENCE48);

                audienceAnim[i].InitPositionOffset(MoreMathHelper.GetRandomVector2(215 , 1000, 260, 280), MoreMathHelper.GetRandomInteger(4) + 3);

            }

        }
        #endregion

        #region Draw
        public void Draw(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, GameTime gameTime)
        {
            for (int i = 0; i < NUM_ANIMS; i++)
            {
                audienceAnim[i].DrawLoopAnim(spriteBatch, spriteSheet, gameTime);
            }

            // The front row is drawn after the animated bands, so it appears on top of them.
            for (int i = 0; i < FRONT_LINE; i++)
                spriteBatch.Draw(spriteSheet.GetSingleTexture, audienceFirst[i].GetPos(), spriteSheet.GetSpritePosition(audienceFirst[i].GetIndex()), Color.White, 0f,
                            Vector2.Zero, 1f, audienceFirst[i].GetEffect() , 1f);
        }

        #endregion
    }
}
