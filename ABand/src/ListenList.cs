/*
 * Drives a scrolling menu of song save slots. Rows are laid out as saved songs first, then empty
 * slots up to the profile's save slot count, then locked rows. Four rows show at once, and the
 * cursor ranges over indices 0 to 9. Update sends input either to list navigation or to a
 * Listen/Delete submenu on a saved song, and reports choices through its ref flags. Draw renders
 * the window starting at firstElement, pulsing the selected logo and bobbing the scroll arrows, so
 * LoadContent must run before Draw.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
	/// <summary>
	/// List of saved songs to listen
	/// </summary>
	class ListenList
	{
		/// <summary>
		/// Length in milliseconds of one pulse cycle of the selected row's logo scale, which is
		/// bounded by MIN_SIZE and MAX_SIZE.
		/// </summary>
		private const float SIZE_PERIOD = 900f;

		private const float MIN_SIZE = 0.9f;

		private const float MAX_SIZE = 1.1f;

		/// <summary>
		/// Arrow bob cycle in milliseconds; ARROW_DISPLACEMENT is the bob distance in pixels and is
		/// also reused as the text offset for empty and locked rows.
		/// </summary>
		private const float ARROW_SPEED = 600f;

		private const float ARROW_DISPLACEMENT = 15f;

		private readonly Game1 game;

		private SpriteBatch spriteBatch;

		private readonly List<string> songList = new List<string>();

		/// <summary>
		/// Index of the row shown at the top of the four-row window; navigation keeps it between 0
		/// and 6.
		/// </summary>
		private int firstElement;

		/// <summary>
		/// Cursor index across all rows, from 0 to 9, always kept within firstElement to
		/// firstElement + 3.
		/// </summary>
		private int currentElement;

		/// <summary>
		/// Scale of the selected row's logo, recomputed by UpdateDecoration; unselected rows draw
		/// at 0.8.
		/// </summary>
		private float size = 1f;

		private Vector2 arrow1Position = Common.MRS_L_ARROW_UP;

		private Vector2 arrow2Position = Common.MRS_L_ARROW_DOWN;

		/// <summary>
		/// True while the submenu is open on a saved song; submenuElement is 0 for Listen and 1 for
		/// Delete.
		/// </summary>
		private bool isSubmenuSelected;

		private int submenuElement;

		/// <summary>
		/// Initializes a new instance of the <see cref="ListenList"/> class.
		/// </summary>
		/// <param name="game">The game instance.</param>
		public ListenList(Game1 game)
		{
			this.game = game;
		}

		/// <summary>
		/// Loads the content.
		/// </summary>
		/// <param name="newSpriteBatch"> The SpriteBatch</param>
		public void LoadContent(SpriteBatch newSpriteBatch)
		{
			spriteBatch = newSpriteBatch;
		}

		/// <summary>
		/// Loads the saved songs list.
		/// </summary>
		/// <param name="songNames">The song names.</param>
		public void LoadSavedSongsList(List<string> songNames)
		{
			// The names are copied into this list, so later changes to the caller's list do not
			// alter what is drawn.
			songList.Clear();
			for (int i = 0; i < songNames.Count; i++)
			{
				songList.Add(songNames[i]);
			}
		}

		/// <summary>
		/// Update
		/// </summary>
		/// <param name="inputManager">The input manager.</param>
		/// <param name="gameTime">Elapsed time since the last update.</param>
		/// <param name="hasSelect">if set to <c>true</c> [has select].</param>
		/// <param name="hasDelete">if set to <c>true</c> [has delete].</param>
		/// <returns>The currently selected element.</returns>
		public int Update(IInputManagerInterface inputManager, GameTime gameTime, ref bool hasSelect, ref bool hasDelete)
		{
			// While browsing, the animations run and hasSelect is cleared, so it is true only on
			// the frame the submenu confirms Listen.
			if (!isSubmenuSelected)
			{
				UpdateDecoration(gameTime);
				hasSelect = false;
				return ProcessInputList(inputManager);
			}

			// In the submenu the decoration is not updated, so the pulse and arrows hold still and
			// the cursor cannot move.
			ProcessInputSubmenu(inputManager, ref hasSelect, ref hasDelete);
			return currentElement;
		}

		private void UpdateDecoration(GameTime gameTime)
		{
			// Phase within the 900 ms cycle, passed to SinTransition with the 0.9 and 1.1 bounds
			// to get the logo scale.
			float ms = (float)gameTime.TotalGameTime.TotalMilliseconds % SIZE_PERIOD;
			this.size = (float)MoreMathHelper.SinTransition(ms, SIZE_PERIOD, MIN_SIZE, MAX_SIZE);

			// The up arrow bobs only when the cursor sits on the top visible row and rows above
			// remain; it moves between 15 pixels above its rest Y and the rest Y.
			if (this.currentElement == this.firstElement && this.currentElement != 0)
			{
				float msArrow1 = (float)gameTime.TotalGameTime.TotalMilliseconds % ARROW_SPEED;
				float pos = (float)MoreMathHelper.SinTransition(msArrow1, ARROW_SPEED, Common.MRS_L_ARROW_UP.Y - ARROW_DISPLACEMENT, Common.MRS_L_ARROW_UP.Y);
				this.arrow1Position.Y = pos;
			}
			else
			{
				this.arrow1Position = Common.MRS_L_ARROW_UP;
			}

			// The down arrow bobs when the cursor is on the fourth visible row and not on the last
			// index 9, moving up to 15 pixels below its rest Y.
			if (this.currentElement - this.firstElement == 3 && this.currentElement != 9)
			{
				float msArrow2 = (float)gameTime.TotalGameTime.TotalMilliseconds % ARROW_SPEED;
				float pos = (float)MoreMathHelper.SinTransition(msArrow2, ARROW_SPEED, Common.MRS_L_ARROW_DOWN.Y, Common.MRS_L_ARROW_DOWN.Y + ARROW_DISPLACEMENT);
				this.arrow2Position.Y = pos;
			}
			else
			{
				this.arrow2Position = Common.MRS_L_ARROW_DOWN;
			}
		}

		/// <summary>
		/// Draw
		/// </summary>
		/// <param name="spriteSheet">The sprite sheet.</param>
		public void Draw(SpriteSheet.SpriteSheetObj spriteSheet)
		{
			// Draw issues sprite calls without Begin or End, so the caller must already have begun
			// spriteBatch.
			IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
			Vector2 pos = Common.MRS_TEXTBOX_SAVINGSLOTS;
			Vector2 posText = CommonText.MRS_L_SONG_NAME;
			Vector2 posLogo = Common.MRS_LOGOS_UNLOCK_SAVING;
			Color col = Common.M_COLOR_LIGHTGRAY;

			// The unused save slots. For example, 6 slots and 2 songs give 4 empty slots.
			int numEmptySlots = profileService.GetNumSaveSlots() - this.songList.Count;
			// Counts rows drawn; each section returns once four rows are out, and for empty and
			// locked rows firstElement + total is that row's index.
			int total = 0;

			// Draw arrows
			this.spriteBatch.Draw(spriteSheet.GetSingleTexture, this.arrow1Position, spriteSheet.GetSpritePosition(4), Color.White, 0f, Vector2.Zero, 0.7f, SpriteEffects.FlipVertically, 1f);
			// Both arrows share sprite 4 at scale 0.7 and are always drawn; the first is flipped
			// vertically to point up.
			this.spriteBatch.Draw(spriteSheet.GetSingleTexture, this.arrow2Position, spriteSheet.GetSpritePosition(4), Color.White, 0f, Vector2.Zero, 0.7f, SpriteEffects.None, 1f);

			// Saved songs
			for (int i = this.firstElement; i < this.songList.Count; i++)
			{
				// Draw Box and Clik
				this.spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(34), Color.White);

				// Draw Shot
				if (this.currentElement == i)
				{
					// Only the cursor row turns orange, with the submenu drawn beside it when
					// open; col goes back to light gray after each row.
					col = Common.M_COLOR_ORANGE;
					if (this.isSubmenuSelected)
					{
						DrawSubmenu(pos);
					}
				}

				// Saved songs use logo sprite 40, scaled by the pulsing size on the selected row
				// and 0.8 elsewhere.
				this.spriteBatch.Draw(spriteSheet.GetSingleTexture, posLogo, spriteSheet.GetSpritePosition(40), Color.White, 0f, Common.MRS_LOGOS_ORIGEN, (currentElement == i) ? this.size : .8f, 0, 0);
				this.game.DrawString14(this.spriteBatch, eAlignment.Centre, this.songList[i], posText, 0f, col);

				pos.Y += Common.MRS_L_LIST_SEP;
				posText.Y += Common.MRS_L_LIST_SEP;
				posLogo.Y += Common.MRS_L_LIST_SEP;

				col = Common.M_COLOR_LIGHTGRAY;
				total++;

				// Maximum of slots
				if (total == 4)
				{
					return;
				}
			}

			// Empty slot available
			posText.Y += ARROW_DISPLACEMENT;
			// Empty rows start at the later of the window top and the first index past the songs.
			// Example: 2 songs, 6 slots, firstElement 3: no saved rows are drawn, indices 3 to 5
			// are empty, and the locked loop draws row 6.
			for (int i = Math.Max(this.firstElement, this.songList.Count); i < this.songList.Count + numEmptySlots; i++)
			{
				// Empty rows use logo sprite 41 and gray text, turning orange when the cursor is
				// on this row.
				col = (this.currentElement == this.firstElement + total) ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY;
				this.spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(34), Color.White);
				this.spriteBatch.Draw(spriteSheet.GetSingleTexture, posLogo, spriteSheet.GetSpritePosition(41), Color.White, 0f, Common.MRS_LOGOS_ORIGEN, (this.currentElement == this.firstElement + total) ? this.size : .8f, SpriteEffects.None, 0);
				this.game.DrawString14(this.spriteBatch, eAlignment.Centre, Strings.Common_Empty, posText, 0f, col);

				pos.Y += Common.MRS_L_LIST_SEP;
				posText.Y += Common.MRS_L_LIST_SEP;
				posLogo.Y += Common.MRS_L_LIST_SEP;

				total++;

				// Maximum of slots
				if (total == 4)
				{
					return;
				}
			}


			// Locked slot
			for (int i = total; i < 4; i++)
			{
				// Remaining rows up to four are locked, drawn with sprite 42; indices past the
				// profile's save slot count land here.
				col = (this.currentElement == this.firstElement + total) ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY;
				this.spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(34), Color.White);
				this.spriteBatch.Draw(spriteSheet.GetSingleTexture, posLogo, spriteSheet.GetSpritePosition(42), Color.White, 0f, Common.MRS_LOGOS_ORIGEN, (this.currentElement == this.firstElement + total) ? this.size : .8f, 0, 0);
				this.game.DrawString14(this.spriteBatch, eAlignment.Centre, Strings.Common_Locked, posText, 0f, col);

				pos.Y += Common.MRS_L_LIST_SEP;
				posText.Y += Common.MRS_L_LIST_SEP;
				posLogo.Y += Common.MRS_L_LIST_SEP;

				total++;

				// Maximum of slots
				if (total == 4)
				{
					return;
				}
			}
		}

		/// <summary>
		/// Gets the currently selected element.
		/// </summary>
		/// <returns>The currently selected element.</returns>
		public int GetSelectedItem()
		{
			return this.currentElement;
		}

		/// <summary>
		/// Determines whether the submenu is selected.
		/// </summary>
		/// <returns>True if submenu is selected, otherwise false.</returns>
		public bool IsInSubmenu()
		{
			return this.isSubmenuSelected;
		}

		/// <summary>
		/// Reset menu
		/// </summary>
		public void Reset()
		{
			// Returns to the first row with the submenu closed and Listen preselected.
			this.firstElement = 0;
			this.currentElement = 0;
			this.isSubmenuSelected = false;
			this.submenuElement = 0;
		}

		private int ProcessInputList(IInputManagerInterface inputManager)
		{
			if (inputManager.WasPressed(eInput.Down) && this.currentElement < 9)
			{
				// Scrolls the window down one row when the cursor leaves the bottom visible row,
				// with firstElement capped at 6 so the last window shows 6 to 9. For example
				// firstElement 0 and cursor 3 become 1 and 4.
				this.firstElement = (this.currentElement - this.firstElement == 3 && this.firstElement < 6) ? ++this.firstElement : this.firstElement; // Precedence!!
				this.currentElement++;
				IAudioManagerService audioManagerService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManagerService.PlayMenuMove();
			}

			if (inputManager.WasPressed(eInput.Up) && this.currentElement > 0)
			{
				// Scrolls up when the cursor is on the top visible row; because currentElement is
				// above 0 there, firstElement never drops below 0.
				this.firstElement = (this.currentElement == this.firstElement) ? --this.firstElement : this.firstElement; // Precedence!!
				this.currentElement--;
				IAudioManagerService audioManagerService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManagerService.PlayMenuMove();
			}

			if (inputManager.WasPressed(eInput.Enter))
			{
				// Only saved songs open the submenu; Enter on an empty or locked row does nothing.
				if (this.currentElement < this.songList.Count)
				{
					this.isSubmenuSelected = true;
					IAudioManagerService audioManagerService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					audioManagerService.PlayMenuEnter();
				}
			}

			return this.currentElement;
		}

		private void ProcessInputSubmenu(IInputManagerInterface inputManager, ref bool hasSelect, ref bool hasDelete)
		{
			// Right picks Delete and Left picks Listen, the only two options.
			if (inputManager.WasPressed(eInput.Right))
			{
				this.submenuElement = 1;
				IAudioManagerService audioManagerService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManagerService.PlayMenuMoveList();
			}

			if (inputManager.WasPressed(eInput.Left))
			{
				this.submenuElement = 0;
				IAudioManagerService audioManagerService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManagerService.PlayMenuMoveList();
			}

			if (inputManager.WasPressed(eInput.Enter))
			{
				// Listen sets hasSelect and plays the enter sound; Delete sets hasDelete with no
				// sound. Either way the submenu closes with Listen preselected.
				if (this.submenuElement == 0)
				{
					hasSelect = true;
					IAudioManagerService audioManagerService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					audioManagerService.PlayMenuEnter();
				}
				else
				{
					hasDelete = true;
				}

				this.submenuElement = 0;
				this.isSubmenuSelected = false;
			}

			if (inputManager.WasPressed(eInput.B))
			{
				// B closes the submenu without setting either flag.
				this.submenuElement = 0;
				this.isSubmenuSelected = false;
				IAudioManagerService audioManagerService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManagerService.PlayMenuBack();
			}
		}

		private void DrawSubmenu(Vector2 currentPos)
		{
			// Options sit 125 pixels right and 40 down from the row's box, with Delete 79 pixels
			// right of Listen; the chosen one is orange.
			currentPos.X += 125f;
			currentPos.Y += 40f;
			this.game.DrawString14(spriteBatch, eAlignment.Centre, Strings.MRS_Listen, currentPos, 0f, (this.submenuElement == 0) ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY);
			currentPos.X += 79f;
			this.game.DrawString14(spriteBatch, eAlignment.Centre, Strings.Common_Delete, currentPos, 0f, (this.submenuElement != 0) ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY);
		}
	}
}
