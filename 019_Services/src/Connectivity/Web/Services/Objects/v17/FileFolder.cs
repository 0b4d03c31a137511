/*
 * XML-serializable web-service data objects, converted to and from server-side document,
 * restriction and BOM objects. The static SetArray and ToArray helpers convert whole arrays
 * element by element, and give null rather than an empty array when the input is null or empty.
 * BOMProperty can build its moniker from the property id, a brace-wrapped property set id and the
 * type name. The array wrapper classes only hold an array so it serializes as one named XML type.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("FileFolder")]
    public class FileFolder
    {
        /// <summary>
        /// Serialized as a child "Folder" element. It is paired with m_file, and both are always
        /// replaced together by Set.
        /// </summary>
        [XmlElement(ElementName="Folder")]
        public Folder m_folder;
        [XmlElement(ElementName="File")]
        public File m_file;

        public FileFolder()
        {
        }

        /// <summary>
        /// Delegates to Set, so this constructor and a later Set call fill the fields the same way.
        /// </summary>
        public FileFolder( Document.Objects.Folder folder, Document.Objects.File file )
        {
            Set( folder, file );
        }

        /// <summary>
        /// Overwrites both fields with new web objects built from the given server folder and file.
        /// </summary>
        public void Set( Document.Objects.Folder folder, Document.Objects.File file )
        {
            m_folder = new Folder(folder);
            m_file = new File(file);
        }

        /// <summary>
        /// Pairs the two lists by index: the folder at index i goes with the file at index i. For
        /// example, 3 folders and 3 files give 3 FileFolder entries, while 3 folders and 2 files
        /// give null.
        /// </summary>
        public static void SetArray( out FileFolder[] webFileFolders, ArrayList svrFolderList, ArrayList svrFileList )
        {
            // An out parameter must be assigned on every path, and null is the result for every
            // rejected input: a null list, unequal counts or zero items.
            webFileFolders = null;

            if ( svrFolderList != null
            && svrFileList != null
            && svrFolderList.Count == svrFileList.Count
            && svrFileList.Count > 0 )
            {
                webFileFolders = new FileFolder[svrFileList.Count];
                for ( int i = 0; i < svrFileList.Count; i++ )
                {
                    // The casts throw InvalidCastException if an element of either list is not of
                    // the expected server type.
                    webFileFolders[i] = new FileFolder(
                        (Document.Objects.Folder)svrFolderList[i],
                        (Document.Objects.File)svrFileList[i] );
                }
            }
        }
    }


    [XmlType("FileFolderArray")]
    public class FileFolderArray
    {
        public FileFolder[] FileFolders;

        public FileFolderArray()
        {
        }

        /// <summary>
        /// Stores the array reference as given; no copy is made.
        /// </summary>
        public FileFolderArray( FileFolder[] fileFolders )
        {
            FileFolders = fileFolders;
        }
    }


    [XmlType("DocRestricArray")]
    public class DocumentRestrictionArray
    {
        public DocumentRestriction[] Restrictions;

        public DocumentRestrictionArray()
        {
        }

        public DocumentRestrictionArray( DocumentRestriction[] restrictions )
        {
            Restrictions = restrictions;
        }

        /// <summary>
        /// Turns a list of server restriction collections into an array of arrays. Each list
        /// element becomes one DocumentRestrictionArray, in the same order. A null or empty list
        /// leaves the output null.
        /// </summary>
        public static void SetArray( out DocumentRestrictionArray[] restricArrays, ArrayList restricArrayList )
        {
            restricArrays = null;

            if ( restricArrayList != null
            && restricArrayList.Count > 0 )
            {
                restricArrays = new DocumentRestrictionArray[restricArrayList.Count];
                for ( int i = 0; i < restricArrayList.Count; i++ )
                {
                    DocumentRestriction[] restrics;
                    // Each element must be a Document.Util.DocumentRestrictions or the cast
                    // throws. Its conversion into the inner array is done by
                    // DocumentRestriction.SetArray.
                    DocumentRestriction.SetArray( out restrics, (Document.Util.DocumentRestrictions)restricArrayList[i] );

                    restricArrays[i] = new DocumentRestrictionArray( restrics );
                }
            }
        }
    }


    [XmlType("BOMSchmOccur")]
    public class BOMSchemeOccurrence
    {
        [XmlAttribute(AttributeName="DtlId")]
        public string m_detailId;

        /// <summary>
        /// The numeric fields start at -1. An object built by the default constructor, such as one
        /// deserialized from XML that lacks the attribute, keeps -1, while m_detailId stays null.
        /// </summary>
        [XmlAttribute(AttributeName="Id")]
        public long m_id = -1;

        [XmlAttribute(AttributeName="SchmId")]
        public int m_schmId = -1;

        [XmlAttribute(AttributeName="ParOccurId")]
        public long m_parentOccurenceId = -1;

        [XmlAttribute(AttributeName="CompId")]
        public long m_compId = -1;

        [XmlAttribute(AttributeName="Order")]
        public int m_order = -1;

        [XmlAttribute(AttributeName="Depth")]
        public int m_depth = -1;

        public BOMSchemeOccurrence()
        {
        }

        public BOMSchemeOccurrence( long schemeOccurrenceId,
                                    int schemeId,
                                    long parentOccurrenceId,
                                    long compId,
                                    int order,
                                    string detailID,
                                    int depth)
        {
            m_id = schemeOccurrenceId;
            m_schmId = schemeId;
            m_parentOccurenceId = parentOccurrenceId;
            m_compId = compId;
            m_order = order;
            m_detailId = detailID;
            m_depth = depth;
        }

        public BOMSchemeOccurrence( ContentSourceProperties.Currency.BOMSchemeOccurrence srvobj )
        {
            Set( srvobj );
        }

        /// <summary>
        /// Copies every field from the server occurrence. A null srvobj throws
        /// NullReferenceException at the first member access.
        /// </summary>
        public void Set( ContentSourceProperties.Currency.BOMSchemeOccurrence srvobj )
        {
            m_id = srvobj.SchemeOccurrenceId;
            m_schmId = srvobj.SchemeId;
            m_parentOccurenceId = srvobj.ParentOccurrenceId;
            m_compId = srvobj.CompId;
            m_order = srvobj.Order;
            m_detailId = srvobj.DetailId;
            m_depth = srvobj.Depth;
        }

        /// <summary>
        /// Server-to-web conversion: a null or zero-length input returns null, otherwise the result
        /// has one element per input, at the same index.
        /// </summary>
        public static BOMSchemeOccurrence[] ToArray( ContentSourceProperties.Currency.BOMSchemeOccurrence[] srvobjs )
        {
            BOMSchemeOccurrence[] webobjs = null;
            if ( srvobjs != null && srvobjs.Length > 0 )
            {
                int size = srvobjs.Length;
                webobjs = new BOMSchemeOccurrence[size];

                for ( int i = 0; i < size; i++ )
                {                    
                    webobjs[i] = new BOMSchemeOccurrence( srvobjs[i] );
                }
            }

            return webobjs;
        }

        /// <summary>
        /// Web-to-server conversion. Null web entries leave a null slot at the same index, so
        /// positions stay aligned: [a, null, b] becomes [A, null, B].
        /// </summary>
        public static ContentSourceProperties.Currency.BOMSchemeOccurrence[] ToArray( BOMSchemeOccurrence[] webobjs )
        {
            ContentSourceProperties.Currency.BOMSchemeOccurrence[] srvobjs = null;

            if( webobjs != null && webobjs.Length > 0 )
            {
                int size = webobjs.Length;
                srvobjs = new ContentSourceProperties.Currency.BOMSchemeOccurrence[size];

                for ( int i = 0; i < size; i++ )
                {
                    if ( webobjs[i] != null )
                    {
                        // Arguments are read through the read-only properties and passed in the
                        // server constructor's order: id, scheme, parent, component, order,
                        // detail, depth.
                        srvobjs[i] = new ContentSourceProperties.Currency.BOMSchemeOccurrence(
                                                                        webobjs[i].Id,                                                                       
                                                                        webobjs[i].SchemeId,                                                                       
                                                                        webobjs[i].ParentOccurrenceId,
                                                                        webobjs[i].CompId,
                                                                        webobjs[i].Order,
                                                                        webobjs[i].DetailId,
                                                                        webobjs[i].Depth
                                                                     );
                    }
                }
            }

            return srvobjs;
        }

        /// <summary>
        /// Get-only properties are not written by XmlSerializer, so the XML carries only the
        /// attribute fields above.
        /// </summary>
        public long Id
        {
            get{ return m_id; }
        }

        public int SchemeId
        {
            get{ return m_schmId; }
        }

        public long ParentOccurrenceId
        {
            get{ return m_parentOccurenceId; }
        }

        public long CompId
        {
            get{ return m_compId; }
        }

        public int Order
        {
            get{ return m_order; }
        }

        public string DetailId
        {
            get{ return m_detailId; }
        }

        public int Depth
        {
            get{ return m_depth; }
        }
    }


    [XmlType("BOMProp")]
    public class BOMProperty
    {
        /// <summary>
        /// The member name, as produced by ToString, becomes the last segment of a built moniker.
        /// For example, Date yields "Date".
        /// </summary>
        public enum PropertyTypeEnum
        {
            Number,
            Date,
            Boolean,
            Text,
        };

        [XmlAttribute(AttributeName="Moniker")]
        public string m_moniker;

        [XmlAttribute(AttributeName="Name")]
        public string m_name;

        [XmlAttribute(AttributeName="DispName")]
        public string m_displayName;

        [XmlAttribute(AttributeName="PropSetId")]
        public string m_propSetId;

        [XmlAttribute(AttributeName="PropId")]
        public string m_propId;

        /// <summary>
        /// Serialized as the enum member name, not its number.
        /// </summary>
        [XmlAttribute(AttributeName="Typ")]
        public PropertyTypeEnum m_type;

        [XmlAttribute(AttributeName="Id")]
        public long m_id = -1;


        public BOMProperty()
        {
        }

        /// <summary>
        /// Leaves m_propSetId and m_propId null and m_type at its default, Number, because only the
        /// id, moniker and names are given.
        /// </summary>
        public BOMProperty( long propertyId, string moniker, string name, string displayName )
        {
            m_id = propertyId;
            m_moniker = moniker;
            m_name = name;
            m_displayName = displayName;
        }

        /// <summary>
        /// Normalizes the property set id and derives the moniker. With propId "5", propSetId "abc"
        /// and type Text, m_propSetId becomes "{abc}" and m_moniker becomes "5!{abc}!Text".
        /// propSetId must be non-null and non-empty: Substring(0,1) throws on an empty string and a
        /// null reference throws too.
        /// </summary>
        public BOMProperty(
            long propertyId,
            string propSetId,
            string propId,
            string name,
            string displayName,
            PropertyTypeEnum type)
        {
            m_id = propertyId;
            m_propSetId = propSetId;
            m_propId = propId;
            m_name = name;
            m_displayName = displayName;
            m_type = type;

            //if the propset does not start with "{", wrap it in braces.
            if (m_propSetId.Substring(0,1) != @"{")
            {
              // Only the first character is checked, so an id already starting with "{" is kept
              // exactly as passed.
              m_propSetId = @"{"+m_propSetId+"}";
            }

            // Add the moniker
            m_moniker = m_propId + @"!" + m_propSetId + @"!" + m_type.ToString();
        }

        public BOMProperty( ContentSourceProperties.Currency.BOMProperty srvobj )
        {
            Set( srvobj );
        }

        /// <summary>
        /// A null server object throws XmlSerializeException instead of a NullReferenceException.
        /// Only id, moniker, name and display name are copied; property set id, property id and
        /// type keep whatever values they already had.
        /// </summary>
        public void Set( ContentSourceProperties.Currency.BOMProperty srvobj )
        {
            if ( srvobj == null )
            {
                throw new Connectivity.Web.Services.Objects.XmlSerializeException(typeof(ContentSourceProperties.Currency.BOMProperty));
            }

            m_id = srvobj.PropertyId;
            m_moniker = srvobj.Moniker;
            m_name = srvobj.Name;
            m_displayName = srvobj.DisplayName;
        }

        /// <summary>
        /// Server-to-web conversion. A null element inside a non-empty input reaches Set and throws
        /// XmlSerializeException.
        /// </summary>
        public static BOMProperty[] ToArray( ContentSourceProperties.Currency.BOMProperty[] srvobjs )
        {
            BOMProperty[] webobjs = null;
            if ( srvobjs != null && srvobjs.Length > 0 )
            {
                int size = srvobjs.Length;
                webobjs = new BOMProperty[size];

                for ( int i = 0; i < size; i++ )
                {
                    webobjs[i] = new BOMProperty( srvobjs[i] );
                }
            }

            return webobjs;
        }

        /// <summary>
        /// Web-to-server conversion, with null entries kept as null slots at the same index.
        /// </summary>
        public static ContentSourceProperties.Currency.BOMProperty[] ToArray( BOMProperty[] webobjs )
        {
            ContentSourceProperties.Currency.BOMProperty[] srvobjs = null;

            if( webobjs != null && webobjs.Length > 0 )
            {
                int size = webobjs.Length;
                srvobjs = new ContentSourceProperties.Currency.BOMProperty[size];

                for ( int i = 0; i < size; i++ )
                {
                    if ( webobjs[i] != null )
                    {
                        // A null or empty moniker is rebuilt the same way as in the six-argument
                        // constructor. For example, PropId "7", PropSetId "{x}" and Type Date give
                        // "7!{x}!Date". In that case PropSetId must be non-empty.
                        if (string.IsNullOrEmpty(webobjs[i].Moniker))
                        {
                          // create a moniker.
                          string propSetId = webobjs[i].PropSetId;

                          //if the propset does not start with "{", wrap it in braces.
                          if (propSetId.Substring(0,1) != @"{")
                          {
                            propSetId = @"{"+propSetId+"}";
                          }

                          string moniker = webobjs[i].PropId + @"!" + propSetId + @"!" + webobjs[i].Type.ToString();
                          srvobjs[i] = new ContentSourceProperties.Currency.BOMProperty(
                                                                           webobjs[i].Id,
                                                                           moniker,
                                                                           webobjs[i].Name,
                                                                           webobjs[i].DisplayName);;
                        }
                        else // have a moniker pass it in
                        {
                          // An existing moniker is passed through unchanged, so PropSetId, PropId
                          // and Type are ignored for this entry.
                          srvobjs[i] = new ContentSourceProperties.Currency.BOMProperty(
                                                                           webobjs[i].Id,
                                                                           webobjs[i].Moniker,
                                                                           webobjs[i].Name,
                                                                           webobjs[i].DisplayName);
                        }
                    }
                }
            }

            return srvobjs;
        }

        /// <summary>
        /// Read-only accessors over the fields. XmlSerializer skips get-only properties, so they
        /// add nothing to the XML.
        /// </summary>
        public long Id
        {
            get{ return m_id; }
        }

        public string PropSetId
        {
            get{ return m_propSetId; }
        }

        public string PropId
        {
            get{ return m_propId; }
        }

        public string Moniker
        {
            get{ return m_moniker; }
        }

        public string Name
        {
            get{ return m_name; }
        }

        public string DisplayName
        {
            get{ return m_displayName; }
        }

        public PropertyTypeEnum Type
        {
            get{ return m_type; }
        }

    }


    [XmlType("FilePathArray")]
    public class FilePathArray
    {
        public FilePath[] FilePaths;

        public FilePathArray()
        {
        }

        /// <summary>
        /// Keeps the caller's array reference rather than copying it.
        /// </summary>
        public FilePathArray( FilePath[] paths )
        {
            FilePaths = paths;
        }
    }
}
