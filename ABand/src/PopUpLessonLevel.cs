/*
 * Shows one difficulty page of the lesson selector as a three-by-three grid of lesson logos and
 * turns pad input into selection moves, page changes and lesson starts. The page is fixed by the
 * level passed in. Each lesson's global id is its grid index plus MS_L_MAX_LOGOS times that level.
 * The profile service's state for that id decides whether the lesson is locked, which logo and
 * number sprites are drawn, and whether A starts it. Page changes are not made here: pressing past
 * a row edge asks the parent PopUpLessons to switch its lesson state. ProcessInput returns that
 * parent on every call, and starting a lesson stores the beat id on the game, raises the caller's
 * startLessons flag and resets the parent.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
	/// <summary>
	/// Sprite indices of the school sheet used by the lesson grid; each FirstImage starts a run
	/// offset by the lesson state and the lesson position.
	/// </summary>
	public enum eLesson
	{
		/// <summary>
		/// Box sprites frame the selected lesson's name, and the logo run is indexed by lesson
		/// state as LogoFirstImage + state.
		/// </summary>
		BoxBlackBorder = 60, BoxLocked = 61, LogoFirstImage = 62,
		/// <summary>
		/// Bases of the number-sprite runs, twenty indices apart; DrawNumbers adds lessonState - 1
		/// and, in some runs, twice the lesson's grid index, so in those runs each lesson owns a
		/// pair of consecutive images.
		/// </summary>
		NumberFirstImage = 70, NumberFirstImageCompleted = 90, NumberFirstImageHard = 110,
		NumberFirstImageHardComplete = 130, NumberFirstImageHardCompleted = 150,
	}

	/// <summary>
	/// The inherited selectedItem indexes logoList row by row, so its column is selectedItem % 3
	/// and its row is selectedItem / 3.
	/// </summary>
	public class PopUpLessonLevel : Menu
	{
		#region Miembros

		/// <summary>
		/// One button per grid cell, added row by row in the constructor; this order matches
		/// selectedItem and the lesson ids.
		/// </summary>
		private readonly List<ButtonObj> logoList = new List<ButtonObj>();
		/// <summary>
		/// Beat names shown in the box of the selected unlocked lesson, indexed like logoList; the
		/// constructor replaces this array with the one passed in.
		/// </summary>
		private readonly string[] beatList = new string[Common.MS_L_MAX_LOGOS];

		/// <summary>
		/// Parent popup that owns the difficulty state; page switches, Back and lesson starts all
		/// go through it.
		/// </summary>
		private readonly PopUpLessons popUpLesson;
		/// <summary>
		/// Difficulty page 0, 1 or 2; it offsets every lesson id by MS_L_MAX_LOGOS * level and
		/// picks the label and the number layout.
		/// </summary>
		private readonly Int32 level;

		#endregion

		#region Constructoras

		public PopUpLessonLevel(Game1 game, PopUpLessons popUp, string[] beatNames, int levelIn)
			: base(game, 45)
		{
			popUpLesson = popUp;
			beatList = beatNames;
			level = levelIn;

			// Top-left cell; X advances by MS_LOGO_SEP.X per column and is reset at the end of
			// each row, while Y advances by MS_LOGO_SEP.Y per row.
			var pos = Common.MS_L_LOGOS;

			//Creamos los logos de lección
			//
			for (var j = 0; j < 3; j++)
			{
				for (var i = 0; i < 3; i++)
				{
					//Creamos los logos (se dispone hacia la derecha y después hacia abajo)
					//
					logoList.Add(new ButtonObj(game, pos, Common.MS_L_LOGOS_ORIG, (int)eLesson.LogoFirstImage, 0.8f));

					//Disponemos horizontalmente los botones
					//
					pos.X += Common.MS_LOGO_SEP.X;
				}

				//Desplazamiento hacia la izquierda
				pos.X = Common.MS_L_LOGOS.X;

				//Vertical
				pos.Y += Common.MS_LOGO_SEP.Y;
			}

			// Highlights the starting cell so one logo is in the Selected state; every move below
			// deselects the old cell before selecting the new one to keep it that way.
			logoList[selectedItem].SetButtonState(eButtonState.Selected);
		}

		#endregion

		#region Miembros de Menu

		public override void LoadContent(SpriteBatch spriteBatchIn, SpriteSheet.SpriteSheetObj spriteSheetIn)
		{
			var menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));

			// The menu list gets a null entry followed by the StartLessons menu from the menu
			// manager, before the base loads its content.
			AddMenuItem(null);
			AddMenuItem(menuManager.GetMenu(eTypeMenu.StartLessons));

			base.LoadContent(spriteBatchIn, spriteSheetIn);
		}

		/// <summary>
		/// Only the selected logo's Update runs, so any animation is limited to it.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			//Actualizamos el logo que está seleccionado (luz)
			//
			logoList[selectedItem].Update(gameTime, false);

			base.Update(gameTime);
		}

		public override void Draw()
		{
			//Dibujamos los logos
			//
			DrawLogos();

			//Dificultad de la lección
			//
			switch (level)
			{
				// Levels outside 0 to 2 draw no difficulty label.
				case 0:
					game.DrawString20(spriteBatch, eAlignment.Right, Strings.Common_Easy, CommonText.MS_L_DIFFICULTY, 0, Common.M_COLOR_GRAY);
					break;
				case 1:
					game.DrawString20(spriteBatch, eAlignment.Right, Strings.Common_Medium, CommonText.MS_L_DIFFICULTY, 0,
						Common.M_COLOR_GRAY);
					break;
				case 2:
					game.DrawString20(spriteBatch, eAlignment.Right, Strings.Common_Pro, CommonText.MS_L_DIFFICULTY, 0, Common.M_COLOR_GRAY);
					break;
			}

			//Número de página
			//
			game.DrawString20(spriteBatch, eAlignment.Left, (level + 1) + "/3", CommonText.MS_L_NUMBER_PAGE, 0, Common.M_COLOR_GRAY);
		}

		/// <summary>
		/// Vuelta atrás al menú de selección de lecciones
		/// </summary>
		public override Menu GetPreviousMenu()
		{
			// Back leaves the whole lesson selector: the parent is put back on the beginner page
			// and woken, and the parent's own previous menu is returned instead of the parent.
			popUpLesson.SetLessonState(PopUpLessons.eLessonState.beginner);
			popUpLesson.WakeUp();
			return popUpLesson.GetPreviousMenu();
		}
		#endregion

		#region Metodos Publicos

		/// <summary>
		/// Each direction and A is tested separately, so several presses in one call are all
		/// applied in the order Right, Left, Up, Down, A. The parent is returned whatever happened,
		/// and a started lesson is reported only through startLessons.
		/// </summary>
		public Menu ProcessInput(IInputManagerInterface inputManager, ref Boolean startLessons)
		{
			//Derecha del stick o cruceta, mover los logos a la derecha
			//
			if (inputManager.WasPressed(eInput.Right))
			{
				// On the easy and medium pages, Right from the last column hands off to the next
				// difficulty page; otherwise the selection steps to the next index.
				switch (level)
				{
					//Primer nivel
					//
					case 0:
						//Si estamos en el último logo de la fila, pasamos al siguiente nivel
						//
						if (selectedItem % 3 == (Common.MS_L_MAX_LOGOS / 3) - 1)
						{
							// Only the parent's state changes here; this page's selectedItem and
							// highlight are left as they are.
							popUpLesson.SetLessonState(PopUpLessons.eLessonState.intermediate);

							var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
							audioManager.PlayMenuMove();
							break;
						}

						logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
						selectedItem = (selectedItem == (Common.MS_L_MAX_LOGOS - 1)) ? 0 : (selectedItem + 1);
						logoList[selectedItem].SetButtonState(eButtonState.Selected);

						var audioManager0 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audioManager0.PlayMenuMoveList();
						break;

					//Segundo nivel
					//
					case 1:
						if (selectedItem % 3 == (Common.MS_L_MAX_LOGOS / 3) - 1)
						{
							popUpLesson.SetLessonState(PopUpLessons.eLessonState.advanced);

							var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
							audioManager.PlayMenuMove();
							break;
						}

						logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
						selectedItem = (selectedItem == (Common.MS_L_MAX_LOGOS - 1)) ? 0 : (selectedItem + 1);
						logoList[selectedItem].SetButtonState(eButtonState.Selected);

						var audioManager1 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audioManager1.PlayMenuMoveList();
						break;

					//Tercer nivel
					//
					case 2:
						logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
						// The pro page has no page to its right, so Right moves on through the
						// grid: from the end of a row to the start of the next (index 2 becomes
						// 3), and from the last cell back to 0.
						selectedItem = (selectedItem == (Common.MS_L_MAX_LOGOS - 1)) ? 0 : (selectedItem + 1);
						logoList[selectedItem].SetButtonState(eButtonState.Selected);

						var audioManager2 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audioManager2.PlayMenuMoveList();
						break;
				}
			}

			//Izquierda del stick o cruceta, mover los logos a la izquierda
			//
			if (inputManager.WasPressed(eInput.Left))
			{
				// On the easy page Left always moves, wrapping 0 to MS_L_MAX_LOGOS - 1, so from
				// the first column it lands on the end of the previous row. The medium and pro
				// pages instead return to the previous difficulty from the first column.
				switch (level)
				{
					//Primer nivel
					//
					case 0:
						logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
						selectedItem = (selectedItem == 0) ? (Common.MS_L_MAX_LOGOS - 1) : (selectedItem - 1);
						logoList[selectedItem].SetButtonState(eButtonState.Selected);

						var audioManager0 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audioManager0.PlayMenuMoveList();
						break;
					//Segundo nivel
					//
					case 1:
						// First column of a row on the medium page: go back to the beginner page.
						if (selectedItem % 3 == 0)
						{
							popUpLesson.SetLessonState(PopUpLessons.eLessonState.beginner);

							var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
							audioManager.PlayMenuMove();
							break;
						}

						logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
						selectedItem = (selectedItem == 0) ? (Common.MS_L_MAX_LOGOS - 1) : (selectedItem - 1);
						logoList[selectedItem].SetButtonState(eButtonState.Selected);

						var audioManager1 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audioManager1.PlayMenuMoveList();
						break;

					//Tercer nivel
					//
					case 2:
						//Si estamos en el primer logo de la fila, volvemos al nivel anterior
						//
						if (selectedItem % 3 == 0)
						{
							popUpLesson.SetLessonState(PopUpLessons.eLessonState.intermediate);

							var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
							audioManager.PlayMenuMove();
							break;
						}

						logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
						selectedItem = (selectedItem == 0) ? (Common.MS_L_MAX_LOGOS - 1) : (selectedItem - 1);
						logoList[selectedItem].SetButtonState(eButtonState.Selected);

						var audioManager2 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
						audioManager2.PlayMenuMoveList();
						break;
				}
			}

			//Arriba del stick o cruceta, mover la selección hacia arriba
			//
			if (inputManager.WasPressed(eInput.Up))
			{
				logoList[selectedItem].SetButtonState(eButtonState.NotSelected);

				// First row: jump to the same column of the bottom row. With three per row, 3 * (3
				// - 1) = 6 is added, so index 1 becomes 7.
				if (selectedItem < (Common.MS_L_MAX_LOGOS / 3))
				{
					selectedItem += (Common.MS_L_MAX_LOGOS / 3) * ((Common.MS_L_MAX_LOGOS / 3) - 1);
				}
				else
				{
					// Any other row moves up one row, for example 5 becomes 2.
					selectedItem = (selectedItem - (Common.MS_L_MAX_LOGOS / 3)) % Common.MS_L_MAX_LOGOS;
				}

				logoList[selectedItem].SetButtonState(eButtonState.Selected);

				var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManager.PlayMenuMoveList();
			}

			//Abajo del stick o cruceta, mover la selección hacia abajo
			//
			if (inputManager.WasPressed(eInput.Down))
			{
				logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
				// Moves one row down, wrapping the bottom row to the top: in a nine-cell grid, 7 +
				// 3 = 10 and 10 % 9 = 1. Up and Down never change the page.
				selectedItem = (selectedItem + (Common.MS_L_MAX_LOGOS / 3)) % Common.MS_L_MAX_LOGOS;
				logoList[selectedItem].SetButtonState(eButtonState.Selected);

				var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManager.PlayMenuMoveList();
			}

			//Si se pulsa confirmar, entramos a la lección elegida
			//
			if (inputManager.WasPressed(eInput.A))
			{
				var profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));
				// Global lesson id: index 4 on the pro page is 4 + 2 * MS_L_MAX_LOGOS. A lesson
				// state of 0 means locked, and A is then ignored.
				var participation = profileService.GetLessonState(selectedItem + (Common.MS_L_MAX_LOGOS * level));

				//Comprobamos que esté desbloqueada
				//
				if (participation != 0)
				{
					var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					audioManager.PlayMenuEnter();

					logoList[selectedItem].SetButtonState(eButtonState.Selected);

					// The caller learns of the start through startLessons and the beat id stored
					// on the game; the parent is reset afterwards.
					game.SetLessonsBeatID(selectedItem + (Common.MS_L_MAX_LOGOS * level));
					startLessons = true;

					popUpLesson.Reset();
				}
			}

			return popUpLesson;
		}

		public Int32 GetSelectedItem()
		{
			return selectedItem;
		}

		/// <summary>
		/// Resetea el popUp y los contenidos a su posición inicial
		/// </summary>
		public override void Reset()
		{
			// Deselects the current cell before moving to 0, so only one logo stays highlighted.
			logoList[selectedItem].SetButtonState(eButtonState.NotSelected);
			selectedItem = 0;
			logoList[selectedItem].SetButtonState(eButtonState.Selected);
		}

		#endregion

		#region Metodos Privados

		/// <summary>
		/// Muestra los logos del nivel actual, mostrando los de las pruebas pasadas en cada lección
		/// </summary>
		private void DrawLogos()
		{
			var profileService = (IProfileService)game.Services.GetService(typeof(IProfileService));

			for (var i = 0; i < Common.MS_L_MAX_LOGOS; i++)
			{
				// Same global id as in ProcessInput; the state picks the logo sprite, the box and
				// the numbers.
				var result = profileService.GetLessonState(i + Common.MS_L_MAX_LOGOS * level);

				//Para el logo seleccionado dibujamos una caja con su nombre, o como "bloqueada" si aún no está desbloqueada
				//
				if (selectedItem == i)
				{
					var boxPos = logoList[i].GetButtonPosition();

					// The box sits at the button position plus MS_L_BOX_SEP, and its text a
					// further MS_L_TEXT_SEP in.
					boxPos += Common.MS_L_BOX_SEP;
					var boxSep = boxPos;
					boxSep += Common.MS_L_TEXT_SEP;

					// Unlocked lessons show their beat name in orange on the bordered box; locked
					// ones show the locked text in black on the locked box.
					if (result != 0)
					{
						spriteBatch.Draw(spriteSheet.GetSingleTexture, boxPos,
							spriteSheet.GetSpritePosition((int)eLesson.BoxBlackBorder), Color.White);

						game.DrawString14(spriteBatch, eAlignment.Centre, beatList[i], boxSep, 0, Common.M_COLOR_ORANGE);
					}
					else
					{
						spriteBatch.Draw(spriteSheet.GetSingleTexture, boxPos,
							spriteSheet.GetSpritePosition((int)eLesson.BoxLocked), Color.White);

						game.DrawString14(spriteBatch, eAlignment.Centre, Strings.Common_Locked, boxSep, 0, Color.Black);
					}
				}

				// The state offsets the logo run, so state 2 draws sprite 62 + 2 = 64.
				logoList[i].Draw(spriteBatch, spriteSheet, (int)eLesson.LogoFirstImage + result);

				DrawNumbers(i, result);
			}
		}

		/// <summary>
		/// Dibujando los numeros que hay que hacer en cada prueba
		/// </summary>
		private void DrawNumbers(Int32 i, Int32 lessonState)
		{
			//No estaba desbloqueada, no se incluyen los numeritos
			//
			if (lessonState == 0) return;

			//Dependiendo del nivel de dificultad, se dibuja en una posición o en otra
			//
			switch (level)
			{
				//Easy
				//
				case 0:
					var pos = logoList[i].GetButtonPosition();
					pos += Common.MS_NUM_SEP;

					// Two images per lesson in the easy run: lesson 3 in state 2 gives 70 + 1 + 6
					// = 77. The selected lesson is drawn white and the others tinted.
					var spriteEasy = (int)eLesson.NumberFirstImage + (lessonState - 1) + (i * 2);
					spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(spriteEasy),
						(selectedItem == i) ? Color.White : Common.M_COLOR_BLACK_BUTTO);
					break;

				//Medium
				//
				case 1:
					var pos2 = logoList[i].GetButtonPosition();
					pos2 += Common.MS_NUM_SEP;

					// The first number has no per-lesson offset, so every medium lesson in the
					// same state shares that image. The second is per lesson: lesson 4 in state 1
					// gives 90 + 0 + 8 = 98.
					var spriteMedium = (int)eLesson.NumberFirstImage + (lessonState - 1);
					spriteBatch.Draw(spriteSheet.GetSingleTexture, pos2, spriteSheet.GetSpritePosition(spriteMedium),
						(selectedItem == i) ? Color.White : Common.M_COLOR_BLACK_BUTTO);

					var pos3 = logoList[i].GetButtonPosition();
					pos3 += Common.MS_NUM_SEP2;

					spriteMedium = (int)eLesson.NumberFirstImageCompleted + (lessonState - 1) + (i * 2);
					spriteBatch.Draw(spriteSheet.GetSingleTexture, pos3, spriteSheet.GetSpritePosition(spriteMedium),
						(selectedItem == i) ? Color.White : Common.M_COLOR_BLACK_BUTTO);
					break;

				//Pro
				//
				case 2:
					// On the pro page lesson 0 uses the plain and HardComplete runs with no
					// per-lesson offset. The others use the Hard runs, with the second image
					// offset per lesson: lesson 2 in state 2 gives 150 + 1 + 4 = 155.
					if (i == 0)
					{
						var pos4 = logoList[i].GetButtonPosition();
						pos4 += Common.MS_NUM_SEP;

						var spriteHardAstronaut = (int)eLesson.NumberFirstImage + (lessonState - 1);
						spriteBatch.Draw(spriteSheet.GetSingleTexture, pos4, spriteSheet.GetSpritePosition(spriteHardAstronaut),
							(selectedItem == i) ? Color.White : Common.M_COLOR_BLACK_BUTTO);

						var pos5 = logoList[i].GetButtonPosition();
						pos5 += Common.MS_NUM_SEP2;

						spriteHardAstronaut = (int)eLesson.NumberFirstImageHardComplete + (lessonState - 1);
						spriteBatch.Draw(spriteSheet.GetSingleTexture, pos5, spriteSheet.GetSpritePosition(spriteHardAstronaut),
							(selectedItem == i) ? Color.White : Common.M_COLOR_BLACK_BUTTO);
					}
					else
					{
						var pos6 = logoList[i].GetButtonPosition();
						pos6 += Common.MS_NUM_SEP;

						var sprite = (int)eLesson.NumberFirstImageHard + (lessonState - 1);
						spriteBatch.Draw(spriteSheet.GetSingleTexture, pos6, spriteSheet.GetSpritePosition(sprite),
							(selectedItem == i) ? Color.White : Common.M_COLOR_BLACK_BUTTO);

						var pos7 = logoList[i].GetButtonPosition();
						pos7 += Common.MS_NUM_SEP2;

						sprite = (int)eLesson.NumberFirstImageHardCompleted + (lessonState - 1) + (i * 2);
						spriteBatch.Draw(spriteSheet.GetSingleTexture, pos7, spriteSheet.GetSpritePosition(sprite),
							(selectedItem == i) ? Color.White : Common.M_COLOR_BLACK_BUTTO);
					}
					break;
			}
		}
		#endregion
	}
}
