/*
 * Defines the v16 XML-serializable wire forms of package item conflicts, resolution choices,
 * attachments, attachment conflicts and user-defined properties, and converts them to and from
 * their Connectivity.Package.Objects counterparts. Each wire type's converting constructor copies
 * fields from a package object and throws XmlSerializeException when that object is null. The
 * reverse direction builds fresh package objects, through an instance ToOriginalObject that reads
 * its argument rather than this, or through static FromArray helpers. Resolution and restriction
 * enums go out by numeric cast but come back by case-insensitive name parse, so each paired enum
 * must agree in both names and values.
 */
namespace Connectivity.Web.Services.Objects.v16
{
    using Connectivity.Package.Objects;
    using Connectivity.Web.Services.Objects;
    using System;
    using System.Collections;
    using System.Xml.Serialization;

    /// <summary>
    /// Carries eighteen boolean item checks as XML attributes under the element name ItemConflict;
    /// the parameterless constructor lets XmlSerializer create instances when reading.
    /// </summary>
    [XmlType("ItemConflict")]
    public class ItemConflict
    {
        public ItemConflict()
        {
        }

        /// <summary>
        /// Copies every flag one to one from the package object; a null argument raises
        /// XmlSerializeException naming the package type instead of producing an all-false
        /// conflict.
        /// </summary>
        public ItemConflict(Connectivity.Package.Objects.ItemConflict itemConflicts)
        {
            if (itemConflicts == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Package.Objects.ItemConflict));
            }
            this.IsItemNumberValid = itemConflicts.IsItemNumberValid;
            this.IsItemNumberDuplicate = itemConflicts.IsItemNumberDuplicate;
            this.IsUoMValid = itemConflicts.IsUoMValid;
            this.IsUoMSame = itemConflicts.IsUoMSame;
            this.IsItemTypeValid = itemConflicts.IsItemTypeValid;
            this.IsItemTypeSame = itemConflicts.IsItemTypeSame;
            this.IsRevisionValid = itemConflicts.IsRevisionValid;
            this.IsRevisionGE = itemConflicts.IsRevisionGE;
            this.IsStateValid = itemConflicts.IsStateValid;
            this.IsStateReleased = itemConflicts.IsStateReleased;
            this.IsStateObsolete = itemConflicts.IsStateObsolete;
            this.IsStateWIP = itemConflicts.IsStateWIP;
            this.IsStatePending = itemConflicts.IsStatePending;
            this.IsStateOther = itemConflicts.IsStateOther;
            this.IsTitleValid = itemConflicts.IsTitleValid;
            this.IsTitleDuplicate = itemConflicts.IsTitleDuplicate;
            this.IsDescriptionValid = itemConflicts.IsDescriptionValid;
            this.IsParentPrevent = itemConflicts.IsParentPrevent;
        }

        /// <summary>
        /// Reads its argument, not this, so it can be called on any instance; unlike the
        /// constructor it returns null for null input, so a missing wire conflict maps back to a
        /// missing package conflict.
        /// </summary>
        public Connectivity.Package.Objects.ItemConflict ToOriginalObject(v16.ItemConflict itemConflicts)
        {
            Connectivity.Package.Objects.ItemConflict objItem = null;
            if (itemConflicts == null)
            {
                return null;
            }
            objItem = new Connectivity.Package.Objects.ItemConflict();
            objItem.IsItemNumberValid = itemConflicts.IsItemNumberValid;
            objItem.IsItemNumberDuplicate = itemConflicts.IsItemNumberDuplicate;
            objItem.IsUoMValid = itemConflicts.IsUoMValid;
            objItem.IsUoMSame = itemConflicts.IsUoMSame;
            objItem.IsItemTypeValid = itemConflicts.IsItemTypeValid;
            objItem.IsItemTypeSame = itemConflicts.IsItemTypeSame;
            objItem.IsRevisionValid = itemConflicts.IsRevisionValid;
            objItem.IsRevisionGE = itemConflicts.IsRevisionGE;
            objItem.IsStateValid = itemConflicts.IsStateValid;
            objItem.IsStateReleased = itemConflicts.IsStateReleased;
            objItem.IsStateObsolete = itemConflicts.IsStateObsolete;
            objItem.IsStateWIP = itemConflicts.IsStateWIP;
            objItem.IsStatePending = itemConflicts.IsStatePending;
            objItem.IsStateOther = itemConflicts.IsStateOther;
            objItem.IsTitleValid = itemConflicts.IsTitleValid;
            objItem.IsTitleDuplicate = itemConflicts.IsTitleDuplicate;
            objItem.IsDescriptionValid = itemConflicts.IsDescriptionValid;
            objItem.IsParentPrevent = itemConflicts.IsParentPrevent;
            return objItem;
        }

        /// <summary>
        /// Wire attribute names are abbreviated and need not match field names, for example
        /// IsItemTypeSame is written as IsItemTypDup; changing an AttributeName changes the XML the
        /// other side must read.
        /// </summary>
        [XmlAttribute(AttributeName="IsItemNumDup")]
        public bool IsItemNumberDuplicate;
        [XmlAttribute(AttributeName="IsItemNumValid")]
        public bool IsItemNumberValid;
        [XmlAttribute(AttributeName="IsItemTypDup")]
        public bool IsItemTypeSame;
        [XmlAttribute(AttributeName="IsItemTypValid")]
        public bool IsItemTypeValid;
        [XmlAttribute(AttributeName="IsRevGE")]
        public bool IsRevisionGE;
        [XmlAttribute(AttributeName="IsRevValid")]
        public bool IsRevisionValid;
        [XmlAttribute(AttributeName="IsStateObsolete")]
        public bool IsStateObsolete;
        [XmlAttribute(AttributeName="IsStateOther")]
        public bool IsStateOther;
        [XmlAttribute(AttributeName="IsStatePending")]
        public bool IsStatePending;
        [XmlAttribute(AttributeName="IsStateReleased")]
        public bool IsStateReleased;
        [XmlAttribute(AttributeName="IsStateValid")]
        public bool IsStateValid;
        [XmlAttribute(AttributeName="IsStateWIP")]
        public bool IsStateWIP;
        [XmlAttribute(AttributeName="IsDescrValid")]
        public bool IsDescriptionValid;
        [XmlAttribute(AttributeName="IsParPrevent")]
        public bool IsParentPrevent;
        [XmlAttribute(AttributeName="IsTitleDup")]
        public bool IsTitleDuplicate;
        [XmlAttribute(AttributeName="IsTitleValid")]
        public bool IsTitleValid;
        [XmlAttribute(AttributeName="IsUoMSame")]
        public bool IsUoMSame;
        [XmlAttribute(AttributeName="IsUoMValid")]
        public bool IsUoMValid;
    }

    /// <summary>
    /// Serialized as Resolution; the field initializers mean an instance read from XML with these
    /// attributes absent has no type or UoM change and RestrictionStatus.None.
    /// </summary>
    [XmlType("Resolution")]
    public class ResolutionInfo
    {
        [XmlAttribute(AttributeName = "IsItemTypChanged")]
        public bool IsItemTypeChanged = false;
        [XmlAttribute(AttributeName = "IsUoMChanged")]
        public bool IsUoMChanged = false;
        [XmlAttribute(AttributeName = "Restric")]
        public RestrictionStatus RestrictionStatus = RestrictionStatus.None;
        /// <summary>
        /// Has no initializer, so when the attribute is absent it keeps the enum's zero value.
        /// </summary>
        [XmlAttribute(AttributeName = "ResolutionMethod")]
        public ResolutionMethod ResolutionMethod;

        public ResolutionInfo()
        {
        }

        public ResolutionInfo(Connectivity.Package.Objects.ResolutionInfo resolution)
        {
            this.RestrictionStatus = RestrictionStatus.None;
            if (resolution == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Package.Objects.ResolutionInfo));
            }
            // Both enums are converted by numeric cast, so a package value becomes whichever wire
            // member has the same underlying number; a number with no wire member leaves an
            // unnamed value that XmlSerializer cannot write.
            this.ResolutionMethod = (ResolutionMethod)resolution.ResolutionMethod;
            this.RestrictionStatus = (RestrictionStatus)resolution.Restriction;
            this.IsUoMChanged = resolution.IsUoMChanged;
            this.IsItemTypeChanged = resolution.IsItemTypeChanged;
        }

        public Connectivity.Package.Objects.ResolutionInfo ToOriginalObject(v16.ResolutionInfo ri)
        {
            // Returns null for null input rather than throwing.
            if (ri != null)
            {
                Connectivity.Package.Objects.ResolutionInfo info = new Connectivity.Package.Objects.ResolutionInfo();
                info.IsItemTypeChanged = ri.IsItemTypeChanged;
                info.IsUoMChanged = ri.IsUoMChanged;
                // Maps back by member name with ignoreCase true; a name that the package enum
                // lacks makes Enum.Parse throw ArgumentException, so a round trip through the
                // constructor needs names and values to line up in both enums.
                info.ResolutionMethod = (Connectivity.Package.Objects.ResolutionMethod) Enum.Parse(typeof(Connectivity.Package.Objects.ResolutionMethod), ri.ResolutionMethod.ToString(), true);
                info.Restriction = (Connectivity.Package.Objects.RestrictionStatus) Enum.Parse(typeof(Connectivity.Package.Objects.RestrictionStatus), ri.RestrictionStatus.ToString(), true);
                return info;
            }
            return null;
        }
    }

    /// <summary>
    /// Wire form of one package attachment, written as PkgAttmt with scalar fields as attributes
    /// and an optional nested AttmtConflict child element.
    /// </summary>
    [XmlType("PkgAttmt")]
    public class Attachment
    {
        public Attachment()
        {
        }

        public Attachment(Connectivity.Package.Objects.Attachment attachment)
        {
            if (attachment == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Package.Objects.Attachment));
            }
            this.FileIterrationID = attachment.FileIterrationID;
            this.FileLocation = attachment.FileLocation;
            this.Name = attachment.Name;
            this.FileSize = attachment.FileSize;
            this.CheckSum = attachment.FileCheckSum;
            this.FileIsInPackage = attachment.IsInPackage;
            this.OriginalName = attachment.OriginalFileName;
            this.FilePathinVault = attachment.FilePathInVault;

            // A null package conflict stays null so XmlSerializer omits the AttmtConflict element;
            // passing null to the AttachmentConflict constructor would throw instead.
            if (attachment.Conflict != null)
            {
                this.AttachmentConflict = new AttachmentConflict(attachment.Conflict);
            }
            else
            {
                this.AttachmentConflict = null;
            }

            // Numeric cast from the package attachment resolution; FromArray reverses it by name,
            // so the two enums must agree in both.
            this.ResolutionMethod = (ResolutionMethod)attachment.AttachmentResolution;
        }

        /// <summary>
        /// Each element must be a package Attachment: any other type throws InvalidCastException
        /// and a null element makes the constructor throw XmlSerializeException. Output keeps input
        /// order and length, so an empty list gives an empty array.
        /// </summary>
        public static Attachment[] ToArray(ArrayList Attachments)
        {
            Attachment[] objAttachment = new Attachment[Attachments.Count];
            for (int i = 0; i < Attachments.Count; i++)
            {
                objAttachment[i] = new Attachment((Connectivity.Package.Objects.Attachment)Attachments[i]);
            }

            return objAttachment;
        }

        /// <summary>
        /// Same element-by-element conversion for a typed array; a null element throws
        /// XmlSerializeException from the constructor.
        /// </summary>
        public static Attachment[] ToArray(Connectivity.Package.Objects.Attachment[] attmts)
        {
            Attachment[] objAttachment = new Attachment[attmts.Length];
            for (int i = 0; i < attmts.Length; i++)
            {
                objAttachment[i] = new Attachment(attmts[i]);
            }

            return objAttachment;
        }

        /// <summary>
        /// Builds package attachments in wire order through the positional package constructor; a
        /// null element in attmtArray fails with NullReferenceException when its conflict is read.
        /// </summary>
        public static Connectivity.Package.Objects.Attachment[] FromArray(Attachment[] attmtArray)
        {
            Connectivity.Package.Objects.Attachment[] objMemberObjects = new Connectivity.Package.Objects.Attachment[attmtArray.Length];

            // Every converted attachment without a wire AttachmentConflict gets this one shared
            // AttachmentConflict instance. The wire ResolutionMethod of each element is mapped by name.
            Connectivity.Package.Objects.AttachmentConflict tempConflict = new Connectivity.Package.Objects.AttachmentConflict();
            // Starts at the enum's zero value and is overwritten on every iteration before use.
            Connectivity.Package.Objects.ResolutionMethod tempResolutionMethod = new Connectivity.Package.Objects.ResolutionMethod();
            for (int i = 0; i < attmtArray.Length; i++)
            {
                Connectivity.Package.Objects.AttachmentConflict conflict = tempConflict;
                if (attmtArray[i].AttachmentConflict != null)
                {
                    // A wire conflict gets its own new package conflict with both flags copied.
                    conflict = new Connectivity.Package.Objects.AttachmentConflict();
                    conflict.IsAttachmentValid = attmtArray[i].AttachmentConflict.IsAttachmentValid;
                    conflict.IsAttachmentSame = attmtArray[i].AttachmentConflict.IsAttachmentSame;
                }
                tempResolutionMethod = (Connectivity.Package.Objects.ResolutionMethod) Enum.Parse(typeof(Connectivity.Package.Objects.ResolutionMethod), attmtArray[i].ResolutionMethod.ToString(), true);
                // Argument order must follow the package constructor: id, location, name,
                // conflict, size, checksum, in-package flag, original name, vault path,
                // resolution; several neighbours share string or long types, so a swap would still
                // compile.
                objMemberObjects[i] = new Connectivity.Package.Objects.Attachment(attmtArray[i].FileIterrationID,
                    attmtArray[i].FileLocation, attmtArray[i].Name, conflict, attmtArray[i].FileSize,
                    attmtArray[i].CheckSum, attmtArray[i].FileIsInPackage, attmtArray[i].OriginalName, attmtArray[i].FilePathinVault, tempResolutionMethod);
            }
            return objMemberObjects;
        }


        /// <summary>
        /// Written as FileId; FileLocation goes out as FilePath and CheckSum carries the package
        /// FileCheckSum as an int.
        /// </summary>
        [XmlAttribute(AttributeName = "FileId")]
        public long FileIterrationID;

        [XmlAttribute(AttributeName = "FilePath")]
        public string FileLocation;

        [XmlAttribute(AttributeName = "Name")]
        public string Name;

        [XmlAttribute(AttributeName = "FileCheckSum")]
        public int CheckSum;

        [XmlAttribute(AttributeName = "FileSize")]
        public long FileSize;

        [XmlAttribute(AttributeName = "IsInPkg")]
        public bool FileIsInPackage;

        [XmlAttribute(AttributeName = "AttachmentResolution")]
        public ResolutionMethod ResolutionMethod;

        [XmlAttribute(AttributeName = "OriginalFileName")]
        public string OriginalName;

        [XmlAttribute(AttributeName = "FilePathInVault")]
        public string FilePathinVault;

        /// <summary>
        /// A nested object, so it is a child element rather than an attribute and is left out when
        /// null.
        /// </summary>
        [XmlElement(ElementName = "AttmtConflict")]
        public AttachmentConflict AttachmentConflict;
    }

    /// <summary>
    /// Two flags written as IsSame and IsValid; the constructor rejects null with
    /// XmlSerializeException, so callers such as Attachment check for null first.
    /// </summary>
    [XmlType("AttmtConflict")]
    public class AttachmentConflict
    {
        public AttachmentConflict()
        {
        }

        public AttachmentConflict(Connectivity.Package.Objects.AttachmentConflict attmtConflict)
        {
            if (attmtConflict == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Package.Objects.AttachmentConflict));
            }
            this.IsAttachmentValid = attmtConflict.IsAttachmentValid;
            this.IsAttachmentSame = attmtConflict.IsAttachmentSame;
        }

        [XmlAttribute(AttributeName = "IsSame")]
        public bool IsAttachmentSame;

        [XmlAttribute(AttributeName = "IsValid")]
        public bool IsAttachmentValid;
    }

    /// <summary>
    /// Wire form of a package user-defined property written as PkgProp; ID starts at -1, so an
    /// instance read from XML without an ID attribute holds -1.
    /// </summary>
    [XmlType("PkgProp")]
    public class UDP
    {
        [XmlAttribute(AttributeName = "ID")]
        public long ID = -1L;
        [XmlAttribute(AttributeName = "Name")]
        public string Name;
        [XmlAttribute(AttributeName = "Val")]
        public string Value;
        [XmlAttribute(AttributeName = "Typ")]
        public Connectivity.Web.Services.Objects.v16.DataType DataType;
        /// <summary>
        /// Although a bool, it is written as a PkgPropConflict child element holding true or false,
        /// not as an attribute.
        /// </summary>
        [XmlElement(ElementName = "PkgPropConflict")]
        public bool UDPConflict;

        public UDP()
        {
        }

        public UDP(Connectivity.Package.Objects.UDP UDPs)
        {
            this.ID = -1L;
            if (UDPs == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Package.Objects.UDP));
            }
            this.ID = UDPs.ID;
            this.Name = UDPs.Name;
            this.Value = UDPs.Value;
            // Numeric cast, so the package and wire DataType enums need matching underlying
            // values.
            this.DataType = (Connectivity.Web.Services.Objects.v16.DataType)UDPs.DataType;
            this.UDPConflict = UDPs.UDPConflict;
        }

        /// <summary>
        /// Each ArrayList element must be a package UDP or the cast throws InvalidCastException;
        /// null elements make the constructor throw XmlSerializeException.
        /// </summary>
        public static UDP[] ToArray(ArrayList UDPArrayList)
        {
            UDP[] objUDP = new UDP[UDPArrayList.Count];
            for (int i = 0; i < UDPArrayList.Count; i++)
            {
                objUDP[i] = new UDP((Connectivity.Package.Objects.UDP)UDPArrayList[i]);
            }
            return objUDP;
        }

        /// <summary>
        /// Builds package UDPs in the same order, passing the wire DataType straight to the package
        /// constructor; a null element throws NullReferenceException.
        /// </summary>
        public static Connectivity.Package.Objects.UDP[] FromArray(UDP[] udpArray)
        {
            Connectivity.Package.Objects.UDP[] objUDP = new Connectivity.Package.Objects.UDP[udpArray.Length];
            for (int i = 0; i < udpArray.Length; i++)
            {
                objUDP[i] = new Connectivity.Package.Objects.UDP(udpArray[i].ID, udpArray[i].Name, udpArray[i].Value,
                    udpArray[i].DataType, udpArray[i].UDPConflict);
            }
            return objUDP;
        }

        /// <summary>
        /// Typed-array counterpart of the ArrayList overload, with the same order and null rules.
        /// </summary>
        public static UDP[] ToArray(Connectivity.Package.Objects.UDP[] udpArray)
        {
            UDP[] objUDP = new UDP[udpArray.Length];
            for (int i = 0; i < udpArray.Length; i++)
            {
                objUDP[i] = new UDP(udpArray[i]);
            }
            return objUDP;
        }
    }
}
