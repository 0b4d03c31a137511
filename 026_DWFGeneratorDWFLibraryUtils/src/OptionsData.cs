/*
 * Defines the vocabulary shared by the publish-option classes: product and version categories,
 * dotted category ID strings, the enums stored in option XML, and the string constants naming
 * option members. None of it holds state or runs logic. XmlSerializer writes each enum value under
 * the name given by its XmlEnum attribute, so the XML stays the same if a C# member is renamed.
 * Changing an XmlEnum string changes what is written, and existing XML that holds the old name can
 * no longer be read.
 */
using System.Xml.Serialization;
using DWFLibrary;

namespace DWFGenerator.DWFLibrary.Utils
{
    #region enum types

    /// <summary>
    /// No member has an explicit value, so each value is its declaration position, from 0 for
    /// kInvR2008Option_2D to 21 for kInvR2014Option_3D. Adding members at the end keeps the
    /// existing numbers, while inserting one shifts every member after it. The numeric order
    /// follows declaration order rather than product or release, as the R2010 entries come after
    /// the AutoCAD ones.
    /// </summary>
    public enum OptionCategory
    {
        kInvR2008Option_2D,
        kInvR2008Option_3D,
        kInvR2009Option_2D,
        kInvR2009Option_3D,
        kACADCommonPublishOption,
        kACADPageSetupOption_Base,
        kACADPageSetupOption_Electrical,
        kACADPageSetupOption_Mechanical,
        kACADPageSetupOption_Autoloader,
        kInvR2010Option_2D,
        kInvR2010Option_3D,
        kInvR2011Option_2D,
        kInvR2011Option_3D,
        kInvR2012Option_2D,
        kInvR2012Option_3D,
        kInvR2013Option_2D,
        kInvR2013Option_3D,
        kACADPageSetupOption_MDT,
        kACADPageSetupOption_Civil3D,
        kRevit2012Option,
        kInvR2014Option_2D,
        kInvR2014Option_3D,
    }
    
    /// <summary>
    /// Category ID strings are built by joining a private per-product prefix with a suffix; because
    /// both operands are constants, the joining happens at compile time and each ID is itself a
    /// const.
    /// </summary>
    public static class OptionCategoryID
    {
        //Autodesk Inventor
        private const string DWF_OPTIONS_INVENTOR = "DwfOptions.Inventor.";
        /// <summary>
        /// For example, this ID evaluates to "DwfOptions.Inventor.R2008.2D"; the 2D and 3D series
        /// each cover R2008 through R2014.
        /// </summary>
        public const string DWF_OPTIONS_INVENTOR_R2008_2D = DWF_OPTIONS_INVENTOR + "R2008.2D";
        public const string DWF_OPTIONS_INVENTOR_R2009_2D = DWF_OPTIONS_INVENTOR + "R2009.2D";
        public const string DWF_OPTIONS_INVENTOR_R2010_2D = DWF_OPTIONS_INVENTOR + "R2010.2D";
        public const string DWF_OPTIONS_INVENTOR_R2011_2D = DWF_OPTIONS_INVENTOR + "R2011.2D";
        public const string DWF_OPTIONS_INVENTOR_R2012_2D = DWF_OPTIONS_INVENTOR + "R2012.2D";
        public const string DWF_OPTIONS_INVENTOR_R2013_2D = DWF_OPTIONS_INVENTOR + "R2013.2D";
        public const string DWF_OPTIONS_INVENTOR_R2014_2D = DWF_OPTIONS_INVENTOR + "R2014.2D";

