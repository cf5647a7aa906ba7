/*
 * A yes/no save prompt. Draw shows the question with the selected answer in orange. ProcessInput,
 * called each frame while the window is open, moves the selection with Up and Down and closes the
 * window on A. A countdown of 20 calls guards A: while it is above zero, a press only clears it
 * and is ignored. The countdown is also cleared whenever the selection changes.
 */
using SpriteSheet;

namespace ABand
{
    public class WindowSaveRecord : WindowMessage
    {
        private const int MAX_TIMER = 20;
        private int selectedItem;
        private int timer = MAX_TIMER;

        public WindowSaveRecord(Game1 game)
            : base(game, 7, 8, Common.MSN_POPUP_SAVE)
        {
        }

        public override void Draw(SpriteSheetObj spriteSheet)
        {
            base.Draw(spriteSheet);

            game.DrawString20(spriteBatch, eAlignment.Centre, ABand.Strings.MRS_R_WantSave,
                CommonText.RS_SAVE, 0.0f, Common.M_COLOR_GRAY);
            game.DrawString20(spriteBatch, eAlignment.Centre, ABand.Strings.Common_Yes,
                              CommonText.RS_YES, 0.0f, selectedItem == 0 ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY);
            game.DrawString20(spriteBatch, eAlignment.Centre, ABand.Strings.Common_No,
                              CommonText.RS_NO, 0.0f, selectedItem == 1 ? Common.M_COLOR_ORANGE : Common.M_COLOR_GRAY);
        }

        public bool ProcessInput(ref bool windowActive)
        {
            var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
            var inputManager = (IInputManagerInterface)game.Services.GetService(typeof(IInputManagerInterface));
            var exitWithoutSaving = false;
            var oldSelectedItem = selectedItem;
            // Counts down one per call and stops at 0. An early A is swallowed but clears the
            // timer, so the next A press is accepted.
            timer = MoreMathHelper.ClampMinInt(timer - 1, 0);

            if (inputManager.WasPressed(eInput.Down))
                selectedItem = 1;
            if (inputManager.WasPressed(eInput.Up))
                selectedItem = 0;

            if (oldSelectedItem != selectedItem)
            {
                timer = 0;
                audioManager.PlayMenuMove();
            }

            if (inputManager.WasPressed(eInput.A))
            {
                if (timer > 0)
                {
                    timer = 0;
                    return false;
                }

                audioManager.PlayMenuEnter();
                windowActive = false;
                // Returns true only when A confirms item 1 (No). Closing also resets the selection and
                // timer so the next opening starts fresh.
                exitWithoutSaving = selectedItem == 1;
                game.SetParticlesOff();
                selectedItem = 0;
                timer = MAX_TIMER;
            }

            return exitWithoutSaving;
        }
    }
}
