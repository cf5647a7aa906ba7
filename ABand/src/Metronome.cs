/*
 * Plays a metronome click at a fixed interval while switched on. Back toggles it, and Left and
 * Right step the tempo by 10 BPM between 60 and 250. The tempo is stored as delay, the
 * milliseconds between clicks, and converted to and from BPM by integer division of 60000. Update
 * must run every frame, since it handles both input and clicks.
 */
using Microsoft.Xna.Framework;

namespace ABand
{
    public class Metronome
    {
        private const int MAX_BPM = 250, MIN_BPM = 60, UNIT = 10, MINUTE = 60000;
        private readonly Game1 game;
        private float lastTime;
        private bool isActive;
        private int delay = 500;

        public Metronome(Game1 game)
        {
            this.game = game;
        }

        public void Update(GameTime gameTime)
        {
            CheckInput();

            if (isActive)
            {
                UpdateActive(gameTime);
            }
        }

        /// <summary>
        /// Clicks only when at least delay ms have passed since the last click, then records the
        /// click time.
        /// </summary>
        public void UpdateActive(GameTime gameTime)
        {
            if (gameTime.TotalGameTime.TotalMilliseconds - lastTime < delay)
                return;

            var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            audioManager.PlayFX(eFXSound.Metronome);
            lastTime = (float)gameTime.TotalGameTime.TotalMilliseconds;
        }

        public void SetDelay(int newDelay)
        {
            delay = newDelay;
        }

        public bool IsActive()
        {
            return isActive;
        }

        public int GetBpmFromDelay()
        {
            return MINUTE / delay;
        }

        public void Reset()
        {
            delay = 500;
            lastTime = 0;
            isActive = false;
        }

        private void CheckInput()
        {
            var inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));

            if (inputManager.WasPressed(eInput.Back))
            {
                isActive = !isActive;
            }

            if (isActive)
            {
                if (inputManager.WasPressed(eInput.Left))
                {
                    // Integer division can leave delay slightly off the exact tempo. Example: from
                    // delay 500 (120 BPM), Left gives 110 BPM and delay 545, which still reads
                    // back as 110.
                    var bpm = MoreMathHelper.ClampMinInt(GetBpmFromDelay() - UNIT, MIN_BPM);
                    delay = MINUTE / bpm;
                }

                if (inputManager.WasPressed(eInput.Right))
                {
                    var bpm = MoreMathHelper.ClampMaxInt(GetBpmFromDelay() + UNIT, MAX_BPM);
                    delay = MINUTE / bpm;
                }
            }
        }
    }
}