        public const string DWF_OPTIONS_INVENTOR_R2008_3D = DWF_OPTIONS_INVENTOR + "R2008.3D";
        public const string DWF_OPTIONS_INVENTOR_R2009_3D = DWF_OPTIONS_INVENTOR + "R2009.3D";
        public const string DWF_OPTIONS_INVENTOR_R2010_3D = DWF_OPTIONS_INVENTOR + "R2010.3D";
        public const string DWF_OPTIONS_INVENTOR_R2011_3D = DWF_OPTIONS_INVENTOR + "R2011.3D";
        public const string DWF_OPTIONS_INVENTOR_R2012_3D = DWF_OPTIONS_INVENTOR + "R2012.3D";
        public const string DWF_OPTIONS_INVENTOR_R2013_3D = DWF_OPTIONS_INVENTOR + "R2013.3D";
        public const string DWF_OPTIONS_INVENTOR_R2014_3D = DWF_OPTIONS_INVENTOR + "R2014.3D";

        //Autodesk AutoCAD
        private const string DWF_OPTIONS_AUTOCAD = "DwfOptions.AutoCAD.";
        /// <summary>
        /// AutoCAD IDs carry no release, only a variant name after the "DwfOptions.AutoCAD."
        /// prefix, such as "DwfOptions.AutoCAD.Common".
        /// </summary>
        public const string DWF_OPTIONS_AUTOCAD_COMMON = DWF_OPTIONS_AUTOCAD + "Common";
        public const string DWF_OPTIONS_AUTOCAD_BASE = DWF_OPTIONS_AUTOCAD + "Base";
        public const string DWF_OPTIONS_AUTOCAD_MECHANICAL = DWF_OPTIONS_AUTOCAD + "Mechanical";
        public const string DWF_OPTIONS_AUTOCAD_ELECTRICAL = DWF_OPTIONS_AUTOCAD + "Electrical";
        public const string DWF_OPTIONS_AUTOCAD_AUTOLOADER = DWF_OPTIONS_AUTOCAD + "Autoloader";
        public const string DWF_OPTIONS_AUTOCAD_MDT = DWF_OPTIONS_AUTOCAD + "MDT";
        public const string DWF_OPTIONS_AUTOCAD_CIVIL3D = DWF_OPTIONS_AUTOCAD + "Civil3D";

        //Autodesk Revit
        private const string DWF_OPTIONS_REVIT = "DwfOptions.Revit.";
        /// <summary>
        /// Revit has a single ID, "DwfOptions.Revit.R2012", which Revit2012Option assigns to its ID
        /// when it is constructed.
        /// </summary>
        public const string DWF_OPTIONS_REVIT_2012 = DWF_OPTIONS_REVIT + "R2012";

    }

    /// <summary>
    /// Values run from 1 to 5 in order of rising quality; XML carries the short names, so
    /// DraftQuality is written as "Draft".
    /// </summary>
    public enum ACAD_Quality : int
    {
        [XmlEnum("Draft")]
        DraftQuality = 1,
        [XmlEnum("Preview")]
        PreviewQuality = 2,
        [XmlEnum("Normal")]
        NormalQuality = 3,
        [XmlEnum("Presentation")]
        PresentationQuality = 4,
        [XmlEnum("Maximum")]
        MaximumQuality = 5
    }

    public enum DWFTypeEnum : int
    {
        [XmlEnum("DWF")]
        DWF = 1,
        [XmlEnum("DWFx")]
        DWFx = 2
    }

    /// <summary>
    /// The explicit values appear only in code; XML carries just Low, Medium or High.
    /// </summary>
    public enum Facet_Quality : int
    {
        [XmlEnum("Low")]
        LowFacetQuality = 0x10F01,
        [XmlEnum("Medium")]
        MediumFacetQuality = 0x10F02,
        [XmlEnum("High")]
        HighFacetQuality = 0x10F03
    }

    public enum DrawingOrientationEnum : int
    {
        [XmlEnum("Portrait")]
        Portrait = 1,
        [XmlEnum("Landscape")]
        Landscape = 2
    }

    /// <summary>
    /// Revit2012Option's OptionList offers both members of this enum in the GUI, with Lossless as
    /// the field default.
    /// </summary>
    public enum RevitImageFormat : int
    {
        [XmlEnum("Lossless")]
        Lossless = 0,
        [XmlEnum("Lossy")]
        Lossy = 1
    }

