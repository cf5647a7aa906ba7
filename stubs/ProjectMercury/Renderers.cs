// Stands in for the ProjectMercury particle engine: renderers drawing live particles with a SpriteBatch.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ProjectMercury.Emitters;

namespace ProjectMercury.Renderers
{
    public abstract class Renderer
    {
        public IGraphicsDeviceService GraphicsDeviceService { get; set; }

        public abstract void LoadContent( ContentManager content );

        public abstract void RenderEffect( ParticleEffect effect );
    }

    public class SpriteBatchRenderer : Renderer
    {
        private SpriteBatch spriteBatch;

        public override void LoadContent( ContentManager content )
        {
            spriteBatch = new SpriteBatch( GraphicsDeviceService.GraphicsDevice );
        }

        public override void RenderEffect( ParticleEffect effect )
        {
            // Always additive blending in this stub, whereas ProjectMercury's renderer uses each
            // emitter's own blend mode.
            spriteBatch.Begin( SpriteSortMode.Deferred, BlendState.Additive );
            foreach ( Emitter emitter in effect.Emitters )
            {
                if ( emitter.ParticleTexture == null )
                    continue;
                Texture2D texture = emitter.ParticleTexture;
                Vector2 origin = new Vector2( texture.Width, texture.Height ) / 2f;
                foreach ( Emitter.Particle p in emitter.Particles )
                {
                    float life = 1f - p.Age / emitter.Term;
                    spriteBatch.Draw( texture, p.Position, null, emitter.ReleaseColour * life, 0f, origin,
                                      emitter.ReleaseScale * ( 0.5f + life * 0.5f ), SpriteEffects.None, 0f );
                }
            }
            spriteBatch.End();
        }
    }
}
