/*
 * Which direction to follow links; All's value 3 is Children plus Parents.
 */
namespace Connectivity.Web.Services.Objects.v18
{
    public enum AssociationRelationEnum
    {
		Children = 1,
		Parents = 2,
		All = 3,
    }
}
