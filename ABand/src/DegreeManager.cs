using System;
using System.Collections.Generic;
using ContentBeat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;

namespace ABand
{
	/// <summary>
	/// Class to manage the degree challenges
	/// </summary>
	class DegreeManager : GamePlayManager
	{
		/// <summary>
		/// Delay in milliseconds between entering Wait and starting the player's turn.
		/// </summary>
		private const int WAIT_TIME = 3000;

		private readonly GameDegree gameDegree;

		private readonly DegreeIntro intro;

		private readonly UserDegree player;

		private readonly List<Degree> degreeList;

		private int selectedDegree;

		private readonly ButtonHelper buttonHelper;

		/// <summary>
		/// TotalGameTime in milliseconds when Wait or the turn began. The elapsed turn time is
		/// measured from this point, minus pauseOffset.
		/// </summary>
		double startRoundTime;

		/// <summary>
		/// Class Constructor
		/// </summary>
		/// <param name="game">The game class</param>
		/// <param name="drums">Drums class</param>
		public DegreeManager(Game1 game, Drums drums)
			: base(game, drums)
		{
			this.gameDegree = new GameDegree(game, this);
			// The same ButtonHelper is shared with the intro and drawn again on the result screen,
			// so both use one set of button visuals.
			this.buttonHelper = new ButtonHelper(33);
			this.intro = new DegreeIntro(game, this, buttonHelper);
			this.player = new UserDegree(game, this, this.drums);
			this.degreeList = new List<Degree>();
		}

		/// <summary>
		/// Load game content
		/// </summary>
		/// <param name="beatList">Beat list</param>
		public void LoadContent(List<Beat> beatList)
		{
			this.spriteBatch = new SpriteBatch(game.GraphicsDevice);
			this.spriteSheet = game.Content.Load<SpriteSheetObj>("Content\\Textures\\HDReady\\School\\Challenges\\Challenges");

			this.gameDegree.LoadContent(this.spriteBatch, this.spriteSheet);

			// The sprite sheet must be loaded before gameDegree is given it. The degrees are
			// loaded after it.
			LoadDegrees(beatList);
		}

		/// <summary>
		/// Update
		/// </summary>
		/// <param name="gameTime">Elapsed game time</param>
		/// <returns>Selected instrument</returns>
		public override eInstruments Update(GameTime gameTime)
		{
			double elapsedGameTime;

			switch (state)
			{
				case eGameplayState.Wait:

					// If the wait time has passed, start the user turn
					if (gameTime.TotalGameTime.TotalMilliseconds - startRoundTime > WAIT_TIME)
					{
						SetState(gameTime, eGameplayState.UserTurn);
					}

					// Update metronome
					this.gameDegree.UpdateMetronome(gameTime);

					// Update decoration
					this.gameDegree.UpdateDecoration(gameTime);

					// Update note intro
					this.player.UpdateIntro(gameTime);

					// Update Pop Up Out
					this.intro.UpdatePopup1Out(gameTime);

					break;

				case eGameplayState.UserTurn:
					// If is player round
					elapsedGameTime = gameTime.TotalGameTime.TotalMilliseconds - startRoundTime - pauseOffset;

					// Update game degree
					this.gameDegree.Update(gameTime, elapsedGameTime);

					// Update
					this.player.Update(gameTime, elapsedGameTime);

					break;

				case eGameplayState.Autoplay:
					// If is player round
					elapsedGameTime = gameTime.TotalGameTime.TotalMilliseconds - startRoundTime - pauseOffset;

					// Update game degree
					this.gameDegree.Update(gameTime, elapsedGameTime);

					// Update
					this.player.UpdateAutoplay(gameTime, elapsedGameTime);

					break;

				case eGameplayState.Intro:

					// Intro update
					this.intro.Update(gameTime);

					// Update decoration
					this.gameDegree.UpdateDecoration(gameTime);

					break;

				case eGameplayState.Result:
					elapsedGameTime = gameTime.TotalGameTime.TotalMilliseconds - startRoundTime - pauseOffset;

					// If the failed note is not visible, update intro
					if (this.player.FailNoteNotVisible())
					{
						this.intro.Update(gameTime);
					}

					// Upadte decoration
					this.player.UpdateDecoration(gameTime);

					// Update game degree
					this.gameDegree.Update(gameTime, elapsedGameTime);

					break;
			}

			drums.UpdateJustPostProcess(gameTime);

			// Random fire roar
			if (MoreMathHelper.GetRandomTrue(50))
			{
				IAudioManagerService audioManagerService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				audioManagerService.PlayFX(eFXSound.FireRoar);
			}

			// The same value is returned in every state.
			return eInstruments.Cymbal1;
		}

