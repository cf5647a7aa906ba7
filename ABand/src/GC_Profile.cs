/*
 * Acts as the game's profile service: the constructor registers it under IProfileService, and most
 * methods forward directly to a Profile holding progress, scores, unlocks and sound choices.
 * Unlocks that can complete a set compare the profile before and after the change and call Reward
 * only on that transition. Those calls pass this service so the reward can call back into it.
 * Persistence goes through SaveProfile and LoadProfile with a storage container chosen by the
 * caller.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace ABand
{
	//SERVICE
	public class GC_Profile : GameComponent, IProfileService
	{
		Game1 game;
		Profile profile;

		Reward reward;

		public GC_Profile(Game1 gameIn)
			: base(gameIn)
		{
			// Registering here makes the service reachable through game.Services as soon as the
			// component is constructed.
			game = gameIn;
			profile = new Profile(gameIn);
			reward = new Reward(gameIn);
			game.Services.AddService(typeof(IProfileService), this);
		}

		public void LoadContent()
		{
			reward.LoadContent();
		}

		public void SaveProfile(StorageContainer container)
		{
			IInputManagerInterface inputM = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
		   
		   // To avoid changing file handling, just don't save if this is a trial upsell save file
			game.CheckIsTrialMode();
			// Saving requires a non-trial game and a signed-in gamer at the player index the input
			// manager reports; otherwise nothing is written. CheckIsTrialMode is called before the
			// flag is read.
			if ((!game.GetIsTrialMode()) && (Gamer.SignedInGamers[inputM.GetPlayerIndex()] != null))
			{
				profile.ProfileToXML(container);
			}
		}

		public void LoadProfile(StorageContainer container)
		{
			profile.XMLToProfile(container);
		}

		public void DrawGamerPic(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, int textIndex)
		{
			profile.DrawGamerPic(spriteBatch, spriteSheet, textIndex);
		}

		public void DrawGamerTag(SpriteBatch spriteBatch)
		{
			profile.DrawGamerTag(spriteBatch);
		}

		public void UnlockEasterEgg()
		{
			profile.UnlockEasterEgg();
		}

		public bool GetEasterEgg()
		{
			return profile.GetEasterEgg();
		}

		public bool UpdateReward(GameTime gameTime)
		{
			return reward.Update(gameTime);
		}

		public void DrawReward(SpriteBatch spriteBatch)
		{
			reward.Draw(spriteBatch);
		}

		public bool UnlockInArcade(int songIndex, bool firstPlayed)
		{
			// Passing this lets the reward logic call back into the unlock and badge methods of
			// this service.
			return reward.UnlockInArcade(this, songIndex, firstPlayed);
		}

		public bool UnlockInLesson(int lessonIndex)
		{
			// Only lesson state 1 triggers the reward, which is granted before the lesson is
			// marked completed. Every other state returns false and changes nothing.
			if (profile.GetLessonState(lessonIndex) == 1)
			{
				reward.UnlockInLesson(this, lessonIndex);
				SetLessonCompleted(lessonIndex);
				return true;
			}
			else
				return false;
		}

		public bool UnlockInChallenge(int degreeIndex)
		{
			// Same rule as lessons: state 1 grants the challenge reward first and then marks the
			// degree completed.
			if (profile.GetChallengeState(degreeIndex) == 1)
			{
				reward.UnlockInChallenge(this, degreeIndex);
				SetChallengeCompleted(degreeIndex);
				return true;
			}
			else
				return false; 
		}

		public bool IsSongUnlocked(int songIndex)
		{
			return profile.IsSongUnlocked(songIndex);
		}

		public bool IsSongPlayed(int songIndex)
		{
			return profile.IsSongPlayed(songIndex);
		}

		public bool IsSongPlayedAnyDiff(int songIndex)
		{
			return profile.IsSongPlayedAnyDiff(songIndex);
		}

		public void UnlockSong(int songIndex)
		{
			profile.UnlockSong(songIndex);
		}

		public int GetScore(int medalIndex)
		{
			return profile.GetScore(medalIndex);
		}

		public bool SetScore(int medalIndex, int score, int totalMoves)
		{
			return profile.SetScore(medalIndex, score, totalMoves);
		}

		public int GetMedal(int medalIndex)
		{
			return profile.GetMedal(medalIndex);
		}

		public void DebugUnlockAllSongs()
		{
			profile.DebugUnlockAllSongs();
		}

		//---- LOOPS

		public void DebugUnlockAllLoops()
		{
			profile.DebugUnlockAllLoops();
		}

		public void UnlockLoop()
		{
			// Taking a snapshot before unlocking means the loops badge is granted only by the call
			// that makes every loop unlocked, not by later calls.
			bool allWereUnlocked = profile.AllLoopsUnlocked();
			profile.UnlockLoop();
			if (allWereUnlocked != profile.AllLoopsUnlocked())
			{
				reward.UnlockLoopsBadge(this);
			}
		}

		public int GetNumUnlockedLoops()
		{
			return profile.GetNumUnlockedLoops();
		}

		//----  LESSON/CHALLENGE

		public int GetLessonState(int lessonIndex)
		{
			return profile.GetLessonState(lessonIndex);
		}

		public int GetChallengeState(int challengeIndex)
		{
			return profile.GetChallengeState(challengeIndex);
		}

		public void UnlockLesson(int lessonIndex)
		{
			profile.UnlockLesson(lessonIndex);
		}

		public void UnlockChallenge(int challengeIndex)
		{
			profile.UnlockChallenge(challengeIndex);
		}

		public void SetLessonCompleted(int lessonIndex)
		{
			profile.SetLessonCompleted(lessonIndex);
		}

		public void SetChallengeCompleted(int challengeIndex)
		{
			profile.SetChallengeCompleted(challengeIndex);
		}

		public void DebugUnlockAllLessons()
		{
			profile.DebugUnlockAllLessons();
		}

		public void DebugUnlockAllChallenges()
		{
			profile.DebugUnlockAllChallenges();
		}

		//----  SAVE SLOTS REWARD

		public int GetNumSaveSlots()
		{
			return profile.GetNumUnlockedSaveSlots();
		}

		public void IncreaseNumSaveSlots()
		{
			// The same before-and-after check as UnlockLoop, so the save-slot badge comes only
			// with the call that unlocks the last slot.
			bool allSlotsWereUnlocked = profile.AllSlotsUnlocked();
			profile.IncreaseNumSaveSlots();
			if (allSlotsWereUnlocked != profile.AllSlotsUnlocked())
			{
				reward.UnlockSaveSlotBadge(this);
			}
		}

		public void DebugUnlockAllSlots()
		{
			profile.DebugUnlockAllSlots();
		}

		//---- DRUM SOUNDS REWARD
		
		public bool IsSoundUnlocked(eInstruments intrument, int ID)
		{
			return profile.IsSoundUnlocked(intrument, ID);
		}

		//Return true if we UnlockedSomething
		public bool UnlockRandomDrumSound()
		{
			// Returning early when the set is already complete means the badge check below can
			// only pass on the call that unlocked the final drum sound.
			if (profile.AllDrumHitsUnlocked())
				return false;
		   
			bool hadToUnlockSound = profile.UnlockRandomDrumSound();
			if (profile.AllDrumHitsUnlocked())
			{
				reward.UnlockDrumHitsBadge(this);
			}
			// Reports the profile's result for the unlock attempt, independent of whether the
			// badge was granted.
			return hadToUnlockSound;
		}

		public eDrumkitType GetDrumKit()
		{
			return profile.GetDrumKit();
		}

		public void SetDrumKit(eDrumkitType drum)
		{
			// The kit is stored in the profile and also applied to the running game, so the choice
			// takes effect now and is saved with the profile.
			profile.SetDrumKit(drum);
			game.SetDrums(drum);
		}

		public int GetSoundSelectedFromInstrument(eInstruments instrument)
		{
			return profile.GetSoundSelectedFromInstrument(instrument);
		}

		public void SetSoundSelected(eInstruments instrument, int sound)
		{
			profile.SetSoundSelected(instrument, sound);
		}

		public int GetRBInstrument(eInstruments instrument)
		{
			return profile.GetRBInstrument(instrument);
		}

		public void SetRBInstrument(eInstruments instrument)
		{
			profile.SetRBInstrument(instrument);
		}

		public void DebugUnlockAllDrumSounds()
		{
			profile.DebugUnlockAllDrumSounds();
		}

		public bool IsBadgeUnlocked(eBadges badge)
		{
			return profile.IsBadgeUnlocked(badge);
		}

		public void UnlockBadge(eBadges badge)
		{
			profile.UnlockBadge(badge);
		}

		public int GetNumUnlockedBadges()
		{
			return profile.GetNumUnlockedBadges();
		}

		public void DebugUnlockAllBadges()
		{
			profile.DebugUnlockAllBadges();
		}
	}
}
