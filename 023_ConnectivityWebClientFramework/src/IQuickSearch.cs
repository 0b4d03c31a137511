namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Interface for QuckSearch user control and its related controler
    /// </summary>
    public interface IQuickSearch
    {
        /// <summary>
        /// Set the default QuickSearch Field flag, there are only two flags  Item, File
        /// </summary>
        /// <param name="field">The SearchField</param>
        void SetActiveSearchField(SearchField field);

        /// <summary>
        /// Reserved QuickSearch Source like Item, File
        /// </summary>
        /// <param name="term">The searchstring</param>
        void MaintainSearchTerm(string term);
    }
}
