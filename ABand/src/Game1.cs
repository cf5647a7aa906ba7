/*
 * Sets up the graphics device, the shared services and every game mode. It then sends the
 * framework's update loop, and a draw call made by hand, to whichever mode gameState selects. All
 * modes share one Drums instance. Each mode is started through a Start method whose fromPause flag
 * chooses between a full restart and resuming with a pause offset, paired with a Pause method that
 * records the pause time. Text drawing, storage, particle and rich presence calls are forwarded so
 * other objects can reach those helpers through the game reference.
 */
namespace ABand
{
    #region Using Statements

    using System;
    using System.Globalization;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;

    #endregion

    public class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Fields
        private GraphicsDeviceManager   graphicsDeviceManager;

        /// <summary>
        /// Update and Draw read this every frame to pick the active mode; being public, it can be
        /// changed from outside this class.
        /// </summary>
        public eGameState gameState;
        /// <summary>
        /// Set once by SetLanguage in the constructor; it keeps the enum's default value when the
        /// culture name is not matched.
        /// </summary>
        public eLanguage gameLanguage;
        public bool autoPlay;

        /// <summary>
        /// Built in CreateAndSetupGraphicsDeviceManager and applied again at the start of every
        /// Draw.
        /// </summary>
        private RasterizerState         rs;

        private readonly ContentManager     content;

        private readonly Drums              drums;
        private readonly SplashScreen       splashScreen;
        private readonly ArcadeManager      gameArcade;
        private readonly GameSolo           gameSolo;
        private readonly GameJamSession     gameJam;
        private readonly GameRecord         gameRecord;
        private readonly GameListen         gameListen;
        private readonly LessonManager      gameLessons;
        private readonly DegreeManager      gameDegree;

        private readonly StorageHelper      storaHelper;
        private readonly StringHelper       stringHelper;

        private readonly DGC_MenuManager    menuManager;
        private readonly GC_AudioManager    audioManager;
        private readonly GC_Profile         profileManager;
        private readonly GC_SaveSongs       saveSongsManager;
        private readonly GC_InputManager    inputManager;

        private readonly MercuryManager     particlesManager;

        /// <summary>
        /// Holds the cached result of Guide.IsTrialMode. It keeps its last value when the query
        /// throws, so it stays false until a query succeeds.
        /// </summary>
        private bool    isTrialMode;
        #endregion

        #region Methods
        /// <summary>
        /// Order matters here. The graphics device manager must exist before MercuryManager, which
        /// takes it as an argument, and Drums must exist before the mode objects that share it. The
        /// menu, input and gamer services objects are registered as components, so base.Update
        /// updates them; drums, modes, audio and storage are called directly from Update.
        /// </summary>
        public Game1()
        {
            CreateAndSetupGraphicsDeviceManager();
            content         = new ContentManager( Services );
            storaHelper     = new StorageHelper( this );
            stringHelper    = new StringHelper( this );
            menuManager     = new DGC_MenuManager( this );
            Components.Add( menuManager );
            audioManager    = new GC_AudioManager( this );
            profileManager  = new GC_Profile( this );
            saveSongsManager= new GC_SaveSongs( this );
            inputManager    = new GC_InputManager( this );
            Components.Add( inputManager );
            particlesManager= new MercuryManager( graphicsDeviceManager );
            Components.Add( new GamerServicesComponent( this ) );

            // The culture for Strings is set before SetLanguage reads the name of the same current
            // culture.
            Strings.Culture = CultureInfo.CurrentCulture;
            SetLanguage();

            drums           = new Drums( this );
            splashScreen    = new SplashScreen( this );
            gameArcade      = new ArcadeManager( this, drums );
            gameSolo        = new GameSolo( this, drums );
            gameJam         = new GameJamSession( this, drums );
            gameRecord      = new GameRecord( this, drums );
            gameListen      = new GameListen( this, drums );
            gameLessons     = new LessonManager( this, drums );
            gameDegree      = new DegreeManager( this, drums );
        }

