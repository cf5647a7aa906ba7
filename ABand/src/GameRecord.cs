using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


using ContentBeat;
using SpriteSheet;

namespace ABand {
	/// <summary>
	/// Sprite indices of the record sheet.
	/// </summary>
	public enum eRecordGameSprite_NP
	{
		SpBackground, SpScreen, SpHud, SpDrumLed, SpTextBoxShort, SpCircleRedInk, SpGo, SpSmoke,
	}

	/// <summary>
	/// Controlls record mode
	/// </summary>
	class GameRecord : GamePlayManager {
		#region Constants

		readonly private WindowSaveRecord saveWindow;
		readonly private TempDrawableObj stopText;
		readonly private TempDrawableObj backText;

		private const float PERIOD_COLOR = 3000f;

		private const float FADE_SPEED = 60;

		#endregion

		#region Declarations

		/// <summary>
		/// Current drum kit
		/// </summary>
		private eDrumkitType	currentDrum;

		/// <summary>
		/// record start time (total milliseconds)
		/// </summary>
		private double			startTime;

		/// <summary>
		/// Current record playthrough time
		/// </summary>
		private double			currentTime;

		/// <summary>
		/// Length of the recorded song
		/// </summary>
		private double			songLength;

		/// <summary>
		/// Colour of the screen flashes on record start
		/// </summary>
		private Color			screenColor = Color.White;

		private double			startMinute;

		private double			startSecond;

		private double			currentMinute;

		private double			currentSecond;

		private float			interpValue = 0.1f;

		private IAsyncResult	keyboardResult;
		private bool			isKeyboardOn;

		private bool			hasFinish;

		private bool			isWindowActive;
		private bool			stopTextOn = true;
		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="GameRecord"/> class.
		/// </summary>
		/// <param name="game">The game.</param>
		/// <param name="drums">The drums.</param>
		public GameRecord(Game1 game, Drums drums)
            : base(game, drums)
        {
			saveWindow			= new WindowSaveRecord(game);
			stopText = new TempDrawableObj(Common.RS_RECORD_STOP,FADE_SPEED, 5);
			backText = new TempDrawableObj(Common.RS_SELECT_TYPO,FADE_SPEED, 6);
		}
		/// <summary>
		/// Loads the content.
		/// </summary>
		public override void LoadContent() {
			spriteSheet = game.Content.Load<SpriteSheetObj>(@"Content\Textures\HDReady\Record Studio\Record\Record");

			base.LoadContent();
			saveWindow.LoadContent(spriteBatch);
			stopText.Initialise(0, 0.6f, Common.RS_SELECT_TYPO_ORIG, Color.White);
			backText.Initialise(0, 0.5f, Common.RS_SELECT_TYPO_ORIG, Color.White);
		}

