// Stands in for the native C++ side of the IFilter property reader that IFilterPropertyMgr wraps:
// the class CPropWrap (reads a file's properties through the Windows IFilter registered for its
// type, plus DWG block info), the reading modes FilterMode, and the module function dat that
// deletes a CPropWrap. Windows IFilter and the native reader are not on this machine and are not
// rebuilt; these declarations only let the wrapper compile and release what it holds.
using System;
using System.Runtime.InteropServices;

public struct CPropWrap
{
}

public enum FilterMode
{
    Filter_iFilter,
}

public static unsafe class Module1
{
    public static void dat(CPropWrap* p, int flags)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }
}
