/*
 * Declares a creatable COM coclass whose members have no managed bodies, so the runtime forwards
 * each call to the native object the GUID identifies. SetViewer appears once publicly and again as
 * explicit implementations for two interfaces, and the reference type used decides which one is
 * called.
 */
namespace Interop.EModelViewer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [Guid("2C58173F-BD58-4758-B78B-9E1D698937EF")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CModelCtrlClass : IModelCtrl3, CModelCtrl, IModelCtrl2, IAdUiControlPrivate
    {
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so the passed object must expose
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetViewer([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IModelCtrl2.SetViewer([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);

        /// <summary>
        /// These four getters are explicit implementations, reachable only through an IModelCtrl2
        /// reference.
        /// </summary>
        extern uint IModelCtrl2.HideState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern uint IModelCtrl2.TransparentState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern uint IModelCtrl2.IsolateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern uint IModelCtrl2.ShowAllState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdUiControlPrivate.SetViewer([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
    }
}
