using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ABand
{
	/// <summary>
	/// Sliding pop-up that picks the loops for a recording session and then starts recording, or
	/// opens the store when the game runs in trial mode.
	/// </summary>
	public class PopUpSave : Menu
	{
		#region Constantes

		//Puntos de desaparición/aparición del popUp
		//
		private const float FINAL_POS = -800;

		// Timer en ms que controla el tamaño del botón
		//
		private const float SIZE_PERIOD = 900f;
		/// <summary>
		/// The button pulses between 0.9 and 1.1 of its size over one SIZE_PERIOD cycle.
		/// </summary>
		private const float MIN_SIZE = 0.9f;
		private const float MAX_SIZE = 1.1f;

		#endregion

		#region Miembros

		/// <summary>
		/// Screen that this pop-up returns to when it is cancelled; it is told to show its record
		/// button again.
		/// </summary>
		private readonly MenuRecordStudio menuRecord;

		//Vector con la posición del popUp
		//
		private Vector2 popUpPos = Common.MRS_POPUP_RECORD;

		//Listas de loops y de tracks
		//
		private readonly MenuMultipleList playList;

		//Escalado de los loops y tracks de la lista que están seleccionados
		//
		private float sizeOp = 1f;

		//Elementos seleccionados de cada lista
		//
		private readonly FloatDamper damper;
		/// <summary>
		/// Index of the highlighted element: 0 is the loop list, 1 is the playlist, and any other
		/// value is the record text (see DrawDecoration).
		/// </summary>
		private Int32 currentElement;
		/// <summary>
		/// Set by the play list through a ref parameter when the player confirms Record; cleared
		/// only by Reset.
		/// </summary>
		private Boolean startPlaying;

		#endregion

		#region Constructoras

		public PopUpSave(Game1 game, MenuRecordStudio menu)
			: base(game, 22)
		{
			menuRecord = menu;
			playList = new MenuMultipleList(game,
				CommonText.MRS_R_LOOP_NAMES, CommonText.MRS_R_PLAYLIST, CommonText.MRS_R_SELECTALL,
				CommonText.MRS_R_RANDOM, Common.MRS_R_BUTTONX, Common.MRS_R_BUTTONY, true);

			// The damper starts at the resting Y of the pop-up, so the first movement eases away
			// from that point and does not jump.
			damper = new FloatDamper(Common.MRS_POPUP_RECORD.Y, 0.15f);
		}

		#endregion

		#region Miembros de Menu

		/// <summary>
		/// Carga la lista de reproducción
		/// </summary>
		public override void LoadContent(SpriteBatch spriteBatchIn, SpriteSheet.SpriteSheetObj spriteSheetIn)
		{
			// A null item is added before base.LoadContent, presumably to fill the single menu
			// slot this pop-up needs.
			AddMenuItem(null);
			base.LoadContent(spriteBatchIn, spriteSheetIn);

			playList.LoadContent(spriteBatch);
		}

		public override void Update(GameTime gameTime)
		{
			if (windowState == eWindowState.Starting)
			{
				playList.Initialize();

				// CurrentValue and targetValue are both snapped to rest so that no earlier slide
				// carries over into this opening.
				damper.CurrentValue = damper.targetValue = Common.MRS_POPUP_RECORD.Y;

				// Trial state is refreshed on every opening because SelectElement branches on it.
				game.CheckIsTrialMode();
			}
			else if (popUpPos.Y > FINAL_POS)
			{
				//Si estamos en la posición en la que empieza el movimiento, empieza la reproducción del sonido
				//
				if (popUpPos.Y == Common.MRS_POPUP_RECORD.Y)
				{
					var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					audioManager.PlayFX(eFXSound.ChainFast);
				}

				// Actualiza los valores del movimiento
				// 
				var elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
				// The target moves up at 1500 units per second and the damper eases the pop-up
				// after it. At 60 fps that is about 25 units per frame, so the climb from rest to
				// -800 takes roughly half a second plus the easing.
				damper.targetValue = MoreMathHelper.ClampMin(damper.targetValue - 1500f * elapsed, FINAL_POS);
				damper.Update(elapsed);

				//Si ya hemos llegado al final, le damos un valor fijo por seguridad para que no se pueda seguir moviendo
				//
				popUpPos.Y = damper.CurrentValue < FINAL_POS + 0.2f ? FINAL_POS : damper.CurrentValue;
			}

			// Actualiza el tamaño del botón
			// 
			var time = (float)gameTime.TotalGameTime.TotalMilliseconds % SIZE_PERIOD;
			// The phase comes from total game time, not elapsed time, so the pulse keeps running
			// steadily across frames and menus.
			sizeOp = (float)MoreMathHelper.SinTransition(time, SIZE_PERIOD, MIN_SIZE, MAX_SIZE);

			// The base update runs last so that the menu logic sees this frame's position and
			// pulse size.
			base.Update(gameTime);
		}

		/// <summary>
		/// Mismo método que update pero para la vuelta atrás del popUp
		/// </summary>
		public void UpdatePopUpBack(GameTime gameTime)
		{
			// This mirrors the climb in Update. The target is capped at the resting Y, and within
			// 0.2 units it snaps to rest so the equality checks in Draw and IsAFinalPosition can
			// match.
			if (popUpPos.Y < Common.MRS_POPUP_RECORD.Y)
			{
				var elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
				damper.targetValue = MoreMathHelper.ClampMax(damper.targetValue + 1500f * elapsed, Common.MRS_POPUP_RECORD.Y);
				damper.Update(elapsed);

				popUpPos.Y = damper.CurrentValue > Common.MRS_POPUP_RECORD.Y - 0.2f ? Common.MRS_POPUP_RECORD.Y : damper.CurrentValue;
			}
		}

		/// <summary>
		/// Renderiza las listas
		/// </summary>
		public new void Draw(Boolean isActive)
		{
			// Dibujamos si el menú está activo y la posición del popUp no está bloqueada en la posición final
			// 
			if (isActive && popUpPos != Common.MRS_POPUP_RECORD)
			{
				DrawDecoration();
				// The value 44 is passed through to the list's draw as given.
				playList.Draw(spriteSheet, buttonHelper, 44);

				game.DrawString20(spriteBatch, eAlignment.Centre, Strings.MST_J_Loop,
					CommonText.MRS_R_LOOP_TITLE, 0, Common.M_COLOR_GRAY);
				game.DrawString20(spriteBatch, eAlignment.Centre, Strings.MST_J_Playlist,
					CommonText.MRS_R_PLAYLIST_TIT, 0, Common.M_COLOR_GRAY);
				game.DrawString20(spriteBatch, eAlignment.Left, Strings.MRS_Record, CommonText.MRS_R_PLAY,
					0, (currentElement == 2) ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY);
			}
		}

		/// <summary>
		/// Draws the pop-up panel itself. An unselected panel is tinted dark.
		/// </summary>
		public new void DrawPopUp(Boolean isSelected)
		{
			spriteBatch.Draw(spriteSheet.GetSingleTexture, popUpPos, spriteSheet.GetSpritePosition(2),
				isSelected ? Color.White : Common.M_COLOR_BLACK_POPUP);
		}

		/// <summary>
		/// Prepara el juego para mostrar el menú del estudio de grabación
		/// </summary>
		public override Menu GetPreviousMenu()
		{
			menuRecord.SetSaveActive();
			menuRecord.ChangeRecordButtonState(eButtonState.FadeIn);

			// Reset runs before the audio cue and the return so that the next opening starts on
			// the loop list with nothing playing.
			Reset();

			var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			audioManager.PlayFX(eFXSound.ChainFast);

			return menuRecord;
		}

		/// <summary>
		/// The play list consumes the input first. Back and Record are handled only when no list is
		/// being edited, so a cancel inside a list never closes the pop-up.
		/// </summary>
		public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
		{
			//Tecla de confirmación sobre la lista de loop o tracks
			//
			currentElement = playList.ProcessInput(inputManager, ref startPlaying);

			//Vuelta atrás, siempre y cuando no estemos editando una lista
			//
			if (!playList.IsAListActive())
			{
				//Si se cancela la operación se vuelve atrás, si no se le da a Play
				//
				return (!startPlaying) ? CheckPreviousMenu(inputManager) : SelectElement(gameTime);
			}

			// The pop-up stays open while a list is being edited.
			return this;
		}

		public override void Reset()
		{
			currentElement = 0;
			startPlaying = false;

			playList.Reset();
		}

		#endregion

		#region Metodos Publicos

		/// <summary>
		/// True when the pop-up is fully at rest or fully slid out to FINAL_POS, and false while it
		/// is moving between them.
		/// </summary>
		public bool IsAFinalPosition()
		{
			return popUpPos == Common.MRS_POPUP_RECORD || popUpPos.Y == FINAL_POS;
		}

		#endregion

		#region Metodos Privados

		/// <summary>
		/// Comienza la grabación.
		/// </summary>
		private Menu SelectElement(GameTime gameTime)
		{
			// The playlist is passed to the audio manager first. The pop-up then snaps back to
			// rest and moves to the Ending state, whichever way the method leaves.
			var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			var menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));

			audioManager.SelectRecordPlaylist(playList.GetItemsSelected());

			popUpPos = Common.MRS_POPUP_RECORD;
			damper.CurrentValue = damper.targetValue = Common.MRS_POPUP_RECORD.Y;

			menuRecord.Reset();
			windowState = eWindowState.Ending;

			//Si estamos en la versón de PRÓBALO lanzamos la tienda
			//
			if (game.GetIsTrialMode())
			{
				// ShowMarketplace runs only when the player can buy and the Guide is not already
				// visible. Any exception it throws is swallowed, and the flow returns to the main
				// menu whether or not the store opened.
				var input = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));

				//Si estamos en la versión de pruebas, comprobamos que el jugador pueda comprar el juego y lanzamos la tienda
				//
				if (game.CanPlayerBuyGame() && !Guide.IsVisible)
				{
					try
					{
						Guide.ShowMarketplace(input.GetPlayerIndex());
					}
					catch (Exception) { }
				}

				Reset();
				return menuManager.GetMenu(eTypeMenu.MenuMain);
			}

			// The second argument tells StartRecording whether recording began from the pause
			// menu.
			game.StartRecording(gameTime, game.gameState == eGameState.MenuPause);
			game.gameState = eGameState.Record;

			//Si partimos de la pausa (p.ej. se empezó un nuevo loop sobre el anterior), tenemos que volver a comenzar todo
			// dentro del audioManager
			//
			audioManager.StopFXLoop();

			return menuManager.GetMenu(eTypeMenu.StartRecord);
		}

		/// <summary>
		/// Dibuja el contenido en los elementos del Popup
		/// </summary>
		private void DrawDecoration()
		{
			var profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));

			//Textbox de 3 partes
			//
			spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_TEXTBOX_TITLE_L,
				spriteSheet.GetSpritePosition(32), Color.White);
			spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_TEXTBOX_LOOPS_L,
				spriteSheet.GetSpritePosition(31), Color.White);
			spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_TEXTBOX_LOOPS_R,
				spriteSheet.GetSpritePosition(31), Color.White);

			//Decoración del menú del popUp
			//
			spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_ARROW_RIGHT,
				spriteSheet.GetSpritePosition(4), Color.White, MathHelper.ToRadians(-90),
				Vector2.Zero, 1, SpriteEffects.None, 1f);
			spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_TEXTBOX_PLAY,
				spriteSheet.GetSpritePosition(30), Color.White);

			//Texto relativo a los loops seleccionados
			//
			game.DrawString14(spriteBatch, eAlignment.Centre, playList.GetNumItemsSelected().ToString(),
				(playList.GetNumItemsSelected() > 9) ? CommonText.MRS_R_LOOP_NUM2 : CommonText.MRS_R_LOOP_NUM1,
				0, Common.M_COLOR_GRAY);
			// Draws the count as "selected / unlocked". A count above 9 uses a second text
			// position so the two-digit number stays centred.
			game.DrawString14(spriteBatch, eAlignment.Centre, "/", CommonText.MRS_R_LOOP_SEP, 0, Common.M_COLOR_GRAY);
			game.DrawString14(spriteBatch, eAlignment.Centre, profileService.GetNumUnlockedLoops().ToString(),
				CommonText.MRS_R_LOOP_MAX, 0, Common.M_COLOR_GRAY);

			//Botones del primer y segundo menú
			//
			switch (currentElement)
			{
				//Playlist de los loops es la que está seleccionada
				//
				case 0:
					// The highlighted list draws its button rotated about MST_J_PLUSMINUS_ORIG,
					// pulsing only while that list is active. Unhighlighted buttons subtract the
					// origin instead, so both cases line up at the same spot.
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_LOOP_PLUS, spriteSheet.GetSpritePosition(36),
						Color.White, 0, Common.MST_J_PLUSMINUS_ORIG, playList.IsLoopActive() ? sizeOp : 1, SpriteEffects.None, 0);

					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_LOOP_MINUS - Common.MST_J_PLUSMINUS_ORIG,
						spriteSheet.GetSpritePosition(39), Color.White);

					break;

				//Playlist de los tracks es la que está seleccionada
				//
				case 1:
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_LOOP_PLUS - Common.MST_J_PLUSMINUS_ORIG,
						spriteSheet.GetSpritePosition(37), Color.White);

					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_LOOP_MINUS, spriteSheet.GetSpritePosition(38),
						Color.White, 0, Common.MST_J_PLUSMINUS_ORIG, playList.IsPlaylistActive() ? sizeOp : 1, SpriteEffects.None, 0);
					break;

				//Text de grabar seleccionado
				//
				default:
					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_LOOP_PLUS - Common.MST_J_PLUSMINUS_ORIG,
						spriteSheet.GetSpritePosition(37), Color.White);

					spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MRS_R_LOOP_MINUS - Common.MST_J_PLUSMINUS_ORIG,
						spriteSheet.GetSpritePosition(39), Color.White);
					break;
			}
		}

		#endregion
	}
}
