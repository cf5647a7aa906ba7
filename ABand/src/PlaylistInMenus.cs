/*
 * Runs the menu background music as a small state machine that is advanced once per frame by
 * Update. SetState picks the mode. Play starts a random song whenever none is playing and shows
 * its title and band. The fade, stop, mute and resume modes move the shared volume field toward a
 * target at 0.5 per second and push each new value to the audio manager. Draw renders the two
 * on-screen labels in its own sprite batch pass.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace ABand
{
    public class PlaylistInMenus
    {
        Game1 game;
        int currentSong;
        /// <summary>
        /// Because the starting state is Stop, Update fades toward silence and stops any playing
        /// song until SetState chooses another mode.
        /// </summary>
        ePlaylistState state = ePlaylistState.Stop;
        /// <summary>
        /// The starting value of 0.5 matches the floor that FadeOut returns to and the ceiling that
        /// Resume raises to.
        /// </summary>
        float volume = 0.5f;

        TempDrawText songName;
        TempDrawText bandName;

        public PlaylistInMenus(Game1 gameIn )
        {
            game = gameIn;

            // The song title is drawn 30 pixels above the band name. Both labels are switched on
            // again each time a new song starts.
            songName = new TempDrawText(game, 1000, new Vector2(640f, 600f), 200.0f);
            bandName = new TempDrawText(game, 1000, new Vector2(640f, 630f), 200.0f);
        }

        public void Update(GameTime gameTime)
        {
            // The audio manager is fetched from the game's service container on every call, not
            // cached.
            IAudioManagerService audioManager = (IAudioManagerService)this.game.Services.GetService(typeof(IAudioManagerService));
            switch(state)
            {
                case ePlaylistState.Play:
                    if (!audioManager.IsSongPlaying())
                    {
                        int oldSong = currentSong;
                        // If the pick repeats the last song, it is bumped to the next index,
                        // wrapping to 0 after 12, so the same track is not played twice in a row.
                        currentSong = MoreMathHelper.GetRandomInteger(11);
                        if (currentSong == oldSong)
                        {

                            if (currentSong == 12)
                                currentSong = 0;
                            else
                                currentSong++;
                        }
                        audioManager.PlayBackgroundSong(currentSong);

                        // Update texts
                        string band = "", song = "";
                        // GetBandAndSong only sets the strings for indices 0 to 11. Any other
                        // index leaves both labels as the empty strings set here.
                        GetBandAndSong(ref band, ref song);
                        songName.ActivateObject(song);
                        bandName.ActivateObject(band);
                    }
                    break;

                case ePlaylistState.FadeIn:
                    float tiempoTranscurrido = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                    // This adds 0.5 per second of elapsed time, capped at 1. For example, starting
                    // from 0.5 at about 60 frames per second, each frame adds about 0.0083, so
                    // full volume is reached after one second and the state switches to Play.
                    volume = MoreMathHelper.ClampMax(volume + (tiempoTranscurrido * 0.5f), 1.0f);
                    audioManager.SetVolume(volume);
                    state = volume < 1.0f ? ePlaylistState.FadeIn : ePlaylistState.Play;
                    break;

                case ePlaylistState.FadeOut:
                    tiempoTranscurrido = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                    // Volume falls at 0.5 per second but never drops below 0.5. When it reaches
                    // that floor, the state goes back to Play.
                    volume = MoreMathHelper.ClampMin(volume - (tiempoTranscurrido * 0.5f), 0.5f);
                    audioManager.SetVolume(volume);
                    state = volume > 0.5f ? ePlaylistState.FadeOut : ePlaylistState.Play;
                    break;

                case ePlaylistState.Stop:
                    tiempoTranscurrido = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                    volume = MoreMathHelper.ClampMin(volume - (tiempoTranscurrido * 0.5f), 0.0f);
                    audioManager.SetVolume(volume);
                    // The song is stopped only once the fade reaches exactly 0, which the ClampMin
                    // floor produces. Starting from 0.5, this takes one second. If no song is
                    // playing, the state stays Stop.
                    if (volume == 0.0f && audioManager.IsSongPlaying())
                    {
                        songName.SetLifeIfAlive(100);
                        bandName.SetLifeIfAlive(100);
                        audioManager.StopSong();
                        state = ePlaylistState.NotPlay;
                    }
                    break;

                case ePlaylistState.Mute:
                    if (volume > 0.0f)
                    {
                        tiempoTranscurrido = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                        // Using the current volume as the upper bound means Mute can only lower
                        // the volume, down to 0. The state does not change, so the volume simply
                        // stays at 0.
                        volume = MathHelper.Clamp(volume - (tiempoTranscurrido * 0.5f), 0.0f, volume);
                        audioManager.SetVolume(volume);
                    }
                    break;

                case ePlaylistState.Resume:
                    if (volume < 0.5f)
                    {
                        tiempoTranscurrido = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                        // Using the current volume as the lower bound means Resume can only raise
                        // the volume, and never past 0.5. The state does not change when the
                        // target is reached.
                        volume = MathHelper.Clamp(volume + (tiempoTranscurrido * 0.5f), volume, 0.5f);
                        audioManager.SetVolume(volume);
                    }
                    break;
            }

            songName.Update(gameTime);
            bandName.Update(gameTime);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Draw calls Begin and End itself with non-premultiplied blending, so it must be
            // called while no other SpriteBatch pass is open on the same batch.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

                songName.Draw(spriteBatch);
                bandName.Draw(spriteBatch);

            spriteBatch.End();
        }

        /// <summary>
        /// Switching state leaves the volume alone, so any fade starts from whatever level the
        /// volume field already holds.
        /// </summary>
        public void SetState(ePlaylistState newState)
        {
            this.state = newState;
        }

        /// <summary>
        /// This only stores the value. The audio manager hears it on the next Update, and only in a
        /// state that calls SetVolume, which Play does not.
        /// </summary>
        public void SetVolume(float volumeIn)
        {
            this.volume = volumeIn;
        }

        void GetBandAndSong(ref string band, ref string song)
        {
            switch (currentSong)
            {
                case 0:
                    band = "The Rebels";
                    song = Strings.MST_A_Song_TheRebels;
                    break;

                case 1:
                    band = "Ten Year Vamp";
                    song = Strings.MST_A_Song_TenYearVamp;
                    break;

                case 2:
                    band = "Sananda";
                    song = Strings.MST_A_Song_Sananda;
                    break;

                case 3:
                    band = "Hella Donna";
                    song = Strings.MST_A_Song_HellaDonna;
                    break;

                case 4:
                    band = "Faye";
                    song = Strings.MST_A_Song_Faye;
                    break;

                case 5:
                    band = "Bedford";
                    song = Strings.MST_A_Song_Bedford;
                    break;

                case 6:
                    band = "Los Rockers";
                    song = Strings.MST_A_Song_LosRockers;
                    break;

                case 7:
                    band = "JustDave";
                    song = Strings.MST_A_Song_JustDave;
                    break;

                case 8:
                    band = "The Jaywalker";
                    song = Strings.MST_A_Song_TheJaywalker;
                    break;

                case 9:
                    band = "Red Velvet Line";
                    song = Strings.MST_A_Song_RedVelvetLine;
                    break;

                case 10:
                    band = "Noiseaux";
                    song = Strings.MST_A_Song_Noiseaux;
                    break;

                case 11:
                    band = "Imari Tones";
                    song = Strings.MST_A_Song_ImariTones;
                    break;
            }
        }
    }
}
