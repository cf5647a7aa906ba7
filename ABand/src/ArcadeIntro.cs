/*
 * Runs the short ticket animation shown before an arcade song starts, in a gig variant or a
 * rehearsal variant chosen by InitIntro. InitIntro places two ticket sprites to the right and
 * picks the sprite index for the second one. Update is then called every frame with the song's
 * start time and advances a three-stage state machine (In, Middle, Out). That machine is driven
 * partly by where the tickets are and partly by how many milliseconds remain until the start time.
 * Draw renders the first ticket, then the band image and song title during the Middle stage, then
 * the second ticket; about one second before the start, the Out stage also turns on focus effects
 * on the owning GameArcade.
 */
namespace ABand
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>Class ArcadeIntro</summary>
    internal class ArcadeIntro
    {
        /// <summary>The off set</summary>
        private const float OFFSET = 16F;

        /// <summary>The gi g_ in it_ po s0</summary>
        private const float GIG_INIT_POS0 = 1400F;

        /// <summary>The gi g_ in it_ po s1</summary>
        private const float GIG_INIT_POS1 = 1683F;

        /// <summary>The tri a l_ in it_ po s0</summary>
        private const float TRIAL_INIT_POS0 = 1400F;

        /// <summary>The tri a l_ in it_ po s1</summary>
        private const float TRIAL_INIT_POS1 = 1406F;

        /// <summary>The ticke t_ speed</summary>
        private const float TICKET_SPEED = 1200F;

        /// <summary>The arcade game</summary>
        private readonly GameArcade arcadeGame;

        /// <summary>The game</summary>
        private readonly Game1 game;

        /// <summary>The game time</summary>
        private GameTime gameTime;

        /// <summary>The gig</summary>
        private bool gig = true;

        /// <summary>State of the _</summary>
        private eState state;

        /// <summary>The selected song</summary>
        private int selectedSong;

        /// <summary>The ticket index</summary>
        private int ticketIndex;

        /// <summary>The secs to play</summary>
        private float secsToPlay = 5500F;

        /// <summary>The ticket pos0</summary>
        private Vector2 ticketPos0 = Vector2.Zero;

        /// <summary>The ticket pos1</summary>
        private Vector2 ticketPos1 = Vector2.Zero;

        /// <summary>Initializes a new instance of the <see cref="ArcadeIntro" /> class.</summary>
        /// <param name="gameIn">The game in.</param>
        /// <param name="gameArcade">The game arcade.</param>
        public ArcadeIntro(Game1 gameIn, GameArcade gameArcade)
        {
            // Only the two references are stored here. Positions, mode, song and state keep their
            // defaults until InitIntro runs, so InitIntro has to be called before the first Update
            // or Draw.
            this.game = gameIn;
            this.arcadeGame = gameArcade;
        }

        /// <summary>Inits the intro.</summary>
        /// <param name="gigIn">if set to <c>true</c> [gig in].</param>
        /// <param name="song">The song.</param>
        public void InitIntro(bool gigIn, int song)
        {
            // Resetting to In lets the same instance replay the intro for each new song. The In
            // stage slides both ticket pieces left until the first one lands.
            this.state = eState.In;
            this.gig = gigIn;
            this.selectedSong = song;
            // The audio service is looked up in the game's service container on each use rather
            // than kept in a field. Every sound in this class goes through this same lookup.
            IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));

            if (this.gig)
            {
                // Both pieces start to the right (X 1400 and 1683) at the Y of their resting
                // places, so they slide in horizontally only. Both move by the same amount each
                // frame, so the 283-pixel gap between them holds until one of them is clamped.
                this.ticketPos0.X = GIG_INIT_POS0;
                this.ticketPos0.Y = Common.MST_A_GIG_0.Y;
                this.ticketPos1.X = GIG_INIT_POS1;
                this.ticketPos1.Y = Common.MST_A_GIG_1.Y;
                // Only the gig variant plays a start sound here. The rehearsal variant's first
                // sound is the ticket-in effect played later from Update.
                audioManagerService.PlayFX(eFXSound.StartGig);
                // Sprite 8 is the starting image of the gig's second ticket piece. Each of the
                // three tear cues in UpdateGig moves it one sprite on, so it ends at 11.
                this.ticketIndex = 8;
            }
            else
            {
                // In the rehearsal the two pieces start only 6 pixels apart horizontally (1400 and
                // 1406), at the Y values of their rehearsal resting places.
                this.ticketPos0.X = TRIAL_INIT_POS0;
                this.ticketPos0.Y = Common.MST_A_TRIAL_0.Y;
                this.ticketPos1.X = TRIAL_INIT_POS1;
                this.ticketPos1.Y = Common.MST_A_TRIAL_1.Y;
                // The rehearsal's second piece starts at sprite 13. UpdateRehearsal advances it on
                // landing, at about 3500 ms, and on leaving, so it ends at 16.
                this.ticketIndex = 13;
            }
        }

        /// <summary>Updates the specified game time in.</summary>
        /// <param name="gameTimeIn">The game time in.</param>
        /// <param name="startTime">The start time.</param>
        public void Update(GameTime gameTimeIn, double startTime)
        {
            // The frame time is also kept in a field, although both update methods receive it as
            // an argument.
            this.gameTime = gameTimeIn;

            // The mode set by InitIntro selects the timeline. startTime is the TotalGameTime
            // value, in milliseconds, at which the song begins, and each timeline counts down
            // towards it.
            if (this.gig)
            {
                this.UpdateGig(this.gameTime, startTime);
            }
            else
            {
                this.UpdateRehearsal(this.gameTime, startTime);
            }
        }

        /// <summary>Draws the specified sprite batch.</summary>
        /// <param name="spriteBatch">The sprite batch.</param>
        /// <param name="spriteSheet">The sprite sheet.</param>
        public void Draw(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
        {
            // The first piece uses a fixed sprite: 7 for a gig and 12 for a rehearsal. Unlike the
            // second piece, it never changes during the intro.
            spriteBatch.Draw(
                spriteSheet.GetSingleTexture,
                this.ticketPos0,
                spriteSheet.GetSpritePosition(this.gig ? 7 : 12),
                Color.White);

            // Band artwork and title appear only while the tickets rest in the Middle stage, so
            // nothing shows while they slide in or out.
            if (this.state == eState.Middle)
            {
                if (this.gig)
                {
                    this.DrawContentGig(spriteBatch, spriteSheet);
                }
                else
                {
                    this.DrawContentRehearsal(spriteBatch, spriteSheet);
                }
            }

            // The second piece is issued last, after the content. Its sprite comes from
            // ticketIndex, which the tear cues advance.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, this.ticketPos1, spriteSheet.GetSpritePosition(this.ticketIndex), Color.White);
        }

        /// <summary>Updates the gig.</summary>
        /// <param name="gameTimeIn">The game time in.</param>
        /// <param name="startTime">The start time.</param>
        private void UpdateGig(GameTime gameTimeIn, double startTime)
        {
            // The value is in milliseconds and goes negative once the start time has passed. For
            // example, startTime 10000 with 4800 ms of total game time gives 5200, which falls
            // inside the ticket-in window below.
            this.secsToPlay = (float)(startTime - gameTimeIn.TotalGameTime.TotalMilliseconds);

            switch (this.state)
            {
                case eState.In:
                    // Each timed cue uses an open window 32 ms wide around a round mark, here 5200
                    // ms. The check runs on every update, so the cue fires on each frame whose
                    // countdown lies inside the window.
                    if (this.secsToPlay > 5184 && this.secsToPlay < 5216)
                    {
                        IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                        audioManagerService.PlayFX(eFXSound.TicketIn);
                    }

                    // Movement follows elapsed time, not frame count: ElapsedGameTime in seconds
                    // times 1200 pixels per second. At 60 frames per second, 16.67 ms gives about
                    // 20 pixels per frame, so a 400-pixel slide takes about 20 frames.
                    float posX = (float)(gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000) * TICKET_SPEED;
                    // Subtracting moves each piece left. The clamp keeps each piece from going
                    // past its resting X from Common.
                    this.ticketPos0.X = MoreMathHelper.ClampMin(this.ticketPos0.X - posX, Common.MST_A_GIG_0.X);
                    this.ticketPos1.X = MoreMathHelper.ClampMin(this.ticketPos1.X - posX, Common.MST_A_GIG_1.X);

                    // The stage ends when the first piece sits exactly on its resting X. The
                    // second piece is not checked, so it can still be moving if its distance is
                    // longer. The move to Middle depends on position, not on the countdown.
                    if (this.ticketPos0.X == Common.MST_A_GIG_0.X)
                    {
                        this.state = eState.Middle;
                    }
                    return;

                case eState.Middle:
                    // Three tear cues, at about 4300, 3500 and 2600 ms, each advance the second
                    // piece's sprite and return. The windows do not overlap, so at most one branch
                    // runs per frame.
                    if (this.secsToPlay > 4284 && this.secsToPlay < 4316)
                    {
                        IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                        audioManagerService.PlayFX(eFXSound.TicketTear);
                        this.ticketIndex++;
                        return;
                    }

                    // This is the second tear cue. Its early return skips the later checks for
                    // this frame.
                    if (this.secsToPlay > 3484 && this.secsToPlay < 3516)
                    {
                        IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                        audioManagerService.PlayFX(eFXSound.TicketTear);
                        this.ticketIndex++;
                        return;
                    }

                    if (this.secsToPlay > 2584 && this.secsToPlay < 2616)
                    {
                        IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                        audioManagerService.PlayFX(eFXSound.TicketTear);
                        this.ticketIndex++;
                        return;
                    }

                    // Below 2500 ms the gig intro moves to Out and plays the exit sound. The state
                    // change keeps this branch from running again.
                    if (this.secsToPlay < 2500)
                    {
                        this.state = eState.Out;
                        IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                        audioManagerService.PlayFX(eFXSound.TicketOut);
                    }
                    return;

                case eState.Out:
                    // About 1000 ms before the start, the arcade's small and big focus effects are
                    // turned on, the big one in white. This is the only place where the intro
                    // calls back into GameArcade.
                    if (this.secsToPlay > 984 && this.secsToPlay < 1016)
                    {
                        this.arcadeGame.SmallFocusOn(gameTimeIn);
                        this.arcadeGame.BigFocusAllOn(gameTimeIn, Color.White);
                    }

                    // The speed formula matches the In stage, but now the pieces move apart. The
                    // first slides left until X reaches -1400, and the second slides right back to
                    // its starting X of 1683.
                    float posX1 = (float)(gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000) * TICKET_SPEED;
                    this.ticketPos0.X = MoreMathHelper.ClampMin(this.ticketPos0.X - posX1, -TRIAL_INIT_POS0);
                    this.ticketPos1.X = MoreMathHelper.ClampMax(this.ticketPos1.X + posX1, GIG_INIT_POS1);
                    return;
            }
        }

        /// <summary>Updates the rehearsal.</summary>
        /// <param name="gameTimeIn">The game time in.</param>
        /// <param name="startTime">The start time.</param>
        private void UpdateRehearsal(GameTime gameTimeIn, double startTime)
        {
            // The countdown is the same millisecond value as in UpdateGig. The rehearsal timeline
            // shares the 5200 ms ticket-in cue and the 2500 ms exit threshold, but its tears fall
            // at different times.
            this.secsToPlay = (float)(startTime - gameTimeIn.TotalGameTime.TotalMilliseconds);

            switch (this.state)
            {
                case eState.In:
                    // The ticket-in cue at about 5200 ms matches the gig timeline.
                    if (this.secsToPlay > 5184 && this.secsToPlay < 5216)
                    {
                        IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                        audioManagerService.PlayFX(eFXSound.TicketIn);
                    }

                    float posX = (float)(gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000) * TICKET_SPEED;
                    this.ticketPos0.X = MoreMathHelper.ClampMin(this.ticketPos0.X - posX, Common.MST_A_TRIAL_0.X);
                    this.ticketPos1.X = MoreMathHelper.ClampMin(this.ticketPos1.X - posX, Common.MST_A_TRIAL_1.X);

                    // Unlike the gig timeline, the rehearsal tears the ticket as soon as the first
                    // piece lands. This moves the second piece from sprite 13 to 14 and plays the
                    // tear sound.
                    if (this.ticketPos0.X == Common.MST_A_TRIAL_0.X)
                    {
                        this.state = eState.Middle;
                        this.ticketIndex++;
                        IAudioManagerService audioManagerService1 = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                        audioManagerService1.PlayFX(eFXSound.TicketTear);
                    }
                    return;

                case eState.Middle:
                    // A single tear in the middle of the stage, at about 3500 ms, moves the sprite
                    // to 15. The early return skips the exit check on that frame.
                    if (this.secsToPlay > 3484 && this.secsToPlay < 3516)
                    {
                        this.ticketIndex++;
                        IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                        audioManagerService.PlayFX(eFXSound.TicketTear);
                        return;
                    }

                    // Leaving the Middle stage tears once more, to sprite 16, and plays the tear
                    // sound and the exit sound on the same frame.
                    if (this.secsToPlay < 2500)
                    {
                        this.state = eState.Out;
                        this.ticketIndex++;
                        IAudioManagerService audioManagerService = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                        audioManagerService.PlayFX(eFXSound.TicketTear);
                        audioManagerService.PlayFX(eFXSound.TicketOut);
                    }
                    return;

                case eState.Out:
                    // The focus cue about 1000 ms before the start matches the gig timeline.
                    if (this.secsToPlay > 984 && this.secsToPlay < 1016)
                    {
                        this.arcadeGame.SmallFocusOn(gameTimeIn);
                        this.arcadeGame.BigFocusAllOn(gameTimeIn, Color.White);
                    }

                    // The first piece slides left to X -1400 as in the gig. The second piece
                    // instead moves along Y at the same speed, its Y growing until it reaches
                    // 1400, while its X stays where it landed.
                    float posX1 = (float)(gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000) * TICKET_SPEED;
                    this.ticketPos0.X = MoreMathHelper.ClampMin(this.ticketPos0.X - posX1, -TRIAL_INIT_POS0);
                    this.ticketPos1.Y = MoreMathHelper.ClampMax(this.ticketPos1.Y + posX1, TRIAL_INIT_POS0);
                    return;
            }
        }

        /// <summary>Draws the content gig.</summary>
        /// <param name="spriteBatch">The sprite batch.</param>
        /// <param name="spriteSheet">The sprite sheet.</param>
        private void DrawContentGig(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
        {
            // selectedSong picks one of twelve band images and titles. Any value outside 0 to 11
            // matches no case and draws nothing, leaving only the two tickets.
            switch (this.selectedSong)
            {
                case 0:
                    // Each band image is drawn at 0.6 scale with no rotation and a top-left
                    // origin, at a per-band position from Common. Each song uses its own sprite
                    // index between 28 and 39.
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_THEREBELS,
                        spriteSheet.GetSpritePosition(29),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    // Songs 0 and 5 use DrawString16 and the other songs use DrawString20. Each
                    // title is centred on its anchor point.
                    this.game.DrawString16(spriteBatch, eAlignment.Centre, "Ding Dong Ding Dang", CommonText.A_INTRO_SONG, 0, Color.Black);
                    return;

                case 1:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_TENYEAR,
                        spriteSheet.GetSpritePosition(37),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Got to me", CommonText.A_INTRO_SONG, 0, Color.Black);
                    return;

                case 2:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_SANANDA,
                        spriteSheet.GetSpritePosition(35),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Recicla", CommonText.A_INTRO_SONG, 0, Color.Black);
                    return;

                case 3:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_HELLADO,
                        spriteSheet.GetSpritePosition(33),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Good things", CommonText.A_INTRO_SONG, 0, Color.Black);
                    return;

                case 4:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_FAYE,
                        spriteSheet.GetSpritePosition(32),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Don't", CommonText.A_INTRO_SONG, 0, Color.Black);
                    return;

                case 5:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_BEFORD,
                        spriteSheet.GetSpritePosition(28),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    // This title and the one for song 8 are anchored at A_INTRO_SONG2; every other
                    // gig title uses A_INTRO_SONG.
                    this.game.DrawString16(spriteBatch, eAlignment.Centre, "Kinda makes me love you", CommonText.A_INTRO_SONG2, 0, Color.Black);
                    return;

                case 6:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_ROCKERS,
                        spriteSheet.GetSpritePosition(30),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Calles y bares", CommonText.A_INTRO_SONG, 0, Color.Black);
                    return;

                case 7:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_JUSTDAVE,
                        spriteSheet.GetSpritePosition(34),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Waste", CommonText.A_INTRO_SONG, 0, Color.Black);
                    return;

                case 8:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_JAYWALKER,
                        spriteSheet.GetSpritePosition(31),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    // This is the second title anchored at A_INTRO_SONG2 instead of A_INTRO_SONG.
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Point of no return", CommonText.A_INTRO_SONG2, 0, Color.Black);
                    return;

                case 9:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_REDVELVET,
                        spriteSheet.GetSpritePosition(38),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Tonight", CommonText.A_INTRO_SONG, 0, Color.Black);
                    return;

                case 10:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_NOISEAUX,
                        spriteSheet.GetSpritePosition(36),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    // Song 10 passes 0F instead of 0 for the same argument. Both are the value
                    // zero.
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Cessation", CommonText.A_INTRO_SONG, 0F, Color.Black);
                    return;

                case 11:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_IMARI,
                        spriteSheet.GetSpritePosition(39),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Jesus train", CommonText.A_INTRO_SONG, 0F, Color.Black);
                    return;
            }
        }

        /// <summary>Draws the content rehearsal.</summary>
        /// <param name="spriteBatch">The sprite batch.</param>
        /// <param name="spriteSheet">The sprite sheet.</param>
        private void DrawContentRehearsal(SpriteBatch spriteBatch, SpriteSheet.SpriteSheetObj spriteSheet)
        {
            // The song-to-image mapping matches DrawContentGig and reuses the gig positions from
            // Common. Only the text call differs.
            switch (this.selectedSong)
            {
                case 0:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_THEREBELS,
                        spriteSheet.GetSpritePosition(29),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    // Every rehearsal title uses DrawString20 and the same anchor,
                    // A_INTRO_REH_SONG, including the titles that the gig screen draws
                    // differently.
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Ding Dong Ding Dang", CommonText.A_INTRO_REH_SONG, 0, Color.Black);
                    return;

                case 1:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_TENYEAR,
                        spriteSheet.GetSpritePosition(37),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Got to me", CommonText.A_INTRO_REH_SONG, 0, Color.Black);
                    return;

                case 2:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_SANANDA,
                        spriteSheet.GetSpritePosition(35),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Recicla", CommonText.A_INTRO_REH_SONG, 0, Color.Black);
                    return;

                case 3:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_HELLADO,
                        spriteSheet.GetSpritePosition(33),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Good things", CommonText.A_INTRO_REH_SONG, 0, Color.Black);
                    return;

                case 4:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_FAYE,
                        spriteSheet.GetSpritePosition(32),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Don't", CommonText.A_INTRO_REH_SONG, 0, Color.Black);
                    return;

                case 5:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_BEFORD,
                        spriteSheet.GetSpritePosition(28),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    // This title keeps the standard rehearsal anchor and DrawString20. In the gig
                    // version it uses DrawString16 and A_INTRO_SONG2.
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Kinda makes me love you", CommonText.A_INTRO_REH_SONG, 0, Color.Black);
                    return;

                case 6:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_ROCKERS,
                        spriteSheet.GetSpritePosition(30),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Calles y bares", CommonText.A_INTRO_REH_SONG, 0, Color.Black);
                    return;

                case 7:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_JUSTDAVE,
                        spriteSheet.GetSpritePosition(34),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Waste", CommonText.A_INTRO_REH_SONG, 0, Color.Black);
                    return;

                case 8:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_JAYWALKER,
                        spriteSheet.GetSpritePosition(31),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    // Song 8 also stays on A_INTRO_REH_SONG here, though the gig screen moves it
                    // to A_INTRO_SONG2.
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Point of no return", CommonText.A_INTRO_REH_SONG, 0, Color.Black);
                    return;

                case 9:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_REDVELVET,
                        spriteSheet.GetSpritePosition(38),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Tonight", CommonText.A_INTRO_REH_SONG, 0, Color.Black);
                    return;

                case 10:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_NOISEAUX,
                        spriteSheet.GetSpritePosition(36),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Cessation", CommonText.A_INTRO_REH_SONG, 0F, Color.Black);
                    return;

                case 11:
                    spriteBatch.Draw(
                        spriteSheet.GetSingleTexture,
                        Common.MST_A_GIG_IMARI,
                        spriteSheet.GetSpritePosition(39),
                        Color.White,
                        0,
                        Vector2.Zero,
                        0.6f,
                        SpriteEffects.None,
                        1);
                    // This is the last case. As in the gig version, a value above 11 draws no
                    // artwork or title.
                    this.game.DrawString20(spriteBatch, eAlignment.Centre, "Jesus train", CommonText.A_INTRO_REH_SONG, 0F, Color.Black);
                    return;
            }
        }

        /// <summary>Enum eState</summary>
        private enum eState
        {
            /// <summary>The in</summary>
            In, 

            /// <summary>The middle</summary>
            Middle, 

            /// <summary>The out</summary>
            Out
        }
    }
}
