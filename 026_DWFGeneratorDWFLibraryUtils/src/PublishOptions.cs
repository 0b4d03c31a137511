namespace DWFGenerator.DWFLibrary.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42"), Serializable,
    System.Diagnostics.DebuggerStepThroughAttribute(),
    System.ComponentModel.DesignerCategoryAttribute("code"),
    System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true),
    System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.autodesk.com/msd/plm/DWFPreferences/2004-08-09", IsNullable = false)]
    public class PublishOptions
    {
        /// <comment>Values allowed for the m_Category attribute</comment>
        public const string CateogryName = "Category";

        private PublishOption[] m_ArryItems;


        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, ElementName = CateogryName)]
        public PublishOption[] Items
        {
            get
            {
                return m_ArryItems;
            }
            set
            {
                m_ArryItems = value;
            }
        }


        /// <summary>Get the PublishOption with the given ID</summary> 
        /// <comment>This must be in the given list of PublishOption objects.</comment> 
        /// <param name="strItemID">The ID of the PublishOption object desired.</param> 
        /// <remarks>The function searches this list to find and returns the PublishOption object.</remarks> 
        /// <returns>The publish option or null.</returns> 
        public PublishOption ItemByID(string strItemID)
        {
            PublishOption poItemRqst = null;
            for (int curItem = 0; curItem < m_ArryItems.Length; ++curItem)
            {
                if (m_ArryItems[curItem].ID == strItemID)
                {
                    poItemRqst = m_ArryItems.GetValue(curItem) as PublishOption;
                    break;
                }
            }

            return poItemRqst;
        }


        // Merge with another set of publish options.
        /// <comment>This list will contain items from both this and the given list.</comment> 
        /// <param name="rhs">The given publish option list whose items are joined to this list.</param> 
        /// <remarks>If an item's state is diffeant from both lists. The state from the right hand side will be used.</remarks> 
        public void Merge(PublishOptions rhs)
        {
            if (rhs == null)
            {
                return;
            }

            //Merge on base of ID
            var result = (from l in new List<PublishOption>(rhs.Items)
                          select l).Union((from r in new List<PublishOption>(this.Items) select r), new PublishOptionComparer());

            //Set the member array
            this.Items = (new List<PublishOption>(result)).ToArray();
        }


        /// <summary>Sorts the properties.</summary> 
        public void Sort(IComparer<PublishOption> sorter)
        {
            m_ArryItems = m_ArryItems.OrderBy(p => p, sorter).ToArray();
        }
    }

    public class PublishOptionComparer : IEqualityComparer<PublishOption>
    {
        public bool Equals(PublishOption option1, PublishOption option2)
        {
            if (option1 == null || option2 == null)
            {
                return false;
            }

            //Check whether the ids are equal.
            return String.Compare(option1.ID, option2.ID, true) == 0;
        }

        // Since Equals ignores case, in order for
        // GetHashCode to be consonant we need to use
        // the upper-case.
        public int GetHashCode(PublishOption option)
        {
            return option.ID.ToUpper().GetHashCode();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42"), Serializable,
    System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true), System.Xml.Serialization.XmlInclude(typeof(InvR2008Option_2D)), System.Xml.Serialization.XmlInclude(typeof(InvR2008Option_3D)), System.Xml.Serialization.XmlInclude(typeof(InvR2009Option_2D)), System.Xml.Serialization.XmlInclude(typeof(InvR2009Option_3D)), System.Xml.Serialization.XmlInclude(typeof(InvR2010Option_2D)), System.Xml.Serialization.XmlInclude(typeof(InvR2010Option_3D)), System.Xml.Serialization.XmlInclude(typeof(InvR2011Option_2D)), System.Xml.Serialization.XmlInclude(typeof(InvR2011Option_3D)), System.Xml.Serialization.XmlInclude(typeof(InvR2012Option_2D)), System.Xml.Serialization.XmlInclude(typeof(InvR2012Option_3D)), System.Xml.Serialization.XmlInclude(typeof(InvR2013Option_2D)), System.Xml.Serialization.XmlInclude(typeof(InvR2013Option_3D)), System.Xml.Serialization.XmlInclude(typeof(InvR2014Option_2D)), System.Xml.Serialization.XmlInclude(typeof(InvR2014Option_3D)), System.Xml.Serialization.XmlInclude(typeof(Revit2012Option)), System.Xml.Serialization.XmlInclude(typeof(ACADCommonPublishOption)), System.Xml.Serialization.XmlInclude(typeof(ACADPageSetupOption_Base)), System.Xml.Serialization.XmlInclude(typeof(ACADPageSetupOption_Mechanical)), System.Xml.Serialization.XmlInclude(typeof(ACADPageSetupOption_Civil3D)), System.Xml.Serialization.XmlInclude(typeof(ACADPageSetupOption_Electrical)), System.Xml.Serialization.XmlInclude(typeof(ACADPageSetupOption_MDT))]

    public class PublishOption
    {
        protected PublishModel m_enumPublishMode;
        protected DWFTypeEnum m_enumInvDWFType;
        protected Facet_Quality m_enumFacetQuality;

        protected bool m_bAllSheets;
        protected bool m_bShowExcludedSheets;
        protected bool m_bInclude3DMode;
        protected bool m_bPasswordProtect;
        protected string m_strPassword;
        protected bool m_bComponentProperties;
        protected bool m_bMassProperties;
        protected bool m_bDisplayInViewer;
        protected bool m_bSheetMetalFlatPattern;
        protected bool m_bSheetMetalStyleInformation;
        protected bool m_bWeldmentPreparation;
        protected bool m_bWeldmentSymbols;
        protected bool m_bEnableMeasure;
        protected bool m_bEnablePrint;
        protected bool m_bIncludeBlankProperties;
        protected bool m_bBOMStructure;
        protected bool m_bBOMPartsOnly;
        protected bool m_bIncludeDesignViews;
        protected bool m_bIncludePositionalReps;
        protected bool m_bIncludeAnimations;
        protected bool m_bIncludeAllMembers;
        protected bool m_bEnableMarkUps;
        protected bool m_bEnableMarkUpEdit;
        protected bool m_bEnableLargeAssemblyMode;
        protected bool m_bPublishScreenshot;
        protected int m_nScreenshotDPI;
        protected bool m_bIncludeLayerInfo;
        protected string m_strLogFilePath;
        protected bool m_bPlotStampOn;
        protected bool m_bInitializeLayouts;
        protected DWFTypeEnum m_enumDWFType;
        protected ACAD_Quality m_enumAcadQuality;
        protected WhatToPlotEnum m_enumWhatToPlot;
        protected bool m_bPlotObjectLineWeights;
        protected bool m_bHidePaperspaceObjects;
        protected bool m_bPlotwithPlotStyles;
        protected bool m_bFitTopaper;
        protected string m_strPaperSizeinmm;
        protected bool m_bPlotUpside_down;
        protected bool m_bPlotPaperspaceLast;
        protected string m_strPlotStyleTable;
        protected string m_strPaperSizeinInch;
        protected ShadePlotEnum m_enumShadePlot;
        protected bool m_bScaleLineWeights;
        protected DrawingOrientationEnum m_enumDrawingOrientation;
        protected bool m_bCentertheplot;
        protected bool m_bIncludeModelSpace;
        protected bool m_bIncludeLayouts;
        protected bool m_GroupByXrefHierarchy;

        // sheet colour field
        protected bool m_bOverrideSheetColor;
        protected byte m_sheetColorRed;
        protected byte m_sheetColorGreen;
        protected byte m_sheetColorBlue;

        private string m_strID;
        protected bool m_bUsePageSettingsFromUserDwg;
        protected bool m_bIncludeSheetTables;

        [System.Xml.Serialization.XmlAttribute]
        public string ID
        {
            get
            {
                return m_strID;
            }
            set
            {
                m_strID = value;
            }
        }

        public PublishOption()
        {
        }

        public PublishOption(string strCategoryID)
        {
            m_strID = strCategoryID;
        }

        //For later incorporation into the DWF schema [new, semi-private members]
        [System.Xml.Serialization.XmlAnyElement]
        public System.Xml.XmlElement[] m_newMembers;
    }


    /// <summary> An inheritance-free system for persisting a Dictionary.  </summary> 
    /// <remarks> May be a temporary classs.  </remarks> 
    public class PublishOptionProperty
    {
        private string m_name;
        private string m_propertyName;
        private System.Type m_dataType;
        private object m_value;
        private Dictionary<string, object> m_mapNameToValue = new Dictionary<string, object>();

        public PublishOptionProperty(string name, Type dataType, object value, string propertyName)
        {
            m_name = name;
            m_dataType = dataType;
            m_value = value;
            m_propertyName = propertyName;
        }

        public string Name
        {
            get { return m_name; }
        }

        public string PropertyName
        {
            get { return m_propertyName; }
        }

        public Type DataType
        {
            get { return m_dataType; }
        }

        public object Value
        {
            get { return m_value; }
        }

        public Dictionary<string, object> NameToValueMap
        {
            get
            {
                return m_mapNameToValue;
            }
        }
    }

    public class InvR2008Option_2D
        : PublishOption, IPublishOptionGuiPopulator
    {
        public InvR2008Option_2D()
        {
            ID = "DwfOptions.Inventor.R2008.2D";
            PublishMode = PublishModel.CustomDWFPublish;
            AllSheets = true;
            ShowExcludedSheets = false;
            Include3DModel = false;
            PasswordProtect = false;
            Password = "";
            DisplayInViewer = false;
            EnableMeasure = true;
            EnablePrint = true;
            IncludeBlankProperties = false;
            EnableMarkUps = true;
            EnableMarkUpEdit = true;
        }

        public InvR2008Option_2D(InvR2008Option_2D obj)
        {
            ID = obj.ID;
            PublishMode = obj.PublishMode;
            AllSheets = obj.AllSheets;
            ShowExcludedSheets = obj.ShowExcludedSheets;
            Include3DModel = obj.Include3DModel;
            PasswordProtect = obj.PasswordProtect;
            Password = obj.Password;
            DisplayInViewer = obj.DisplayInViewer;
            EnableMeasure = obj.EnableMeasure;
            EnablePrint = obj.EnablePrint;
            IncludeBlankProperties = obj.IncludeBlankProperties;
            EnableMarkUps = obj.EnableMarkUps;
            EnableMarkUpEdit = obj.EnableMarkUpEdit;
        }

        public override string ToString()
        {
            return global::DWFLibrary.Resource.publishOptionInvR2008_2D;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PublishModel PublishMode
        {
            get { return m_enumPublishMode; }
            set { m_enumPublishMode = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AllSheets
        {
            get { return m_bAllSheets; }
            set { m_bAllSheets = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ShowExcludedSheets
        {
            get { return m_bShowExcludedSheets; }
            set { m_bShowExcludedSheets = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Include3DModel
        {
            get { return m_bInclude3DMode; }
            set { m_bInclude3DMode = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool PasswordProtect
        {
            get { return m_bPasswordProtect; }
            set { m_bPasswordProtect = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Password
        {
            get { return m_strPassword; }
            set { m_strPassword = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool DisplayInViewer
        {
            get { return m_bDisplayInViewer; }
            set { m_bDisplayInViewer = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EnableMeasure
        {
            get { return m_bEnableMeasure; }
            set { m_bEnableMeasure = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EnablePrint
        {
            get { return m_bEnablePrint; }
            set { m_bEnablePrint = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IncludeBlankProperties
        {
            get { return m_bIncludeBlankProperties; }
            set { m_bIncludeBlankProperties = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EnableMarkUps
        {
            get { return m_bEnableMarkUps; }
            set { m_bEnableMarkUps = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EnableMarkUpEdit
        {
            get { return m_bEnableMarkUpEdit; }
            set { m_bEnableMarkUpEdit = value; }
        }

        // IPublishOptionGuiPopulator methods
        #region IPublishOptionGuiPopulator Members

        /// <summary> Implementation of the OptionList from IPublishOptionGuiPopulator.  </summary> 
        /// <remarks> This allows populating of property grids for the dll of this assembly based on a map that is synchnonized with the
        /// underlying structure attributes and implicit values rather than the class attributes.  </remarks> 
        [System.Xml.Serialization.XmlIgnore]
        public List<PublishOptionProperty> OptionList
        {
            get
            {
                List<PublishOptionProperty> properties = new List<PublishOptionProperty>();

                PublishOptionProperty property = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionPublishMode,
                    typeof(PublishModel),
                    this.PublishMode,
                    /* Name of the setter method for the property, if any */ "set_PublishMode"
                );
                property.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionBasic, PublishModel.BasicDWFPublish);
                property.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionComplete, PublishModel.CompleteDWFPublish);
                property.NameToValueMap.Add(global::DWFLibrary.Resource.publishOptionCustom, PublishModel.CustomDWFPublish);
                properties.Add(property);

                property = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionAllSheets,
                    typeof(Boolean),
                    this.AllSheets,
                    /* Name of the setter method for the property, if any */ "set_AllSheets"
                );
                properties.Add(property);

                property = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionShowExcludedSheets,
                    typeof(Boolean),
                    this.ShowExcludedSheets,
                    /* Name of the setter method for the property, if any */ "set_ShowExcludedSheets"
                );
                properties.Add(property);

                property = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionInclude3DModel,
                    typeof(Boolean),
                    this.Include3DModel,
                    /* Name of the setter method for the property, if any */ "set_Include3DModel"
                );
                properties.Add(property);

                property = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionEnableMeasure,
                    typeof(Boolean),
                    this.EnableMeasure,
                    /* Name of the setter method for the property, if any */ "set_EnableMeasure"
                );
                properties.Add(property);

                property = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionEnablePrint,
                    typeof(Boolean),
                    this.EnablePrint,
                    /* Name of the setter method for the property, if any */ "set_EnablePrint"
                );
                properties.Add(property);

                property = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionIncludeBlankProperties,
                    typeof(Boolean),
                    this.IncludeBlankProperties,
                    /* Name of the setter method for the property, if any */ "set_IncludeBlankProperties"
                );
                properties.Add(property);

                property = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionEnableMarkUps,
                    typeof(Boolean),
                    this.EnableMarkUps,
                    /* Name of the setter method for the property, if any */ "set_EnableMarkUps"
                );
                properties.Add(property);

                property = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionEnableMarkUpEdit,
                    typeof(Boolean),
                    this.EnableMarkUpEdit,
                    /* Name of the setter method for the property, if any */ "set_EnableMarkUpEdit"
                );
                properties.Add(property);

                property = new PublishOptionProperty(
                    global::DWFLibrary.Resource.publishOptionDisplayInViewer,
                    typeof(Boolean),
                    this.DisplayInViewer,
                    /* Name of the setter method for the property, if any */ "set_DisplayInViewer"
                );
                properties.Add(property);

                return properties;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public object PublishOptionClass
        {
            get
            {
                return this;
            }
        }

        public bool VisibleInGUI
        {
            get { return false; }
        }

        #endregion
    }
}
