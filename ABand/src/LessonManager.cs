/*
 * Runs the drum lesson mode as a state machine over a fixed list of 27 lesson beats that are
 * loaded when content loads. Update advances the active phase (intro, a short wait, the NPC
 * demonstrating the beat, the player's or autoplay's attempt, and the result) and gives each phase
 * an elapsed round time measured from startRoundTime. Draw renders the matching objects for the
 * same phase. SetState does the entry work for a phase, resetting timers and restarting the NPC,
 * player and track display, while SetBeatInfo chooses which beat they all use. LoadContent must
 * run before any method that indexes beatList.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using SpriteSheet;
using ContentBeat;
using Microsoft.Xna.Framework.Input.Touch;


namespace ABand
{
    class LessonManager : GamePlayManager
    {
        /// <summary>
        /// Milliseconds spent in Wait before the NPC turn starts. It is compared against time since
        /// startRoundTime, and that comparison ignores pauseOffset.
        /// </summary>
        private const int WAIT_TIME = 2000;
        /// <summary>
        /// Number of Update calls, not milliseconds, that Result waits before the result overlay
        /// appears. It is reloaded whenever a user or autoplay turn starts.
        /// </summary>
        private const int RESULT_TIME = 50;

        private readonly GameLessons gameLessons;   
        private readonly LessonIntro intro;
        private readonly NPCLesson npc;
     
        private readonly UserLessons player;
        private readonly List<Beat> beatList;
        /// <summary>
        /// Index into beatList chosen by SetBeatInfo. It starts at 0, and every phase that restarts
        /// the NPC, player or track display reads it.
        /// </summary>
        private int selectedBeat;
        /// <summary>
        /// Counts down once per Update in Result and is clamped at 0. Draw reads the same value to
        /// decide when to show the overlay.
        /// </summary>
        private int resultTimer = RESULT_TIME;


        readonly ButtonHelper buttonHelper;
        /// <summary>
        /// Total game time in milliseconds when the current phase began. SetState resets it for
        /// Wait, NPCTurn, UserTurn and Autoplay but not for Result, so Result keeps measuring from
        /// the start of the turn before it.
        /// </summary>
        private double startRoundTime;

        #region Initialisation

        /// <summary>
        /// Builds the helpers only, and beatList stays empty until LoadContent calls CreateBeats.
        /// The intro, NPC and player objects each receive this manager, and the NPC and player also
        /// share the base class drums.
        /// </summary>
        public LessonManager(Game1 game, Drums drums)
            :base(game, drums)
        {
            gameLessons = new GameLessons(game);
            buttonHelper = new ButtonHelper(25);
            intro = new LessonIntro(game, this, buttonHelper);
            npc = new NPCLesson(this, this.drums);
            player = new UserLessons(game, this, this.drums);
            beatList = new List<Beat>();
        }
        #endregion

        #region Content Load

        /// <summary>
        /// The sprite batch and sheet created here are shared with gameLessons and used by every
        /// Draw. CreateBeats runs last, so beat indices are only valid after this call.
        /// </summary>
        public override void LoadContent()
        {
            spriteBatch = new SpriteBatch(game.GraphicsDevice);
            spriteSheet = game.Content.Load<SpriteSheetObj>(@"Content\Textures\HDReady\School\Lessons\Lessons");

            intro.LoadContent();
            gameLessons.LoadContent(spriteBatch, spriteSheet);
            CreateBeats();
        }      

        #endregion

        #region State Update

        /// <summary>
        /// Advances the current phase by one frame. Most phases pass gameLessons and the active
        /// performer the same elapsed time, total milliseconds minus startRoundTime minus
        /// pauseOffset, so a pause does not move the beat forward. Ambient sounds are rolled on
        /// every frame whatever the phase, and the return value is Cymbal1 in all cases.
        /// </summary>
        public override eInstruments Update(GameTime gameTime)
        {

            switch (state)
            {
                case eGameplayState.Wait:
                    // Once more than WAIT_TIME has passed since Wait began, the NPC turn starts,
                    // and that also resets startRoundTime.
                    if (gameTime.TotalGameTime.TotalMilliseconds - startRoundTime > WAIT_TIME)
                    {
                        SetState(gameTime, eGameplayState.NPCTurn);
                    }
                    // This is computed after a possible switch, so on the switching frame it is
                    // measured from the new start time and is near zero.
                    double timeW = gameTime.TotalGameTime.TotalMilliseconds - startRoundTime;
                    gameLessons.Update(gameTime, timeW);
                    break;
                case eGameplayState.UserTurn:
                    double timeU = gameTime.TotalGameTime.TotalMilliseconds - startRoundTime - pauseOffset;
                    gameLessons.Update(gameTime, timeU);
                    player.Update(gameTime, timeU);
                    break;
                case eGameplayState.Autoplay:
                    double timeA = gameTime.TotalGameTime.TotalMilliseconds - startRoundTime - pauseOffset;
                    gameLessons.Update(gameTime, timeA);
                    player.UpdateAutoPlay(gameTime, timeA);
                    break;
                case eGameplayState.NPCTurn:
                    double timeN = gameTime.TotalGameTime.TotalMilliseconds - startRoundTime - pauseOffset;
                    gameLessons.Update(gameTime, timeN);
                    npc.Update(gameTime, timeN);

                    // Pressing Back during the NPC demo skips it: a bird sound plays and the user
                    // turn begins at once, or autoplay if it is enabled, because SetState makes
                    // that substitution.
                    IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
                    if (inputManager.WasPressed(eInput.Back))
                    {
                       
                        IAudioManagerService audioControl = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                        audioControl.PlayFX(eFXSound.BirdLesson);
                        SetState(gameTime, eGameplayState.UserTurn);
                    }
                    break;
                case eGameplayState.Intro:
                    intro.Update(gameTime);
                    gameLessons.UpdateDecoration(gameTime);
                    break;
                case eGameplayState.Result:
                    double timeR = gameTime.TotalGameTime.TotalMilliseconds - startRoundTime - pauseOffset;
                    // Example: Result is entered with resultTimer at 50 from the preceding turn.
                    // The first Result frame makes it 49, the 49th frame makes it 1 and the 50th
                    // makes it 0, after which it stays at 0.
                    resultTimer = MoreMathHelper.ClampMinInt(resultTimer - 1, 0);
                    if (resultTimer == 0)
                    {
                        intro.Update(gameTime);
                    }
                    else if (resultTimer == 1)
                    {
                        // Runs on exactly one frame, the one where the count reaches 1. The intro
                        // therefore receives the lesson outcome once, one frame before it starts
                        // updating and drawing.
                        intro.SetResult(player.LessonCompleted());
                    }
                    player.UpdateDecoration(gameTime);
                    gameLessons.Update(gameTime, timeR);
                    gameLessons.UpdateDecoration(gameTime);
                    break;
            }
            // Drum post-processing is updated in every phase, after that phase's own updates.
            drums.UpdateJustPostProcess(gameTime);
            // The two rolls are independent, so on a given frame neither, one or both sounds can
            // play.
            if (MoreMathHelper.GetRandomTrue(40))
            {
                IAudioManagerService audioControl = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioControl.PlayFX(eFXSound.BirdLesson);
            }
            if (MoreMathHelper.GetRandomTrue(40))
            {
                IAudioManagerService audioControl = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioControl.PlayFX(eFXSound.Flapping);
            }
            return eInstruments.Cymbal1;
        }

        #endregion
  
       

        #region Draw

        public override void Draw()
        {
            // NonPremultiplied blending is used for the whole pass, and every branch draws inside
            // this single Begin/End pair.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            switch (state)
            {
                // Wait uses the same view as the player's turns. The player is drawn first, so the
                // track display is layered over it, which is the reverse of the order used in
                // Result.
                case eGameplayState.UserTurn:
                case eGameplayState.Wait:
                case eGameplayState.Autoplay:
                    player.Draw(spriteBatch, spriteSheet);
                    gameLessons.Draw();
                    break;
                case eGameplayState.NPCTurn:
                    gameLessons.Draw();
                    buttonHelper.DrawButton(spriteBatch, spriteSheet, eButtonType.Back, CommonText.S_LESSON_BUTTON_BACK, 0.35f);
                    game.DrawString14(spriteBatch, eAlignment.Left, Strings.S_Lesson_Skip, CommonText.S_L_LESSON_SKIP, 0, Color.Black);
                    break;
                case eGameplayState.Intro:
                    // The background is drawn with the intro wheel's rotation so the two stay in
                    // step.
                    gameLessons.DrawBackground(intro.GetWheelRotation());
                    intro.Draw(spriteBatch, spriteSheet);       
                    buttonHelper.DrawABButton(spriteBatch, spriteSheet);
                    break;
                case eGameplayState.Result:
                    gameLessons.Draw();
                    player.Draw(spriteBatch, spriteSheet);
                    // Matches the countdown in Update: the intro overlay and A/B buttons appear
                    // only after resultTimer has reached 0.
                    if (resultTimer == 0)
                    {
                        intro.Draw(spriteBatch, spriteSheet);
                        buttonHelper.DrawABButton(spriteBatch, spriteSheet);
                    }
                    break;
            }
            spriteBatch.End();
        }
        #endregion


        #region Functions

        /// <summary>
        /// Enters a phase and performs its entry work. Intro has no entry work here. Result only
        /// disables pausing and leaves the round clock and resultTimer as they were.
        /// </summary>
        public void SetState(GameTime gameTime, eGameplayState stateIn)
        {
            IMenuManagerService screen = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            IProfileService profile = (IProfileService)game.Services.GetService(typeof(IProfileService));

            // When the game is in autoplay, a requested user turn becomes an Autoplay turn, so
            // callers need not check the flag.
            if (game.autoPlay && stateIn == eGameplayState.UserTurn)
            {
                stateIn = eGameplayState.Autoplay;
            }

            state = stateIn;

            switch (state)
            {
                // Resets the clock and pause bookkeeping, then resets both the track display and
                // the selected beat before the NPC turn that follows.
                case eGameplayState.Wait:
                    startRoundTime = gameTime.TotalGameTime.TotalMilliseconds;
                    pauseOffset = 0.0;
                    pauseTime = 0.0;

                    gameLessons.Reset();
                    beatList[selectedBeat].Reset();

                    break;
                case eGameplayState.UserTurn:
                case eGameplayState.Autoplay:
                    // resultTimer is reloaded here rather than on entering Result, so the
                    // countdown always starts from RESULT_TIME at the end of this turn.
                    resultTimer = RESULT_TIME;
                    startRoundTime = gameTime.TotalGameTime.TotalMilliseconds;
                    pauseOffset = 0.0;
                    pauseTime = 0.0;

                    gameLessons.Reset();
                    // The player and the track display are restarted with the same beat and drum
                    // kit. The true flag passed to StartGame is what differs from the NPC turn's
                    // call.
                    player.Restart(beatList[selectedBeat], (int)profile.GetDrumKit());
                    gameLessons.StartGame(beatList[selectedBeat], profile.GetDrumKit(), true);
                    break;
                case eGameplayState.NPCTurn:
                    // Pausing is allowed from the NPC turn onward and is switched off again in
                    // Result and RestartLessons.
                    screen.SetPauseAble(true);
                    startRoundTime = gameTime.TotalGameTime.TotalMilliseconds;
                    pauseOffset = 0;
                    pauseTime = 0;

                    npc.ResetNPC(beatList[selectedBeat]);
                    gameLessons.StartGame(beatList[selectedBeat], profile.GetDrumKit(), false);
                    break;
                case eGameplayState.Result:
                    screen.SetPauseAble(false);
                    break;
            }
        }

        /// <summary>
        /// Returns to the intro by disabling pausing, stopping any looping sound effect, starting
        /// the lesson sounds and resetting the NPC for the selected beat. It assigns state
        /// directly, so no SetState entry work runs and the round clock is untouched.
        /// </summary>
        public void RestartLessons()
        {
            IMenuManagerService screen = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            screen.SetPauseAble(false);

            IAudioManagerService audioControl = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioControl.StopFXLoop();
            audioControl.PlayFX(eFXSound.MetronomeCStart);
            audioControl.PlayFX(eFXSound.MetronomeChallenge);
            audioControl.PlayFX(eFXSound.AmbienceLesson);

            state = eGameplayState.Intro;
            npc.ResetNPC(beatList[selectedBeat]);
        }


        public int GetSelectedBeatID()
        {
            return selectedBeat;
        }

        /// <summary>
        /// Selects a beat and pushes its title and difficulty to the track display and intro. The
        /// id is a zero-based index into beatList, so it must be below 27 or the list indexer
        /// throws. Example: id 12 gives the title prefix Lesson 13 and Medium difficulty.
        /// </summary>
        public void SetBeatInfo(int id)
        {
            selectedBeat = id;
            string title = Strings.S_Lesson + " " + (id + 1) + ": " + beatList[id].GetName;
            string difficulty;

           

            // Difficulty tiers follow the load order in CreateBeats: indices 0 to 8 are Easy, 9 to
            // 17 are Medium, and 18 and above are Pro.
            if (id < 9)
            {
                difficulty =  Strings.Common_Easy;
            }
            else if (id > 17)
            {
                difficulty = Strings.Common_Pro;
            }
            else
            {
                difficulty = Strings.Common_Medium;
            }
            
            gameLessons.SetInfo(title,difficulty, beatList[selectedBeat].GetDelay);
            intro.SetInfo(title, difficulty, id);

            // Forces a full garbage collection each time a beat is selected.
            GC.Collect();
        }

        /// <summary>
        /// Returns the manager's own list, not a copy, so any change a caller makes affects every
        /// phase.
        /// </summary>
        public List<Beat> GetBeatList()
        {
            return beatList;
        }

       
        /// <summary>
        /// Forwards a move's index and fail flag to the track display and does not change the
        /// phase.
        /// </summary>
        public void SetMoveState(int moveIndex, bool fail)
        {
            gameLessons.SetMoveState(moveIndex, fail);
        }

        #endregion

        #region Load Beat 
        /// <summary>
        /// Here Beats get created in the lesson manager
        /// </summary>
        private void CreateBeats()
        {
            // Loading order defines the beat indices used everywhere else. Nine easy, nine
            // intermediate and nine advanced beats give 27 entries. Each one is loaded through the
            // content pipeline and given LoadContent before it is added.
            Beat song1 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatEasy1");
            song1.LoadContent();

            beatList.Add(song1);

            Beat song2 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatEasy2");
            song2.LoadContent();

            beatList.Add(song2);

            Beat song3 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatEasy3");
            song3.LoadContent();

            beatList.Add(song3);

            Beat song4 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatEasy4");
            song4.LoadContent();

            beatList.Add(song4);

            Beat song5 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatEasy5");
            song5.LoadContent();

            beatList.Add(song5);

            Beat song6 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatEasy6");
            song6.LoadContent();

            beatList.Add(song6);

            Beat song7 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatEasy7");
            song7.LoadContent();

            beatList.Add(song7);

            Beat song8 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatEasy8");
            song8.LoadContent();

            beatList.Add(song8);

            Beat song9 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatEasy9");
            song9.LoadContent();

            beatList.Add(song9);

            // The variable numbers skip 10 and 20, so song11 sits at index 9, the first Medium
            // beat.
            Beat song11 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatInt1");
            song11.LoadContent();

            beatList.Add(song11);

            Beat song12 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatInt2");
            song12.LoadContent();

            beatList.Add(song12);

            Beat song13 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatInt3");
            song13.LoadContent();

            beatList.Add(song13);

            Beat song14 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatInt4");
            song14.LoadContent();

            beatList.Add(song14);

            Beat song15 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatInt5");
            song15.LoadContent();

            beatList.Add(song15);

            Beat song16 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatInt6");
            song16.LoadContent();

            beatList.Add(song16);

            Beat song17 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatInt7");
            song17.LoadContent();

            beatList.Add(song17);

            Beat song18 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatInt8");
            song18.LoadContent();

            beatList.Add(song18);

            Beat song19 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatInt9");
            song19.LoadContent();

            beatList.Add(song19);

            // song21 sits at index 18, the first beat that SetBeatInfo labels Pro.
            Beat song21 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatAdv1");
            song21.LoadContent();

            beatList.Add(song21);

            Beat song22 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatAdv2");
            song22.LoadContent();

            beatList.Add(song22);

            Beat song23 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatAdv3");
            song23.LoadContent();

            beatList.Add(song23);

            Beat song24 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatAdv4");
            song24.LoadContent();

            beatList.Add(song24);

            Beat song25 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatAdv5");
            song25.LoadContent();

            beatList.Add(song25);

            Beat song26 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatAdv6");
            song26.LoadContent();

            beatList.Add(song26);

            Beat song27 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatAdv7");
            song27.LoadContent();

            beatList.Add(song27);

            Beat song28 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatAdv8");
            song28.LoadContent();

            beatList.Add(song28);

            // song29 is the last entry, at index 26.
            Beat song29 = game.Content.Load<Beat>(@"Content\School\Lessons\BeatAdv9");
            song29.LoadContent();

            beatList.Add(song29);
           
        }



        #endregion
  
    }
}
