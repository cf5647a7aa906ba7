/*
 * Drives a scrolling song list in which each song row has three medals, one per difficulty, plus a
 * second input mode that moves across those medals. Update animates the two scroll arrows, then
 * passes input to one of two handlers. The list handler moves the highlight and the visible
 * window, and the medal handler picks a column and reports a confirmed choice through hasSelect,
 * read back with GetDifficulty. Medals are stored flat, so song n owns indices n*3 to n*3+2.
 * LoadContent must run before Draw, and Init disables the medals of songs the profile service
 * reports as locked.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;

namespace ABand
{
	internal class ArcadeList
	{
		private readonly List<string> songList = new List<string>();

		private readonly Game1 game;
		private SpriteBatch spriteBatch;

        /// <summary>
        /// The up arrow bobs between its rest position and 15 pixels above it, and the down arrow
        /// between its rest position and 15 pixels below it.
        /// </summary>
        private Vector2 arrow1Position = Common.MST_A_ARROW_UP;
        private readonly float arrow1Limit = Common.MST_A_ARROW_UP.Y - 15.0f;

        private Vector2 arrow2Position = Common.MST_A_ARROW_DOWN;
        private readonly float arrow2Limit = Common.MST_A_ARROW_DOWN.Y + 15.0f;

        /// <summary>
        /// currentElement is the highlighted song index, and firstElement is the song in the top
        /// row of the seven-row window, so the visible range is firstElement to firstElement + 6.
        /// </summary>
        private int currentElement;
        private int firstElement;

		/// <summary>
		/// While isMedalSelected is true, input moves across medals instead of songs; medalIndex is
		/// the absolute medal index and medalElement is the column 0 to 2 within the row, which
		/// GetDifficulty returns.
		/// </summary>
		private bool isMedalSelected;
		private int medalIndex;
		private int medalElement;

        /// <summary>
        /// Period in milliseconds of one arrow bob.
        /// </summary>
        private const float ARROW_SPEED = 600f;

		private readonly Medal[] medals = new Medal[Common.A_NUM_MEDALS];
		private const int BANDS_SHOWN = 7;

		public ArcadeList(Game1 game)
		{
			this.game = game;

			Vector2 position = Common.MST_A_MEDALS;
			medals[0] = new Medal(game, position);
			position.X += 55;

			// Lays medals out three per row, 55 pixels apart; after indices 2, 5, 8 and so on, X
			// returns to the left edge and Y drops one list row. For example, medal 4 lands at X +
			// 55 on the second row, matching song 1, difficulty 1.
			for (int itr = 1; itr < Common.A_NUM_MEDALS; itr++)
			{
				medals[itr] = new Medal(game, position);
				position.X += 55;
				if (itr % 3 == 2)
				{
					position.X = Common.MST_A_MEDALS.X;
					position.Y += Common.MST_A_LIST_SEP;
				}
			}
		}

		public void LoadContent(SpriteBatch newSpriteBatch, List<string> songNames)
		{
			spriteBatch = newSpriteBatch;

			foreach (string songName in songNames)
				songList.Add(songName);
		}

		public void Init()
		{
			var profileService = (IProfileService) game.Services.GetService(typeof(IProfileService));

			// Songs 0 and 1 are not checked, and start tracks itr * 3, the first medal of song
			// itr, so a locked song 2 disables medals 6 to 8.
			int start = 6;

			for (int itr = 2; itr < Common.A_NUM_SONGS; ++itr)
			{
				if (!profileService.IsSongUnlocked(itr))
				{
					medals[start].SetMedalState(eMedalState.Disable);
					medals[start + 1].SetMedalState(eMedalState.Disable);
					medals[start + 2].SetMedalState(eMedalState.Disable);
				}

				start += 3;
			}

			// Only the medal focus is reset here; currentElement and firstElement keep their
			// values.
			isMedalSelected = false;
			medalIndex = 0;
			medalElement = 0;
		}

		public int Update(GameTime gameTime, ref bool hasSelect)
		{
			var inputManager = (IInputManagerInterface) game.Services.GetService(typeof(IInputManagerInterface));

			//arrow moves up and down
            if (currentElement == firstElement && currentElement != 0)
            {
                // Total time modulo the period gives a phase from 0 up to 600 ms, so the bob
                // repeats every 600 ms.
                float elapsedTime = (float)gameTime.TotalGameTime.TotalMilliseconds % ARROW_SPEED;
                arrow1Position.Y = (float)MoreMathHelper.SinTransition(elapsedTime, ARROW_SPEED, arrow1Limit,
                    Common.MST_A_ARROW_UP.Y);
            }
            else
            {
                arrow1Position = Common.MST_A_ARROW_UP;
            }

            // The down arrow animates when the highlight sits on the bottom visible row, except at
            // element 11.
            if ((currentElement - firstElement == BANDS_SHOWN - 1) && (currentElement != 11))
            {
                float elapsedTime = (float)gameTime.TotalGameTime.TotalMilliseconds % ARROW_SPEED;
                arrow2Position.Y = (float)MoreMathHelper.SinTransition(elapsedTime, ARROW_SPEED,
                    Common.MST_A_ARROW_DOWN.Y, arrow2Limit);
            }
            else
            {
                arrow2Position = Common.MST_A_ARROW_DOWN;
            }

		    // In list mode hasSelect is always cleared and the highlighted index comes from the
		    // list handler; in medal mode a confirming Enter may set it.
		    if (!isMedalSelected)
			{ 
				hasSelect = false;
				return ProcessInputList(inputManager);
			}

			ProcessInputMedals(inputManager, ref hasSelect);

			return currentElement;
		}

		public void UpdateMedals(GameTime gameTime)
		{
			for (int itr = 0; itr < Common.A_NUM_MEDALS; itr++)
				medals[itr].Update(gameTime);
		}

        public void Draw(SpriteSheetObj spriteSheet)
        {
	        // First medal of the top visible row, advanced by three for each row below.
	        int index = firstElement * 3;

			Vector2 bandPosition = Common.MST_A_TEXT_BOX_S;
	        Vector2 stringPos = CommonText.MST_A_BAND_NAME;

	        Color colour = Common.M_COLOR_GRAY;

			// Draw arrows, song title and medal/lock...
            spriteBatch.Draw(spriteSheet.GetSingleTexture, arrow1Position, spriteSheet.GetSpritePosition(8), colour, 0.0f,
                Vector2.Zero, 0.8f, SpriteEffects.FlipVertically, 1.0f);

			var profileService = (IProfileService) game.Services.GetService(typeof(IProfileService));

			// Reads songList at seven consecutive indices from firstElement, so the list must hold
			// at least firstElement + 7 names.
			for (int itr = firstElement; itr < firstElement + BANDS_SHOWN; itr++)
			{
				// colour is still gray here because it is reset after each row, so every row
				// background is drawn gray.
				spriteBatch.Draw(spriteSheet.GetSingleTexture, bandPosition, spriteSheet.GetSpritePosition(24), colour);

                // Name colour is orange for the highlighted row and light gray for an unlocked
                // song; otherwise it keeps the gray it already holds.
                if (currentElement == itr)
					colour = Common.M_COLOR_ORANGE;
				else if (profileService.IsSongUnlocked(itr))
					colour = Common.M_COLOR_LIGHTGRAY;

				game.DrawString14(spriteBatch, eAlignment.Centre, songList[itr].ToString(), stringPos, 0.0f, colour);

				for (int itr2 = 0; itr2 < 3; itr2++)
				{
					medals[index].Draw(spriteBatch, spriteSheet, !profileService.IsSongUnlocked(itr), index, firstElement);
					index++;
				}

                bandPosition.Y += Common.MST_A_LIST_SEP;
                stringPos.Y += Common.MST_A_LIST_SEP;
                colour = Common.M_COLOR_GRAY;
	        }

            // second arrow
            spriteBatch.Draw(spriteSheet.GetSingleTexture, arrow2Position, spriteSheet.GetSpritePosition(8), colour, 0.0f,
                Vector2.Zero, 0.8f, SpriteEffects.None, 1.0f);
        }

		public int GetDifficulty()
		{
			return medalElement;
		}

		public bool IsInMedals()
		{
			return isMedalSelected;
		}

		/// <summary>
		/// Returns the list to the top and clears medal states, but leaves isMedalSelected and
		/// medalIndex unchanged.
		/// </summary>
		public void Reset()
		{
			currentElement	= 0;
			firstElement	= 0;
			medalElement	= 0;

			for (int itr = 0; itr < Common.A_NUM_MEDALS; itr++)
				medals[itr].ResetMedal();
		}

		/// <summary>
		/// Marks all three medals of a song row as selected, which is how the highlighted row is
		/// shown after leaving medal mode.
		/// </summary>
		public void SelectRowMedals(int songIndex)
		{
			int setIndex = songIndex * 3;

			medals[setIndex].SetMedalState(eMedalState.Selected);
			medals[setIndex + 1].SetMedalState(eMedalState.Selected);
			medals[setIndex + 2].SetMedalState(eMedalState.Selected);
		}

		public void UnselectRowMedals(int songIndex)
		{
			int setIndex = songIndex * 3;

			medals[setIndex].SetMedalState(eMedalState.NotSelected);
			medals[setIndex + 1].SetMedalState(eMedalState.NotSelected);
			medals[setIndex + 2].SetMedalState(eMedalState.NotSelected);
		}

		private int ProcessInputList(IInputManagerInterface inputManager)
		{
			var profileService = (IProfileService) game.Services.GetService(typeof(IProfileService));

            if (inputManager.WasPressed(eInput.Down))
            {
                // firstElement is computed from the old currentElement, so it must come before the
                // next line. Pressing down on the bottom row scrolls the window by one unless the
                // last song is highlighted; for example, first 0 and current 6 become first 1 and
                // current 7.
                firstElement = ((currentElement - firstElement == BANDS_SHOWN - 1) && currentElement < songList.Count - 1) ? firstElement + 1 : firstElement;
                currentElement = (currentElement == songList.Count - 1) ? currentElement : currentElement + 1;
            }

            if (inputManager.WasPressed(eInput.Up))
            {
                firstElement = ((currentElement == firstElement) && (currentElement > 0)) ? firstElement - 1 : firstElement;
                currentElement = (currentElement == 0) ? currentElement : currentElement - 1;
            }

            // The unlock check comes first, so on a locked song Enter and Right are never read;
            // because WasPressed clears the flag it reads, a true Enter also leaves Right unread.
            if (profileService.IsSongUnlocked(currentElement) && 
                    (inputManager.WasPressed(eInput.Enter) || inputManager.WasPressed(eInput.Right)))
            {
				UnselectRowMedals(currentElement);

				medalIndex = currentElement * 3;
                isMedalSelected = true;
                medalElement = 0;

                // Every medal outside indices currentElement * 3 to currentElement * 3 + 2 is
                // disabled, and the row's first medal, column 0, gets focus.
                for (int itr = 0; itr < Common.A_NUM_MEDALS; itr++)
                {
                    if ((itr < (currentElement * 3)) || (itr > ((currentElement * 3) + 2)))
						medals[itr].SetMedalState(eMedalState.Disable);
                }

                medals[medalIndex].SetMedalState(eMedalState.Selected);

                var audioService = (IAudioManagerService) game.Services.GetService(typeof(IAudioManagerService));
                audioService.PlayMenuAdd();
            }

		    return currentElement;
		}

		private void ProcessInputMedals(IInputManagerInterface inputManager, ref bool hasSelect)
		{
			var audioService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

			if (inputManager.WasPressed(eInput.Right))
			{
				medals[medalIndex].SetMedalState(eMedalState.NotSelected);

				// Right stops at column 2; when already there, the same medal is set to
				// NotSelected and then to Selected again.
				medalIndex = (medalElement == 2) ? medalIndex : medalIndex + 1;
				medalElement = (medalElement == 2) ? 2 : medalElement + 1;

				medals[medalIndex].SetMedalState(eMedalState.Selected);
                audioService.PlayMenuMoveList();
			}

			if (inputManager.WasPressed(eInput.Left))
			{
				// Left from column 0 leaves medal mode the same way B does: all medals return to
				// NotSelected and the current row is highlighted.
				if (medalElement == 0)
				{
					isMedalSelected = false;

					for (int itr = 0; itr < Common.A_NUM_MEDALS; itr++)
						medals[itr].SetMedalState(eMedalState.NotSelected);

					SelectRowMedals(currentElement);
					audioService.PlayMenuRemove();
				}
				else
				{
						medals[medalIndex].SetMedalState(eMedalState.NotSelected);
						medalElement--;
						medalIndex--;

						medals[medalIndex].SetMedalState(eMedalState.Selected);
						audioService.PlayMenuMoveList();
				}
			}

			// Enter confirms the focused medal: hasSelect is set for the caller, medal mode ends,
			// and medalElement keeps the chosen column for GetDifficulty.
			if (inputManager.WasPressed(eInput.Enter))
			{
				hasSelect = true;
				isMedalSelected = false;

				medals[medalIndex].SetMedalState(eMedalState.Selected);
                audioService.PlayMenuAdd();
			}

			if (inputManager.WasPressed(eInput.B))
			{
				isMedalSelected = false;

				for (int itr = 0; itr < Common.A_NUM_MEDALS; itr++)
					medals[itr].SetMedalState(eMedalState.NotSelected);

				SelectRowMedals(currentElement);
                audioService.PlayMenuRemove();
			}
		}
	}
}
