/*
 * Keeps the tallies of one arcade round (perfects, goods, poors and misses) along with a score
 * that rises 4, 3 or 1 for the first three, and plays them back on a results screen. Reset starts
 * a round with the move total, and the Inc methods count hits during play. Update is then called
 * each frame to raise the shown numbers step by step in the order misses, poors, goods, perfects
 * and successful hits, before stamping the medal. DrawBackStage shows only the stages Update has
 * reached, and Enter or B jumps straight to the end. GetMedal turns the score into a medal and
 * stores it for the character image.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ABand
{
    /// <summary>
    /// Sprite indices of the arcade results: the player figure and the medal per result.
    /// </summary>
    public enum eSpriteAciertojuego
    {
        /// <summary>
        /// The members are cast to int for GetSpritePosition, so their order decides which sprite
        /// index each name picks; reordering them changes the image drawn.
        /// </summary>
        boynoimagen, medaloro, chicanoimagen, medalplata, chicoimagen, medalbronce, chicoimagensiguela,
    }

  public class ArcadeStats
  {
    // CONSTANTS
    private const int INCREMENT = 5;

    // Our Game
    private readonly Game1 game;

    // Attributes
    private int score;
    private string scoreString = "0";
    /// <summary>
    /// totalHits holds the move count handed to Reset and divides the percentage and the grade.
    /// succesHits is only filled in by Update, as perfects plus goods plus poors, once the hit
    /// stage starts.
    /// </summary>
    private int perfects, goods, poors, misses, totalHits, succesHits;

    // Draw state
    private bool drawPerf, drawGood, drawPoor, drawHits, drawMedal;

    // What we are drawing
    private int auxPerf, auxGood, auxPoor, auxMiss, auxHits;

    // Current stats
    private eMedalType currentMedal;

    public ArcadeStats(Game1 game)
    {
      // The game supplies the sound and input services and the text drawing calls; Reset must
      // still run before Update, since only Reset starts the shown counters at -1 and sets the
      // move total.
      this.game = game;
    }

    public void Update()
    { 
      // Up misses
      if (!drawPoor)
      {
        // Each stage adds 5 per call, kept between 0 and the real count, and stops once the next
        // stage has begun; a stage starts when the previous shown number equals its real count.
        // For example, with 12 misses the shown value goes -1, 4, 9, 12 over three frames, and
        // poors begin on that third frame.
        auxMiss = MoreMathHelper.Clamp(auxMiss + INCREMENT, 0, misses);

        if (auxMiss % 90 == 0)
        {
          IAudioManagerService audioService =
           (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
          audioService.PlayFX(eFXSound.TickNumbers);
        }
      }
      // Up poors
      if (!drawGood && auxMiss == misses)
      {
        // drawPoor both makes DrawBackStage show poors and stops the miss stage above from running
        // again; each later flag does the same for its own stage.
        drawPoor = true;
        auxPoor = MoreMathHelper.Clamp(auxPoor + INCREMENT, 0, poors);

        if (auxPoor % 90 == 0)
        {
          IAudioManagerService audioService =
           (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
          audioService.PlayFX(eFXSound.TickNumbers);
        }
      }
      // Up goods
      if (!drawPerf && auxPoor == poors)
      {
        drawGood = true;
        auxGood = MoreMathHelper.Clamp(auxGood + INCREMENT, 0, goods);

        if (auxGood % 90 == 0)
        {
          IAudioManagerService audioService =
           (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
          audioService.PlayFX(eFXSound.TickNumbers);
        }
      }
      // Up perfects
      if (!drawHits && auxGood == goods)
      {
        drawPerf = true;
        auxPerf = MoreMathHelper.Clamp(auxPerf + INCREMENT, 0, perfects);

        if (auxPerf % 90 == 0)
        {
          IAudioManagerService audioService =
           (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
          audioService.PlayFX(eFXSound.TickNumbers);
        }
      }
      // Up hits
      if (!drawMedal && auxPerf == perfects)
      {
        drawHits = true;
        // succesHits is set here and not in the Inc methods, so until this stage it holds the 0
        // from Reset; auxHits starting at -1 keeps the medal check below from matching that 0
        // early.
        succesHits = perfects + goods + poors;
        auxHits = MoreMathHelper.Clamp(auxHits + INCREMENT, 0, succesHits);

        if (auxHits % 90 == 0)
        {
          IAudioManagerService audioService =
           (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
          audioService.PlayFX(eFXSound.TickNumbers);
        }
      }
      // Paint Medal
      if (auxHits == succesHits && !drawMedal)
      {
        drawMedal = true;
        IAudioManagerService audioService =
         (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
        audioService.PlayFX(eFXSound.Stamp);
      }

      // Input is read after the stages, so a skip this frame overrides whatever they just counted
      // before the next draw.
      ProcessInput();
    }

    public void DrawBackStage(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet, bool gig)
    {
      // Drawing
      // Title Result
      game.DrawString20(spriteBatch, eAlignment.Left, Strings.A_Results, CommonText.MBS_TITLE, 0, Color.Black);

      // Perfects
      if (drawPerf)
      {
        game.DrawString14(spriteBatch, eAlignment.Left, Strings.A_Awesome + ": ", CommonText.MBS_PERFECT, 0, Color.Black);
        game.DrawString14(spriteBatch, eAlignment.Centre, auxPerf.ToString(), CommonText.MBS_PERFECT_N, 0, Color.White);
      }

      // Goods
      if (drawGood)
      {
        game.DrawString14(spriteBatch, eAlignment.Left, Strings.A_Great + ": ", CommonText.MBS_GOOD, 0, Color.Black);
        game.DrawString14(spriteBatch, eAlignment.Centre, auxGood.ToString(), CommonText.MBS_GOOD_N, 0, Color.White);
      }

      // Poors
      if (drawPoor)
      {
        game.DrawString14(spriteBatch, eAlignment.Left, Strings.A_Poor + ": ", CommonText.MBS_POOR, 0, Color.Black);
        game.DrawString14(spriteBatch, eAlignment.Centre, auxPoor.ToString(), CommonText.MBS_POOR_N, 0, Color.White);
      }

      // Misses
      game.DrawString14(spriteBatch, eAlignment.Left, Strings.A_Miss + ": ", CommonText.MBS_MISS, 0, Color.Black);
      // Misses are drawn without a flag because they are the first stage counted.
      game.DrawString14(spriteBatch, eAlignment.Centre, auxMiss.ToString(), CommonText.MBS_MISS_N, 0, Color.White);

      // Hits
      if (drawHits)
      {
        game.DrawString14(spriteBatch, eAlignment.Left, Strings.A_Successful + ": ", CommonText.MBS_SUCESS, 0, Color.Black);
        // Integer percent of successful hits over the move total from Reset, with fractions
        // dropped: 45 hits of 60 moves gives 4500 / 60 = 75%, and 2 of 3 shows 66%.
        int prop = (auxHits * 100) / totalHits;
        game.DrawString14(spriteBatch, eAlignment.Centre, auxHits.ToString() + " (" + prop + "%)",
         CommonText.MBS_SUCESS_N, 0, Color.White);
      }

      // We come from gig
      if (gig)
      {
        // Show score if > 0
        if (drawMedal)
        {
          // The score and the character appear only after the medal is stamped. The figure follows
          // currentMedal, which only GetMedal changes, so without a GetMedal call since the last
          // Reset it stays notPlay.
          if (score > 0)
          {
            game.DrawString14(spriteBatch, eAlignment.Left, Strings.A_Score + ": ", CommonText.MBS_SCORE, 0, Color.Black);
            game.DrawString14(spriteBatch, eAlignment.Centre, score.ToString(), CommonText.MBS_SCORE_N, 0, Color.White);
          }
          // Image Character
          DrawCharacterResult(spriteBatch, spriteSheet);
        }
      }
    }

    // Reset to Zero
    public void Reset(int totalMoves)
    {
      scoreString = "0";
      score = 0;
      perfects = 0;
      goods = 0;
      poors = 0;
      misses = 0;
      // totalMoves becomes the divisor for the hit percentage and the grade, so it has to be above
      // zero.
      totalHits = totalMoves;
      succesHits = 0;

      // Draw
      drawPerf = false;
      drawGood = false;
      drawPoor = false;
      drawHits = false;
      drawMedal = false;

      // Showing
      auxPerf = -1;
      auxGood = -1;
      auxPoor = -1;
      auxMiss = -1;
      auxHits = -1;

      // None
      currentMedal = eMedalType.notPlay;
    }

    // Increment functions
    public void IncPerfects()
    {
      // Per move the most a player can gain is 4, and a miss adds nothing; scoreString is rebuilt
      // on each change so GetScoreString needs no conversion.
      perfects++;
      // Add score
      score += 4;
      scoreString = score.ToString();
    }

    public void IncGoods()
    {
      goods++;
      score += 3;
      scoreString = score.ToString();
    }

    public void IncPoors()
    {
      poors++;
      score++;
      scoreString = score.ToString();
    }

    public void IncMisses()
    {
      misses++;
    }

    public int GetTotalMoves()
    {
      return totalHits;
    }

    public int GetScore()
    {
      return score;
    }

    public string GetScoreString()
    {
      return scoreString;
    }

    /// <summary>
    /// Replaces the tallied score and keeps the cached string in step; the counts of each kind are
    /// left as they are.
    /// </summary>
    public void SetScore(int scoreIn)
    {
      score = scoreIn;
      scoreString = score.ToString();
    }

    /// <summary>
    /// True once the medal stage has run or the player skipped with Enter or B.
    /// </summary>
    public bool Complete()
    {
      return drawMedal;
    }

    public eMedalType GetMedal()
    {
      // grade runs from 0 to 10, as the profile's medal does. For example, a score of 200 over 60
      // moves gives 2000 / 240 = 8.3, which is silver.
      float grade = (float)score * 10 / (totalHits * 4);

      // Over 9 gives gold, over 7.5 silver, and any other score above zero bronze.
      if (grade > 9)
      {
        currentMedal = eMedalType.gold;
        return currentMedal;
      }
      else if (grade > 7.5)
      {
        currentMedal = eMedalType.silver;
        return currentMedal;
      }
      else if (grade > 0)
      {
        currentMedal = eMedalType.bronze;
        return currentMedal;
      }
      // The comparisons are strict, so a grade of exactly 9 is silver and exactly 7.5 is bronze; a
      // grade of 0 or below gives notPlay. Each branch also stores its result in currentMedal for
      // DrawCharacterResult.
      currentMedal = eMedalType.notPlay;
      return currentMedal;
    }

    // Player Input
    void ProcessInput()
    {
      IInputManagerInterface inputManager =
       (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));

      // Enter or B jumps every shown number to its real count and sets all draw flags, so Update
      // runs no further stage and Complete turns true; the stamp sound plays on each such press.
      if (inputManager.WasPressed(eInput.Enter) || inputManager.WasPressed(eInput.B))
      {
        IAudioManagerService audioService =
         (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
        audioService.PlayFX(eFXSound.Stamp);
        auxMiss = misses;
        auxPerf = perfects;
        drawPerf = true;
        auxGood = goods;
        drawGood = true;
        auxPoor = poors;
        drawPoor = true;
        // Summed directly rather than read from succesHits, which is still 0 if the hit stage
        // never started.
        auxHits = perfects + goods + poors;
        drawHits = true;
        drawMedal = true;
      }
    }
    #region SHOW CHARACTERS
    /// <summary>
    /// Gold, silver and bronze each draw their own figure at its own position plus their medal at
    /// the shared medal spot; notPlay draws a figure only, and any other value draws nothing.
    /// </summary>
    void DrawCharacterResult(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
    {
      switch (currentMedal)
      {
        case eMedalType.gold:
        {
          spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MBS_CHARAC_GOLD,
           spriteSheet.GetSpritePosition((int)eSpriteAciertojuego.boynoimagen), Color.White);
          spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MBS_LOGO_MEDAL,
           spriteSheet.GetSpritePosition((int)eSpriteAciertojuego.medaloro), Color.White);

          break;
        }
        case eMedalType.silver:
        {
          spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MBS_CHARAC_SILVER,
           spriteSheet.GetSpritePosition((int)eSpriteAciertojuego.chicanoimagen), Color.White);
          spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MBS_LOGO_MEDAL,
           spriteSheet.GetSpritePosition((int)eSpriteAciertojuego.medalplata), Color.White);
          break;
        }
        case eMedalType.bronze:
        {
          spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MBS_CHARAC_BRONZE,
           spriteSheet.GetSpritePosition((int)eSpriteAciertojuego.chicoimagen), Color.White);
          spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MBS_LOGO_MEDAL,
           spriteSheet.GetSpritePosition((int)eSpriteAciertojuego.medalbronce), Color.White);
          break;
        }
        case eMedalType.notPlay:
        {
          spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MBS_CHARAC_MISS,
           spriteSheet.GetSpritePosition((int)eSpriteAciertojuego.chicoimagensiguela), Color.White);
          break;
        }
        default:
        { 
          break;
        }
      }
    }
    #endregion
  }
}
