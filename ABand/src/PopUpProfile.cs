/*
 * Runs the profile popup in the garage screen and its exit back to rest. While the popup is shown,
 * Update slides it from its rest Y up to -800 and moves and fades the car; once it is up, it
 * pulses the selected badge and animates the others. UpdatePopUpBack runs the reverse slide after
 * GetPreviousMenu hands control back to the garage. Unlock flags are cached by InitDecoration, and
 * ProcessInput moves a badge cursor over them. Draw shows the badges and the gamer picture only
 * while the popup is away from rest.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace ABand
{
	public class PopUpProfile : Menu
	{
		/// <summary>
		/// Y the popup slides up to. It is compared with == elsewhere, so updates snap to it
		/// exactly.
		/// </summary>
		private const Single FINAL_POS = -800f;

		/// <summary>
		/// Car alpha lost per second: 255 reaches 0 in about 1.3 s.
		/// </summary>
		private const Single CAR_FADE = 200f;

		/// <summary>
		/// Length of one badge pulse in milliseconds, with the scale moving between MIN_SIZE and
		/// MAX_SIZE.
		/// </summary>
		private const Single SIZE_PERIOD = 666f;

		private const Single MIN_SIZE = 0.95f;

		private const Single MAX_SIZE = 1.05f;

		private static readonly Vector2 FINAL_CAR_POS = new Vector2(350f, 490f);

		/// <summary>
		/// Pixels per second the car target moves, left on X and down on Y.
		/// </summary>
		private static readonly Vector2 CAR_SPEED = new Vector2(500f, 50f);

		private readonly MenuGarage menuGarage;

		private readonly FloatDamper damper;

		private readonly TempColorObj neonRecords;

		private readonly TempColorObj neonGarage;

		private readonly Vector2Damper carDamper;

		/// <summary>
		/// Last frame time, kept by Update so DrawBadges can time the badge animations.
		/// </summary>
		private GameTime gameTime = new GameTime();

		private Vector2 popUpPos = Common.MG_POPUP_PROFILE;

		private readonly AnimHelper[] badgesAnim = new AnimHelper[6];

		/// <summary>
		/// Unlock flags per badge, indexed by eBadges; filled by InitDecoration.
		/// </summary>
		private readonly Boolean[] badges = new Boolean[6];

		/// <summary>
		/// Selected badge index. It stays -1 if no badge is unlocked, so no badge pulses or shows
		/// its text.
		/// </summary>
		private Int32 currentBadge = -1;

		private Single badgeSize = 1f;

		private readonly SingleFocus focus0 = new SingleFocus();

		private readonly SingleFocus focus1 = new SingleFocus();

		private Vector2 carPos = Common.MG_CAR;

		private Color carColor = Color.White;

		public PopUpProfile(Game1 game, MenuGarage menu) : base(game, 14)
		{
			this.menuGarage = menu;
			this.damper = new FloatDamper(Common.MG_POPUP_PROFILE.Y, 0.15f);
			this.carDamper = new Vector2Damper(Common.MG_CAR, 0.15f);
			this.neonRecords = new TempColorObj(200, 100f, Common.MG_BUILDING_NEON, 13, 50f);
			this.neonGarage = new TempColorObj(50, 50f, Common.MG_GARAGE_NEON_NAME, 14, 50f);
			this.focus0.Initialise(Common.MG_FOCUS_0, Common.MM_SPOTLIGHT_S_ORI, 1f, 0.3f);
			this.focus1.Initialise(Common.MG_FOCUS_1, Common.MM_SPOTLIGHT_S_ORI, 1f, 0.3f);
			for (Int32 i = 0; i < 6; i++)
			{
				// The first argument steps by 6 per badge: 48, 54, ..., 78.
				this.badgesAnim[i] = new AnimHelper(48 + i * 6, 6);
			}
			// Positions are the draw position minus the badge origin, giving the top-left corner
			// of each badge sprite.
			this.badgesAnim[0].InitPosition(Common.MG_BADGE_ARCADE - Common.MG_BADGE_ORIGEN, 8);
			this.badgesAnim[1].InitPosition(Common.MG_BADGE_LOOPS - Common.MG_BADGE_ORIGEN, 8);
			this.badgesAnim[2].InitPosition(Common.MG_BADGE_RECORD - Common.MG_BADGE_ORIGEN, 8);
			this.badgesAnim[3].InitPosition(Common.MG_BADGE_HITS - Common.MG_BADGE_ORIGEN, 8);
			this.badgesAnim[4].InitPosition(Common.MG_BADGE_LESSONS - Common.MG_BADGE_ORIGEN, 8);
			this.badgesAnim[5].InitPosition(Common.MG_BADGE_CHALLENGES - Common.MG_BADGE_ORIGEN, 8);
		}

		public void InitDecoration(GameTime time)
		{
			this.neonRecords.Initialise(Color.White, Color.Transparent, time);
			this.neonGarage.Initialise(Color.White, Color.Transparent, time);
			IProfileService profileService = (IProfileService)this.game.Services.GetService(typeof(IProfileService));
			for (Int32 i = 0; i < 6; i++)
			{
				this.badges[i] = profileService.IsBadgeUnlocked((eBadges)i);
			}
			// Selects the first unlocked badge. If none is unlocked, currentBadge keeps its
			// earlier value.
			this.GetNextUnlockedBadge(0);
		}

		public override void Update(GameTime time)
		{
			this.gameTime = time;
			if (this.windowState == Menu.eWindowState.Ending)
			{
				// While ending, both damper values are pinned to the rest Y, so the next slide
				// starts from rest.
				this.damper.CurrentValue = (this.damper.targetValue = Common.MG_POPUP_PROFILE.Y);
			}
			// Above -800 the popup is still sliding out; once it reaches -800 the else branch
			// animates the badges.
			if (this.popUpPos.Y > FINAL_POS)
			{
				// Exactly at rest means this is the first sliding frame, so the move sound plays
				// once.
				if (this.popUpPos.Y == Common.MG_POPUP_PROFILE.Y)
				{
					IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
					audioManagerService.PlayPopUpMove();
				}
				Single single = (Single)time.ElapsedGameTime.TotalMilliseconds / 1000f;
				// The target falls 1500 units per second, clamped at -800. At 60 fps that is 25
				// per frame, and the damper eases the real value behind it.
				this.damper.targetValue = MoreMathHelper.ClampMin(this.damper.targetValue - 1500f * single, FINAL_POS);
				this.damper.Update(single);
				// Within 0.2 of -800 the value snaps, so the equality tests on FINAL_POS can
				// succeed.
				this.popUpPos.Y = ((this.damper.CurrentValue >= -799.8f) ? this.damper.CurrentValue : FINAL_POS);
				this.carDamper.targetValue.X = MoreMathHelper.ClampMin(this.carDamper.targetValue.X - PopUpProfile.CAR_SPEED.X * single, PopUpProfile.FINAL_CAR_POS.X);
				this.carDamper.targetValue.Y = MoreMathHelper.ClampMax(this.carDamper.targetValue.Y + PopUpProfile.CAR_SPEED.Y * single, PopUpProfile.FINAL_CAR_POS.Y);
				this.carDamper.Update(single);
				// The car snaps to its final spot once X is within 0.2 of it. Only X is checked,
				// since the Y target is already clamped.
				this.carPos = ((this.carDamper.CurrentValue.X < PopUpProfile.FINAL_CAR_POS.X + 0.2f) ? PopUpProfile.FINAL_CAR_POS : this.carDamper.CurrentValue);
				Single alpha = MoreMathHelper.ClampMin(this.carColor.A - single * CAR_FADE, 0f);
				// The byte cast truncates. At 60 fps, 255 minus 3.33 gives 251.
				this.carColor.A = (Byte)alpha;
			}
			else
			{
				for (Int32 i = 0; i < 6; i++)
				{
					// Idle flourishes only for unlocked badges other than the selected one,
					// triggered at random.
					if (this.badges[i] && this.currentBadge != i && MoreMathHelper.GetRandomTrue(40))
					{
						this.badgesAnim[i].Activate(time);
					}
				}
				// Total time modulo 666 ms gives the phase. For example, 1000 ms becomes 334,
				// about halfway through the pulse.
				Single period = (Single)this.gameTime.TotalGameTime.TotalMilliseconds % SIZE_PERIOD;
				this.badgeSize = (Single)MoreMathHelper.SinTransition(period, SIZE_PERIOD, MIN_SIZE, MAX_SIZE);
			}
			base.Update(time);
		}

		/// <summary>
		/// Kept separate from Update so the neon signs and spotlights can be advanced on their own.
		/// </summary>
		public void UpdateDecoration(GameTime gameTime)
		{
			this.neonRecords.Update(gameTime);
			this.neonGarage.Update(gameTime);
			this.focus0.Update(gameTime);
			this.focus1.Update(gameTime);
		}

		public void UpdatePopUpBack(GameTime gameTime)
		{
			// Runs only while the popup is above rest; after it snaps to rest this does nothing.
			if (this.popUpPos.Y < Common.MG_POPUP_PROFILE.Y)
			{
				Single single = (Single)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
				this.damper.targetValue = MoreMathHelper.ClampMax(this.damper.targetValue + 1500f * single, Common.MG_POPUP_PROFILE.Y);
				this.damper.Update(single);
				this.popUpPos.Y = ((this.damper.CurrentValue <= Common.MG_POPUP_PROFILE.Y - 0.2f) ? this.damper.CurrentValue : Common.MG_POPUP_PROFILE.Y);
				// GetPreviousMenu places the car at MG_CAR_2, so this holds on the first return
				// frame and plays the arrival sound.
				if (this.carPos == Common.MG_CAR_2)
				{
					IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
					audioManagerService.PlayFX(eFXSound.Car_in);
				}
				this.carDamper.targetValue.X = MoreMathHelper.ClampMin(this.carDamper.targetValue.X - PopUpProfile.CAR_SPEED.X * single, Common.MG_CAR.X);
				this.carDamper.targetValue.Y = MoreMathHelper.ClampMax(this.carDamper.targetValue.Y + PopUpProfile.CAR_SPEED.Y * single, Common.MG_CAR.Y);
				this.carDamper.Update(single);
				this.carPos = ((this.carDamper.CurrentValue.X < Common.MG_CAR.X + 0.2f) ? Common.MG_CAR : this.carDamper.CurrentValue);
				// The engine sound plays on each call where the car has settled or the popup is at
				// rest.
				if (this.carPos == Common.MG_CAR || this.popUpPos.Y == Common.MG_POPUP_PROFILE.Y)
				{
					IAudioManagerService audioManagerService2 = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
					audioManagerService2.PlayFX(eFXSound.Engine);
				}
			}
		}

		public void Draw(Boolean isSelected)
		{
			// Badges are shown only while the popup is away from rest, that is, sliding or fully
			// out.
			if (this.popUpPos.Y != Common.MG_POPUP_PROFILE.Y)
			{
				this.DrawBadges();
			}
			this.DrawPopUp(isSelected);
		}

		public void DrawGamerPic()
		{
			if (this.popUpPos.Y != Common.MG_POPUP_PROFILE.Y)
			{
				IProfileService profileService = (IProfileService)this.game.Services.GetService(typeof(IProfileService));
				profileService.DrawGamerPic(this.spriteBatch, this.spriteSheet, 23);
			}
		}

		public override Menu GetPreviousMenu()
		{
			// Hands control back to the garage. It resets the car to MG_CAR_2, fully opaque with
			// both damper values set there, so UpdatePopUpBack starts its return from that spot.
			this.menuGarage.SetProfileActive();
			this.menuGarage.ChangeProfileButtonState(eButtonState.FadeIn);
			this.carColor.A = 255;
			this.carPos = Common.MG_CAR_2;
			this.carDamper.CurrentValue = this.carPos;
			this.carDamper.targetValue = this.carPos;
			return this.menuGarage;
		}

		public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTimeIn)
		{
			Int32 previousBadge = this.currentBadge;
			// Up/Down follow the badge layout: 1 skips to 3 going down, and 2 and 5 step back by
			// two going up. Locked badges are skipped by the search. For example, with only 0 and
			// 3 unlocked, Down from 0 lands on 3.
			if (inputManager.WasPressed(eInput.Down) && this.currentBadge < 4)
			{
				switch (this.currentBadge)
				{
				case 0:
				case 2:
				case 3:
					this.GetNextUnlockedBadge(this.currentBadge + 1);
					break;
				case 1:
					this.GetNextUnlockedBadge(this.currentBadge + 2);
					break;
				}
			}
			if (inputManager.WasPressed(eInput.Up) && this.currentBadge > 0)
			{
				switch (this.currentBadge)
				{
				case 1:
				case 3:
				case 4:
					this.GetPreviousUnlockedBadge(this.currentBadge - 1);
					break;
				case 2:
				case 5:
					this.GetPreviousUnlockedBadge(this.currentBadge - 2);
					break;
				}
			}
			// From badge 5 the search starts at 6 and finds nothing, so the selection stays.
			if (inputManager.WasPressed(eInput.Right) && this.currentBadge < 6)
			{
				this.GetNextUnlockedBadge(this.currentBadge + 1);
			}
			if (inputManager.WasPressed(eInput.Left) && this.currentBadge > 0)
			{
				this.GetPreviousUnlockedBadge(this.currentBadge - 1);
			}
			if (this.currentBadge != previousBadge)
			{
				IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
				audioManagerService.PlayMenuMove();
			}
			// Back input is read only once the popup has fully slid up to -800.
			if (this.popUpPos.Y != FINAL_POS)
			{
				return this;
			}
			return this.CheckPreviousMenu(inputManager);
		}

		/// <summary>
		/// True when the popup is at its rest Y, not at FINAL_POS.
		/// </summary>
		public Boolean IsInFinalPos()
		{
			return this.popUpPos.Y == Common.MG_POPUP_PROFILE.Y;
		}

		private void DrawPopUp(bool isSelected)
		{
			if (isSelected)
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.popUpPos, new Rectangle?(this.spriteSheet.GetSpritePosition(3)), Color.White);
				// The neon signs, spotlights and garage overlays are drawn only while the popup is
				// at rest.
				if (this.popUpPos.Y == Common.MG_POPUP_PROFILE.Y)
				{
					this.neonRecords.Draw(this.spriteBatch, this.spriteSheet);
					this.neonGarage.Draw(this.spriteBatch, this.spriteSheet);
					this.focus0.Draw(this.spriteBatch, this.spriteSheet, 40);
					this.focus1.Draw(this.spriteBatch, this.spriteSheet, 40);
					this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_GARAGE_NEON_TOP, new Rectangle?(this.spriteSheet.GetSpritePosition(15)), Color.White);
					this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_GARAGE_WINDOW, new Rectangle?(this.spriteSheet.GetSpritePosition(16)), Color.White);
				}
				// The car is built from three sprite layers, all drawn with the fading car color.
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.carPos, new Rectangle?(this.spriteSheet.GetSpritePosition(12)), this.carColor);
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.carPos, new Rectangle?(this.spriteSheet.GetSpritePosition(10)), this.carColor);
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.carPos, new Rectangle?(this.spriteSheet.GetSpritePosition(11)), this.carColor);
				return;
			}
			// Unselected, the popup and two of the car layers are drawn in the black popup color;
			// layer 11 is left out.
			this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.popUpPos, new Rectangle?(this.spriteSheet.GetSpritePosition(3)), Common.M_COLOR_BLACK_POPUP);
			this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.carPos, new Rectangle?(this.spriteSheet.GetSpritePosition(12)), Common.M_COLOR_BLACK_POPUP);
			this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, this.carPos, new Rectangle?(this.spriteSheet.GetSpritePosition(10)), Common.M_COLOR_BLACK_POPUP);
		}

		private void DrawBadges()
		{
			IProfileService profileService = (IProfileService)this.game.Services.GetService(typeof(IProfileService));
			profileService.DrawGamerTag(this.spriteBatch);
			// Builds text like "<label>3/6"; the total is fixed at 6.
			Object[] array = new Object[4];
			array[0] = Strings.MG_P_Badges;
			array[1] = profileService.GetNumUnlockedBadges();
			array[2] = "/";
			array[3] = 6;
			this.game.DrawString14(this.spriteBatch, eAlignment.Left, String.Concat(array), CommonText.MG_P_BADGES, 0f, Common.M_COLOR_LIGHTGRAY);
			if (this.badges[0])
			{
				// Each unlocked badge is drawn around its origin. Only the selected one uses the
				// pulsing scale and shows its description.
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_BADGE_ARCADE, new Rectangle?(this.spriteSheet.GetSpritePosition(17)), Color.White, 0f, Common.MG_BADGE_ORIGEN, (this.currentBadge == 0) ? this.badgeSize : 1f, SpriteEffects.None, 1f);
				if (this.currentBadge == 0)
				{
					this.game.DrawString14(this.spriteBatch, eAlignment.Centre, Strings.MG_P_Badges_Arcade, CommonText.MG_P_BADGES_INFO, -0.15f, Common.M_COLOR_ORANGE);
				}
			}
			if (this.badges[5])
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_BADGE_CHALLENGES, new Rectangle?(this.spriteSheet.GetSpritePosition(18)), Color.White, 0f, Common.MG_BADGE_ORIGEN, (this.currentBadge == 5) ? this.badgeSize : 1f, SpriteEffects.None, 1f);
				if (this.currentBadge == 5)
				{
					this.game.DrawString14(this.spriteBatch, eAlignment.Centre, Strings.MG_P_Badges_Challenges, CommonText.MG_P_BADGES_INFO, -0.15f, Common.M_COLOR_ORANGE);
				}
			}
			if (this.badges[3])
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_BADGE_HITS, new Rectangle?(this.spriteSheet.GetSpritePosition(19)), Color.White, 0f, Common.MG_BADGE_ORIGEN, (this.currentBadge == 3) ? this.badgeSize : 1f, SpriteEffects.None, 1f);
				if (this.currentBadge == 3)
				{
					this.game.DrawString14(this.spriteBatch, eAlignment.Centre, Strings.MG_P_Badges_Hits, CommonText.MG_P_BADGES_INFO, -0.15f, Common.M_COLOR_ORANGE);
				}
			}
			if (this.badges[4])
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_BADGE_LESSONS, new Rectangle?(this.spriteSheet.GetSpritePosition(22)), Color.White, 0f, Common.MG_BADGE_ORIGEN, (this.currentBadge == 4) ? this.badgeSize : 1f, SpriteEffects.None, 1f);
				if (this.currentBadge == 4)
				{
					this.game.DrawString14(this.spriteBatch, eAlignment.Centre, Strings.MG_P_Badges_Lessons, CommonText.MG_P_BADGES_INFO, -0.15f, Common.M_COLOR_ORANGE);
				}
			}
			if (this.badges[1])
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_BADGE_LOOPS, new Rectangle?(this.spriteSheet.GetSpritePosition(20)), Color.White, 0f, Common.MG_BADGE_ORIGEN, (this.currentBadge == 1) ? this.badgeSize : 1f, SpriteEffects.None, 1f);
				if (this.currentBadge == 1)
				{
					this.game.DrawString14(this.spriteBatch, eAlignment.Centre, Strings.MG_P_Badges_Loops, CommonText.MG_P_BADGES_INFO, -0.15f, Common.M_COLOR_ORANGE);
				}
			}
			if (this.badges[2])
			{
				this.spriteBatch.Draw(this.spriteSheet.GetSingleTexture, Common.MG_BADGE_RECORD, new Rectangle?(this.spriteSheet.GetSpritePosition(21)), Color.White, 0f, Common.MG_BADGE_ORIGEN, (this.currentBadge == 2) ? this.badgeSize : 1f, SpriteEffects.None, 1f);
				if (this.currentBadge == 2)
				{
					this.game.DrawString14(this.spriteBatch, eAlignment.Centre, Strings.MG_P_Badges_Record, CommonText.MG_P_BADGES_INFO, -0.15f, Common.M_COLOR_ORANGE);
				}
			}
			// The idle animations are drawn last, over the badges, skipping the selected one.
			for (Int32 i = 0; i < 6; i++)
			{
				if (this.badges[i] && this.currentBadge != i)
				{
					this.badgesAnim[i].DrawActiveSimple(this.spriteBatch, this.spriteSheet, this.gameTime);
				}
			}
		}

		private void GetNextUnlockedBadge(Int32 startBadge)
		{
			// Searches forward from startBadge. If no unlocked badge is found before index 6, the
			// selection is unchanged.
			for (Int32 i = startBadge; i < 6; i++)
			{
				if (this.badges[i])
				{
					this.currentBadge = i;
					return;
				}
			}
		}

		private void GetPreviousUnlockedBadge(Int32 startBadge)
		{
			// Searches back to index 0. If no unlocked badge is found, the selection is unchanged.
			for (Int32 i = startBadge; i >= 0; i--)
			{
				if (this.badges[i])
				{
					this.currentBadge = i;
					return;
				}
			}
		}
	}
}
