// Stands in for more SOAP client proxy classes (Autodesk.Connectivity.WebServices).
using System;
using System.Collections.Generic;

namespace Autodesk.Connectivity.WebServices
{
    /// <summary>A workgroup (a site) of a replicated vault.</summary>
    public class Wkgrp
    {
        public long Id;
        public string Name;
        public override string ToString() { return Name; }
    }

    /// <summary>Which workgroup owns an entity (by master id), and until when.</summary>
    public class EntOwn
    {
        public long EntId;
        public long WkgrpId;
        public DateTime ExpDate;
        public bool IsExp;
    }

    /// <summary>The outcome of an ownership transfer for one entity.</summary>
    public class XferStatus
    {
        public long EntId;
        public bool IsSuccess;
        public bool IsComplete;
        public string ErrorCode;
        public string ErrorParam;
    }

    public class LongArray
    {
        public long[] Items;
    }

    public enum FileClassification
    {
        None, DesignDocument, DesignSubstitute, DesignVisualization, ConfigurationFactory, ConfigurationMember
    }

}

namespace Autodesk.Connectivity.WebServices
{
    /// <summary>The kinds of package Pack and Go makes.</summary>
    public enum PackageEnum { PackAndGoPackageTypeZIP, PackAndGoPackageTypeDWF, PackAndGoPackageTypeDWFX, PackAndGoPackageTypeFolder }
}

namespace Autodesk.Connectivity.WebServices
{
    public enum WmarkType { ITEM_WMARK_TYPE_NONE = 0, ITEM_WMARK_TYPE_TEXT = 1, ITEM_WMARK_TYPE_STATE = 2 }
    public enum WmarkSize { kWmarkSizeSmall, kWmarkSizeMedium, kWmarkSizeLarge }
    public enum WmarkLoc { kWmarkLocDiagonal, kWmarkLocHorizontal, kWmarkLocBorder }

    /// <summary>A DWF watermark definition (text or property value, colour, font, size, place).</summary>
    public class Wmark
    {
        public WmarkType Typ;
        public int State;
        public string Text;
        public string[] EntClassIdArray;
        public long[] PropDefIdArray;
        public int Red, Green, Blue, Alpha;
        public string FontName;
        public WmarkSize Size;
        public WmarkLoc Loc;
    }
}
