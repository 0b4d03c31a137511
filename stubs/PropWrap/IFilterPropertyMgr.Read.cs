// Stands in for the missing half of the C++/CLI class IFilterPropertyMgr (030_part): Read(fileName,
// mode) made a native CPropWrap and read the file's properties through the Windows IFilter
// registered for its type. Neither exists on this machine, so the call says so.
using System;

unsafe public partial class IFilterPropertyMgr
{
    public int Read(string fileName, FilterMode mode)
    {
        throw new PlatformNotSupportedException("The native IFilter property reader is not on this machine.");
    }
}
