/*
 * Runs the results screen shown after an arcade song as a state machine that advances once per
 * frame. Update handles scored play and UpdateRehearsal handles rehearsal. A ticket slides in from
 * the right while the background fades in, its stats count up until complete, and A or B slides it
 * out. Scored play then submits the score to the profile service, may show a high score and a
 * reward, and finally fades to opaque and returns to the stage menu. SetGameOver diverts into a
 * fail screen that fades the music out before rejoining the ticket flow with a zero score.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ABand
{
	class ArcadeResults
	{
		/// <summary>
		/// Number of Update frames the fail screen waits before A or B is accepted, counted down by
		/// one per frame, so about 1.7 seconds at 60 frames per second.
		/// </summary>
		private const int TIMER = 100;
		/// <summary>
		/// The ticket enters at 1400, stops at Common.MBS_POPUP.X and leaves at -500; Update
		/// compares positions against these exactly, and the clamps make the position land on them.
		/// </summary>
		private const float INIT_POS = 1400f;
		private const float FINAL_POS = -500f;
		/// <summary>
		/// Alpha units per second; the byte cast truncates each step, so at 16.7 ms per frame 200
		/// gives 3.33 and adds 3, while the halved fade-out speed gives 1.67 and adds 1.
		/// </summary>
		private const float FADE_SPEED = 200;
		/// <summary>
		/// Pixels per second, about 20 pixels per frame at 60 Hz.
		/// </summary>
		private const float TICKET_SPEED = 1200;

		enum eResultState
		{
			highScore,
			reward,
			fadeIn,
			fadeOut,
			ticket,
			ticketOut,
			gameOver,
		};
		private readonly Game1 game;
		private readonly GameArcade gameArcade;
		/// <summary>
		/// Null until the first fadeIn or gameOver frame copies in the caller's stats; ActivateMenu
		/// clears it so the next run captures fresh stats.
		/// </summary>
		private ArcadeStats stats;
		/// <summary>
		/// InitResults also resets this to fadeIn, so SetGameOver must be called after InitResults
		/// or its gameOver state and isGameOver flag are overwritten.
		/// </summary>
		eResultState state = eResultState.fadeIn;

		private readonly Rectangle recBg = new Rectangle(0, 0, 1280, 720);
		private Color bgColor = Common.M_COLOR_BACKGROUND;
		private Vector2 ticketPos = Common.MBS_POPUP;
		/// <summary>
		/// Set when the profile accepts a new score; ActivateMenu then requests one profile save
		/// and clears it.
		/// </summary>
		bool needsSaving = false;
		/// <summary>
		/// Read on the first fadeIn frame, before SetScore runs at ticketOut; highScore uses them
		/// to choose between the reward screen and fade-out.
		/// </summary>
		bool isFirstPlayed = false;
		bool wasPlayed = false;

		int timer = TIMER;

		bool isGameOver = false;
		int selectedSong;
		/// <summary>
		/// Absolute TotalGameTime in milliseconds after which the fail screen moves on by itself.
		/// </summary>
		double gameOverTime;

		readonly ButtonHelper buttonHelper;

		/// <summary>
		/// Music volume on the fail screen, lowered by 0.5 per second from 1, so it reaches silence
		/// after two seconds.
		/// </summary>
		float volume = 1f;


		#region Public Methods
		public ArcadeResults(Game1 game, GameArcade arcade)
		{
			this.game = game;
			this.gameArcade = arcade;
			buttonHelper = new ButtonHelper(0);
		}

		/// <summary>
		/// Resets the per-run visuals and state for the given song; stats, timer and needsSaving
		/// are left as they are, and stats is cleared by ActivateMenu instead.
		/// </summary>
		public void InitResults(int song)
		{
			ticketPos.X = INIT_POS;
			bgColor = Common.M_COLOR_BACKGROUND;
			bgColor.A = 0;
			selectedSong = song;
			state = eResultState.fadeIn;
			gameOverTime = 0;
			volume = 1f;
			isGameOver = false;
		}

		public void Update(GameTime gameTime, ArcadeStats statsIn)
		{
			switch(state)
			{
				case eResultState.highScore:
					bgColor.A = (byte)(MoreMathHelper.ClampMax(bgColor.A + ((float)(gameTime.ElapsedGameTime.TotalMilliseconds/1000) * FADE_SPEED), Common.M_COLOR_BACKGROUND.A));
					ProcessInput();
					break;
				case eResultState.reward:
					IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
					// Stays in reward while UpdateReward returns true, then fades out.
					state = profileService.UpdateReward(gameTime) ? eResultState.reward : eResultState.fadeOut;
					break;
				case eResultState.fadeIn:
					// First frame of this run: capture stats and read the play history before the
					// score is submitted.
					if(stats == null)
					{
						IProfileService profileServiceB = (IProfileService)game.Services.GetService(typeof(IProfileService));
						IMenuManagerService menuM = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
						menuM.SetPauseAble(false);
						gameArcade.SmallFocusOff();
						stats = statsIn;
						if(isGameOver)
						{
							stats.SetScore(0);
						}
						wasPlayed = profileServiceB.IsSongPlayed(selectedSong);
						isFirstPlayed = !profileServiceB.IsSongPlayedAnyDiff(selectedSong);
						Game1.SetRichPresence(GamerPresenceMode.StageResulstWon, stats.GetScore());
					}
					// The ticket is still at its start only on the first slide frame, so the entry
					// sound and the medal cheer play once.
					if(ticketPos.X == INIT_POS)
					{
						IAudioManagerService audio2 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audio2.PlayFX(eFXSound.TicketIn);
						switch(stats.GetMedal())
						{
							case eMedalType.gold:
								audio2.PlayFX(eFXSound.Cheering_High);
								break;
							case eMedalType.silver:
								audio2.PlayFX(eFXSound.Cheering_Med);
								break;
							case eMedalType.bronze:
								audio2.PlayFX(eFXSound.Cheering_Low);
								break;
						}
					}
					// Moves left by elapsed seconds times speed and is clamped so it stops exactly
					// on the popup X; one 60 Hz frame takes it from 1400 to about 1380.
					ticketPos.X = MathHelper.Clamp((float)(ticketPos.X - (gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * TICKET_SPEED), Common.MBS_POPUP.X, INIT_POS);
					bgColor.A = (byte)(MathHelper.Clamp(bgColor.A + ((float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * FADE_SPEED), 0, Common.M_COLOR_BACKGROUND.A));
					if(ticketPos.X == Common.MBS_POPUP.X)
					{
						IAudioManagerService audio3 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audio3.PlayFX(eFXSound.AmbianceRehearsal);
						gameArcade.SmallFocusOn(gameTime);
						state = eResultState.ticket;
					}
					break;
				case eResultState.ticket:
					// The stats animate through stats.Update until Complete returns true, and only
					// then can A or B dismiss the ticket.
					if(stats.Complete())
					{
						ProcessInput();
					}
					else
					{
						stats.Update();
					}
					break;
				case eResultState.ticketOut:
					ticketPos.X = MathHelper.Clamp((float)(ticketPos.X - (gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * TICKET_SPEED), FINAL_POS, Common.MBS_POPUP.X);
					if(ticketPos.X == FINAL_POS)
					{
						IProfileService profileServiceC = (IProfileService)game.Services.GetService(typeof(IProfileService));
						// A failed run skips score submission; otherwise a true result from
						// SetScore leads to the high score popup and a pending save.
						if(!isGameOver && profileServiceC.SetScore(selectedSong, stats.GetScore(), stats.GetTotalMoves()))
						{
							IAudioManagerService audio2 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
							audio2.PlayFX(eFXSound.Jungle);
							audio2.PlayFX(eFXSound.Gorilla);
							state = eResultState.highScore;
							needsSaving = true;
						}
						else
						{
							state = eResultState.fadeOut;
						}
					}
					break;
				case eResultState.gameOver:
					IAudioManagerService audioServ = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					float elapsedTime = (float)gameTime.ElapsedGameTime.TotalMilliseconds/1000;
					// The upper bound is the current volume, so the volume can only fall.
					volume = MathHelper.Clamp(volume - (elapsedTime * 0.5f), 0, volume);
					audioServ.SetVolume(volume);
					if(volume == 0 && audioServ.IsSongPlaying())
					{
						audioServ.StopSong();
					}
					if(MoreMathHelper.GetRandomTrue(50)) audioServ.PlayFX(eFXSound.Snake);

					// First fail frame: capture stats with a score of 0, so the later ticket shows
					// zero.
					if(stats == null)
					{
						IMenuManagerService menuM = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
						menuM.SetPauseAble(false);
						stats = statsIn;
						stats.SetScore(0);
						Game1.SetRichPresence(GamerPresenceMode.StageResultsFailed);
					}

					// Moves to fadeIn by itself once the SetGameOver deadline passes, or earlier
					// through ProcessInput after timer reaches 0.
					state = gameOverTime < gameTime.TotalGameTime.TotalMilliseconds ? eResultState.fadeIn : eResultState.gameOver;

					bgColor.A = (byte)(MoreMathHelper.ClampMax(bgColor.A + ((float)(gameTime.ElapsedGameTime.TotalMilliseconds/1000) * FADE_SPEED), Common.M_COLOR_BACKGROUND.A));
					timer = MoreMathHelper.ClampMinInt(timer - 1, 0);
					ProcessInput();
					break;
				case eResultState.fadeOut:
					// The lower bound is the normal background alpha, so a lower alpha jumps up to
					// it; from there it rises at half the fade speed until it is fully opaque.
					bgColor.A = (byte)(MathHelper.Clamp(bgColor.A + ((float)(gameTime.ElapsedGameTime.TotalMilliseconds/1000) * FADE_SPEED/2), Common.M_COLOR_BACKGROUND.A, 255));
					if(bgColor.A == 255)
					{
						ActivateMenu();
					}
					break;
			}
		}

		/// <summary>
		/// Rehearsal version of Update: the same slide and fade, but with no medal cheer, no score
		/// submission and no high score or fail path; ticketOut goes straight to fadeOut.
		/// </summary>
		public void UpdateRehearsal(GameTime gameTime, ArcadeStats statsIn)
		{
			switch(state)
			{
				case eResultState.fadeIn:
					if(stats == null)
					{
						IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audio.PlayFX(eFXSound.AmbianceRehearsal);
						IMenuManagerService menuM = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
						menuM.SetPauseAble(false);
						gameArcade.SmallFocusOff();
						stats = statsIn;
						Game1.SetRichPresence(GamerPresenceMode.StageResulstWon, stats.GetScore());
					}
					if(ticketPos.X == INIT_POS)
					{
						IAudioManagerService audio2 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audio2.PlayFX(eFXSound.TicketIn);
					}
					ticketPos.X = MathHelper.Clamp((float)(ticketPos.X - (gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * TICKET_SPEED), Common.MBS_POPUP.X, INIT_POS);
					bgColor.A = (byte)(MathHelper.Clamp(bgColor.A + ((float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * FADE_SPEED), 0, Common.M_COLOR_BACKGROUND.A));
					if(ticketPos.X == Common.MBS_POPUP.X)
					{
						gameArcade.SmallFocusOn(gameTime);
						state = eResultState.ticket;
					}
					break;
				case eResultState.ticket:
					if(stats.Complete())
					{
						ProcessInput();
					}
					else
					{
						stats.Update();
					}
					break;
				case eResultState.ticketOut:
					ticketPos.X = MathHelper.Clamp((float)(ticketPos.X - (gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * TICKET_SPEED), FINAL_POS, Common.MBS_POPUP.X);
					state = ticketPos.X == FINAL_POS ? eResultState.fadeOut : eResultState.ticketOut;
					break;
				case eResultState.fadeOut:
					bgColor.A = (byte)(MathHelper.Clamp(bgColor.A + ((float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * FADE_SPEED / 2), Common.M_COLOR_BACKGROUND.A, 255));
					if(bgColor.A == 255)
					{
						ActivateMenu();
					}
					break;
			}
		}

		/// <summary>
		/// The background quad is drawn first with the current alpha, and the A button prompt is
		/// drawn last in every state; fadeOut draws nothing else.
		/// </summary>
		public void Draw(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, bool gig)
		{
			spriteBatch.Draw(spriteSheet.GetSingleTexture, recBg, spriteSheet.GetSpritePosition(6), bgColor);
			switch(state)
			{
				case eResultState.highScore:
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MSN_POPUP_SUCCESS, spriteSheet.GetSpritePosition(17), Color.White);
					game.DrawString20(spriteBatch, eAlignment.Left, Strings.A_NewHighscore + ": " + stats.GetScoreString(), CommonText.A_HIGHSCORE, 0, Common.M_COLOR_ORANGE);
					break;
				case eResultState.reward:
					IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
					profileService.DrawReward(spriteBatch);
					break;
				case eResultState.fadeIn:
				case eResultState.ticketOut:
					spriteBatch.Draw(spriteSheet.GetSingleTexture, ticketPos, spriteSheet.GetSpritePosition(18), Color.White);
					break;
				case eResultState.ticket:
					spriteBatch.Draw(spriteSheet.GetSingleTexture, ticketPos, spriteSheet.GetSpritePosition(18), Color.White);
					// The stats appear on the ticket only in the ticket state, once the ticket has
					// stopped.
					stats.DrawBackStage(spriteBatch, spriteSheet, gig);
					break;
				case eResultState.gameOver:
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MSN_POPUP_FAIL, spriteSheet.GetSpritePosition(19), Color.White);
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MSN_LOGO_FAIL, spriteSheet.GetSpritePosition(20), Color.White);
					game.DrawString14(spriteBatch, eAlignment.Centre, Strings.A_Fail, CommonText.A_ARCADE_FAIL, 0, Common.M_COLOR_ORANGE);
					break;
			}
			buttonHelper.DrawAButton(spriteBatch, spriteSheet);
		}

		public void SetGameOver(GameTime gameTime)
		{
			state = eResultState.gameOver;
			// Deadline in absolute game time after which the fail screen advances without input.
			gameOverTime = gameTime.TotalGameTime.TotalMilliseconds + Common.A_GAMEOVER_DURATION;
			isGameOver = true;
			timer = TIMER;

			IAudioManagerService audioServ = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			audioServ.PlayFX(eFXSound.AmbianceFail);
			audioServ.PlayFX(eFXSound.Snake);
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Ends the results screen: clearing stats makes the next run capture them again, a pending
		/// profile save is requested, music and looping effects stop, and the stage menu opens.
		/// </summary>
		private void ActivateMenu()
		{
			stats = null;
			selectedSong = 0;
			if(needsSaving)
			{
				game.SetLoadSaveMode(eSaveLoadMode.SaveProfile);
				needsSaving = false;
			}
			IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			audio.StopSong();
			audio.StopFXLoop();

			IMenuManagerService menuM = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
			menuM.ActivateMenu(eGameState.MenuStage, eTypeMenu.MenuStage);
		}

		/// <summary>
		/// Called from the highScore, ticket and gameOver states; the fadeIn case applies when the
		/// gameOver deadline check has just switched the state before this call.
		/// </summary>
		private void ProcessInput()
		{
			IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));

			switch(state)
			{
				case eResultState.fadeIn:
				case eResultState.ticket:
					if(inputManager.WasPressed(eInput.B) || inputManager.WasPressed(eInput.A))
					{
						state = eResultState.ticketOut;
						IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audio.PlayFX(eFXSound.TicketOut);
					}
					break;
				case eResultState.highScore:
					if(inputManager.WasPressed(eInput.B) || inputManager.WasPressed(eInput.A))
					{
						IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
						// A song played before goes straight to fadeOut; otherwise UnlockInArcade
						// decides, and a true result shows the reward screen.
						state = wasPlayed ? eResultState.fadeOut : profileService.UnlockInArcade(selectedSong, isFirstPlayed) ? eResultState.reward : eResultState.fadeOut;
					}
					break;
				case eResultState.gameOver:
					if(inputManager.WasPressed(eInput.B) || inputManager.WasPressed(eInput.A))
					{
						// Input is ignored until the fail-screen timer has counted down to 0.
						if(timer == 0)
						{
							state = eResultState.fadeIn;
							IAudioManagerService audio = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
							if(audio.IsSongPlaying())
							{
								audio.StopSong();
							}
						}
					}
					break;
			}

		}
		#endregion
	}
}
