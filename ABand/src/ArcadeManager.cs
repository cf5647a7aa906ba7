/*
 * Runs one arcade play session as a state machine over the inherited gameplay state: an intro,
 * then a played or auto-played turn, then results. SetSelectedSong must come before RestartArcade,
 * because RestartArcade resets the chosen Song and hands it to GameArcade and ArcadePlayer. After
 * that, Update advances whichever state is current, and Draw renders that same state inside one
 * sprite batch. Song time is counted from startTime, which is set when the intro ends, minus the
 * inherited pause offset. Each play state switches to Result once the selected Song reports that
 * it has finished, and the gig flag picks the stage or rehearsal variant of updating, drawing and
 * results.
 */
using ContentBeat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;
using System;
using System.Collections.Generic;

namespace ABand
{
    /// <summary>
    /// Extends GamePlayManager and reads and writes its inherited state, spriteBatch, spriteSheet,
    /// pause and intro timing members directly.
    /// </summary>
    class ArcadeManager : GamePlayManager
    {
        /// <summary>
        /// Built before the other three helpers because intro, results and player each take it in
        /// their constructors.
        /// </summary>
        private readonly GameArcade gameArcade;
        private readonly ArcadeIntro intro;
        private readonly ArcadeResults results;
        private readonly ArcadePlayer player;

        /// <summary>
        /// Indexed directly by selectedSong, so the add order in LoadSongs decides which chart each
        /// id plays.
        /// </summary>
        private readonly List<Song> songList;
        private SpriteSheetObj spriteSheetIR;

        /// <summary>
        /// Set by SetSelectedSong; selectedSong must be a valid songList index, 0 to 35 once
        /// LoadSongs has added its 36 charts.
        /// </summary>
        private int selectedSong;
        private int bandIndex;
        /// <summary>
        /// Both in milliseconds: startTime is the game clock when play began, and currentTime is
        /// the song position derived from it on each Update.
        /// </summary>
        private double startTime, currentTime;

        /// <summary>
        /// True for a gig and false for a rehearsal; it starts as true and is replaced on every
        /// RestartArcade.
        /// </summary>
        private bool gig = true;

        /// <summary>
        /// Only builds the helpers. Sprites and songs arrive in LoadContent, so songList stays
        /// empty and Update must not run before LoadContent has.
        /// </summary>
        public ArcadeManager(Game1 game, Drums drums)
            : base(game, drums)
        {
            gameArcade = new GameArcade(game, this);
            intro = new ArcadeIntro(game, gameArcade);
            results = new ArcadeResults(game, gameArcade);
            player = new ArcadePlayer(this.game, gameArcade, this.drums);
            songList = new List<Song>();
        }

        /// <summary>
        /// The batch is created before it is handed to gameArcade. gameArcade gets the main sheet,
        /// while spriteSheetIR is kept for intro and results drawing; songs are loaded last.
        /// </summary>
        public override void LoadContent()
        {
            spriteBatch = new SpriteBatch(game.GraphicsDevice);
            spriteSheet = game.Content.Load<SpriteSheetObj>(@"Content\Textures\HDReady\Arcade\Arcade");
            spriteSheetIR = game.Content.Load<SpriteSheetObj>(@"Content\Textures\HDReady\Arcade\ArcadeIntroResult");
            gameArcade.LoadContent(spriteBatch, spriteSheet);
            LoadSongs();
        }