        public void SetDrums( eDrumkitType type )
        {
            drums.SetDrumkit( type );
        }

        /// <summary>
        /// With fromPause true, the pause offset is applied and the song resumes; otherwise the
        /// arcade restarts, with gig passed through. Presence is set either way, to a different
        /// mode for gig runs.
        /// </summary>
        public void StartArcade( GameTime gameTime, bool fromPause, bool gig )
        {
            if( !fromPause )
            {
                gameArcade.RestartArcade( gameTime, gig );
            }
            else
            {
                gameArcade.SetPauseOffset( gameTime );
                audioManager.ResumeSong();
            }
            SetRichPresence( gig ? (GamerPresenceMode)33 : (GamerPresenceMode)16 );
        }

        public void PauseArcade( GameTime gameTime )
        {
            gameArcade.SetTimePause( gameTime );
            audioManager.PauseSong();
        }

        public void SelectArcadeSong( int audioSong, int song )
        {
            audioManager.SelectArcadeSong( audioSong );
            gameArcade.SetSelectedSong( song, audioSong );
        }
        
        /// <summary>
        /// A fresh jam stops the playlist and any effects loop before InitJam. Resuming only
        /// restarts the jam audio; no pause offset is applied, since PauseJam records no time.
        /// </summary>
        public void StartJam( GameTime gameTime, bool fromPause )
        {
            SetRichPresence( (GamerPresenceMode)37 );

            if( !fromPause )
            {
                audioManager.SetPlaylistState( ePlaylistState.Stop );
                audioManager.StopFXLoop();
                gameJam.InitJam( gameTime );
            }
            else
            {
                audioManager.ResumeJam();
            }
        }

        public void PauseJam()
        {
            audioManager.PauseJam();
        }

        /// <summary>
        /// With fromPause true, only the presence is set; no pause offset or audio resume is
        /// applied.
        /// </summary>
        public void StartSolo( GameTime gameTime, bool fromPause )
        {
            SetRichPresence( (GamerPresenceMode)37 );

            if( !fromPause )
            {
                audioManager.SetPlaylistState( ePlaylistState.Stop );
                audioManager.StopFXLoop();
                gameSolo.Initialise( gameTime );
            }
        }

        /// <summary>
        /// Uses the same pause offset scheme as arcade. PauseRecording pairs with it, recording the
        /// time and pausing the record audio.
        /// </summary>
        public void StartRecording( GameTime gameTime, bool fromPause )
        {
            if( !fromPause )
            {
                gameRecord.Initialise( gameTime );
            }
            else
            {
                gameRecord.SetPauseOffset( gameTime );
                audioManager.ResumeRecord();
            }
        }

        public void PauseRecording( GameTime gameTime )
        {
            gameRecord.SetTimePause( gameTime );
            audioManager.PauseRecord();
        }

        /// <summary>
        /// Listen mode uses the record audio calls: resuming here and PauseLoading call
        /// ResumeRecord and PauseRecord.
        /// </summary>
        public void StartLoading( GameTime gameTime, int songIndex, bool fromPause )
        {
            if( !fromPause )
            {
                gameListen.Initialise( gameTime, songIndex );
            }
            else
            {
                gameListen.SetPauseOffset( gameTime );
                audioManager.ResumeRecord();
            }
        }

        public void PauseLoading( GameTime gameTime )
        {
            gameListen.SetTimePause( gameTime );
            audioManager.PauseRecord();
        }

        public bool IsKeyboardActive()
        {
            return gameRecord.IsKeyboardActive();
        }

        /// <summary>
        /// Lessons make no audio pause or resume calls; resuming only applies the pause offset, and
        /// a restart stops the playlist first.
        /// </summary>
        public void StartLessons( GameTime gameTime, bool fromPause )
        {
            if( fromPause )
            {
                gameLessons.SetPauseOffset( gameTime );
            }
            else
            {
                audioManager.SetPlaylistState( ePlaylistState.Stop );
                gameLessons.RestartLessons();
            }
        }

