/*
 * Restriction codes serialized under the XML type name DocRestricCode, numbered in hex from 0x3e8
 * (1000) to 0x3fc (1020).
 */
using System . Xml . Serialization ;

namespace Connectivity . Web . Services . Objects . v17
{
	[ XmlType ( "DocRestricCode" ) ]
	public enum DocumentRestrictionCodes
	{
		/// <summary>
		/// The values 0x3ed, 0x3f0 and 0x3f7 are skipped, so casting those integers yields an
		/// unnamed value.
		/// </summary>
		FileDependantParents = 0x3e8 ,
		FileCheckedOut = 0x3e9 ,
		FileOldVersion = 0x3ea ,
		FileLinkedToItem = 0x3eb ,
		FileAttachedToItem = 0x3ec ,
		FileParentSameName = 0x3ee ,
		FolderIsRoot = 0x3ef ,
		BadFolderId = 0x3f1 ,
		MoveFolderExists = 0x3f2 ,
		MoveFolderDescendentCheckedOut = 0x3f3 ,
		MoveFolderChildRootInvalid = 0x3f4 ,
		MoveFolderLibraryRelationshipInvalid = 0x3f5 ,
		MoveFolderConcurrent = 0x3f6 ,
		FileStatusTrackingDisabled = 0x3f8 ,
		FileStatusChildNotUpToDate = 0x3f9 ,
		MoveFolderDestinationIsDescendant = 0x3fa ,
		MoveFolderDestinationIsSelf = 0x3fb ,
		MoveFolderFolderFileNameCollision = 0x3fc ,
	}
}
