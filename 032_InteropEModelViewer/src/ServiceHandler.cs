/*
 * Declares three vtable-only COM interfaces for service dispatch. The first is a finder that
 * stores and returns a handler. The second is a handler that takes a numeric service code with a
 * VARIANT argument. The third is a later handler that adds an indexed form of that call. A handler
 * given to SetHandler or read through GetHandler crosses as a raw interface pointer.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace Interop.EModelViewer
{
    [ComImport,
    Guid("899B70A5-962E-41BA-A5B3-264A6D18B2D2"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdServiceHandlerFinder
    {
        /// <summary>
        /// With ref plus In and Out, the caller's current pointer is sent in and the variable is
        /// replaced with the pointer returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetHandler([MarshalAs(UnmanagedType.Interface), In, Out] ref IAdServiceHandler ppiHandler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHandler([MarshalAs(UnmanagedType.Interface), In] IAdServiceHandler piHandler);

    }

    [ComImport]
    [Guid("BEB61016-3525-441C-ADB9-404C8EDBCC8C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdServiceHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RequestService([In] ushort usService, [MarshalAs(UnmanagedType.Struct),In] ref object pvArg);
    }

    [ComImport]
    [Guid("8B47C55C-DE6A-4B42-ADB7-C57328C83904")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdServiceHandler2 : IAdServiceHandler
    {
        //inherits the IAdServiceHandler interface
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void RequestService([In] ushort usService, [MarshalAs(UnmanagedType.Struct),In] ref object pvArg);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RequestService2([In] ushort usService, [MarshalAs(UnmanagedType.Struct),In] ref object pvArg, [In] System.Int32 index);

    }

}
