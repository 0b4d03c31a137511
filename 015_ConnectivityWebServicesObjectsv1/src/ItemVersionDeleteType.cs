/*
 * Delete scopes numbered 1 to 3, each name listing one more state than the last; the default 0
 * matches none.
 */
using System.Xml.Serialization;
using SvrProd = Connectivity.Process.ObjectsInterface;
using Connectivity.Web.Services.Objects.v16.Exceptions;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("ItemVersionDeleteType")]
    public enum ItemVersionDeleteType
    {
        WIP = 1,
        WIP_And_InReview = 2,
        WIP_InReview_And_Obsolete = 3,
    }
}
