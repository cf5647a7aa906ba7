using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
	/// <summary>
	/// Audio Manager
	/// </summary>
	class GC_AudioManager : GameComponent, IAudioManagerService
	{
		private readonly Game1 game;

		// _____ A U D I O _____

		private AudioEngine audioEngine;

		private WaveBank drumsWaveBank;

		private SoundBank drumsSoundBank;

		private WaveBank arcadeWaveBank;

		private SoundBank arcadeSoundBank;

		private WaveBank jamWaveBank;

		private SoundBank jamSoundBank;

		private WaveBank fxWaveBank;

		private SoundBank fxSoundBank;

		private ArcadeSongs arcadeCue;

		private JamSongs jamCue;

		private RecordSongs recordCue;

		private FxManager fxCue;

		private readonly DrumKit drumKit;

		private readonly PlaylistInMenus playlist;

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="game">The pGame.</param>
		public GC_AudioManager(Game1 game)
			: base(game)
		{
			this.game = game;
			// Registration happens in the constructor, so other components can look the service up
			// before Initialize runs. The helpers are only created in Initialize, so calls made
			// before then will fail.
			this.game.Services.AddService(typeof(IAudioManagerService), this);

			drumKit = new DrumKit(game);

			playlist = new PlaylistInMenus(game);
		}

		/// <summary>
		/// Initialize
		/// </summary>
		public override void Initialize()
		{
			// Create engine
			audioEngine = new AudioEngine("Content\\Audio\\ABand.xgs");

			// Create object wave_bank
			drumsWaveBank = new WaveBank(audioEngine, "Content\\Audio\\DrumKit.xwb");
			// The XACT engine must exist before any bank, because every WaveBank and SoundBank is
			// created against it.
			drumsSoundBank = new SoundBank(audioEngine, "Content\\Audio\\DrumKit.xsb");
			arcadeWaveBank = new WaveBank(audioEngine, "Content\\Audio\\Songs.xwb");
			arcadeSoundBank = new SoundBank(audioEngine, "Content\\Audio\\Songs.xsb");
			jamWaveBank = new WaveBank(audioEngine, "Content\\Audio\\JamSession.xwb");
			jamSoundBank = new SoundBank(audioEngine, "Content\\Audio\\JamSession.xsb");
			fxWaveBank = new WaveBank(audioEngine, "Content\\Audio\\FX.xwb");
			fxSoundBank = new SoundBank(audioEngine, "Content\\Audio\\FX.xsb");

			arcadeCue = new ArcadeSongs(arcadeSoundBank);
			arcadeCue.Initialize();

			jamCue = new JamSongs(game, jamSoundBank);
			jamCue.Initialize();

			// Recordings share the jam sound bank and are built from the jam loops. Because of
			// that, jamCue must be initialised before recordCue.
			recordCue = new RecordSongs(jamSoundBank);
			recordCue.Initialize(jamCue.GetLoops(), jamCue.GetLoopNames());

			// Init drum kit
			drumKit.Initialize(drumsSoundBank);

			// Initialise fx
			fxCue = new FxManager(fxSoundBank);
			fxCue.Initialize();
		}

		/// <summary>
		/// Update
		/// </summary>
		/// <param name="gameTime">Elapsed game time</param>
		public void Update(GameTime gameTime)
		{
			// Only the helper that matches the current game state is updated.
			IInputManagerInterface inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));

			switch (game.gameState)
			{
				case eGameState.Arcade:
					arcadeCue.Update(gameTime);
					break;
				case eGameState.JamSession:
				case eGameState.Solo:
					IProfileService profile = (IProfileService)game.Services.GetService(typeof(IProfileService));
					PlayDrums(inputManager, profile.GetDrumKit());
					break;
				case eGameState.Record:
					// In Record state the drums can be played only while recordCue.Update reports
					// true.
					bool recordSolo = recordCue.Update();
					if (recordSolo)
					{
						IProfileService profile2 = (IProfileService)game.Services.GetService(typeof(IProfileService));
						PlayDrums(inputManager, profile2.GetDrumKit());
					}
					break;
				case eGameState.Listen:
					recordCue.Update();
					break;
			}

			// The XACT engine is updated last, after every cue change this frame, and every frame
			// whatever the state, so that sounds keep playing.
			playlist.Update(gameTime);

			audioEngine.Update();
		}


		/// <summary>
		/// Play drums
		/// </summary>
		/// <param name="inputManager">Input manager</param>
		/// <param name="drumkit">Drum kit</param>
		public void PlayDrums(IInputManagerInterface inputManager, eDrumkitType drumkit)
		{
			this.drumKit.PlayDrums(inputManager, drumkit);
		}

		/// <summary>
		/// Play drums school
		/// </summary>
		/// <param name="inputManager">Input manager</param>
		public void PlayDrumsSchool(IInputManagerInterface inputManager)
		{
			this.drumKit.PlayDrumsSchool(inputManager);
		}

		/// <summary>
		/// Play instrument school
		/// </summary>
		/// <param name="instrument">Instrument</param>
		public void PlayInstrumentSchool(eInstruments instrument)
		{
			this.drumKit.PlayInstrumentSchool(instrument);
		}

		/// <summary>
		/// Play drum sound
		/// </summary>
		/// <param name="instrument">Instrument</param>
		/// <param name="sound">Sound</param>
		public void PlayInstrumentSound(eInstruments instrument, int sound)
		{
			this.drumKit.PlayInstrumentSound(instrument, sound);
		}

		/// <summary>
		/// Select drum sound
		/// </summary>
		/// <param name="instrument">Instrument</param>
		/// <param name="sound">Sound</param>
		public void SelectInstrumentSound(eInstruments instrument, int sound)
		{
			this.drumKit.SetSound(instrument, sound);
		}

		/// <summary>
		/// Get current drum kit
		/// </summary>
		/// <returns>Drums</returns>
		public DrumKit GetDrumKit()
		{
			return this.drumKit;
		}

		/// <summary>
		/// Get list of sound names for current drum kit.
		/// </summary>
		/// <param name="instrument">Instrument</param>
		/// <returns>An array of names</returns>
		public string[] GetInstrumentSoundList(eInstruments instrument)
		{
			return drumKit.GetInstrumentSoundList(instrument);
		}

		/// <summary>
		/// Get the sound id for the current instrument
		/// </summary>
		/// <param name="instrument">Instrument</param>
		/// <returns>Current sound Id</returns>
		public int GetInstrumentCurrentSoundId(eInstruments instrument)
		{
			return drumKit.GetInstrumentCurrentSoundId(instrument);
		}

		/// <summary>
		/// Play arcade song (On TryForFree in Menus)
		/// </summary>
		/// <param name="index">Song index</param>
		public void PlayArcadeSong(int index)
		{
			this.arcadeCue.PlayArcadeSong(index);
			// A menu preview halves both the menu playlist volume and the "Music" category volume.
			playlist.SetVolume(0.5f);
			SetVolume(0.5f);
		}

		/// <summary>
		/// Play the selected song
		/// </summary>
		/// <param name="gig">Gig mode</param>
		public void PlaySong(bool gig)
		{
			// The menu playlist is switched off before the arcade song starts, so the two never
			// play at the same time.
			playlist.SetState(ePlaylistState.NotPlay);
			this.arcadeCue.StartArcade(gig);
		}

		/// <summary>
		/// Stop arcade mode
		/// </summary>
		public void StopSong()
		{
			this.arcadeCue.StopArcade();
		}

		/// <summary>
		/// Select the arcade song
		/// </summary>
		/// <param name="numSong">Song index</param>
		public void SelectArcadeSong(int numSong)
		{
			this.arcadeCue.SelectSong(numSong);
		}

		/// <summary>
		/// Pause the song (Selected at start of the update)
		/// </summary>
		public void PauseSong()
		{
			this.arcadeCue.PauseArcade();
		}

		/// <summary>
		/// Resume the song (Selected at start of the update)
		/// </summary>
		public void ResumeSong()
		{
			this.arcadeCue.ResumeArcade();
		}

		/// <summary>
		/// Set miss applauses
		/// </summary>
		/// <param name="gameTime">Elapsed game time</param>
		public void ArcadeMiss(GameTime gameTime)
		{
			this.arcadeCue.SetMiss(gameTime);
		}

		/// <summary>
		/// UnSet miss applauses
		/// </summary>
		public void ArcadeNotMiss()
		{
			this.arcadeCue.SetNotMiss();
		}

		/// <summary>
		/// Get the list of songs
		/// </summary>
		/// <returns>The name of the song list</returns>
		public string[] GetArcadeSongList()
		{
			return this.arcadeCue.GetNameSongs();
		}

		/// <summary>
		/// Check if song is playing
		/// </summary>
		/// <returns>true if the song is playing</returns>
		public bool IsSongPlaying()
		{
			return this.arcadeCue.IsSongPlaying();
		}

		/// <summary>
		/// Set main volume
		/// </summary>
		/// <param name="volume">Volume</param>
		public void SetVolume(float volume)
		{
			// This sets the volume of the XACT "Music" category as a whole, not of one cue.
			this.audioEngine.GetCategory("Music").SetVolume(volume);
		}

		/// <summary>
		/// Preview a jam loop
		/// </summary>
		/// <param name="loopIndex">Loop index</param>
		public void PreviewJamLoop(int loopIndex)
		{
			this.jamCue.PlayLoop(loopIndex);
		}

		/// <summary>
		/// Stop jam loop
		/// </summary>
		public void StopJamLoop()
		{
			this.jamCue.StopJam();
		}

		/// <summary>
		/// Update current jam
		/// </summary>
		/// <param name="gameTime">Elapsed game time</param>
		/// <param name="metro">Play metronome</param>
		public void UpdateJam(GameTime gameTime, bool metro)
		{
			this.jamCue.Update(gameTime, metro);
		}

		/// <summary>
		/// Play jam song
		/// </summary>
		public void PlayJamSong()
		{
			this.jamCue.StartJamSession();
		}

		/// <summary>
		/// Select playlist for jam session
		/// </summary>
		/// <param name="songs">Loop ids of the playlist</param>
		public void SelectJamSong(int[] songs)
		{
			this.jamCue.SelectSong(songs);
		}

		/// <summary>
		/// Pause jam cue
		/// </summary>
		public void PauseJam()
		{
			this.jamCue.PauseJam();
		}

		/// <summary>
		/// Resume jam cue
		/// </summary>
		public void ResumeJam()
		{
			this.jamCue.ResumeJam();
		}

		/// <summary>
		/// Get the jam loop names
		/// </summary>
		/// <returns>Loop names array</returns>
		public string[] GetLoopNames()
		{
			return this.jamCue.GetLoopNames();
		}

		/// <summary>
		/// Get the jam current loop id
		/// </summary>
		/// <returns>Loop id</returns>
		public int GetCurrentJamLoopID()
		{
			return this.jamCue.GetCurrentLoopID();
		}

		/// <summary>
		/// Check if playlist of jam has one song
		/// </summary>
		/// <returns>true if the playlist has only one song</returns>
		public bool HasPlayListOneSong()
		{
			return this.jamCue.HasPlayListOneSong();
		}

		/// <summary>
		/// Play record song
		/// </summary>
		public void PlayRecordSong()
		{
			this.recordCue.StartRecordSession();
		}

		/// <summary>
		/// Stop record cue
		/// </summary>
		public void StopRecording()
		{
			this.recordCue.StopRecord();
		}

		/// <summary>
		/// Select playlist for recording
		/// </summary>
		/// <param name="songs">Loop ids of the playlist</param>
		public void SelectRecordPlaylist(int[] songs)
		{
			this.recordCue.SelectPlaylist(songs);
		}

		/// <summary>
		/// Get recorded playlist
		/// </summary>
		/// <returns>Recorded playlist</returns>
		public int[] GetRecordPlaylist()
		{
			return this.recordCue.GetPlaylist();
		}

		/// <summary>
		/// Get the current loop from the current record session
		/// </summary>
		/// <returns>Loop name</returns>
		public string GetCurrentRecordLoop()
		{
			return this.recordCue.GetCurrentLoop();
		}

		/// <summary>
		/// Pause recording cue
		/// </summary>
		public void PauseRecord()
		{
			this.recordCue.PauseRecord();
		}

		/// <summary>
		/// Resume recording cue
		/// </summary>
		public void ResumeRecord()
		{
			this.recordCue.ResumeRecord();
		}

		/// <summary>
		/// Check if the current record has finished
		/// </summary>
		/// <returns>True if finished otherwise false</returns>
		public bool CheckEndRecording()
		{
			return this.recordCue.CheckEndRecording();
		}

		/// <summary>
		/// Play background song
		/// </summary>
		/// <param name="index">Song index</param>
		public void PlayBackgroundSong(int index)
		{
			// The song is selected first, because PlaySelectedSong plays whatever song is
			// currently selected.
			this.arcadeCue.SelectSong(index);
			this.arcadeCue.PlaySelectedSong();
		}

		/// <summary>
		/// Set play list background state
		/// </summary>
		/// <param name="state">State desired</param>
		public void SetPlaylistState(ePlaylistState state)
		{
			playlist.SetState(state);
		}

		/// <summary>
		/// Draw play list
		/// </summary>
		public void DrawPlaylist(SpriteBatch spriteBatch)
		{
			playlist.Draw(spriteBatch);
		}

		/// <summary>
		/// Play FX
		/// </summary>
		/// <param name="sound">Sound index</param>
		public void PlayFX(eFXSound sound)
		{
			this.fxCue.PlayFX(sound);
		}

		/// <summary>
		/// Stop FX loop
		/// </summary>
		public void StopFXLoop()
		{
			this.fxCue.StopFXLoop();
		}

		/// <summary>
		/// Play menu enter
		/// </summary>
		public void PlayMenuEnter()
		{
			this.fxCue.PlayMenuEnter();
		}

		/// <summary>
		/// Play menu move
		/// </summary>
		public void PlayMenuMove()
		{
			this.fxCue.PlayMenuMove();
		}

		/// <summary>
		/// Play menu back
		/// </summary>
		public void PlayMenuBack()
		{
			this.fxCue.PlayMenuBack();
		}

		/// <summary>
		/// Play menu add
		/// </summary>
		public void PlayMenuAdd()
		{
			this.fxCue.PlayMenuAdd();
		}

		/// <summary>
		/// Play menu remove
		/// </summary>
		public void PlayMenuRemove()
		{
			this.fxCue.PlayMenuRemove();
		}

		/// <summary>
		/// Play menu move list
		/// </summary>
		public void PlayMenuMoveList()
		{
			this.fxCue.PlayMenuMoveList();
		}

		/// <summary>
		/// Play pop up move
		/// </summary>
		public void PlayPopUpMove()
		{
			this.fxCue.PlayPopUpMove();
		}
	}
}
