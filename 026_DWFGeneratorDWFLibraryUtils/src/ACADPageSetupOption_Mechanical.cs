/*
 * Supplies the Mechanical page setup defaults on top of ACADPageSetupOption_Base. The constructor
 * runs the base defaults and then reassigns every setting; model space inclusion is the only value
 * that differs from the base. OptionList, PublishOptionClass and VisibleInGUI hide the base
 * members with new. Because the class lists IPublishOptionGuiPopulator again, interface calls
 * reach these members.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace DWFGenerator.DWFLibrary.Utils
{
    /// <summary>
    /// A class for storing user-specified publish options.
    /// </summary>
    public class ACADPageSetupOption_Mechanical : ACADPageSetupOption_Base, IPublishOptionGuiPopulator
    {
        #region Constructors
        /// <summary>
        /// Create settings with default values.
        /// </summary>
        public ACADPageSetupOption_Mechanical()
            : base()
        {
            // Replaces the base key so this set carries its own ID.
            ID = "DwfOptions.AutoCAD.Mechanical";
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
            // Model space included is the single departure from the base defaults.
            IncludeModelSpace = true;
            IncludeLayouts = true;
            GroupByXrefHierarchy = false;
        }

        /// <summary>
        /// Create settings from serialized object.
        /// </summary>
        public ACADPageSetupOption_Mechanical(ACADPageSetupOption_Mechanical obj)
            : base(obj)
        {
        }
        #endregion

        public override string ToString()
        {
            // Localized display text for this option set, replacing the base page setup text.
            return global::DWFLibrary.Resource.publishOptionACADMechanical;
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

        public new bool VisibleInGUI
        {
            // Always true, the same as the base, so this set is reported as visible.
            get { return true; }
        }
        #endregion
    }
}
