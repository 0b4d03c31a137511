/*
 * Supplies the Civil3D page setup defaults on top of ACADPageSetupOption_Base. The constructor
 * runs the base defaults and then reassigns every setting; compared with the base, it turns on
 * model space and xref hierarchy grouping. OptionList, PublishOptionClass and VisibleInGUI hide
 * the base members with new. Because the class lists IPublishOptionGuiPopulator again, calls made
 * through that interface reach these members.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace DWFGenerator.DWFLibrary.Utils
{
    /// <summary>
    /// A class for storing user-specified publish options.
    /// </summary>
    public class ACADPageSetupOption_Civil3D : ACADPageSetupOption_Base, IPublishOptionGuiPopulator
    {
        #region Constructors
        /// <summary>
        /// Create settings with default values.
        /// </summary>
        public ACADPageSetupOption_Civil3D()
            : base()
        {
            // Replaces the base key so this set carries its own ID.
            ID = "DwfOptions.AutoCAD.Civil3D";
            Quality = ACAD_Quality.NormalQuality;
            WhatToPlot = WhatToPlotEnum.Extents;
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
            // These two settings are the only departures from the base defaults: model space
            // included and xref grouping enabled.
            IncludeModelSpace = true;
            IncludeLayouts = true;
            GroupByXrefHierarchy = true;
        }

        /// <summary>
        /// Create settings from serialized object.
        /// </summary>
        public ACADPageSetupOption_Civil3D(ACADPageSetupOption_Civil3D obj)
            : base(obj)
        {
        }
        #endregion

        public override string ToString()
        {
            // Localized display text for this option set, replacing the base page setup text.
            return global::DWFLibrary.Resource.publishOptionACADCivil3D;
        }

        #region IPublishOptionGuiPopulator
        [XmlIgnore]
        public new List<PublishOptionProperty> OptionList
        {
            get
            {
                // Returns the base list unchanged, so calls through the re-implemented interface
                // get the same entries and setter names as the base.
                return base.OptionList;
            }
        }

        [XmlIgnore]
        public new object PublishOptionClass
        {
            get { return this; }
        }

        public new bool VisibleInGUI
        {
            get { return true; }
        }
        #endregion
    }
}
