/*
 * Holds the AutoCAD publish settings that are not tied to page setup (layer info, log path, plot
 * stamp, layout initialization, DWF or DWFx output, and page settings from the user drawing) as a
 * PublishOption that XmlSerializer reads and writes through its public properties. The
 * parameterless constructor sets defaults, and the copy constructor duplicates another instance
 * value by value. Through IPublishOptionGuiPopulator, OptionList turns the current values into
 * PublishOptionProperty entries. Each entry carries a localized label, the value's type, the value
 * and the property's setter name. PublishOptionClass returns this same instance.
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
    public class ACADCommonPublishOption : PublishOption, IPublishOptionGuiPopulator
    {
        #region Constructors
        /// <summary>
        /// Create settings with default values.
        /// </summary>
        public ACADCommonPublishOption()
        {
            // The ID key comes first. The defaults are DWF output with layouts initialized, every
            // other flag off, and an empty log path rather than null.
            ID = "DwfOptions.AutoCAD.Common";
            IncludeLayerInfo = false;
            LogFilePath = "";
            PlotStampOn = false;
            InitializeLayouts = true;
            VisualizationType = DWFTypeEnum.DWF;
            UsePageSettingsFromUserDwg = false;
        }

        /// <summary>
        /// Create settings from serialized object.
        /// </summary>
        public ACADCommonPublishOption(ACADCommonPublishOption obj)
        {
            // Copies ID together with the six settings, so the copy keeps the source's key. A null
            // argument throws NullReferenceException at this first read.
            ID = obj.ID;
            IncludeLayerInfo = obj.IncludeLayerInfo;
            LogFilePath = obj.LogFilePath;
            PlotStampOn = obj.PlotStampOn;
            InitializeLayouts = obj.InitializeLayouts;
            VisualizationType = obj.VisualizationType;
            UsePageSettingsFromUserDwg = obj.UsePageSettingsFromUserDwg;
        }
        #endregion

        public override string ToString()
        {
            // Returns localized display text from the library resources instead of the type name,
            // so wherever this object is turned into text it reads in the resource language.
            return global::DWFLibrary.Resource.publishOptionACADCommon;
        }

        /// <summary>
        /// Print out all fields of the ACADCommonPublishOption object
        /// </summary>
        [Conditional("DEBUG")]
        public void PrintFields()
        {
            // Because of the Conditional attribute, callers compiled without the DEBUG symbol drop
            // the call entirely, so this console output appears only in debug builds.
            Console.WriteLine("ID is {0}", ID);
            Console.WriteLine("IncludeLayerInfo is {0}", IncludeLayerInfo.ToString());
            Console.WriteLine("LogFilePath is {0}", LogFilePath);
            Console.WriteLine("PlotStampOn is {0}", PlotStampOn.ToString());
            Console.WriteLine("InitializeLayouts is {0}", InitializeLayouts.ToString());
            Console.WriteLine("VisualizationType is {0}", VisualizationType.ToString());
        }

        #region Public Members

        /// <summary>
        /// Include layer info
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool IncludeLayerInfo
        {
            // With Unqualified form, XmlElement writes each property as a plain element named
            // after it, with no namespace prefix. If a property is renamed, XmlSerializer ignores
            // the old element name when reading, and the constructor default stays in place.
            get { return m_bIncludeLayerInfo; }
            set { m_bIncludeLayerInfo = value; }
        }

        /// <summary>
        /// Log file path
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string LogFilePath
        {
            // Any string, null or empty included, is stored without checks. The default is the
            // empty string.
            get { return m_strLogFilePath; }
            set { m_strLogFilePath = value; }
        }

        /// <summary>
        /// Plot stamp of the current pageor layer
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool PlotStampOn
        {
            get { return m_bPlotStampOn; }
            set { m_bPlotStampOn = value; }
        }

        /// <summary>
        /// Initialize the list of the layouts to publish when the publish dialog shows up
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool InitializeLayouts
        {
            get { return m_bInitializeLayouts; }
            set { m_bInitializeLayouts = value; }
        }
      
        /// <summary>
        /// Visualization for the output dwf.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DWFTypeEnum VisualizationType
        {
            // Holds DWF or DWFx, the two values OptionList offers. The default is DWF.
            get { return m_enumDWFType; }
            set { m_enumDWFType = value; }
        }

        /// <summary>
        /// Use Page Settings From User Dwg Option
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool UsePageSettingsFromUserDwg
        {
            get { return m_bUsePageSettingsFromUserDwg; }
            set { m_bUsePageSettingsFromUserDwg = value; }
        }
        #endregion

        #region IPublishOptionGuiPopulator
        /// <summary>
        /// XmlIgnore is required here because XmlSerializer also writes get-only collection
        /// properties, so without it this list would be emitted into the XML. Each read builds a
        /// fresh list from the values current at that moment, so a list fetched earlier does not
        /// reflect later edits.
        /// </summary>
        [XmlIgnore]
        public List<PublishOptionProperty> OptionList
        {
            get
            {
                List<PublishOptionProperty> propList = new List<PublishOptionProperty>();

                // The last argument is the name the C# compiler gives this property's setter, so
                // it has to change whenever the property is renamed.
                PublishOptionProperty curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionIncludeLayerInfo, typeof(bool), IncludeLayerInfo,
                        "set_IncludeLayerInfo");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionLogFilePath, typeof(string), LogFilePath, "set_LogFilePath");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionPlotStampOn, typeof(bool), PlotStampOn, "set_PlotStampOn");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionInitializeLayouts, typeof(bool), InitializeLayouts,
                        "set_InitializeLayouts");
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionVisualizationType, typeof(DWFTypeEnum), VisualizationType,
                        "set_VisualizationType");
                // For the enum option, NameToValueMap pairs each localized label with the
                // DWFTypeEnum value it stands for. Picking the DWFx label therefore maps back to
                // DWFTypeEnum.DWFx.
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionDWF, DWFTypeEnum.DWF);
                curOption.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionDWFx, DWFTypeEnum.DWFx);
                propList.Add(curOption);

                curOption = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionUsePageSettingsFromUserDwg, typeof(bool), UsePageSettingsFromUserDwg,
                        "set_UsePageSettingsFromUserDwg");
                propList.Add(curOption);

                return propList;
            }
        }

        /// <summary>
        /// Returns this instance rather than a copy, so anything changed through it changes this
        /// option set.
        /// </summary>
        [XmlIgnore]
        public object PublishOptionClass
        {
            get { return this; }
        }

        /// <summary>
        /// Always true. It carries no XmlIgnore, but XmlSerializer skips it anyway because it is
        /// get-only and not a collection.
        /// </summary>
        public bool VisibleInGUI
        {
            get { return true; }
        }
        #endregion
    }
}
