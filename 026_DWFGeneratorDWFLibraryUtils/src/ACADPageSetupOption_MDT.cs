/*
 * Supplies the MDT page setup defaults on top of ACADPageSetupOption_Base. The constructor runs
 * the base defaults and then reassigns every setting; compared with the base, it plots the layout
 * and includes model space. It hides OptionList, PublishOptionClass and VisibleInGUI with new
 * members and lists IPublishOptionGuiPopulator again, so interface calls reach them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace DWFGenerator.DWFLibrary.Utils
{
    /// <summary>
    /// A class for storing user-specified publish options.
    /// </summary>
    public class ACADPageSetupOption_MDT : ACADPageSetupOption_Base, IPublishOptionGuiPopulator
    {
        #region Constructors
        /// <summary>
        /// Create settings with default values.
        /// </summary>
        public ACADPageSetupOption_MDT()
            : base()
        {
            // Replaces the base key so this set carries its own ID.
            ID = "DwfOptions.AutoCAD.MDT";
            Quality = ACAD_Quality.NormalQuality;
            // Layout replaces the base Extents default, which makes this the only option set here
            // that plots the layout by default.
            WhatToPlot = WhatToPlotEnum.Layout;
            PlotObjectLineWeights = false;
            HidePaperspaceObjects = false;
            PlotwithPlotStyles = false;
            FitTopaper = true;
            PaperSizeinmm = "ISO_A4_(210.00_x_297.00_MM)";
            PlotUpside_down = false;
            PlotPaperspaceLast = true;
            PlotStyleTable = "";
            PaperSizeinInch = "ANSI_B_(11.00_x_17.00_Inches)";
            ShadePlot = ShadePlotEnum.AsDisplayed;
            ScaleLineWeights = false;
            DrawingOrientation = DrawingOrientationEnum.Landscape;
            Centertheplot = true;
            IncludeModelSpace = true;
            IncludeLayouts = true;
            GroupByXrefHierarchy = false;
        }

        /// <summary>
        /// Create settings from serialized object.
        /// </summary>
        public ACADPageSetupOption_MDT(ACADPageSetupOption_MDT obj)
            : base(obj)
        {
        }
        #endregion

        public override string ToString()
        {
            return global::DWFLibrary.Resource.publishOptionACADMechanicalDesktop;
        }

        #region IPublishOptionGuiPopulator
        [XmlIgnore]
        public new List<PublishOptionProperty> OptionList
        {
            get
            {
                // Returns the base list unchanged, so the same entries and setter names apply.
                return base.OptionList;
            }
        }

        [XmlIgnore]
        public new object PublishOptionClass
        {
            get { return this; }
        }

        /// <summary>
        /// Returns false, unlike every other option set here. Callers using an MDT reference or the
        /// interface see false, while a reference typed as ACADPageSetupOption_Base reaches the
        /// base member and sees true.
        /// </summary>
        public new bool VisibleInGUI
        {
            get { return false; }
        }
        #endregion
    }
}
