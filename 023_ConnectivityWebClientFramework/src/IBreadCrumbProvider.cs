using System.Collections.Generic;

namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Declare the API for IBreadCrumbProvider
    /// </summary>
    public interface IBreadCrumbProvider
    {
        /// <summary>
        /// Active the bread current bread crumb.
        /// </summary>
        /// <param name="id">Current explorer object id</param>
        /// <param name="level">The level of current bread crumb</param>
        /// <param name="title">The title of current bread crumb</param>
        /// <param name="seedValue">The seed value for current bread crumb</param>
        void Activate(int level, string id, string title, int seedValue);

        /// <summary>
        /// Active the bread current bread crumb.
        /// </summary>
        /// <param name="title">The title of current bread crumb</param>
        /// <param name="id">Current explorer object id</param>
        /// <param name="level">The level of current bread crumb</param>
        void Activate(int level, string id, string title);

        /// <summary>
        /// Active the bread current bread crumb.
        /// </summary>
        /// <param name="id">Current explorer object id</param>
        /// <param name="level">The level of current bread crumb</param>
        /// <param name="title">The title of current bread crumb</param>
        /// <param name="url">The url of current bread crumb</param>
        /// <param name="seedValue">The seed value for current bread crumb</param>
        void Activate(int level, string id, string title, string url, int seedValue);

        /// <summary>
        /// Active the bread current bread crumb.
        /// </summary>
        /// <param name="id">Current explorer object id</param>
        /// <param name="level">The level of current bread crumb</param>
        /// <param name="title">The title of current bread crumb</param>
        /// <param name="url">The url of current bread crumb</param>
        void Activate(int level, string id, string title, string url);

        /// <summary>
        /// Active the bread current bread crumb.
        /// </summary>
        /// <param name="id">Current explorer object id</param>
        /// <param name="level">The level of current bread crumb</param>
        /// <param name="title">The title of current bread crumb</param>
        /// <param name="url">The url of current bread crumb</param>
        /// <param name="seedValue">The seed value for current bread crumb</param>
        /// <param name="iComparer">The comparer</param>
        void Activate(int level, string id, string title, string url, int seedValue, IComparer<BreadCrumb> iComparer);

        /// <summary>
        /// Active the bread current bread crumb.
        /// </summary>
        /// <param name="id">Current explorer object id</param>
        /// <param name="level">The level of current bread crumb</param>
        /// <param name="title">The title of current bread crumb</param>
        /// <param name="url">The url of current bread crumb</param>
        /// <param name="iComparer">The comparer</param>
        void Activate(int level, string id, string title, string url, IComparer<BreadCrumb> iComparer);

        /// <summary>
        /// Modify the breadcrumb should be active by the bread crumb id
        /// </summary>
        /// <param name="id">The current explorer object id</param>
        /// <param name="delta">the interval between current bread crumb and the active one</param>
        void Modify(string id, int delta);

        /// <summary>
        /// Clear the bread crumb
        /// </summary>
        void Clear();
    }
}
