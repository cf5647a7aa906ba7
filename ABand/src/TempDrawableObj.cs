using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;

namespace ABand
{
    /// <summary>
    /// Object that can be drawn temporary
    /// </summary>
    internal class TempDrawableObj
    {
        #region Fields
        // Index of the texture
        protected readonly int texIndex;

        // The position of the object (center point)
        protected Vector2 position = Vector2.Zero;

        // Default position of the object
        private readonly Vector2 positionIni = Vector2.Zero;

        // The color of the object
        protected Color color = Color.White;

        // Speed of the object fade
        protected readonly float fadeSpeed;

        // Rotation of the object (value in radians)
        private float rotation = 0f;

        // Scale of the object
        protected float scale = 1f;

        // Speed of the object
        private Vector2 speed = Vector2.Zero;

        // Position where the object rotate and scale
        protected Vector2 origin = Vector2.Zero;

        // Sign of the fade, when fade directions change
        private bool sign = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the object
        /// </summary>
        /// <param name="position">Initial position of the object (center point)</param>
        /// <param name="fadeSpeed">Speed of the fading</param>
        /// <param name="textureIndex">Index of the texture in the texture list</param>
        public TempDrawableObj(Vector2 position, float fadeSpeed, int textureIndex = 0)
        {
            this.position = position;
            positionIni = position;
            this.fadeSpeed = fadeSpeed;
            texIndex = textureIndex;

            // Alpha 0 is the inactive state: Update, Draw and IsActive all test color.A > 0, so a
            // new object stays hidden until an Activate call.
            color.A = 0;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Initialise new image properties's for the object (rotation, scaling, color...)
        /// </summary>
        /// <param name="rotationIn">Rotation of the object (degrees)</param>
        /// <param name="scaleIn">Scale of the object</param>
        /// <param name="originIn">Origin position used in rotation and scaling</param>
        /// <param name="colorIn">Initial color of the object</param>
        public void Initialise(float rotationIn, float scaleIn, Vector2 originIn, Color colorIn)
        {
            rotation = MathHelper.ToRadians(rotationIn);
            scale = scaleIn;
            origin = originIn;
            color = colorIn;
            // Alpha is forced back to 0 whatever colorIn carries, so re-initialising an object
            // also deactivates it; only ActivateObject or ActivateObjectFadeIn shows it again.
            color.A = 0;
        }

        /// <summary>
        /// Initialise the speed of the object
        /// </summary>
        /// <param name="speedIn">Speed Vector2 to apply the object</param>
        public void Initialise(Vector2 speedIn)
        {
            speed = speedIn;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Update the state of the object
        /// </summary>
        /// <param name="gameTime">Game Time since last update</param>
        public virtual void Update(GameTime gameTime)
        {
            // If the object is active
            if (color.A > 0)
            {
                // Update the fading
                var elapsedS = (float)gameTime.ElapsedGameTime.TotalSeconds;
                // fadeSpeed is in alpha units per second and the byte cast truncates, e.g.
                // fadeSpeed 510 at 60 fps removes 8.5, so 255 goes to 246. A very small fadeSpeed
                // can lose less than 1 per frame and stall at the same alpha.
                color.A = (byte)MathHelper.Clamp(color.A - elapsedS * fadeSpeed, 0, 255);

                // When fade is 0, reset the object
                if (color.A == 0) ResetObject();
            }
        }

        /// <summary>
        /// Update the state of the object FadeIn version
        /// </summary>
        /// <param name="gameTime">Game Time since last update</param>
        public void UpdateFadeIn(GameTime gameTime)
        {
            // If the object is active
            if (color.A > 0)
            {
                // Update the fading
                var elapsedS = (float)gameTime.ElapsedGameTime.TotalSeconds;
                // sign is true while fading in; it flips to false once alpha reaches 255, and from
                // then on the object fades out until it resets at 0.
                if (sign)
                {
                    // Alpha must not pass 255 before the byte cast, or it would wrap to a small
                    // value instead of saturating.
                    color.A = (byte)MoreMathHelper.ClampMax(color.A + elapsedS * fadeSpeed, 255);
                    // Hitting exactly 255 is what ends the fade-in; ClampMax makes sure this is
                    // reached even with a large frame step.
                    sign = (color.A != 255);
                }
                else color.A = (byte)MoreMathHelper.ClampMin(color.A - elapsedS * fadeSpeed, 0);

                // When fade is 0, reset the object
                if (color.A == 0) ResetObject();
            }
        }

        /// <summary>
        /// Update the state of the object with color and position changes
        /// </summary>
        /// <param name="gameTime">Game Time since last update</param>
        public void UpdateColorPosition(GameTime gameTime)
        {
            // If the object is active
            if (color.A > 0)
            {
                // Update the position of the object
                var elapsedS = (float)gameTime.ElapsedGameTime.TotalSeconds;
                // Speed is in pixels per second; the position moves before the fade, so the last
                // frame before the reset still moves.
                position.X += (float)gameTime.ElapsedGameTime.TotalSeconds * speed.X;
                position.Y += (float)gameTime.ElapsedGameTime.TotalSeconds * speed.Y;

                // Update the fading
                color.A = (byte)MathHelper.Clamp(color.A - elapsedS * fadeSpeed, 0, 255);

                // When fade is 0, reset the object
                if (color.A == 0) ResetObject();
            }
        }

        /// <summary>
        /// Draw the static object in the screen (if it's not active, nothing is drawn)
        /// There are different draw methods as number of textures in this object
        /// </summary>
        /// <param name="spriteBatch">Spritebatch to draw</param>
        /// <param name="spriteSheet">The spritesheet with the texture</param>
        public virtual void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            if (color.A > 0)
            {
                // The short Draw overload is used only when there is no rotation or scaling;
                // origin is applied only on the longer call.
                if (rotation == 0f && scale == 1f)
                {
                    // Draws at the top-left of the sprite at position, even though the field is
                    // described as the centre.
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, position, spriteSheet.GetSpritePosition(texIndex), color);
                }
                else spriteBatch.Draw(spriteSheet.GetSingleTexture, position, spriteSheet.GetSpritePosition(texIndex), color, rotation, origin, scale, SpriteEffects.None, 1.0f);
            }
        }

