// Stands in for the batch plot contracts (Connectivity.Common.BatchPlot): objects that can be
// plotted (their files, revision and identity) and the factories that bring them back.
using System;
using System.Collections.Generic;
using System.IO;
using Connectivity.Services.Document;

namespace Connectivity.Common.BatchPlot
{
    public interface IPlotable
    {
        List<FileVersion> GetTargetFileVersions(TargetObjectSettings settings);
        string GetRevisions(PlotableObjectSettings settings);
        PlotableObjectIdentity PlotIdentity { get; }
        Type FactoryType { get; }
    }

    public class PlotableObjectSettings
    {
        /// <summary>Plot the latest versions (not the ones the object points at).</summary>
        public bool Latest { get; set; }
    }

    /// <summary>What names a plotted object across sessions: its URI, id, name and revision.</summary>
    public class PlotableObjectIdentity
    {
        public string PlotObjectUri { get; set; }
        public long PlotId { get; set; }
        public string PlotName { get; set; }
        public string RevisionLabel { get; set; }
    }

    public class TargetObjectSettings
    {
        /// <summary>Plot the related files (not only the object's own).</summary>
        public bool Related { get; set; }
        public PlotableObjectSettings SourceSettings { get; set; } = new PlotableObjectSettings();
    }

    public interface IPlotableObjectFactory
    {
        IPlotable Create(PlotableObjectIdentity identity, PlotableObjectSettings settings);
    }

    public static class PrinterUtil
    {
        static readonly string[] s_3dExtensions = { ".dwf", ".dwfx", ".ipt", ".iam", ".sldprt", ".sldasm", ".stp", ".step", ".igs", ".iges" };

        /// <summary>Whether the file holds a 3D model (which a print driver cannot print as is).</summary>
        public static bool Is3DFile(string fileName)
        {
            string ext = Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
            return Array.IndexOf(s_3dExtensions, ext) >= 0 && ext != ".dwf";
        }
    }
}
