/*
 * Runs the challenge-level popup: two panels that slide sideways, three PopUpDegreeLevel pages
 * (one per eDegreeState), and animated stage decoration. Update first moves the panels outward
 * with a FloatDamper until popUpPos1.X reaches DEGREE_FINALX_POS, then forwards updates to the
 * page chosen by state. UpdatePopUpBack slides the panels back to their rest positions.
 * ProcessInput passes input to the current page. When that page reports success, both this popup
 * and MenuSchool are reset, and control goes to the main menu in trial mode or to the degree start
 * menu otherwise. Pressing B returns to MenuSchool.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace ABand
{
	/// <summary>
	/// Class that represent the PopUp for the challenge mode choosing level
	/// </summary>
    public class PopUpDegree : Menu
	{
		/// <summary>
		/// The numeric order matters: UpdateDecoration compares state with less-than and
		/// greater-than to decide which arrows move.
		/// </summary>
		public enum eDegreeState
		{
			beginner = 0,
			intermediate = 1,
			advanced = 2
		}

		/// <summary>
		/// X position that the front panel slides out to.
		/// </summary>
		private const float DEGREE_FINALX_POS = 1400f;
		/// <summary>
		/// Horizontal swing of each arrow, in pixels.
		/// </summary>
		private const float ARROW_LIMIT = 20f;
		/// <summary>
		/// Period of the arrow swing in milliseconds.
		/// </summary>
		private const float ARROW_SPEED = 600f;
		/// <summary>
		/// Vertical bob of the balloon above and below its base Y, in pixels.
		/// </summary>
		private const float BALLOON_LIMIT = 15f;
		/// <summary>
		/// Balloon drift in pixels per second; going from 960 to BALLOON_MAX (270 px) takes 54
		/// seconds.
		/// </summary>
		private const float BALLOON_SPEED = 5f;
		/// <summary>
		/// Right edge where the balloon turns back.
		/// </summary>
		private const float BALLOON_MAX = 1230f;
		/// <summary>
		/// Left edge where the balloon turns back.
		/// </summary>
		private const float BALLOON_MIN = 690f;
		
		/// <summary>
		/// Time last passed to UpdatePopUpBack; DrawDecoration uses it for the drummer animation.
		/// It is an empty GameTime until then.
		/// </summary>
		private GameTime gameTime = new GameTime();
		private MenuSchool menuSchool;

		/// <summary>
		/// The three level pages; only the one matching state is updated, drawn and given input.
		/// </summary>
		private PopUpDegreeLevel beginner;
		private PopUpDegreeLevel intermediate;
		private PopUpDegreeLevel advanced;
		/// <summary>
		/// Defaults to beginner (0), the same value Reset restores.
		/// </summary>
		private eDegreeState state;
		/// <summary>
		/// Front panel position. Its X is driven by the damper, and a value equal to
		/// MS_POPUP_CHALLENGE_0 means the popup is at rest.
		/// </summary>
		private Vector2 popUpPos0 = Common.MS_POPUP_CHALLENGE_0;
		/// <summary>
		/// Back panel position, moved by the same X delta as popUpPos0 so the two keep their
		/// offset.
		/// </summary>
		private Vector2 popUpPos1 = Common.MS_POPUP_CHALLENGE_1;		
		/// <summary>
		/// Smooths popUpPos0.X toward a target that moves at 1500 px/s in either direction.
		/// </summary>
		private FloatDamper damper;
		/// <summary>
		/// Three challenge names for each level, filled by FillNameList and given to the level
		/// pages.
		/// </summary>
		private string[] degreeEasy = new string[3];
		private string[] degreeMedium = new string[3];
		private string[] degreeHard = new string[3];

        #region Decoration
        /// <summary>
        /// Shared angle for both wheels; it grows by one radian per second of elapsed time.
        /// </summary>
        private float wheelRotation = 0f;       // Rotation of the wheels in the box        
        /// <summary>
        /// Three spotlights that switch on at random and swing over the stage.
        /// </summary>
        private SingleFocus[] smallSpotLights;
        //Drummer        
        private AnimHelper drummer;
        // Balloon position
        private Vector2 balloonPos = Common.MS_C_BALLOON;
        // Balloon movement direction
        private int balloonDirec = 1;
        // Arrow
        private Vector2 arrowLeft = Common.MS_C_ARROW_LEFT;
        /// <summary>
        /// Both arrows start at their rest positions; UpdateDecoration only changes their X.
        /// </summary>
        private Vector2 arrowRight = Common.MS_C_ARROW_RIGHT;
        #endregion

        #region Letter DRUMS
        /// <summary>
        /// Neon letters, animated only while the popup is at rest.
        /// </summary>
        private BlinkObj letterD;
        private BlinkObj letterM;
        private TempColorObj letterR;
        private BlinkObj letterU;
        #endregion

        #region Initialize
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="game"></param>
        /// <param name="menu"></param>
        public PopUpDegree(Game1 game, MenuSchool menu) : base(game, 56)
		{
			// The MenuSchool that the back action returns to and that is reset on success.
			this.menuSchool = menu;
			// The name arrays are filled before they are handed to the level pages.
			FillNameList();
			this.beginner = new PopUpDegreeLevel(game, this, this.degreeEasy, 0);
			this.intermediate = new PopUpDegreeLevel(game, this, this.degreeMedium, 1);
			this.advanced = new PopUpDegreeLevel(game, this, this.degreeHard, 2);
			// The damper starts at the front panel's rest X, so the first slide-out begins from
			// there.
			this.damper = new FloatDamper(Common.MS_POPUP_CHALLENGE_0.X, 0.15f);
            // All three spotlights share one position and origin; the random speeds and durations
            // drawn in Initialise make them move differently.
            this.smallSpotLights = new SingleFocus[3];
            this.smallSpotLights[0] = new SingleFocus();
            this.smallSpotLights[0].Initialise(Common.MS_C_SPOTLIGHT, Common.MM_SPOTLIGHT_B_ORI, 1f, 0.3f);
            this.smallSpotLights[1] = new SingleFocus();
            this.smallSpotLights[1].Initialise(Common.MS_C_SPOTLIGHT, Common.MM_SPOTLIGHT_B_ORI, 1f, 0.3f);
            this.smallSpotLights[2] = new SingleFocus();
            this.smallSpotLights[2].Initialise(Common.MS_C_SPOTLIGHT, Common.MM_SPOTLIGHT_B_ORI, 1f, 0.3f);
            this.drummer = new AnimHelper(54, 2);
            this.letterD = new BlinkObj(Common.MS_LETTER_D, 300, 10, Color.Gold);
            this.letterM = new BlinkObj(Common.MS_LETTER_M, 300, 11, Color.Gold);
            this.letterR = new TempColorObj(800, 800, Common.MS_LETTER_R, 12, 70f);
            this.letterU = new BlinkObj(Common.MS_LETTER_U, 300, 13, Color.Gold);
            // Overrides the balloon's starting X to 960, which lies between BALLOON_MIN and
            // BALLOON_MAX.
            this.balloonPos.X = 960;
        }

		/// <summary>
		/// LoadContent
		/// </summary>
		/// <param name="spriteBatchIn"></param>
		/// <param name="spriteSheetIn"></param>
		public override void LoadContent(SpriteBatch spriteBatchIn, SpriteSheet.SpriteSheetObj spriteSheetIn)
		{
			// The base call runs first. The level pages then get this menu's own spriteBatch and
			// spriteSheet fields rather than the parameters.
			base.LoadContent(spriteBatchIn, spriteSheetIn);
			this.beginner.LoadContent(this.spriteBatch, this.spriteSheet);
			this.intermediate.LoadContent(this.spriteBatch, this.spriteSheet);
			this.advanced.LoadContent(this.spriteBatch, this.spriteSheet);
		}
		
		/// <summary>
		/// Call this when coming from the menu
		/// </summary>
        /// <param name="gameTimeIn">Current gameTime</param>
        public void InitDecoration(GameTime gameTimeIn)
        {
            // Places the drummer animation and restarts the R letter's fade from transparent to
            // gold at the given time.
            this.drummer.InitPosition(Common.MS_NEON_DRUMMER, 2);
            this.letterR.Initialise(Color.Transparent, Color.Gold, gameTimeIn);
		}
        #endregion

        #region Game State Update
        /// <summary>
		/// Update
		/// </summary>
		/// <param name="gameTimeIn"></param>
		public override void Update(GameTime gameTimeIn)
		{
			// When the window is starting, the damper is snapped back to the rest X, so a slide
			// always begins from the rest position.
			if(this.windowState == eWindowState.Starting)
			{
				game.CheckIsTrialMode();
				this.damper.CurrentValue = this.damper.targetValue = Common.MS_POPUP_CHALLENGE_0.X;
			}

			#region Moving the PopULP
			// Slide-out phase. It runs every frame until the back panel's X reaches
			// DEGREE_FINALX_POS; the level pages get no updates until then.
			if (this.popUpPos1.X < DEGREE_FINALX_POS)
			{
				// The front panel is still exactly at rest only on the first frame of a slide, so
				// the slide sound plays once.
				if (this.popUpPos0.X == Common.MS_POPUP_CHALLENGE_0.X)
				{
					IAudioManagerService aux = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					aux.PlayPopUpMove();
				}

				float elapsedTime = (float)gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000f;
				float lastXPos = this.popUpPos0.X;
				// The target moves 1500 px per second, capped at 1400. At 1/60 s per frame it
				// advances 25 px a frame.
				this.damper.targetValue = MoreMathHelper.ClampMax(this.damper.targetValue + 1500 * elapsedTime, DEGREE_FINALX_POS);
				this.damper.Update(elapsedTime);
				// Snaps to 1400 once within 0.2 px, because the damper may only approach the
				// target and never equal it.
				this.popUpPos0.X = this.damper.CurrentValue > DEGREE_FINALX_POS - 0.2f ? DEGREE_FINALX_POS : this.damper.CurrentValue;
				// The back panel moves by the same delta as the front one.
				this.popUpPos1.X += this.popUpPos0.X - lastXPos;
			}
			#endregion

			#region Update Current Level
			else
			{
				// Reached only after the slide-out is finished.
				switch (this.state)
				{
					case eDegreeState.beginner:
						this.beginner.Update(gameTimeIn);
						break;
					case eDegreeState.intermediate:
						this.intermediate.Update(gameTimeIn);
						break;
					case eDegreeState.advanced:
						this.advanced.Update(gameTimeIn);
						break;
				}
			}

			#endregion

			// Decoration keeps animating in both phases, before the base update runs.
			UpdateDecoration(gameTimeIn);
			base.Update(gameTimeIn);  
		}
        
		/// <summary>
		/// void UpdatePopUpBack
		/// </summary>
		/// <param name="gameTimeIn">Current gameTime</param>
		public void UpdatePopUpBack(GameTime gameTimeIn)
		{
            // Caches the time for DrawDecoration's drummer animation.
            this.gameTime = gameTimeIn;

			// Slides back only while the front panel is still to the right of its rest X.
			if (this.popUpPos0.X > Common.MS_POPUP_CHALLENGE_0.X)
			{
				float elapsedTime = (float)gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000f;
				float lastXPos = this.popUpPos0.X;
				// This mirrors the slide-out: the target moves left at 1500 px/s and is clamped at
				// the rest X.
				this.damper.targetValue = MoreMathHelper.ClampMin(this.damper.targetValue - 1500 * elapsedTime, Common.MS_POPUP_CHALLENGE_0.X);
				this.damper.Update(elapsedTime);
				// Snaps to the rest X within 0.2 px, so the equality checks used for drawing and
				// IsInFinalPos become true.
				this.popUpPos0.X = this.damper.CurrentValue < Common.MS_POPUP_CHALLENGE_0.X + 0.2f ? Common.MS_POPUP_CHALLENGE_0.X : this.damper.CurrentValue;
				this.popUpPos1.X -= lastXPos - this.popUpPos0.X;
			}		

			UpdateDecoration(gameTimeIn);
		}		
		#endregion

        #region Draw
        /// <summary>
		/// Draw the Main Part of the Menu
		/// </summary>
		public override void Draw()
		{			
            // Page content, arrows, balloon and wheels are drawn only while the back panel is away
            // from its rest X.
            if (this.popUpPos1.X != Common.MS_POPUP_CHALLENGE_1.X)
            {
                switch (this.state)
                {
                        
                    // The right arrow shows when there is a higher level to move to, and the left
                    // arrow when there is a lower one. The left arrow is the same sprite flipped
                    // horizontally.
                    case eDegreeState.beginner:
                        this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.arrowRight, this.spriteSheet.GetSpritePosition(14), Color.White);
                        this.beginner.Draw();                        
                        break;
                    case eDegreeState.intermediate:
                        this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.arrowRight, this.spriteSheet.GetSpritePosition(14), Color.White);
                        this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.arrowLeft, this.spriteSheet.GetSpritePosition(14), Color.White, 0.0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0f);
                        this.intermediate.Draw();
                        break;
                    case eDegreeState.advanced:
                        this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.arrowLeft, this.spriteSheet.GetSpritePosition(14), Color.White, 0.0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0f);
                        this.advanced.Draw();
                        break;
                }
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.balloonPos, this.spriteSheet.GetSpritePosition(8), Color.White);
                // The big and small wheels use opposite signs of the same angle, so they turn in
                // opposite directions.
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MS_C_WHEEL_B, this.spriteSheet.GetSpritePosition(44), Color.White, this.wheelRotation, Common.MS_C_WHEEL_B_ORIGEN, 1f, SpriteEffects.None, 0f);
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MS_C_WHEEL_S, this.spriteSheet.GetSpritePosition(45), Color.White, -this.wheelRotation, Common.MS_C_WHEEL_S_ORIGEN, 1f, SpriteEffects.None, 0f);
            }            
		}

		/// <summary>
		/// Draw the PopUp
		/// </summary>
		public void DrawPopUp(bool isSelected)
		{
			// The selected popup is drawn in full colour with extras; an unselected one draws only
			// its two panels tinted with M_COLOR_BLACK_POPUP.
			if(isSelected)
			{
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.popUpPos1, this.spriteSheet.GetSpritePosition(3), Color.White);
                #region Small Spot Lights
                //LIGHTS DOWN IF POPUP IS IN		
                if (this.popUpPos0 == Common.MS_POPUP_CHALLENGE_0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // Each spotlight draws only while it is active.
                        this.smallSpotLights[i].Draw(this.spriteBatch, this.spriteSheet, 53);
                    }
                }
                #endregion
                // The front panel is drawn after the spotlights, so it covers them.
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.popUpPos0, this.spriteSheet.GetSpritePosition(2), Color.White);
                
				// Drummer and letters appear only when the popup is at rest.
				if(this.popUpPos0 == Common.MS_POPUP_CHALLENGE_0)
                {				
					DrawDecoration();
				}
			}		
			else
			{				
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.popUpPos1, this.spriteSheet.GetSpritePosition(3), Common.M_COLOR_BLACK_POPUP);
                this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.popUpPos0, this.spriteSheet.GetSpritePosition(2), Common.M_COLOR_BLACK_POPUP);				
			}
		}
        #endregion

        #region Input Management
        /// <summary>
		/// GetPreviousMenu
		/// </summary>
		/// <returns></returns>
		public override Menu GetPreviousMenu()
		{
			// Going back restarts the rain and challenge ambience sounds, and makes MenuSchool's
			// degree button active again with a fade-in.
			IAudioManagerService aux = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
			aux.PlayFX(eFXSound.Rain);
			aux.PlayFX(eFXSound.AmbianceMChallenge);
			this.menuSchool.SetDegreeActive();
			this.menuSchool.ChangeDegreeButtonState(eButtonState.FadeIn);

			return this.menuSchool;
		}

		/// <summary>
		/// Set the level you want to be active in the support sceeen
		/// </summary>
		/// <param name="stateIn">corresponds to the level, 0 beginner, 1 medium and 2 hard</param>
		public void SetDegreeState(eDegreeState stateIn)
		{
			// Also forces the window to Active, which skips the Starting branch in Update.
			this.state = stateIn;
			this.windowState = eWindowState.Active;
		}

		/// <summary>
		/// Process the input of the player for the current level
		/// </summary>
		/// <param name="inputManager"></param>
		/// <returns></returns>
		public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTimeIn)
		{
			// The current level page sets success through the ref parameter.
			bool success = false;
			switch (this.state)
			{
				case eDegreeState.beginner:
					this.beginner.ProcessInput(inputManager, ref success);
					break;
				case eDegreeState.intermediate:
					this.intermediate.ProcessInput(inputManager, ref success);
					break;
				case eDegreeState.advanced:
					this.advanced.ProcessInput(inputManager, ref success);
					break;
			}

			if(success)
			{
                // Before leaving, both this popup and MenuSchool go back to their starting values,
                // and the window is marked Ending.
                IMenuManagerService aux12 = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
				this.Reset();
				this.menuSchool.Reset();
				this.windowState = eWindowState.Ending;

				// In trial mode the marketplace opens only if the player can buy and the Guide
				// isn't already showing. Any exception from it is ignored, and the main menu is
				// returned in every trial case.
				if (game.GetIsTrialMode())
				{					
					if (game.CanPlayerBuyGame())
					{
						if (!Guide.IsVisible)
						{
							try
							{
								Guide.ShowMarketplace(inputManager.GetPlayerIndex());
							}
							catch (Exception)
							{								
							}
						}						
					}

					return aux12.GetMenu(eTypeMenu.MenuMain);
				}
				else
				{
					// Full version: the degree starts and the game state changes before the start
					// menu is returned.
					this.game.StartDegree(gameTimeIn, false);
					this.game.gameState = eGameState.Degree;

					return aux12.GetMenu(eTypeMenu.StartDegree);
				}								
			}

			// Reached only when no level reported success; B can still take the player back.
			return CheckPreviousMenu(inputManager);
		}

		/// <summary>
		/// Check if the player wants to go back to previous menu or not
		/// </summary>
		/// <param name="inputManager">data of input from the player</param>
		/// <returns>returns the choosing menu, this same if player doesnt want to go back and the previous if it is what player wants</returns>
		protected override Menu CheckPreviousMenu(IInputManagerInterface inputManager)
		{
			// B plays the back and slide sounds, then runs GetPreviousMenu with its own sound and
			// button side effects.
			if (inputManager.WasPressed(eInput.B))
			{
				IAudioManagerService aux2 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
				aux2.PlayMenuBack();
				aux2.PlayPopUpMove();

				return GetPreviousMenu();
			}

            return this;
		}	
		#endregion

		/// <summary>
		/// Reset the PopUp
		/// </summary>
		public override void Reset()
		{
			// Puts everything back to rest: beginner level, both panels at their rest positions,
			// damper snapped, and each level page reset.
			this.state = eDegreeState.beginner;
			this.popUpPos0 = Common.MS_POPUP_CHALLENGE_0;
			this.popUpPos1 = Common.MS_POPUP_CHALLENGE_1;
			this.damper.CurrentValue = this.damper.targetValue = Common.MS_POPUP_CHALLENGE_0.X;
			this.beginner.Reset();
			this.intermediate.Reset();
			this.advanced.Reset();
		}

		/// <summary>
		/// if it is in final pos or not
		/// </summary>
		/// <returns>true if it is</returns>
		public bool IsInFinalPos()
		{
			// True when the front panel's X equals its rest X, that is, once it is fully slid back
			// in.
			return (this.popUpPos0.X == Common.MS_POPUP_CHALLENGE_0.X);
		}

		#region DECORATION METHODS
		/// <summary>
		/// Update the decoration animation
		/// </summary>
		/// <param name="gameTimeIn"></param>
		private void UpdateDecoration(GameTime gameTimeIn)
		{
			float elapsedTime = (float)gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000f;
			// Phase in milliseconds within one arrow period. For example, at a total of 1300 ms,
			// 1300 % 600 gives 100.
			float posShake = (float)gameTimeIn.TotalGameTime.TotalMilliseconds % ARROW_SPEED;

			//ARROWS			
			if(this.state < eDegreeState.advanced)
			{
				// The right arrow swings between its rest X and 20 px to the right, except on the
				// advanced level.
				this.arrowRight.X = (float)MoreMathHelper.SinTransition(posShake, ARROW_SPEED, Common.MS_C_ARROW_RIGHT.X, Common.MS_C_ARROW_RIGHT.X + ARROW_LIMIT);
			}
			if (this.state > eDegreeState.beginner)
			{
				// The left arrow uses the negated phase and swings between 20 px left of rest and
				// rest, except on the beginner level.
				this.arrowLeft.X = (float)MoreMathHelper.SinTransition(-posShake, ARROW_SPEED, Common.MS_C_ARROW_LEFT.X - ARROW_LIMIT, Common.MS_C_ARROW_LEFT.X);
			}
			//STAGE
			for (int i = 0; i < 3; i++)
			{
				// Spotlights update in every state, even when they are not drawn.
				this.smallSpotLights[i].Update(gameTimeIn);
			}

			//PANEL LIGHTS
			if (this.popUpPos0 == Common.MS_POPUP_CHALLENGE_0)
			{
				//Neon flash
				if (MoreMathHelper.GetRandomTrue(30))
				{
					// Random chance each frame, at rest only, to play the electricity sound.
					IAudioManagerService aux2 = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
					aux2.PlayFX(eFXSound.Electricity);
				}

				// Letters animate only while the popup is at rest, which matches when they are
				// drawn.
				this.letterD.Update(gameTimeIn);
				this.letterM.Update(gameTimeIn);
				this.letterR.Update(gameTimeIn);
				this.letterU.Update(gameTimeIn);
			}

			//WHEELS
			this.wheelRotation += elapsedTime;

			//BALLON
			this.balloonDirec = this.balloonPos.X <= BALLOON_MIN ? 1 : this.balloonPos.X >= BALLOON_MAX ? -1 : this.balloonDirec;
			// The clamp keeps the balloon within its bounds even when a large time step
			// overshoots.
			this.balloonPos.X = MathHelper.Clamp(this.balloonPos.X + elapsedTime * BALLOON_SPEED * this.balloonDirec, BALLOON_MIN, BALLOON_MAX);
			// Vertical bob with a 5000 ms period, ranging 15 px above and below the balloon's base
			// Y.
			this.balloonPos.Y = (float)MoreMathHelper.SinTransition((float)gameTimeIn.TotalGameTime.TotalMilliseconds % 5000, 5000, Common.MS_C_BALLOON.Y - BALLOON_LIMIT, Common.MS_C_BALLOON.Y + BALLOON_LIMIT);
		}		

		/// <summary>
		/// Draw the decoration of the Menu
		/// </summary>
		private void DrawDecoration()
		{
			// Uses the time cached in UpdatePopUpBack, not the current frame's time.
			this.drummer.DrawLoopAnim(this.spriteBatch, this.spriteSheet, this.gameTime);
            this.letterD.Draw(this.spriteBatch, this.spriteSheet);
            this.letterM.Draw(this.spriteBatch, this.spriteSheet);
            this.letterR.Draw(this.spriteBatch, this.spriteSheet);
            this.letterU.Draw(this.spriteBatch, this.spriteSheet);
        }
		
		/// <summary>
		/// Fill the list of strings
		/// </summary>
		private void FillNameList()
		{
            // Three names per level, in the order the level pages list them.
            this.degreeEasy[0] = "Five four";
            this.degreeEasy[1] = "16th Challenge";
            this.degreeEasy[2] = "Let's rock!";

            this.degreeMedium[0] = "Break it";
            this.degreeMedium[1] = "Oi oi!";
            this.degreeMedium[2] = "Panic";

            this.degreeHard[0] = "Full ritmo";
            this.degreeHard[1] = "7/8 master";
            this.degreeHard[2] = "Metal God";
		}
		#endregion		
	}
}
