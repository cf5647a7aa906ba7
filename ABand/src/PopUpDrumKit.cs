/*
 * Runs the drum kit pop-up that the garage menu opens, with three screens: a two-button chooser, a
 * kit picker and a drum-hit sound editor. Update slides the panel with a FloatDamper, runs the
 * logic for the current state and animates the buttons, while ProcessInput sends each input to the
 * handler for the same state. Draw must run after Update in the same frame, because it reads the
 * positions, scales and colours that Update has just computed. Kit choices and sound changes go to
 * the profile service at once, but the save is only requested when GetPreviousMenu hands control
 * back to the garage.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
	public class PopUpDrumKit : Menu
	{
		/// <summary>
		/// Picks which update, draw and input handler runs; notStarted draws nothing past the panel
		/// and takes no input.
		/// </summary>
		private enum eDrumState
		{
			notStarted,
			buttons,
			controller,
			drumhits
		}

		private const float TEST_SPEED = 800f;
		private const float ARROW_SPEED = 500f;

		/// <summary>
		/// The right arrow eases between MG_ARROW_RIGHT.X and this X; ARROW_LEFT_LIMIT is the
		/// matching end for the left arrow.
		/// </summary>
		private const float ARROW_RIGHT_LIMIT = 518f;
		private const float ARROW_LEFT_LIMIT = 230f;
		/// <summary>
		/// Y the panel slides towards while the pop-up is open; UpdatePopUpBack moves it back to
		/// MG_POPUP_DRUMS.Y.
		/// </summary>
		private const float FINAL_POS = -450f;

		private const float INSTR_SPEED = 800f;
		/// <summary>
		/// The highlighted instrument icon pulses between these scales while the menu is idle, and
		/// grows from 1 to INSTR_MAX after a pad hit in test mode.
		/// </summary>
		private const float INSTR_MIN = 0.9f;
		private const float INSTR_MAX = 1.3f;

		private readonly MenuGarage menuGarage;
		private readonly ButtonObj drumhitsButton;
		private readonly ButtonObj controllerButton;
		private readonly DrumHitsList soundsList;
		/// <summary>
		/// Set when the profile's kit or sounds change; GetPreviousMenu reads it to request one
		/// profile save on exit.
		/// </summary>
		private bool needsSaving;
		/// <summary>
		/// Row in the sound list, or -1 while focus is on the instrument column;
		/// ProcessInputDrumhits sets it to 0 when the list is entered.
		/// </summary>
		private int soundIndex = -1;
		
		private eDrumState state;
		private readonly FloatDamper damper;
		private Vector2 popUpPos = Common.MG_POPUP_DRUMS;
		private Vector2 scroll = Common.MG_BLACKBOARD_SCROLL;
		private Vector2 arrowLeft = Common.MG_ARROW_LEFT;
		private Vector2 arrowRight = Common.MG_ARROW_RIGHT;
		/// <summary>
		/// 0 or 1, matching the eDrumkitType cast to int; also picks which instrument layout the
		/// rows and input use.
		/// </summary>
		private int selectedDrumkit;
		
		/// <summary>
		/// Highlighted instrument row: 0 to 5 for kit 0, 0 to 4 for kit 1, and -1 when a test-mode
		/// pad has no row in the current layout.
		/// </summary>
		private int instrIndex;
		private bool instrPlayed = true;
		private float instrScale = 1f;
		/// <summary>
		/// Keeps the highlighted row while test mode moves the highlight to each pad that is hit,
		/// so leaving test mode can restore it.
		/// </summary>
		private int indexBeforeTest;
		private Color testColor = Common.M_COLOR_GRAY;
		private bool isListSelected;
		private bool isTestMode;

		/// <summary>
		/// Sets the drum-hits button as selected, to match selectedItem 0, and starts the damper at
		/// the panel's resting Y so the first slide has no jump.
		/// </summary>
		public PopUpDrumKit(Game1 game, MenuGarage menu) : base(game, 41)
		{
			this.menuGarage = menu;
			this.state = eDrumState.notStarted;

			damper = new FloatDamper(Common.MG_POPUP_DRUMS.Y, 0.15f);

			controllerButton = new ButtonObj(this.game, Common.MG_CONTROLLER_BUT, Common.MG_CONTROLLER_INK,
			                                 CommonText.MG_CONTROLLER, Common.MG_CONTROLLER_BUT_O, 29, 30,
			                                 Strings.MG_Controller);

			drumhitsButton = new ButtonObj(this.game, Common.MG_DRUMHIT_BUTTON, Common.MG_DRUMHIT_INK,
			                               CommonText.MG_DRUMHITS, Common.MG_DRUMHIT_BUTTON_O, 27, 28,
			                               Strings.MG_Drumhits);
			drumhitsButton.SetButtonState(eButtonState.Selected);
			controllerButton.SetButtonState(eButtonState.NotSelected);

			soundsList = new DrumHitsList(game);
		}

		#region Update
		public override void Update(GameTime gameTimeIn)
		{
			// Runs on the first frame of each opening. It reloads the kit from the profile and
			// puts the damper back at rest, so a second opening starts from the same state as the
			// first.
			if (this.windowState == eWindowState.Starting)
			{
				this.ChangeState(eDrumState.buttons);

				IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
				selectedDrumkit = (int)profileService.GetDrumKit();
				this.damper.targetValue = this.damper.CurrentValue = Common.MG_POPUP_DRUMS.Y;
			}

			// The target moves 1500 units per second and the damper follows it. Once the damped
			// value is within 0.2 of FINAL_POS it snaps to the limit, which stops this block on
			// later frames. For example, at 60 fps the target drops 25 per frame, so it reaches
			// -450 after about (start - (-450)) / 25 frames.
			if (popUpPos.Y > FINAL_POS)
			{
				float dt = (float)gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000f;
				this.damper.targetValue = MoreMathHelper.ClampMin(this.damper.targetValue - 1500f * dt, FINAL_POS);
				this.damper.Update(dt);
				this.popUpPos.Y = (this.damper.CurrentValue < FINAL_POS + 0.2f) ? FINAL_POS : this.damper.CurrentValue;
			}

			switch (state)
			{
				case eDrumState.controller:
					UpdateController(gameTimeIn);
					break;
				case eDrumState.drumhits:
					UpdateDrumhits(gameTimeIn);
					break;
				case eDrumState.buttons:
					break;
			}
			
			// The buttons are told which one selectedItem points at; in test mode selectedItem is
			// -1, so neither is.
			this.drumhitsButton.Update(gameTimeIn, this.selectedItem == 0);
			this.controllerButton.Update(gameTimeIn, this.selectedItem == 1);
			
			// Plays a drill sound effect on any frame where MoreMathHelper.GetRandomTrue(20)
			// returns true.
			if (MoreMathHelper.GetRandomTrue(20))
			{
				IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioService.PlayFX(eFXSound.Drill);
			}

			base.Update(gameTimeIn);
		}

		/// <summary>
		/// Reverse of the slide in Update: the target rises 1500 per second up to MG_POPUP_DRUMS.Y,
		/// and the value snaps there within 0.2. That exact snap is what lets IsInFinalPos's
		/// equality test succeed.
		/// </summary>
		public void UpdatePopUpBack(GameTime gameTimeIn)
		{
			if (popUpPos.Y < Common.MG_POPUP_DRUMS.Y)
			{
				float dt = (float)gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000f;
				this.damper.targetValue = MoreMathHelper.ClampMax(this.damper.targetValue + 1500f * dt, Common.MG_POPUP_DRUMS.Y);
				this.damper.Update(dt);
				this.popUpPos.Y = (this.damper.CurrentValue > Common.MG_POPUP_DRUMS.Y - 0.2f) ? Common.MG_POPUP_DRUMS.Y : this.damper.CurrentValue;
			}
		}

		/// <summary>
		/// Both buttons fade in for the chooser and fade out for either sub-screen, so they never
		/// show over a sub-screen.
		/// </summary>
		private void ChangeState(eDrumState newState)
		{
			this.state = newState;
			switch (newState)
			{
				case eDrumState.buttons:
					this.drumhitsButton.SetButtonState(eButtonState.FadeIn);
					this.controllerButton.SetButtonState(eButtonState.FadeIn);
					break;
				case eDrumState.controller:
				case eDrumState.drumhits:
					this.drumhitsButton.SetButtonState(eButtonState.FadeOut);
					this.controllerButton.SetButtonState(eButtonState.FadeOut);
					break;
			}
		}
		#endregion Update

		#region Draw
		public void Draw(bool isSelected)
		{
			this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_BACKGROUND_1, this.spriteSheet.GetSpritePosition(1), Color.White);

			// When the pop-up is not the active menu, the panel and overlay are tinted with the
			// black pop-up colour and no state content is drawn.
			if (!isSelected)
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, popUpPos, this.spriteSheet.GetSpritePosition(2), Common.M_COLOR_BLACK_POPUP);
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Vector2.Zero, this.spriteSheet.GetSpritePosition(0), Common.M_COLOR_BLACK_POPUP);
			}
			else
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, popUpPos, this.spriteSheet.GetSpritePosition(2), Color.White);
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Vector2.Zero, this.spriteSheet.GetSpritePosition(0), Color.White);

				switch (state)
				{
					// Returns before the button ink is drawn, so nothing but the panel shows until
					// Update has moved the state to buttons.
					case eDrumState.notStarted:
						return;
					case eDrumState.controller:
						DrawController();
						break;
					case eDrumState.drumhits:
						DrawDrumhits();
						break;
				}

				drumhitsButton.DrawInk(this.spriteBatch, this.spriteSheet, -0.27f);
				controllerButton.DrawInk(this.spriteBatch, this.spriteSheet, -0.25f);
			}
		}
		#endregion Draw

		#region Input
		/// <summary>
		/// notStarted takes no input and keeps this menu active.
		/// </summary>
		public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTimeIn)
		{
			switch (state)
			{
				case eDrumState.buttons:
					return ProcessInputButtons(inputManager);
				case eDrumState.controller:
					return ProcessInputController(inputManager);
				case eDrumState.drumhits:
					return ProcessInputDrumhits(inputManager);
				default:
					return this;
			}
		}

		/// <summary>
		/// A save is requested only when something changed, and the flag is cleared so the same
		/// change is not saved twice. The state goes back to notStarted so that the next opening
		/// goes through the Starting set-up in Update again.
		/// </summary>
		public override Menu GetPreviousMenu()
		{
			if (this.needsSaving)
			{
				this.game.SetLoadSaveMode(eSaveLoadMode.SaveProfile);
				needsSaving = false;
			}

			state = eDrumState.notStarted;
			selectedItem = 0;
			this.menuGarage.SetDrumkitActive();
			this.menuGarage.ChangeDrumkitButtonState(eButtonState.FadeIn);
			this.drumhitsButton.SetButtonState(eButtonState.FadeOut);
			this.controllerButton.SetButtonState(eButtonState.FadeOut);
			return this.menuGarage;
		}

		/// <summary>
		/// True when the panel sits exactly at MG_POPUP_DRUMS.Y, which the snap in UpdatePopUpBack
		/// (or the opening position) ensures.
		/// </summary>
		public bool IsInFinalPos()
		{
			return popUpPos.Y == Common.MG_POPUP_DRUMS.Y;
		}

		/// <summary>
		/// B leaves the whole pop-up from the chooser screen; the sub-screen handlers deal with B
		/// themselves and do not call this.
		/// </summary>
		protected override Menu CheckPreviousMenu(IInputManagerInterface inputManager)
		{
			if (inputManager.WasPressed(eInput.B))
			{
				IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioService.PlayMenuBack();
				audioService.PlayFX(eFXSound.GarageDoor);
				this.Reset();
				return this.GetPreviousMenu();
			}
			return this;
		}

		/// <summary>
		/// Down and Up only move between the two buttons (0 = drum hits, 1 = controller), with no
		/// wrap-around. A opens the chosen sub-screen. The back check runs whatever else was
		/// pressed.
		/// </summary>
		private Menu ProcessInputButtons(IInputManagerInterface inputManager)
		{
			if (inputManager.WasPressed(eInput.Down) && selectedItem == 0)
			{
				drumhitsButton.SetButtonState(eButtonState.NotSelected);
				controllerButton.SetButtonState(eButtonState.Selected);
				selectedItem = 1;

				IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioService.PlayMenuMove();
			}
			else if (inputManager.WasPressed(eInput.Up) && selectedItem == 1)
			{
				drumhitsButton.SetButtonState(eButtonState.Selected);
				controllerButton.SetButtonState(eButtonState.NotSelected);
				selectedItem = 0;

				IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioService.PlayMenuMove();
			}

			else if (inputManager.WasPressed(eInput.A))
			{
				this.ChangeState(selectedItem == 0 ? eDrumState.drumhits : eDrumState.controller);

				IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioService.PlayMenuEnter();
			}
			return CheckPreviousMenu(inputManager);
		}
		#endregion Input

		#region Controller
		/// <summary>
		/// Only the arrow that points at the other kit moves: with kit 0 the right arrow, with kit
		/// 1 the left one. Each eases between its base X and its limit, and the time is wrapped
		/// into 500 ms cycles.
		/// </summary>
		private void UpdateController(GameTime gameTimeIn)
		{
			float time = (float)gameTimeIn.TotalGameTime.TotalMilliseconds % ARROW_SPEED;
			if (selectedDrumkit == 0)
				arrowRight.X = (float)MoreMathHelper.SinTransition(time, ARROW_SPEED, Common.MG_ARROW_RIGHT.X, ARROW_RIGHT_LIMIT);
			else
				arrowLeft.X = (float)MoreMathHelper.SinTransition(time, ARROW_SPEED, Common.MG_ARROW_LEFT.X, ARROW_LEFT_LIMIT);
		}

		/// <summary>
		/// Right and Left only switch to the other kit, and they reset the arrow that is no longer
		/// animated so it is drawn at a steady place. This handler always returns this, so B here
		/// goes back to the chooser rather than leaving the pop-up.
		/// </summary>
		private Menu ProcessInputController(IInputManagerInterface inputManager)
		{
			if (inputManager.WasPressed(eInput.Right) && selectedDrumkit == 0)
			{
				arrowRight.X = ARROW_RIGHT_LIMIT;
				selectedDrumkit = 1;

				IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioService.PlayMenuMove();
			}
			else if (inputManager.WasPressed(eInput.Left) && selectedDrumkit == 1)
			{
				arrowLeft.X = Common.MG_ARROW_LEFT.X;
				selectedDrumkit = 0;
				
				IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioService.PlayMenuMove();
			}
			else if (inputManager.WasPressed(eInput.A))
			{
				IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
				eDrumkitType gameKit = profileService.GetDrumKit();
				// The first A on a kit that differs from the profile only applies and flags it. An
				// A on the kit that is already current goes back to the chooser. For example,
				// picking kit 1 while the profile holds kit 0 needs two presses of A to leave.
				if ((int)gameKit != selectedDrumkit)
				{
					profileService.SetDrumKit((eDrumkitType)selectedDrumkit);
					needsSaving = true;
				}
				else
				{
					ChangeState(eDrumState.buttons);
				}
				IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioService.PlayMenuEnter();
			}
			else if (inputManager.WasPressed(eInput.B))
			{
				// Cancel drops any unapplied choice by reloading the kit from the profile. Since A
				// only leaves when the two match, selectedDrumkit always equals the profile kit
				// once the drum-hits screen can be reached.
				IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
				selectedDrumkit = (int)profileService.GetDrumKit();
				ChangeState(eDrumState.buttons);
				
				IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioService.PlayMenuBack();
			}

			return this;
		}

		/// <summary>
		/// The "current drumkit" label and the particle burst show only when the kit on screen is
		/// the one stored in the profile. TriggerParticles is called on every frame that draws
		/// this.
		/// </summary>
		private void DrawController()
		{
			IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
			int gameKit = (int)profileService.GetDrumKit();
			if (selectedDrumkit == 0)
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, arrowRight, spriteSheet.GetSpritePosition(24), Color.White);
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_DRUMKIT_GH, this.spriteSheet.GetSpritePosition(9), Color.White);
				if (gameKit == 0)
				{
					this.game.DrawString20(this.spriteBatch, eAlignment.Left, Strings.MG_CurrentDrumkit, CommonText.MG_CURRENT_DRUMKIT, 0.06f, Color.Black);
					this.game.TriggerParticles(eParticleEffects.DrumkitSelection, new Vector2(370f, 500f));
				}
			}
			else
			{
				// The same arrow sprite as the right arrow, flipped horizontally, points left.
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, arrowLeft, spriteSheet.GetSpritePosition(24), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 1f);
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_DRUMKIT_RB, this.spriteSheet.GetSpritePosition(8), Color.White);
				if (gameKit == 1)
				{
					this.game.DrawString20(this.spriteBatch, eAlignment.Left, Strings.MG_CurrentDrumkit, CommonText.MG_CURRENT_DRUMKIT, 0.06f, Color.Black);
					this.game.TriggerParticles(eParticleEffects.DrumkitSelection, new Vector2(348f, 500f));
				}
			}
		}
		#endregion Controller

		#region Drumhits
		/// <summary>
		/// The wrapped time is 0 to 500 ms, while each SinTransition here is given 800 as its
		/// period argument.
		/// </summary>
		private void UpdateDrumhits(GameTime gameTimeIn)
		{
			float time = (float)gameTimeIn.TotalGameTime.TotalMilliseconds % ARROW_SPEED;
			// In test mode, PlayDrums gets the input manager and the profile kit on every frame.
			// The test label's alpha pulses between 60 and 255.
			if (isTestMode)
			{
				IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
				IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
				audioManager.PlayDrums(inputManager, profileService.GetDrumKit());

				testColor.A = (byte)MoreMathHelper.SinTransition(time, 800f, 60f, 255);
				// After a pad hit the icon grows from 1 towards INSTR_MAX. Once the returned value
				// equals INSTR_MAX, the growth stops and the scale goes back to 1 until the next
				// hit.
				if (instrPlayed)
				{
					instrScale = (float)MoreMathHelper.SinTransition(time, 800f, 1f, INSTR_MAX);
					if (instrScale == INSTR_MAX)
					{
						instrPlayed = false;
						instrScale = 1f;
					}
				}
			}
			else
			{
				if (isListSelected)
				{
					IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
					// The scroll thumb moves over 142 units with kit 0 and 112 otherwise.
					float maxScroll = (int)profileService.GetDrumKit() == 0 ? 142f : 112f;

					soundsList.Update(gameTimeIn);

					// The divisor is the last index the thumb can reach: the list length minus 1
					// with the easter egg, and seven fewer without it. For example, 20 sounds
					// without the easter egg give 12, and soundIndex 6 gives 6 / 12 × 142 = 71
					// units down. The int index is divided by a float, so the result stays
					// fractional.
					float val = profileService.GetEasterEgg() ? GetSoundList().Length - 1 : GetSoundList().Length - 1 - 7;
					scroll.Y = Common.MG_BLACKBOARD_SCROLL.Y + maxScroll * (soundIndex/val);
				}
				else
				{
					scroll.Y = Common.MG_BLACKBOARD_SCROLL.Y;
				}
				// With no pad-hit animation outside test mode, the highlighted icon pulses between
				// 0.9 and 1.3.
				instrScale = (float)MoreMathHelper.SinTransition(time, 800f, INSTR_MIN, INSTR_MAX);
			}
		}

		private Menu ProcessInputDrumhits(IInputManagerInterface inputManager)
		{
			// Back switches test mode on or off. Entering it saves the highlighted row, and
			// leaving it restores that row, since pad hits in test mode move the highlight. While
			// testing, the playlist is muted and selectedItem is -1 so neither chooser button
			// shows as selected.
			if (inputManager.WasPressed(eInput.Back))
			{
				testColor.A = 0;
				if (isTestMode)
				{
					instrIndex = indexBeforeTest;
				}
				else
				{
					indexBeforeTest = instrIndex;
				}
				isTestMode = !isTestMode;
				selectedItem = (isTestMode) ? -1 : 0;

				IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioService.SetPlaylistState(isTestMode ? ePlaylistState.Mute : ePlaylistState.Resume);
				audioService.PlayFX(eFXSound.Stamp);
				
				instrPlayed = false;
				instrScale = 1f;
				return this;
			}
			
			// In test mode every pad moves the highlight to its row. If several pads are hit in
			// one frame, the last check wins, so Bass beats the others. Cymbal2 is taken only with
			// kit 0, because kit 1 has no Cymbal2 row. No other input is handled until Back ends
			// test mode.
			if (isTestMode)
			{
				if (inputManager.WasPressed(eInput.Cymbal1))
				{
					instrIndex = GetIndexFromInstrument(eInstruments.Cymbal1);
					instrPlayed = true;
					instrScale = 1f;
				}
				if (inputManager.WasPressed(eInput.Cymbal2) && selectedDrumkit == 0)
				{
					instrIndex = GetIndexFromInstrument(eInstruments.Cymbal2);
					instrPlayed = true;
					instrScale = 1f;
				}
				if (inputManager.WasPressed(eInput.Snare1))
				{
					instrIndex = GetIndexFromInstrument(eInstruments.Snare1);
					instrPlayed = true;
					instrScale = 1f;
				}
				if (inputManager.WasPressed(eInput.Snare2))
				{
					instrIndex = GetIndexFromInstrument(eInstruments.Snare2);
					instrPlayed = true;
					instrScale = 1f;
				}
				if (inputManager.WasPressed(eInput.TomTom))
				{
					instrIndex = GetIndexFromInstrument(eInstruments.TomTom);
					instrPlayed = true;
					instrScale = 1f;
				}
				if (inputManager.WasPressed(eInput.Bass))
				{
					instrIndex = GetIndexFromInstrument(eInstruments.Bass);
					instrPlayed = true;
					instrScale = 1f;
				}
				return this;
			}
				
			if (!isListSelected)
			{
				// The last row is 5 with kit 0 (six rows) and 4 with kit 1 (five rows). Down and
				// Up stop at the ends and do not wrap.
				int max = (selectedDrumkit == 0) ? 5 : 4;
				if (inputManager.WasPressed(eInput.Down) && instrIndex < max)
				{
					instrIndex++;
					
					IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					audioService.PlayMenuMoveList();
				}
				else if (inputManager.WasPressed(eInput.Up) && instrIndex > 0)
				{
					instrIndex--;
					
					IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					audioService.PlayMenuMoveList();
				}
				else if (inputManager.WasPressed(eInput.Right) || inputManager.WasPressed(eInput.A))
				{
					isListSelected = true;
					soundIndex = 0;
					
					IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					audioService.PlayMenuEnter();
				}
				else if (inputManager.WasPressed(eInput.B))
				{
					// Leaving sets the row back to the top and clears list focus, so the screen
					// reopens in its first state.
					instrIndex = 0;
					soundIndex = -1;

					isListSelected = false;
					isTestMode = false;
					
					ChangeState(eDrumState.buttons);
					
					IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					audioService.PlayMenuBack();
				}
				else if (inputManager.WasPressed(eInput.X) && selectedDrumkit == 1)
				{
					if (instrIndex == 2 || instrIndex == 3)
					{
						IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
						profileService.SetRBInstrument((instrIndex == 2) ? eInstruments.TomTom : eInstruments.Snare2);
						needsSaving = true;
						
						IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audioService.PlayMenuRemove();
					}
				}
			}
			else
			{
				bool updated = false;
				// The list handler gets the current index and the instrument's sounds and returns
				// the new index, where -1 means focus went back to the instrument column. It sets
				// updated when it changed something, and that is added to needsSaving so an
				// earlier change is never lost.
				soundIndex = soundsList.ProcessInput(inputManager, GetSoundList(), soundIndex, GetInstrumentFromIndex(), ref updated);
				needsSaving |= updated;
	
				isListSelected = (soundIndex == -1) ? false : true;
			}
			return this;
		}
		
		private void DrawDrumhits()
		{
			IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
			// The kit is read from the profile, which matches selectedDrumkit on this screen. The
			// blackboard sprite differs per kit.
			spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MG_BLACKBOARD, spriteSheet.GetSpritePosition((int)profileService.GetDrumKit() == 0 ? 25 : 86), Color.White);
			spriteBatch.Draw(this.spriteSheet.GetSingleTexture, scroll, spriteSheet.GetSpritePosition(26), Color.White);
			game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MG_Instrument, CommonText.MG_INSTRUMENT, 0f, Common.M_COLOR_GRAY);
			game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MG_Sound, CommonText.MG_SOUND, 0f, Common.M_COLOR_GRAY);

			Vector2 icoPos = Common.MG_ICO_DRUM;
			Vector2 intrListPos = CommonText.MG_INSTRUMENT_LIST;
			// The labels of rows that are not highlighted are darker while the sound list has
			// focus. The highlighted row turns orange except in test mode.
			Color textColor = (isListSelected) ? Common.M_COLOR_GRAY : Common.M_COLOR_LIGHTGRAY;
			// Rows are 30 units apart, starting at MG_ICO_DRUM for the icons and
			// MG_INSTRUMENT_LIST for the labels. The order follows GetInstrumentFromIndex, so a
			// row's place, its highlight and its sound list always agree.
			if ((int)profileService.GetDrumKit() == 0)
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(35), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 0) ? instrScale : 1f, SpriteEffects.None, 0);
				game.DrawString14(spriteBatch, eAlignment.Centre, Strings.INSTR_Snare1, intrListPos, 0f, ((instrIndex == 0) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);
				icoPos.Y += 30f;
				intrListPos.Y += 30f;

				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(36), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 1) ? instrScale : 1f, SpriteEffects.None, 0);
				game.DrawString14(spriteBatch, eAlignment.Centre, Strings.INSTR_Cymbal1, intrListPos, 0f, ((instrIndex == 1) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);
				icoPos.Y += 30f;
				intrListPos.Y += 30f;

				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(31), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 2) ? instrScale : 1f, SpriteEffects.None, 0);
				game.DrawString14(spriteBatch, eAlignment.Centre, Strings.INSTR_TomTom, intrListPos, 0f, ((instrIndex == 2) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);
				icoPos.Y += 30f;
				intrListPos.Y += 30f;

				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(33), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 3) ? instrScale : 1f, SpriteEffects.None, 0);
				game.DrawString14(spriteBatch, eAlignment.Centre, Strings.INSTR_Cymbal2, intrListPos, 0f, ((instrIndex == 3) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);
				icoPos.Y += 30f;
				intrListPos.Y += 30f;

				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(32), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 4) ? instrScale : 1f, SpriteEffects.None, 0);
				game.DrawString14(spriteBatch, eAlignment.Centre, Strings.INSTR_Snare2, intrListPos, 0f, ((instrIndex == 4) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);
				icoPos.Y += 30f;
				intrListPos.Y += 30f;

				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(34), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 5) ? instrScale : 1f, SpriteEffects.None, 0);
				game.DrawString14(spriteBatch, eAlignment.Centre, Strings.INSTR_Bass, intrListPos, 0f, ((instrIndex == 5) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);
			}
			else
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(35), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 0) ? instrScale : 1f, SpriteEffects.None, 0);
				game.DrawString14(spriteBatch, eAlignment.Centre, Strings.INSTR_Snare1, intrListPos, 0f, ((instrIndex == 0) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);
				icoPos.Y += 30f;
				intrListPos.Y += 30f;

				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(37), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 1) ? instrScale : 1f, SpriteEffects.None, 0);
				game.DrawString14(spriteBatch, eAlignment.Centre, Strings.INSTR_Cymbal1, intrListPos, 0f, ((instrIndex == 1) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);			
				icoPos.Y += 30f;
				intrListPos.Y += 30f;

				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(31), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 2) ? instrScale : 1f, SpriteEffects.None, 0);
				// Kit 1's rows 2 and 3 name whatever the profile maps TomTom and Snare2 to. Row 2
				// shows TomTom when it is unchanged and Cymbal2 otherwise; row 3 shows Snare2 when
				// it is unchanged and TomTom otherwise. The icons stay fixed.
				game.DrawString14(spriteBatch, eAlignment.Centre, ((eInstruments)profileService.GetRBInstrument(eInstruments.TomTom) == eInstruments.TomTom) ? Strings.INSTR_TomTom : Strings.INSTR_Cymbal2, intrListPos, 0f, ((instrIndex == 2) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);
				icoPos.Y += 30f;
				intrListPos.Y += 30f;

				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(32), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 3) ? instrScale : 1f, SpriteEffects.None, 0);
				game.DrawString14(spriteBatch, eAlignment.Centre, ((eInstruments)profileService.GetRBInstrument(eInstruments.Snare2) == eInstruments.Snare2) ? Strings.INSTR_Snare2 : Strings.INSTR_TomTom, intrListPos, 0f, ((instrIndex == 3) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);
				icoPos.Y += 30f;
				intrListPos.Y += 30f;

				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, icoPos, spriteSheet.GetSpritePosition(34), Color.White, 0f, Common.MG_ICO_DRUM_ORIGEN, (instrIndex == 4) ? instrScale : 1f, SpriteEffects.None, 0);
				game.DrawString14(spriteBatch, eAlignment.Centre, Strings.INSTR_Bass, intrListPos, 0f, ((instrIndex == 4) && !isTestMode) ? Common.M_COLOR_ORANGE : textColor);
			}
			this.buttonHelper.DrawButton(this.spriteBatch, this.spriteSheet, eButtonType.Back, Common.MG_TESTMODE_BUTTON, 0.4f);
			this.game.DrawString14(this.spriteBatch, eAlignment.Left, isTestMode ? Strings.MG_StopTestMode : Strings.MG_TestMode, CommonText.MG_TESTMODE, 0f, isTestMode ? testColor : Common.M_COLOR_GRAY);

			// Outside test mode the sound list is drawn, and kit 1 shows the X prompt on rows 2
			// and 3 only while focus is on the instrument column. In test mode, a darkening
			// overlay and a text sprite are drawn instead.
			if (!isTestMode)
			{
				soundsList.Draw(this.spriteBatch, this.spriteSheet, this.buttonHelper, GetSoundList(), soundIndex, GetInstrumentFromIndex(), isTestMode);
				if (selectedDrumkit == 1 && !isListSelected)
				{
					if (instrIndex == 2 || instrIndex == 3)
					{
						this.buttonHelper.DrawButton(this.spriteBatch, this.spriteSheet, eButtonType.X, Common.MG_CHANGEINTR_BUTTON, 0.3f);
						this.game.DrawText(this.spriteBatch, eAlignment.Left, Strings.MG_ChangeInstrument, CommonText.MG_CHANGE_INSTR, Common.M_COLOR_GRAY);
					}
				}
			}
			else
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_TEST_DARKNESS, spriteSheet.GetSpritePosition(84), Color.White);
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_TEST_TEXT, spriteSheet.GetSpritePosition(85), Color.White);				
			}
		}

		/// <summary>
		/// The list is fetched from the audio service for the highlighted instrument each time it
		/// is needed, so changing the row or remapping an instrument shows up at once.
		/// </summary>
		private string[] GetSoundList()
		{
			IAudioManagerService audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			return audioService.GetInstrumentSoundList(GetInstrumentFromIndex());
		}

		/// <summary>
		/// Maps the highlighted row to an instrument for the current kit. A row out of range,
		/// including -1, falls through to Bass. For kit 1, rows 2 and 3 go through the profile's
		/// mapping, so a remapped row opens the sounds of the instrument it now plays.
		/// </summary>
		private eInstruments GetInstrumentFromIndex()
		{
			if (selectedDrumkit == 0)
			{
				switch (instrIndex)
				{
					case 0:
						return eInstruments.Snare1;
					case 1:
						return eInstruments.Cymbal1;
					case 2:
						return eInstruments.TomTom;
					case 3:
						return eInstruments.Cymbal2;
					case 4:
						return eInstruments.Snare2;
					case 5:
					default:
						return eInstruments.Bass;
				}
			}

			switch (instrIndex)
			{
				case 0:
					return eInstruments.Snare1;
				case 1:
					return eInstruments.Cymbal1;
				case 2:
				case 3:
					IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
					return (eInstruments)profileService.GetRBInstrument((instrIndex == 2) ? eInstruments.TomTom : eInstruments.Snare2);
				case 4:
				default:
					return eInstruments.Bass;
			}
		}
		
		/// <summary>
		/// Inverse of GetInstrumentFromIndex for test-mode pad hits, without the kit 1 remapping.
		/// It returns -1 when the kit has no row for the instrument, such as Cymbal2 with kit 1,
		/// and then no row is highlighted.
		/// </summary>
		private int GetIndexFromInstrument(eInstruments instrument)
		{
			if (selectedDrumkit == 0)
			{
				switch (instrument)
				{
					case eInstruments.Snare1:
						return 0;
					case eInstruments.Cymbal1:
						return 1;
					case eInstruments.TomTom:
						return 2;
					case eInstruments.Cymbal2:
						return 3;
					case eInstruments.Snare2:
						return 4;
					case eInstruments.Bass:
						return 5;
				}
			}
			else
			{
				switch(instrument)
				{
					case eInstruments.Snare1:
						return 0;
					case eInstruments.Cymbal1:
						return 1;
					case eInstruments.TomTom:
						return 2;
					case eInstruments.Snare2:
						return 3;
					case eInstruments.Bass:
						return 4;
				}
			}
			return -1;
		}
		#endregion Drumhits
	}
}