		#endregion
		/// <summary>
		/// Intialise the RecordStudio mode
		/// </summary>
		public void Initialise(GameTime gameTime) {
			// Get drum kit type
			IProfileService profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
			currentDrum = profileService.GetDrumKit();

			interpValue = 1;
			screenColor.A = 0;
			stopText.ResetObject();
			backText.ResetObject();
			base.Init((float)gameTime.TotalGameTime.TotalMilliseconds, Common.RS_INTRO_DURATION);

			// Set Menu Manager
			IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
			menuManager.SetPauseAble(true);

			// Recording is stopped
			IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			audioManager.SetPlaylistState(ePlaylistState.Stop);
		}
		/// <summary>
		/// Update method
		/// </summary>
		public override eInstruments Update(GameTime gameTime) {
			IInputManagerInterface input;
			IAudioManagerService audioManager;
			float time;
			eInstruments instrument;

			switch(state) {

				// Waiting for the player to switch on ! GO !
				case eGameplayState.Intro:
					input = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
					// UpdateIntro must report true before Back is read, so a press during the
					// intro animation does not start a take.
					if(UpdateIntro(gameTime) && input.WasPressed(eInput.Back)) {

						// Fx
						audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audioManager.PlayFX(eFXSound.RobotStart);

						// Switch state
						StartRecording(gameTime);
						stopText.ActivateObjectFadeIn();
						stopTextOn = true;
						state = eGameplayState.UserTurn;

						// Screen
						screenColor = Color.White;

						// Return None
						return eInstruments.None;

					// ELSE while waiting
					} else {
						// Wraps the clock into a 0 to 3000 ms cycle, so the screen pulses between
						// 20% and full brightness once every period while waiting.
						time = (float)gameTime.TotalGameTime.TotalMilliseconds % PERIOD_COLOR;
						interpValue = (float)MoreMathHelper.SinTransition(time, PERIOD_COLOR, 0.2f, 1f);
						screenColor = Color.Lerp(Color.Transparent, Color.White, interpValue);

						base.Update(gameTime);
						return eInstruments.None;
					}

					// Recording mode
				case eGameplayState.UserTurn:
					// Update current time of the record
					currentTime = (gameTime.TotalGameTime.TotalMilliseconds - startTime)- pauseOffset;

					// Runs before base.Update, so a hit in the frame where the take ends is never
					// logged. Once hasFinish is set, this also drives the save window and the
					// keyboard each frame.
					CheckFinishRecording();
					if(!hasFinish) {
						instrument = base.Update(gameTime);
						if(instrument != eInstruments.None) {
							ISaveSongsService saveSong = (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));
							// Each hit is stored with its offset from the take start, not with
							// absolute game time.
							saveSong.AddEvent(instrument, currentTime);
						}
						// Minutes are fractional and are truncated when shown. The seconds are
						// wrapped to 0 to 59 so that together they read as m:ss.
						currentMinute = gameTime.TotalGameTime.TotalMinutes - startMinute - (pauseOffset / 60000f);
						currentSecond = ((gameTime.TotalGameTime.TotalSeconds - startSecond) - (pauseOffset / 1000f)) % 60;

						stopText.UpdateFadeIn(gameTime);
						backText.UpdateFadeIn(gameTime);

						// Alternates the two prompts. When one finishes its fade cycle the other
						// starts, and stopTextOn tracks which one is current.
						if(!stopText.IsActive() && stopTextOn) {
							backText.ActivateObjectFadeIn();
							stopTextOn = false;
						}
						else if(!backText.IsActive() && !stopTextOn) {
							stopText.ActivateObjectFadeIn();
							stopTextOn = true;
						}
						return instrument;
					}
					// After the take ends nothing is drawn or returned from the drums, so hits are
					// not recorded while the player is saving.
					break;

				default:
					break;
				} // END switch(state)

