using System.Collections.Generic;
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

namespace SpriteSheet.Pipeline
{
    /// <summary>
    /// A sprite sheet on its way through the pipeline: the texture and the sprite rectangles in index order.
    /// </summary>
    public class SpriteSheetContent
    {
        public TextureContent Texture;
        public List<Rectangle> Rectangles = new List<Rectangle>();
    }

    /// <summary>
    /// Reads a .sheet file: the PNG name (relative to the file), then one "x y width height" line per sprite.
    /// </summary>
    [ContentImporter( ".sheet", DisplayName = "Sprite Sheet Importer", DefaultProcessor = "SpriteSheetProcessor" )]
    public class SpriteSheetImporter : ContentImporter<SpriteSheetContent>
    {
        public override SpriteSheetContent Import( string filename, ContentImporterContext context )
        {
            SpriteSheetContent sheet = new SpriteSheetContent();
            string image = null;
            foreach( string line in File.ReadAllLines( filename ) )
            {
                string text = line.Trim();
                if( text.Length == 0 )
                {
                    continue;
                }
                if( image == null )
                {
                    image = Path.Combine( Path.GetDirectoryName( filename ), text );
                    continue;
                }
                string[] v = text.Split( ' ', System.StringSplitOptions.RemoveEmptyEntries );
                sheet.Rectangles.Add( new Rectangle( int.Parse( v[0] ), int.Parse( v[1] ), int.Parse( v[2] ), int.Parse( v[3] ) ) );
            }
            context.AddDependency( image );
            sheet.Texture = new TextureImporter().Import( image, context );
            return sheet;
        }
    }

    /// <summary>
    /// Turns the sheet's image into a Color texture with premultiplied alpha and no mipmaps.
    /// </summary>
    [ContentProcessor( DisplayName = "Sprite Sheet Processor" )]
    public class SpriteSheetProcessor : ContentProcessor<SpriteSheetContent, SpriteSheetContent>
    {
        public override SpriteSheetContent Process( SpriteSheetContent input, ContentProcessorContext context )
        {
            TextureProcessor processor = new TextureProcessor();
            processor.ColorKeyEnabled = false;
            processor.PremultiplyAlpha = true;
            processor.GenerateMipmaps = false;
            processor.TextureFormat = TextureProcessorOutputFormat.Color;
            input.Texture = (TextureContent)processor.Process( input.Texture, context );
            return input;
        }
    }

    /// <summary>
    /// Writes what SpriteSheet.SpriteSheetReader reads: the texture, the count, then each rectangle.
    /// </summary>
    [ContentTypeWriter]
    public class SpriteSheetWriter : ContentTypeWriter<SpriteSheetContent>
    {
        protected override void Write( ContentWriter output, SpriteSheetContent value )
        {
            output.WriteObject( value.Texture );
            output.Write( value.Rectangles.Count );
            foreach( Rectangle rectangle in value.Rectangles )
            {
                output.WriteObject( rectangle );
            }
        }

        public override string GetRuntimeReader( TargetPlatform targetPlatform )
        {
            return "SpriteSheet.SpriteSheetReader, SpriteSheet";
        }

        public override string GetRuntimeType( TargetPlatform targetPlatform )
        {
            return "SpriteSheet.SpriteSheetObj, SpriteSheet";
        }
    }
}