    /// <summary>
    /// Values start at 10, not 0, so a zero-initialised value of this type matches no declared
    /// member; Revit2012Option sets Default explicitly.
    /// </summary>
    public enum RevitImageQuality : int
    {
        [XmlEnum("Default")]
        Default = 10,
        [XmlEnum("Low")]
        Low = 11,
        [XmlEnum("Medium")]
        Medium = 12,
        [XmlEnum("High")]
        High = 13
    }
    
    /// <summary>
    /// Declaration order places the ISO sizes before the ARCH sizes, while Revit2012Option's
    /// OptionList adds them in ANSI, ARCH, ISO order, so the list order does not follow these
    /// numbers.
    /// </summary>
    public enum RevitPaperFormat : int
    {
        [XmlEnum("Default")]
        Default = 0,
        [XmlEnum("ANSI_A")]
        ANSI_A = 1,
        [XmlEnum("ANSI_B")]
        ANSI_B = 2,
        [XmlEnum("ANSI_C")]
        ANSI_C = 3,
        [XmlEnum("ANSI_D")]
        ANSI_D = 4,
        [XmlEnum("ANSI_E")]
        ANSI_E = 5,
        [XmlEnum("ISO_A4")]
        ISO_A4 = 6,
        [XmlEnum("ISO_A3")]
        ISO_A3 = 7,
        [XmlEnum("ISO_A2")]
        ISO_A2 = 8,
        [XmlEnum("ISO_A1")]
        ISO_A1 = 9,
        [XmlEnum("ISO_A0")]
        ISO_A0 = 10,
        [XmlEnum("ISO_B4")]
        ISO_B4 = 11,
        [XmlEnum("ISO_B3")]
        ISO_B3 = 12,
        [XmlEnum("ISO_B2")]
        ISO_B2 = 13,
        [XmlEnum("ISO_B1")]
        ISO_B1 = 14,
        [XmlEnum("ARCH_A")]
        ARCH_A = 15,
        [XmlEnum("ARCH_B")]
        ARCH_B = 16,
        [XmlEnum("ARCH_C")]
        ARCH_C = 17,
        [XmlEnum("ARCH_D")]
        ARCH_D = 18,
        [XmlEnum("ARCH_E")]
        ARCH_E = 19,
        [XmlEnum("ARCH_E1")]
        ARCH_E1 = 20,
        [XmlEnum("ARCH_E2")]
        ARCH_E2 = 21,
        [XmlEnum("ARCH_E3")]
        ARCH_E3 = 22,
    }

    /// <summary>
    /// Revit2012Option starts with Single and lists the members in reverse of this order when it
    /// builds its GUI entry.
    /// </summary>
    public enum RevitViewsSelectType : int
    {
        [XmlEnum("Single")]
        Single = 0,
        [XmlEnum("ViewsInModel")]
        ViewsInModel = 1,
        [XmlEnum("SheetsInModel")]
        SheetsInModel = 2,
        [XmlEnum("AllViewsSheetsInModel")]
        AllViewsSheetsInModel = 3,
    }


    /// <summary>
    /// As with Facet_Quality, the explicit values stay in code and XML carries only Basic, Complete
    /// or Custom.
    /// </summary>
    public enum PublishModel
    {
        [XmlEnum("Basic")]
        BasicDWFPublish = 0xf501,
        [XmlEnum("Complete")]
        CompleteDWFPublish = 0xf502,
        [XmlEnum("Custom")]
        CustomDWFPublish = 0xf503
    }

    /// <summary>
    /// The XML names here match the member names, so the attributes only fix those names against
    /// later renaming of the members.
    /// </summary>
    public enum ShadePlotEnum : int
    {
        [XmlEnum("AsDisplayed")]
        AsDisplayed = 1,
        [XmlEnum("Wireframe")]
        Wireframe = 2,
        [XmlEnum("Hidden")]
        Hidden = 3,
        [XmlEnum("Rendered")]
        Rendered = 4
    }

