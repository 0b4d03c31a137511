/*
 * Lists three markup folder choices numbered 1 to 3; a field left at its default of 0 matches none
 * of them.
 */
using System.Xml.Serialization;
using SvrProd = Connectivity.Process.ObjectsInterface;
using Connectivity.Web.Services.Objects.v16.Exceptions;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("ChangeOrderMarkupFolderConfig")]
    public enum ChangeOrderMarkupFolderConfig
    {
        UserSelectedFolder = 1,
        CommonMarkupFolder = 2,
        SameAsMarkupFile= 3
    }
}