        public void Update(GameTime gameTime)
        {
            // Computed before the switch so every state sees the same position. Example: clock
            // 12000 ms, startTime 5000 and pauseOffset 1000 give currentTime 6000. During Intro,
            // startTime is still 0 from InitGame, so the value is not a song position until
            // StartPlaying sets it.
            currentTime = gameTime.TotalGameTime.TotalMilliseconds - startTime - pauseOffset;

            switch (state)
            {
                case eGameplayState.Intro:
                    // The intro animates both the stage and the intro overlay; the inherited
                    // UpdateIntro decides when the intro is over.
                    gameArcade.UpdateStage(gameTime);
                    intro.Update(gameTime, introStart);
                    if (UpdateIntro(gameTime))
                    {
                        // Pausing is enabled only once play begins; RestartArcade and SetGameOver
                        // turn it back off.
                        var menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
                        menuManager.SetPauseAble(true);
                        StartPlaying(gameTime);
                    }
                    break;
                // The four play states differ in two ways. UserTurn and Autoplay use
                // gameArcade.Update, while NPCTurn and AutoplayRehearsal use UpdateRehearsal. The
                // player is updated from input or through UpdateAutoPlay, and the last argument is
                // true in the gig states and false in the rehearsal ones.
                case eGameplayState.UserTurn:
                    gameArcade.Update(gameTime, currentTime);
                    player.Update(gameTime, currentTime, true);
                    // The state stays as it is until the Song says it has finished at currentTime;
                    // the next frame then runs Result.
                    state = songList[selectedSong].HasFinished(currentTime) ? eGameplayState.Result : state;
                    break;
                case eGameplayState.NPCTurn:
                    gameArcade.UpdateRehearsal(gameTime, currentTime);
                    player.Update(gameTime, currentTime, false);
                    state = songList[selectedSong].HasFinished(currentTime) ? eGameplayState.Result : state;
                    break;
                case eGameplayState.Autoplay:
                    gameArcade.Update(gameTime, currentTime);
                    player.UpdateAutoPlay(gameTime, currentTime, true);
                    state = songList[selectedSong].HasFinished(currentTime) ? eGameplayState.Result : state;
                    break;
                case eGameplayState.AutoplayRehearsal:
                    gameArcade.UpdateRehearsal(gameTime, currentTime);
                    player.UpdateAutoPlay(gameTime, currentTime, false);
                    state = songList[selectedSong].HasFinished(currentTime) ? eGameplayState.Result : state;
                    break;
                // Result keeps gameArcade.Update running even after a rehearsal, and rereads the
                // player's stats every frame.
                case eGameplayState.Result:
                    gameArcade.Update(gameTime, currentTime);
                    if (gig)
                        results.Update(gameTime, player.GetArcadeStats());
                    else
                        results.UpdateRehearsal(gameTime, player.GetArcadeStats());
                    break;
            }
        }

