namespace ABand
{
    #region Using Statements

    using Microsoft.Xna.Framework;

    #endregion


    #region IMenuManagerService Namespaces

    /// <summary>
    /// Interface that specifies the MenuManagerService's interface.
    /// </summary>
    internal interface IMenuManagerService
    {
        /// <summary>
        /// Function that returns the desired menu (for functuanlity).
        /// </summary>
        /// <param name="type">Type of menu wanted</param>
        /// <returns>The desired menu</returns>
        Menu GetMenu(eTypeMenu type);

        /// <summary>
        /// Function to set the menus.
        /// </summary>
        /// <param name="state">Game's current state</param>
        /// <param name="menu">Game's current menu</param>
        void ActivateMenu(eGameState state, eTypeMenu menu);

        /// <summary>
        /// Function when we have paused the game.
        /// </summary>
        void ActivatePauseMenu(GameTime gameTime);

        /// <summary>
        /// Function to set the School Details
        /// </summary>
        void ActivateSchoolMenu();

        /// <summary>
        /// Function that sets the pause able flag of the menu (not able if Autoplay).
        /// </summary>
        /// <param name="isAble">If we can pause</param>
        void SetPauseAble(bool isAble);
    }

    #endregion
}
