using System;

namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Interface for consumers of the print preview.
    /// </summary>
    public interface IPrintPreviewConsumer
    {
        /// <summary>
        /// Gets whether the print preview is enabled.
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Get the form data to print.
        /// </summary>
        /// <returns>The form data</returns>
        FormData[] GetFormData();
    }

    /// <summary>
    /// Enum for image type.
    /// </summary>
    public enum ImageType
    {
        /// <summary>
        /// Represents the open state of the item.
        /// </summary>
        Open,
        /// <summary>
        /// Represents the closed state of the item.
        /// </summary>
        Closed
    }
}
