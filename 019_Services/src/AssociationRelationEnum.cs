/*
 * Relation directions numbered from 1; All (3) equals Children and Parents ORed together.
 */
namespace Connectivity . Web . Services . Objects . v17
{
	public enum AssociationRelationEnum
	{
		Children = 1,
		Parents = 2,
		All = 3,
	}
}
