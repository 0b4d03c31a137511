/*
 * A Flags enum of 15 operations, each a separate bit from 0x1 to 0x4000, so they combine with OR:
 * Checkin | RenameFile is 0x204. No member names zero.
 */
using System ;
using System . Xml . Serialization ;

namespace Connectivity . Web . Services . Objects . v17
{
	[ Flags ]
	[ XmlType ( "BreakDesignVisualizationLinkCommandList" ) ]
	public enum BreakDesignVisualizationLinkCommandList
	{
		CategoryChange = 0x1 ,
		CopyDesign = 0x2 ,
		Checkin = 0x4 ,
		EditProperties = 0x8 ,
		LifeCycleDefinitionChange = 0x10 ,
		LifeCycleStateChange = 0x20 ,
		ModifyAttachments = 0x40 ,
		MoveFile = 0x80 ,
		MoveFolder = 0x100 ,
		RenameFile = 0x200 ,
		RenameFolder = 0x400 ,
		Replace = 0x800 ,
		RevisionSchemeChange = 0x1000 ,
		RevisionChange = 0x2000 ,
		SyncronizeProperties = 0x4000 ,
	}
}
