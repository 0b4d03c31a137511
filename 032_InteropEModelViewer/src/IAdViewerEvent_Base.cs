/*
 * Declares a one-member COM interface through which managed code reads an event's type from the
 * COM object as a string.
 */
namespace Interop.EModelViewer
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)(4160))]
    [System.Runtime.InteropServices.Guid("2A3F3A98-5463-4148-86BC-FC8386664D05")]
    public interface IAdViewerEvent_Base
    {

        /// <summary>
        /// EventType is get-only with dispatch id 1, and its value is returned as a BSTR copied
        /// into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        System.String EventType
        {
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
