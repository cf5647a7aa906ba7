/*
 * Shows the in-game pause popup over a frozen frame of the paused mode and turns the player's
 * choice into the next menu. SetPausedGameType must run before the popup is shown: it records
 * which mode was paused and rewires the resume and back entries. The paused mode, mapped through
 * GetGameState, decides which rows are drawn and how Up/Down move. On confirm, ProcessInput either
 * restarts the mode through ResumeGame or stops the audio, then returns the linked menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using System;

namespace ABand
{
	public class MenuPause : Menu
	{
		/// <summary>
		/// Paused mode; GetGameState and ResumeGame both switch on it. Until SetPausedGameType runs
		/// it reads as a jam session.
		/// </summary>
		private eTypeMenu pausedGameType = eTypeMenu.StartJamSession;

		/// <summary>
		/// Full 1280x720 screen area, covered with the background tint to dim the frozen game.
		/// </summary>
		private readonly Rectangle rec = new Rectangle(0, 0, 1280, 720);

		public MenuPause(Game1 game) : base(game, 2)
		{
		}

		public void LoadContent(SpriteBatch newSpriteBatch)
		{
			IMenuManagerService menuManagerService = (IMenuManagerService)this.game.Services.GetService(typeof(IMenuManagerService));
			// Item indices are fixed: 0 resume, 1 restart, 2 back. SetPausedGameType overwrites
			// the links of entries 0 and 2, so only entry 1 keeps the StartArcade link set here.
			this.AddMenuItem(menuManagerService.GetMenu(eTypeMenu.StartArcade));
			this.AddMenuItem(menuManagerService.GetMenu(eTypeMenu.StartArcade));
			this.AddMenuItem(menuManagerService.GetMenu(eTypeMenu.MenuStage));
			base.LoadContent(newSpriteBatch, "Content\\Textures\\HDReady\\Menu\\Messages\\Pause");
		}

		public override void Draw()
		{
			eGameState gameState = this.GetGameState();
			// The paused game is drawn first, so the dimming rectangle and popup sit on top of it.
			this.game.DrawGameForPause(gameState);
			this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.rec, new Rectangle?(this.spriteSheet.GetSpritePosition(1)), Common.M_COLOR_BACKGROUND);
			this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MSN_POPUP_PAUSE, new Rectangle?(this.spriteSheet.GetSpritePosition(0)), Color.White);
			// Outside Arcade only two rows are drawn: Back takes the second slot on screen but
			// keeps item index 2. The orange row marks the selection.
			switch (this.selectedItem)
			{
			case 0:
				this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Return, CommonText.MP_OPTION_1, 0f, Common.M_COLOR_ORANGE);
				if (gameState == eGameState.Arcade)
				{
					this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Restart, CommonText.MP_OPTION_2, 0f, Common.M_COLOR_GRAY);
					this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Back, CommonText.MP_OPTION_3, 0f, Common.M_COLOR_GRAY);
				}
				else
				{
					this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Back, CommonText.MP_OPTION_2, 0f, Common.M_COLOR_GRAY);
				}
				break;
			case 1:
				this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Return, CommonText.MP_OPTION_1, 0f, Common.M_COLOR_GRAY);
				this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Restart, CommonText.MP_OPTION_2, 0f, Common.M_COLOR_ORANGE);
				this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Back, CommonText.MP_OPTION_3, 0f, Common.M_COLOR_GRAY);
				break;
			case 2:
				this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Return, CommonText.MP_OPTION_1, 0f, Common.M_COLOR_GRAY);
				if (gameState == eGameState.Arcade)
				{
					this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Restart, CommonText.MP_OPTION_2, 0f, Common.M_COLOR_GRAY);
					this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Back, CommonText.MP_OPTION_3, 0f, Common.M_COLOR_ORANGE);
				}
				else
				{
					this.game.DrawString20(this.spriteBatch, eAlignment.Centre, Strings.MP_Back, CommonText.MP_OPTION_2, 0f, Common.M_COLOR_ORANGE);
				}
				break;
			}
			this.buttonHelper.DrawAButton(this.spriteBatch, this.spriteSheet);
		}

		public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
		{
			Int32 previousItem = this.selectedItem;
			if (inputManager.WasPressed(eInput.Down))
			{
				// Outside Arcade the restart row is hidden, so Down jumps straight to index 2 and
				// Up to index 0, skipping 1.
				if (this.GetGameState() != eGameState.Arcade)
				{
					this.selectedItem = 2;
				}
				else
				{
					// Arcade steps one row, clamped to the last item; with three items Down from 2
					// stays at 2.
					this.selectedItem = ((this.selectedItem < this.itemList.Count - 1) ? (this.selectedItem + 1) : this.selectedItem);
				}
			}
			if (inputManager.WasPressed(eInput.Up))
			{
				if (this.GetGameState() != eGameState.Arcade)
				{
					this.selectedItem = 0;
				}
				else
				{
					this.selectedItem = ((this.selectedItem > 0) ? (this.selectedItem - 1) : this.selectedItem);
				}
			}
			// The move sound plays only when the index actually changed, not on presses blocked at
			// an edge.
			if (previousItem != this.selectedItem)
			{
				IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
				audioManagerService.PlayMenuMove();
			}
			if (inputManager.WasPressed(eInput.A))
			{
				IAudioManagerService audioManagerService2 = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
				// With three items, indices 0 and 1 resume or restart the mode. ResumeGame reads
				// selectedItem, so it must run before the index is reset below.
				if (this.selectedItem < this.itemList.Count - 1)
				{
					this.ResumeGame(gameTime);
					GC.Collect();
				}
				else if (this.GetGameState() == eGameState.Arcade)
				{
					audioManagerService2.StopSong();
					audioManagerService2.StopFXLoop();
				}
				else
				{
					audioManagerService2.StopFXLoop();
				}
				audioManagerService2.PlayMenuEnter();
				// The choice is saved before selectedItem is reset to 0, which makes the popup
				// open on the resume row next time.
				Int32 chosenItem = this.selectedItem;
				this.selectedItem = 0;
				this.windowState = Menu.eWindowState.Ending;
				return this.itemList[chosenItem].itemLink;
			}
			return this.CheckPreviousMenu(inputManager);
		}

		public override Menu GetPreviousMenu()
		{
			// Returns this pause menu itself, not some other menu.
			return this;
		}

		public void SetPausedGameType(eTypeMenu gameIn, Menu menu, Menu returnBack)
		{
			// Besides setting the presence mode, this points item 0 at the menu to resume into and
			// item 2 at the menu to go back to.
			Game1.SetRichPresence(GamerPresenceMode.Paused);
			this.pausedGameType = gameIn;
			this.SetItemLink(0, menu);
			this.SetItemLink(2, returnBack);
		}

		private void ResumeGame(GameTime gameTime)
		{
			// Each case restarts its mode with a flag saying whether the current state is
			// MenuPause, then sets the matching game state.
			switch (this.pausedGameType)
			{
			case eTypeMenu.StartArcade:
				// Index 0 resumes Arcade. Index 1 restarts it from scratch, with flag false and
				// the gig mode read from the stage menu.
				if (this.selectedItem == 0)
				{
					this.game.StartArcade(gameTime, this.game.gameState == eGameState.MenuPause, true);
				}
				else
				{
					IMenuManagerService menuManagerService = (IMenuManagerService)this.game.Services.GetService(typeof(IMenuManagerService));
					MenuStage menuStage = (MenuStage)menuManagerService.GetMenu(eTypeMenu.MenuStage);
					this.game.StartArcade(gameTime, false, menuStage.GetGigMode());
				}
				this.game.gameState = eGameState.Arcade;
				return;
			case eTypeMenu.StartSolo:
				this.game.StartSolo(gameTime, this.game.gameState == eGameState.MenuPause);
				this.game.gameState = eGameState.Solo;
				return;
			case eTypeMenu.StartJamSession:
				this.game.StartJam(gameTime, this.game.gameState == eGameState.MenuPause);
				this.game.gameState = eGameState.JamSession;
				return;
			case eTypeMenu.StartLessons:
				// Lessons and Degree always pass true, whatever the current state.
				this.game.StartLessons(gameTime, true);
				this.game.gameState = eGameState.Lessons;
				return;
			case eTypeMenu.StartDegree:
				this.game.StartDegree(gameTime, true);
				this.game.gameState = eGameState.Degree;
				return;
			case eTypeMenu.StartRecord:
				this.game.StartRecording(gameTime, this.game.gameState == eGameState.MenuPause);
				this.game.gameState = eGameState.Record;
				return;
			case eTypeMenu.StartLoadSong:
				this.game.StartLoading(gameTime, 0, this.game.gameState == eGameState.MenuPause);
				this.game.gameState = eGameState.Listen;
				return;
			default:
				return;
			}
		}

		private eGameState GetGameState()
		{
			switch (this.pausedGameType)
			{
			case eTypeMenu.StartArcade:
				return eGameState.Arcade;
			case eTypeMenu.StartSolo:
				return eGameState.Solo;
			case eTypeMenu.StartJamSession:
				return eGameState.JamSession;
			case eTypeMenu.StartLessons:
				return eGameState.Lessons;
			case eTypeMenu.StartDegree:
				return eGameState.Degree;
			case eTypeMenu.StartRecord:
				return eGameState.Record;
			case eTypeMenu.StartLoadSong:
				return eGameState.Listen;
			// Unknown types count as Arcade, so they get the three-row layout and restart row.
			default:
				return eGameState.Arcade;
			}
		}
	}
}
