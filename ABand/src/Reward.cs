/*
 * Shows a queue of unlock popups and applies the matching unlocks to the player profile. The
 * arcade, lesson and challenge unlock methods clear the queue, grant items through GC_Profile,
 * queue one entry per granted item, set isActive and play the Hawk sound. While active, Update
 * runs the badge glow and input and returns true; A or B pops the front entry, and the popup
 * closes when the queue is empty. Draw renders only the front entry, with a plain frame for item
 * rewards or a glowing frame for badges. LoadContent must run before Draw, since it loads the
 * sprite sheet.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using SpriteSheet;

namespace ABand
{
    public class Reward
    {
        /// <summary>
        /// Order matters: values before BadgeArcade are item unlocks and the rest are badges, a
        /// split that Draw and ProcessInput test with &lt;.
        /// </summary>
        enum eReward {JamLoop, ArcadeSong, DrumHit, SaveSlot, Lesson, Challenge,
            BadgeArcade, BadgeLessons, BadgeChallenges, BadgeLoops, BadgeDrumHits, BadgeSlots };

        const float FADE_SPEED = 125f;

        /// <summary>
        /// The glow's alpha range runs between MIN_FADE and MAX_FADE, at FADE_SPEED.
        /// </summary>
        const float MIN_FADE = 120f;

        const float MAX_FADE = 255f;

        readonly Game1 game;

        /// <summary>
        /// Null until LoadContent runs.
        /// </summary>
        SpriteSheetObj spriteSheet;

        bool isActive;

        readonly BlinkObj badgeGlow;

        /// <summary>
        /// FIFO queue: index 0 is the popup on screen, and ProcessInput removes it.
        /// </summary>
        readonly List<eReward> rewardList = new List<eReward>();


        public Reward(Game1 gameIn)
        {
            game = gameIn;
            badgeGlow = new BlinkObj(Common.MSN_POPUP_UNLOCK_BADGE, FADE_SPEED, MAX_FADE, MIN_FADE, 20);
        }


        public void LoadContent()
        {
            spriteSheet = game.Content.Load<SpriteSheetObj>("Content\\Textures\\HDReady\\Menu\\Messages\\Rewards");
        }


        /// <summary>
        /// Returns true only while a popup is up; the glow and the A/B input are processed only
        /// then.
        /// </summary>
        public bool Update(GameTime gameTime)
        {
            if (!isActive)
                return false;

            badgeGlow.Update(gameTime);

            ProcessInput();

            return true;
        }


        public void Draw(SpriteBatch spriteBatch)
        {
            if (!isActive || rewardList.Count == 0)
                return;

            // Item rewards share frame sprite 7; badges draw the glow behind badge frame sprite
            // 13.
            if (rewardList[0] < eReward.BadgeArcade)
                spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    Common.MSN_POPUP_UNLOCK,
                    spriteSheet.GetSpritePosition(7),
                    Color.White);
            else
            {
                badgeGlow.Draw(spriteBatch, spriteSheet);
                spriteBatch.Draw(spriteSheet.GetSingleTexture,
                    Common.MSN_POPUP_UNLOCK_BADGE,
                    spriteSheet.GetSpritePosition(13),
                    Color.White);
            }
            
            // Each item reward draws its own logo and two centred orange lines (name, then the
            // shared "unlocked" text); each badge draws a logo at the shared badge position with
            // one left-aligned line.
            switch (rewardList[0])
            {
                case eReward.ArcadeSong:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_SONG,
                        spriteSheet.GetSpritePosition(21),
                        Color.White);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Reward_Arcade,
                        CommonText.MSN_UNLOCK_ELEMS, 0, Common.M_COLOR_ORANGE);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Common_Unlocked,
                        CommonText.MSN_UNLOCK_ELEMS_2, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.JamLoop:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_LOOP,
                        spriteSheet.GetSpritePosition(11),
                        Color.White);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Reward_Loop,
                        CommonText.MSN_UNLOCK_ELEMS, 0, Common.M_COLOR_ORANGE);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Common_Unlocked,
                        CommonText.MSN_UNLOCK_ELEMS_2, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.DrumHit:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_DRUMHIT,
                        spriteSheet.GetSpritePosition(9),
                        Color.White);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Reward_Drumhit,
                        CommonText.MSN_UNLOCK_ELEMS, 0, Common.M_COLOR_ORANGE);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Common_Unlocked,
                        CommonText.MSN_UNLOCK_ELEMS_2, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.SaveSlot:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_SAVESLOT,
                        spriteSheet.GetSpritePosition(12),
                        Color.White);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Reward_SaveSlot,
                        CommonText.MSN_UNLOCK_ELEMS, 0, Common.M_COLOR_ORANGE);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Common_Unlocked,
                        CommonText.MSN_UNLOCK_ELEMS_2, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.Challenge:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_CHALLENGE,
                        spriteSheet.GetSpritePosition(8),
                        Color.White);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Reward_Challenge,
                        CommonText.MSN_UNLOCK_ELEMS, 0, Common.M_COLOR_ORANGE);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Common_Unlocked,
                        CommonText.MSN_UNLOCK_ELEMS_2, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.Lesson:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_LESSON,
                        spriteSheet.GetSpritePosition(10),
                        Color.White);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Reward_Lesson,
                        CommonText.MSN_UNLOCK_ELEMS, 0, Common.M_COLOR_ORANGE);
                    game.DrawString16(spriteBatch, eAlignment.Centre, Strings.Common_Unlocked,
                        CommonText.MSN_UNLOCK_ELEMS_2, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.BadgeArcade:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_BADGE,
                        spriteSheet.GetSpritePosition(14),
                        Color.White);
                    game.DrawString14(spriteBatch, eAlignment.Left, Strings.Reward_BadgeArcade,
                        CommonText.MSN_UNLOCK_BADGE, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.BadgeLessons:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_BADGE,
                        spriteSheet.GetSpritePosition(19),
                        Color.White);
                    game.DrawString14(spriteBatch, eAlignment.Left, Strings.Reward_BadgeLesson,
                        CommonText.MSN_UNLOCK_BADGE, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.BadgeChallenges:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_BADGE,
                        spriteSheet.GetSpritePosition(15),
                        Color.White);
                    game.DrawString14(spriteBatch, eAlignment.Left, Strings.Reward_BadgeChallenge,
                        CommonText.MSN_UNLOCK_BADGE, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.BadgeLoops:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_BADGE,
                        spriteSheet.GetSpritePosition(17),
                        Color.White);
                    game.DrawString14(spriteBatch, eAlignment.Left, Strings.Reward_BadgeJam,
                        CommonText.MSN_UNLOCK_BADGE, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.BadgeDrumHits:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_BADGE,
                        spriteSheet.GetSpritePosition(16),
                        Color.White);
                    game.DrawString14(spriteBatch, eAlignment.Left, Strings.Reward_BadgeDrumhit,
                        CommonText.MSN_UNLOCK_BADGE, 0, Common.M_COLOR_ORANGE);
                    break;

                case eReward.BadgeSlots:

                    spriteBatch.Draw(spriteSheet.GetSingleTexture,
                        Common.MSN_LOGO_UNLOCK_BADGE,
                        spriteSheet.GetSpritePosition(18),
                        Color.White);
                    game.DrawString14(spriteBatch, eAlignment.Left, Strings.Reward_BadgeRecordStudio,
                        CommonText.MSN_UNLOCK_BADGE, 0, Common.M_COLOR_ORANGE);
                    break;
            }
        }


        /// <summary>
        /// Returns whether anything was queued, and that value also becomes isActive.
        /// </summary>
        public bool UnlockInArcade(GC_Profile profile, int songIndex, bool firstPlayed)
        {
            bool unlocked = false;

            // Clearing also drops any badge entries still pending from the Unlock*Badge methods.
            rewardList.Clear();

            // Songs 3 to 32 played for the first time unlock the next chunk of three; chunkIndex
            // is songIndex / 3 rounded down, e.g. song 7 gives (7 − 1) / 3 = 2, so UnlockSong(3),
            // and songs 30 to 32 give UnlockSong(11).
            if (songIndex > 2 && songIndex < 33 && firstPlayed != false)
            {
                int chunkIndex = (songIndex - (songIndex % 3)) / 3;
                profile.UnlockSong(chunkIndex + 1);
                rewardList.Add(eReward.ArcadeSong);
                unlocked = true;
            }
            else 
                if (songIndex > 32)
                {
                    if (firstPlayed)
                    {
                        profile.UnlockBadge(eBadges.Arcade);
                        rewardList.Add(eReward.BadgeArcade);
                        unlocked = true;
                    }
                }

            // Extra rewards on top of the branch above, so one song can queue several entries,
            // e.g. song 9 on first play queues ArcadeSong then SaveSlot.
            switch (songIndex)
            {
                case 0:
                case 1:
                case 6:
                case 7:
                case 15:
                case 16:
                case 27:
                case 28:
                case 29:

                    if (firstPlayed)
                    {
                        profile.UnlockLoop();
                        rewardList.Add(eReward.JamLoop);
                        unlocked = true;
                    }

                    break;

                // The drum-sound attempt here runs on every play, not just the first, and unlocked
                // is set even when nothing is queued.
                case 2:
                case 8:
                case 17:

                    if (firstPlayed)
                    {
                        profile.UnlockLoop();
                        rewardList.Add(eReward.JamLoop);
                    }

                    // UnlockRandomDrumSound reports whether a sound was granted; only then is an
                    // entry queued.
                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    unlocked = true;
                    break;

                case 3:
                case 4:
                case 5:
                case 12:
                case 13:
                case 14:
                case 21:
                case 22:
                case 23:
                case 30:
                case 31:
                case 32:
                    // Here the drum sound is tried only on first play, and unlocked is set only if
                    // one was granted.
                    if (firstPlayed)
                    {
                        if (profile.UnlockRandomDrumSound())
                        {
                            rewardList.Add(eReward.DrumHit);
                            unlocked = true;
                        }
                    }

                    break;

                case 9:
                case 10:
                case 18:
                case 19:
                case 24:
                case 25:
                case 33:
                case 34:

                    if (firstPlayed)
                    {
                        profile.IncreaseNumSaveSlots();
                        rewardList.Add(eReward.SaveSlot);
                        unlocked = true;
                    }

                    break;

                // Same pattern as songs 2, 8 and 17, with a save slot in place of the loop.
                case 11:
                case 20:
                case 26:
                case 35:

                    if (firstPlayed)
                    {
                        profile.IncreaseNumSaveSlots();
                        rewardList.Add(eReward.SaveSlot);
                    }

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    unlocked = true;
                    break;
            }

            isActive = unlocked;

            if (unlocked)
            {
                // The audio service is looked up per call; the Hawk sound marks the popup opening.
                IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManager.PlayFX(eFXSound.Hawk);
            }


            return unlocked;
        }


        /// <summary>
        /// Every call queues at least one entry (a lesson or the lessons badge), so the popup
        /// always opens and the Hawk sound always plays.
        /// </summary>
        public void UnlockInLesson(GC_Profile profile, int lessonIndex)
        {
            rewardList.Clear();
            
            // Lessons 0 to 25 unlock the following lesson, e.g. lesson 25 gives UnlockLesson(26);
            // index 26 and above grant the lessons badge.
            if (lessonIndex < 26)
            {
                profile.UnlockLesson(lessonIndex + 1);
                rewardList.Add(eReward.Lesson);
            }
            else
                {
                    profile.UnlockBadge(eBadges.Lessons);
                    rewardList.Add(eReward.BadgeLessons);
                }

            switch (lessonIndex)
            {
                // The drum hit is queued before the loop, so it is shown first.
                case 0:
                case 3:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.UnlockLoop();
                    rewardList.Add(eReward.JamLoop);
                    break;

                case 1:
                case 4:
                case 7:
                case 10:
                case 12:
                case 13:
                case 15:
                case 16:
                case 19:
                case 21:
                case 22:
                case 24:
                case 25:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    break;

                case 9:
                case 18:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.IncreaseNumSaveSlots();
                    rewardList.Add(eReward.SaveSlot);
                    break;

                // Every third lesson from 2 to 26 unlocks challenge (lessonIndex − 2) / 3: lesson
                // 2 gives 0, 5 gives 1, and 26 gives 8, queued after the lessons badge.
                case 2:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.UnlockChallenge(0);
                    rewardList.Add(eReward.Challenge);
                    break;

                case 5:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.UnlockChallenge(1);
                    rewardList.Add(eReward.Challenge);
                    break;

                case 8:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.UnlockChallenge(2);
                    rewardList.Add(eReward.Challenge);
                    break;

                case 11:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.UnlockChallenge(3);
                    rewardList.Add(eReward.Challenge);
                    break;

                case 14:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.UnlockChallenge(4);
                    rewardList.Add(eReward.Challenge);
                    break;

                case 17:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.UnlockChallenge(5);
                    rewardList.Add(eReward.Challenge);
                    break;

                case 20:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.UnlockChallenge(6);
                    rewardList.Add(eReward.Challenge);
                    break;

                case 23:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.UnlockChallenge(7);
                    rewardList.Add(eReward.Challenge);
                    break;

                case 26:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.UnlockChallenge(8);
                    rewardList.Add(eReward.Challenge);
                    break;
            }

            isActive = rewardList.Count > 0;

            IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioManager.PlayFX(eFXSound.Hawk);
        }


        /// <summary>
        /// There is no base reward here, so an index outside 0 to 8, or a failed drum roll for 0, 3
        /// and 6, leaves the queue empty and the popup closed.
        /// </summary>
        public void UnlockInChallenge(GC_Profile profile, int challengeIndex)
        {
            rewardList.Clear();

            switch (challengeIndex)
            {
                case 0:
                case 3:
                case 6:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    break;

                case 1:
                case 4:
                case 7:

                    if (profile.UnlockRandomDrumSound())
                        rewardList.Add(eReward.DrumHit);

                    profile.IncreaseNumSaveSlots();
                    rewardList.Add(eReward.SaveSlot);
                    break;

                case 2:
                case 5:

                    // Challenges 2 and 5 grant a loop whatever happens, with no drum roll.
                    profile.UnlockLoop();
                    rewardList.Add(eReward.JamLoop);
                    break;

                case 8:

                    // Only the last challenge grants a badge, and it is its only reward.
                    profile.UnlockBadge(eBadges.Challenges);
                    rewardList.Add(eReward.BadgeChallenges);
                    break;
            }

            isActive = rewardList.Count > 0;

            IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            // Played even when the queue is empty and no popup opens.
            audioManager.PlayFX(eFXSound.Hawk);
        }
        

        /// <summary>
        /// The badge helpers append without clearing or setting isActive, so their entries show
        /// only if called after the Unlock call that opened the popup.
        /// </summary>
        public void UnlockSaveSlotBadge(GC_Profile profile)
        {
            profile.UnlockBadge(eBadges.Record);
            rewardList.Add(eReward.BadgeSlots);
        }


        public void UnlockDrumHitsBadge(GC_Profile profile)
        {
            profile.UnlockBadge(eBadges.Hits);
            rewardList.Add(eReward.BadgeDrumHits);
        }


        public void UnlockLoopsBadge(GC_Profile profile)
        {
             profile.UnlockBadge(eBadges.Loops);
             rewardList.Add(eReward.BadgeLoops);
        }


        void ProcessInput()
        {
            IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(
                typeof(IInputManagerInterface));

            // A and B both dismiss the current entry, with the menu-enter sound.
            if (inputManager.WasPressed(eInput.A) || inputManager.WasPressed(eInput.B))
            {
                IAudioManagerService audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManager.PlayMenuEnter();

                if (rewardList.Count > 0)
                    rewardList.RemoveAt(0);

                // The popup closes as soon as the last entry has been dismissed.
                isActive = rewardList.Count > 0;

                // The Hawk sound plays again only when the next entry is an item reward; badges
                // come up without it.
                if (isActive && rewardList[0] < eReward.BadgeArcade)
                    audioManager.PlayFX(eFXSound.Hawk);
            }
        }
    }
}