        /// <summary>
        /// Draw the static object in the screen (if it's not active, nothing is drawn)
        /// There are different draw methods as number of textures in this object
        /// </summary>
        /// <param name="spriteBatch">Spritebatch to draw</param>
        /// <param name="spriteSheet">The spritesheet with the texture</param>
        /// <param name="texture">Index of the texture to draw</param>
        public void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet, int texture)
        {
            if (color.A > 0)
            {
                if (rotation == 0f && scale == 1f)
                {
                    // Same as the virtual Draw, but the texture index comes from the caller, so
                    // one object can show different sprites from the sheet.
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, position, spriteSheet.GetSpritePosition(texture), color);
                }
                else spriteBatch.Draw(spriteSheet.GetSingleTexture, position, spriteSheet.GetSpritePosition(texture), color, rotation, origin, scale, SpriteEffects.None, 1.0f);
            }
        }

        /// <summary>
        /// Is the object active?
        /// </summary>
        /// <returns>Active state</returns>
        public bool IsActive()
        {
            return (color.A > 0);
        }

        /// <summary>
        /// Active the object in a temporal way
        /// </summary>
        public void ActivateObject()
        {
            // Each activation starts at full alpha from the starting position, so a moving object
            // that is activated again jumps back.
            color.A = 255;
            position = positionIni;
        }

        /// <summary>
        /// Active the object in a temporal way, fading in first
        /// </summary>
        public void ActivateObjectFadeIn()
        {
            // Alpha 1 is the lowest value still counted as active, so the fade-in starts almost
            // invisible; sign is reset to make the next update fade in.
            color.A = 1;
            sign = true;
            position = positionIni;
        }

        /// <summary>
        /// Reset the object
        /// </summary>
        public void ResetObject()
        {
            // Putting the position back here means an object that fades out and is later drawn
            // again never appears at its old moved spot.
            color.A = 0;
            position = positionIni;
        }
        #endregion
    }
}
