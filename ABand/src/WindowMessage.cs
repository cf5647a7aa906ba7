/*
 * Base for pop-up windows: holds the game and a sprite batch and draws two sprites from one sheet.
 * First the recIndex sprite is stretched over a 1280 by 720 rectangle and tinted with the
 * background colour, then the bgIndex sprite is drawn untinted at the given position. LoadContent
 * must run before Draw.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using SpriteSheet;

#endregion

namespace ABand
{
    public class WindowMessage
    {
        protected Game1 game;
        protected SpriteBatch spriteBatch;

        readonly Rectangle rec = new Rectangle(0, 0, 1280, 720);
        readonly Vector2 bgPosition = Vector2.Zero;
        
        readonly int recIndex;
        readonly int bgIndex;

        /// <summary>
        /// bgIndex comes before recIndex, so subclasses pass the window sprite first and the
        /// full-screen sprite second.
        /// </summary>
        protected WindowMessage(Game1 game, int bgIndex, int recIndex, Vector2 position)
        {
            this.game = game;
            this.recIndex = recIndex;
            this.bgIndex = bgIndex;
            bgPosition = position;
        }

        public void LoadContent(SpriteBatch spriteBatchIn)
        {
            spriteBatch = spriteBatchIn;
        }

        public virtual void Draw(SpriteSheetObj spriteSheet)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, rec, spriteSheet.GetSpritePosition(recIndex), Common.M_COLOR_BACKGROUND);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, bgPosition, spriteSheet.GetSpritePosition(bgIndex), Color.White);
        }
    }
}
