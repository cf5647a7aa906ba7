/*
 * Runs one game and, inside a script played frame by frame, loads assets again from the game's
 * ContentManager and checks their values: sprite rectangles, a song's chords and a degree's beats.
 * It then drives the audio service through every instrument sound and arcade song, feeds the
 * drums' post-processing a color and elapsed time and reads back the effect parameters, and
 * triggers a particle effect to watch it appear and expire. Private members are reached with
 * GameDriver.Field, which searches base classes too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ContentBeat;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheet;
using Xunit;
using static ABand.Tests.GameDriver;

namespace ABand.Tests
{
    public class ContentTests
    {
        /// <summary>
        /// One game run: what the game loaded in LoadContent is taken again from its ContentManager.
        /// </summary>
        [Fact]
        public void TheGameLoadsAndUsesItsContent()
        {
            // Script is a local iterator, so its asserts run only as the game steps through it
            // during Play.
            GameDriver.Play( GameDriver.NewStorage(), ( game, pad ) => Script( game ) );

            IEnumerable Script( Game1 game )
            {
                SpriteSheetObj splash = game.Content.Load<SpriteSheetObj>( Common.TEXTURES_SPLASH_DIRECTORY + "Splash" );
                Assert.Equal( new Rectangle( 32, 0, 32, 32 ), splash.GetSpritePosition( 1 ) );
                Assert.Equal( new Rectangle( 0, 32, 32, 32 ), splash.GetSpritePosition( 14 ) );

                Song song = game.Content.Load<Song>( "Content\\Arcade\\DingDong" );
                Assert.Equal( new[] { 1, 5, 2 }, song.GetBeatElement( 0 ).instrList.Select( h => h.instrument ) );
                Assert.Equal( new[] { 0 }, song.GetBeatElement( 1 ).instrList.Select( h => h.instrument ) );
                Assert.Equal( new[] { 0, 2 }, song.GetBeatElement( 2 ).instrList.Select( h => h.instrument ) );
                Assert.Equal( 2500, song.GetBeatElement( 2 ).time );

                Degree degree = game.Content.Load<Degree>( "Content\\School\\Degree\\Degree1" );
                Assert.Equal( 3, degree.GetNumBeats );
                // Same instance: the degree's first beat is the asset the ContentManager cached
                // under that name.
                Assert.Same( game.Content.Load<Beat>( @"Content\School\Lessons\BeatEasy1" ), degree.GetBeat( 0 ) );
                Assert.Equal( new[] { "Bass Drum", "Snare Drum", "Hi-Hat" }, Enumerable.Range( 0, 3 ).Select( i => degree.GetBeat( i ).GetName ) );
                Assert.Equal( 10000f, degree.GetTimeStart( 2 ) );

                var audio = (IAudioManagerService)game.Services.GetService( typeof( IAudioManagerService ) );
                // Walks the instrument enum from Cymbal1 to Bass, playing every sound each
                // instrument lists.
                for( var instrument = eInstruments.Cymbal1; instrument <= eInstruments.Bass; instrument++ )
                    for( int sound = 0; sound < audio.GetInstrumentSoundList( instrument ).Length; sound++ )
                        audio.PlayInstrumentSound( instrument, sound );
                for( int index = 0; index < audio.GetArcadeSongList().Length; index++ )
                {
                    audio.PlayArcadeSong( index );
                    Assert.True( audio.IsSongPlaying(), "song " + index );
                }
                audio.ArcadeMiss( new GameTime() );
                audio.StopSong();
                Assert.False( audio.IsSongPlaying() );

                var drums = (Drums)Field( game, "drums" );
                var post = (PostProcessing)Field( drums, "postProcess" );
                var effect = (Effect)Field( post, "postProcessingEffect" );
                drums.Initialize( eDrumkitType.GH );
                // Color set at 10 s, then one update at 11 s with one second elapsed; after
                // DrawPostprocessing the test expects decrementDistance 0.7 to three decimals.
                post.SetValues( Color.Red, new GameTime( TimeSpan.FromSeconds( 10 ), TimeSpan.Zero ) );
                post.Update( new GameTime( TimeSpan.FromSeconds( 11 ), TimeSpan.FromSeconds( 1 ) ) );
                drums.DrawPostprocessing();
                Assert.Equal( 0.7f, effect.Parameters["decrementDistance"].GetValueSingle(), 3 );
                Assert.Equal( new[] { 255, 0, 0 }, new[] { "rColor", "gColor", "bColor" }.Select( p => effect.Parameters[p].GetValueInt32() ) );

                var live = (List<eParticleEffects>)Field( Field( game, "particlesManager" ), "currentEffects" );
                game.TriggerParticles( eParticleEffects.ArcadeRed, new Vector2( 640, 360 ) );
                // One frame lets the particle manager add the effect; it must still be live after
                // half a second and gone within three.
                yield return null;
                Assert.Contains( eParticleEffects.ArcadeRed, live );
                foreach( object f in VirtualPad.VirtualPad.Wait( 0.5 ) ) yield return f;
                Assert.Contains( eParticleEffects.ArcadeRed, live );
                foreach( object f in GameDriver.Until( () => !live.Contains( eParticleEffects.ArcadeRed ), 3, "particles gone" ) ) yield return f;
            }
        }
    }
}
