/*
 * Lights and animates a grid of 90 tiles laid out 18 per row, in an arcade mode and a
 * random-colour mode. In arcade mode InitArcade resets every tile, ActivateArcadeTile lights
 * random tiles one at a time with a countdown between them, and lighting the last one sets every
 * tile blinking; UpdateArcade advances the blink and DrawArcade draws the band backdrop under the
 * tiles. In random mode InitRandom picks one of four patterns and stores it, and UpdateRandomColor
 * either advances every tile's colour cycle or, for the canvas pattern, splashes an instrument
 * colour around a random tile. Both update paths also pulse the stage light's alpha that DrawLight
 * uses. LoadContent must run before any draw call.
 */
namespace ABand
{
    #region Using Directives

    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    #endregion

    /// <summary>
    /// Sprite indices of the stage screen sheet.
    /// </summary>
    public enum SpriteIndex
    {
        /// <summary>
        /// The order of this enum is the sprite numbering: each member is cast to int and passed to
        /// GetSpritePosition, so inserting or reordering members changes which sprite every draw
        /// call picks.
        /// </summary>
        StageLight, StageLightRehearsal, ScreenTile,
        Stairs1, Stairs1Day, Stairs1Night, Stairs1Chapter,
        Stairs2, Stairs2Cub, Stairs2Night, Stairs2DayChapter,
        Stairs3Day, Stairs3Night, Stairs3DayGreenScreenChapter, Stairs3DayGreenScreenReprised,
    }

