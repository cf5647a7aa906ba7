/*
 * Runs the arcade song-select screen that opens from the stage menu. Update first slides the jam
 * and solo popups off to the sides, then slides this popup up off the top. Only when this popup
 * sits exactly at Y -600 does input go to the song playlist or to the start window. Each change of
 * song plays that song's preview, flashes the spotlight and moves the medal highlight, while the
 * Draw methods render the map, the chosen band and a pulsing star on its landmark. Confirming a
 * start fades a full-screen overlay up to alpha 255, where SelectElement launches the game with
 * chart index song × 3 + difficulty; GetPreviousMenu clears the selection and hands control back
 * to the stage menu.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ProjectMercury;
using ContentBeat;

namespace ABand
{
	/// <summary>
	/// Screen state for the arcade popup; selectedItem holds the song index 0 to 11, or -1 while no
	/// song is chosen.
	/// </summary>
	public class PopUpArcade : Menu
	{
		#region Declarations

		//constants
		private const float STAR_SPEED = 1600;     //in milliseconds
		/// <summary>
		/// Alpha units per second added to the overlay while it fades toward 255; at 60 fps one
		/// frame adds 2.5, which the byte cast truncates, so an alpha of 140 becomes 142.
		/// </summary>
		private const float FADE_SPEED = 150;    //value per sec.

		//general
		private readonly MenuStage menuStage;
		/// <summary>
		/// Separate sheet for band art, logos, platform and spotlight, loaded in LoadContent;
		/// DrawBand and the spotlight draw depend on it being loaded.
		/// </summary>
		private SpriteSheet.SpriteSheetObj spriteSheetBands;

		// Arcade popup
		private Vector2 popUpPos = Common.MST_POPUP_ARCADE;
		/// <summary>
		/// First 12 names from the audio manager's arcade list; the position in this list is the
		/// selectedItem value used for preview playback, band art and landmark star.
		/// </summary>
		private readonly System.Collections.Generic.List<string> arcadeSongNames = new System.Collections.Generic.List<string>();

		// Jam popup
		private Vector2 popUpJamPos = Common.MST_POPUP_JAM;

		// Solo popup
		private Vector2 popUpSoloPos = Common.MST_POPUP_SOLO;

		// Windows
		private readonly ArcadeList playList;
		/// <summary>
		/// Confirmation window; while windowActive is true it receives input in Update instead of
		/// the playlist.
		/// </summary>
		private readonly WindowArcadeStart windowStart;
		/// <summary>
		/// Set through a ref parameter by the playlist to open the start window, and cleared the
		/// same way by the window when it closes.
		/// </summary>
		private bool windowActive;
		/// <summary>
		/// Becomes true once the start window reports a start; it freezes playlist input and makes
		/// ProcessInput poll SelectElement instead of the back check.
		/// </summary>
		private bool startPlaying;
		/// <summary>
		/// Gig mode, which the start window can change through a ref parameter and which is passed
		/// on to StartArcade; it starts as true.
		/// </summary>
		private bool gigSelected = true;

		// Start menu
		private readonly ArcadeMetronome metronome = new ArcadeMetronome();
		/// <summary>
		/// Forces the song-change block in Update to run on the first playlist frame after opening,
		/// even when the playlist returns the index already stored.
		/// </summary>
		private bool menuStarting;

		// Dampers
		private readonly FloatDamper damperArcade;
		/// <summary>
		/// Jam and solo dampers track X only because those popups leave sideways, while
		/// damperArcade tracks the Y of this popup.
		/// </summary>
		private readonly FloatDamper damperJam;
		private readonly FloatDamper damperSolo;

		// Decoration
		private float starRotation;
		/// <summary>
		/// Scale of the selected-landmark star, set each frame by SinTransition between 0.5 and 1
		/// and reused as the colour lerp factor.
		/// </summary>
		private float starSize = 1;

		// Spotlight
		private readonly TempDrawableObj spotLight = new TempDrawableObj(Common.MST_A_SPOTLIGHT, 300, 13);

		//Background
		private readonly Rectangle recBg = new Rectangle(0, 0, 1280, 720);
		/// <summary>
		/// Full-screen overlay colour whose alpha drives the start sequence: 0 while hidden, the
		/// common background alpha while the start window is open, then faded up to 255 after a
		/// start is confirmed.
		/// </summary>
		private Color bgColor = Color.Black;

		#endregion

		#region Constructors

		/// <summary>
		/// selectedItem starts at -1, so the first song change has no previous selection whose
		/// medals need unselecting.
		/// </summary>
		public PopUpArcade(Game1 game, MenuStage menu)
			: base(game, 39)
		{
			menuStage = menu;
			playList = new ArcadeList(game);
			windowStart = new WindowArcadeStart(game);
			metronome.SetSpeed(20);
			selectedItem = -1;

			// Dampers
			damperArcade = new FloatDamper(Common.MST_POPUP_ARCADE.Y, 0.15f);
			// Each damper starts at its popup's rest coordinate, so the first slide begins from
			// the resting layout.
			damperJam = new FloatDamper(Common.MST_POPUP_JAM.X, 0.15f);
			damperSolo = new FloatDamper(Common.MST_POPUP_SOLO.X, 0.15f);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Load assets.
		/// </summary>
		public override void LoadContent(SpriteBatch spriteBatchIn, SpriteSheet.SpriteSheetObj spriteSheetIn)
		{
			var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			string[] s = audioManager.GetArcadeSongList();
			// Copies exactly 12 names, so the audio service's list must hold at least 12; with
			// fewer, indexing s throws.
			for (var i = 0; i < 12; i++)
			{
				arcadeSongNames.Add(s[i]);
			}

			spriteSheetBands = game.Content.Load<SpriteSheet.SpriteSheetObj>("Content\\Textures\\HDReady\\Menu\\Stage\\Bands");
			// The playlist receives the names collected above, so the loop must run first.
			playList.LoadContent(spriteBatchIn, arcadeSongNames);
			windowStart.LoadContent(spriteBatchIn);

			// Spotlight
			spotLight.Initialise(0, 2500 / 1000f, Vector2.Zero, Color.White);

			base.LoadContent(spriteBatchIn, spriteSheetIn);
		}

		/// <summary>
		/// Update game logic.
		/// </summary>
		/// <param name="gameTime">Elapsed game time.</param>
		public override void Update(GameTime gameTime)
		{
			// Elapsed game time
			var elapsed = ((float)gameTime.ElapsedGameTime.TotalMilliseconds) / 1000f;

			// While the menu is starting, all per-visit state is reset each frame and no slide
			// advances; the popups begin moving only after windowState leaves Starting.
			if (windowState == eWindowState.Starting)
			{
				var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				// Stops the stage menu's background playlist so the arcade song preview can play
				// in its place.
				audioManager.SetPlaylistState(ePlaylistState.Stop);

				// selectedItem 0 together with menuStarting makes the first playlist frame play
				// song 0, even though the playlist may also return 0.
				selectedItem = 0;
				menuStarting = true;
				startPlaying = false;
				playList.Init();
				ResetPositions();
				// The overlay stays hidden until the start window opens.
				bgColor.A = 0;
			}
			else
			{
				// The jam and solo popups move first; once jam reaches exactly -600, this block
				// stops running and solo stops updating with it.
				if (popUpJamPos.X > -600)
				{
					// The damper target moves 1500 px per second toward -600 and is clamped there;
					// at 60 fps it drops 25 px per frame, and CurrentValue follows it through the
					// damper.
					damperJam.targetValue = MoreMathHelper.ClampMin(damperJam.targetValue - 1500 * elapsed, -600);
					damperJam.Update(elapsed);
					// Snaps to exactly -600 once within 0.2 px, because later checks compare
					// positions with == and would otherwise never match an eased value.
					popUpJamPos.X = damperJam.CurrentValue < -599.8f ? -600 : damperJam.CurrentValue;

					// Mirrors the jam slide: the solo target rises 1500 px per second up to 1200
					// and snaps from 1199.8.
					damperSolo.targetValue = MoreMathHelper.ClampMax(damperSolo.targetValue + 1500 * elapsed, 1200);
					damperSolo.Update(elapsed);
					popUpSoloPos.X = damperSolo.CurrentValue > 1199.8f ? 1200 : damperSolo.CurrentValue;

					// The stage menu draws the jam and solo popups, so it receives their new
					// positions on every frame of the slide.
					menuStage.SetJamPopUpPosition(popUpJamPos);
					menuStage.SetSoloPopUpPosition(popUpSoloPos);
				}
			}

			// This popup starts rising only after the jam popup has passed X -300, so the exits
			// are staggered.
			if (popUpPos.Y > -600 && popUpJamPos.X < -300)
			{
				// Move up
				if (popUpPos.Y == Common.MST_POPUP_ARCADE.Y)
				{
					// On the first frame of the rise, while Y still equals the rest value exactly,
					// plays the move sound once and fades out the stage's arcade button.
					var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					audioManager.PlayPopUpMove();
					menuStage.ChangeArcadeButtonState(eButtonState.FadeOut);
				}
				// Uses the same 1500 px/s target ramp and 0.2 px snap as the side popups; the
				// exact -600 is what ProcessInput, DrawBand and the branch below test for.
				damperArcade.targetValue = MoreMathHelper.ClampMin(damperArcade.targetValue - 1500 * elapsed, -600);
				damperArcade.Update(elapsed);
				popUpPos.Y = damperArcade.CurrentValue < -599.8f ? -600 : damperArcade.CurrentValue;
			}
			else if (popUpPos.Y == -600)
			{
				// With the popup fully up, each frame's input goes either to the start window or
				// to the playlist, never to both.
				if (windowActive)
				{
					// The window can clear windowActive and change gigSelected through its ref
					// parameters; its return value tells whether a start was chosen.
					startPlaying = windowStart.ProcessInput(ref windowActive, ref gigSelected);
					// If the window closed without a start, rebuilds the playlist view, highlights
					// the current song's medals again and hides the overlay.
					if (!windowActive && !startPlaying)
					{
						playList.Reset();
						playList.SelectRowMedals(selectedItem);
						bgColor.A = 0;
					}
					else
					{
						// While the window is open, or once it has reported a start, the overlay
						// dims to the common background alpha, which is where the fade toward 255
						// begins.
						bgColor.A = Common.M_COLOR_BACKGROUND.A;
					}
				}
				else
				{
					// Playlist
					var savedItem = selectedItem;
					// After a start is chosen the playlist takes no more input, so selectedItem
					// stays fixed for SelectElement.
					if (!startPlaying)
					{
						// The playlist returns the selected song and can set windowActive to open
						// the start window.
						selectedItem = playList.Update(gameTime, ref windowActive);
					}

					// Runs when the song changes, or on the first frame after opening because of
					// menuStarting.
					if (selectedItem != savedItem || menuStarting)
					{
						// new song selected
						var profile = (IProfileService)game.Services.GetService(typeof(IProfileService));
						var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						menuStarting = false;
						audioManager.PlayArcadeSong(selectedItem);
						audioManager.PlayFX(eFXSound.Flash);
						// Restarts the spotlight; UpdateDecoration emits particles for as long as
						// it stays active.
						spotLight.ActivateObject();
						// The medal highlight moves only between unlocked songs, and a previous
						// value of -1 (nothing selected yet) is skipped.
						if (savedItem != -1 && profile.IsSongUnlocked(savedItem))
						{
							playList.UnselectRowMedals(savedItem);
						}
						if (profile.IsSongUnlocked(selectedItem))
						{
							playList.SelectRowMedals(selectedItem);
						}
					}

					// The overlay fades up only after it has been made visible; at alpha 0 it
					// stays hidden.
					if (bgColor.A > 0)
					{
						// ClampMax makes the value land exactly on 255, the value SelectElement
						// waits for; for example 253 + 2.5 clamps to 255.
						bgColor.A = (byte)MoreMathHelper.ClampMax(bgColor.A + elapsed * FADE_SPEED, 255);
					}
				}
			}

			//update medals
			playList.UpdateMedals(gameTime);

			//update decoration
			UpdateDecoration(gameTime);

			// Metronome
			metronome.Update(gameTime);

			// Base class
			base.Update(gameTime);
		}

		/// <summary>
		/// Slide back popup.
		/// </summary>
		public void UpdatePopUpBack(GameTime gameTime, bool isActive)
		{
			// Reverse slide, run while the damper is above rest Y on screen: the target rises 1500
			// px per second to rest Y, and the 0.2 px snap makes popUpPos.Y equal rest Y exactly
			// for the == checks elsewhere.
			if (damperArcade.CurrentValue < Common.MST_POPUP_ARCADE.Y)
			{
				var elapsed = ((float)gameTime.ElapsedGameTime.TotalMilliseconds) / 1000f;

				damperArcade.targetValue = MoreMathHelper.ClampMax(damperArcade.targetValue + 1500 * elapsed, Common.MST_POPUP_ARCADE.Y);
				damperArcade.Update(elapsed);
				popUpPos.Y = damperArcade.CurrentValue > Common.MST_POPUP_ARCADE.Y - 0.2f ? Common.MST_POPUP_ARCADE.Y : damperArcade.CurrentValue;
			}
			else if (isActive)
			{
				// Only once this popup is home and the screen is active is the jam popup put back
				// at rest, which in turn makes Draw stop rendering this screen.
				popUpJamPos = Common.MST_POPUP_JAM;
			}
		}

		/// <summary>
		/// Draw menu items.
		/// </summary>
		public void Draw(bool isActive)
		{
			// Draws nothing while the jam popup sits at rest, which holds before the exit slide
			// starts and after UpdatePopUpBack restores it.
			if (isActive && popUpJamPos != Common.MST_POPUP_JAM)
			{
				//decoration
				DrawDecoration();

				// Metronome
				metronome.Draw(spriteBatch, spriteSheet, 20);

				// Playlist
				playList.Draw(spriteSheet);

				// Inner Box
				spriteBatch.Draw(spriteSheet.GetSingleTexture,
						  Common.MST_A_TEXT_BOX_L,
						  spriteSheet.GetSpritePosition(23),
					  Color.White);

				// Ink
				spriteBatch.Draw(spriteSheet.GetSingleTexture,
						  Common.MST_A_INK_VERTICAL,
						  spriteSheet.GetSpritePosition(9),
					  Color.White);

				// While medals are being chosen, or during the start flow, the box shows the
				// chosen difficulty label; otherwise it shows the band counter and a difficulty
				// caption.
				if (playList.IsInMedals() || windowActive || startPlaying)
				{
					var difficulty = playList.GetDifficulty();
					// Only values 0, 1 and 2 have labels; any other value from GetDifficulty draws
					// nothing here.
					switch (difficulty)
					{
						case 0:
							game.DrawString20(spriteBatch,
								  eAlignment.Centre,
								  Strings.Common_Easy,
								  CommonText.MST_A_EASY,
								  0,
								  Common.M_COLOR_GRAY);
							break;
						case 1:
							game.DrawString20(spriteBatch,
								  eAlignment.Centre,
								  Strings.Common_Medium,
								  CommonText.MST_A_MED,
								  0,
								  Common.M_COLOR_GRAY);
							break;
						case 2:
							game.DrawString20(spriteBatch,
								  eAlignment.Centre,
								  Strings.Common_Pro,
								  CommonText.MST_A_HARD,
								  0,
								  Common.M_COLOR_GRAY);
							break;
					}
				}
				else
				{
					// The counter is 1-based against the fixed 12 songs; for example, selectedItem
					// 4 shows 5/12.
					game.DrawString14(spriteBatch,
						  eAlignment.Centre,
						  Strings.MST_A_Band + ": " + (selectedItem + 1) + "/" + (12).ToString(),
						  CommonText.MST_A_BAND,
						  0,
						  Common.M_COLOR_GRAY);
					game.DrawString14(spriteBatch,
						  eAlignment.Centre,
						  Strings.Common_Difficulty,
						  CommonText.MST_A_DIFF,
						  0,
						  Common.M_COLOR_GRAY);
				}
			}
		}

		/// <summary>
		/// Draw the popup.
		/// </summary>
		public void DrawPopUp(bool isSelected)
		{
			// Draws the popup panel at its current slide position, tinted dark unless it is
			// selected.
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  popUpPos,
					  spriteSheet.GetSpritePosition(4),
					  isSelected ? Color.White : Common.M_COLOR_BLACK_POPUP);
		}

		/// <summary>
		/// Draw the band over the popup.
		/// </summary>
		public void DrawBand()
		{
			// Band details appear only when the popup is fully up; each case draws the band art at
			// 0.8 scale, then its logo, then right-aligned city, song and length texts.
			if (popUpPos.Y == -600)
			{
				// Platform
				spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
						  Common.MST_A_PLATFORM,
						  spriteSheetBands.GetSpritePosition(0),
						  Color.White, 0, Vector2.Zero, 0.4f, SpriteEffects.None, 1f);

				// Title
				switch (selectedItem)
				{
					// Case numbers follow the order of arcadeSongNames; with selectedItem -1 only
					// the platform is drawn.
					case 0:
						// The Rebels
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_THEREBELS,
								  spriteSheetBands.GetSpritePosition(2),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_THEREBE,
								  spriteSheetBands.GetSpritePosition(15),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_TheRebels, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_TheRebels, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_TheRebels, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 1:
						// 10 Year Vamp
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_TENYEARVAMP,
								  spriteSheetBands.GetSpritePosition(10),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_TENYEAR,
								  spriteSheetBands.GetSpritePosition(23),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_TenYearVamp, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_TenYearVamp, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_TenYearVamp, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 2:
						// Sanana
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_SANANDA,
								  spriteSheetBands.GetSpritePosition(8),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_SANANDA,
								  spriteSheetBands.GetSpritePosition(21),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_Sananda, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_Sananda, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_Sananda, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 3:
						// HellaDonna
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_HELLADONNA,
								  spriteSheetBands.GetSpritePosition(6),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_HELLADO,
								  spriteSheetBands.GetSpritePosition(19),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_HellaDonna, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_HellaDonna, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_HellaDonna, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 4:
						// Faye
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_FAYE,
								  spriteSheetBands.GetSpritePosition(5),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_FAYE,
								  spriteSheetBands.GetSpritePosition(18),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_Faye, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_Faye, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_Faye, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 5:
						// Bedford
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_BEDFORD,
								  spriteSheetBands.GetSpritePosition(1),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_BEDFORD,
								  spriteSheetBands.GetSpritePosition(14),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_Bedford, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_Bedford, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_Bedford, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 6:
						// Los Rockers
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOSROCKERS,
								  spriteSheetBands.GetSpritePosition(3),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_ROCKERS,
								  spriteSheetBands.GetSpritePosition(16),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_LosRockers, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_LosRockers, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_LosRockers, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 7:
						// Just Dave
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_JUSTDAVE,
								  spriteSheetBands.GetSpritePosition(7),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_JUSTDAV,
								  spriteSheetBands.GetSpritePosition(20),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_JustDave, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_JustDave, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_Justdave, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 8:
						// The Jaywalker
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_JAYWALKER,
								  spriteSheetBands.GetSpritePosition(4),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_JAYWALK,
								  spriteSheetBands.GetSpritePosition(17),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_TheJaywalker, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_TheJaywalker, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_TheJaywalker, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 9:
						// RedVelvet
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_REDVELVET,
								  spriteSheetBands.GetSpritePosition(11),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_REDVELVET,
								  spriteSheetBands.GetSpritePosition(24),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_RedVelvetLine, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_RedVelvetLine, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_RedVelvetLine, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 10:
						// NoiseAux
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_NOISEAUX,
								  spriteSheetBands.GetSpritePosition(9),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_NOISEAUX,
								  spriteSheetBands.GetSpritePosition(22),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_Noiseaux, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_Noiseaux, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_Noiseaux, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
					case 11:
						// Imari
						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_IMARITONES,
								  spriteSheetBands.GetSpritePosition(12),
								  Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);

						spriteBatch.Draw(spriteSheetBands.GetSingleTexture,
								  Common.MST_A_LOGO_IMARI,
								  spriteSheetBands.GetSpritePosition(25),
								  Color.White);

						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_City_ImariTones, CommonText.MST_A_CITY, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Song_ImariTones, CommonText.MST_A_SONG, 0, Color.White);
						game.DrawString14(spriteBatch, eAlignment.Right, Strings.MST_A_Length_ImariTones, CommonText.MST_A_LENGTH, 0, Color.White);

						break;
				}
			}

			// Spotlight
			spotLight.Draw(spriteBatch, spriteSheetBands);

			// Background
			spriteBatch.Draw(spriteSheet.GetSingleTexture, recBg, spriteSheet.GetSpritePosition(38), bgColor);
		}

		/// <summary>
		/// Draw button to start the game.
		/// </summary>
		public void DrawStartWindow()
		{
			// Draws only while the window is open, using index song × 3 + difficulty; song 4 at
			// difficulty 1 gives 13, the same value SelectElement passes to SelectArcadeSong.
			if (windowActive)
			{
				windowStart.Draw(spriteSheet, playList.GetDifficulty() + selectedItem * 3);
			}
		}

		/// <summary>
		/// Leaves the screen by stopping the preview and looping effects, restoring the stage's
		/// three buttons and clearing the selection; the popups are not moved here, and the
		/// returned stage menu becomes the active one.
		/// </summary>
		public override Menu GetPreviousMenu()
		{
			var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			audioManager.StopSong();
			audioManager.StopFXLoop();
			audioManager.PlayPopUpMove();
			menuStage.SetArcadeActive();
			menuStage.ChangeArcadeButtonState(eButtonState.FadeIn);
			menuStage.ChangeJamButtonState(eButtonState.FadeIn);
			menuStage.ChangeSoloButtonState(eButtonState.FadeIn);
			// -1 marks no selection, so the next song change skips unselecting old medals.
			selectedItem = -1;
			playList.Reset();
			spotLight.ResetObject();
			return menuStage;
		}

		/// <summary>
		/// Returns the gig mode chosen in the start window; it is true unless the window changed
		/// it.
		/// </summary>
		public bool GetGigMode()
		{
			return gigSelected;
		}

		/// <summary>
		/// B plays the back sound and leaves this menu; any other input keeps it.
		/// </summary>
		protected override Menu CheckPreviousMenu(IInputManagerInterface inputManager)
		{
			if (inputManager.WasPressed(eInput.B))
			{
				var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManager.PlayMenuBack();

				return GetPreviousMenu();
			}

			return this;
		}

		/// <summary>
		/// Select menu items.
		/// </summary>
		public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
		{
			// Input is ignored during slides, in the playlist's medals view and while the start
			// window is open, because the window reads its input in Update.
			if (popUpPos.Y == -600 && !playList.IsInMedals() && !windowActive)
			{
				if (!startPlaying)
				{
					// Before a start, only B (back) is handled here; browsing songs happens inside
					// playList.Update.
					return CheckPreviousMenu(inputManager);
				}

				// After a start, every call polls SelectElement, which acts on the overlay fade.
				return SelectElement(gameTime);
			}

			return this;
		}

		/// <summary>
		/// Set a new Popup Menu Position.
		/// </summary>
		public void SetPopUpPosition(Vector2 position)
		{
			// Plays the move sound only if the popup was at rest before this jump.
			if (popUpPos.Y == Common.MST_POPUP_ARCADE.Y)
			{
				var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManager.PlayPopUpMove();
			}

			popUpPos = position;
			// Only CurrentValue is synced; targetValue keeps its previous value, so the next
			// damped slide ramps from there.
			damperArcade.CurrentValue = position.Y;
		}

		/// <summary>
		/// Reset both popups in standard positions.
		/// </summary>
		public void ResetPositions()
		{
			// Puts every popup and damper back at rest, setting both the value and the target so
			// no leftover slide continues.
			popUpPos = Common.MST_POPUP_ARCADE;
			popUpJamPos = Common.MST_POPUP_JAM;
			// Only the solo Y is written here; popUpSoloPos.X keeps its last value until the next
			// solo slide step writes it.
			popUpSoloPos.Y = Common.MST_POPUP_SOLO.Y;
			damperArcade.CurrentValue = damperArcade.targetValue = Common.MST_POPUP_ARCADE.Y;
			damperJam.CurrentValue = damperJam.targetValue = Common.MST_POPUP_JAM.X;
			damperSolo.CurrentValue = damperSolo.targetValue = Common.MST_POPUP_SOLO.X;
		}

		/// <summary>
		/// True if the popup is in a static position, i.e. not sliding.
		/// </summary>
		public bool IsInStaticPosition()
		{
			// These exact comparisons depend on the 0.2 px snaps in Update and UpdatePopUpBack.
			return popUpPos.Y == -600 || popUpPos.Y == Common.MST_POPUP_ARCADE.Y;
		}

		/// <summary>
		/// Polled every frame after a start, but acts only at two exact overlay alphas produced by
		/// Update.
		/// </summary>
		private Menu SelectElement(GameTime gameTime)
		{
			// At alpha 140, stops the stage playlist and the preview song and plays the enter
			// sound; this happens only on a frame where alpha is exactly 140.
			if (bgColor.A == 140)
			{
				var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManager.SetPlaylistState(ePlaylistState.Stop);
				audioManager.StopSong();
				audioManager.PlayMenuEnter();
			}
			else if (bgColor.A == 255)
			{
				// At alpha 255, reached exactly because of the clamp in Update, selects the chart
				// song × 3 + difficulty; for example, song 2 at difficulty 2 gives 8.
				game.SelectArcadeSong(selectedItem, selectedItem * 3 + playList.GetDifficulty());
				windowState = eWindowState.Ending;
				// The selection and playlist are cleared only after SelectArcadeSong has used
				// selectedItem.
				selectedItem = -1;
				menuStage.Reset();
				playList.Reset();
				var menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
				// MenuPause is tested before the next line overwrites gameState with Arcade;
				// swapping the two lines would always pass false.
				game.StartArcade(gameTime, game.gameState == eGameState.MenuPause, gigSelected);
				game.gameState = eGameState.Arcade;
				return menuManager.GetMenu(eTypeMenu.StartArcade);
			}
			return this;
		}

		/// <summary>
		/// Animates the star and the spotlight once per Update; starRotation grows by elapsed
		/// seconds, which gives one radian per second in SpriteBatch rotation.
		/// </summary>
		private void UpdateDecoration(GameTime gameTime)
		{
			var elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
			// Gives the phase within a 1600 ms cycle of total game time; for example, 4000 ms
			// gives 800, which SinTransition turns into a scale between 0.5 and 1.
			var step = (float)gameTime.TotalGameTime.TotalMilliseconds % STAR_SPEED;

			// Star Size
			starSize = (float)MoreMathHelper.SinTransition(step, STAR_SPEED, 0.5f, 1);

			// Star Rotation
			starRotation += elapsed;

			// Spotlight
			spotLight.Update(gameTime);
			// Emits particles at (960, 400) on every frame the spotlight is active.
			if (spotLight.IsActive())
			{
				game.TriggerParticles(eParticleEffects.MenuArcade, new Vector2(960, 400));
			}
		}

		/// <summary>
		/// Draw decoration.
		/// </summary>
		private void DrawDecoration()
		{
			// Map
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_MAP,
					  spriteSheet.GetSpritePosition(12),
				  Color.White);

			// Computer screen
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_SCREEN,
					  spriteSheet.GetSpritePosition(13),
				  Color.White);

			// Stage
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_STAGE,
					  spriteSheet.GetSpritePosition(21),
				  Color.White);

			// Landmarks ink
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_INK_LINE_0,
					  spriteSheet.GetSpritePosition(25),
					  Color.White);
			// Eleven landmark markers follow, all using sprite 10; DrawSelectedCountry then draws
			// the selected one over them with sprite 11.
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_INK_LINE_1,
					  spriteSheet.GetSpritePosition(28),
					  Color.White);

			// Landmarks
			// AFR
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_AFR,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);
			// AUS
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_AUS,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);
			// CHI
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_CHI,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);
			// UK
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_UK,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);
			// SPA
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_SPA,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);
			// GER
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_GER,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);
			// KOR
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_KOR,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);
			// BRA
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_BRA,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);
			// ITA
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_ITA,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);
			// NY
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_NY,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);
			// JAP
			spriteBatch.Draw(spriteSheet.GetSingleTexture,
					  Common.MST_A_LANDMARK_JP,
					  spriteSheet.GetSpritePosition(10),
					  Color.White);

			// Selected country
			DrawSelectedCountry();
		}

		/// <summary>
		/// Draw the selected country.
		/// </summary>
		private void DrawSelectedCountry()
		{
			// Draws the star on the selected band's landmark, rotated by starRotation about
			// MST_A_STAR_ORIG and scaled by starSize, with its colour lerped from DarkRed toward
			// Yellow by the same factor; a scale of 0.5 gives the halfway colour, and -1 draws
			// nothing.
			switch (selectedItem)
			{
				case 0:
					// SPA
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_SPA,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 1:
					// NY
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_NY,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 2:
					// BRA
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_BRA,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 3:
					// GER
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_GER,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 4:
					// AFR
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_AFR,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 5:
					// AUS
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_AUS,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 6:
					// CHI
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_CHI,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 7:
					// UK
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_UK,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 8:
					// KOR
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_KOR,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 9:
					// ITA
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_ITA,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 10:
					// GER
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_GER,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
				case 11:
					// JAP
					spriteBatch.Draw(spriteSheet.GetSingleTexture,
						Common.MST_A_LANDMARK_JP,
						spriteSheet.GetSpritePosition(11),
						Color.Lerp(Color.DarkRed, Color.Yellow, starSize), starRotation,
						Common.MST_A_STAR_ORIG, starSize, SpriteEffects.None, 1f);
					break;
			}
		}

		#endregion

	}

}