			return eInstruments.None;
		} // END Update()
		/// <summary>
		/// Draw method
		/// </summary>
		public override void Draw() {
			// Audio Manager
			IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));

			// Begin drawing SpriteBatch
			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

			// Draw background
			spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition((int)eRecordGameSprite_NP.SpBackground), Color.White);
			spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.RS_SCREEN, spriteSheet.GetSpritePosition((int)eRecordGameSprite_NP.SpScreen), screenColor);
			spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition((int)eRecordGameSprite_NP.SpHud), Color.White);

			// Drum LEDs
			this.Draw(currentDrum, Color.White, (int)eRecordGameSprite_NP.SpDrumLed);

			// Draw bottom text box
			switch(state) {
				// During intro / waiting
				case eGameplayState.Intro:
					// Text box and "Press Go"
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.RS_TEXT_BOX_SHORT, spriteSheet.GetSpritePosition((int)eRecordGameSprite_NP.SpTextBoxShort), Color.White);
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.RS_SELECT_INK, spriteSheet.GetSpritePosition((int)eRecordGameSprite_NP.SpCircleRedInk), Color.Black);
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.RS_SELECT_TYPO, spriteSheet.GetSpritePosition((int)eRecordGameSprite_NP.SpGo), Color.White, 0, Common.RS_SELECT_TYPO_ORIG, 0.5f, SpriteEffects.None, 0);
					game.DrawString14(spriteBatch, eAlignment.Right, Strings.RS_Waiting, CommonText.RS_START, 0f, Common.M_COLOR_RED);

					// Screen message: PLEASE PAUSE CONTROLLER TO START
					game.DrawString24(spriteBatch, eAlignment.Centre, Strings.RS_Waiting, CommonText.RS_WAITING, 0f, screenColor);

					DrawIntro(spriteBatch, spriteSheet, (int) eRecordGameSprite_NP.SpSmoke);
					break;

				// Playback
				case eGameplayState.UserTurn:
					// In this state the screen shows the loop name, the timer, the alternating
					// prompts and, once the take ends, the save window.
					game.DrawString14(spriteBatch, eAlignment.Centre, audioManager.GetCurrentRecordLoop(), CommonText.RS_LOOP_NAME, 0f, Color.White);

					// Record time box
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.RS_TEXT_BOX_SHORT, spriteSheet.GetSpritePosition((int)eRecordGameSprite_NP.SpTextBoxShort), Color.White);
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.RS_SELECT_INK, spriteSheet.GetSpritePosition((int)eRecordGameSprite_NP.SpCircleRedInk), Color.Black);
					// Record time
					game.DrawString14(spriteBatch, eAlignment.Left, Strings.Common_Time + FormatTime(), CommonText.RS_TIME, 0f, Common.M_COLOR_RED);
					stopText.Draw(spriteBatch, spriteSheet);
					backText.Draw(spriteBatch, spriteSheet);

					if(isWindowActive) {
						saveWindow.Draw(spriteSheet);
					}
					break;

				default:
					break;
			} // END switch(state)


				// Post-processing is drawn after End, outside this batch.
				spriteBatch.End();
				DrawPostProcessing();
		} // END Draw()
		/// <summary>
		/// Set once the save flow has passed the save window and reached the keyboard step. Cleared
		/// by Reset.
		/// </summary>
		public bool IsKeyboardActive() {
			return isKeyboardOn;
		}

		/// <summary>
		/// Start the recording
		/// </summary>
		private void StartRecording(GameTime gameTime) {
			// Managers
			IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			ISaveSongsService saveSong = (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));

			// Set song stuff
			hasFinish       = false;
			// All three fields take a snapshot of the same game time, so the minute, second and
			// millisecond readouts all start from zero together.
			startTime       = gameTime.TotalGameTime.TotalMilliseconds;
			startMinute		= gameTime.TotalGameTime.TotalMinutes;
			startSecond		= gameTime.TotalGameTime.TotalSeconds;
			//start song recording
			saveSong.StartRecording(audioManager.GetRecordPlaylist());
			audioManager.PlayRecordSong();
		} // END StartRecording()

		/// <summary>
		/// Check if we have to stop the recording
		/// </summary>
		private void CheckFinishRecording() {
			IInputManagerInterface input = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
			ISaveSongsService saveSong = (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));

			// If we did not finish we must check for stopping
			if(!hasFinish) {
				// A take ends by the Back button or when the save service reports the limit for
				// the current time. Pausing is disabled from here on, so the Guide and the save
				// window are not interrupted.
				if(input.WasPressed(eInput.Back) || saveSong.CheckEndRecording(currentTime)) {
					// Manager
					IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));

					menuManager.SetPauseAble(false);
					// Keeps a length that is already set. Otherwise the length is the elapsed time
					// at the moment of stopping.
					songLength = (songLength == 0) ? currentTime : songLength;

					// stop the playing of the recorde playlist
					isWindowActive = true;
					hasFinish = true;
					game.SetParticlesOff();
					audioManager.StopRecording();
					audioManager.PlayFX(eFXSound.Pause);
					// Returning here means the save window first handles input on the next frame,
					// so this same Back press is not read twice.
					return;
				}
			}

			// Else we check for save
			if(hasFinish) {
				// Save window active
				if(isWindowActive) {
					// ProcessInput may clear isWindowActive through the ref parameter. That moves
					// the flow to the keyboard branch without exiting.
					bool isExit = saveWindow.ProcessInput(ref isWindowActive);
					if(isExit == true) {
						IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
						menuManager.ActivateMenu(eGameState.MenuRecordStudio, eTypeMenu.MenuRecordStudio);
						Reset(menuManager);
					}
				}
				// Keyboard saving
				else {
					// Called every frame. It only opens the Guide when no request is pending and
					// the Guide is hidden, so repeated calls do not stack requests.
					ShowKeyboardInput();

					string song = GetKeyboardInput();
					isKeyboardOn = true;
					// If the name is null, was cancelled or is invalid, the flow stays here, and
					// the next frame opens the keyboard again.
					if(song != null) {

						// Get song name from keyboard input and then save the song
						IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						IMenuManagerService menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
						// The save itself happens through the load/save mode. This call only hands
						// the song data to the service.
						saveSong.SetSong(audioManager.GetDrumKit(), (float)songLength, song);
						game.SetLoadSaveMode(eSaveLoadMode.SaveSongs);
							menuManager.ActivateMenu(eGameState.MenuRecordStudio, eTypeMenu.MenuRecordStudio);
							Reset(menuManager);
					}
				}
			}
		}

		/// <summary>
		/// Restores the fields used by the next take, including the base pause bookkeeping.
		/// currentTime and startTime are set again when recording starts.
		/// </summary>
		private void Reset(IMenuManagerService menuManager) {
			menuManager.SetPauseAble(true);

			screenColor = Color.White;
			interpValue = 1;
			pauseOffset = 0;
			pauseTime = 0;
			songLength	= 0f;
			
			startMinute = 0;
			startSecond = 0;
			currentMinute = 0;
			currentSecond = 0;

			isWindowActive = false;
			isKeyboardOn = false;
		}
		/// <summary>
		/// Format
		/// </summary>
		private string FormatTime() {
			string buffer;
			// Always adds a leading zero, so minutes show as 0m up to 9 and as a three-digit field
			// from 10 on. For example, 12 minutes shows as "012".
			buffer = "0" + ((int)currentMinute).ToString();
			buffer += ":";
			if(currentSecond < 10) {
				buffer += "0";
			}
			// Clamps at zero, so a small negative result after subtracting the pause offset does
			// not print a minus sign.
			buffer += ((int)MoreMathHelper.ClampMin((float)currentSecond, 0)).ToString();
			return buffer;
		}

		private void ShowKeyboardInput() {
            if (keyboardResult == null && Guide.IsVisible == false) {
                
                string keyboardDescription = Strings.MRS_RecordStudio;
                string keyboardText = Strings.MRS_R_PickAName;
                try {
				    IInputManagerInterface input = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
				    // The call is asynchronous and its result is polled in GetKeyboardInput. Any
				    // exception is swallowed, which leaves keyboardResult null, so the next frame
				    // tries again.
				    keyboardResult = Guide.BeginShowKeyboardInput(input.GetPlayerIndex(), keyboardDescription, keyboardText, "Song", null, null);
                } catch (Exception) {
                }

            } // END if (keyboardResult == null && Guide.IsVisible == false)
        } // END ShowKeyboardInput()
        private string GetKeyboardInput() {
            // Keyboard
            if(keyboardResult != null && keyboardResult.IsCompleted == true) {
				ISaveSongsService saveSong = (ISaveSongsService)game.Services.GetService(typeof(ISaveSongsService));
                // The result is cleared after reading, so a later ShowKeyboardInput can open a new
                // request.
                string song = Guide.EndShowKeyboardInput(keyboardResult);
                keyboardResult = null;

                // Check validity of data set
				if(song != null && saveSong.CheckValidName(song) == true) {
                    // Got song name then save results
					return song;
                } // END if (song != null)
            } // END if (keyboardResult != null && keyboardResult.IsCompleted == true)
			// Returns null while the keyboard is still open, when it was cancelled, and when the
			// name fails the name check.
			return null;
        } // END GetKeyboardInput()
	} // END GameRecord class
} // END namespace
