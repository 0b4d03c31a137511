/*
 * Extends the mediator interface. FocusBand is declared again because a ComImport interface's
 * vtable holds only its own declared members, not inherited ones.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Interop.EModelViewer
{
    [ComImport, Guid("0440EE56-C13E-4448-9D0D-7AFB29E7D9F5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdUiBandFocusMediator : IAdUiMediator
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FocusBand([MarshalAs(UnmanagedType.BStr)] [In] string bstrFocusBand, [In] bool bFocused);
    }
}
