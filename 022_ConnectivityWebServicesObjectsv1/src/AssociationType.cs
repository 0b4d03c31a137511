/*
 * Two kinds of file link, with Dependency first and so the default.
 */
namespace Connectivity.Web.Services.Objects.v18
{
    public enum AssociationType
    {
		Dependency,
		Attachment
    }
}
