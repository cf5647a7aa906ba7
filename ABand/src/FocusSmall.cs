using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    /// <summary>
    /// Class that handles the properties of the focus image of the menu's stage
    /// </summary>
    public class FocusSmall
    {
        /// <summary>
        /// Off and On form a manual cycle (SetOn and SetOff); Starting, Active, Ending and
        /// Desactive form the automatic random cycle.
        /// </summary>
        private enum State
        {        
            Off = 0,
            On = 1,
            Active = 2,
            Desactive = 3,
            Starting = 4,
            Ending = 5
        }

        private const float MIN_TIME = 1000f;
        private const float MAX_TIME = 5000f;
        private const float DURATION_ON = 3000f;
        private const float DURATION_OFF = 3000f;
        /// <summary>
        /// Alpha change per second; it stays 0 until InitialiseRandom is called.
        /// </summary>
        private int speed = 0;

        private Vector2 position;
        private Color color = Color.White;
        private double endTime = 0;		
        private State state = State.Off;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pos">Position</param>
        public FocusSmall(Vector2 pos)
        {
            this.position = pos;
        }

        /// <summary>
        /// Method that initializes the random state and fade time
        /// </summary>
        /// <param name="gameTime">Current game time</param>
        public void InitialiseRandom(GameTime gameTime)
        {
            // 1000 alpha per second; at 60 fps about 17 per frame, so a full fade takes about 15
            // frames.
            this.speed = 1000;
            this.endTime = gameTime.TotalGameTime.TotalMilliseconds + MoreMathHelper.GetRandomFloat(MIN_TIME, MAX_TIME);
            // The random parity of endTime decides whether the light starts by fading in or by
            // waiting dark.
            this.state = (this.endTime % 2 == 0) ? State.Desactive : State.Starting;	
        }
		
		/// <summary>
        /// Method that sets the ON state and time to turn it off
        /// </summary>
        /// <param name="gameTime">Current game time</param>
		public void SetOn(GameTime gameTime)
		{
			this.state = State.On;
			// The light stays on for 3 s from now, then fades.
			this.endTime = gameTime.TotalGameTime.TotalMilliseconds + DURATION_ON;
		}
		
		/// <summary>
        /// Method that sets the OFF state
        /// </summary>
		public void SetOff()
		{
			this.state = State.Off;
		}
        
        /// <summary>
        /// Method that updates its properties
        /// </summary>
        /// <param name="gameTime">Parameters with the current game time</param>
        public void Update(GameTime gameTime)
        {
            switch (this.state)
			{
                //Starts to light up the stage
			    case State.Starting:
			        // The alpha change is truncated to a byte and clamped to 0 to 255; the state
			        // changes to Active once it reaches 255.
			        this.color.A = (byte)MathHelper.Clamp(this.color.A + (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * this.speed, 0f, 255f);
			        this.state = (this.color.A == 255) ? State.Active : State.Starting;
			        break;
                //Starts to turn off the stage
			    case State.Ending:
			        this.color.A = (byte)MathHelper.Clamp(this.color.A - (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * this.speed, 0f, 255f);
			        this.state = (this.color.A == 0) ? State.Desactive : State.Ending;	
			        break;
                //Waits for the time to end until it turns off
			    case State.Active:					
                    // Stays fully lit until endTime, then fades.
                    if (gameTime.TotalGameTime.TotalMilliseconds > this.endTime)
                    {
                        this.state = State.Ending;
                    }
			        break;
                //Waits for the time to end, and sets new time for lighting up the stage
			    case State.Desactive:
			        // Stays dark 3 s past endTime, then picks a random 1 to 5 s on time and fades
			        // in.
			        if (gameTime.TotalGameTime.TotalMilliseconds > this.endTime + DURATION_OFF)
				{
					// endTime is set before Starting, so Active later waits for this value.
					this.endTime = gameTime.TotalGameTime.TotalMilliseconds + MoreMathHelper.GetRandomFloat(MIN_TIME, MAX_TIME);
					this.state = State.Starting;
				}
			        break;
                //Waits for the time to end until it turns off
			    case State.On:
                    if (gameTime.TotalGameTime.TotalMilliseconds > this.endTime)
				{
					// The fade uses speed, so it requires a non-zero value from InitialiseRandom.
					this.color.A = (byte)MathHelper.Clamp(this.color.A - (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * this.speed, 0f, 255f);
					this.state = (this.color.A == 0) ? State.Off : State.On;
				}
                    break;
			}
        }

        /// <summary>
        /// Method that draws the stage's focus
        /// </summary>
        /// <param name="spriteBatch">Spritebatch object to draw with</param>
        /// <param name="spriteSheet">Spritesheet object that stores the images</param>
        /// <param name="textIndex">Index of the texture wanted to be drawn</param>
        public void Draw(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, int textIndex)
        {
            // Every state except Off is drawn, including the dark phase with alpha at 0.
            if(this.state != State.Off)
			{
				spriteBatch.Draw(spriteSheet.GetSingleTexture, this.position, spriteSheet.GetSpritePosition(textIndex), this.color);
			}
        }

        /// <summary>
        /// Resets the initial values of the light
        /// </summary>
        public void Reset()
        {
            // Zero speed freezes fades until InitialiseRandom runs again.
            this.endTime = 0;
            this.speed = 0;
            this.color = Color.White;
            this.state = State.Off;
        }
    }
}
