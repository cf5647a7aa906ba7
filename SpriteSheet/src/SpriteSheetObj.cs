using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteSheet
{
    /// <summary>
    /// One texture holding many sprites; each sprite is a rectangle of it, kept in index order.
    /// </summary>
    public class SpriteSheetObj
    {
        private readonly Texture2D texture;
        private readonly List<Rectangle> spriteRectangles;

        public SpriteSheetObj( Texture2D texture, List<Rectangle> spriteRectangles )
        {
            this.texture = texture;
            this.spriteRectangles = spriteRectangles;
        }

        public Texture2D GetSingleTexture
        {
            get { return texture; }
        }

        public Rectangle GetSpritePosition( int index )
        {
            return spriteRectangles[index];
        }
    }
}
