/*
 * Drives six coloured spotlights and four white light overlays for a stage scene. InitFocus resets
 * every light, gives each coloured light two distinct spots picked at random from a pool of twelve
 * fixed positions, and then frees the pool for the next call. Each frame the owner calls Update or
 * UpdateParticle, then Draw, which paints the lights from consecutive sprite indices starting at
 * textIndex. FocusOn turns on the coloured light mapped to each instrument played, either one
 * instrument or a whole beat, and AllFocusOn turns on every light at once.
 */
namespace ABand
{
    #region Using Statements

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    using SpriteSheet;
    #endregion

    public class FocusBigCollection
    {
        #region Fields
        /// <summary>
        /// Every coloured light gets this same rotation value in InitFocus.
        /// </summary>
        private const float ROTATION        = 0.6f;
        private const float W_LIGHT_FADE    = 120;

        private readonly Game1      game;

        private readonly FocusBig   red         = new FocusBig();
        private readonly FocusBig   green       = new FocusBig();
        private readonly FocusBig   yellow      = new FocusBig();
        private readonly FocusBig   orange      = new FocusBig();
        private readonly FocusBig   blue        = new FocusBig();
        private readonly FocusBig   purple      = new FocusBig();

        private readonly TempDrawableObj    lightWhite0 = new TempDrawableObj( Common.ST_FOCUS_B_LIGHT_W_0, W_LIGHT_FADE );
        private readonly TempDrawableObj    lightWhite1 = new TempDrawableObj( Common.ST_FOCUS_B_LIGHT_W_1, W_LIGHT_FADE );
        private readonly TempDrawableObj    lightWhite2 = new TempDrawableObj( Common.ST_FOCUS_B_LIGHT_W_2, W_LIGHT_FADE );
        private readonly TempDrawableObj    lightWhite3 = new TempDrawableObj( Common.ST_FOCUS_B_LIGHT_W_3, W_LIGHT_FADE );

        /// <summary>
        /// The pool holds twelve entries, exactly enough for six lights taking two spots each in
        /// InitFocus. The used flag marks spots already handed out during the current InitFocus
        /// call.
        /// </summary>
        private readonly FocusPosition[]    positions   = new FocusPosition[12];
        #endregion

        #region Methods
        /// <summary>
        /// The pool is filled once here; after this only the used flags change, never the spot
        /// positions.
        /// </summary>
        public FocusBigCollection( Game1 gameIn )
        {
            game = gameIn;

            positions[0]    = new FocusPosition( Common.ST_FOCUS_B_LIGHT_0 );
            positions[1]    = new FocusPosition( Common.ST_FOCUS_B_LIGHT_1 );
            positions[2]    = new FocusPosition( Common.ST_FOCUS_B_LIGHT_2 );
            positions[3]    = new FocusPosition( Common.ST_FOCUS_B_LIGHT_3 );
            positions[4]    = new FocusPosition( Common.ST_FOCUS_B_LIGHT_4 );
            positions[5]    = new FocusPosition( Common.ST_FOCUS_B_LIGHT_5 );
            positions[6]    = new FocusPosition( Common.ST_FOCUS_B_LIGHT_6 );
            positions[7]    = new FocusPosition( Common.ST_FOCUS_B_LIGHT_7 );
            positions[8]    = new FocusPosition( Common.ST_FOCUS_B_LIGHT_8 );
            positions[9]    = new FocusPosition( Common.ST_FOCUS_B_LIGHT_9 );
            positions[10]   = new FocusPosition( Common.ST_FOCUS_B_LIGHT_10 );
            positions[11]   = new FocusPosition( Common.ST_FOCUS_B_LIGHT_11 );
        }

        /// <summary>
        /// Reset runs first so no light keeps state from an earlier session. Each Initialise call
        /// uses two spots, so the six calls use all twelve. ResetPositions must come last, because
        /// FindPosition keeps looping for as long as it draws only used spots.
        /// </summary>
        public void InitFocus()
        {
            Reset();
            red.Initialise(     FindPosition(), FindPosition(), ROTATION, Color.Red );
            green.Initialise(   FindPosition(), FindPosition(), ROTATION, Color.Green );
            yellow.Initialise(  FindPosition(), FindPosition(), ROTATION, Color.Yellow );
            orange.Initialise(  FindPosition(), FindPosition(), ROTATION, Color.Orange );
            blue.Initialise(    FindPosition(), FindPosition(), ROTATION, Color.Blue );
            purple.Initialise(  FindPosition(), FindPosition(), ROTATION, Color.Purple );
            ResetPositions();
        }

