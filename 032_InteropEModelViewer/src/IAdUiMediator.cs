/*
 * Declares a vtable-only COM interface with one method that sends a band name as a BSTR together
 * with a flag, which crosses as a VARIANT_BOOL by default.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Interop.EModelViewer
{
    [ComImport]
    [Guid("1A49003C-9870-4453-A838-90E086C93F48")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdUiMediator
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FocusBand([MarshalAs(UnmanagedType.BStr)][In] string bstrFocusBand, [In] bool bFocused);
    }
}
