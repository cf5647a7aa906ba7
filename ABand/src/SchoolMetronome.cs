/*
 * Scrolls two copies of a strip texture leftward at a caller-set speed, in pixels per second, and
 * wraps each copy back to the right once it has moved a full tile width off screen. This keeps the
 * strip continuous. Both Init methods reset the tiles and alpha and set the row height and the
 * three goal positions. Update scrolls the tiles and raises the shared alpha, and Draw renders the
 * tiles and goals with the caller's texture regions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace ABand
{
    /// <summary>
    /// Scrolling metronome strip with three goal markers,
    /// shown with a fade in
    /// </summary>
    class SchoolMetronome
    {
        Color color = Color.White;
        Vector2 position = Vector2.Zero;
        Vector2 goal_0 = Vector2.Zero;
        Vector2 goal_1 = Vector2.Zero;
        Vector2 goal_2 = Vector2.Zero;
        float[] positions;
        float speed;

        // Constants
        private const int MAX_TILES = 2;
        /// <summary>
        /// This is the tile width in pixels. The two tiles start at 0 and at this value, so they
        /// sit end to end.
        /// </summary>
        private const float INIT_POS = 1270f * 1;
        private const float FADE_SPEED = 160.0f;



        public SchoolMetronome( )
        {
            this.positions = new float[MAX_TILES];
            this.position.Y = 335f;
            this.positions[0] = 0f;
            this.positions[1] = INIT_POS;
            // Alpha starts at 0, so the strip and goals are invisible until Update fades them in.
            color.A = 0;
        }

        /// <summary>
        /// This differs from InitDegree only in the row height (335) and in using the lesson goal
        /// positions instead of the degree ones.
        /// </summary>
        public void InitLesson(float speedIn)
        {
            this.position.Y = 335f;
            this.positions[0] = 0f;
            this.positions[1] = INIT_POS;
            color.A = 0;
            goal_0 = Common.S_L_MOVE_0;
            goal_1 = Common.S_L_MOVE_1;
            goal_2 = Common.S_L_MOVE_2;
            this.speed = speedIn;
        }

        public void InitDegree(float speedIn)
        {
            this.position.Y = 346f;
            this.positions[0] = 0f;
            this.positions[1] = INIT_POS;
            color.A = 0;
            goal_0 = Common.S_C_MOVE_0;
            goal_1 = Common.S_C_MOVE_1;
            goal_2 = Common.S_C_MOVE_2;
            this.speed = speedIn;
        }

        public void Update(GameTime gameTime)
        {
            float tiempoTranscurrido = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;

            float finalSpeed = speed * tiempoTranscurrido;

            positions[0] -= finalSpeed;
            positions[1] -= finalSpeed;

            // A tile wraps once it reaches -1270. For example, at speed 200, tile 0 gets there
            // after about 6.35 s while tile 1 is near 0, so tile 0 jumps to 1270, right behind
            // tile 1. The else means at most one tile wraps per frame.
            if (positions[0] <= (INIT_POS * -1))
            {
                positions[0] = INIT_POS;
            }
            else if (positions[1] <= (INIT_POS * -1))
            {
                positions[1] = INIT_POS;
            }

            // Alpha rises by 160 per second and reaches 255 after about 1.6 s. Clamping first
            // keeps the value in byte range before the cast.
            float fade = color.A + (tiempoTranscurrido * FADE_SPEED);
            color.A = (byte)MoreMathHelper.ClampMax(fade, 255f);
        }

        public void Draw(SpriteBatch spriteBatch, Texture2D texture, Rectangle rec, Rectangle goal)
        {
            // The single position field is reused for both tiles, and only X changes between the
            // two draws.
            position.X = positions[0];
            spriteBatch.Draw(texture, position, rec, color);

            position.X = positions[1];
            spriteBatch.Draw(texture, position, rec, color);

            // The goals are drawn around the origin Common.S_MOVE_ORIG with the same colour as the
            // tiles, so they fade in together with the strip.
            spriteBatch.Draw(texture, goal_0, goal, color, 0f, Common.S_MOVE_ORIG, 1f, SpriteEffects.None, 0f);
            spriteBatch.Draw(texture, goal_1, goal, color, 0f, Common.S_MOVE_ORIG, 1f, SpriteEffects.None, 0f);
            spriteBatch.Draw(texture, goal_2, goal, color, 0f, Common.S_MOVE_ORIG, 1f, SpriteEffects.None, 0f);
        }
    }
}