        public void Update( GameTime gameTime )
        {
            red.Update( gameTime );
            green.Update( gameTime );
            yellow.Update( gameTime );
            orange.Update( gameTime );
            blue.Update( gameTime );
            purple.Update( gameTime );
            lightWhite0.Update( gameTime );
            lightWhite1.Update( gameTime );
            lightWhite2.Update( gameTime );
            lightWhite3.Update( gameTime );
        }

        /// <summary>
        /// The shared game is passed on so each coloured light can spawn its own particles. The
        /// white sparkle bursts need generate to be set and the first white overlay to be active;
        /// the active state of overlays 1 to 3 is not checked.
        /// </summary>
        public void UpdateParticle( GameTime gameTime, bool generate )
        {
            red.UpdateParticle( gameTime, game, generate );
            green.UpdateParticle( gameTime, game, generate );
            yellow.UpdateParticle( gameTime, game, generate );
            orange.UpdateParticle( gameTime, game, generate );
            blue.UpdateParticle( gameTime, game, generate );
            purple.UpdateParticle( gameTime, game, generate );
            if( generate && lightWhite0.IsActive() && MoreMathHelper.GetRandomTrue( 100 ) )
            {
                game.TriggerParticles( eParticleEffects.LightSparkles, Common.ST_FOCUS_B_LIGHT_W_P1 );
            }
            if( generate && lightWhite0.IsActive() && MoreMathHelper.GetRandomTrue( 500 ) )
            {
                game.TriggerParticles( eParticleEffects.LightSparkles, Common.ST_FOCUS_B_LIGHT_W_P2 );
            }
            lightWhite0.Update( gameTime );
            lightWhite1.Update( gameTime );
            lightWhite2.Update( gameTime );
            lightWhite3.Update( gameTime );
        }

        /// <summary>
        /// Sprite indices run in sequence. textIndex is the common sprite, textIndex+1 to +6 belong
        /// to red, green, yellow, orange, blue and purple in that order, and textIndex+7 is the
        /// white overlay image. For example, with textIndex 20, blue draws sprite 25 and the
        /// overlays draw sprite 27.
        /// </summary>
        public void Draw( SpriteBatch spriteBatch, SpriteSheetObj spriteSheet, int textIndex )
        {
            red.Draw(       spriteBatch, spriteSheet, textIndex, textIndex + 1 );
            green.Draw(     spriteBatch, spriteSheet, textIndex, textIndex + 2 );
            yellow.Draw(    spriteBatch, spriteSheet, textIndex, textIndex + 3 );
            orange.Draw(    spriteBatch, spriteSheet, textIndex, textIndex + 4 );
            blue.Draw(      spriteBatch, spriteSheet, textIndex, textIndex + 5 );
            purple.Draw(    spriteBatch, spriteSheet, textIndex, textIndex + 6 );

            // The four white spots are drawn with the base sprite whatever state the overlays are
            // in; the overlay objects are then drawn over them.
            spriteBatch.Draw( spriteSheet.GetSingleTexture, Common.ST_FOCUS_B_LIGHT_W_0, spriteSheet.GetSpritePosition( textIndex ), Color.White );
            spriteBatch.Draw( spriteSheet.GetSingleTexture, Common.ST_FOCUS_B_LIGHT_W_1, spriteSheet.GetSpritePosition( textIndex ), Color.White );
            spriteBatch.Draw( spriteSheet.GetSingleTexture, Common.ST_FOCUS_B_LIGHT_W_2, spriteSheet.GetSpritePosition( textIndex ), Color.White );
            spriteBatch.Draw( spriteSheet.GetSingleTexture, Common.ST_FOCUS_B_LIGHT_W_3, spriteSheet.GetSpritePosition( textIndex ), Color.White );
            lightWhite0.Draw( spriteBatch, spriteSheet, textIndex + 7 );
            lightWhite1.Draw( spriteBatch, spriteSheet, textIndex + 7 );
            lightWhite2.Draw( spriteBatch, spriteSheet, textIndex + 7 );
            lightWhite3.Draw( spriteBatch, spriteSheet, textIndex + 7 );
        }

