/*
 * Association algorithm choices, which FileAssociation.Convert turns into server values.
 */
namespace Connectivity.Web.Services.Objects.v18
{
    public enum FileAssocAlg
    {
		Actual = 0,
		LatestTip = 1,
		LatestConsumable = 2,
		RevisionTip = 3,
		RevisionConsumable = 4,
		RevisionDate = 5,
    }
}
