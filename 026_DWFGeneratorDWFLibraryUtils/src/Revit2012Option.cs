/*
 * Holds Revit 2012 DWF export settings as an XML-serializable option object and hands them to a
 * GUI as editable entries. Nine private fields carry the defaults, public read-write properties
 * wrap them so XmlSerializer can write and read them, and a copy constructor duplicates all nine.
 * OptionList rebuilds its entries on every read from the current property values, pairing each
 * with a display name, its type and the name of its property setter; enum entries also get a map
 * from display text to enum value. PublishOptionClass returns the instance itself, and
 * VisibleInGUI is fixed at true.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using DWFLibrary;

namespace DWFGenerator.DWFLibrary.Utils
{
    /// <summary>
    /// option for revit 2012
    /// </summary>
    public class Revit2012Option : PublishOption, IPublishOptionGuiPopulator
    {
        #region private memebers

        /// <summary>
        /// Field initialisers run before any constructor body, so a new instance starts with both
        /// export flags false.
        /// </summary>
        private bool m_ExportingArea = false;

        private bool m_ExportObjectData = false;

        /// <summary>
        /// Landscape is the default orientation, although DrawingOrientationEnum declares Portrait
        /// first.
        /// </summary>
        private DrawingOrientationEnum m_DrawingOrientation = DrawingOrientationEnum.Landscape;

        private bool m_StopOnError = false;

        private RevitImageFormat m_RevitImageFormat = RevitImageFormat.Lossless;

        /// <summary>
        /// Explicit default, since RevitImageQuality has no member with value 0.
        /// </summary>
        private RevitImageQuality m_RevitImageQuality = RevitImageQuality.Default;

        private RevitViewsSelectType m_RevitViewsSelectType = RevitViewsSelectType.Single;

        private RevitPaperFormat m_RevitPaperFormat = RevitPaperFormat.Default;

        /// <summary>
        /// Files default to classic DWF rather than DWFx.
        /// </summary>
        private DWFTypeEnum m_dwfType = DWFTypeEnum.DWF;

        #endregion 

        #region public methods

        /// <summary>
        /// A new instance always takes the Revit 2012 category ID; everything else keeps the field
        /// defaults.
        /// </summary>
        public Revit2012Option()
            :base()
        {
            this.ID = OptionCategoryID.DWF_OPTIONS_REVIT_2012;
        }

        /// <summary>
        /// Copies another instance field by field; obj must not be null, as its members are read
        /// without a check.
        /// </summary>
        public Revit2012Option(Revit2012Option obj)
            : base()
        {
            this.ID = obj.ID;
            // The ID inherited from PublishOption is copied as is, and only a null ID falls back
            // to the Revit 2012 ID, so a non-null ID from obj, even a different one, is kept.
            if (this.ID == null)
            {
                this.ID = OptionCategoryID.DWF_OPTIONS_REVIT_2012;
            }

            // Copies all nine option fields, so a field added later has to be copied here too, or
            // copies will quietly take its default.
            this.m_ExportingArea = obj.m_ExportingArea;
            this.m_ExportObjectData = obj.m_ExportObjectData;
            this.m_DrawingOrientation = obj.m_DrawingOrientation;
            this.m_StopOnError = obj.m_StopOnError;
            this.m_RevitImageFormat = obj.m_RevitImageFormat;
            this.m_RevitImageQuality = obj.m_RevitImageQuality;
            this.m_RevitViewsSelectType = obj.m_RevitViewsSelectType;
            this.m_RevitPaperFormat = obj.m_RevitPaperFormat;
            this.m_dwfType = obj.m_dwfType;
        }

        /// <summary>
        /// Returns the resource string for this option type instead of the default type name.
        /// </summary>
        public override string ToString()
        {
            return Resource.publishOptionRevit2012;
        }
        
        #endregion

        /// <summary>
        /// image format when Revit export .dwf
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RevitImageFormat RevitImageFormat
        {
            set { this.m_RevitImageFormat = value; }
            get { return this.m_RevitImageFormat; }
        }

        /// <summary>
        /// image quality when Revit export .dwf
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RevitImageQuality RevitImageQuality
        {
            set { this.m_RevitImageQuality = value; }
            get { return this.m_RevitImageQuality; }
        }

        /// <summary>
        /// view select type when Revit export .dwf
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RevitViewsSelectType RevitViewsSelectType
        {
            set { this.m_RevitViewsSelectType = value; }
            get { return this.m_RevitViewsSelectType; }
        }

        /// <summary>
        /// paper format when Revit export .dwf
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RevitPaperFormat RevitPaperFormat
        {
            set { this.m_RevitPaperFormat = value; }
            get { return this.m_RevitPaperFormat; }
        }

        /// <summary>
        /// export area when Revit export .dwf
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ExportingArea
        {
            set { this.m_ExportingArea = value; }
            get { return this.m_ExportingArea; }
        }

        /// <summary>
        /// export object data when Revit export .dwf
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool ExportObjectData
        {
            set { this.m_ExportObjectData = value; }
            get { return this.m_ExportObjectData; }
        }

        /// <summary>
        /// orientation of the drawing in the model
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DrawingOrientationEnum DrawingOrientation
        {
            set { this.m_DrawingOrientation = value; }
            get { return this.m_DrawingOrientation; }
        }

        /// <summary>
        /// stop on error when Revit export .dwf
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool StopOnError
        {
            set { this.m_StopOnError = value; }
            get { return this.m_StopOnError; }
        }

        /// <summary>
        /// dwf type when Revit export .dwf
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DWFTypeEnum DWFType
        {
            set { this.m_dwfType = value; }
            get { return this.m_dwfType; }
        }

        #region IPublishOptionGuiPopulator 成员

        /// <summary>
        /// XmlSerializer would otherwise treat this get-only List as a collection to write and
        /// refill, which would put display entries into the stored XML.
        /// </summary>
        [XmlIgnoreAttribute]//fix CQ108738
        public List<PublishOptionProperty> OptionList
        {
            // Builds a new list on every read, with nine entries in a fixed order; each entry
            // holds the property value as it was at that moment, so later property changes do not
            // reach a list that was already returned.
            get 
            {
                List<PublishOptionProperty> optList = new System.Collections.Generic.List<PublishOptionProperty>();
                PublishOptionProperty imageFormat = null;

                // The last argument is the setter name the C# compiler generates for the
                // RevitImageFormat property ("set_" plus the property name), so it matches only
                // while the property keeps that name.
                imageFormat = new PublishOptionProperty(Resource.PublishOptionRevit2012DwfImageFormat,
                    typeof(RevitImageFormat), this.RevitImageFormat, "set_RevitImageFormat");

                // Display text comes from resources, and each text maps to one enum member.
                imageFormat.NameToValueMap.Add(Resource.PublishOptionRevit2012DwfImageFormatLossless,
                    RevitImageFormat.Lossless);

                imageFormat.NameToValueMap.Add(Resource.PublishOptionRevit2012DwfImageFormatLossy,
                    RevitImageFormat.Lossy);

                optList.Add(imageFormat);

                PublishOptionProperty imageQuality = null;
                imageQuality = new PublishOptionProperty(Resource.PublishOptionRevit2012DwfImageQuality,
                    typeof(RevitImageQuality), this.RevitImageQuality, "set_RevitImageQuality");

                // Quality choices are added as Default, High, Medium, Low, which is not the enum's
                // numeric order (Default 10, Low 11, Medium 12, High 13).
                imageQuality.NameToValueMap.Add(Resource.PublishOptionRevit2012DwfImageQualityDefault,
                    RevitImageQuality.Default);

                imageQuality.NameToValueMap.Add(Resource.PublishOptionRevit2012DwfImageQualityHigh,
                    RevitImageQuality.High);

                imageQuality.NameToValueMap.Add(Resource.PublishOptionRevit2012DwfImageQualityMedium,
                    RevitImageQuality.Medium);

                imageQuality.NameToValueMap.Add(Resource.PublishOptionRevit2012DwfImageQualityLow,
                    RevitImageQuality.Low);

                optList.Add(imageQuality);

                PublishOptionProperty paperFormat = null;
                paperFormat = new PublishOptionProperty(Resource.PublishOptionRevit2012PaperFormat,
                    typeof(RevitPaperFormat), this.RevitPaperFormat, "set_RevitPaperFormat");

                // Only the Default entry uses a resource string; every paper size uses its literal
                // XML name as display text.
                paperFormat.NameToValueMap.Add(Resource.PublishOptionRevit2012PaperFormatDefault,
                    RevitPaperFormat.Default);

                // The ANSI sizes come first, then ARCH, then ISO, with ISO running A0 to A4 and B1
                // to B4, the reverse of their declaration order in RevitPaperFormat.
                paperFormat.NameToValueMap.Add("ANSI_A",
                    RevitPaperFormat.ANSI_A);

                paperFormat.NameToValueMap.Add("ANSI_B",
                    RevitPaperFormat.ANSI_B);

                paperFormat.NameToValueMap.Add("ANSI_C",
                    RevitPaperFormat.ANSI_C);

                paperFormat.NameToValueMap.Add("ANSI_D",
                    RevitPaperFormat.ANSI_D);

                paperFormat.NameToValueMap.Add("ANSI_E",
                    RevitPaperFormat.ANSI_E);

                paperFormat.NameToValueMap.Add("ARCH_A",
                    RevitPaperFormat.ARCH_A);

                paperFormat.NameToValueMap.Add("ARCH_B",
                    RevitPaperFormat.ARCH_B);

                paperFormat.NameToValueMap.Add("ARCH_C",
                    RevitPaperFormat.ARCH_C);

                paperFormat.NameToValueMap.Add("ARCH_D",
                    RevitPaperFormat.ARCH_D);

                paperFormat.NameToValueMap.Add("ARCH_E",
                    RevitPaperFormat.ARCH_E);

                paperFormat.NameToValueMap.Add("ARCH_E1",
                    RevitPaperFormat.ARCH_E1);

                paperFormat.NameToValueMap.Add("ARCH_E2",
                    RevitPaperFormat.ARCH_E2);

                paperFormat.NameToValueMap.Add("ARCH_E3",
                    RevitPaperFormat.ARCH_E3);

                paperFormat.NameToValueMap.Add("ISO_A0",
                    RevitPaperFormat.ISO_A0);

                paperFormat.NameToValueMap.Add("ISO_A1",
                    RevitPaperFormat.ISO_A1);

                paperFormat.NameToValueMap.Add("ISO_A2",
                    RevitPaperFormat.ISO_A2);

                paperFormat.NameToValueMap.Add("ISO_A3",
                    RevitPaperFormat.ISO_A3);

                paperFormat.NameToValueMap.Add("ISO_A4",
                    RevitPaperFormat.ISO_A4);

                paperFormat.NameToValueMap.Add("ISO_B1",
                    RevitPaperFormat.ISO_B1);

                paperFormat.NameToValueMap.Add("ISO_B2",
                    RevitPaperFormat.ISO_B2);

                paperFormat.NameToValueMap.Add("ISO_B3",
                    RevitPaperFormat.ISO_B3);

                paperFormat.NameToValueMap.Add("ISO_B4",
                    RevitPaperFormat.ISO_B4);

                // All 22 RevitPaperFormat members are offered.
                optList.Add(paperFormat);

                PublishOptionProperty viewType = null;
                viewType = new PublishOptionProperty(Resource.PublishOptionRevit2012ViewsSelectType,
                    typeof(RevitViewsSelectType), this.RevitViewsSelectType, "set_RevitViewsSelectType");

                // The select types are added in reverse of their numeric order, from
                // AllViewsSheetsInModel (3) down to Single (0).
                viewType.NameToValueMap.Add(Resource.PublishOptionRevit2012ViewsSelectTypeAllViewsSheetsInModel,
                    RevitViewsSelectType.AllViewsSheetsInModel);

                viewType.NameToValueMap.Add(Resource.PublishOptionRevit2012ViewsSelectTypeSheetsInModel,
                    RevitViewsSelectType.SheetsInModel);

                viewType.NameToValueMap.Add(Resource.PublishOptionRevit2012ViewsSelectTypeViewsInModel,
                    RevitViewsSelectType.ViewsInModel);

                viewType.NameToValueMap.Add(Resource.PublishOptionRevit2012ViewsSelectTypeSingle,
                    RevitViewsSelectType.Single);

                optList.Add(viewType);

                PublishOptionProperty exportArea = null;
                // Bool entries get no NameToValueMap entries; only the enum-typed entries fill one
                // here.
                exportArea = new PublishOptionProperty(Resource.PublishOptionRevit2012ExportingArea,
                    typeof(bool), this.ExportingArea, "set_ExportingArea");

                optList.Add(exportArea);

                PublishOptionProperty exportObjectData = null;
                exportObjectData = new PublishOptionProperty(Resource.PublishOptionRevit2012ExportObjectData,
                    typeof(bool), this.ExportObjectData, "set_ExportObjectData");

                optList.Add(exportObjectData);

                PublishOptionProperty orientation = null;
                orientation = new PublishOptionProperty(Resource.PublishOptionRevit2012DrawingOrientation,
                    typeof(DrawingOrientationEnum), this.DrawingOrientation, "set_DrawingOrientation");

                // Landscape is added before Portrait, matching the field default rather than the
                // enum's declaration order.
                orientation.NameToValueMap.Add(Resource.publishOptionLandscape,
                    DrawingOrientationEnum.Landscape);

                orientation.NameToValueMap.Add(Resource.publishOptionPortrait,
                    DrawingOrientationEnum.Portrait);

                optList.Add(orientation);

                PublishOptionProperty stopOnError = null;
                stopOnError = new PublishOptionProperty(Resource.PublishOptionRevit2012StopOnError,
                    typeof(bool), this.StopOnError, "set_StopOnError");

                optList.Add(stopOnError);

                PublishOptionProperty dwfType = null;
                // Uses the shared DWF-type resource strings, not Revit-specific ones.
                dwfType = new PublishOptionProperty(Resource.publishOptionDWFType,
                    typeof(DWFTypeEnum), this.DWFType, "set_DWFType");
                
                dwfType.NameToValueMap.Add(Resource.publishOptionDWF,
                    DWFTypeEnum.DWF);
                
                dwfType.NameToValueMap.Add(Resource.publishOptionDWFx,
                    DWFTypeEnum.DWFx);
                
                optList.Add(dwfType);

                // Entry order: image format, image quality, paper format, views select type,
                // exporting area, object data, orientation, stop on error, DWF type.
                return optList;
            } //property OptionList 
        }

        /// <summary>
        /// Returns this instance itself, so changes made through it affect this object; XmlIgnore
        /// keeps this object-typed property out of the XML.
        /// </summary>
        [XmlIgnoreAttribute]
        public object PublishOptionClass
        {
            get { return this; }
        }

        /// <summary>
        /// Always true, so this option is always offered in the GUI; a get-only property like this
        /// is not written by XmlSerializer.
        /// </summary>
        public bool VisibleInGUI
        {
            get { return true; }
        }


        #endregion
    }
}