		/// <summary>
		/// Draw
		/// </summary>
		public override void Draw()
		{
			// Common draw
			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

			switch (state)
			{
				case eGameplayState.Wait:
					// Draw the metronome and intro decoration
					this.gameDegree.Draw(this.player.GetCurrentBeat());
					this.player.DrawIntro(spriteBatch, spriteSheet);

					// Draw pop up challenge
					this.intro.DrawPopupChallengeOut(spriteBatch, spriteSheet);
					break;

				case eGameplayState.UserTurn:
				case eGameplayState.Autoplay:

					// Draw
					this.gameDegree.Draw(this.player.GetCurrentBeat());
					this.player.Draw(spriteBatch, spriteSheet);

					break;

				case eGameplayState.Intro:

					// Draw the intro
					this.gameDegree.DrawBackground(this.intro.GetWheelRotation());
					this.intro.Draw(spriteBatch, spriteSheet);
					break;

				case eGameplayState.Result:

					// Draw
					this.gameDegree.Draw(this.player.GetCurrentBeat());
					this.player.DrawIntro(spriteBatch, spriteSheet);

					// The result popup and its buttons appear only after the failed note has left
					// the screen, matching the update gate in Update.
					if (this.player.FailNoteNotVisible())
					{
						this.intro.Draw(spriteBatch, spriteSheet);
						this.buttonHelper.DrawABButton(spriteBatch, spriteSheet);
					}

					break;
			}

			// Common draw
			spriteBatch.End();
		}

		/// <summary>
		/// Set the state of the manager
		/// </summary>
		/// <param name="gameTime">Elapsed game time</param>
		/// <param name="stateIn">State of the manager</param>
		public void SetState(GameTime gameTime, eGameplayState stateIn)
		{
			IProfileService profile = (IProfileService)game.Services.GetService(typeof(IProfileService));
			IMenuManagerService menuMangerService = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));

			// Autoplay degree
			if (game.autoPlay)
			{
				if (stateIn == eGameplayState.UserTurn)
				{
					stateIn = eGameplayState.Autoplay;
				}
			}

			state = stateIn;

