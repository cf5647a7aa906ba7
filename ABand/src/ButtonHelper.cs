/*
 * Drives and draws animated menu buttons (ButtonObj) and controller-button glyphs (ButtonHelper)
 * from a sprite sheet. ButtonObj keeps its fade in the alpha of its tint: SetButtonState picks the
 * state, size and colours, and Update then fades the alpha in or out by elapsed time or pulses the
 * scale while Selected. A finished FadeIn hands over to Selected or NotSelected, based on the
 * isSelected flag passed to that Update. The Draw overloads always render the sprite, while
 * DrawInk adds an ink sprite and one or two lines of text only while alpha is above zero.
 * ButtonHelper draws glyphs by adding fixed offsets to one base sprite index.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using SpriteSheet;

namespace ABand
{
    class ButtonObj
    {
        /// <summary>
        /// Alpha units per second, so a full 0 to 255 fade takes about 0.64 s.
        /// </summary>
        const float FADE_SPEED = 400f;

        /// <summary>
        /// Pulse period in milliseconds, since it is applied to TotalGameTime.TotalMilliseconds.
        /// </summary>
        const float SIZE_PERIOD = 666f;

        /// <summary>
        /// Scale bounds of the Selected pulse, 5% either side of normal size.
        /// </summary>
        const float MIN_SIZE = 0.95f;

        const float MAX_SIZE = 1.05f;

        readonly Game1 game;


        readonly int texIndex;

        readonly int inkIndex;

        /// <summary>
        /// Left empty by every constructor except the two-text one; DrawInk tests it for "" to
        /// choose one or two text lines.
        /// </summary>
        readonly string textButton = "";

        readonly string textButton2 = "";

        readonly Vector2 position = Vector2.Zero;

        readonly Vector2 posInk = Vector2.Zero;

        readonly Vector2 posText = Vector2.Zero;

        /// <summary>
        /// Its alpha channel is the fade level that FadeIn and FadeOut change and that DrawInk
        /// checks.
        /// </summary>
        Color color = Common.M_COLOR_BLACK_BUTTO;

        Color fontColor = Common.M_COLOR_GRAY;

        eButtonState state = eButtonState.NotSelected;

        /// <summary>
        /// Scale that SetButtonState restores, so a pulse never leaves the button at an odd size.
        /// </summary>
        readonly float defaultSize = 1f;

        float size = 1f;

        readonly Vector2 origin = Vector2.Zero;


        /// <summary>
        /// Single-line button: textButton2 stays "", so DrawInk draws one centred line.
        /// </summary>
        public ButtonObj(Game1 game, Vector2 position,
            Vector2 posInk, Vector2 posText, Vector2 origin, int index, int inkIndex, string text)
        {
            this.game = game;

            this.position = position;
            this.posInk = posInk;
            this.posText = posText;

            this.textButton = text;

            texIndex = index;

            this.inkIndex = inkIndex;


            this.origin = origin;
        }


        /// <summary>
        /// Two-line button: DrawInk draws text2 25 pixels below text.
        /// </summary>
        public ButtonObj(Game1 game, Vector2 position,
            Vector2 posInk, Vector2 posText, Vector2 origin, int index, int inkIndex, string text, string text2)
        {
            this.game = game;

            this.position = position;
            this.posInk = posInk;
            this.posText = posText;

            this.textButton = text;

            this.textButton2 = text2;

            texIndex = index;

            this.inkIndex = inkIndex;


            this.origin = origin;
        }


        /// <summary>
        /// Sprite-only button with a custom base scale; posInk, posText, inkIndex and both texts
        /// keep their defaults.
        /// </summary>
        public ButtonObj(Game1 game, Vector2 position, Vector2 origin, int index, float defaultSize)
        {
            this.game = game;
            this.position = position;
            texIndex = index;
            this.defaultSize = defaultSize;
            size = defaultSize;

            this.origin = origin;
        }


        public void Update(GameTime gameTime, bool isSelected)
        {
            // Frame time in seconds, scaled by FADE_SPEED to get the alpha step.
            float deltaSeconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;

            switch (state)
            {
                case eButtonState.Selected:
                    // The phase comes from total game time, so the pulse follows the game clock
                    // rather than the moment of selection; e.g. 1500 ms gives 1500 % 666 = 168 ms
                    // into the cycle.
                    float sizeTime = (float)gameTime.TotalGameTime.TotalMilliseconds % SIZE_PERIOD;
                    size = (float)MoreMathHelper.SinTransition(sizeTime, SIZE_PERIOD, MIN_SIZE, MAX_SIZE);
                    break;

                case eButtonState.FadeIn:

                    // Adds in float and clamps before the byte cast so the alpha cannot wrap; e.g.
                    // A = 250 plus 0.016 s × 400 = 256.4 clamps to 255.
                    float f = MathHelper.Clamp(color.A + deltaSeconds * FADE_SPEED, 0f, 255f);

                    color.A = (byte)f;
                    // The text fades in step with the sprite.
                    fontColor.A = color.A;

                    // Full opacity ends the fade-in; SetButtonState then replaces the tint with
                    // white or the button black.
                    if (color.A == 255)
                        SetButtonState(isSelected ? eButtonState.Selected : eButtonState.NotSelected);

                    break;

                case eButtonState.FadeOut:

                    // Clamped at 0 so the byte cannot wrap; FadeOut stays the state at zero alpha,
                    // and DrawInk then draws nothing.
                    color.A = (byte)MathHelper.Clamp(color.A - deltaSeconds * FADE_SPEED, 0f, 255f);
                    fontColor.A = color.A;

                    break;
            }
        }


        /// <summary>
        /// Draws with the button's own sprite index whatever the alpha, using the current tint and
        /// pulse scale.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    position,
                    spriteSheet.GetSpritePosition(texIndex),
                    color, 0.0f, origin, size, SpriteEffects.None, 1f);
        }


        /// <summary>
        /// Same as Draw, but with a caller-chosen sprite index.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet, int textureIndex)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    position,
                    spriteSheet.GetSpritePosition(textureIndex),
                    color, 0.0f, origin, size, SpriteEffects.None, 1f);
        }


        /// <summary>
        /// Also overrides position and origin, keeping this button's tint and scale.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet,
            int textureIndex, Vector2 positionIn, Vector2 originIn)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    positionIn,
                    spriteSheet.GetSpritePosition(textureIndex),
                    color, 0.0f, originIn, size, SpriteEffects.None, 1f);
        }


        /// <summary>
        /// Only the text takes the rotation; both sprites are drawn unrotated.
        /// </summary>
        public void DrawInk(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet, float rotation = 0f)
        {
            if (color.A > 0)
            {
                spriteBatch.Draw(spriteSheet.GetSingleTexture,
                                position,
                                spriteSheet.GetSpritePosition(texIndex),
                                color, 0.0f, origin, size, SpriteEffects.None, 1f);
                // The ink sprite uses the short Draw overload, so it is neither scaled by the
                // pulse nor offset by origin.
                spriteBatch.Draw(spriteSheet.GetSingleTexture,
                                posInk,
                                spriteSheet.GetSpritePosition(inkIndex),
                                color);

                if (textButton2 == "")
                    game.DrawString20(spriteBatch, eAlignment.Centre, textButton,
                        posText, rotation, fontColor);
                else
                {
                    Vector2 pos = posText;
                    game.DrawString20(spriteBatch, eAlignment.Centre, textButton,
                        pos, rotation, fontColor);
                    // pos is a Vector2 copy, so moving it down 25 pixels leaves posText unchanged.
                    pos.Y += 25;
                    game.DrawString20(spriteBatch, eAlignment.Centre, textButton2,
                        pos, rotation, fontColor);
                }
            }
        }


        /// <summary>
        /// Resets size on every change, so leaving Selected mid-pulse returns to defaultSize.
        /// </summary>
        public void SetButtonState(eButtonState newState)
        {
            state = newState;
            size = defaultSize;

            switch (state)
            {
                // Selected and Active share the opaque white tint; FadeIn and FadeOut keep the
                // current color so a fade continues from its present alpha.
                case eButtonState.Selected:
                case eButtonState.Active:

                    color = Color.White;
                    break;

                case eButtonState.NotSelected:

                    color = Common.M_COLOR_BLACK_BUTTO;
                    break;
            }

            // This replaces fontColor's alpha with the constant's; during a fade the next Update
            // sets it back to color.A.
            fontColor = (state == eButtonState.Selected) ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY;
        }


        public Vector2 GetButtonPosition()
        {
            return position;
        }


        public eButtonState GetButtonState()
        {
            return state;
        }
    }


    public class ButtonHelper
    {
        /// <summary>
        /// Base sprite index: offsets 0 and 1 are the A and B foregrounds, and 4 and 5 their
        /// backings.
        /// </summary>
        readonly int textIndex;


        public ButtonHelper(int index)
        {
            textIndex = index;
        }


        /// <summary>
        /// The eButtonType value is added as an offset to the base index.
        /// </summary>
        public void DrawButton(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet, eButtonType type, Vector2 position, float scale)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    position,
                    spriteSheet.GetSpritePosition(textIndex + (int)type),
                    Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 1f);
        }


        /// <summary>
        /// Backing (+4) is drawn before the foreground (+0) at the same spot; with equal layer
        /// depth the later call normally lands on top.
        /// </summary>
        public void DrawAButton(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    Common.M_BUTTON_A,
                    spriteSheet.GetSpritePosition(textIndex + 4),
                    Color.White, 0.0f, Vector2.Zero, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    Common.M_BUTTON_A,
                    spriteSheet.GetSpritePosition(textIndex),
                    Color.White, 0.0f, Vector2.Zero, 1f, SpriteEffects.None, 1f);
        }


        /// <summary>
        /// Same layering as the A glyph, using offsets 5 and 1 at the B position.
        /// </summary>
        public void DrawBButton(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    Common.M_BUTTON_B,
                    spriteSheet.GetSpritePosition(textIndex + 5),
                    Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    Common.M_BUTTON_B,
                    spriteSheet.GetSpritePosition(textIndex + 1),
                    Color.White);
        }


        /// <summary>
        /// Both backings are drawn first and both foregrounds second, so neither glyph's backing
        /// covers the other's foreground.
        /// </summary>
        public void DrawABButton(SpriteBatch spriteBatch, SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    Common.M_BUTTON_A,
                    spriteSheet.GetSpritePosition(textIndex + 4),
                    Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    Common.M_BUTTON_B,
                    spriteSheet.GetSpritePosition(textIndex + 5),
                    Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    Common.M_BUTTON_A,
                    spriteSheet.GetSpritePosition(textIndex),
                    Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    Common.M_BUTTON_B,
                    spriteSheet.GetSpritePosition(textIndex + 1),
                    Color.White);
        }
    }
}
