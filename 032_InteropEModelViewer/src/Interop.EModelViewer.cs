/*
 * Declares runtime-callable wrapper classes for COM coclasses. Constructing one with new makes the
 * runtime create the COM object whose CLSID is given in the Guid attribute. Each extern method is
 * sent by the runtime to the matching slot on the object's interfaces instead of running as
 * managed code. The classes keep no managed state, and arguments are marshaled as their MarshalAs
 * attributes say: objects cross as IDispatch or interface pointers, and strings cross as BSTRs.
 */
namespace Interop.EModelViewer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// FCanCreate marks the coclass as creatable. ClassInterfaceType.None means no class interface
    /// is generated, so callers reach the object only through the interfaces it lists.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("1A69C109-5E65-4AD7-80BB-026EBB8C0972")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class CAnimationCtrlClass : IAnimationCtrl, CAnimationCtrl, IAdUiControlPrivate
    {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void SetViewer([In(), MarshalAs(UnmanagedType.IDispatch)] object pVal);
        
        /// <summary>
        /// The explicit implementation binds calls made through IAdUiControlPrivate to that
        /// interface's own slot, separate from the public SetViewer above, even though both have
        /// the same signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdUiControlPrivate.SetViewer([In(), MarshalAs(UnmanagedType.IDispatch)] object pVal);
    }
    
    /// <summary>
    /// Follows the same wrapper pattern as the animation control and adds SetMenuCommandStates to
    /// SetViewer.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2EBF0673-8DC5-49F3-9251-5C72A4DD1A34")]
    public class CCrossSectionsCtrlClass : ICrossSectionsCtrl, CCrossSectionsCtrl, IAdUiControlPrivate
    {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void SetViewer([In(), MarshalAs(UnmanagedType.IDispatch)] object pVal);
        
        /// <summary>
        /// The argument crosses as a plain 32-bit int with no bool marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void SetMenuCommandStates([In()] int bIsOptionBtnPress);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdUiControlPrivate.SetViewer([In(), MarshalAs(UnmanagedType.IDispatch)] object pVal);
    }
    
    /// <summary>
    /// Vend takes its context by ref, so the call can replace the reference the caller passed in.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [Guid("E8CC4C2A-5D3E-4875-9169-48A3F4C0D03C")]
    public class CEMVContextVendorClass : ICommandContextVendor2, CEMVContextVendor, IEModelViewerContextVendor
    {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void Vend([In(), MarshalAs(UnmanagedType.Interface)] ref CEModelViewerCmdCtx pNewContext);
        
        /// <summary>
        /// Unlike Vend, Complete receives the context by value and cannot swap the caller's
        /// reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void Complete([In(), MarshalAs(UnmanagedType.Interface)] CEModelViewerCmdCtx pContext);
    }
    
    /// <summary>
    /// One object implements five interfaces, so it acts as command, redraw and section-editor
    /// context at once. Casting it to any of these interfaces performs a QueryInterface on the same
    /// COM object.
    /// </summary>
    [Guid("CFBF4DF9-42F8-43BC-8034-EF17089DDCC9")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class CEModelViewerCmdCtxClass : ICommandContext2, CEModelViewerCmdCtx, IRedrawContext2, ISectionEditorCommandContext, IEModelViewerCommandContext
    {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void Complete();
        
        /// <summary>
        /// Both strings are passed by ref as BSTRs, and each is marked In.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void CaptureViewState([In(), MarshalAs(UnmanagedType.BStr)] ref string currDesc, [In(), MarshalAs(UnmanagedType.BStr)] ref string currView);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void RestoreViewState([In(), MarshalAs(UnmanagedType.BStr)] string savedDesc, [In(), MarshalAs(UnmanagedType.BStr)] string savedView);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void RequestCanvasInvalidate([In()] bool bDoUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void RequestCanvasInvalidateOverlays([In()] bool bDoUpdate);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void RequestCanvasUpdate();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void RequestCanvasUpdateDelayStatus([In()] bool bDelay);
        
        /// <summary>
        /// The StylizationTiming value is passed as its underlying integer, and the view is passed
        /// as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void Stylize([In(), MarshalAs(UnmanagedType.Interface)] IDrawObject3dView pVal, [In()] StylizationTiming when);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void DeStylize([In(), MarshalAs(UnmanagedType.Interface)] IDrawObject3dView pVal);
    }
}
