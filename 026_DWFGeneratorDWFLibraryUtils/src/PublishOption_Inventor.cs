/*
 * Defines the option sets for publishing Inventor 2D drawings and 3D models to DWF, as two
 * inheritance chains. The 2D chain runs from InvR2008Option_2D through the R2009 to R2014 classes,
 * and the 3D chain runs from PublishOption through InvR2008Option_3D to R2014. Each release class
 * sets its own ID string in its default constructor and adds its new settings as XML-serialized
 * properties. Its OptionList appends labeled entries to the list its base builds, so a later
 * release lists every earlier setting followed by its own. Copy constructors chain through the
 * base copy constructors, and the settings added from R2009 onward are reset to defaults instead
 * of copied. Members that only describe the options (OptionList, PublishOptionClass, SheetColor)
 * are XmlIgnore, so serialization writes only the stored values.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using System.Drawing;
using Resource = global::DWFLibrary.Resource;

namespace DWFGenerator.DWFLibrary.Utils
{
    #region "Inventor 2D Publish Option"

    /// <summary>
    /// Extends the 2D options with a sheet color override and the DWF or DWFx choice. It lists
    /// IPublishOptionGuiPopulator again, so calls made through that interface on an instance of
    /// this class reach the members declared here, which hide the base members of the same names.
    /// </summary>
    public class InvR2009Option_2D : InvR2008Option_2D, IPublishOptionGuiPopulator
    {
        public InvR2009Option_2D()
        {
            // The base constructor has already run, so this literal replaces any ID it set; every
            // 2D class from R2009 on does the same in its default constructor.
            this.ID = "DwfOptions.Inventor.R2009.2D";

            // Defaults for the settings introduced at this release: plain DWF output and no
            // override, with the stored sheet color 255, 255, 255, which SheetColor reads back as
            // opaque white.
            this.DWFType = DWFTypeEnum.DWF;
            this.OverrideSheetColor = false;
            this.SheetColorRed = 255;
            this.SheetColorGreen = 255;
            this.SheetColorBlue = 255;
        }

        /// <summary>
        /// Builds an R2009 option from an R2008 one; the base copy constructor handles the
        /// inherited settings, and this body then applies the R2009 ID and defaults.
        /// </summary>
        public InvR2009Option_2D(InvR2008Option_2D obj)
            : base(obj)
        {
            // The ID is this class's literal rather than obj's, so an R2008 source comes out
            // labeled as R2009.
            this.ID = "DwfOptions.Inventor.R2009.2D";

            // The R2009 settings are reset to defaults, not copied, even when obj is at runtime an
            // InvR2009Option_2D or later carrying its own sheet color and DWF type.
            this.DWFType = DWFTypeEnum.DWF;
            this.OverrideSheetColor = false;
            this.SheetColorRed = 255;
            this.SheetColorGreen = 255;
            this.SheetColorBlue = 255;
        }

        /// <summary>
        /// Returns a localized resource string rather than any option value, so every instance of
        /// this class prints the same text whatever its settings.
        /// </summary>
        public override string ToString()
        {
            return Resource.publishOptionInvR2009_2D;
        }

        #region "Publish Options"

        /// <SUMMARY>
        /// Get or set OverrideSheetColor, OverrideSheetColor=true, the color of sheet 
        /// will be changed to specified.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool OverrideSheetColor
        {
            get { return m_bOverrideSheetColor; }
            set { m_bOverrideSheetColor = value; }
        }

        /// <SUMMARY>
        /// Get or set SheetColor -  red component value.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte SheetColorRed
        {
            get { return m_sheetColorRed; }
            set { m_sheetColorRed = value; }
        }

        /// <SUMMARY>
        /// Get or set SheetColor - green component value.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte SheetColorGreen
        {
            get { return m_sheetColorGreen; }
            set { m_sheetColorGreen = value; }
        }

        /// <SUMMARY>
        /// Get or set SheetColor - blue component value.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public byte SheetColorBlue
        {
            get { return m_sheetColorBlue; }
            set { m_sheetColorBlue = value; }
        }

        /// <SUMMARY>
        /// Get or set SheetColor.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color SheetColor
        {
            get
            {
                // Composes the three stored bytes into an opaque color: FromArgb with three
                // arguments fixes alpha at 255, so stored 10, 20, 30 reads back as ARGB 255, 10,
                // 20, 30.
                return System.Drawing.Color.FromArgb(SheetColorRed, SheetColorGreen, SheetColorBlue);
            }
            set
            {
                // Only the red, green and blue channels are kept and alpha is dropped, so a
                // half-transparent color assigned here reads back opaque. Because this property is
                // XmlIgnore, these three bytes are what gets serialized.
                SheetColorRed = value.R;
                SheetColorGreen = value.G;
                SheetColorBlue = value.B;
            }
        }

        /// <SUMMARY>
        /// Represents the DWF type: DWF or DWFx
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DWFTypeEnum DWFType
        {
            // Backed by m_enumInvDWFType, the same field name that InvR2009Option_3D uses for its
            // own DWFType property.
            get { return m_enumInvDWFType; }
            set { m_enumInvDWFType = value; }
        }
        #endregion

        #region "IPublishOptionGuiPopulator Interface"

        /// <summary>
        /// Builds the entries for this class by taking the InvR2008Option_2D list and appending
        /// three entries, so the R2009 entries always follow the inherited ones. XmlIgnore keeps
        /// this computed list out of serialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<PublishOptionProperty> OptionList
        {
            get
            {
                // base.OptionList is a non-virtual call to the base class getter, so the chain
                // works even though this member hides rather than overrides it; the new entries go
                // into the list that getter returned.
                List<PublishOptionProperty> list = base.OptionList;

                // Each entry pairs a resource label, the value type, the current value and the
                // name of the property's setter accessor, which C# names set_ followed by the
                // property name. The value is read now, so the entry holds a snapshot; changes
                // made after OptionList is read do not show in it.
                PublishOptionProperty pop = new PublishOptionProperty(Resource.publishOptionOverrideSheetColor, typeof(bool), this.OverrideSheetColor, "set_OverrideSheetColor");
                list.Add(pop);

                // The color is offered as one Color entry bound to SheetColor rather than as three
                // byte entries, so an edit goes through the setter that splits it into channels.
                pop = new PublishOptionProperty(Resource.publishOptionSheetColor, typeof(Color), this.SheetColor, "set_SheetColor");
                list.Add(pop);

                // Enum entries also fill NameToValueMap, pairing each display label with the enum
                // value it stands for; here the two labels map to DWF and DWFx.
                pop = new PublishOptionProperty(Resource.publishOptionDWFType,typeof(DWFTypeEnum), this.DWFType, "set_DWFType");
                pop.NameToValueMap.Add(Resource.publishOptionDWF, DWFTypeEnum.DWF);
                pop.NameToValueMap.Add(Resource.publishOptionDWFx, DWFTypeEnum.DWFx);
                list.Add(pop);

                // Returned list now holds the R2008 entries followed by override flag, sheet color
                // and DWF type, in that order.
                return list;
            }
        }


        /// <summary>
        /// Returns this instance, so consumers of the interface get the object whose setters the
        /// OptionList entries name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object PublishOptionClass
        {
            get { return this; }
        }

        /// <summary>
        /// Fixed true, so this class is flagged visible, unlike InvR2008Option_3D, whose
        /// VisibleInGUI returns false.
        /// </summary>
        public bool VisibleInGUI
        {
            get { return true; }
        }

        #endregion

    }

    #endregion

    #region "Inventor R2010 2D Publish Option"

    /// <summary>
    /// Adds the IncludeSheetTables setting to the 2D options and lists the interface again, so
    /// interface calls on an R2010 instance reach the members declared here.
    /// </summary>
    public class InvR2010Option_2D : InvR2009Option_2D, IPublishOptionGuiPopulator
    {
        public InvR2010Option_2D()
        {
            this.ID = "DwfOptions.Inventor.R2010.2D";

            // Written through the field rather than the property; the result is the same, since
            // the IncludeSheetTables setter only stores the value.
            this.m_bIncludeSheetTables = false;
        }

        /// <summary>
        /// Takes any R2009 2D option; base(obj) runs the R2009 copy constructor, which has already
        /// reset the sheet color override, the color and the DWF type to defaults.
        /// </summary>
        public InvR2010Option_2D(InvR2009Option_2D obj)
            : base(obj)
        {
            // Unlike the default constructor, this takes the ID from obj, so the new object
            // reports obj's ID, for example DwfOptions.Inventor.R2009.2D for an R2009 source.
            this.ID = obj.ID;

            // IncludeSheetTables is reset to false rather than copied, so a copy never keeps obj's
            // value; every later 2D copy constructor passes through here.
            this.m_bIncludeSheetTables = false;
        }

        public override string ToString()
        {
            return Resource.publishOptionInvR2010_2D;
        }

        #region "Publish Options"

        /// <SUMMARY>
        /// Get or set IncludeSheetTables option.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IncludeSheetTables
        {
            // Backed by m_bIncludeSheetTables, which both constructors write directly.
            get { return m_bIncludeSheetTables; }
            set { m_bIncludeSheetTables = value; }
        }

        #endregion

        #region "IPublishOptionGuiPopulator Interface"

        [System.Xml.Serialization.XmlIgnore]
        public List<PublishOptionProperty> OptionList
        {
            get
            {
                // Starts from the R2009 list, which is the R2008 entries plus override flag, sheet
                // color and DWF type, and appends one more entry after them.
                List<PublishOptionProperty> list = base.OptionList;

                // Bound by the name set_IncludeSheetTables, the setter accessor of the
                // IncludeSheetTables property; renaming that property means updating this string
                // too.
                PublishOptionProperty pop = new PublishOptionProperty(Resource.publishOptionIncludeSheetTables,
                                                                        typeof(bool), this.IncludeSheetTables, "set_IncludeSheetTables");
                list.Add(pop);
                
                return list;
            }
        }


        #endregion

        #region IPublishOptionGuiPopulator Members


        /// <summary>
        /// Same results as the R2009 members: the instance itself here and true for VisibleInGUI.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object PublishOptionClass
        {
            get { return this; }
        }

        public bool VisibleInGUI
        {
            get { return true; }
        }

        #endregion
    }

    #endregion

    #region "Inventor R2011 2D Publish Option"

    /// <summary>
    /// Adds no settings of its own; it changes the ID and the ToString label and passes the R2010
    /// option list through unchanged.
    /// </summary>
    public class InvR2011Option_2D : InvR2010Option_2D, IPublishOptionGuiPopulator
    {
        public InvR2011Option_2D()
        {
            this.ID = "DwfOptions.Inventor.R2011.2D";

            // Repeats the false that the R2010 constructor in the chain has already stored.
            this.m_bIncludeSheetTables = false;
        }

        /// <summary>
        /// Accepts an R2010 option; base(obj) runs the R2010 copy constructor, which in turn runs
        /// the R2009 one, so the R2009 and R2010 settings come out at their defaults.
        /// </summary>
        public InvR2011Option_2D(InvR2010Option_2D obj)
            : base(obj)
        {
            // Overwrites the ID with obj's again; the R2010 copy constructor has already stored
            // the same value.
            this.ID = obj.ID;

            this.m_bIncludeSheetTables = false;
        }

        public override string ToString()
        {
            return Resource.publishOptionInvR2011_2D;
        }

        #region "IPublishOptionGuiPopulator Interface"

        [System.Xml.Serialization.XmlIgnore]
        public List<PublishOptionProperty> OptionList
        {
            get
            {
                // Returns the R2010 list as is, so an R2011 instance shows the same entries in the
                // same order as an R2010 one.
                return base.OptionList;
            }
        }

        #endregion

        #region "IPublishOptionGuiPopulator Member"

        [System.Xml.Serialization.XmlIgnore]
        public object PublishOptionClass
        {
            get { return this; }
        }

        /// <summary>
        /// Fixed true, matching every 2D class from R2009 on.
        /// </summary>
        public bool VisibleInGUI
        {
            get { return true; }
        }

        #endregion
    }

    #endregion

    #region "Inventor R2012 2D Publish Option"

    /// <summary>
    /// Same shape as InvR2011Option_2D one release on: a new ID and label, with no new settings.
    /// </summary>
    public class InvR2012Option_2D : InvR2011Option_2D, IPublishOptionGuiPopulator
    {
        public InvR2012Option_2D()
        {
            this.ID = "DwfOptions.Inventor.R2012.2D";

            this.m_bIncludeSheetTables = false;
        }

        /// <summary>
        /// Copying runs through the R2011, R2010 and R2009 copy constructors in turn, each
        /// resetting the settings it introduced, before this body takes obj's ID.
        /// </summary>
        public InvR2012Option_2D(InvR2011Option_2D obj)
            : base(obj)
        {
            this.ID = obj.ID;

            this.m_bIncludeSheetTables = false;
        }

        public override string ToString()
        {
            return Resource.publishOptionInvR2012_2D;
        }

        #region "IPublishOptionGuiPopulator Interface"

        [System.Xml.Serialization.XmlIgnore]
        public List<PublishOptionProperty> OptionList
        {
            get
            {
                // Passes the inherited list through unchanged.
                return base.OptionList;
            }
        }

        #endregion

        #region Inventor R2012.2D,IPublishOptionGuiPopulator Member

        [System.Xml.Serialization.XmlIgnore]
        public object PublishOptionClass
        {
            get { return this; }
        }

        public bool VisibleInGUI
        {
            get { return true; }
        }

        #endregion
    }

    #endregion

    #region "Inventor R2013 2D Publish Option"

    /// <summary>
    /// The last 2D class that lists IPublishOptionGuiPopulator; InvR2014Option_2D inherits the
    /// interface members declared here.
    /// </summary>
    public class InvR2013Option_2D : InvR2012Option_2D, IPublishOptionGuiPopulator
    {
        public InvR2013Option_2D()
        {
            this.ID = "DwfOptions.Inventor.R2013.2D";

            this.m_bIncludeSheetTables = false;
        }

        /// <summary>
        /// As with R2012, the new object carries obj's ID, and every setting added since R2008 is
        /// at its default value.
        /// </summary>
        public InvR2013Option_2D(InvR2012Option_2D obj)
            : base(obj)
        {
            this.ID = obj.ID;

            this.m_bIncludeSheetTables = false;
        }

        public override string ToString()
        {
            return Resource.publishOptionInvR2013_2D;
        }

        #region "IPublishOptionGuiPopulator Interface"

        [System.Xml.Serialization.XmlIgnore]
        public List<PublishOptionProperty> OptionList
        {
            get
            {
                // Same entries as R2010, since no release after it appends any.
                return base.OptionList;
            }
        }

        #endregion

        #region "IPublishOptionGuiPopulator Member"

        [System.Xml.Serialization.XmlIgnore]
        public object PublishOptionClass
        {
            get { return this; }
        }

        public bool VisibleInGUI
        {
            get { return true; }
        }

        #endregion
    }

    #endregion

    #region "Inventor R2008 3D Publish Option"

    /// <summary>
    /// Base of the 3D chain, holding the R2008 3D settings on top of PublishOption. Its
    /// VisibleInGUI returns false, so this class is flagged hidden, while each 3D class derived
    /// from it returns true.
    /// </summary>
    public class InvR2008Option_3D : PublishOption, IPublishOptionGuiPopulator
    {
        public InvR2008Option_3D()
        {
            this.ID = "DwfOptions.Inventor.R2008.3D";

            // Defaults: custom publish mode, measuring, printing and both markup flags enabled,
            // password protection and every other flag off.
            this.PublishMode = PublishModel.CustomDWFPublish;
            this.PasswordProtect = false;
            this.Password = "";
            this.ComponentProperties = false;
            this.MassProperties = false;
            this.DisplayInViewer = false;
            this.SheetMetalFlatPattern = false;
            this.SheetMetalStyleInformation = false;
            this.WeldmentPreparation = false;
            this.WeldmentSymbols = false;
            this.EnableMeasure = true;
            this.EnablePrint = true;
            this.IncludeBlankProperties = false;
            this.BOMStructure = false;
            this.BOMPartsOnly = false;
            this.IncludeDesignViews = false;
            this.IncludePositionalReps = false;
            this.IncludeAnimations = false;
            this.IncludeAllMembers = false;
            this.EnableMarkUps = true;
            this.EnableMarkUpEdit = true;
            this.LargeAssemblyMode = false;
        }

        /// <summary>
        /// Member-by-member copy of every R2008 3D setting including the ID, so nothing here falls
        /// back to a default. Passing null makes the first read of obj throw
        /// NullReferenceException.
        /// </summary>
        public InvR2008Option_3D(InvR2008Option_3D obj)
        {
            this.ID = obj.ID;

            this.PublishMode = obj.PublishMode;
            this.PasswordProtect = obj.PasswordProtect;
            // Copies the string reference; strings are immutable, so neither object can change the
            // other's password through it.
            this.Password = obj.Password;
            this.ComponentProperties = obj.ComponentProperties;
            this.MassProperties = obj.MassProperties;
            this.DisplayInViewer = obj.DisplayInViewer;
            this.SheetMetalFlatPattern = obj.SheetMetalFlatPattern;
            this.SheetMetalStyleInformation = obj.SheetMetalStyleInformation;
            this.WeldmentPreparation = obj.WeldmentPreparation;
            this.WeldmentSymbols = obj.WeldmentSymbols;
            this.EnableMeasure = obj.EnableMeasure;
            this.EnablePrint = obj.EnablePrint;
            this.IncludeBlankProperties = obj.IncludeBlankProperties;
            this.BOMStructure = obj.BOMStructure;
            this.BOMPartsOnly = obj.BOMPartsOnly;
            this.IncludeDesignViews = obj.IncludeDesignViews;
            this.IncludePositionalReps = obj.IncludePositionalReps;
            this.IncludeAnimations = obj.IncludeAnimations;
            this.IncludeAllMembers = obj.IncludeAllMembers;
            this.EnableMarkUps = obj.EnableMarkUps;
            this.EnableMarkUpEdit = obj.EnableMarkUpEdit;
            this.LargeAssemblyMode = obj.LargeAssemblyMode;
        }

        public override string ToString()
        {
            return Resource.publishOptionInvR2008_3D;
        }

        #region "Publish Options"

        /// <SUMMARY>
        /// Publish Mode
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PublishModel PublishMode
        {
            // OptionList offers three PublishModel values for this setting, labeled basic,
            // complete and custom.
            get { return m_enumPublishMode; }
            set { m_enumPublishMode = value; }
        }

        /// <SUMMARY>
        /// Get or set PasswordProtect.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool PasswordProtect
        {
            // PasswordProtect, Password and DisplayInViewer are serialized and copied but get no
            // OptionList entry.
            get { return m_bPasswordProtect; }
            set { m_bPasswordProtect = value; }
        }

        /// <SUMMARY>
        /// Get or set Password
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Password
        {
            get { return m_strPassword; }
            set { m_strPassword = value; }
        }

        /// <SUMMARY>
        /// Get or set ComponentProperties.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ComponentProperties
        {
            get { return m_bComponentProperties; }
            set { m_bComponentProperties = value; }
        }

        /// <SUMMARY>
        /// Get or set MassProperties.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool MassProperties
        {
            get { return m_bMassProperties; }
            set { m_bMassProperties = value; }
        }

        /// <SUMMARY>
        /// Get or set DisplayInViewer.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool DisplayInViewer
        {
            get { return m_bDisplayInViewer; }
            set { m_bDisplayInViewer = value; }
        }

        /// <SUMMARY>
        /// Get or set SheetMetalFlatPattern
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool SheetMetalFlatPattern
        {
            get { return m_bSheetMetalFlatPattern; }
            set { m_bSheetMetalFlatPattern = value; }
        }

        /// <SUMMARY>
        /// Get or set SheetMetalStyleInformation
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool SheetMetalStyleInformation
        {
            get { return m_bSheetMetalStyleInformation; }
            set { m_bSheetMetalStyleInformation = value; }
        }

        /// <SUMMARY>
        /// Get or set WeldmentPreparation
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool WeldmentPreparation
        {
            get { return m_bWeldmentPreparation; }
            set { m_bWeldmentPreparation = value; }
        }

        /// <SUMMARY>
        /// Get or set WeldmentSymbols
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool WeldmentSymbols
        {
            get { return m_bWeldmentSymbols; }
            set { m_bWeldmentSymbols = value; }
        }

        /// <SUMMARY>
        /// Get or set EnableMeasure
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EnableMeasure
        {
            get { return m_bEnableMeasure; }
            set { m_bEnableMeasure = value; }
        }

        /// <SUMMARY>
        /// Get or set EnablePrint
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EnablePrint
        {
            get { return m_bEnablePrint; }
            set { m_bEnablePrint = value; }
        }

        /// <SUMMARY>
        /// Get or set IncludeBlankProperties
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IncludeBlankProperties
        {
            get { return m_bIncludeBlankProperties; }
            set { m_bIncludeBlankProperties = value; }
        }

        /// <SUMMARY>
        /// Get or set BOMStructure
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool BOMStructure
        {
            get { return m_bBOMStructure; }
            set { m_bBOMStructure = value; }
        }

        /// <SUMMARY>
        /// Get or set BOMPartsOnly
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool BOMPartsOnly
        {
            get { return m_bBOMPartsOnly; }
            set { m_bBOMPartsOnly = value; }
        }

        /// <SUMMARY>
        /// Get or set IncludeDesignViews
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IncludeDesignViews
        {
            get { return m_bIncludeDesignViews; }
            set { m_bIncludeDesignViews = value; }
        }

        /// <SUMMARY>
        /// Get or set IncludePositionalReps
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IncludePositionalReps
        {
            get { return m_bIncludePositionalReps; }
            set { m_bIncludePositionalReps = value; }
        }

        /// <SUMMARY>
        /// Get or set IncludeAnimations
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IncludeAnimations
        {
            get { return m_bIncludeAnimations; }
            set { m_bIncludeAnimations = value; }
        }

        /// <SUMMARY>
        /// Get or set IncludeAllMembers
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IncludeAllMembers
        {
            get { return m_bIncludeAllMembers; }
            set { m_bIncludeAllMembers = value; }
        }

        /// <SUMMARY>
        /// Get or set EnableMarkUps
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EnableMarkUps
        {
            get { return m_bEnableMarkUps; }
            set { m_bEnableMarkUps = value; }
        }

        /// <SUMMARY>
        /// Get or set EnableMarkUpEdit
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EnableMarkUpEdit
        {
            get { return m_bEnableMarkUpEdit; }
            set { m_bEnableMarkUpEdit = value; }
        }

        /// <SUMMARY>
        /// Get or set Enable Large Assembly Mode 
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool LargeAssemblyMode
        {
            // The backing field name differs from the property name; the XML element follows the
            // property, so it is written as LargeAssemblyMode.
            get { return m_bEnableLargeAssemblyMode; }
            set { m_bEnableLargeAssemblyMode = value; }
        }

        #endregion

        #region Inventor R2008.3D,IPublishOptionGuiPopulator Member

        /// <summary>
        /// Builds a new list on every read, with 19 entries from publish mode through large
        /// assembly mode; the R2009 3D class appends to it. Since each read makes a fresh list, a
        /// caller can change the returned list without affecting later reads.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<PublishOptionProperty> OptionList
        {
            get
            {
                List<PublishOptionProperty> list = new List<PublishOptionProperty>();

                // The publish mode entry comes first and is the only enum entry in this list; its
                // NameToValueMap ties three resource labels to PublishModel values.
                PublishOptionProperty pop = new PublishOptionProperty(Resource.publishOptionPublishMode, typeof(PublishModel),
                                                                        this.PublishMode, "set_PublishMode");
                pop.NameToValueMap.Add(Resource.publishOptionBasic, PublishModel.BasicDWFPublish);
                pop.NameToValueMap.Add(Resource.publishOptionComplete, PublishModel.CompleteDWFPublish);
                pop.NameToValueMap.Add(Resource.publishOptionCustom, PublishModel.CustomDWFPublish);
                list.Add(pop);

                // Each remaining entry is a bool bound to its property's setter accessor, listed
                // in the order the properties are declared, leaving out PasswordProtect, Password
                // and DisplayInViewer.
                pop = new PublishOptionProperty(Resource.publishOptionComponentProperties, typeof(bool),
                                                                        this.ComponentProperties, "set_ComponentProperties");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionMassProperties, typeof(bool),
                                                                        this.MassProperties, "set_MassProperties");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionSheetMetalFlatPattern, typeof(bool),
                                                                        this.SheetMetalFlatPattern, "set_SheetMetalFlatPattern");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionSheetMetalStyleInformation, typeof(bool),
                                                                        this.SheetMetalStyleInformation, "set_SheetMetalStyleInformation");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionWeldmentPreparation, typeof(bool),
                                                                        this.WeldmentPreparation, "set_WeldmentPreparation");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionWeldmentSymbols, typeof(bool),
                                                                        this.WeldmentSymbols, "set_WeldmentSymbols");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionEnableMeasure, typeof(bool),
                                                                        this.EnableMeasure, "set_EnableMeasure");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionEnablePrint, typeof(bool),
                                                                        this.EnablePrint, "set_EnablePrint");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionIncludeBlankProperties, typeof(bool),
                                                                        this.IncludeBlankProperties, "set_IncludeBlankProperties");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionBOMStructure, typeof(bool),
                                                                        this.BOMStructure, "set_BOMStructure");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionBOMPartsOnly, typeof(bool),
                                                                        this.BOMPartsOnly, "set_BOMPartsOnly");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionIncludeDesignViews, typeof(bool),
                                                                        this.IncludeDesignViews, "set_IncludeDesignViews");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionIncludePositionalReps, typeof(bool),
                                                                        this.IncludePositionalReps, "set_IncludePositionalReps");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionIncludeAnimations, typeof(bool),
                                                                        this.IncludeAnimations, "set_IncludeAnimations");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionIncludeAllMembers, typeof(bool),
                                                                        this.IncludeAllMembers, "set_IncludeAllMembers");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionEnableMarkUps, typeof(bool),
                                                                        this.EnableMarkUps, "set_EnableMarkUps");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionEnableMarkUpEdit, typeof(bool),
                                                                        this.EnableMarkUpEdit, "set_EnableMarkUpEdit");
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionLargeAssemblyMode, typeof(bool),
                                                                        this.LargeAssemblyMode, "set_LargeAssemblyMode");
                list.Add(pop);

                // Holds 19 entries: one enum entry followed by 18 bool entries.
                return list;
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public object PublishOptionClass
        {
            get { return this; }
        }

        public bool VisibleInGUI
        {
            // Fixed false; R2009 3D and later hide this with members returning true.
            get { return false; }
        }

        #endregion
    }


    #endregion

    #region "Inventor R2009 3D Publish Option"

    /// <summary>
    /// Adds facet quality, DWF type and screenshot settings. Its interface members use new to hide
    /// the R2008 ones, and listing the interface again makes interface calls on an instance reach
    /// them.
    /// </summary>
    public class InvR2009Option_3D : InvR2008Option_3D, IPublishOptionGuiPopulator
    {
        public InvR2009Option_3D()
        {
            this.ID = "DwfOptions.Inventor.R2009.3D";

            // Defaults for the R2009 settings: medium facets, DWF output, no screenshot, and a
            // screenshot resolution of 96 dots per inch.
            this.FacetQuality = Facet_Quality.MediumFacetQuality;
            this.PublishScreenshot = false;
            this.ScreenshotDPI = 96;
            this.DWFType = DWFTypeEnum.DWF;
        }

        /// <summary>
        /// Takes an R2008 3D option; base(obj) copies all R2008 settings, then the R2009 ones are
        /// set to defaults, so even an R2009 source loses its facet quality, DWF type and
        /// screenshot choices here.
        /// </summary>
        public InvR2009Option_3D(InvR2008Option_3D obj)
            : base(obj)
        {
            // Sets this class's own ID rather than obj's, so an R2008 source is relabeled as
            // R2009.
            this.ID = "DwfOptions.Inventor.R2009.3D";

            this.FacetQuality = Facet_Quality.MediumFacetQuality;
            this.PublishScreenshot = false;
            this.ScreenshotDPI = 96;
            this.DWFType = DWFTypeEnum.DWF;
        }

        public override string ToString()
        {
            return Resource.publishOptionInvR2009_3D;
        }

        #region "Publish Options"
        /// <SUMMARY>
        /// Get or set FacetQuality
        /// Represents the facet quality used to generate the DWF/DWFX file.
        /// Three facet quality is supported: Low, Medium, High.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Facet_Quality FacetQuality
        {
            get { return m_enumFacetQuality; }
            set { m_enumFacetQuality = value; }
        }

        /// <SUMMARY>
        /// Represents the DWF type: DWF or DWFx
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DWFTypeEnum DWFType
        {
            // Declared apart from the 2D DWFType but backed by the same field name,
            // m_enumInvDWFType.
            get { return m_enumInvDWFType; }
            set { m_enumInvDWFType = value; }
        }

        /// <SUMMARY>
        /// Get or set PublishScreenshot,True indicates a screenshot of model
        /// will be generated, false doesn't.
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool PublishScreenshot
        {
            get { return m_bPublishScreenshot; }
            set { m_bPublishScreenshot = value; }
        }

        /// <SUMMARY>
        /// Get or set ScreenshotDPI - dots per inch
        /// </SUMMARY>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ScreenshotDPI
        {
            // Any int is accepted; no range check is made here, so zero or negative values are
            // stored as given.
            get { return m_nScreenshotDPI; }
            set { m_nScreenshotDPI = value; }
        }
        #endregion

        #region "IPublishOptionGuiPopulator Interface"

        [System.Xml.Serialization.XmlIgnore]
        public new List<PublishOptionProperty> OptionList
        {
            get
            {
                // Extends the 19-entry R2008 list to 23 by appending facet quality, DWF type,
                // screenshot flag and resolution, in that order.
                List<PublishOptionProperty> list = base.OptionList;

                // Three labels map to the low, medium and high facet qualities; the chosen value
                // is written back through set_FacetQuality.
                PublishOptionProperty pop = new PublishOptionProperty(Resource.publishOptionFacetQuality, typeof(Facet_Quality), this.FacetQuality, "set_FacetQuality");
                pop.NameToValueMap.Add(Resource.publishOptionLow, Facet_Quality.LowFacetQuality);
                pop.NameToValueMap.Add(Resource.publishOptionMedium, Facet_Quality.MediumFacetQuality);
                pop.NameToValueMap.Add(Resource.publishOptionHigh, Facet_Quality.HighFacetQuality);
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionDWFType, typeof(DWFTypeEnum), this.DWFType, "set_DWFType");
                pop.NameToValueMap.Add(Resource.publishOptionDWF, DWFTypeEnum.DWF);
                pop.NameToValueMap.Add(Resource.publishOptionDWFx, DWFTypeEnum.DWFx);
                list.Add(pop);

                pop = new PublishOptionProperty(Resource.publishOptionPublishScreenshot, typeof(bool), this.PublishScreenshot, "set_PublishScreenshot");
                list.Add(pop);

                // The only int entry in this file; like the others it holds the value read at this
                // moment.
                pop = new PublishOptionProperty(Resource.publishOptionScreenshotDPI, typeof(int), this.ScreenshotDPI, "set_ScreenshotDPI");
                list.Add(pop);

                return list;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public new object PublishOptionClass
        {
            get { return this; }
        }

        /// <summary>
        /// Returns true, so from R2009 on the 3D options are flagged visible while the R2008 base
        /// stays hidden.
        /// </summary>
        public new bool VisibleInGUI
        {
            get { return true; }
        }

        #endregion

    }
    #endregion

    #region "Inventor R2010 3D Publish Option"
    /// <summary>
    /// Adds no settings; changes the ID and label and keeps the R2009 list.
    /// </summary>
    public class InvR2010Option_3D : InvR2009Option_3D, IPublishOptionGuiPopulator
    {
        public InvR2010Option_3D()
        {
            this.ID = "DwfOptions.Inventor.R2010.3D";
        }

        /// <summary>
        /// Copies through the R2009 copy constructor, so R2008 settings carry over and the R2009
        /// ones reset to defaults; obj's ID then replaces the R2009 literal that constructor set.
        /// </summary>
        public InvR2010Option_3D(InvR2009Option_3D obj)
            : base(obj)
        {
            this.ID = obj.ID;
        }

        public override string ToString()
        {
            return Resource.publishOptionInvR2010_3D;
        }
        #region "IPublishOptionGuiPopulator Interface"

        [System.Xml.Serialization.XmlIgnore]
        public new List<PublishOptionProperty> OptionList
        {
            get
            {
                // Returns the 23-entry R2009 list unchanged.
                List<PublishOptionProperty> list = base.OptionList;
                
                return list;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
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
    #endregion

    #region "Inventor R2011 3D Publish Option"
    /// <summary>
    /// Another release with its own ID and label only; settings and option list are inherited as
    /// they are.
    /// </summary>
    public class InvR2011Option_3D : InvR2010Option_3D, IPublishOptionGuiPopulator
    {
        public InvR2011Option_3D()
        {
            this.ID = "DwfOptions.Inventor.R2011.3D";
        }

        /// <summary>
        /// Takes InvR2009Option_3D rather than InvR2010Option_3D, so any R2009-or-later 3D option
        /// converts directly; the R2010 and R2009 copy constructors run first.
        /// </summary>
        public InvR2011Option_3D(InvR2009Option_3D obj)
            : base(obj)
        {
            this.ID = obj.ID;
        }

        public override string ToString()
        {
            return Resource.publishOptionInvR2011_3D;
        }
        #region "IPublishOptionGuiPopulator Interface"

        [System.Xml.Serialization.XmlIgnore]
        public new List<PublishOptionProperty> OptionList
        {
            get
            {
                // Same 23 entries as R2009, in the same order.
                List<PublishOptionProperty> list = base.OptionList;

                return list;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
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
    #endregion

    #region "Inventor R2012 3D Publish Option"
    /// <summary>
    /// Same shape as InvR2011Option_3D one release on: a new ID and label, with inherited settings
    /// and list.
    /// </summary>
    public class InvR2012Option_3D : InvR2011Option_3D, IPublishOptionGuiPopulator
    {
        public InvR2012Option_3D()
        {
            this.ID = "DwfOptions.Inventor.R2012.3D";
        }

        /// <summary>
        /// Also accepts any R2009-or-later 3D option; after the chain runs, the result has obj's
        /// ID, copied R2008 settings and default R2009 settings.
        /// </summary>
        public InvR2012Option_3D(InvR2009Option_3D obj)
            : base(obj)
        {
            this.ID = obj.ID;
        }

        public override string ToString()
        {
            return Resource.publishOptionInvR2012_3D;
        }
        #region "IPublishOptionGuiPopulator Interface"

        [System.Xml.Serialization.XmlIgnore]
        public new List<PublishOptionProperty> OptionList
        {
            get
            {
                List<PublishOptionProperty> list = base.OptionList;

                return list;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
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
    #endregion

    #region "Inventor R2013 3D Publish Option"
    /// <summary>
    /// The last 3D class that lists IPublishOptionGuiPopulator; InvR2014Option_3D inherits the
    /// interface members declared here.
    /// </summary>
    public class InvR2013Option_3D : InvR2012Option_3D, IPublishOptionGuiPopulator
    {
        public InvR2013Option_3D()
        {
            this.ID = "DwfOptions.Inventor.R2013.3D";
        }

        /// <summary>
        /// As in the earlier 3D copy constructors, obj's ID is kept while the R2009 settings are
        /// left at their defaults.
        /// </summary>
        public InvR2013Option_3D(InvR2009Option_3D obj)
            : base(obj)
        {
            this.ID = obj.ID;
        }

        public override string ToString()
        {
            return Resource.publishOptionInvR2013_3D;
        }
        #region "IPublishOptionGuiPopulator Interface"

        [System.Xml.Serialization.XmlIgnore]
        public new List<PublishOptionProperty> OptionList
        {
            get
            {
                List<PublishOptionProperty> list = base.OptionList;

                return list;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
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
    #endregion

    #region "Inventor R2014 2D Publish Option"
    /// <summary>
    /// Defines the options models that are specific to Inventor R2014 2D
    /// </summary>
    public class InvR2014Option_2D : InvR2013Option_2D
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InvR2014Option_2D()
        {
            // Only the ID changes; the IPublishOptionGuiPopulator members come from
            // InvR2013Option_2D, since this class neither lists the interface nor declares them
            // again.
            this.ID = "DwfOptions.Inventor.R2014.2D";
        }

        /// <summary>
        /// Constructor that accepts an option class to build off of.
        /// </summary>
        /// <param name="obj">The option class to inherit from.</param>
        public InvR2014Option_2D(InvR2013Option_2D obj)
            : base(obj)
        {
            // Keeps obj's ID; the constructor chain down to R2009 leaves the sheet color settings,
            // DWF type and IncludeSheetTables at their defaults.
            this.ID = obj.ID;
        }

        /// <summary>
        /// Overrides the ToString method.
        /// </summary>
        /// <returns>A string describing this object.</returns>
        public override string ToString()
        {
            return Resource.publishOptionInvR2014_2D;
        }
    }
    #endregion

    #region "Inventor R2014 3D Publish Option"
    /// <summary>
    /// Defines the options models that are specific to Inventor R2014 3D
    /// </summary>
    public class InvR2014Option_3D : InvR2013Option_3D
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InvR2014Option_3D()
        {
            // Only the ID changes; OptionList, PublishOptionClass and VisibleInGUI come from
            // InvR2013Option_3D, so the 23 entries and the true visibility flag are unchanged.
            this.ID = "DwfOptions.Inventor.R2014.3D";
        }

        /// <summary>
        /// Constructor that accepts an option class to build off of.
        /// </summary>
        /// <param name="obj">The option class to inherit from.</param>
        public InvR2014Option_3D(InvR2013Option_3D obj)
            : base(obj)
        {
            // Keeps obj's ID; R2008 settings are copied through the chain and facet quality, DWF
            // type and screenshot settings come out at their defaults.
            this.ID = obj.ID;
        }

        /// <summary>
        /// Overrides the ToString method.
        /// </summary>
        /// <returns>A string describing this object.</returns>
        public override string ToString()
        {
            return Resource.publishOptionInvR2014_3D;
        }
    }
    #endregion
}
