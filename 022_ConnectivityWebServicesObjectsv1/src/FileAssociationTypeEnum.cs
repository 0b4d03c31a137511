/*
 * Which association kinds to include; All's value 3 is Dependency plus Attachment.
 */
namespace Connectivity.Web.Services.Objects.v18
{
    public enum FileAssociationTypeEnum
    {
		None = 0,
		Dependency = 1,
		Attachment = 2,
		All = 3,
    }
}