        public void SetLessonsBeatID( int id )
        {
            gameLessons.SetBeatInfo( id );
        }

        public void PauseLessons( GameTime gameTime )
        {
            gameLessons.SetTimePause( gameTime );
        }

        /// <summary>
        /// Follows the same pattern as StartLessons: resume applies the offset, and a restart stops
        /// the playlist first.
        /// </summary>
        public void StartDegree( GameTime gameTime, bool fromPause )
        {
            if( fromPause )
            {
                gameDegree.SetPauseOffset( gameTime );
            }
            else
            {
                audioManager.SetPlaylistState( ePlaylistState.Stop );
                gameDegree.RestartDegree();
            }
        }

        public void SetDegreeID( int id )
        {
            gameDegree.SetDegreeInfo( id );
        }

        public void PauseDegree( GameTime gameTime )
        {
            gameDegree.SetTimePause( gameTime );
        }

        /// <summary>
        /// The DrawString and DrawText methods only forward to StringHelper, so any object holding
        /// the game can draw text in each size.
        /// </summary>
        public void DrawString12( SpriteBatch spriteBatch, eAlignment alignment, string text, Vector2 position, float rotation, Color color )
        {
            stringHelper.DrawString12( spriteBatch, alignment, text, position, rotation, color );
        }

        public void DrawString14( SpriteBatch spriteBatch, eAlignment alignment, string text, Vector2 position, float rotation, Color color )
        {
            stringHelper.DrawString14( spriteBatch, alignment, text, position, rotation, color );
        }

        public void DrawString16( SpriteBatch spriteBatch, eAlignment alignment, string text, Vector2 position, float rotation, Color color )
        {
            stringHelper.DrawString16( spriteBatch, alignment, text, position, rotation, color );
        }

        public void DrawString20( SpriteBatch spriteBatch, eAlignment alignment, string text, Vector2 position, float rotation, Color color )
        {
            stringHelper.DrawString20( spriteBatch, alignment, text, position, rotation, color );
        }

        public void DrawString24( SpriteBatch spriteBatch, eAlignment alignment, string text, Vector2 position, float rotation, Color color )
        {
            stringHelper.DrawString24( spriteBatch, alignment, text, position, rotation, color );
        }

        public void DrawText( SpriteBatch spriteBatch, eAlignment alignment, string text, Vector2 position, Color color )
        {
            stringHelper.DrawText( spriteBatch, alignment, text, position, color );
        }

        public void DrawText12( SpriteBatch spriteBatch, eAlignment alignment, string text, Vector2 position, Color color )
        {
            stringHelper.DrawText12( spriteBatch, alignment, text, position, color );
        }

        public void DrawText16( SpriteBatch spriteBatch, eAlignment alignment, string text, Vector2 position, Color color )
        {
            stringHelper.DrawText16( spriteBatch, alignment, text, position, color );
        }

        public void SetLoadSaveMode( eSaveLoadMode mode )
        {
            storaHelper.SetLoadSaveMode( mode );
        }

        public bool IsStorageActive()
        {
            return storaHelper.IsActive();
        }

        public void DrawAutoSave( GameTime gameTime )
        {
            storaHelper.DrawAutoSave( gameTime );
        }

        /// <summary>
        /// These are thin wrappers over MercuryManager; FocusBigCollection, for one, spawns
        /// sparkles through TriggerParticles.
        /// </summary>
        public void UpdateParticleManager( GameTime gameTime )
        {
            particlesManager.Update( gameTime );
        }

        public void TriggerParticles( eParticleEffects effect, Vector2 position )
        {
            particlesManager.Trigger( effect, position );
        }

        public void DrawParticleManager()
        {
            particlesManager.Draw();
        }

