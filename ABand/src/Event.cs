/*
 * Pairs an instrument with a time value so both travel together as one value.
 */
using Microsoft.Xna.Framework;

namespace ABand
{
    public struct Event {
        public eInstruments instrument;
        public double time;

        public Event(eInstruments instrument, double time) {
            this.instrument = instrument;
            this.time = time;
        }
    }
}
