/*
 * Runs one arcade drum session: up to 1210 moves from a Song scroll each frame and are drawn over
 * a stage, a band, a metronome, a drum counter and a row of ten life lights. The outside manager
 * reports each hit result through SetFeedback, DecreaseCounterLights, SetElementDead and
 * SetFeedBackCounter, while Update and Draw (or their Rehearsal and Intro variants) run once per
 * frame. Lives are held in activeLights. Misses count down failsTillLight; a chosen light then
 * grows and shrinks in UpdateCounter before it is removed, and losing the last light calls
 * SetGameOver on the manager. LoadContent must run before any draw method, and InitGame must run
 * before the per-frame updates, because InitGame fills the moves and resets the counters.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;
using ContentBeat;
using SpriteSheet;

namespace ABand
{
  class GameArcade
  {
    // MEMBERS
    #region MEMBERS
    readonly Game1 game;
    /// <summary>
    /// Receives SetGameOver from UpdateCounter when the last light is removed.
    /// </summary>
    readonly ArcadeManager manager;
    SpriteBatch spriteBatch;
    /// <summary>
    /// Song index set by InitGame; it picks the stage background, and DrawBand reads it in groups
    /// of three to choose the band sprite.
    /// </summary>
    int selectedSong;
    SpriteSheetObj spriteSheetGame;
    SpriteSheetObj spriteSheetStage;
    /// <summary>
    /// Fixed capacity of the move pool; InitGame indexes arcadeSong up to song.GetNumMoves - 1, so
    /// a longer song would run past the array.
    /// </summary>
    const int MAX_NUM_MOVES=1210;
    /// <summary>
    /// Preallocated once in the constructor and reused for every song; InitGame only resets and
    /// refills the first totalMoves entries.
    /// </summary>
    readonly ArcadeElement[] arcadeSong= new ArcadeElement[MAX_NUM_MOVES];
    /// <summary>
    /// Screen position of each of the ten lights, index 0 first; DrawBallLights draws only indices
    /// below activeLights.
    /// </summary>
    readonly Vector2[] counterLights= new Vector2[10];
    /// <summary>
    /// Scratch position, written just before the dying light is drawn with scale and origin.
    /// </summary>
    Vector2 counterLightPosRot = Vector2.Zero;
    static readonly Vector2 FEEDBACK_SPEED = new Vector2(0.0f, -150.0f);
    public const float MIN_Y_POSITION=800.0f;
    const int NUM_LIGHTS=10;
    /// <summary>
    /// Counts down on each Miss or Gone; once it is zero or less, DecreaseCounterLights marks a
    /// light to die and refills it from numFailsPerLight.
    /// </summary>
    int failsTillLight;
    /// <summary>
    /// Misses allowed per light; InitGame derives it from the number of moves and the song speed.
    /// </summary>
    int numFailsPerLight;
    //
    readonly Stage stage;
    // drumkit type changes the cymbal sprite that is shown
    eDrumkitType drumkit;
    readonly ArcadeMetronome metronome = new ArcadeMetronome();
    // Feedbacks
    const int MAX_FEEDBACK=3;
    /// <summary>
    /// Three pooled popups per result; SetFeedback activates the first inactive slot, so at most
    /// three of one kind show at once and a fourth is dropped.
    /// </summary>
    readonly TempDrawableObj[] feedbackPerfect= new TempDrawableObj[MAX_FEEDBACK];
    readonly TempDrawableObj[] feedbackGood= new TempDrawableObj[MAX_FEEDBACK];
    readonly TempDrawableObj[] feedbackPoor= new TempDrawableObj[MAX_FEEDBACK];
    readonly TempDrawableObj[] feedbackMiss= new TempDrawableObj[MAX_FEEDBACK];
    // feedbackCounter
    readonly TempDrawableObj snare1On;
    readonly TempDrawableObj snare2On;
    readonly TempDrawableObj cymbal1On;
    readonly TempDrawableObj cymbal2On;
    readonly TempDrawableObj tomtomOn;
    readonly TempDrawableObj bassOn;
    // dead lights
    const int INTRO_TIMER=25;
    /// <summary>
    /// Scale of the light that is dying; it starts at 1.0 and UpdateCounter moves it by 0.05 per
    /// call.
    /// </summary>
    float ballDeadSize=1.0f;
    /// <summary>
    /// Index of the dying light, or -1 when none is dying; UpdateCounter does nothing else while it
    /// is -1.
    /// </summary>
    int ballDeadIndex=-1;
    /// <summary>
    /// True while the dying light grows and false while it shrinks.
    /// </summary>
    bool ballDeadSign=true;
    /// <summary>
    /// firstMove is the index of the earliest move not yet dead; the update and draw loops start
    /// there and stop at totalMoves.
    /// </summary>
    int activeLights, totalMoves, firstMove;
    int introTimer=INTRO_TIMER;
    /// <summary>
    /// Absolute game time in milliseconds until which the skull sprite shows; UpdateCounter sets it
    /// back to 0 once that time has passed, and 0 means the plain sprite.
    /// </summary>
    double failSkullTime=0.0;
    #endregion
    // FUNCTIONS
    #region FUNCTIONS
    public GameArcade(Game1 gameIn, ArcadeManager managerIn)
    {
      game= gameIn;
      manager= managerIn;
      stage= new Stage(game);
      // prepare array for moves
      for (int i=0; i < MAX_NUM_MOVES; i++)
      {
        // Elements are created once here so that InitGame only needs Reset and InitElement on
        // them.
        arcadeSong[i]= new ArcadeElement();
      }
      // set counter lights
      counterLights[0] = Common.A_COUNTER_LIGHTS_1;
      counterLights[1] = Common.A_COUNTER_LIGHTS_2;
      counterLights[2] = Common.A_COUNTER_LIGHTS_3;
      counterLights[3] = Common.A_COUNTER_LIGHTS_4;
      counterLights[4] = Common.A_COUNTER_LIGHTS_5;
      counterLights[5] = Common.A_COUNTER_LIGHTS_6;
      counterLights[6] = Common.A_COUNTER_LIGHTS_7;
      counterLights[7] = Common.A_COUNTER_LIGHTS_8;
      counterLights[8] = Common.A_COUNTER_LIGHTS_9;
      counterLights[9] = Common.A_COUNTER_LIGHTS_10;
      // prepare feedback arrays
      int timer=0;
      // timer is never changed and stays 0, so all three slots of each feedback array are built
      // with the same arguments.
      for(int i=0; i < MAX_FEEDBACK; i++)
      {
        feedbackPerfect[i] = new TempDrawableObj(Common.A_FEEDBACK_PERF, 200.0f, (INTRO_TIMER+timer));
        feedbackPerfect[i].Initialise(FEEDBACK_SPEED);
        feedbackGood[i] = new TempDrawableObj(Common.A_FEEDBACK_GOOD, 200.0f, (26+timer));
        feedbackGood[i].Initialise(FEEDBACK_SPEED);
        feedbackPoor[i] = new TempDrawableObj(Common.A_FEEDBACK_POOR, 200.0f, (27+timer));
        feedbackPoor[i].Initialise(FEEDBACK_SPEED);
        feedbackMiss[i] = new TempDrawableObj(Common.A_FEEDBACK_MISS, 200.0f, 24);
        feedbackMiss[i].Initialise(FEEDBACK_SPEED);
      }
      // prepare counter arrays
      snare1On = new TempDrawableObj(Common.A_DRUM_RED, 200.0f, 17);
      snare2On = new TempDrawableObj(Common.A_DRUM_GREEN, 200.0f, 19);
      cymbal1On = new TempDrawableObj(Common.A_DRUM_YELLOW, 200.0f, 13);
      cymbal2On = new TempDrawableObj(Common.A_DRUM_ORANGE, 200.0f, 15);
      tomtomOn = new TempDrawableObj(Common.A_DRUM_BLUE, 200.0f, 21);
      bassOn = new TempDrawableObj(Common.A_DRUM_BASS, 200.0f, 23);
    }
    /// <summary>
    /// Stores the shared SpriteBatch and game sheet and loads the stage sheet; every draw method
    /// uses these fields without checking them, so this must run first.
    /// </summary>
    public void LoadContent(SpriteBatch spriteBatchIn, SpriteSheetObj spriteSheetGameIn)
    {
      spriteBatch = spriteBatchIn;
      spriteSheetGame= spriteSheetGameIn;
      spriteSheetStage= game.Content.Load<SpriteSheetObj>("Content\\Textures\\HDReady\\Stage\\Stage");
      stage.LoadContent();
    }
    public void Update(GameTime gameTime, double currentTime)
    {
      // Frame time in seconds; a 16.67 ms frame gives about 0.0167.
      float delta = (float)gameTime.ElapsedGameTime.TotalMilliseconds/1000.0f;
      metronome.Update(gameTime);
      // Walks moves from firstMove. When an element's Update returns false the walk stops, so
      // later moves are not updated this frame. A move that has scrolled to Y <= -40 is killed and
      // firstMove advanced, and the loop then goes on to the next element.
      for (int i=firstMove; i < totalMoves; i++)
      {
        if (!arcadeSong[i].Update(currentTime, delta))
          break;
        if (arcadeSong[i].GetPosition0().Y <= -40.0f)
        {
          firstMove++;
          arcadeSong[i].SetDead();
        }
      }
      // Feedback and counter
      for (int i=0; i < MAX_FEEDBACK; i++)
      {
        feedbackPerfect[i].UpdateColorPosition(gameTime);
        feedbackGood[i].UpdateColorPosition(gameTime);
        feedbackPoor[i].UpdateColorPosition(gameTime);
        feedbackMiss[i].UpdateColorPosition(gameTime);
      }
      snare1On.Update(gameTime);
      snare2On.Update(gameTime);
      cymbal1On.Update(gameTime);
      cymbal2On.Update(gameTime);
      tomtomOn.Update(gameTime);
      bassOn.Update(gameTime);
      // stage
      stage.UpdateArcade(gameTime);
      // Update arcade counter
      UpdateCounter(gameTime);
    }
    /// <summary>
    /// Same as Update, but moves die at Y &lt;= -20 and UpdateCounter is not called, so in this
    /// mode the dying-light animation, light loss and the skull timer never advance.
    /// </summary>
    public void UpdateRehearsal(GameTime gameTime, double currentTime)
    {
      float delta = (float)gameTime.ElapsedGameTime.TotalMilliseconds/1000.0f;
      metronome.Update(gameTime);
      for (int i=firstMove; i < totalMoves; i++)
      {
        if (!arcadeSong[i].Update(currentTime, delta))
          break;
        if (arcadeSong[i].GetPosition0().Y <= -20.0f)
        {
          firstMove++;
          arcadeSong[i].SetDead();
        }
      }
      // Feedback and counter
      for (int i=0; i < MAX_FEEDBACK; i++)
      {
        feedbackPerfect[i].UpdateColorPosition(gameTime);
        feedbackGood[i].UpdateColorPosition(gameTime);
        feedbackPoor[i].UpdateColorPosition(gameTime);
        feedbackMiss[i].UpdateColorPosition(gameTime);
      }
      snare1On.Update(gameTime);
      snare2On.Update(gameTime);
      cymbal1On.Update(gameTime);
      cymbal2On.Update(gameTime);
      tomtomOn.Update(gameTime);
      bassOn.Update(gameTime);
      // stage
      stage.UpdateArcadeRehearsal(gameTime);
    }
    /// <summary>
    /// Advances only the stage and the metronome; moves, popups and drum overlays stay frozen.
    /// </summary>
    public void UpdateStage(GameTime gameTime)
    {
      stage.UpdateArcade(gameTime);
      metronome.Update(gameTime);
    }
    /// <summary>
    /// Draws back to front: stage, band, focus, scaffolding, metronome, counter, lights, moves and,
    /// last, the popups, so the popups appear over the moves.
    /// </summary>
    public void Draw()
    {
      // Stage Background
      stage.DrawArcade(spriteBatch, spriteSheetStage, selectedSong);
      // Band in the background
      DrawBand();
      // Stage Focus, set in Focus 
      stage.DrawFocus(spriteBatch, spriteSheetStage);
      // Stage Scaffolding -> After the focus
      spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Vector2.Zero, spriteSheetStage.GetSpritePosition(9), Color.White);
      // Metronome
      metronome.Draw(spriteBatch, spriteSheetGame, 40);
      // Counter
      DrawCounter();
      // Drawn after DrawCounter so the lights sit over the counter ball sprite.
      DrawBallLights();
      // Feedback and counter
      DrawBeats();
      for (int i=0; i < MAX_FEEDBACK; i++)
      {
        feedbackPerfect[i].Draw(spriteBatch, spriteSheetGame);
        feedbackGood[i].Draw(spriteBatch, spriteSheetGame);
        feedbackPoor[i].Draw(spriteBatch, spriteSheetGame);
        feedbackMiss[i].Draw(spriteBatch, spriteSheetGame);
      }
    }
    /// <summary>
    /// Same layering as Draw, but with the rehearsal stage background and without the life lights.
    /// </summary>
    public void DrawRehearsal()
    {
      // Stage Background
      stage.DrawArcadeRehearsal(spriteBatch, spriteSheetStage);
      // Band in the background
      DrawBand();
      // Stage Focus, set in Focus
      stage.DrawFocus(spriteBatch, spriteSheetStage);
      // Stage Scaffolding -> After the focus
      spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Vector2.Zero, spriteSheetStage.GetSpritePosition(9), Color.White);
      // Metronome
      metronome.Draw(spriteBatch, spriteSheetGame, 40);
      // Counter
      DrawCounter();
      // Feedback and counter
      DrawBeats();
      for (int i=0; i < MAX_FEEDBACK; i++)
      {
        feedbackPerfect[i].Draw(spriteBatch, spriteSheetGame);
        feedbackGood[i].Draw(spriteBatch, spriteSheetGame);
        feedbackPoor[i].Draw(spriteBatch, spriteSheetGame);
        feedbackMiss[i].Draw(spriteBatch, spriteSheetGame);
      }
    }
    /// <summary>
    /// Shows the lights filling up one by one. introTimer is post-decremented, so the test sees the
    /// old value: from 25 it passes on the 26th call, one light is added every 26 calls, and ten
    /// lights take 260 calls.
    /// </summary>
    public void DrawIntro()
    {
      // Stage Background
      stage.DrawArcade(spriteBatch, spriteSheetStage, selectedSong);
      // Band in the background
      DrawBand();
      // Stage Focus, set in Focus 
      stage.DrawFocus(spriteBatch, spriteSheetStage);
      // Stage Scaffolding -> After the focus
      spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Vector2.Zero, spriteSheetStage.GetSpritePosition(9), Color.White);
      // Metronome
      metronome.Draw(spriteBatch, spriteSheetGame, 40);
      // Counter
      DrawCounter();
      // Counter ball intro
      if (introTimer-- == 0 && activeLights < NUM_LIGHTS)
      {
        IAudioManagerService audioManager= (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
        audioManager.PlayFX(eFXSound.PopLives);
        // Clamped so the intro never shows more than NUM_LIGHTS lights.
        activeLights= MoreMathHelper.ClampMaxInt(activeLights+1, NUM_LIGHTS);
        introTimer = INTRO_TIMER;
      }
      DrawBallLights();
    }
    public void DrawRehearsalIntro()
    {
      // Stage Background
      stage.DrawArcadeRehearsal(spriteBatch, spriteSheetStage);
      // Band in the background
      DrawBand();
      // Stage Focus, set in Focus
      stage.DrawFocus(spriteBatch, spriteSheetStage);
      // Stage Scaffolding -> After the focus
      spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Vector2.Zero, spriteSheetStage.GetSpritePosition(9), Color.White);
      // Metronome
      metronome.Draw(spriteBatch, spriteSheetGame, 40);
      // Counter
      DrawCounter();
    }
    /// <summary>
    /// Sets full lives whatever count the intro reached.
    /// </summary>
    public void StartGame(GameTime gameTime)
    {
      // Lives Counter
      activeLights= NUM_LIGHTS;
      stage.SmallFocusRandom(gameTime);
    }
    /// <summary>
    /// Prepares a new song. Reset runs first to clear firstMove, totalMoves, lights and dying-light
    /// state; then each move is rebuilt from the song's beat elements, and the lives budget, stage
    /// and popups are set up.
    /// </summary>
    public void InitGame(Song song, int selectedSongIn, GameTime gameTime, eDrumkitType drumkitIn)
    {
      // selected song
      selectedSong= selectedSongIn;
      // metronome
      metronome.SetSpeed(song.GetSpeed);
      // reset values
      Reset();
      // set drumkit type
      drumkit = drumkitIn;
      // initialise moves and instruments
      int i0= (int)eInstruments.None, i1= (int)eInstruments.None, i2= (int)eInstruments.None;
      // For each move only the first three entries of instrList are copied; any further entries
      // are ignored.
      for (int i=0; i < song.GetNumMoves; i++)
      {
        // Go through instrList and gets the instrument till there are three instruments
        for (int j=0; j < song.GetBeatElement(i).instrList.Count; j++)
        {
          switch (j)
          {
            case 0:
              i0 = song.GetBeatElement(i).instrList[j].instrument;
              break;
            case 1:
              i1 = song.GetBeatElement(i).instrList[j].instrument;
              break;
            case 2:
              i2 = song.GetBeatElement(i).instrList[j].instrument;
              break;
            default:
              break;
          }
        }
        // The element is reset with the song speed before InitElement gives it its time and
        // instruments.
        arcadeSong[i].Reset(song.GetSpeed);
        arcadeSong[i].InitElement(song.GetBeatElement(i).time, (eInstruments)i0, (eInstruments)i1, (eInstruments)i2);
        // reset instruments
        i0=(int)eInstruments.None;
        i1=(int)eInstruments.None;
        i2=(int)eInstruments.None;
      }
      // totalMoves is set only after the loop, so the update and draw loops see the new song only
      // once it is fully built.
      totalMoves= song.GetNumMoves;
      // set health
      if (song.GetSpeed == 500.0f)
        numFailsPerLight= totalMoves / 50;
      else
        numFailsPerLight= totalMoves / 30;
      // Example: 600 moves at speed 500 give 600 / 50 = 12 misses per light, and at any other
      // speed 600 / 30 = 20. Because of integer division, fewer than 50 or 30 moves gives 0.
      failsTillLight=numFailsPerLight;
      // Stage
      stage.InitialiseArcade(gameTime, 17);
      // reset temporary drawable objects
      for (int i=0; i < MAX_FEEDBACK; i++)
      {
        // Clears popups left over from the previous song.
        feedbackPerfect[i].ResetObject();
        feedbackGood[i].ResetObject();
        feedbackPoor[i].ResetObject();
        feedbackMiss[i].ResetObject();
      }
    }
    // Updates the counter function
    public void DecreaseCounterLights(GameTime gameTime)
    {
      // Acts only once failsTillLight has run out. It marks the top light (activeLights - 1) to
      // die, restarts its grow phase at scale 1, starts the skull timer and refills
      // failsTillLight. The light is removed later by UpdateCounter, not here.
      if (failsTillLight<=0 )
      {
        ballDeadIndex= activeLights-1;
        ballDeadSign=true;
        ballDeadSize= 1.0f;
        // Update failSkull time
        failSkullTime= gameTime.TotalGameTime.TotalMilliseconds+Common.A_SKULL_FAIL_TIME;
        failsTillLight=numFailsPerLight;
      }
    }
    public void SetFeedback(GameTime gameTime, BeatElement beat, eMoveResult result, bool isGig)
    {
      switch(result)
      {
        case eMoveResult.Perfect:
        {
          // Update feedback
          for (int i=0; i < MAX_FEEDBACK; i++)
          {
            // Activates the first idle Perfect popup; if all three are busy, nothing new is shown.
            if (feedbackPerfect[i].IsActive() == false)
            {
              feedbackPerfect[i].ActivateObject();
              break;
            }
          }
          // stage focus
          stage.BigFocusOn(gameTime, beat);
          // check if stage should light up in a gig
          if (isGig && stage.ActivateTile(gameTime))
          {
            // In a gig, a Perfect that activates a tile restores one light, clamped to 10, and
            // refills failsTillLight. Setting ballDeadSign makes a shrinking light grow again,
            // while ballDeadIndex stays as it was.
            IAudioManagerService audioManager= (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioManager.PlayFX(eFXSound.CrowdGood);
            ballDeadSign=true;
            failsTillLight=numFailsPerLight;
            activeLights = MoreMathHelper.ClampMaxInt(activeLights+1, NUM_LIGHTS);
            stage.BigFocusWhiteOn();
          }
        }
        break;
        case eMoveResult.Good:
        {
          // Update feedback
          for (int i=0; i < MAX_FEEDBACK; i++)
          {
            if (feedbackGood[i].IsActive() == false)
            {
              feedbackGood[i].ActivateObject();
              break;
            }
          }
          // stage focus
          stage.BigFocusOn(gameTime, beat);
        }
        break;
        case eMoveResult.Poor:
        {
          // Update feedback
          for (int i=0; i < MAX_FEEDBACK; i++)
          {
            if (feedbackPoor[i].IsActive() == false)
            {
              feedbackPoor[i].ActivateObject();
              break;
            }
          }
          // stage focus
          stage.BigFocusOn(gameTime, beat);
        }
        break;
        case eMoveResult.Miss:
        {
          // A Miss costs one from the fail budget and shows a popup, but sets no stage focus.
          failsTillLight--;
          // Update feedback
          for (int i=0; i < MAX_FEEDBACK; i++)
          {
            if (feedbackMiss[i].IsActive() == false)
            {
              feedbackMiss[i].ActivateObject();
              break;
            }
          }
        }
        break;
        case eMoveResult.Gone:
        {
          // Gone only costs one from the fail budget: no popup and no focus.
          failsTillLight--;
        }
        break;
      }
    }
    // Get an arcade element to check in managers
    public ArcadeElement GetElement(int index)
    {
      // No bounds check of its own; index must be within 0..1209.
      return arcadeSong[index];
    }
    // Set an arcade element dead from outside (like having missed it)
    public void SetElementDead(int index)
    {
      // Advances firstMove by one whatever the index is, so firstMove stays correct only if
      // callers kill moves in order starting at firstMove.
      arcadeSong[index].SetDead();
      firstMove++;
    }
    // For the stage
    public void SmallFocusOn(GameTime gameTime)
    {
      stage.SmallFocusOn(gameTime);
    }
    public void SmallFocusOff()
    {
      stage.SmallFocusOff();
    }
    public void BigFocusAllOn(GameTime gameTime, Color color)
    {
      stage.BigFocusAllOn(gameTime, color);
    }
    public void SetFeedBackCounter(InstrInput instruments)
    {
      // Instrument slots are filled in order, so the first None ends the list. Later slots are
      // never read.
      if (instruments.instrument1 == (int)eInstruments.None)
        return;
      SetFeedBackCounterFromInstrument((eInstruments)instruments.instrument1);
      if (instruments.instrument2 == (int)eInstruments.None)
        return;
      SetFeedBackCounterFromInstrument((eInstruments)instruments.instrument2);
      if (instruments.instrument3 == (int)eInstruments.None)
        return;
      SetFeedBackCounterFromInstrument((eInstruments)instruments.instrument3);
    }
    #endregion
    // INTERNAL LOGIC
    #region INTERNAL LOGIC
    void UpdateCounter(GameTime gameTime)
    {
      // update fail
      failSkullTime = failSkullTime > gameTime.TotalGameTime.TotalMilliseconds ? failSkullTime : 0.0;
      // Nothing to update
      if (ballDeadIndex == -1)
        return;
      // Dying-light trace: from 1.0 the size grows by 0.05 per call for about ten calls to about
      // 1.5, then the sign update at the end clears ballDeadSign and it shrinks for about thirty
      // calls until it reaches 0 or below.
      ballDeadSize+= ballDeadSign ? 0.05f : -0.05f;
      // the counter ball disappears
      if (ballDeadSize <= 0.0f || failsTillLight == 0)
      {
        // On removal it plays two sounds, clears the dying state, refills failsTillLight and drops
        // one light. Removal also happens early if failsTillLight reaches exactly zero again while
        // the light is dying.
        IAudioManagerService audioManager= (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
        audioManager.PlayFX(eFXSound.PopLives);
        audioManager.PlayFX(eFXSound.CrowdBad);
        ballDeadIndex=-1;
        ballDeadSign= true;
        failsTillLight= numFailsPerLight;
        activeLights--;
        // Lives inform of manager
        if (activeLights == 0)
        {
          // stage
          SmallFocusOn(gameTime);
          // At zero lights the stage turns red and the manager is told; later calls return early
          // because ballDeadIndex is now -1.
          BigFocusAllOn(gameTime, Color.Red);
          // inform manager
          manager.SetGameOver(gameTime);
        }
      }
      // ballDeadSign stays true only until the size reaches 1.5; once false it stays false until
      // DecreaseCounterLights or a gig Perfect sets it again.
      ballDeadSign= ballDeadSize < 1.5f && ballDeadSign;
    }
    void DrawBeats()
    {
      // Draws every live move from firstMove: its first note always, the second only when it has
      // more than one instrument, and the third only when it has exactly three.
      for (int i=firstMove; i < totalMoves; i++)
      {
        if (arcadeSong[i].IsAlive())
        {
          spriteBatch.Draw(spriteSheetGame.GetSingleTexture, arcadeSong[i].GetPosition0(), GetElementTexture(arcadeSong[i].GetInstrument0()), Color.White);
          // draw the other two moves
          if (arcadeSong[i].GetNumInstr() > 1)
          {
            spriteBatch.Draw(spriteSheetGame.GetSingleTexture, arcadeSong[i].GetPosition1(), GetElementTexture(arcadeSong[i].GetInstrument1()), Color.White);
            if (arcadeSong[i].GetNumInstr() == 3)
              spriteBatch.Draw(spriteSheetGame.GetSingleTexture, arcadeSong[i].GetPosition2(), GetElementTexture(arcadeSong[i].GetInstrument2()), Color.White);
          }
        }
      }
    }
    /// <summary>
    /// Draws the counter ball and the six static drum sprites first, then the six active-drum
    /// overlays on top of them.
    /// </summary>
    void DrawCounter()
    {
      // counter ball
      spriteBatch.Draw(spriteSheetGame.GetSingleTexture, Common.A_COUNTER, spriteSheetGame.GetSpritePosition(0), Color.White);
      // draw instruments in the counter
      spriteBatch.Draw(spriteSheetGame.GetSingleTexture, Common.A_DRUM_YELLOW, spriteSheetGame.GetSpritePosition(12), Color.White);
      // Cymbal changes for type of drumkit
      int cymbalSpriteIndex = drumkit == eDrumkitType.GH ? 14 : 42;
      // The cymbal sprite depends on the kit: 14 for GH, 42 otherwise; its overlay below uses 15
      // or 43 the same way.
      spriteBatch.Draw(spriteSheetGame.GetSingleTexture, Common.A_DRUM_ORANGE, spriteSheetGame.GetSpritePosition(cymbalSpriteIndex), Color.White);
      spriteBatch.Draw(spriteSheetGame.GetSingleTexture, Common.A_DRUM_RED, spriteSheetGame.GetSpritePosition(16), Color.White);
      spriteBatch.Draw(spriteSheetGame.GetSingleTexture, Common.A_DRUM_GREEN, spriteSheetGame.GetSpritePosition(18), Color.White);
      spriteBatch.Draw(spriteSheetGame.GetSingleTexture, Common.A_DRUM_BLUE, spriteSheetGame.GetSpritePosition(20), Color.White);
      spriteBatch.Draw(spriteSheetGame.GetSingleTexture, Common.A_DRUM_BASS, spriteSheetGame.GetSpritePosition(22), Color.White);
      snare1On.Draw(spriteBatch, spriteSheetGame);
      snare2On.Draw(spriteBatch, spriteSheetGame);
      cymbal1On.Draw(spriteBatch, spriteSheetGame);
      // Cymbal changes for type of drumkit
      cymbalSpriteIndex = drumkit == eDrumkitType.GH ? 15 : 43;
      cymbal2On.Draw(spriteBatch, spriteSheetGame, cymbalSpriteIndex);
      tomtomOn.Draw(spriteBatch, spriteSheetGame);
      bassOn.Draw(spriteBatch, spriteSheetGame);
    }
    /// <summary>
    /// Draws the lights below activeLights, drawing the dying one scaled, then the skull, whose
    /// position and sprite (4 or 5) depend on whether failSkullTime is 0.
    /// </summary>
    void DrawBallLights()
    {
      for (int i=0; i < activeLights; i++)
      {
        // Example: lights 0-3 use sprite 1, lights 4-8 sprite 2, and light 9 sprite 3.
        int spriteIndex= i <= 3 ? 1 : i > 8 ? 3 : 2; 
        if (ballDeadIndex == i)
        {
          // The position is offset by the same vector used as origin, so at scale 1 the dying
          // light sits where an ordinary light would, and it scales about that origin.
          counterLightPosRot.X= counterLights[i].X+Common.A_COUNTER_LIGHT_OR.X;
          counterLightPosRot.Y= counterLights[i].Y+Common.A_COUNTER_LIGHT_OR.Y;
          spriteBatch.Draw(spriteSheetGame.GetSingleTexture, counterLightPosRot, spriteSheetGame.GetSpritePosition(spriteIndex), Color.White,
            0.0f, Common.A_COUNTER_LIGHT_OR, ballDeadSize, SpriteEffects.None, 1.0f);
        }
        else
          spriteBatch.Draw(spriteSheetGame.GetSingleTexture, counterLights[i], spriteSheetGame.GetSpritePosition(spriteIndex), Color.White);
      }
      // when failSkullTime, change skull texture -> ball turns into skull
      spriteBatch.Draw(spriteSheetGame.GetSingleTexture, failSkullTime == 0.0 ? Common.A_COUNTER_SKULL_0 : Common.A_COUNTER_SKULL_1,
        spriteSheetGame.GetSpritePosition(failSkullTime == 0.0 ? 4 : 5), Color.White);
    }
    void DrawBand()
    {
      // The platform is drawn at half scale before the band sprite, so the band appears on top of
      // it.
      spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_PLATFORM, spriteSheetStage.GetSpritePosition(11), Color.White,
        0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 1.0f);
      // Each run of three song indices maps to one band sprite; indices outside 0..35 draw only
      // the platform.
      switch(selectedSong)
      {
        // therebels
        case 0:
        case 1:
        case 2:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_THEREBELS, spriteSheetStage.GetSpritePosition(32), Color.White);
          break;
        // tenyearvamp
        case 3:
        case 4:
        case 5:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_TENYEARVAMP, spriteSheetStage.GetSpritePosition(40), Color.White);
          break;
        // sananda
        case 6:
        case 7:
        case 8:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_SANANDA, spriteSheetStage.GetSpritePosition(38), Color.White);
          break;
        // helladonna
        case 9:
        case 10:
        case 11:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_HELLADONNA, spriteSheetStage.GetSpritePosition(36), Color.White);
          break;
        // faye
        case 12:
        case 13:
        case 14:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_FAYE, spriteSheetStage.GetSpritePosition(35), Color.White);
          break;
        // bedford
        case 15:
        case 16:
        case 17:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_BEDFORD, spriteSheetStage.GetSpritePosition(31), Color.White);
          break;
        // losrockers
        case 18:
        case 19:
        case 20:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_LOSROCKERS, spriteSheetStage.GetSpritePosition(33), Color.White);
          break;
        // justdave
        case 21:
        case 22:
        case 23:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_JUSTDAVE, spriteSheetStage.GetSpritePosition(37), Color.White);
          break;
        // jaywalker
        case 24:
        case 25:
        case 26:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_JAYWALKER, spriteSheetStage.GetSpritePosition(34), Color.White);
          break;
        // redvelvet
        case 27:
        case 28:
        case 29:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_REDVELVET, spriteSheetStage.GetSpritePosition(41), Color.White);
          break;
        // noiseaux
        case 30:
        case 31:
        case 32:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_NOISEAUX, spriteSheetStage.GetSpritePosition(39), Color.White);
          break;
        // imaritones
        case 33:
        case 34:
        case 35:
          spriteBatch.Draw(spriteSheetStage.GetSingleTexture, Common.A_IMARITONES, spriteSheetStage.GetSpritePosition(42), Color.White);
          break;
      }
    }
    void SetFeedBackCounterFromInstrument(eInstruments instrument)
    {
      // Lights the overlay for one hit instrument; instruments with no case, such as None, light
      // nothing.
      switch(instrument)
      {
        case eInstruments.Snare1:
          snare1On.ActivateObject();
          break;
        case eInstruments.Snare2:
          snare2On.ActivateObject();
          break;
        case eInstruments.Cymbal1:
          cymbal1On.ActivateObject();
          break;
        case eInstruments.Cymbal2:
          cymbal2On.ActivateObject();
          break;
        case eInstruments.TomTom:
          tomtomOn.ActivateObject();
          // On an RB kit a TomTom hit also lights the Cymbal2 overlay.
          if (drumkit == eDrumkitType.RB)
            cymbal2On.ActivateObject();
          break;
        case eInstruments.Bass:
          bassOn.ActivateObject();
          break;
      }
    }
    Rectangle GetElementTexture(eInstruments instrument)
    {
      // Maps an instrument to its note sprite rectangle in the game sheet; DrawBeats uses it for
      // each of a move's notes.
      switch(instrument)
      {
        case eInstruments.Cymbal1:
          return spriteSheetGame.GetSpritePosition(6);
        case eInstruments.Cymbal2:
          // The note sprite for Cymbal2 also depends on the kit: 7 for GH, 41 otherwise.
          return spriteSheetGame.GetSpritePosition(drumkit == eDrumkitType.GH ? 7 : 41);
        case eInstruments.Snare1:
          return spriteSheetGame.GetSpritePosition(8);
        case eInstruments.Snare2:
          return spriteSheetGame.GetSpritePosition(9);
        case eInstruments.TomTom:
          return spriteSheetGame.GetSpritePosition(10);
        case eInstruments.Bass:
          return spriteSheetGame.GetSpritePosition(11);
        // Unknown or None instruments fall back to sprite 12.
        default:
          return spriteSheetGame.GetSpritePosition(12);
      }
    }
    void Reset()
    {
      // Clears per-song progress. With activeLights at 0, no lights show until DrawIntro or
      // StartGame adds them. failsTillLight and numFailsPerLight are left for InitGame to set
      // after the moves are built.
      totalMoves=0;
      firstMove=0;
      introTimer= INTRO_TIMER;
      activeLights=0;
      failSkullTime=0.0;
      // counter lights;
      ballDeadSize=1.0f;
      ballDeadIndex=-1;
      ballDeadSign=true;
    }
    #endregion
  }
}
