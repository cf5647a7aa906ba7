namespace ABand
{
    #region Using Statements

    using Microsoft.Xna.Framework;

    #endregion


    #region IInputManagerInterface Namespaces

    /// <summary>
    /// Interface that specifies the InputManagerService's interface.
    /// </summary>
    public interface IInputManagerInterface
    {
        /// <summary>
        /// Checks if the user has pressed the button once.
        /// </summary>
        /// <param name="input">The button</param>
        /// <returns>True if the user pressed the button</returns>
        bool WasPressed(eInput input);

        /// <summary>
        /// Returns the player device index detecting input.
        /// </summary>
        /// <returns>The player index</returns>
        PlayerIndex GetPlayerIndex();

        /// <summary>
        /// Sets the new device index.
        /// </summary>
        /// <param name="index">The new player index</param>
        void SetPlayerIndex(PlayerIndex index);
    }

    #endregion
}