        public override void Draw()
        {
            // The clear runs immediately, while Deferred sprites are only rendered at End, so the
            // white background still lies under everything queued below.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            spriteBatch.GraphicsDevice.Clear(Color.White);

            switch (state)
            {
                // The stage or rehearsal intro is drawn first, then the intro overlay, then the
                // inherited intro drawing; the last two both use spriteSheetIR.
                case eGameplayState.Intro:
                    if (gig)
                        gameArcade.DrawIntro();
                    else
                        gameArcade.DrawRehearsalIntro();
                    intro.Draw(spriteBatch, spriteSheetIR);
                    DrawIntro(spriteBatch, spriteSheetIR, 6);
                    break;
                // The stage and rehearsal cases differ only in which gameArcade draw they use; the
                // player is drawn on top in both.
                case eGameplayState.UserTurn:
                case eGameplayState.Autoplay:
                    gameArcade.Draw();
                    player.Draw(spriteBatch);
                    break;
                case eGameplayState.NPCTurn:
                case eGameplayState.AutoplayRehearsal:
                    gameArcade.DrawRehearsal();
                    player.Draw(spriteBatch);
                    break;
                // Results are drawn over the same background as the play state that led here,
                // chosen by gig.
                case eGameplayState.Result:
                    if (gig)
                        gameArcade.Draw();
                    else
                        gameArcade.DrawRehearsal();
                    results.Draw(spriteBatch, spriteSheetIR, gig);
                    break;
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Starts a new run of the song set by SetSelectedSong. Pausing is switched off, and gig is
        /// stored before intro.InitIntro reads it. Results are told which song id is being played.
        /// </summary>
        public void RestartArcade(GameTime gameTime, bool gigIn)
        {
            var menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            menuManager.SetPauseAble(false);
            gig = gigIn;
            InitGame(gameTime);
            intro.InitIntro(gig, bandIndex);
            results.InitResults(selectedSong);
        }

        /// <summary>
        /// Only records the choice; nothing is reset until RestartArcade, so this must be called
        /// first.
        /// </summary>
        public void SetSelectedSong(int id, int band)
        {
            selectedSong = id;
            bandIndex = band;
        }

        /// <summary>
        /// Ends the run early. Volume drops to half for the booing effect, results are handed the
        /// game time, and the state jumps straight to Result without waiting for the Song to
        /// finish.
        /// </summary>
        public void SetGameOver(GameTime gameTime)
        {
            var menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            menuManager.SetPauseAble(false);
            var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioManager.SetVolume(0.5f);
            audioManager.PlayFX(eFXSound.Booing);
            results.SetGameOver(gameTime);
            state = eGameplayState.Result;
        }

        /// <summary>
        /// Resets the selected Song first, then gives that same instance and the profile's drum kit
        /// to gameArcade and player. All four timing fields go to zero, and Init then starts the
        /// intro timer from the current clock with the arcade intro length.
        /// </summary>
        private void InitGame(GameTime gameTime)
        {
            var profileManager = (IProfileService)game.Services.GetService(typeof(IProfileService));
            songList[selectedSong].Reset();
            gameArcade.InitGame(songList[selectedSong], selectedSong, gameTime, profileManager.GetDrumKit());
            player.InitPlayer(songList[selectedSong], profileManager.GetDrumKit());
            currentTime = 0;
            startTime = 0;
            pauseOffset = 0;
            pauseTime = 0;

            Init((float)gameTime.TotalGameTime.TotalMilliseconds, Common.A_INTRO_DURATION);
        }

        /// <summary>
        /// Runs once, when the intro finishes. The state is picked in two steps: gig chooses
        /// UserTurn or NPCTurn, then autoPlay, if set, replaces that with the matching Autoplay
        /// state. For example, gig false with autoPlay true ends in AutoplayRehearsal. startTime
        /// comes from the same clock Update uses, so currentTime restarts near zero, and a full
        /// garbage collection is forced between intro and play.
        /// </summary>
        private void StartPlaying(GameTime gameTime)
        {
            var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioManager.SetVolume(1f);
            audioManager.PlaySong(gig);
            state = gig ? eGameplayState.UserTurn : eGameplayState.NPCTurn;
            state = game.autoPlay ? (gig ? eGameplayState.Autoplay : eGameplayState.AutoplayRehearsal) : state;
            startTime = gameTime.TotalGameTime.TotalMilliseconds;
            gameArcade.StartGame(gameTime);
            GC.Collect();
        }

        /// <summary>
        /// Each asset is loaded through the content pipeline and has its own LoadContent run before
        /// it is added, so every Song in songList is prepared when selected. The add order fixes
        /// the ids: for title t from 0 to 11, EASY is 3t, MED is 3t+1 and the unsuffixed asset is
        /// 3t+2. For example, id 4 is the second title's MED chart.
        /// </summary>
        private void LoadSongs()
        {
            Song DingDongEASY = game.Content.Load<Song>("Content\\Arcade\\DingDongEASY");
            DingDongEASY.LoadContent();
            songList.Add(DingDongEASY);
            Song DingDongMED = game.Content.Load<Song>("Content\\Arcade\\DingDongMED");
            DingDongMED.LoadContent();
            songList.Add(DingDongMED);
            Song DingDong = game.Content.Load<Song>("Content\\Arcade\\DingDong");
            DingDong.LoadContent();
            songList.Add(DingDong);
            Song GotToMeEASY = game.Content.Load<Song>("Content\\Arcade\\GotToMeEASY");
            GotToMeEASY.LoadContent();
            songList.Add(GotToMeEASY);
            Song GotToMeMED = game.Content.Load<Song>("Content\\Arcade\\GotToMeMED");
            GotToMeMED.LoadContent();
            songList.Add(GotToMeMED);
            Song GotToMe = game.Content.Load<Song>("Content\\Arcade\\GotToMe");
            GotToMe.LoadContent();
            songList.Add(GotToMe);
            Song ReciclaEASY = game.Content.Load<Song>("Content\\Arcade\\ReciclaEASY");
            ReciclaEASY.LoadContent();
            songList.Add(ReciclaEASY);
            Song ReciclaMED = game.Content.Load<Song>("Content\\Arcade\\ReciclaMED");
            ReciclaMED.LoadContent();
            songList.Add(ReciclaMED);
            Song Recicla = game.Content.Load<Song>("Content\\Arcade\\Recicla");
            Recicla.LoadContent();
            songList.Add(Recicla);
            Song GoodThingsEASY = game.Content.Load<Song>("Content\\Arcade\\GoodThingsEASY");
            GoodThingsEASY.LoadContent();
            songList.Add(GoodThingsEASY);
            Song GoodThingsMED = game.Content.Load<Song>("Content\\Arcade\\GoodThingsMED");
            GoodThingsMED.LoadContent();
            songList.Add(GoodThingsMED);
            Song GoodThings = game.Content.Load<Song>("Content\\Arcade\\GoodThings");
            GoodThings.LoadContent();
            songList.Add(GoodThings);
            Song DontEASY = game.Content.Load<Song>("Content\\Arcade\\DontEASY");
            DontEASY.LoadContent();
            songList.Add(DontEASY);
            Song DontMED = game.Content.Load<Song>("Content\\Arcade\\DontMED");
            DontMED.LoadContent();
            songList.Add(DontMED);
            Song Dont = game.Content.Load<Song>("Content\\Arcade\\Dont");
            Dont.LoadContent();
            songList.Add(Dont);
            Song KindaMakesMeEASY = game.Content.Load<Song>("Content\\Arcade\\KindaMakesMeEASY");
            KindaMakesMeEASY.LoadContent();
            songList.Add(KindaMakesMeEASY);
            Song KindaMakesMeMED = game.Content.Load<Song>("Content\\Arcade\\KindaMakesMeMED");
            KindaMakesMeMED.LoadContent();
            songList.Add(KindaMakesMeMED);
            Song KindaMakesMe = game.Content.Load<Song>("Content\\Arcade\\KindaMakesMe");
            KindaMakesMe.LoadContent();
            songList.Add(KindaMakesMe);
            Song CallesYBaresEASY = game.Content.Load<Song>("Content\\Arcade\\CallesYBaresEASY");
            CallesYBaresEASY.LoadContent();
            songList.Add(CallesYBaresEASY);
            Song CallesYBaresMED = game.Content.Load<Song>("Content\\Arcade\\CallesYBaresMED");
            CallesYBaresMED.LoadContent();
            songList.Add(CallesYBaresMED);
            Song CallesYBares = game.Content.Load<Song>("Content\\Arcade\\CallesYBares");
            CallesYBares.LoadContent();
            songList.Add(CallesYBares);
            Song WasteEASY = game.Content.Load<Song>("Content\\Arcade\\WasteEASY");
            WasteEASY.LoadContent();
            songList.Add(WasteEASY);
            Song WasteMED = game.Content.Load<Song>("Content\\Arcade\\WasteMED");
            WasteMED.LoadContent();
            songList.Add(WasteMED);
            Song Waste = game.Content.Load<Song>("Content\\Arcade\\Waste");
            Waste.LoadContent();
            songList.Add(Waste);
            Song PointOfNoReturnEASY = game.Content.Load<Song>("Content\\Arcade\\PointOfNoReturnEASY");
            PointOfNoReturnEASY.LoadContent();
            songList.Add(PointOfNoReturnEASY);
            Song PointOfNoReturnMED = game.Content.Load<Song>("Content\\Arcade\\PointOfNoReturnMED");
            PointOfNoReturnMED.LoadContent();
            songList.Add(PointOfNoReturnMED);
            Song PointOfNoReturn = game.Content.Load<Song>("Content\\Arcade\\PointOfNoReturn");
            PointOfNoReturn.LoadContent();
            songList.Add(PointOfNoReturn);
            Song TonightEASY = game.Content.Load<Song>("Content\\Arcade\\TonightEASY");
            TonightEASY.LoadContent();
            songList.Add(TonightEASY);
            Song TonightMED = game.Content.Load<Song>("Content\\Arcade\\TonightMED");
            TonightMED.LoadContent();
            songList.Add(TonightMED);
            Song Tonight = game.Content.Load<Song>("Content\\Arcade\\Tonight");
            Tonight.LoadContent();
            songList.Add(Tonight);
            Song CessationEASY = game.Content.Load<Song>("Content\\Arcade\\CessationEASY");
            CessationEASY.LoadContent();
            songList.Add(CessationEASY);
            Song CessationMED = game.Content.Load<Song>("Content\\Arcade\\CessationMED");
            CessationMED.LoadContent();
            songList.Add(CessationMED);
            Song Cessation = game.Content.Load<Song>("Content\\Arcade\\Cessation");
            Cessation.LoadContent();
            songList.Add(Cessation);
            Song JesusTrainEASY = game.Content.Load<Song>("Content\\Arcade\\JesusTrainEASY");
            JesusTrainEASY.LoadContent();
            songList.Add(JesusTrainEASY);
            Song JesusTrainMED = game.Content.Load<Song>("Content\\Arcade\\JesusTrainMED");
            JesusTrainMED.LoadContent();
            songList.Add(JesusTrainMED);
            Song JesusTrain = game.Content.Load<Song>("Content\\Arcade\\JesusTrain");
            JesusTrain.LoadContent();
            songList.Add(JesusTrain);

        }
    }
}
