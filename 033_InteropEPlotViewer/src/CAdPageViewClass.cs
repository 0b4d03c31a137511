/*
 * Wraps a creatable COM class. Constructing it creates the COM object, and both members forward to
 * it with no managed code.
 */
namespace Interop.EPlotViewer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [ComImport, Guid("7BB50B19-0716-49DD-BFED-A20308ECC1F3"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CAdPageViewClass : IAdPageView, CAdPageView, IAdComProxy
    {
        /// <summary>
        /// The ushort and the four doubles are passed by value in the order declared. Name is
        /// converted to a BSTR only for the length of the call. Swapping any of the double
        /// arguments would still compile but would send different values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)]
        public virtual extern void _Set([In] ushort usSpace, [In] double rLeft, [In] double rBottom, [In] double rRight, [In] double rTop, [In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)]
        public virtual extern void _Convert();
    }
}