    /// <summary>
    /// Big 2D Tile Screen with all sort of interesting game effects
    /// </summary>
    public class Screen
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="game">Game identifier</param>
        public Screen(Game1 game)
        {
            // aux walks the tile positions left to right and top to bottom, starting at
            // ST_SCREEN_INIT, while row counts the tiles placed so far in the current row.
            Vector2 aux = Common.ST_SCREEN_INIT;
            Int32 row = 0;

            this.game = game;

            // Lays out 90 tiles in rows of 18 spaced 43 pixels apart, which gives 5 rows. Tile i
            // sits at column i % 18 and row i / 18, so tile 19 lands at ST_SCREEN_INIT plus (43,
            // 43). UpdateCanvas and the random init patterns rely on this index-to-grid rule.
            for (Int32 i = 0; i < NUM_TILES; i++)
            {
                this.screenTiles[i] = new Tile(aux);

                row++;

                // After the 18th tile of a row, X goes back to the left edge and Y moves down one
                // tile; otherwise X advances one tile.
                if (row == TILE_ROW)
                {
                    aux.X = Common.ST_SCREEN_INIT.X;
                    aux.Y += TILE_SIZE;

                    row = 0;
                }
                else
                {
                    aux.X += TILE_SIZE;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Load the screen graphical resources.
        /// </summary>
        public void LoadContent()
        {
            // Must run before any draw method, because every draw reads this sheet's texture and
            // sprite rectangles.
            this.spriteSheet = game.Content.Load<SpriteSheet.SpriteSheetObj>(
                "Content\\Textures\\HDReady\\Stage\\Screen");
        }

        /// <summary>
        /// Initializes variables for Arcade mode.
        /// </summary>
        public void InitArcade()
        {
            // Puts every tile back to Inactive with a white colour and a zero blink count. It also
            // zeroes the activated total so ActivateArcadeTile can light all 90 again.
            // arcadeTilesCounter is not reset here, so its countdown carries over from the
            // previous run.
            for (Int32 i = 0; i < NUM_TILES; i++)
            {
                this.screenTiles[i].InitArcade();
            }

            this.arcadeTilesTotal = 0;
        }

        /// <summary>
        /// Initializes variables for Random mode.
        /// </summary>
        public void InitRandom()
        {
            // The chosen pattern is stored because UpdateRandomColor reads it every frame to
            // choose between canvas splashes and colour cycling.
            this.method = (eScreenMethod)MoreMathHelper.GetRandomInteger((Int32)eScreenMethod.Total);

            switch (this.method)
            {
                case eScreenMethod.Diagonal:
                    this.InitDiagonal();
                    break;

                case eScreenMethod.Columns:
                    this.InitColumns();
                    break;

                case eScreenMethod.Rows:
                    this.InitRows();
                    break;

                case eScreenMethod.Canvas:
                    this.InitCanvas();
                    break;
            }
        }

        /// <summary>
        /// Updates the screen for Arcade mode.
        /// </summary>
        /// <param name="gameTime">Game time</param>
        public void UpdateArcade(
            GameTime gameTime)
        {
            // Pulses the stage light. Elapsed time is folded into a repeating 2000 ms cycle and
            // passed to SinTransition with the 200–255 alpha range; only alpha changes. Example:
            // at 4500 ms total, lightTime is 500.
            float lightTime = (float)gameTime.TotalGameTime.TotalMilliseconds % TIME_LIGHT;
            this.lightColor.A = (byte)MoreMathHelper.SinTransition(
                lightTime,
                TIME_LIGHT,
                MIN_LIGHT,
                MAX_LIGHT);

            for (Int32 i = 0; i < NUM_TILES; i++)
            {
                // Only blinking tiles change in this call; Active and Inactive tiles keep their
                // colour.
                this.screenTiles[i].UpdateArcade(gameTime);
            }
        }

        /// <summary>
        /// Updates the screen for Random mode.
        /// </summary>
        /// <param name="gameTime">Game time</param>
        public void UpdateRandomColor(
            GameTime gameTime,
            eInstruments instrument)
        {
            // Same light pulse as UpdateArcade, so DrawLight animates in either mode.
            float lightTime = (float)gameTime.TotalGameTime.TotalMilliseconds % TIME_LIGHT;
            this.lightColor.A = (byte)MoreMathHelper.SinTransition(
                lightTime,
                TIME_LIGHT,
                MIN_LIGHT,
                MAX_LIGHT);

            switch (this.method)
            {
                // Canvas tiles change only when an instrument is hit; with eInstruments.None the
                // screen stays as it was apart from the light. The other patterns advance every
                // tile's colour cycle each frame whatever the instrument.
                case eScreenMethod.Canvas:
                    if (instrument != eInstruments.None)
                    {
                        this.UpdateCanvas(instrument);
                    }
                    break;

                default:
                    for (Int32 i = 0; i < NUM_TILES; i++)
                    {
                        this.screenTiles[i].UpdateRandomColor(gameTime);
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws the screen and the background of the ArcadeGame BackDrop.
        /// </summary>
        /// <param name="spriteBatch">Sprite batch</param>
        /// <param name="bandIndex">Band index</param>
        public void DrawArcade(
            SpriteBatch spriteBatch,
            Int32 bandIndex)
        {
            // The backdrop is drawn first so the tiles drawn afterwards appear on top of it.
            this.DrawBandBackground(spriteBatch, bandIndex);

            for (Int32 i = 0; i < NUM_TILES; i++)
            {
                this.screenTiles[i].Draw(spriteBatch, this.spriteSheet);
            }
        }

        /// <summary>
        /// Draws the screen and does not draw the background of the ArcadeGame BackDrop.
        /// The rehearsal showers sprites will be drawn instead.
        /// </summary>
        /// <param name="spriteBatch">Sprite batch</param>
        public void DrawArcadeRehearsal(SpriteBatch spriteBatch)
        {
            for (Int32 i = 0; i < NUM_TILES; i++)
            {
                this.screenTiles[i].Draw(spriteBatch, this.spriteSheet);
            }
        }

        /// <summary>
        /// Draws the screen.
        /// </summary>
        /// <param name="spriteBatch">Sprite batch</param>
        public void DrawRandomColor(SpriteBatch spriteBatch)
        {
            for (Int32 i = 0; i < NUM_TILES; i++)
            {
                this.screenTiles[i].Draw(spriteBatch, this.spriteSheet);
            }
        }

        /// <summary>
        /// Draws stage light.
        /// </summary>
        /// <param name="spriteBatch">Sprite batch</param>
        /// <param name="rehearsal">In rehearsal or not</param>
        public void DrawLight(
            SpriteBatch spriteBatch,
            bool rehearsal)
        {
            // Tinted with lightColor, whose alpha comes from the last UpdateArcade or
            // UpdateRandomColor call; before either has run it is plain white.
            spriteBatch.Draw(
                spriteSheet.GetSingleTexture,
                Common.ST_SCREEN_LIGHT,
                this.spriteSheet.GetSpritePosition(
                    rehearsal ?
                    (int)SpriteIndex.StageLightRehearsal :
                    (int)SpriteIndex.StageLight),
                this.lightColor);
        }

        /// <summary>
        /// Activates a random inactive tile of the screen.
        /// </summary>
        /// <param name="completed">Completed or not</param>
        /// <returns>Activation result</returns>
        public bool ActivateArcadeTile(ref bool completed)
        {
            // Returns true only on a call that lights a tile. A tile is lit only once
            // arcadeTilesCounter has counted down to zero, and the counter then goes back to 3, so
            // one call in four activates a tile. Example: with the counter at 3, calls 1 to 3
            // return false (3→2→1→0) and call 4 lights a tile. Once all 90 are lit, every call
            // returns false.
            if (this.arcadeTilesTotal < NUM_TILES)
            {
                if (this.arcadeTilesCounter > 0)
                {
                    this.arcadeTilesCounter--;
                    return false;
                }

                bool activated = false;

                // Draws random indices until one hits a tile whose SetActive returns true, that is
                // an Inactive one. Picks of already active tiles are retried, so later tiles take
                // more draws as the screen fills.
                while (activated == false)
                {
                    int indexTile = MoreMathHelper.GetRandomInteger(NUM_TILES);

                    activated = this.screenTiles[indexTile].SetActive();

                    if (activated == true)
                    {
                        this.arcadeTilesTotal++;

                        // The tile that completes the screen switches every tile to blinking and
                        // raises completed. This method only ever sets the flag to true and never
                        // clears it.
                        if (this.arcadeTilesTotal == NUM_TILES)
                        {
                            for (int i = 0; i < NUM_TILES; i++)
                            {
                                this.screenTiles[i].SetBlink();
                            }

                            completed = true;
                        }
                    }
                }

                this.arcadeTilesCounter = MAX_AWESOME;

                return true;
            }

            return false;
        }

        #region Private Methods

        /// <summary>
        /// Initializes Random mode with diagonal pattern.
        /// </summary>
        private void InitDiagonal()
        {
            // interpSign picks whether the phase climbs from 0 or falls from 1.
            int interpSign = MoreMathHelper.GetRandomInteger(1);
            float interp = (interpSign == 0 ? 0.0f : 1.0f);
            float offset = MoreMathHelper.GetRandomFloat(0.01f, 0.04f);

            // The phase steps by offset on every tile in index order and carries over from one
            // row's end to the next row's start. Neighbours along a row and across rows are
            // therefore staggered, giving diagonal bands. Example with offset 0.02, climbing: tile
            // 0 is at 0, tile 17 at 0.34 and tile 18 at 0.36.
            for (int i = 0; i < NUM_TILES; i++)
            {
                this.screenTiles[i].InitRandomColor(Color.Blue, interp);
                interp = (interpSign == 0 ? interp + offset : interp - offset);
            }
        }

        /// <summary>
        /// Initializes Random mode with columnal pattern.
        /// </summary>
        private void InitColumns()
        {
            int interpSign = MoreMathHelper.GetRandomInteger(1);
            float interp = (interpSign == 0 ? 0.0f : 1.0f);
            float offset = MoreMathHelper.GetRandomFloat(0.01f, 0.04f);
            int row = 0;

            // The phase steps by offset along a row and goes back to 0 after every 18th tile. Each
            // column therefore gets the same phase in every row, and the stripes run vertically.
            // Example with offset 0.03, climbing: column 5 starts at 0.15 in all five rows.
            for (int i = 0; i < NUM_TILES; i++)
            {
                this.screenTiles[i].InitRandomColor(Color.Blue, interp);

                row++;

                interp = (interpSign == 0 ? interp + offset : interp - offset);

                if (row == TILE_ROW)
                {
                    interp = 0.0f;
                    row = 0;
                }
            }
        }

        /// <summary>
        /// Initializes Random mode with rowal pattern.
        /// </summary>
        private void InitRows()
        {
            int interpSign = MoreMathHelper.GetRandomInteger(1);
            float interp = (interpSign == 0 ? 0.0f : 1.0f);
            float offset = MoreMathHelper.GetRandomFloat(0.1f, 0.3f);
            int row = 0;

            // The phase changes only after each full row, so all 18 tiles of a row share one value
            // and the stripes run horizontally. The larger 0.1–0.3 offset spreads the phases over
            // the 5 rows. Example with offset 0.2, climbing: the rows get 0, 0.2, 0.4, 0.6 and
            // 0.8.
            for (int i = 0; i < NUM_TILES; i++)
            {
                this.screenTiles[i].InitRandomColor(Color.Blue, interp);

                row++;

                if (row == TILE_ROW)
                {
                    interp = (interpSign == 0 ? interp + offset : interp - offset);
                    row = 0;
                }
            }
        }

        /// <summary>
        /// Initializes Random mode with random canvas effect.
        /// </summary>
        private void InitCanvas()
        {
            // White has no successor in Tile's colour cycle, so both ends of the interpolation are
            // white. In canvas mode tiles change only through UpdateCanvasColor.
            for (int i = 0; i < NUM_TILES; i++)
            {
                this.screenTiles[i].InitRandomColor(Color.White, 1.0f);
            }
        }

        /// <summary>
        /// Updates Random mode with random canvas effect.
        /// </summary>
        /// <param name="instrument">Instrument</param>
        private void UpdateCanvas(
            eInstruments instrument)
        {
            // Splashes the instrument colour onto a random tile and its 3x3 neighbourhood. The hit
            // tile takes the colour fully, edge neighbours blend by 0.5 and corner neighbours by
            // 0.3. Each neighbour is guarded by a row or column bounds check, so no index wraps to
            // the other side of the grid.
            int tileIndex = MoreMathHelper.GetRandomInteger(NUM_TILES);

            Color color = GetColorFromInstrument(instrument);

            this.screenTiles[tileIndex].UpdateCanvasColor(color, 1.0f);

            // The row above exists only from index 18 on.
            if (tileIndex >= TILE_ROW)
            {
                this.screenTiles[tileIndex - TILE_ROW].UpdateCanvasColor(color, 0.5f);

                // (tileIndex - TILE_ROW) % TILE_ROW equals the hit tile's own column. The left
                // diagonal therefore needs a column above 0, and the right diagonal a column below
                // 17.
                if ((tileIndex - TILE_ROW) % TILE_ROW > 0)
                {
                    this.screenTiles[tileIndex - TILE_ROW - 1].UpdateCanvasColor(color, 0.3f);
                }

                if ((tileIndex - TILE_ROW) % TILE_ROW < TILE_ROW - 1)
                {
                    this.screenTiles[tileIndex - TILE_ROW + 1].UpdateCanvasColor(color, 0.3f);
                }
            }

            // Left and right neighbours in the same row are skipped on column 0 and column 17
            // respectively.
            if (tileIndex % TILE_ROW > 0)
            {
                this.screenTiles[tileIndex - 1].UpdateCanvasColor(color, 0.5f);
            }

            if (tileIndex % TILE_ROW < TILE_ROW - 1)
            {
                this.screenTiles[tileIndex + 1].UpdateCanvasColor(color, 0.5f);
            }

            // The row below exists only for indices under 72, that is outside the last row.
            // Example: tile 18 (row 1, column 0) tints tiles 0, 19 and 36 by 0.5 and tiles 1 and
            // 37 by 0.3. It skips 17 and 35, which lie off its left edge.
            if (tileIndex < NUM_TILES - TILE_ROW)
            {
                this.screenTiles[tileIndex + TILE_ROW].UpdateCanvasColor(color, 0.5f);

                if ((tileIndex + TILE_ROW) % TILE_ROW > 0)
                {
                    this.screenTiles[tileIndex + TILE_ROW - 1].UpdateCanvasColor(color, 0.3f);
                }

                if ((tileIndex + TILE_ROW) % TILE_ROW < TILE_ROW - 1)
                {
                    this.screenTiles[tileIndex + TILE_ROW + 1].UpdateCanvasColor(color, 0.3f);
                }
            }
        }

        /// <summary>
        /// Draws Band Background of the ArcadeGame BackDrop, obtained by the band index.
        /// </summary>
        /// <param name="spriteBatch">Sprite batch</param>
        /// <param name="bandIndex">Band Index</param>
        private void DrawBandBackground(
            SpriteBatch spriteBatch,
            Int32 bandIndex)
        {
            // Every three consecutive band indices share one backdrop sprite. Indices outside 0–35
            // match no case and draw no backdrop.
            switch (bandIndex)
            {
                case 0:
                case 1:
                case 2:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs3DayGreenScreenChapter),
                       Color.White);
                    break;

                case 3:
                case 4:
                case 5:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs3DayGreenScreenReprised),
                       Color.White);
                    break;

                case 6:
                case 7:
                case 8:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs3Night),
                       Color.White);
                    break;

                case 9:
                case 10:
                case 11:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs3Day),
                       Color.White);
                    break;