        public void SetParticlesOff()
        {
            particlesManager.SetEffectOff();
        }
        #endregion
        #region XNA Methods
        /// <summary>
        /// Any exception from reading Guide.IsTrialMode is swallowed, leaving isTrialMode at its
        /// previous value so start-up carries on.
        /// </summary>
        protected override void Initialize()
        {
            try
            {
                isTrialMode = Guide.IsTrialMode;
            }
            catch( Exception )
            {
            }
            audioManager.Initialize();
            base.Initialize();
        }

        /// <summary>
        /// The profile and saved songs load first, because the drum kit and each instrument's
        /// chosen sound are read from the profile. The loop covers instrument values 0 to 5, cast
        /// to eInstruments. A forced garbage collection runs at the end.
        /// </summary>
        public void InitGame()
        {
            SetRichPresence( (GamerPresenceMode)46 );

            profileManager.Initialize();
            saveSongsManager.Initialize();

            drums.Initialize( profileManager.GetDrumKit() );
            for( int i = 0; i < 6; i++ )
            {
                audioManager.SelectInstrumentSound( (eInstruments)i, profileManager.GetSoundSelectedFromInstrument( (eInstruments)i ) );
            }
            System.GC.Collect();
        }

        /// <summary>
        /// Lessons load before degree, because degree takes the lesson beat list.
        /// </summary>
        protected override void LoadContent()
        {
            splashScreen.LoadContent();
            drums.LoadContent();
            gameSolo.LoadContent();
            gameJam.LoadContent();
            gameArcade.LoadContent();
            gameListen.LoadContent();
            gameRecord.LoadContent();
            gameLessons.LoadContent();
            gameDegree.LoadContent( gameLessons.GetBeatList() );
            profileManager.LoadContent();
            particlesManager.LoadContent( content );
            stringHelper.LoadContent();
            storaHelper.LoadContent();

            base.LoadContent();
        }

        /// <summary>
        /// Audio and storage update every frame whatever the state. Only the mode matching
        /// gameState updates, and a state with no case updates no mode. base.Update then runs the
        /// registered components.
        /// </summary>
        protected override void Update( GameTime gameTime )
        {
            audioManager.Update( gameTime );
            storaHelper.Update( gameTime );

            switch( gameState )
            {
                case eGameState.Arcade:     gameArcade.Update( gameTime );  break;
                case eGameState.Solo:       gameSolo.Update( gameTime );    break;
                case eGameState.JamSession: gameJam.Update( gameTime );     break;
                case eGameState.Lessons:    gameLessons.Update( gameTime ); break;
                case eGameState.Degree:     gameDegree.Update( gameTime );  break;
                case eGameState.Record:     gameRecord.Update( gameTime );  break;
                case eGameState.Listen:     gameListen.Update( gameTime );  break;
                case eGameState.Splash:     splashScreen.Update( gameTime );break;
            }
            base.Update( gameTime );
        }
  
        /// <summary>
        /// This method hides Game.Draw rather than overriding it, so the framework's own draw call
        /// does not reach it; it runs only when called explicitly. It sets the rasterizer state,
        /// draws the active mode, then draws the autosave indicator on top.
        /// </summary>
        public void Draw( GameTime gameTime )
        {
            GraphicsDevice.RasterizerState = rs;

            switch( gameState )
            {
                case eGameState.Arcade:     gameArcade.Draw();  break;
                case eGameState.Solo:       gameSolo.Draw();    break;
                case eGameState.JamSession: gameJam.Draw();     break;
                case eGameState.Lessons:    gameLessons.Draw(); break;
                case eGameState.Degree:     gameDegree.Draw();  break;
                case eGameState.Record:     gameRecord.Draw();  break;
                case eGameState.Listen:     gameListen.Draw();  break;
                case eGameState.Splash:     splashScreen.Draw();break;
            }

            storaHelper.DrawAutoSave( gameTime );
        }

