/*
 * Supplies the cell values, column definitions and tooltips for a grid that lists the files
 * associated with an item. GetPropertyValues builds a Hashtable keyed by explorer object, and each
 * entry is an inner Hashtable that maps a property system name to its display value.
 * InitPropertyList adds the two association columns to the base list so that the grid can request
 * them. GetDataTip replaces the tooltip only for the link-type column. GetPersistentGridStateType
 * points the framework at ItemAssociatedFilesGridState, whose image lists are keyed by the same
 * Resource strings that this class writes as cell values, so each value selects its icon.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document;
using Autodesk.Connectivity.WebServices;
using CurrencyPropertyDefinition = Connectivity.Request.Foundation.Currency.PropertyDefinition;
using CurrencyPropertyDefinitionDictionary = Connectivity.Request.Foundation.Currency.PropertyDefinitionDictionary;
using Connectivity.Services.Item;
using static Connectivity.Explorer.Framework.PropertyProvider;
using Connectivity.Application.VaultBase;

namespace Connectivity.Explorer.Item
{
    public class FileAssociationObjectType : FileObjectTypePropertyProvider
    {        
        /// <summary>
        /// Suffix shared by both association system names below; the suffixed names serve as switch
        /// cases here and as column keys in ItemAssociatedFilesGridState.
        /// </summary>
        public const string INTERNAL_KEY = "{Internal}";
        public const string PROP_ASSOC_FILE_TYPE_KEY = "ItemAssocFileType" + INTERNAL_KEY;
        public const string PROP_ASSOC_FILE_LINK_TYPE_KEY = "ItemAssocFileLinkType" + INTERNAL_KEY;

        /// <summary>
        /// Passes the name to the base provider unchanged; the class adds no state of its own.
        /// </summary>
        public FileAssociationObjectType(String                 name)
                : base(name)
        {
        }

        // gets the property values for the List of not yet cached PropertyDefinitions (Columns)
        public override PropertyRetrievalValues GetPropertyValues(Dictionary<Services.Document.FileVersion, IExplorerObject> idToExplorerObjectDict, PropertyRetrievalArguments args)
        {
            // Outer table maps each explorer object to its own inner table of system name to
            // value, which is the shape FromHashtable receives.
            Hashtable propertyValues = new Hashtable();
            GetExplorerObjectProperties(args.RetrievalObjects, args.Definitions, propertyValues);
            return PropertyRetrievalValues.FromHashtable(propertyValues);
        }

        /// <summary>
        /// Walks every object against every requested definition, so the work grows as objects
        /// times definitions; a definition not matched by the switch leaves no entry for that
        /// object.
        /// </summary>
        private void GetExplorerObjectProperties(System.Collections.IEnumerable explorerObjects, System.Collections.IEnumerable properties, System.Collections.Hashtable results)
        {
            foreach (IExplorerObject explorerObject in explorerObjects)
            {
                // The cases below dereference this without a null check, so every retrieval object
                // must be a FileAssociationExplorerObject.
                FileAssociationExplorerObject curFileAssocExpObj = explorerObject as FileAssociationExplorerObject;

                // Reuses an inner table that is already present for this object, so values merge
                // into it instead of replacing earlier ones.
                Hashtable objProps = results[explorerObject] as Hashtable;
                if (objProps == null)
                {
                    objProps = new Hashtable();
                    results[explorerObject] = objProps;
                }

                // Assign values to the property value hashtable.
                foreach (CurrencyPropertyDefinition propDef in properties)
                {
                    switch (propDef.SystemName)
                    {
                        case PROP_ASSOC_FILE_TYPE_KEY:
                            // Composition maps to the composition text, and the Pinned type splits
                            // on IsPinned: true gives the pinned text, false gives the attachment
                            // text. Any other association type sets no value for this column.
                            if (curFileAssocExpObj.FileAssociation.Type == FileAssociation.AssociationType.Composition)
                            {
                                objProps[propDef.SystemName] = Resource.AssocFileTypeComposition;
                            }
                            else if (curFileAssocExpObj.FileAssociation.Type == FileAssociation.AssociationType.Pinned)
                            {
                                if (curFileAssocExpObj.FileAssociation.IsPinned == true)
                                {
                                    objProps[propDef.SystemName] = Resource.AssocFileTypePinned;

                                }
                                else
                                {
                                    objProps[propDef.SystemName] = Resource.AssocFileTypeAttachment;
                                }
                            }
                            break;

                        // Only composition associations carry a link type; every other association
                        // type gets the blank text so that the cell still resolves to the blank
                        // icon.
                        case PROP_ASSOC_FILE_LINK_TYPE_KEY:
                            if (curFileAssocExpObj.FileAssociation.Type == FileAssociation.AssociationType.Composition)
                            {
                                // The five known link types each map to their own Resource string,
                                // and any other value falls through to the blank text below.
                                if (curFileAssocExpObj.FileAssociation.FileLinkType == ItemFileLinkType.Primary)
                                {
                                    objProps[propDef.SystemName] = Resource.AssocFileLinkTypePrimary;
                                }
                                else if (curFileAssocExpObj.FileAssociation.FileLinkType == ItemFileLinkType.Secondary)
                                {
                                    objProps[propDef.SystemName] = Resource.AssocFileLinkTypeSecondary;
                                }
                                else if (curFileAssocExpObj.FileAssociation.FileLinkType == ItemFileLinkType.Standard)
                                {
                                    objProps[propDef.SystemName] = Resource.AssocFileLinkTypeStandard;
                                }
                                else if (curFileAssocExpObj.FileAssociation.FileLinkType == ItemFileLinkType.PrimarySubcomponent)
                                {
                                    objProps[propDef.SystemName] = Resource.AssocFileLinkTypePrimarySubcomponent;
                                }
                                else if (curFileAssocExpObj.FileAssociation.FileLinkType == ItemFileLinkType.SecondarySubcomponent)
                                {
                                    objProps[propDef.SystemName] = Resource.AssocFileLinkTypeSecondarySubcomponent;
                                }
                                else
                                {
                                    //Default value, blank is not supported as a link type. 
                                    objProps[propDef.SystemName] = Resource.AssocFileLinkTypeBlank;
                                }
                            }
                            else
                            {
                                //Attachments and Pinned file associations do not have a link type.
                                objProps[propDef.SystemName] = Resource.AssocFileLinkTypeBlank;
                            }
                            break;

                        // The icon column needs the file's classification, so it fetches the file
                        // by its version id through the shared connection, which is one lookup per
                        // object each time the column is requested.
                        case EntityIconColumn.FIELD_ID:
                            Services.Document.File associatedFile;
                            string fileType;

                            associatedFile =
                                Services.Document.DocServices.Instance.GetFileByVersionId(ConnectionManager.Instance.Connection,
                                    curFileAssocExpObj.FileAssociation.FileIterationID);

                            fileType = string.Empty;

                            // The three special file classes get two-letter codes that match the
                            // image keys registered in ItemAssociatedFilesGridState.
                            if (associatedFile.FileVersion.FileClass == FileClassification.ConfigurationFactory)
                            {
                                fileType = "CF";
                            }
                            else if (associatedFile.FileVersion.FileClass == FileClassification.ConfigurationMember)
                            {
                                fileType = "CM";
                            }
                            else if (associatedFile.FileVersion.FileClass == FileClassification.DesignSubstitute)
                            {
                                fileType = "DS";
                            }
                            else
                            {
                                string ext;
                                FileInfo file;
                                // Otherwise the value is the lower-cased extension taken from the
                                // file name, for example "Part1.IPT" gives ".ipt".
                                file = new FileInfo(associatedFile.Name);
                                ext = file.Extension;
                                // A name with no extension becomes "." so the icon key is never
                                // empty.
                                if (ext == string.Empty)
                                {
                                    ext = ".";
                                }
                                fileType = ext.ToLower();
                            }
                            objProps[propDef.SystemName] = fileType;
                            break;

                        // The name and version come from the association itself, with no server
                        // call.
                        case Services.Document.File.PROP_CLIENT_FILE_NAME:
                            objProps[propDef.SystemName] = curFileAssocExpObj.FileAssociation.FileName;
                            break;



                        case Services.Document.File.PROP_VERSION_NUMBER:
                            objProps[propDef.SystemName] = curFileAssocExpObj.FileAssociation.FileVersion;
                            break;

                        default:
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// The context argument is ignored, so every context persists its layout with the same grid
        /// state type.
        /// </summary>
        public override Type GetPersistentGridStateType(string context)
        {
            return typeof(ItemAssociatedFilesGridState);
        }

        /// <summary>
        /// The base call fills m_propertyList first, and the two association columns are appended
        /// after it, so they come after the base definitions.
        /// </summary>
        public override CurrencyPropertyDefinitionDictionary InitPropertyList()
        {
            // call the base list property and initialize the dictionary
            base.InitPropertyList();

            // Both association columns are String-typed definitions whose system names are the
            // suffixed keys above and whose display names come from Resource.
            CurrencyPropertyDefinition propAssocFileType = new
                CurrencyPropertyDefinition(0, null, PROP_ASSOC_FILE_TYPE_KEY,
                                           Resource.AssocFileTypeFieldName, CurrencyPropertyDefinition.EDataType.String);
            m_propertyList.Add(propAssocFileType);

            CurrencyPropertyDefinition propAssocFileLinkType = new
                CurrencyPropertyDefinition(0, null, PROP_ASSOC_FILE_LINK_TYPE_KEY,
                                           Resource.AssocFileLinkTypeFieldName, CurrencyPropertyDefinition.EDataType.String);
            m_propertyList.Add(propAssocFileLinkType);

            // return the dictionary
            return m_propertyList;
        }


        /// <summary>
        /// The base tooltip is computed first and kept unless the column is the link type of a
        /// composition association with one of the five known link types. Blank and non-composition
        /// rows keep the base text.
        /// </summary>
        public override string GetDataTip(IExplorerObject explorerObject, CurrencyPropertyDefinition propDef, object currentCellValue, string strCurrentValue)
        {
            // call the base data tip provider
            String dataTip = base.GetDataTip(explorerObject, propDef, currentCellValue, strCurrentValue);

            if (propDef.SystemName == PROP_ASSOC_FILE_LINK_TYPE_KEY)
            {
                // The same cast precondition applies here: the branch below dereferences the
                // result without a null check.
                FileAssociationExplorerObject curFileAssocExpObj = explorerObject as FileAssociationExplorerObject;

                if (curFileAssocExpObj.FileAssociation.Type == FileAssociation.AssociationType.Composition)
                {
                    if (curFileAssocExpObj.FileAssociation.FileLinkType == ItemFileLinkType.Primary)
                    {
                        dataTip = Connectivity.Explorer.Item.Resource.IDS_GENERALCONTROL_ASSOCIATEDFILE_PRIMARYFILE;
                    }
                    else if (curFileAssocExpObj.FileAssociation.FileLinkType == ItemFileLinkType.Secondary)
                    {
                        dataTip = Connectivity.Explorer.Item.Resource.IDS_GENERALCONTROL_ASSOCIATEDFILE_SECONDARYFILE;
                    }
                    else if (curFileAssocExpObj.FileAssociation.FileLinkType == ItemFileLinkType.Standard)
                    {
                        dataTip = Connectivity.Explorer.Item.Resource.IDS_GENERALCONTROL_ASSOCIATEDFILE_STANDARD;
                    }
                    else if (curFileAssocExpObj.FileAssociation.FileLinkType == ItemFileLinkType.PrimarySubcomponent)
                    {
                        dataTip = Connectivity.Explorer.Item.Resource.IDS_GENERALCONTROL_ASSOCIATEDFILE_PRIMARYSUBCOMPFILE;
                    }
                    else if (curFileAssocExpObj.FileAssociation.FileLinkType == ItemFileLinkType.SecondarySubcomponent)
                    {
                        dataTip = Connectivity.Explorer.Item.Resource.IDS_GENERALCONTROL_ASSOCIATEDFILE_SECONDARYSUBCOMPFILE;
                    }
                }
            }

            // Return the result.
            return dataTip;
        }
    }
}