                case 12:
                case 13:
                case 14:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs2Cub),
                       Color.White);
                    break;

                case 15:
                case 16:
                case 17:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs2),
                       Color.White);
                    break;

                case 18:
                case 19:
                case 20:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs2DayChapter),
                       Color.White);
                    break;

                case 21:
                case 22:
                case 23:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs2Night),
                       Color.White);
                    break;

                case 24:
                case 25:
                case 26:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs1Night),
                       Color.White);
                    break;

                case 27:
                case 28:
                case 29:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs1Chapter),
                       Color.White);
                    break;

                case 30:
                case 31:
                case 32:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs1),
                       Color.White);
                    break;

                case 33:
                case 34:
                case 35:
                    spriteBatch.Draw(
                       this.spriteSheet.GetSingleTexture,
                       Common.ST_SCREEN_INIT_ARCADE,
                       spriteSheet.GetSpritePosition((int)SpriteIndex.Stairs1Day),
                       Color.White);
                    break;
            }
        }

        /// <summary>
        /// Gets the color associated with each instrument to play with Canvas mode.
        /// </summary>
        /// <param name="instrument">Instrument identifier</param>
        /// <returns>Color</returns>
        private static Color GetColorFromInstrument(eInstruments instrument)
        {
            // Any instrument without a listed colour, None included, maps to white.
            switch (instrument)
            {
                case eInstruments.Cymbal1:
                    return Color.Yellow;

                case eInstruments.Cymbal2:
                    return Color.Orange;

                case eInstruments.Snare1:
                    return Color.Red;

                case eInstruments.Snare2:
                    return Color.Green;

                case eInstruments.TomTom:
                    return Color.SlateBlue;

                case eInstruments.Bass:
                    return Color.Violet;

                default:
                    return Color.White;
            }
        }

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// MAX_AWESOME is the countdown reloaded after each activation in ActivateArcadeTile.
        /// NUM_TILES / TILE_ROW gives the 5 rows, and TILE_SIZE is both the pixel spacing between
        /// tiles and the step between rows.
        /// </summary>
        private const int MAX_AWESOME = 3;
        private const int NUM_TILES = 90;
        private const int TILE_ROW = 18;
        private const int TILE_SIZE = 43;
        private const int MIN_LIGHT = 200;
        private const int MAX_LIGHT = 255;
        /// <summary>
        /// TIME_LIGHT is the light's pulse period in milliseconds; MIN_LIGHT and MAX_LIGHT bound
        /// its alpha.
        /// </summary>
        private const float TIME_LIGHT = 2000.0f;

        /// <summary>
        /// Total is the count passed to GetRandomInteger in InitRandom and has no case of its own.
        /// </summary>
        private enum eScreenMethod
        {
            Diagonal = 0,
            Columns = 1,
            Rows = 2,
            Canvas = 3,
            Total = 4,
        }

        private readonly Game1 game;
        private SpriteSheet.SpriteSheetObj spriteSheet;
        private readonly Tile[] screenTiles = new Tile[NUM_TILES];
        /// <summary>
        /// Only the alpha channel is ever changed, so the stage light keeps its white tint.
        /// </summary>
        private Color lightColor = Color.White;
        private eScreenMethod method;
        /// <summary>
        /// Starts at 3, so the first activation after construction takes four calls.
        /// </summary>
        private int arcadeTilesCounter = MAX_AWESOME;
        /// <summary>
        /// Counts the tiles activated since InitArcade; reaching 90 starts the blink and stops
        /// further activations.
        /// </summary>
        private int arcadeTilesTotal;

        #endregion
    }
}
