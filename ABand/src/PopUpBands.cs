/*
 * Runs a two-phase credits page that presents twelve bands as a scrolling list of logos with a
 * detail panel for the selected one. Each time the window enters its Starting state, Update resets
 * everything and plays an intro: an info image eases in from the right while logos drop in one at
 * a time. When the image reaches its resting X, the page switches to main, and only then does
 * ProcessInput allow Up and Down to move the selection through a six-logo window. Falling stars,
 * three spotlights and a randomly triggered Godzilla effect are updated in every phase. The parent
 * credits menu is reset and returned when the user backs out.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ProjectMercury.Renderers;
using SpriteSheet;


namespace ABand
{
    /// <summary>
    /// Keeps two linked indices: currentBand (0–11) is the selection, and firstIndex is the top of
    /// the visible window of NUM_LOGOS (6) logos. ProcessInput keeps currentBand inside
    /// firstIndex..firstIndex+5, and UpdateMain and DrawMain depend on that. The band count of
    /// twelve is hard-coded as 11 and 12 in several places, and logoPositions has 12 slots, so
    /// adding a band means changing all of them together.
    /// </summary>
    public class PopUpBands : Menu
    {
        #region Variables-----------------------------------------------------    
        //** CONSTANTS **
        private const int NUM_LOGOS = 6;
        /// <summary>
        /// Size of the three parallel star arrays, and the loop bound in Update and InitIntro; Draw
        /// draws exactly six stars by hand, so the two must match.
        /// </summary>
        private const int NUM_STARS = 6;
        // INTRO
        private const float INTRO_TIMER = 400f;
        // MAIN
        private const float INFO_INIT = 2100f;
        /// <summary>
        /// Per-second speed of the damper's target during the intro; the damper itself lags behind
        /// the target.
        /// </summary>
        private const float INFO_SPEED = 500f;        
        /// <summary>
        /// Period in milliseconds of one bob of the scroll arrows; TotalGameTime is taken modulo
        /// this value.
        /// </summary>
        private const float ARROW_SPEED = 600f;
        /// <summary>
        /// How far the bobbing arrow moves below its rest Y at the far end of the SinTransition.
        /// </summary>
        private const float ARROW_LIMIT = 20f;
        /// <summary>
        /// Lower bound for each star's random starting value in InitIntro, drawn between -250 and
        /// 0.
        /// </summary>
        private const float STARS_INIT = -250f;
        /// <summary>
        /// Period in milliseconds of the star animation; all stars share the same phase t but start
        /// from different random values.
        /// </summary>
        private const float STARS_SPEED = 3000f;
        // GODZILLA
        private const float GODZILLA_TIMER = 90f;
        // ESTRELLAS
        private const float ROTATION_SPEED = 0.001f;
        
        //** VARIABLES **
        private MenuCredits menuCredits;
        /// <summary>
        /// Second sheet holding the band photos; only DrawBandInfo reads it, so LoadContent must
        /// have run before the main phase draws.
        /// </summary>
        private SpriteSheet.SpriteSheetObj spriteSheetBands;

        /// <summary>
        /// Intro or main. Update forces intro whenever the window is Starting, and UpdateIntro
        /// switches to main once.
        /// </summary>
        private eState state;
        /// <summary>
        /// Selected band, 0–11, used both as the logo index and the DrawBandInfo case.
        /// </summary>
        private int currentBand;
        /// <summary>
        /// Index of the first of the six logos shown in main; ranges 0–6 so that firstIndex+5 never
        /// exceeds 11.
        /// </summary>
        private int firstIndex;

        /// <summary>
        /// Godzilla blink sprite, updated and drawn only while godzillaOn is true.
        /// </summary>
        private BlinkObj godzilla;
        /// <summary>
        /// Set by a random roll in Update and cleared when godzillaTimer counts down to zero.
        /// </summary>
        private bool godzillaOn;
        /// <summary>
        /// Counted in Update calls, not milliseconds: it drops by 1 per frame, so at 60 updates per
        /// second 90 frames is 1.5 seconds. It starts at an integer and only subtracts 1, so the
        /// exact == 0 test in Update is reached.
        /// </summary>
        private float godzillaTimer = GODZILLA_TIMER;

        /// <summary>
        /// Angle in radians of the star drawn beside the selected logo, kept in 0..2π by
        /// UpdateMain.
        /// </summary>
        private float starRotation;
        /// <summary>
        /// X coordinate for each band's logo, indexed by band number; the Y comes from the row
        /// spacing in DrawIntro and DrawMain.
        /// </summary>
        private float[] logoPositions = new float[12];
        /// <summary>
        /// Star positions from Common. X never changes, and the Y is used as the far end of each
        /// star's vertical SinTransition.
        /// </summary>
        private Vector2[] starsMaxPos = new Vector2[NUM_STARS];
        /// <summary>
        /// Where each star is drawn this frame; only .Y is rewritten in Update.
        /// </summary>
        private Vector2[] starsCurrentPos = new Vector2[NUM_STARS];
        /// <summary>
        /// Per-star starting value for the SinTransition, reset randomly in InitIntro and nudged
        /// upward each Update.
        /// </summary>
        private float[] starsRandom = new float[NUM_STARS];

        /// <summary>
        /// Up arrow position; only its Y is animated, and ProcessInput snaps it back to rest on
        /// every move.
        /// </summary>
        private Vector2 arrow1Pos = Common.MC_ARROW_UP;
        /// <summary>
        /// Down arrow position, handled like arrow1Pos.
        /// </summary>
        private Vector2 arrow2Pos = Common.MC_ARROW_DOWN;
        /// <summary>
        /// Milliseconds left until the next logo appears in the intro.
        /// </summary>
        private float timer = INTRO_TIMER;
        /// <summary>
        /// Drawn position of the info image during the intro; DrawMain uses the fixed
        /// Common.MC_INFO instead.
        /// </summary>
        private Vector2 infoPos = Common.MC_INFO;
        /// <summary>
        /// Number of logos revealed so far in the intro, capped at NUM_LOGOS, so logoPositions
        /// entries 0–5 are the only ones DrawIntro reads.
        /// </summary>
        private int numLogos;
        /// <summary>
        /// Smooths infoPos.X toward a moving target. InitIntro sets both its current and target
        /// values to INFO_INIT.
        /// </summary>
        private FloatDamper infoDamper;

        //** FOCUS **
        private SingleFocus focus0 = new SingleFocus();
        /// <summary>
        /// The three spotlights are set up with identical parameters in the constructor and updated
        /// and drawn together.
        /// </summary>
        private SingleFocus focus1 = new SingleFocus();
        private SingleFocus focus2 = new SingleFocus();

        //** ENUMERADOS **
        enum eState
        {
            /// <summary>
            /// Logos drop in and input is ignored.
            /// </summary>
            intro,
            /// <summary>
            /// Scrolling selection with band details.
            /// </summary>
            main
        }
        #endregion

        #region Constructors and Destructors-----------------------------------------------------
        /// <summary>
        /// Sets up all fixed layout data once; the per-visit state (intro timer, star offsets,
        /// Godzilla) is set again in InitIntro on every Starting transition. The 40 passed to the
        /// base class is kept as given.
        /// </summary>
        public PopUpBands(Game1 game, MenuCredits menu) : base(game, 40)
        {            
            // Inicializamos variables
            menuCredits = menu;
            // Intro / Main
            infoDamper = new FloatDamper(INFO_INIT, 0.15f);
            // Estrellas
            logoPositions[0] = Common.MC_LOGO_BEDFORD.X;
            // Array order here defines the band index used everywhere else, and it has to match
            // the case order in DrawBandLogo and DrawBandInfo.
            logoPositions[1] = Common.MC_LOGO_FAYE.X;
            logoPositions[2] = Common.MC_LOGO_HELLADO.X;
            logoPositions[3] = Common.MC_LOGO_IMARI.X;            
            logoPositions[4] = Common.MC_LOGO_JUSTDAV.X;
            logoPositions[5] = Common.MC_LOGO_ROCKERS.X;
            logoPositions[6] = Common.MC_LOGO_NOISEAUX.X;
            logoPositions[7] = Common.MC_LOGO_REDVELVET.X;
            logoPositions[8] = Common.MC_LOGO_SANANDA.X;
            logoPositions[9] = Common.MC_LOGO_TENYEAR.X;
            logoPositions[10] = Common.MC_LOGO_JAYWALK.X;
            logoPositions[11] = Common.MC_LOGO_THEREBE.X;
            
            // Each chained assignment makes the current and the maximum position equal at
            // construction, so a star starts drawn at its Common position until Update first moves
            // it.
            starsMaxPos[0].X = starsCurrentPos[0].X = Common.MC_STAR_S_0.X;
            starsMaxPos[0].Y = starsCurrentPos[0].Y = Common.MC_STAR_S_0.Y;
            starsMaxPos[1].X = starsCurrentPos[1].X = Common.MC_STAR_S_1.X;
            starsMaxPos[1].Y = starsCurrentPos[1].Y = Common.MC_STAR_S_1.Y;
            starsMaxPos[2].X = starsCurrentPos[2].X = Common.MC_STAR_M_0.X;
            starsMaxPos[2].Y = starsCurrentPos[2].Y = Common.MC_STAR_M_0.Y;
            starsMaxPos[3].X = starsCurrentPos[3].X = Common.MC_STAR_B_0.X;
            starsMaxPos[3].Y = starsCurrentPos[3].Y = Common.MC_STAR_B_0.Y;
            starsMaxPos[4].X = starsCurrentPos[4].X = Common.MC_STAR_M_2.X;
            starsMaxPos[4].Y = starsCurrentPos[4].Y = Common.MC_STAR_M_2.Y;
            starsMaxPos[5].X = starsCurrentPos[5].X = Common.MC_STAR_B_1.X;
            starsMaxPos[5].Y = starsCurrentPos[5].Y = Common.MC_STAR_B_1.Y;

            // Godzilla
            focus0.Initialise(Common.MC_SPOTLIGHT, Common.MC_SPOTLIGHT_ORI, 1, 0.3f);
            // All three spotlights share one spotlight position and origin, so any visible
            // difference between them comes from inside SingleFocus.
            focus1.Initialise(Common.MC_SPOTLIGHT, Common.MC_SPOTLIGHT_ORI, 1, 0.3f);
            focus2.Initialise(Common.MC_SPOTLIGHT, Common.MC_SPOTLIGHT_ORI, 1, 0.3f);
            // The 800 and 18 arguments are passed through to BlinkObj as they stand.
            godzilla = new BlinkObj(Common.MC_GODZILLA_RAY, 800, 18);
        }
        #endregion

        #region Gestión de Contenido-----------------------------------------------------
        
        /// <summary>
        /// Loads the band photo sheet before the base class loads the shared menu assets; without
        /// it, DrawBandInfo would read a null sheet.
        /// </summary>
        public override void LoadContent(SpriteBatch spriteBatchIn, SpriteSheetObj spriteSheetIn)
        {
            // The path is relative to the content root; the asset must be built as a
            // SpriteSheetObj.
            spriteSheetBands = game.Content.Load<SpriteSheetObj>(@"Content\Textures\HDReady\Menu\Stage\Bands");
            // Invocamos a la clase base
            base.LoadContent(spriteBatchIn, spriteSheetIn);
        }

        #endregion

        #region Update / Draw Cycle-----------------------------------------------------

        // --------------------------------------
        //      METODOS POR BUCLE DE JUEGO
        // --------------------------------------
        public override void Update(GameTime gameTimeIn)
        {
            // 1. Transiciones
            if (windowState == eWindowState.Starting)
            {
                // Every time the window starts, even when returning to this page, the intro is
                // reset and replayed; currentBand and firstIndex are not touched here, only in
                // GetPreviousMenu.
                state = eState.intro;
                InitIntro();
            }
            // 2. Actualizamos por estado
            switch (state)
            {
                // Only the active phase's logic runs, but the stars, spotlights and Godzilla below
                // run in both phases.
                case eState.intro:
                    UpdateIntro(gameTimeIn);
                    break;
                case eState.main:
                    UpdateMain(gameTimeIn);
                    break;
            }

            // 3. Estrellas fugaces
            float t = (float)gameTimeIn.TotalGameTime.TotalMilliseconds % STARS_SPEED;
            // All stars use the same t, so they differ only by their starting value and maximum Y.
            // For example, at 7,500 ms of total game time, t is 7500 % 3000 = 1500, halfway
            // through the period.
            for (int i = 0; i < NUM_STARS; i++)
            {
                // Y moves between starsRandom[i] and starsMaxPos[i].Y over the 3,000 ms period. A
                // star whose starting value is -250 starts well above one whose value is near 0.
                starsCurrentPos[i].Y = (float)MoreMathHelper.SinTransition(t, STARS_SPEED, starsRandom[i], starsMaxPos[i].Y);
                // Each update adds 0.1 to the starting value, with ClampMax holding it at 0. A
                // value of -250 therefore climbs toward 0 over about 2,500 updates, and the stars
                // gradually converge on the same path.
                starsRandom[i] = MoreMathHelper.ClampMax(starsRandom[i] + 0.1f, 0f);
            }

            // 4. Actualizamos focos y godzilla
            focus0.Update(gameTimeIn);
            // Spotlights update in every phase so that they keep moving during the intro.
            focus1.Update(gameTimeIn);
            focus2.Update(gameTimeIn);

            // While active, the effect runs for GODZILLA_TIMER frames and then turns off. No new
            // roll happens until it is off.
            if (godzillaOn)
            {
                // The blink object only advances while the effect is showing, so its state stays
                // paused between appearances.
                godzilla.Update(gameTimeIn);
                // Per-frame decrement, so the on-screen duration depends on the update rate.
                godzillaTimer--;
                // Turns off exactly when the counter reaches 0. Starting from 90 and subtracting
                // 1, it hits 0 after 90 updates.
                godzillaOn = (godzillaTimer == 0 ? false : true);
            }
            else if (MoreMathHelper.GetRandomTrue(20))
            {
                // The random roll only happens while the effect is off, so two appearances can't
                // overlap.
                godzillaOn = true;
                godzillaTimer = GODZILLA_TIMER;
                // The audio service is fetched from the game's service container at the point of
                // use, not cached in a field.
                IAudioManagerService iAudio = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                // The sound plays once, on the frame the effect turns on.
                iAudio.PlayFX(eFXSound.Godzilla);
            }
            
            // 5. Base
            base.Update(gameTimeIn);
        }

        /// <summary>
        /// Drawing happens only when the caller says this page is selected; Update still runs
        /// either way. Layers go from back to front: window, title, phase content, stars,
        /// spotlights, then Godzilla on top.
        /// </summary>
        public void Draw(bool isSelected)
        {
            // Si estamos mostrando el menu
            if (isSelected)
            {
                // Ventana
                spriteBatch.Draw(spriteSheet.GetSingleTexture, Vector2.Zero, spriteSheet.GetSpritePosition(1), Color.White);
                // Título
                game.DrawString24(this.spriteBatch, eAlignment.Centre, Strings.MC_Bands, CommonText.MC_B_TITLE, -0.2f, Color.Black);

                // Mostramos por estado
                switch (state)
                {
                    // The phase content sits between the title and the stars, so stars and
                    // spotlights are drawn over logos and info.
                    case eState.intro:
                        DrawIntro();
                        break;
                    case eState.main:
                        DrawMain();
                        break;
                }

                // Estrellas fugaces
                spriteBatch.Draw(spriteSheet.GetSingleTexture, starsCurrentPos[0], spriteSheet.GetSpritePosition(24), Color.White);
                // Stars 0 and 1 use sprite 24, stars 2 and 4 use 25, and stars 3 and 5 use 26,
                // matching the S, M and B position names used in the constructor.
                spriteBatch.Draw(spriteSheet.GetSingleTexture, starsCurrentPos[1], spriteSheet.GetSpritePosition(24), Color.White);
                spriteBatch.Draw(spriteSheet.GetSingleTexture, starsCurrentPos[2], spriteSheet.GetSpritePosition(25), Color.White);
                spriteBatch.Draw(spriteSheet.GetSingleTexture, starsCurrentPos[3], spriteSheet.GetSpritePosition(26), Color.White);
                spriteBatch.Draw(spriteSheet.GetSingleTexture, starsCurrentPos[4], spriteSheet.GetSpritePosition(25), Color.White);
                spriteBatch.Draw(spriteSheet.GetSingleTexture, starsCurrentPos[5], spriteSheet.GetSpritePosition(26), Color.White);

                // Foco Meteoritos
                focus0.Draw(this.spriteBatch, this.spriteSheet, 23);
                // All three spotlights draw sprite 23 from the shared sheet.
                focus1.Draw(this.spriteBatch, this.spriteSheet, 23);
                focus2.Draw(this.spriteBatch, this.spriteSheet, 23);

                // Godzilla
                if (godzillaOn)
                    godzilla.Draw(this.spriteBatch, this.spriteSheet);                
            }
        }
        #endregion

        #region Getters y Setters-----------------------------------------------------
        /// <summary>
        /// Going back resets the credits menu and clears the selection, so the list reopens at band
        /// 1 with the window at the top. The state field is left alone because Update sets it to
        /// intro on the next Starting transition.
        /// </summary>
        public override Menu GetPreviousMenu()
        {
            // The credits menu is reset before it is returned, so it reopens from its own starting
            // state.
            menuCredits.Reset();
            // Both indices must be cleared together to keep currentBand inside the visible window.
            currentBand = 0;
            firstIndex = 0;
            return menuCredits;
        }
        #endregion

        #region Resto del Interfaz-----------------------------------------------------
        // ---------------------------------
        //      MANEJAMOS LAS ENTRADAS
        // ---------------------------------
        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTimeIn)
        {
            // Si estamos en la intro, no dejamos pulsar nada
            if (state == eState.intro)
                return this;

            // Fetched once here and used by both the Down and Up branches.
            IAudioManagerService iAudio = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
            // 1. Flecha Abajo
            if (inputManager.WasPressed(eInput.Down))
            {
                // No nos salimos de los límites
                if (currentBand < 11)
                {
                    // Actualizamos posiciones y estado
                    currentBand++;
                    // When the selection moves one past the bottom row, the window scrolls by one.
                    // For example, with firstIndex 0 and currentBand going from 5 to 6, 6 - 0
                    // equals 6, so firstIndex becomes 1 and bands 1–6 are shown.
                    if ((currentBand - firstIndex) == (NUM_LOGOS))
                        firstIndex++;

                    // Reseteamos flechas y sonido
                    arrow1Pos.Y = Common.MC_ARROW_UP.Y;
                    // Snapping both arrows back to rest stops a half-finished bob from sticking
                    // when the selection leaves the top or bottom row, since UpdateMain only
                    // animates an arrow while its condition holds.
                    arrow2Pos.Y = Common.MC_ARROW_DOWN.Y;
                    iAudio.PlayFX(eFXSound.Move);
                }
            }

            // 2. Flecha Arriba
            if (inputManager.WasPressed(eInput.Up))
            {
                // No nos salimos de los límites
                if (currentBand > 0)
                {
                    // Checked before the decrement. If the selection is on the top row, the window
                    // scrolls up first. For example, with firstIndex 3 and currentBand 3, this
                    // gives firstIndex 2 and currentBand 2, so the selection stays in the top row.
                    if (currentBand == firstIndex)
                        firstIndex--;

                    // Actualizamos posiciones y estado
                    currentBand--;

                    // Reseteamos flechas y sonido
                    arrow1Pos.Y = Common.MC_ARROW_UP.Y;
                    arrow2Pos.Y = Common.MC_ARROW_DOWN.Y;
                    iAudio.PlayFX(eFXSound.Move);
                }
            }

            // 3. Invocamos al mensaje básico
            return this.CheckPreviousMenu(inputManager);
        }
        # endregion

        # region Intro
        /// <summary>
        /// Puts every per-visit value back to its starting point. Update calls it only on the
        /// Starting transition, so the intro can't restart midway.
        /// </summary>
        private void InitIntro()
        {
            // Imagen lateral
            infoPos.X = INFO_INIT;
            // Setting both the current and target values avoids the damper sliding from wherever
            // the last visit left it.
            infoDamper.CurrentValue = infoDamper.targetValue = INFO_INIT;
            // Logos
            numLogos = 0;
            // The first logo appears only after one full countdown, because the count rises on the
            // frame the timer is reset.
            timer = INTRO_TIMER;
            // Estrellas
            for (int i = 0; i < NUM_STARS; i++)
                starsRandom[i] = MoreMathHelper.GetRandomFloat(STARS_INIT, 0f);
            // Godzilla
            godzillaOn = false;
            godzillaTimer = GODZILLA_TIMER;
            // Lets the blink object choose a fresh random state for this visit.
            godzilla.InitRandom();
        }
        /// <summary>
        /// Drives the intro: the info image slides in, and a logo is added each time the 400 ms
        /// timer runs out. The phase ends when the image arrives, whatever numLogos has reached.
        /// </summary>
        private void UpdateIntro(GameTime gameTimeIn)
        {
            // Converts elapsed milliseconds to seconds, because INFO_SPEED and the damper use
            // per-second units.
            float elapsed = (float)gameTimeIn.ElapsedGameTime.TotalMilliseconds / 1000;

            // 1. Actualizamos la posición de la Chica
            infoDamper.targetValue = MoreMathHelper.ClampMin(infoDamper.targetValue - INFO_SPEED * elapsed, Common.MC_INFO.X);
            // The damper follows the clamped target. With a target moving 500 units per second, at
            // 60 updates per second it moves about 8.3 per frame.
            infoDamper.Update(elapsed);
            // A damper only approaches its target and may never equal it, so values within 0.2 are
            // snapped to the exact rest X. The == test below depends on this.
            infoPos.X = (infoDamper.CurrentValue < Common.MC_INFO.X + 0.2f) ? Common.MC_INFO.X : infoDamper.CurrentValue;

            // 3. Sonido en el medio de la entrada de los logos
            if (numLogos == 3 && timer <= 0)
            {
                // Played on the frame the timer runs out while three logos are shown, which is the
                // same frame the fourth logo is added below.
                IAudioManagerService iAudio = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                iAudio.PlayPopUpMove();
            }
            // 2. Actualizamos el contador
            timer = (timer <= 0) ? INTRO_TIMER : timer -= 1000 * elapsed;

            // 3. Actualizamos el numero de logos
            int oldLogos = numLogos;
            // The count rises only on the frame the timer was just reset, because that is the only
            // time it equals INTRO_TIMER exactly. At about 16.7 ms per frame, that is roughly one
            // logo every 400 ms plus a frame, up to 6.
            numLogos = (timer == INTRO_TIMER && numLogos < NUM_LOGOS) ? numLogos + 1 : numLogos;
            // Sonido
            if (oldLogos != numLogos)
            {
                // A stamp sound plays for each new logo, up to six times.
                IAudioManagerService iAudio = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                iAudio.PlayFX(eFXSound.Stamp);
            }

            // 4. Comprobamos si hemos terminado la intro
            if (infoPos.X == Common.MC_INFO.X)
            {
                // The switch happens once the info image is at rest; input becomes active from the
                // next ProcessInput call.
                state = eState.main;
                IAudioManagerService iAudio = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
                iAudio.PlayFX(eFXSound.Celo);
            }
        }
        /// <summary>
        /// Stacks the revealed logos in rows 45 units apart, starting from the Y of MC_LOGO_FAYE,
        /// with each X taken from logoPositions.
        /// </summary>
        private void DrawIntro()
        {
            // Only the Y of this vector is used as the first row; X is replaced per logo.
            Vector2 pos = Common.MC_LOGO_FAYE;
            // numLogos is at most 6, so this reads logoPositions 0–5 and draws bands 0–5, the same
            // as the main window at firstIndex 0.
            for (int i = 0; i < numLogos; i++)
            {
                // Each logo gets its own X while the rows share the same vertical step.
                pos.X = logoPositions[i];
                DrawBandLogo(i, pos, Color.White);
                // The row spacing has to match DrawMain so that logos don't jump when the phase
                // changes.
                pos.Y += 45f;
            }
            // Drawn after the logos, so the sliding image appears over them where they overlap.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, infoPos, spriteSheet.GetSpritePosition(19), Color.White);
        }
        # endregion

        # region Metodos Main
        /// <summary>
        /// Bobs an arrow only when the selection sits on the window edge and more bands exist in
        /// that direction, and advances the star rotation.
        /// </summary>
        private void UpdateMain(GameTime gameTimeIn)
        {
            // Actualizamos la posición de las flechas
            // 1. Flecha sube
            if (currentBand == firstIndex && currentBand != 0)
            {
                // Only the up arrow bobs when the selection is at the top row of a window that has
                // scrolled. At band 0 there is nothing above, so it stays still.
                float t = (float)gameTimeIn.TotalGameTime.TotalMilliseconds % ARROW_SPEED;
                // Moves between the rest Y and 20 units below it over each 600 ms period.
                arrow1Pos.Y = (float)MoreMathHelper.SinTransition(t, ARROW_SPEED, Common.MC_ARROW_UP.Y, Common.MC_ARROW_UP.Y + ARROW_LIMIT);
            }
            // 2. Flecha baja
            else if (currentBand == firstIndex + NUM_LOGOS - 1 && currentBand < 11)
            {
                // With a six-row window, the top and bottom conditions can't both be true, so the
                // else-if loses nothing.
                float t = (float)gameTimeIn.TotalGameTime.TotalMilliseconds % ARROW_SPEED;
                // The down arrow moves the same way, from its own rest Y.
                arrow2Pos.Y = (float)MoreMathHelper.SinTransition(t, ARROW_SPEED, Common.MC_ARROW_DOWN.Y, Common.MC_ARROW_DOWN.Y + ARROW_LIMIT);
            }

            //actualizamos la rotación.
            starRotation += ROTATION_SPEED * (float)gameTimeIn.ElapsedGameTime.TotalMilliseconds;
            // Adds 0.001 radians per millisecond, which is one full turn in about 6,283 ms. Above
            // 2π it resets to 0, not to the remainder, which drops a fraction of a radian.
            starRotation = (starRotation > (float)Math.PI * 2) ? 0 : starRotation;
        }
        /// <summary>
        /// Draws the counter, the fixed info image and decorations, the six-logo window with the
        /// selected band highlighted and detailed, and then both arrows.
        /// </summary>
        private void DrawMain()
        {       
            // 1. Logo actual y avance
            game.DrawString14(this.spriteBatch, eAlignment.Left, ((currentBand + 1) + "/" + 12), CommonText.MC_B_BAND_COUNTER, 0, Color.Black);
            // In main, the info image sits at its fixed rest position instead of infoPos.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MC_INFO, spriteSheet.GetSpritePosition(19), Color.White);
            // Sprites 10–13 are drawn at the four MC_CELO positions, one per corner name.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MC_CELO_LEFT_DOWN, spriteSheet.GetSpritePosition(10), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MC_CELO_LEFT_UP, spriteSheet.GetSpritePosition(11), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MC_CELO_RIGHT_DOWN, spriteSheet.GetSpritePosition(12), Color.White);
            spriteBatch.Draw(spriteSheet.GetSingleTexture, Common.MC_CELO_RIGHT_UP, spriteSheet.GetSpritePosition(13), Color.White);

            // 2. Dibujamos los logos
            Vector2 pos = Common.MC_LOGO_FAYE;
            // Unselected logos use white with alpha lowered to 120 of 255; the selected logo uses
            // full white.
            Color color = Color.White;
            color.A = 120;
            // Always draws six logos from firstIndex, which is at most 6, so the highest index
            // read is 11.
            for (int i = firstIndex; i < firstIndex + NUM_LOGOS; i++)
            {
                // Uses the same per-band X table as the intro, with rows stepping by 45 from the
                // top Y.
                pos.X = logoPositions[i];
                DrawBandLogo(i, pos, (currentBand == i)? Color.White : color);

                // Si es el actual, rodeamos de estrellas y mostramos la ficha del grupo y cartel
                if (currentBand == i)
                {
                    // The rotating star sits 20 units left of and 25 units below the selected
                    // logo's position, rotating around MG_STAR_ORIGEN.
                    Vector2 star = pos;
                    star.X -= 20;
                    star.Y += 25;
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, star, spriteSheet.GetSpritePosition(27), Color.White, starRotation, Common.MG_STAR_ORIGEN, 1f, SpriteEffects.None, 1);

                    // Details are drawn only for the selected band, inside the loop, so they can
                    // only appear when the selection is in the visible window.
                    DrawBandInfo(i);
                }
                
                // Avanzamos la posición para el siguiente grupo
                pos.Y += 45f;                
            }
            
            // 3. Dibujamos las flechas
            spriteBatch.Draw(spriteSheet.GetSingleTexture, arrow1Pos, spriteSheet.GetSpritePosition(21), Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipVertically, 1);
            // Both arrows use sprite 21; the up arrow above is flipped vertically.
            spriteBatch.Draw(spriteSheet.GetSingleTexture, arrow2Pos, spriteSheet.GetSpritePosition(21), Color.White);
        }

        /// <summary>
        /// Dibuja el logo con la posición pasada por parámetro
        /// </summary>
        /// <param name="index">indice de la agrupación</param>
        /// <param name="pos">vector de posicionamiento</param>
        /// <param name="color">color en caso de no est seleccionado</param>
        private void DrawBandLogo(int index, Vector2 pos, Color color)
        {
            // Maps band index to its sprite in the main sheet; the mapping is not sequential. An
            // index outside 0–11 draws nothing.
            switch (index)
            {
                case 0:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(28), color);
                    break;
                case 1:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(33), color);
                    break;
                case 2:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(34), color);
                    break;
                case 3:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(35), color);
                    break;
                case 4:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(30), color);
                    break;
                case 5:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(32), color);
                    break;
                case 6:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(37), color);
                    break;
                case 7:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(38), color);
                    break;
                case 8:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(31), color);
                    break;
                case 9:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(39), color);
                    break;
                case 10:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(36), color);
                    break;
                case 11:
                    spriteBatch.Draw(spriteSheet.GetSingleTexture, pos, spriteSheet.GetSpritePosition(29), color);
                    break;
            }
        }
        /// <summary>
        /// Muestra la información del grupo pasado por parámetro
        /// </summary>
        /// <param name="index">indice de la agrupación</param>
        private void DrawBandInfo(int index)
        {
            // Each case draws the band photo from spriteSheetBands at 0.3 scale, then a shared
            // info text block, a members block, an orange links heading and the links text. An
            // index outside 0–11 draws nothing.
            switch (index)
            {
                case 0:
                    // The photo position is specific to each band, while the info text shares the
                    // MC_B_INFO layout in every case.
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_BEDFORD, spriteSheetBands.GetSpritePosition(1), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Bedford, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Bedford_Members, CommonText.MC_BEDFORD_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_BEDFORD_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_Bedford_Links, CommonText.MC_BEDFORD_LINKS, Common.M_COLOR_LIGHTGRAY);                      
                    break;
                case 1:
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_FAYE, spriteSheetBands.GetSpritePosition(5), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Faye, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Faye_Members, CommonText.MC_FAYE_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_FAYE_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_Faye_Links, CommonText.MC_FAYE_LINKS, Common.M_COLOR_LIGHTGRAY);
                    break;
                case 2:
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_HELLADONNA, spriteSheetBands.GetSpritePosition(6), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_HellaDona, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_HellaDona_Members, CommonText.MC_HELLADONNA_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_HELLADONNA_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_HellaDona_Links, CommonText.MC_HELLADONNA_LINKS, Common.M_COLOR_LIGHTGRAY);
                    break;
                case 3:
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_IMARITONES, spriteSheetBands.GetSpritePosition(12), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Imari, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Imari_Members, CommonText.MC_IMARITONES_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_IMARITONES_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_Imari_Links, CommonText.MC_IMARITONES_LINKS, Common.M_COLOR_LIGHTGRAY);
                    break;
                case 4:
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_JUSTDAVE, spriteSheetBands.GetSpritePosition(7), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_JustDave, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_JustDave_Members, CommonText.MC_JUSTDAVE_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_JUSTDAVE_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_JustDave_Links, CommonText.MC_JUSTDAVE_LINKS, Common.M_COLOR_LIGHTGRAY);
                    break;
                case 5:
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_ROCKERS, spriteSheetBands.GetSpritePosition(3), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Rockers, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Rockers_Members, CommonText.MC_ROCKERS_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_ROCKERS_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_Rockers_Links, CommonText.MC_ROCKERS_LINKS, Common.M_COLOR_LIGHTGRAY);
                    break;
                case 6:
                    // This band is the only one with a second members block.
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_NOISEAUX, spriteSheetBands.GetSpritePosition(9), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Noiseaux, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Noiseaux_Members, CommonText.MC_NOISEAUX_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Noiseaux_Members_2, CommonText.MC_NOISEAUX_MEMBERS_2, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_NOISEAUX_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_Noiseaux_Links, CommonText.MC_NOISEAUX_LINKS, Common.M_COLOR_LIGHTGRAY);   
                    break;
                case 7:
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_REDVELVET, spriteSheetBands.GetSpritePosition(11), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_RedVelvet, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_RedVelvet_Members, CommonText.MC_REDVELVET_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_REDVELVET_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_RedVelvet_Links, CommonText.MC_REDVELVET_LINKS, Common.M_COLOR_LIGHTGRAY);
                    break;
                case 8:
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_SANANDA, spriteSheetBands.GetSpritePosition(8), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Sananda, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Sananda_Members, CommonText.MC_SANANDA_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_SANANDA_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_Sananda_Links, CommonText.MC_SANANDA_LINKS, Common.M_COLOR_LIGHTGRAY);   
                    break;
                case 9:
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_TENYEAR, spriteSheetBands.GetSpritePosition(10), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_TenYear, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_TenYear_Members, CommonText.MC_TENYEAR_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_TENYEAR_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_TenYear_Links, CommonText.MC_TENYEAR_LINKS, Common.M_COLOR_LIGHTGRAY);
                    break;
                case 10:
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_JAYWALKER, spriteSheetBands.GetSpritePosition(4), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Jaywalker, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Jaywalker_Members, CommonText.MC_JAYWALKER_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_JAYWALKER_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_Jaywalker_Links, CommonText.MC_JAYWALKER_LINKS, Common.M_COLOR_LIGHTGRAY);
                    break;
                // The last case matches currentBand's upper limit of 11 in ProcessInput.
                case 11:
                    spriteBatch.Draw(spriteSheetBands.GetSingleTexture, Common.MC_REBELS, spriteSheetBands.GetSpritePosition(2), Color.White, 0, Vector2.Zero, 0.3f, SpriteEffects.None, 1);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Rebels, CommonText.MC_B_INFO, Common.M_COLOR_LIGHTGRAY);
                    game.DrawText12(this.spriteBatch, eAlignment.Left, Strings.MC_Rebels_Members, CommonText.MC_REBELS_MEMBERS, Common.M_COLOR_LIGHTGRAY);
                    game.DrawString12(this.spriteBatch, eAlignment.Right, Strings.MC_Links, CommonText.MC_REBELS_LINKS_T, 0, Common.M_COLOR_ORANGE);
                    game.DrawText12(this.spriteBatch, eAlignment.Right, Strings.MC_Rebels_Links, CommonText.MC_REBELS_LINKS, Common.M_COLOR_LIGHTGRAY);
                    break;
            }
        }
        # endregion
    }
}
