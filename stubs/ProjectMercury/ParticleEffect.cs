// Stands in for the ProjectMercury particle engine: an effect, a list of emitters loaded as content.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using ProjectMercury.Emitters;

namespace ProjectMercury
{
    public class ParticleEffect
    {
        public List<Emitter> Emitters { get; set; } = new List<Emitter>();

        public Emitter this[ int index ]
        {
            get { return Emitters[ index ]; }
        }

        [ContentSerializerIgnore]
        public int ActiveParticlesCount
        {
            get
            {
                int count = 0;
                foreach ( Emitter emitter in Emitters )
                    count += emitter.ActiveParticlesCount;
                return count;
            }
        }

        public void Initialise()
        {
            foreach ( Emitter emitter in Emitters )
                emitter.Initialise();
        }

        public void Trigger( Vector2 position )
        {
            foreach ( Emitter emitter in Emitters )
                emitter.Trigger( position );
        }

        public void Update( float seconds )
        {
            foreach ( Emitter emitter in Emitters )
                emitter.Update( seconds );
        }
    }
}
