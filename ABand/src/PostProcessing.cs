/*
 * Draws a full-screen quad that samples a render target through the RadialColor effect, tinting it
 * with a colour and a distance value that grows after each trigger. LoadContent creates the
 * backbuffer-sized target and loads the effect, and InitPostProcessingVertices builds the quad;
 * both must run before Draw. SetValues sets the colour, restarts the distance at MIN_DISTANCE and
 * stamps the time. Update then raises the distance for two seconds after that stamp.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    class PostProcessing
    {
        #region Constants
        /// <summary>
        /// Distance growth per second; over the 2 s window it adds 0.4, taking 0.5 to 0.9, below
        /// the MAX_DISTANCE clamp.
        /// </summary>
        private const float INCREMENT = 0.2f;
        private const float MIN_DISTANCE = 0.5f;
        private const float MAX_DISTANCE = 1.0f;
        #endregion

        #region Fields
        private readonly Game1 game;

        private GraphicsDevice device;
        private VertexPositionTexture[] ppVertices;                               // Vertices post processing draw
        private RenderTarget2D targetRenderedTo;                                  // Render target to post pocessing
        private Effect postProcessingEffect;                                      // Effect to use post processing

        private float decrementDistance;                                          // Distance to change the screen
        /// <summary>
        /// Total game time in milliseconds of the last SetValues call; it is zero until then, so
        /// the first 2 s of game time also grow the distance, starting from 0.
        /// </summary>
        private float timeInstrumentTouch;                                        // Time since touch the pad
        private Color currentColor;
        #endregion

        #region Constructors
        public PostProcessing(Game1 game)
        {
            this.game = game;
        }
        #endregion

        public void LoadContent()
        {
            device = game.GraphicsDevice;
            // Create a render target matching the backbuffer
            PresentationParameters pp = game.GraphicsDevice.PresentationParameters;
            // Sized to the current backbuffer, with no mipmaps and no depth buffer.
            targetRenderedTo = new RenderTarget2D(device, pp.BackBufferWidth, pp.BackBufferHeight, false, SurfaceFormat.Color, DepthFormat.None);

            postProcessingEffect = game.Content.Load<Effect>(
                "Content" + (char)92 + "Effects" + (char)92 + "PostProcessing");
        }

        public void Update(GameTime gameTime)
        {
            // Get Elapsed Time
            TimeSpan elapsedTime = gameTime.ElapsedGameTime;
            var timeInSec = (float)(elapsedTime.TotalMilliseconds) / 1000f;

            // Initial Touch area in Millisecons
            if (gameTime.TotalGameTime.TotalMilliseconds - timeInstrumentTouch < 2000d)
            {
                // Growth happens only within 2,000 ms of the last SetValues; afterwards the
                // distance holds its value until the next call.
                decrementDistance = MathHelper.Clamp(decrementDistance + (INCREMENT * timeInSec), 0f, MAX_DISTANCE);
            }
        }

        /// <summary>
        /// Initialize Post Processing Vertices
        /// </summary>
        public void InitPostProcessingVertices()
        {
            // Corners are in clip space (-1..1) with texture coordinates 0..1, ordered top-left,
            // top-right, bottom-left, bottom-right for a two-triangle strip.
            ppVertices = new VertexPositionTexture[4];

            int vIndex = 0;
            ppVertices[vIndex++] = new VertexPositionTexture(new Vector3(-1, 1, 0), new Vector2(0, 0));
            ppVertices[vIndex++] = new VertexPositionTexture(new Vector3(1, 1, 0), new Vector2(1, 0));
            ppVertices[vIndex++] = new VertexPositionTexture(new Vector3(-1, -1, 0), new Vector2(0, 1));
            ppVertices[vIndex] = new VertexPositionTexture(new Vector3(1, -1, 0), new Vector2(1, 1));
        }

        /// <summary>
        /// Draw Post Processing
        /// </summary>
        public void Draw()
        {
            postProcessingEffect.CurrentTechnique = postProcessingEffect.Techniques["RadialColor"];
            
            // Assign Parameters
            postProcessingEffect.Parameters["textureToSampleFrom"].SetValue(targetRenderedTo);
            postProcessingEffect.Parameters["decrementDistance"].SetValue(decrementDistance);
            // Colour channels go to the effect as integers in 0–255, not as normalised floats.
            postProcessingEffect.Parameters["rColor"].SetValue((int)currentColor.R);
            postProcessingEffect.Parameters["gColor"].SetValue((int)currentColor.G);
            postProcessingEffect.Parameters["bColor"].SetValue((int)currentColor.B);

            // Apply Effect
            foreach (EffectPass pass in postProcessingEffect.CurrentTechnique.Passes)
            {
                pass.Apply();
                // Two triangles built from the four strip vertices cover the screen, once per
                // effect pass.
                device.DrawUserPrimitives(PrimitiveType.TriangleStrip, ppVertices, 0, 2);
            }
        }

        /// <summary>
        /// Set Post Effect Values
        /// </summary>
        public void SetValues(Color color, GameTime gameTime)
        {
            timeInstrumentTouch = (float)(gameTime.TotalGameTime.TotalMilliseconds);

            currentColor = color;
            // Each call restarts the distance at MIN_DISTANCE, even if an earlier growth window is
            // still running.
            decrementDistance = MIN_DISTANCE;
        }
    }
}
