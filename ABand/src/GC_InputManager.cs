using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace ABand
{
	///
	/// Encapsulates all states of the controller.
	/// 
	public class GC_InputManager : GameComponent, IInputManagerInterface
	{
		private readonly Game1 game;

		//Has this input been pressed for just this frame
		private readonly bool[] wasPressed		= new bool[(int) eInput.Total];
		//Is this input no longer being pushed.
		private readonly bool[] wasReleased		= new bool[(int) eInput.Total];
		//Is this input currently being pushed
		private readonly bool[] isBeingPushed	= new bool[(int) eInput.Total];
		private Vector2 leftThumbstick			= Vector2.Zero;

		private PlayerIndex playerIndex;

		private float TimeSinceInput { get; set; }

		///
		/// Constructor
		/// 
		/// @param game  pointer to the game.
		public GC_InputManager(Game1 game) : base(game)
		{
			this.game = game;
			
			this.game.Services.AddService(typeof(IInputManagerInterface), this);

			for (int itr = 0; itr < (int) eInput.Total; itr++)
			{
				isBeingPushed[itr]	= false;
				wasPressed[itr]		= false;
				wasReleased[itr]	= false;
			}
		}

		///
		/// Update
		/// Read input device and set states accordingly.
		/// 
		/// @param gameTime
		public override void Update(GameTime gameTime)
		{
			// Elapsed milliseconds divided by 1000 give seconds, so TimeSinceInput counts seconds.
			UpdateTimeSinceInput((float) gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);
			// Presses are cleared before reading the new state, so a press lasts only for the
			// frame it was detected.
			FlushAllWasPressed();

			// The raw state without a dead zone is read here; ReadThumbsticks applies its own
			// cubic curve.
			GamePadState gamePadState = GamePad.GetState(playerIndex, GamePadDeadZone.None);
			ReadThumbsticks(gamePadState);
			UpdatePushedStatesKeysAndButtons(gamePadState);

			for (int itr = 0; itr < (int) eInput.Total; itr++)
				UpdatePressedAndReleased((eInput) itr);

			//if the game isn't focused or the pad is disconnected, activate the pause menu.
			if (!GamePad.GetState(playerIndex).IsConnected || (!Game.IsActive || Guide.IsVisible) && !game.IsKeyboardActive())
			{
				if (game.gameState > 0 && game.gameState < eGameState.MenuFrontEnd)
				{
					var menuManager = (IMenuManagerService) game.Services.GetService(typeof(IMenuManagerService));
					menuManager.ActivatePauseMenu(gameTime);
				}
			}

			// When no gamer is signed in on this pad outside the front-end states, pause if in
			// gameplay range and open the sign-in prompt.
			if (Gamer.SignedInGamers[playerIndex] == null && !Guide.IsVisible && game.gameState != 0 && game.gameState != eGameState.MenuFrontEnd)
			{
				if (game.gameState > 0 && game.gameState < eGameState.MenuFrontEnd)
				{
					var menuManager = (IMenuManagerService) game.Services.GetService(typeof(IMenuManagerService));
					menuManager.ActivatePauseMenu(gameTime);
				}
				
				Guide.ShowSignIn(1, false);
			}

			base.Update(gameTime);
		}

		///
		/// WasPressed
		/// Returns whether the given input is pressed for the first time
		/// 
		/// @param input
		/// @returns
		public bool WasPressed(eInput input)
		{
			// Reading a press consumes it, so a second query in the same frame returns false.
			if (wasPressed[(int) input])
			{
				wasPressed[(int) input] = false;
				return true;
			}

			return false;  
		}

		///
		/// PlayerIndex
		/// Returns the player controlling this input, pads only as keyboard supports all players
		/// 
		/// @returns
		public PlayerIndex GetPlayerIndex()
		{
			return playerIndex;
		}

		///
		/// PlayerIndex
		/// Sets the players controlling input.
		/// 
		/// @param index
		public void SetPlayerIndex(PlayerIndex index)
		{
			playerIndex = index;
		}

		private void FlushAllWasPressed()
		{
			for (int itr = 0; itr < (int) eInput.Total; itr++)
				wasPressed[itr] = false;
		}

		///
		/// ReadThumbsticks
		/// Updates the left stick with the new controlling input.
		/// 
		/// @param gamePadState
		private void ReadThumbsticks(GamePadState gamePadState)
		{
			const float deadZoneTrigger = 1.0f;
			float magnitude = gamePadState.ThumbSticks.Left.Length();
			magnitude = Math.Min(magnitude, deadZoneTrigger);

			// Cubing the clamped magnitude damps small deflections; magnitude 0.5 scales the stick
			// by 0.125.
			float normalizedMagnitude = (float) Math.Pow(magnitude, 3);
			leftThumbstick = gamePadState.ThumbSticks.Left * normalizedMagnitude;
		}

		///
		/// UpdatePushedStatesKeysAndButtons
		/// Updates all boolean states with the new controlling input.
		/// 
		/// @param gamePadState
		private void UpdatePushedStatesKeysAndButtons(GamePadState gamePadState)
		{
			bool bPressed = (gamePadState.Buttons.B == ButtonState.Pressed);
			bool aPressed = (gamePadState.Buttons.A == ButtonState.Pressed);
			bool xPressed = (gamePadState.Buttons.X == ButtonState.Pressed);
			bool yPressed = (gamePadState.Buttons.Y == ButtonState.Pressed);
			bool lbPressed = (gamePadState.Buttons.LeftShoulder == ButtonState.Pressed);
			bool rbPressed = (gamePadState.Buttons.RightShoulder == ButtonState.Pressed);
			bool backPressed = (gamePadState.Buttons.Back == ButtonState.Pressed);
			bool startPressed = (gamePadState.Buttons.Start == ButtonState.Pressed);
			// Stick directions are read with the platform's default dead zone, so a resting stick does not count as a direction.
			Vector2 deadZonedStick = GamePad.GetState(playerIndex).ThumbSticks.Left;
			bool upPressed = (gamePadState.DPad.Up == ButtonState.Pressed) || (deadZonedStick.Y > 0);
			bool downPressed = (gamePadState.DPad.Down == ButtonState.Pressed) || (deadZonedStick.Y < 0);
			bool rightPressed = (gamePadState.DPad.Right == ButtonState.Pressed) || (deadZonedStick.X > 0);
			bool leftPressed = (gamePadState.DPad.Left == ButtonState.Pressed) || (deadZonedStick.X < 0);

			// One physical button feeds several inputs; for example A drives Snare2, Snare2Audio,
			// Enter and A, so they all press together.
			isBeingPushed[(int) eInput.Start]		= startPressed;
			isBeingPushed[(int) eInput.Cymbal1]		= yPressed;
			isBeingPushed[(int) eInput.Cymbal2]		= rbPressed;
			isBeingPushed[(int) eInput.Snare1]		= bPressed;
			isBeingPushed[(int) eInput.Snare2]		= aPressed;
			isBeingPushed[(int) eInput.TomTom]		= xPressed;
			isBeingPushed[(int) eInput.Bass]		= lbPressed;

			isBeingPushed[(int) eInput.Cymbal1Audio]		= yPressed;
			isBeingPushed[(int) eInput.Cymbal2Audio]		= rbPressed;
			isBeingPushed[(int) eInput.Snare1Audio]		= bPressed;
			isBeingPushed[(int) eInput.Snare2Audio]		= aPressed;
			isBeingPushed[(int) eInput.TomTomAudio]		= xPressed;
			isBeingPushed[(int) eInput.BassAudio]		= lbPressed;

			isBeingPushed[(int) eInput.Up]			= upPressed;
			isBeingPushed[(int) eInput.Down]		= downPressed;
			isBeingPushed[(int) eInput.Right]		= rightPressed;
			isBeingPushed[(int) eInput.Left]		= leftPressed;
			isBeingPushed[(int) eInput.Enter]		= aPressed;
			isBeingPushed[(int) eInput.A]			= aPressed;
			isBeingPushed[(int) eInput.B]			= bPressed;
			isBeingPushed[(int) eInput.X]			= xPressed;
			isBeingPushed[(int) eInput.Y]			= yPressed;
			isBeingPushed[(int) eInput.Back]		= backPressed;
			isBeingPushed[(int) eInput.Pause]		= startPressed;
		}

		///
		/// UpdatePressedAndReleased
		/// Gets All button states and works out if its pressed or not.
		/// 
		/// @param inputButton
		private void UpdatePressedAndReleased(eInput inputButton)
		{
			// A press is flagged only on the first frame the input is held after a release, so
			// holding a button does not repeat it.
			if (isBeingPushed[(int) inputButton])
			{
				if (wasReleased[(int) inputButton])
				{
					wasReleased[(int) inputButton] = false;
					wasPressed[(int) inputButton] = true;
				}
			}
			else
				wasReleased[(int) inputButton] = true;
		}

		///
		/// UpdateTimeSinceInput
		/// Find out if input device has been touched at all.
		/// 
		/// @param timeElapsed
		private void UpdateTimeSinceInput(float timeElapsed)
		{
			TimeSinceInput += timeElapsed;

			// The array length is always eInput.Total, so this resets the timer on every call and
			// the lines after it do not run.
			if (isBeingPushed.Length > 0)
			{
				TimeSinceInput = 0.0f;
				return;
			}

			if (leftThumbstick == Vector2.Zero)
				return;

			TimeSinceInput = 0.0f;
		}
	}
}