			switch (stateIn)
			{
				case eGameplayState.Wait:
					// Entering Wait resets the clock, the pause bookkeeping, the events of the
					// chosen degree and the player, so that a retry starts clean.
					this.startRoundTime = gameTime.TotalGameTime.TotalMilliseconds;
					this.pauseOffset =
					this.pauseTime = 0;

					// Reset all degree events
					this.degreeList[selectedDegree].Reset();
					this.gameDegree.Reset();

					// Reset player
					this.player.Init();
					break;
				case eGameplayState.UserTurn:
				case eGameplayState.Autoplay:

					this.startRoundTime = gameTime.TotalGameTime.TotalMilliseconds;
					this.pauseOffset =
					this.pauseTime = 0;

					// Pausing is allowed only during the turn. Result and RestartDegree turn it
					// off again.
					menuMangerService.SetPauseAble(true);

					// Wait must have run first, because selectedDegree has to be set by
					// SetDegreeInfo before it is used here.
					gameDegree.StartGame(degreeList[selectedDegree], profile.GetDrumKit());
					break;
				case eGameplayState.Result:
					menuMangerService.SetPauseAble(false);
					intro.SetResult(player.DegreeCompleted());
					break;
				case eGameplayState.AutoplayRehearsal:
				case eGameplayState.NPCTurn:
					break;
			}
		}

		/// <summary>
		/// Restart the degree
		/// </summary>
		public void RestartDegree()
		{
			IProfileService profile = (IProfileService)game.Services.GetService(typeof(IProfileService));
			IMenuManagerService menuMangerService = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
			menuMangerService.SetPauseAble(false);

			// Set state
			this.state = eGameplayState.Intro;

			// Reset intro and degree objects
			this.intro.Reset();
			this.gameDegree.Reset();

			// Start player
			this.player.Start(degreeList[selectedDegree], (int)profile.GetDrumKit(), GetNumLivesFromDifficulty());

			// Game fx
			IAudioManagerService audioManagerService = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			// The previous effects loop is stopped before the new loops start, so loops from an
			// earlier attempt do not pile up.
			audioManagerService.StopFXLoop();
			audioManagerService.PlayFX(eFXSound.MetronomeCStart);
			audioManagerService.PlayFX(eFXSound.MetronomeChallenge);
			audioManagerService.PlayFX(eFXSound.FireLoop);
			audioManagerService.PlayFX(eFXSound.TicketIn);
		}

		/// <summary>
		/// Gets the current selected degree
		/// </summary>
		/// <returns>Selected degree</returns>
		public Degree GetSelectedDegree()
		{
			return degreeList[this.selectedDegree];
		}

		public int GetSelectedDegreeID()
		{
			return selectedDegree;
		}

		/// <summary>
		/// Gets the selected beat name
		/// </summary>
		/// <param name="id">ID of the beat</param>
		/// <returns>Name of the beat</returns>
		public string GetCurrentBeatName(int id)
		{
			return this.degreeList[this.selectedDegree].GetBeat(id).GetName;
		}

		/// <summary>
		/// Set challenge id and initialise classes
		/// </summary>
		/// <param name="id">ID of the challenge</param>
		public void SetDegreeInfo(int id)
		{
			this.selectedDegree = id;

			// Text
			string name = Strings.S_Challenge + " " + (id + 1) + ": " + degreeList[id].GetName;
			// Ids 0 to 2 are Easy, 3 to 5 are Medium and 6 and above are Pro. These are the same
			// bands as GetNumLivesFromDifficulty.
			string difficulty = (id < 3) ? Strings.Common_Easy : (id > 5) ? Strings.Common_Pro : Strings.Common_Medium;

			// Init game degree
			this.gameDegree.Initialise(name, degreeList[selectedDegree].GetBeat(0).GetDelay);

			// Set pop up info challenge name and difficulty
			this.intro.SetInfo(name, difficulty);
		}

		/// <summary>
		/// Show the move state
		/// </summary>
		/// <param name="moveIndex">Index of the move</param>
		/// <param name="fail">State pass/fail</param>
		public void SetMoveState(int moveIndex, bool fail)
		{
			this.gameDegree.SetMoveState(moveIndex, fail);
		}

		/// <summary>
		/// Get num lives depending on the difficulty
		/// </summary>
		/// <returns>Lives number</returns>
		private int GetNumLivesFromDifficulty()
		{
			// Lives by index: 0 to 2 give 3 lives, 3 to 5 give 2 lives, and any other index gives
			// 1 life.
			switch (selectedDegree)
			{
				case 0:
				case 1:
				case 2:
					return 3;
				case 3:
				case 4:
				case 5:
					return 2;
				default:
					return 1;
			}
		}

		/// <summary>
		/// Load degree list and degree events
		/// </summary>
		/// <param name="beatList">Beat list</param>
		private void LoadDegrees(List<Beat> beatList)
		{
			Degree degree;

			// Init Degree 1
			degree = game.Content.Load<Degree>("Content\\School\\Degree\\Degree1");
			degree.LoadContent(beatList);
			this.degreeList.Add(degree);

			// Init Degree 2
			degree = game.Content.Load<Degree>("Content\\School\\Degree\\Degree2");
			degree.LoadContent(beatList);
			this.degreeList.Add(degree);

			// Init Degree 3
			degree = game.Content.Load<Degree>("Content\\School\\Degree\\Degree3");
			degree.LoadContent(beatList);
			this.degreeList.Add(degree);

			// Init Degree 4
			degree = game.Content.Load<Degree>("Content\\School\\Degree\\Degree4");
			degree.LoadContent(beatList);
			this.degreeList.Add(degree);

			// Init Degree 5
			degree = game.Content.Load<Degree>("Content\\School\\Degree\\Degree5");
			degree.LoadContent(beatList);
			this.degreeList.Add(degree);

			// Init Degree 6
			degree = game.Content.Load<Degree>("Content\\School\\Degree\\Degree6");
			degree.LoadContent(beatList);
			this.degreeList.Add(degree);

			// Init Degree 7
			degree = game.Content.Load<Degree>("Content\\School\\Degree\\Degree7");
			degree.LoadContent(beatList);
			this.degreeList.Add(degree);

			// Init Degree 8
			degree = game.Content.Load<Degree>("Content\\School\\Degree\\Degree8");
			degree.LoadContent(beatList);
			this.degreeList.Add(degree);

			// Init Degree 9
			degree = game.Content.Load<Degree>("Content\\School\\Degree\\Degree9");
			degree.LoadContent(beatList);
			this.degreeList.Add(degree);
		}
	}
}