        /// <summary>
        /// Draws the mode named by state instead of the one in gameState. Splash has no case here,
        /// so passing it draws nothing.
        /// </summary>
        public void DrawGameForPause( eGameState state )
        {
            switch( state )
            {
                case eGameState.Arcade:     gameArcade.Draw();  break;
                case eGameState.Solo:       gameSolo.Draw();    break;
                case eGameState.JamSession: gameJam.Draw();     break;
                case eGameState.Lessons:    gameLessons.Draw(); break;
                case eGameState.Degree:     gameDegree.Draw();  break;
                case eGameState.Record:     gameRecord.Draw();  break;
                case eGameState.Listen:     gameListen.Draw();  break;
            }
        }

        public void DrawPlaylist(SpriteBatch spriteBatch)
        {
            audioManager.DrawPlaylist( spriteBatch );
        }

        /// <summary>
        /// Sets the presence mode for every signed-in gamer; when nobody is signed in, the loop
        /// does nothing.
        /// </summary>
        public static void SetRichPresence( GamerPresenceMode mode )
        {
            foreach( var sig in Gamer.SignedInGamers )
            {
                sig.Presence.PresenceMode = mode;
            }
        }

        /// <summary>
        /// Same as the overload above, but also stores a presence value for each signed-in gamer.
        /// </summary>
        public static void SetRichPresence( GamerPresenceMode mode, int value )
        {
            foreach( var sig in Gamer.SignedInGamers )
            {
                sig.Presence.PresenceMode = mode;
                sig.Presence.PresenceValue  = value;
            }
        }

        /// <summary>
        /// Returns the cached flag; call CheckIsTrialMode to refresh it.
        /// </summary>
        public bool GetIsTrialMode()
        {
            return isTrialMode;
        }

        public void CheckIsTrialMode()
        {
            try
            {
                isTrialMode = Guide.IsTrialMode;
            }
            catch( Exception )
            {
            }
        }

        /// <summary>
        /// Looks up the gamer at the input manager's current player index. The null check covers
        /// the case where no gamer is there. Purchase is allowed only when that gamer is signed in
        /// to Live and has the content purchase privilege.
        /// </summary>
        public bool CanPlayerBuyGame()
        {
            SignedInGamer gamer = Gamer.SignedInGamers[ inputManager.GetPlayerIndex() ];
            if( gamer != null )
            {
                if( gamer.IsSignedInToLive && gamer.Privileges.AllowPurchaseContent )
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Only exact culture names match. For example, en-US matches no case and leaves
        /// gameLanguage unchanged.
        /// </summary>
        private void SetLanguage()
        {
            switch( CultureInfo.CurrentCulture.Name )
            {
                case "en-EN":   gameLanguage = eLanguage.English; break;
                case "es-ES":   gameLanguage = eLanguage.Spanish; break;
                case "fr-FR":   gameLanguage = eLanguage.French;  break;
                case "it-IT":   gameLanguage = eLanguage.Italian; break;
                case "de-DE":   gameLanguage = eLanguage.German;  break;
            }
        }

        /// <summary>
        /// The initialiser sets IsFullScreen to false and the next line sets it to true, so the
        /// game starts full screen at 1280 by 720. The HiDef profile is set here, and rs is created
        /// with counter-clockwise culling for Draw to apply.
        /// </summary>
        private void CreateAndSetupGraphicsDeviceManager()
        {
            graphicsDeviceManager = new GraphicsDeviceManager( this ) { PreferredBackBufferFormat = SurfaceFormat.Color, PreferredBackBufferWidth = 1280, PreferredBackBufferHeight = 720, IsFullScreen = false };
            graphicsDeviceManager.IsFullScreen = true;
            IsMouseVisible = false;
            IsFixedTimeStep = true;
	        graphicsDeviceManager.SynchronizeWithVerticalRetrace = true;
            graphicsDeviceManager.GraphicsProfile = GraphicsProfile.HiDef;
            rs = new RasterizerState() { CullMode = CullMode.CullCounterClockwiseFace };
        }
        #endregion
    }
}
