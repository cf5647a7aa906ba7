/*
 * A menu pop-up that starts solo play when it receives input, and is drawn highlighted when
 * selected. SetPopUpPosition jumps it to a new spot and seeds the damper there. UpdatePopUpBack
 * then lowers the damper target by 1500 units per second, clamped at the resting x of
 * MST_POPUP_SOLO, and lets the damper ease the pop-up back after it.
 */
using Microsoft.Xna.Framework;
using SpriteSheet;

namespace ABand
{
    public class PopUpSolo : Menu
    {
        private readonly MenuStage menuStage;
        private readonly FloatDamper damper;
        private Vector2 popUpPos = Common.MST_POPUP_SOLO;

        public PopUpSolo(Game1 game, MenuStage menu)
            : base(game, 56)
        {
            menuStage = menu;
            damper = new FloatDamper(Common.MST_POPUP_SOLO.X, 0.15f);
        }

        public void UpdatePopUpBack(GameTime gameTime)
        {
            if (popUpPos.X <= Common.MST_POPUP_SOLO.X) return;

            var gameTimeSeconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
            damper.targetValue = MoreMathHelper.ClampMin(damper.targetValue - 1500f * gameTimeSeconds, Common.MST_POPUP_SOLO.X);
            damper.Update(gameTimeSeconds);
            // Snaps exactly to rest once within 0.2 of it, which also makes the early return above
            // stop further updates.
            popUpPos.X = damper.CurrentValue < Common.MST_POPUP_SOLO.X + 0.2f ?
                         Common.MST_POPUP_SOLO.X : damper.CurrentValue;
        }

        public void DrawPopUp(bool isSelected)
        {
            spriteBatch.Draw(spriteSheet.GetSingleTexture, popUpPos,
                             spriteSheet.GetSpritePosition(2),
                             isSelected ? Color.White : Common.M_COLOR_BLACK_POPUP);
        }

        public override Menu GetPreviousMenu()
        {
            return menuStage;
        }

        public override Menu ProcessInput(IInputManagerInterface inputManager, GameTime gameTime)
        {
            var menuManager = (IMenuManagerService)game.Services.GetService(typeof(IMenuManagerService));
            menuStage.Reset();
            // StartSolo is told whether the game was in MenuPause; this is read before gameState
            // is switched to Solo.
            game.StartSolo(gameTime, game.gameState == eGameState.MenuPause);
            game.gameState = eGameState.Solo;
            return menuManager.GetMenu(eTypeMenu.StartSolo);
        }

        public void SetPopUpPosition(Vector2 position)
        {
            // The move sound plays only when the pop-up leaves rest, not on repeated moves while
            // it is already out.
            if (popUpPos.X == Common.MST_POPUP_SOLO.X)
            {
                var audioManager = (IAudioManagerService)game.Services.GetService(typeof(IAudioManagerService));
                audioManager.PlayPopUpMove();
            }

            popUpPos = position;
            damper.CurrentValue = position.X;
        }

        public void ResetPositions()
        {
            popUpPos = Common.MST_POPUP_SOLO;
            damper.CurrentValue = damper.targetValue = Common.MST_POPUP_SOLO.X;
        }
    }
}
