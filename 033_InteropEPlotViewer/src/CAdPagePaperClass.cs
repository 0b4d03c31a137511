/*
 * Wraps a creatable COM class. Its one extra member, _Copy, hands another CAdPagePaper to the COM
 * object as an interface pointer.
 */
namespace Interop.EPlotViewer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [ComImport, Guid("157142D8-5970-4189-AAB5-511FF7E679D6"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CAdPagePaperClass : IAdPagePaper, CAdPagePaper, IAdComProxy
    {
        /// <summary>
        /// If pThat is a managed object rather than a COM wrapper, the runtime wraps it so that COM
        /// can call it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)]
        public virtual extern void _Copy([In, MarshalAs(UnmanagedType.Interface)] CAdPagePaper pThat);
    }
}
