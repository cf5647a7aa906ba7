/*
 * Runs the garage menu, a two-entry screen where entry 0 opens the drum kit pop-up and entry 1 the
 * profile pop-up. Update, ProcessInput and Draw route work to whichever pop-up the isDrumKitActive
 * and isProfileActive flags mark as open. With neither open, they animate both pop-ups' back
 * panels and let the player move between entries. The two ButtonObj states are set alongside
 * selectedItem. Ambient effects are rolled every update.
 */
using ContentBeat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using ProjectMercury;
using Microsoft.Xna.Framework.GamerServices;

namespace ABand
{
	public class MenuGarage : Menu
	{
		PopUpDrumKit popUpDrumkit;
		PopUpProfile popUpProfile;

		bool isProfileActive, isDrumKitActive;
		ButtonObj profileButton;
		ButtonObj configButton;

		public MenuGarage(Game1 game)
			: base(game, 41)
		{
			popUpProfile = new PopUpProfile(game, this);
			popUpDrumkit = new PopUpDrumKit(game, this);
			configButton = new ButtonObj(this.game, Common.MG_CONFIG_BUTTON, Common.MG_CONFIG_INK, CommonText.MG_CONFIG, Common.MG_CONFIG_BUTTON_OR, 4, 5, Strings.MG_ConfigureDrums);
			profileButton = new ButtonObj(this.game, Common.MG_PROFILE_BUTTON, Common.MG_PROFILE_INK, CommonText.MG_PROFILE, Common.MG_PROFILE_BUTTON_O, 6, 7, Strings.MG_Profile);
			// Matches selectedItem starting at 0, the drum kit entry.
			configButton.SetButtonState(eButtonState.Selected);
			profileButton.SetButtonState(eButtonState.NotSelected);
		}

		public void LoadContent(SpriteBatch newSpriteBatch)
		{
			// Registration order fixes the meaning of selectedItem: 0 is the drum kit entry, added
			// with null, and 1 is the profile pop-up. The Left and Right limits come from this
			// list's count.
			AddMenuItem(null);
			AddMenuItem(popUpProfile);

			// Runs before the pop-ups load, since they are handed the menu's spriteBatch and
			// spriteSheet.
			LoadContent(newSpriteBatch, "Content\\Textures\\HDReady\\Menu\\Garage\\Garage");
			popUpProfile.LoadContent(spriteBatch, spriteSheet);
			popUpDrumkit.LoadContent(spriteBatch, spriteSheet);
		}

		public override void Update(GameTime gameTime)
		{
			switch (windowState)
			{
				case eWindowState.Starting:
					Game1.SetRichPresence((GamerPresenceMode)52);
					
					IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					audioManager.SetPlaylistState(ePlaylistState.FadeOut);

					game.gameState = eGameState.MenuGarage;
					popUpProfile.InitDecoration(gameTime);
					break;
				default:
					// An open pop-up gets the whole update. With none open, both back panels
					// animate, and the profile decoration runs only while the profile entry is
					// selected.
					if (isDrumKitActive)
					{
						popUpDrumkit.Update(gameTime);
					}
					else if (isProfileActive)
					{
						popUpProfile.Update(gameTime);
					}
					else
					{
						popUpDrumkit.UpdatePopUpBack(gameTime);
						popUpProfile.UpdatePopUpBack(gameTime);

						if (selectedItem == 1)
						{
							popUpProfile.UpdateDecoration(gameTime);
						}
					}
					break;
			}

			configButton.Update(gameTime, selectedItem==0);
			profileButton.Update(gameTime, selectedItem == 1);

			//Random sounds
			if (MoreMathHelper.GetRandomTrue(5))
			{
				// Each effect has its own roll on every update, so several can start in the same
				// frame.
				IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManager.PlayFX(eFXSound.CarAlarm);
			}

			if (MoreMathHelper.GetRandomTrue(20))
			{
				IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManager.PlayFX(eFXSound.Footsteps);
			}

			if (MoreMathHelper.GetRandomTrue(10))
			{
				IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManager.PlayFX(eFXSound.PoliceSiren);
			}

			base.Update(gameTime);
		}

