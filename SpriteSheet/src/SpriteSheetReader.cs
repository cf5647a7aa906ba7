using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteSheet
{
    /// <summary>
    /// Reads a sprite sheet written by the content pipeline: the texture, then the count of
    /// sprite rectangles and each rectangle in index order.
    /// </summary>
    public class SpriteSheetReader : ContentTypeReader<SpriteSheetObj>
    {
        protected override SpriteSheetObj Read( ContentReader input, SpriteSheetObj existingInstance )
        {
            Texture2D texture = input.ReadObject<Texture2D>();
            int count = input.ReadInt32();
            List<Rectangle> spriteRectangles = new List<Rectangle>( count );
            for( int i = 0; i < count; i++ )
            {
                spriteRectangles.Add( input.ReadObject<Rectangle>() );
            }
            return new SpriteSheetObj( texture, spriteRectangles );
        }
    }
}