    public enum WhatToPlotEnum : int
    {
        [XmlEnum("Display")]
        Display = 1,
        [XmlEnum("Extents")]
        Extents = 2,
        [XmlEnum("Layout")]
        Layout = 3
    }
    #endregion

    #region Option member name
    /// <summary>
    /// String constants naming option members, so each name is spelled in one place.
    /// </summary>
    public static class OptionName
    {
        public const string PUBLISH_MODE = "Publish_Mode";
        public const string PUBLISH_ALL_SHEETS = "Publish_All_Sheets";
        public const string PUBLISH_3D_MODELS = "Publish_3D_Models";
        public const string PASSWORD_PROTECT = "Password_Protect";
        public const string PASSWORD = "Password";
        public const string PUBLISH_COMPONENT_PROPS = "Publish_Component_Props";
        public const string PUBLISH_MASS_PROPS = "Publish_Mass_Props";
        public const string ENABLE_MEASURE = "Enable_Measure";
        public const string ENABLE_PRINTING = "Enable_Printing";
        public const string LAUNCH_VIEWER = "Launch_Viewer";
        public const string SHEET_METAL_PART = "Sheet_Metal_Part";
        public const string SHEET_METAL_FLAT_PATTERN = "Sheet_Metal_Flat_Pattern";
        public const string SHEET_METAL_STYLE_INFORMATION = "Sheet_Metal_Style_Information";
        public const string WELDMENT_PREPARATION = "Weldment_Preparation";
        public const string WELDMENT_SYMBOL = "Weldment_Symbol";
        public const string PROPERTIES = "Properties";
        public const string INCLUDE_EMPTY_PROPERTIES = "Include_Empty_Properties";
        /// <summary>
        /// The constant name and its value differ ("BOM_Structured"), so what matters is the
        /// string, not the identifier.
        /// </summary>
        public const string BOM_STRUCTURE = "BOM_Structured";
        public const string BOM_PARTS_ONLY = "BOM_Parts_Only";
        public const string DESIGN_VIEWS = "Design_Views";
        /// <summary>
        /// Singular and plural pairs such as Design_Views and Design_View are separate names with
        /// separate values.
        /// </summary>
        public const string DESIGN_VIEW = "Design_View";
        public const string POSITIONAL_REPRESENTATIONS = "Positional_Representations";
        public const string POSITIONAL_REPRESENTATION = "Positional_Representation";
        public const string ANIMATIONS = "Animations";
        public const string IASSEMBLY_ALL_MEMBERS = "iAssembly_All_Members";
        public const string IASSEMBLY_3D_MODELS = "iAssembly_3D_Models";
        public const string IASSEMBLIES = "iAssemblies";
        public const string IPART_ALL_MEMBERS = "iPart_All_Members";
        public const string IPART_3D_MODELS = "iPart_3D_Models";
        public const string IPARTS = "iParts";
        public const string ENABLE_MARKUPS = "Enable_Markups";
        public const string ENABLE_MARKUP_EDITS = "Enable_Markup_Edits";
        public const string ENABLE_LARGE_ASSEMBLY_MODE = "Enable_Large_Assembly_Mode";
        public const string NAME = "Name";
        /// <summary>
        /// The leading underscore is there only because a C# identifier cannot start with a digit;
        /// the value itself is "3DModel".
        /// </summary>
        public const string _3DMODEL = "3DModel";
        public const string MEMBER = "Member";
        public const string FACET_QUALITY = "Facet_Quality";
        public const string PUBLISH_SCREENSHOT = "Publish_Screenshot";
        public const string SCREENSHOT_DPI = "Screenshot_DPI";
        public const string OVERRIDE_SHEET_COLOR = "Override_Sheet_Color";
        public const string SHEET_COLOR = "Sheet_Color";
        public const string INCLUDE_SHEET_TABLES = "Include_Sheet_Tables";
        
    }
    #endregion
}