		public override void Draw()
		{
			popUpProfile.DrawGamerPic();

			popUpDrumkit.Draw(selectedItem == 0);
			popUpProfile.Draw(selectedItem == 1);

			configButton.DrawInk(spriteBatch, spriteSheet, 0.0f);
			profileButton.DrawInk(spriteBatch, spriteSheet, 0.0f);

			buttonHelper.DrawABButton(spriteBatch, spriteSheet);
		}

		public override Menu GetPreviousMenu()
		{
			IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));

			IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			// Looping effects are stopped before returning to the main menu so they don't carry
			// over.
			audioManager.StopFXLoop();

			return menuManager.GetMenu(eTypeMenu.MenuMain);
		}

		public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
		{
			// While the drum kit pop-up is open it owns all input. While the profile pop-up is
			// open, this menu returns null without reading input.
			if (isDrumKitActive)
				return popUpDrumkit.ProcessInput(inputManager, gameTime);
			else
				if (!isProfileActive)
				{
					IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					bool movementSound = false;

					// Right and Left are checked separately, so pressing both in one frame moves
					// there and back. The bounds keep selectedItem inside the item list.
					if ((inputManager.WasPressed(eInput.Right) == true) && (selectedItem < itemList.Count - 1))
					{
						profileButton.SetButtonState(eButtonState.Selected);
						configButton.SetButtonState(eButtonState.NotSelected);
						selectedItem++;
						movementSound = true;
						audioManager.PlayFX(eFXSound.Engine);
					}
					if ((inputManager.WasPressed(eInput.Left) == true) && (selectedItem > 0))
					{
						profileButton.SetButtonState(eButtonState.NotSelected);
						configButton.SetButtonState(eButtonState.Selected);
						selectedItem--;
						movementSound = true;
						audioManager.StopFXLoop();
					}

					if (inputManager.WasPressed(eInput.A) == true)
					{
						// A is ignored until both pop-ups have finished moving into their final
						// positions.
						if (popUpDrumkit.IsInFinalPos() && popUpProfile.IsInFinalPos())
						{
							popUpDrumkit.Reset();
							// Exactly one flag becomes true: the drum kit flag for entry 0, the
							// profile flag otherwise.
							isDrumKitActive = selectedItem == 0;
							isProfileActive = !isDrumKitActive;

							if (isDrumKitActive)
							{
								profileButton.SetButtonState(eButtonState.NotSelected);
								configButton.SetButtonState(eButtonState.FadeOut);
								audioManager.PlayFX(eFXSound.GarageDoor);
							}
							else
							{
								audioManager.StopFXLoop();
								profileButton.SetButtonState(eButtonState.FadeOut);
								configButton.SetButtonState(eButtonState.NotSelected);
								audioManager.PlayFX(eFXSound.Car_out);
							}

							audioManager.PlayMenuEnter();
							// Returns the link registered for this index in LoadContent.
							return itemList[selectedItem].itemLink;
						}
					}

					if (movementSound)
						audioManager.PlayMenuMove();

					// With no selection made, back handling is left to the base menu.
					return CheckPreviousMenu(inputManager);
				}	

			return null;
		}

		public void ChangeProfileButtonState(eButtonState state)
		{
			profileButton.SetButtonState(state);
		}

		public void ChangeDrumkitButtonState(eButtonState state)
		{
			configButton.SetButtonState(state);
		}

		public override void Reset()
		{
			selectedItem = 0;
			profileButton.SetButtonState(eButtonState.NotSelected);
			configButton.SetButtonState(eButtonState.Selected);
			isProfileActive = false;
			isDrumKitActive = false;

			popUpProfile.Reset();
			popUpDrumkit.Reset();
		}

		/// <summary>
		/// Toggles rather than sets, so each call flips the flag and two calls restore it.
		/// </summary>
		public void SetProfileActive()
		{
			isProfileActive = !isProfileActive;
		}

		public void SetDrumkitActive()
		{
			isDrumKitActive = !isDrumKitActive;
		}
	}
}
