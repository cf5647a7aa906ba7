/*
 * Keeps a scrolling window over an instrument's sound list and handles its input and drawing.
 * ProcessInput moves a cursor, which is the sound index passed in and returned. It scrolls
 * firstElement so the cursor stays inside a page of 5 or 6 rows, plays or selects unlocked sounds,
 * and returns -1 when the player backs out. Draw uses the same firstElement to render the visible
 * rows and marks the selected sound with a star that Update rotates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ABand
{
	/// <summary>
	/// Sprite indices of the garage move list.
	/// </summary>
	public enum eFrameListGame
	{
		star, movelist_line,
	}

	class DrumHitsList
	{
		/// <summary>
		/// Radians per millisecond, so one full turn takes about 6.3 seconds.
		/// </summary>
		private const float ROTATION_SPEED = 0.001f;
		private readonly Game1 game;
		/// <summary>
		/// Index of the top visible row, shared by ProcessInput and Draw and reset to 0 when the
		/// player backs out.
		/// </summary>
		private int firstElement = 0;
		private float starRotation = 0;
		
		public DrumHitsList(Game1 game)
		{
			this.game = game;
		}

		public void Update(GameTime gameTime)
		{
			float elapsedTime = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
			starRotation += ROTATION_SPEED * elapsedTime;
			// Wraps to 0 once the angle passes a full turn.
			starRotation = starRotation > MathHelper.Pi * 2 ? 0 : starRotation;
		}

		public int ProcessInput(IInputManagerInterface inputManager, string[] soundList, int soundIndex, eInstruments instrument, ref bool changeMade)
		{	
			IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
			// Rows per page: 6 with drum kit 0, otherwise 5.
			float elementsInPage = (int)profileService.GetDrumKit() == 0 ? 6 : 5;
			int auxCount = soundIndex;
			// Highest reachable index; without the easter egg the last seven entries are excluded,
			// so 21 entries give 20 with it and 13 without.
			int totalElements = profileService.GetEasterEgg() ? (soundList.Length - 1) : (soundList.Length - 1 - 7);
			// Go to the next row
			if(inputManager.WasPressed(eInput.Down) && auxCount < totalElements)
			{
				// Scrolls only when the cursor is on the bottom visible row: with 5 rows,
				// firstElement 0 and cursor 4, firstElement becomes 1 and the cursor 5.
				firstElement = auxCount - firstElement == (elementsInPage - 1) ? firstElement + 1 : firstElement;
				auxCount++;
				IAudioManagerService audioServ = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioServ.PlayMenuMoveList();
			}
			// Go to the prev row
			else if(inputManager.WasPressed(eInput.Up) && auxCount > 0)
			{
				// Scrolls up only when the cursor is on the top visible row.
				firstElement = auxCount == firstElement ? firstElement - 1 : firstElement;
				auxCount--;
				IAudioManagerService audioServ = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioServ.PlayMenuMoveList();
			}
			// Play the sound
			else if(inputManager.WasPressed(eInput.Y) && profileService.IsSoundUnlocked(instrument, auxCount))
			{
				IAudioManagerService audioServ = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioServ.PlayInstrumentSound(instrument, auxCount);
			}
			// If pressed in this menu selects the sound
			else if(inputManager.WasPressed(eInput.A) && profileService.IsSoundUnlocked(instrument, auxCount))
			{
				// If the sound is different to the previous one
				IAudioManagerService audioServ = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				// Reselecting the current sound does nothing and leaves changeMade unchanged.
				if(audioServ.GetInstrumentCurrentSoundId(instrument) != auxCount)
				{
					audioServ.SelectInstrumentSound(instrument, auxCount);
					audioServ.PlayInstrumentSound(instrument, auxCount);
					profileService.SetSoundSelected(instrument, auxCount);

					changeMade = true;
				}
			}

			// Come back to the last window
			if(inputManager.WasPressed(eInput.Left) || inputManager.WasPressed(eInput.B))
			{
				IAudioManagerService audioServ = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioServ.PlayMenuBack();
				firstElement = 0;
				starRotation = 0;

				auxCount = -1;
			}

			return auxCount;
		}

		public void Draw(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, ButtonHelper buttonHelper, string[] soundList, int soundIndex, eInstruments instrument, bool isTestMode)
		{	
			IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
			int elementsInPage = (int)profileService.GetDrumKit() == 0 ? 6 : 5;
			Vector2 posAux = CommonText.MG_SOUND_LIST;
			// Draws exactly elementsInPage rows from firstElement, 30 pixels apart.
			for(int i = firstElement; i < (firstElement + elementsInPage); i++)
			{
				string lockedText = profileService.IsSoundUnlocked(instrument, i) ? soundList[i] : Strings.Common_Locked;
				// Gray marks a list without a cursor (soundIndex -1) or a locked row, and light
				// gray marks an available row; the cursor row is orange in both cases.
				if(soundIndex == -1 || (!profileService.IsSoundUnlocked(instrument, i)))
				{
					game.DrawString14(spriteBatch, eAlignment.Centre, lockedText , posAux, 0, soundIndex == i ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY);
				}
				else
				{
					game.DrawString14(spriteBatch, eAlignment.Centre, lockedText, posAux, 0, soundIndex == i ? Common.M_COLOR_ORANGE : Common.M_COLOR_LIGHTGRAY);
				}
				posAux.Y += 30f;
				
			}

			// Check wich is the current sound selected this instrument
			IAudioManagerService audioServ = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			int instrumentSoundSelected = audioServ.GetInstrumentCurrentSoundId(instrument);
			// Draw the listen button if the sound is unlocked and mark the selected sound
			if(!isTestMode && soundIndex >= 0)
			{
				if(profileService.IsSoundUnlocked(instrument, soundIndex))
				{
					buttonHelper.DrawButton(spriteBatch, spriteSheet, eButtonType.Y, Common.MG_LISTEN_BUTTON, 0.3f);
					game.DrawString14(spriteBatch, eAlignment.Left, Strings.Common_Listen, CommonText.MG_LISTEN, 0, Common.M_COLOR_GRAY);
				}
				// The star and line appear only when the selected sound lies inside the visible
				// window, placed 30 pixels lower for each row below the top.
				if(instrumentSoundSelected >= firstElement &&  instrumentSoundSelected < (firstElement + elementsInPage))
				{
					Vector2 starPos = Common.MG_STAR;
					Vector2 linePos = Common.MG_LINE;
					starPos.Y += (instrumentSoundSelected - firstElement) * 30f;
					linePos.Y += (instrumentSoundSelected - firstElement) * 30f;
					spriteBatch.Draw(spriteSheet.GetSingleTexture, starPos, spriteSheet.GetSpritePosition((int)eFrameListGame.star), Color.White, starRotation, Common.MG_STAR_ORIGEN, 1, SpriteEffects.None, 1);
					spriteBatch.Draw(spriteSheet.GetSingleTexture, linePos, spriteSheet.GetSpritePosition((int)eFrameListGame.movelist_line), Color.White);
				}
			}
		}
	}
}
