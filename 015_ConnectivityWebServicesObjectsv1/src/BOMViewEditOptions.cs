/*
 * Bit flags, one distinct bit per member, that combine with bitwise OR into a single option value.
 */
using System;
using System.Xml.Serialization;
using Connectivity.Process.ObjectsInterface;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("BOMViewEditOptions")]
    [Flags]
    public enum BOMViewEditOptions
    {
        /// <summary>
        /// Defaults is bit 1, not zero, so it combines and tests like any other flag.
        /// </summary>
        Defaults = 0x00000001,
        BOMRolledUp = 0x00000002,
        ReturnBOMFragmentsOnEdits = 0x00000004,
        ReturnLinksOnly = 0x00000008,
        ReturnOneLevelAtATime = 0x00000010,
        ReturnReferenceDesignators = 0x00000020,
        ReturnOccurrences = 0x00000040,
        OmitParents = 0x00000080,
        OmitChildren = 0x00000100,
    }
}
