/*
 * Declares a vtable-only COM interface with one read-write VARIANT property, whose getter and
 * setter take slots 3 and 4 after IUnknown.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Interop.EModelViewer
{
    [ComImport]
    [Guid("73F4AF60-C28A-4017-934E-18E2FB408A64")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdStreamLength
    {
        [DispId(1)]
        object _StreamLength { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] [param: In] set;
        }
    }
}