        /// <summary>
        /// White is a special case: each light turns on through SetOnWithParticles with 5000. Any
        /// other colour is passed to each light's SetOn along with 10000. Both paths end by
        /// activating the white overlays.
        /// </summary>
        public void AllFocusOn( GameTime gameTime, Color color )
        {
            if( color == Color.White )
            {
                red.SetOnWithParticles( gameTime, 5000 );
                purple.SetOnWithParticles( gameTime, 5000 );
                yellow.SetOnWithParticles( gameTime, 5000 );
                green.SetOnWithParticles( gameTime, 5000 );
                orange.SetOnWithParticles( gameTime, 5000 );
                blue.SetOnWithParticles( gameTime, 5000 );
            }
            else
            {
                red.SetOn( gameTime, 10000, color );
                purple.SetOn( gameTime, 10000, color );
                yellow.SetOn( gameTime, 10000, color );
                green.SetOn( gameTime, 10000, color );
                orange.SetOn( gameTime, 10000, color );
                blue.SetOn( gameTime, 10000, color );
            }
            FocusWhiteOn();
        }

        public void FocusWhiteOn()
        {
            lightWhite0.ActivateObject();
            lightWhite1.ActivateObject();
            lightWhite2.ActivateObject();
            lightWhite3.ActivateObject();
        }

        /// <summary>
        /// The mapping is Snare1 to red, Snare2 to green, Cymbal1 to yellow, Cymbal2 to orange,
        /// TomTom to blue and Bass to purple. Any other value matches no case and lights nothing.
        /// </summary>
        public void FocusOn( GameTime gameTime, eInstruments instrument )
        {
            switch( instrument )
            {
                case eInstruments.Snare1:   red.SetOn( gameTime );      break;
                case eInstruments.Snare2:   green.SetOn( gameTime );    break;
                case eInstruments.Cymbal1:  yellow.SetOn( gameTime );   break;
                case eInstruments.Cymbal2:  orange.SetOn( gameTime );   break;
                case eInstruments.TomTom:   blue.SetOn( gameTime );     break;
                case eInstruments.Bass:     purple.SetOn( gameTime );   break;
            }
        }

        /// <summary>
        /// Every instrument in the beat is passed on, so a beat holding snare 1 and bass lights red
        /// and purple together. The stored instrument value is cast straight to eInstruments.
        /// </summary>
        public void FocusOn( GameTime gameTime, ContentBeat.BeatElement beat )
        {
            foreach( ContentBeat.InstruElem elem in beat.instrList )
            {
                FocusOn( gameTime, (eInstruments)elem.instrument );
            }
        }

        /// <summary>
        /// Rejection sampling: the loop draws random indices until it finds an unused spot, marks
        /// it used and returns its position, so no two calls between resets return the same spot.
        /// With one free spot left, the loop repeats until that index comes up; with none free it
        /// never ends.
        /// </summary>
        private Vector2 FindPosition()
        {
            int rnd;
            do
            {
                rnd = MoreMathHelper.GetRandomInteger( 12 );
            } while( positions[rnd].used );
            positions[rnd].used = true;
            return positions[rnd].posLight;
        }

        private void Reset()
        {
            lightWhite0.ResetObject();
            lightWhite1.ResetObject();
            lightWhite2.ResetObject();
            lightWhite3.ResetObject();
            red.Reset();
            green.Reset();
            yellow.Reset();
            orange.Reset();
            blue.Reset();
            purple.Reset();
        }

        /// <summary>
        /// Clears every used flag; it must run after a full round of FindPosition calls.
        /// </summary>
        private void ResetPositions()
        {
            for( int i = 0; i < 12; i++ ) positions[i].used = false;
        }
        #endregion
    }

    /// <summary>
    /// This is a mutable struct stored by value in the array, so flags are written through
    /// positions[i] directly. Changing a copy held in a local variable would leave the pool
    /// unchanged.
    /// </summary>
    public struct FocusPosition
    {
        #region Fields
        public Vector2   posLight;
        public bool      used;
        #endregion

        #region Methods
        public FocusPosition( Vector2 posLight )
        {
            this.posLight = posLight;
            this.used     = false;
        }
        #endregion
    }
}
