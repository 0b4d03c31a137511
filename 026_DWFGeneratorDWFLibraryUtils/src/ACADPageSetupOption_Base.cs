/*
 * Stores AutoCAD page setup settings for publishing as a PublishOption that XmlSerializer persists
 * through its public properties. The settings cover plot quality and area, paper sizes,
 * orientation, shading, line weights, the plot style table, and whether model space and layouts
 * are included. The parameterless constructor sets neutral defaults; the derived option classes
 * run it first and then overwrite every setting with their own values. The copy constructor
 * duplicates all settings, ID included, and the derived copy constructors delegate to it.
 * OptionList exposes each setting as a PublishOptionProperty, with label-to-value maps added for
 * the enum settings.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Diagnostics;

#pragma warning disable 1591

namespace DWFGenerator.DWFLibrary.Utils
{
    /// <summary>
    /// A class for storing user-specified publish options.
    /// </summary>
    public class ACADPageSetupOption_Base : PublishOption, IPublishOptionGuiPopulator
    {
        #region Constructors
        /// <summary>
        /// Create settings with default values.
        /// </summary>
        public ACADPageSetupOption_Base()
        {
            // Each derived constructor runs after this one, so the ID set here is replaced by that
            // class's own key.
            ID = "DwfOptions.AutoCAD.Base";
            // Defaults are normal quality, plot extents, landscape orientation, shading as
            // displayed, fit to paper, centered, paper space plotted last, model space excluded
            // and layouts included. Every other boolean is false.
            Quality = ACAD_Quality.NormalQuality;
            WhatToPlot = WhatToPlotEnum.Extents;
            PlotObjectLineWeights = false;
            HidePaperspaceObjects = false;
            PlotwithPlotStyles = false;
            FitTopaper = true;
            // Both paper sizes are literal media name strings, one metric and one imperial.
            // Nothing here parses or checks them.
            PaperSizeinmm = "ISO_A4_(210.00_x_297.00_MM)";
            PlotUpside_down = false;
            PlotPaperspaceLast = true;           
            // The empty default means no plot style table name is given, rather than null.
            PlotStyleTable = "";
            PaperSizeinInch = "ANSI_B_(11.00_x_17.00_Inches)";
            ShadePlot = ShadePlotEnum.AsDisplayed;
            ScaleLineWeights = false;            
            DrawingOrientation = DrawingOrientationEnum.Landscape;
            Centertheplot = true;
            IncludeModelSpace = false;
            IncludeLayouts = true;
            GroupByXrefHierarchy = false;
        }
        /// <summary>
        /// Create settings from serialized object.
        /// </summary>
        public ACADPageSetupOption_Base(ACADPageSetupOption_Base obj)
        {
            // Copies every setting, including ID, so any copy, including one made for a derived
            // class through this constructor, matches its source in every value and keeps its key.
            // A null argument throws NullReferenceException at this first read.
            ID = obj.ID;
            Quality = obj.Quality;
            WhatToPlot = obj.WhatToPlot;
            PlotObjectLineWeights = obj.PlotObjectLineWeights;
            HidePaperspaceObjects = obj.HidePaperspaceObjects;
            PlotwithPlotStyles = obj.PlotwithPlotStyles;
            FitTopaper = obj.FitTopaper;
            PaperSizeinmm = obj.PaperSizeinmm;
            PlotUpside_down = obj.PlotUpside_down;
            PlotPaperspaceLast = obj.PlotPaperspaceLast;
            PlotStyleTable = obj.PlotStyleTable;
            PaperSizeinInch = obj.PaperSizeinInch;
            ShadePlot = obj.ShadePlot;
            ScaleLineWeights = obj.ScaleLineWeights;
            DrawingOrientation = obj.DrawingOrientation;
            Centertheplot = obj.Centertheplot;
            IncludeModelSpace = obj.IncludeModelSpace;
            IncludeLayouts = obj.IncludeLayouts;
            GroupByXrefHierarchy = obj.GroupByXrefHierarchy;
        }
        #endregion

        public override string ToString()
        {
            // Returns localized display text from the resources instead of the type name. Each
            // derived class overrides this with its own text.
            return global::DWFLibrary.Resource.publishOptionACADPageSetup;
        }

        /// <summary>
        /// Print out the fields of the ACADPageSetupOption_Base object
        /// </summary>
        [Conditional("DEBUG")]
        public void PrintFields()
        {
            // Because of the Conditional attribute, callers compiled without DEBUG drop this call
            // entirely, so the console listing exists only in debug builds.
            Console.WriteLine("ID is {0}", ID);
            Console.WriteLine("Quality is {0}", Quality.ToString());
            Console.WriteLine("WhatToPlot is {0}", WhatToPlot.ToString());
            Console.WriteLine("PlotObjectLineWeights is {0}", PlotObjectLineWeights.ToString());
            Console.WriteLine("HidePaperspaceObjects is {0}", HidePaperspaceObjects.ToString());
            Console.WriteLine("PlotwithPlotStyles is {0}", PlotwithPlotStyles.ToString());
            Console.WriteLine("FitTopaper is {0}", FitTopaper.ToString());
            Console.WriteLine("PaperSizeinmm is {0}", PaperSizeinmm.ToString());
            Console.WriteLine("PlotUpside_down is {0}", PlotUpside_down.ToString());
            Console.WriteLine("PlotPaperspaceLast is {0}", PlotPaperspaceLast.ToString());
            Console.WriteLine("PlotStyleTable is {0}", PlotStyleTable.ToString());
            Console.WriteLine("PaperSizeinInch is {0}", PaperSizeinInch.ToString());
            Console.WriteLine("ShadePlot is {0}", ShadePlot.ToString());
            Console.WriteLine("DrawingOrientation is {0}", DrawingOrientation.ToString());
            Console.WriteLine("Centertheplot is {0}", Centertheplot.ToString());
            Console.WriteLine("IncludeModelSpace is {0}", IncludeModelSpace.ToString());
            Console.WriteLine("IncludeLayouts is {0}", IncludeLayouts.ToString());
        }

        #region AutoCAD-Specific Option Properties

        #region Public Members

        /// <summary>
        /// Quality of the exported DWF 
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public ACAD_Quality Quality
        {
            // XmlElement with Unqualified form stores each setting as an element named after its
            // property, with no namespace prefix. If a property is renamed, XmlSerializer ignores
            // the old element name on reading and the constructor default remains.
            get { return m_enumAcadQuality; }
            set { m_enumAcadQuality = value; }
        }

        /// <summary>
        /// Specifies which area of drawing is to be plotted
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public WhatToPlotEnum WhatToPlot
        {
            // Takes Display, Extents or Layout, the three choices OptionList maps. The default is
            // Extents, and the MDT option set replaces it with Layout.
            get { return m_enumWhatToPlot; }
            set { m_enumWhatToPlot = value; }
        }

        /// <summary>
        /// Lineweight plotting
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool PlotObjectLineWeights
        {
            get { return m_bPlotObjectLineWeights; }
            set { m_bPlotObjectLineWeights = value; }
        }

        /// <summary>
        /// Hide objects
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool HidePaperspaceObjects
        {
            get { return m_bHidePaperspaceObjects; }
            set { m_bHidePaperspaceObjects = value; }
        }

        /// <summary>
        /// Plot with plot styles
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool PlotwithPlotStyles
        {
            get { return m_bPlotwithPlotStyles; }
            set { m_bPlotwithPlotStyles = value; }
        }

        /// <summary>
        /// Specifies whether or not the drawing is scaled to fit the printable area of the printer
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool FitTopaper
        {
            // Defaults to true in every constructor in these classes, so scaling to the printable
            // area is on unless changed.
            get { return m_bFitTopaper; }
            set { m_bFitTopaper = value; }
        }

        /// <summary>
        /// Paper size in mm
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PaperSizeinmm
        {
            // Any string, null included, is accepted without validation. The value only has to
            // mean something to whatever later applies it.
            get { return m_strPaperSizeinmm; }
            set { m_strPaperSizeinmm = value; }
        }

        /// <summary>
        /// Plot upside down 
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool PlotUpside_down
        {
            get { return m_bPlotUpside_down; }
            set { m_bPlotUpside_down = value; }
        }

        /// <summary>
        /// Plot paper space last
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool PlotPaperspaceLast
        {
            get { return m_bPlotPaperspaceLast; }
            set { m_bPlotPaperspaceLast = value; }
        }

        /// <summary>
        /// Plot style table (with file extensions)
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PlotStyleTable
        {
            // Stored as given. An empty string is the default and is kept distinct from null.
            get { return m_strPlotStyleTable; }
            set { m_strPlotStyleTable = value; }
        }

        /// <summary>
        /// Paper size in inch
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PaperSizeinInch
        {
            get { return m_strPaperSizeinInch; }
            set { m_strPaperSizeinInch = value; }
        }

        /// <summary>
        /// Specifies how shaded viewports will be plotted.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public ShadePlotEnum ShadePlot
        {
            // Takes As Displayed, Wireframe, Hidden or Rendered, the four choices OptionList maps.
            get { return m_enumShadePlot; }
            set { m_enumShadePlot = value; }
        }

        /// <summary>
        /// Scale lineweights
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool ScaleLineWeights
        {
            get { return m_bScaleLineWeights; }
            set { m_bScaleLineWeights = value; }
        }

        /// <summary>
        /// Specifies the orientation of the drawing on the paper device.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DrawingOrientationEnum DrawingOrientation
        {
            // Only Landscape and Portrait are offered in OptionList. Landscape is the default
            // everywhere in these classes.
            get { return m_enumDrawingOrientation; }
            set { m_enumDrawingOrientation = value; }
        }

        /// <summary>
        /// Specifies whether or not to center the drawing on paper.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool Centertheplot
        {
            get { return m_bCentertheplot; }
            set { m_bCentertheplot = value; }
        }

        /// <summary>
        /// Specifies include model space or not.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool IncludeModelSpace
        {
            // Model space and layout inclusion are independent flags. Nothing here stops both from
            // being false, and the derived defaults differ from each other mostly in these two.
            get { return m_bIncludeModelSpace; }
            set { m_bIncludeModelSpace = value; }
        }

        /// <summary>
        /// Specifies include layout space or not.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool IncludeLayouts
        {
            get { return m_bIncludeLayouts; }
            set { m_bIncludeLayouts = value; }
        }
              /// <summary>
        /// Specifies if xref should be grouped by their hierarchy when grouping into publishgroups
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool GroupByXrefHierarchy
        {
            // False here and in most derived defaults. Only the Civil3D option set turns it on.
            get { return m_GroupByXrefHierarchy; }
            set { m_GroupByXrefHierarchy = value; }
        }

        #endregion

        #endregion

        #region IPublishOptionGuiPopulator
        /// <summary>
        /// XmlIgnore is required because XmlSerializer writes get-only collection properties too,
        /// and without it this list would be emitted into the XML. Each read builds a new list in
        /// property declaration order from the values current at that moment, so a list returned
        /// earlier does not follow later edits.
        /// </summary>
        [XmlIgnore]
        public List<PublishOptionProperty> OptionList
        {
            get
            {
                List<PublishOptionProperty> propList = new List<PublishOptionProperty>();

                // Each entry takes a localized label, the value's type, the current value, and the
                // compiler-generated setter name of the property. That setter name must follow any
                // rename of the property.
                PublishOptionProperty curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionQuality, typeof(ACAD_Quality), Quality, "set_Quality");
                // NameToValueMap pairs each localized label with an enum value. Choosing the
                // Presentation label, for example, maps back to ACAD_Quality.PresentationQuality.
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionDraft, ACAD_Quality.DraftQuality);
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionPreview, ACAD_Quality.PreviewQuality);
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionNormal, ACAD_Quality.NormalQuality);
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionPresentation, ACAD_Quality.PresentationQuality);
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionMaximum, ACAD_Quality.MaximumQuality);
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionWhatToPlot, typeof(WhatToPlotEnum), WhatToPlot,
                        "set_WhatToPlot");
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionDisplay, WhatToPlotEnum.Display);
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionExtents, WhatToPlotEnum.Extents);
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionLayout, WhatToPlotEnum.Layout);
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionPlotObjectLineWeights, typeof(bool), PlotObjectLineWeights,
                        "set_PlotObjectLineWeights");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionHidePaperspaceObjects, typeof(bool), HidePaperspaceObjects,
                        "set_HidePaperspaceObjects");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionPlotwithPlotStyles, typeof(bool), PlotwithPlotStyles,
                        "set_PlotwithPlotStyles");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionFitToPaper, typeof(bool), FitTopaper, "set_FitTopaper");
                propList.Add(curOption);

                // Paper sizes and the plot style table go out as plain strings with no choice map,
                // unlike the enum settings.
                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionPaperSizeinmm, typeof(string), PaperSizeinmm,
                        "set_PaperSizeinmm");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionPlotUpsidedown, typeof(bool), PlotUpside_down,
                        "set_PlotUpside_down");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionPlotPaperspaceLast, typeof(bool), PlotPaperspaceLast,
                        "set_PlotPaperspaceLast");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionPlotStyleTable, typeof(string), PlotStyleTable,
                        "set_PlotStyleTable");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionPaperSizeinInches, typeof(string), PaperSizeinInch,
                        "set_PaperSizeinInch");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionShadePlot, typeof(ShadePlotEnum), ShadePlot, "set_ShadePlot");
                // The four shading labels map one to one onto ShadePlotEnum values.
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionAsDisplayed, ShadePlotEnum.AsDisplayed);
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionWireframe, ShadePlotEnum.Wireframe);
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionHidden, ShadePlotEnum.Hidden);
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionRendered, ShadePlotEnum.Rendered);
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionScaleLineWeights, typeof(bool), ScaleLineWeights,
                        "set_ScaleLineWeights");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionDrawingOrientation, typeof(DrawingOrientationEnum),
                        DrawingOrientation, "set_DrawingOrientation");
                // Only the two orientation values are mapped, Landscape and Portrait.
                curOption.NameToValueMap.Add(
                    global::DWFLibrary.Resource.publishOptionLandscape, DrawingOrientationEnum.Landscape);
                curOption.NameToValueMap.Add(
                    global::DWFLibrary.Resource.publishOptionPortrait, DrawingOrientationEnum.Portrait);
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionCentertheplot, typeof(bool), Centertheplot, "set_Centertheplot");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionIncludeModelSpace, typeof(bool), IncludeModelSpace,
                        "set_IncludeModelSpace");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionIncludeLayouts, typeof(bool), IncludeLayouts, "set_IncludeLayouts");
                propList.Add(curOption);

                // The label for this entry is read from Resource.GroupByXrefHierarchy rather than
                // from a publishOption-prefixed resource like the others.
                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.GroupByXrefHierarchy, typeof(bool), GroupByXrefHierarchy, "set_GroupByXrefHierarchy");
                propList.Add(curOption);

                return propList;
            }
        }

        /// <summary>
        /// Returns this instance rather than a copy.
        /// </summary>
        [XmlIgnore]
        public object PublishOptionClass
        {
            get { return this; }
        }

        /// <summary>
        /// Always true here. The MDT option set hides this with a new member that returns false.
        /// </summary>
        public bool VisibleInGUI
        {
            get { return true; }
        }
        #endregion
    }
}
