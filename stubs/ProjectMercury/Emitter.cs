// Stands in for the ProjectMercury particle engine: an emitter releasing particles that live Term seconds.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace ProjectMercury.Emitters
{
    public class Emitter
    {
        public int ReleaseQuantity { get; set; }
        public float Term { get; set; }
        public float ReleaseSpeed { get; set; }
        public float ReleaseScale { get; set; }
        public Color ReleaseColour { get; set; }

        [ContentSerializerIgnore]
        public Texture2D ParticleTexture { get; set; }

        internal struct Particle
        {
            public Vector2 Position;
            public Vector2 Velocity;
            public float Age;
        }

        internal readonly List<Particle> Particles = new List<Particle>();

        [ContentSerializerIgnore]
        public int ActiveParticlesCount
        {
            get { return Particles.Count; }
        }

        public void Initialise()
        {
            Particles.Clear();
        }

        public void Trigger( Vector2 position )
        {
            for ( int i = 0; i < ReleaseQuantity; i++ )
            {
                float angle = Random.Shared.NextSingle() * MathHelper.TwoPi;
                float speed = ReleaseSpeed * ( 0.5f + Random.Shared.NextSingle() * 0.5f );
                Vector2 direction = new Vector2( MathF.Cos( angle ), MathF.Sin( angle ) );
                Particles.Add( new Particle { Position = position, Velocity = direction * speed } );
            }
        }

        public void Update( float seconds )
        {
            for ( int i = Particles.Count - 1; i >= 0; i-- )
            {
                Particle p = Particles[ i ];
                // Age and position advance with the elapsed seconds only; unlike ProjectMercury,
                // no modifiers change a particle's colour, scale or motion over its life.
                p.Age += seconds;
                p.Position += p.Velocity * seconds;
                if ( p.Age >= Term )
                    Particles.RemoveAt( i );
                else
                    Particles[ i ] = p;
            }
        }
    }
}
