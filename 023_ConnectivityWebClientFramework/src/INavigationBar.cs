namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Interface for NavigationBarUserControl and its consumers
    /// </summary>
    public interface INavigationBar
    {
        /// <summary>
        /// Sets the input <see cref="NavigationButtonId"/> as the selected button.
        /// </summary>
        /// <param name="buttonId">Navigator to be selected</param>
        void SetActiveButton(NavigationButtonId buttonId);

        /// <summary>
        /// Sets the input <see cref="NavigationButtonId"/> as the selected button, and updates its URL.
        /// </summary>
        /// <param name="buttonId">Navigator to be selected</param>
        /// <param name="activeUrl">The URL</param>
        void SetActiveButton(NavigationButtonId buttonId, string activeUrl);

        /// <summary>
        /// Set the visible status  of the NaviButton.
        /// </summary>
        /// <param name="buttonId">NaviButtonId</param>
        /// <param name="visible">true if visible, false otherwise.</param>
        void SetVisibleState(NavigationButtonId buttonId, bool visible);

        /// <summary>
        /// Get the url of the specified button.
        /// </summary>
        /// <param name="buttonId">The button id.</param>
        /// <returns>The url</returns>
        string GetButtonUrl(NavigationButtonId buttonId);
    }
}
