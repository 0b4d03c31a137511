/*
 * Declares a vtable-only COM interface whose single method passes an object, marshalled as an
 * IDispatch pointer, to the native implementer.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Interop.EModelViewer
{
    [ComImport]
    [Guid("70839354-8F67-4F84-AB07-C85103E2F1A2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdUiControlPrivate
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetViewer([MarshalAs(UnmanagedType.IDispatch), In] System.Object pVal);
    }
}
