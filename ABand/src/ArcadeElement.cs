namespace ABand
{
    #region Using Statements

    using Microsoft.Xna.Framework;

    #endregion

    #region ArcadeElement Namespaces

    /// <summary>
    /// Class that wraps the necessary information for the arcade elements.
    /// </summary>
    public class ArcadeElement
    {
        #region ArcadeElement Fields

        // Movement variables
        private float speed;
        /// <summary>
        /// This is the time before the note's hit time at which the element still counts as
        /// playable. It is derived from speed in Reset.
        /// </summary>
        private float timeToGoal;

        // INFO variables
        private Vector2 position0 = Vector2.Zero;
        private Vector2 position1 = Vector2.Zero;
        private Vector2 position2 = Vector2.Zero;
        private eInstruments inst0 = eInstruments.None;
        private eInstruments inst1 = eInstruments.None;
        private eInstruments inst2 = eInstruments.None;
        private double time;
        private bool isAlive = true;
        /// <summary>
        /// Starts at 1 and is raised in InitElement only for chained instruments. Reset must put it
        /// back to 1, or pooled elements would keep counting up.
        /// </summary>
        private int numInstr = 1;   // How many instruments col
        
        #endregion


        #region ArcadeElement Methods

        /// <summary>
        /// Function that sets up the information of the element.
        /// </summary>
        /// <param name="timeIn">When the note should be invoked</param>
        /// <param name="i0">First instrument</param>
        /// <param name="i1">Second instrument (None for no concurrency)</param>
        /// <param name="i2">Third instrument (None for no concurrency)</param>
        public void InitElement(double timeIn, eInstruments i0, eInstruments i1, eInstruments i2)
        {
            // Assigning fields
            this.time = timeIn;
            this.inst0 = i0;
            this.inst1 = i1;
            this.inst2 = i2;

            // Setting the positions
            this.position0.X = GetPositionXFromInstrument(this.inst0);
            // Unused slots are None and get X = 0. numInstr tells the caller how many slots to
            // use.
            this.position1.X = GetPositionXFromInstrument(this.inst1);
            this.position2.X = GetPositionXFromInstrument(this.inst2);

            // Concurrency management
            if (this.inst1 != eInstruments.None)
            {
                // Counting is nested: inst2 only counts when inst1 is set, so a None in the middle
                // caps the count. For example, (Snare1, None, Bass) gives 1.
                this.numInstr++;
                if (this.inst2 != eInstruments.None)
                {
                    this.numInstr++;
                }
            }

            // The start position of the element in Y axis
            this.SetPositionY(800.0f);
        }

        /// <summary>
        /// Updates the record data.
        /// </summary>
        /// <param name="currentTime">Current time in game</param>
        /// <param name="timeElapsed">Time since last Update</param>
        /// <returns>False if the element is dead</returns>
        public bool Update(double currentTime, float timeElapsed)
        {
            // Checking if the element is still playable
            if (time - currentTime > this.timeToGoal)
            {
                // While the note is still further in the future than timeToGoal, it is reported as
                // not yet playable and does not move.
                return false;
            }

            // Updating the position if the element has not been hit
            if (this.isAlive)
            {
                // All three slots move together, so chained notes stay on the same row.
                float movement = this.speed * timeElapsed;
                this.position0.Y -= movement;
                this.position1.Y -= movement;
                this.position2.Y -= movement;
            }
            return true;
        }

        /// <summary>
        /// Get function for the first instrument
        /// </summary>
        /// <returns>Instrument</returns>
        public eInstruments GetInstrument0()
        {
            return this.inst0;
        }

        /// <summary>
        /// Get function for the second instrument
        /// </summary>
        /// <returns>Instrument</returns>
        public eInstruments GetInstrument1()
        {
            return this.inst1;
        }

        /// <summary>
        /// Get function for the third instrument
        /// </summary>
        /// <returns>Instrument</returns>
        public eInstruments GetInstrument2()
        {
            return this.inst2;
        }

        /// <summary>
        /// Function that kills the element when the player hits it.
        /// </summary>
        public void SetDead()
        {
            this.isAlive = false;
        }

        /// <summary>
        /// Function that returns if the element is alive (for rendering).
        /// </summary>
        /// <returns>if the element is alive</returns>
        public bool IsAlive()
        {
            return this.isAlive;
        }

        /// <summary>
        /// Returns the position of element 0
        /// </summary>
        /// <returns>Position of element</returns>
        public Vector2 GetPosition0()
        {
            return this.position0;
        }

        /// <summary>
        /// Returns the position of element 1
        /// </summary>
        /// <returns>Position of element</returns>
        public Vector2 GetPosition1()
        {
            return this.position1;
        }

        /// <summary>
        /// Returns the position of element 2
        /// </summary>
        /// <returns>Position of element</returns>
        public Vector2 GetPosition2()
        {
            return this.position2;
        }

        /// <summary>
        /// Get function for the number of instruments that hes this element
        /// </summary>
        /// <returns>How many instruments</returns>
        public int GetNumInstr()
        {
            return this.numInstr;
        }
        
        #region Pool callback methods

        /// <summary>
        /// Called when the given object is retrieved from the pool. Can 
        /// be used for any initialization required to make the object useful.
        /// </summary>
        /// <param name="speedIn">The speed of the element</param>
        public void Reset(float speedIn)
        {
            this.speed = speedIn;
            // Only speeds 400 and 500 map to a window. 400 gives 1800 and 500 gives 1440, and in
            // both cases speed times time is 720 000. Any other speed gives 0.
            this.timeToGoal = GetTimeToGoal(this.speed);
            this.isAlive = true;
            this.time = 0.0d;
            this.numInstr = 1;

            // Every field is cleared so a pooled element carries nothing from its last use.
            // InitElement must follow before the element is used.
            this.position0 = Vector2.Zero;
            this.position1 = Vector2.Zero;
            this.position2 = Vector2.Zero;
            this.inst0 = eInstruments.None;
            this.inst1 = eInstruments.None;
            this.inst2 = eInstruments.None;
        }

        #endregion

        #endregion


        #region ArcadeElements Functions

        /// <summary>
        /// Function that sets the same Y position for all the elements
        /// </summary>
        /// <param name="posY">The new position in Y</param>
        private void SetPositionY(float posY)
        {
            this.position0.Y = posY;
            this.position1.Y = posY;
            this.position2.Y = posY;
        }

        /// <summary>
        /// Function that returns the position in X depending on the instrument.
        /// </summary>
        /// <param name="instrument">Instrument type</param>
        /// <returns>Position in X</returns>
        private static float GetPositionXFromInstrument(eInstruments instrument)
        {
            switch (instrument)
            {
                case eInstruments.Cymbal1:
                    return Common.A_DRUM_YELLOW.X;
                case eInstruments.Cymbal2:
                    return Common.A_DRUM_ORANGE.X;
                case eInstruments.Snare1:
                    return Common.A_DRUM_RED.X;
                case eInstruments.Snare2:
                    return Common.A_DRUM_GREEN.X;
                case eInstruments.TomTom:
                    return Common.A_DRUM_BLUE.X;
                case eInstruments.Bass:
                    return Common.A_DRUM_BASS.X;
                default:
                    return 0.0f;
            }
        }

        /// <summary>
        /// The time this element will reach the goal position (from generation).
        /// </summary>
        /// <param name="speedIn">Speed of the element</param>
        /// <returns>The time the element will reach the goal position</returns>
        private static float GetTimeToGoal(float speedIn)
        {
            // The float values are compared exactly, so the speed passed in must be exactly 400.0f
            // or 500.0f.
            if (speedIn == 400.0f)
            {
                return 1800.0f;
            }
            else if (speedIn == 500.0f)
            {
                return 1440.0f;
            }
            return 0.0f;
        }

        #endregion
    }

    #endregion
}
