/*
 * Wraps one creatable COM class so managed code can create it and call it. Constructing the class
 * makes the runtime create the COM object, and every member forwards to that object with no
 * managed body. The same node surface is declared again for each of the five IAdPageObjectNode
 * versions, so a caller holding any one of those interfaces reaches its own explicit copy of the
 * members. The public virtual methods serve callers who hold the class type itself. No state is
 * kept on the managed side, and each property read or write goes to the COM object.
 */
namespace Interop.EPlotViewer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Because of ComImport, `new CAdObjectNodeClass()` asks COM to create an instance of the class
    /// with this GUID, and it throws a COMException if that class is not registered.
    /// ClassInterfaceType.None means no generated class interface exists, so the object is seen
    /// only through the interfaces listed below. The runtime wrapper keeps a COM reference until it
    /// is finalized or freed with Marshal.ReleaseComObject.
    /// </summary>
    [ComImport, Guid("5B4FAD6C-603E-4F5C-A61D-E419E059407C"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CAdObjectNodeClass : IAdPageObjectNode5, CAdObjectNode, IAdPageObjectNode4, IAdPageObjectNode3, IAdPageObjectNode2, IAdPageObjectNode, IAdComProxy
    {
        /// <summary>
        /// Status and Type are passed by value as 32-bit integers, and the COM object decides what
        /// they mean. The DispId is used only for late-bound IDispatch calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030000)]
        public virtual extern void MarkupHighlight([In] int Status, [In] int Type);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030001)]
        public virtual extern void MarkupUnhighlight();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030002)]
        public virtual extern void SetMarkupFillRenditionsInScene();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030003)]
        public virtual extern void SetMarkupRenditionsInScene();
        /// <summary>
        /// The object is marshaled as a VARIANT in both directions because it is passed by ref.
        /// Whatever the COM object writes back replaces the caller's value after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60040000)]
        public virtual extern void _CObject([In, MarshalAs(UnmanagedType.Struct)] ref object pObj);
        /// <summary>
        /// The returned BSTR is converted to a managed string and the native copy is freed by the
        /// marshaler. A null BSTR comes back as null, so callers should check for it before using
        /// the string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050000)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getInvisibleLayersNames();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60050001)]
        public virtual extern void Center2DObjectToView();
        /// <summary>
        /// This explicit implementation is reachable only through an IAdPageObjectNode5 reference,
        /// and it is a separate member from the same-named property of every other version. The
        /// interface declaration, not the order in this class, fixes which COM slot each member
        /// calls.
        /// </summary>
        extern string IAdPageObjectNode5.Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern int IAdPageObjectNode5.Number { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The getter returns an IDispatch pointer wrapped as a plain object. Callers must cast it
        /// to a known interface or use late binding to read it.
        /// </summary>
        extern object IAdPageObjectNode5.Extents { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern int IAdPageObjectNode5.W2dId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Selected and Highlighted are the only read-write properties. A set passes the new value
        /// into the COM object, and a later get reads whatever state the object then reports.
        /// </summary>
        extern bool IAdPageObjectNode5.Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern bool IAdPageObjectNode5.Highlighted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// The IAdPageObjectNode4 block repeats the version 5 properties and adds explicit copies
        /// of all seven methods. A caller holding this older interface then lands here and not on
        /// the public methods. If a member is added to or changed in one version block, the blocks
        /// for the other versions stay as they are.
        /// </summary>
        extern string IAdPageObjectNode4.Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern int IAdPageObjectNode4.Number { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern object IAdPageObjectNode4.Extents { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern int IAdPageObjectNode4.W2dId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern bool IAdPageObjectNode4.Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern bool IAdPageObjectNode4.Highlighted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// This has the same name and signature as the public MarkupHighlight but is a distinct
        /// implementation, reached only through an IAdPageObjectNode4 reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode4.MarkupHighlight([In] int Status, [In] int Type);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode4.MarkupUnhighlight();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode4.SetMarkupFillRenditionsInScene();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode4.SetMarkupRenditionsInScene();
        /// <summary>
        /// The VARIANT marshaling and the write-back on return work the same way here as in the
        /// public _CObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode4._CObject([In, MarshalAs(UnmanagedType.Struct)] ref object pObj);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IAdPageObjectNode4.getInvisibleLayersNames();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode4.Center2DObjectToView();
        /// <summary>
        /// The IAdPageObjectNode3 block has no getInvisibleLayersNames or Center2DObjectToView
        /// member, so neither can be called through an IAdPageObjectNode3 reference.
        /// </summary>
        extern string IAdPageObjectNode3.Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern int IAdPageObjectNode3.Number { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern object IAdPageObjectNode3.Extents { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern int IAdPageObjectNode3.W2dId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern bool IAdPageObjectNode3.Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern bool IAdPageObjectNode3.Highlighted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode3.MarkupHighlight([In] int Status, [In] int Type);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode3.MarkupUnhighlight();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode3.SetMarkupFillRenditionsInScene();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode3.SetMarkupRenditionsInScene();
        /// <summary>
        /// _CObject is the last method in this version's block.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode3._CObject([In, MarshalAs(UnmanagedType.Struct)] ref object pObj);
        /// <summary>
        /// The IAdPageObjectNode2 block keeps the six properties and the four markup methods but
        /// has no _CObject.
        /// </summary>
        extern string IAdPageObjectNode2.Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern int IAdPageObjectNode2.Number { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern object IAdPageObjectNode2.Extents { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern int IAdPageObjectNode2.W2dId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern bool IAdPageObjectNode2.Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern bool IAdPageObjectNode2.Highlighted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Status and Type are forwarded as 32-bit integers, unchanged, in the same way as in the
        /// newer versions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode2.MarkupHighlight([In] int Status, [In] int Type);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode2.MarkupUnhighlight();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode2.SetMarkupFillRenditionsInScene();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IAdPageObjectNode2.SetMarkupRenditionsInScene();
        /// <summary>
        /// The base IAdPageObjectNode block declares only the six properties. A caller holding just
        /// this interface cannot reach any of the markup or view methods through it.
        /// </summary>
        extern string IAdPageObjectNode.Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern int IAdPageObjectNode.Number { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        extern object IAdPageObjectNode.Extents { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern int IAdPageObjectNode.W2dId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Like the later versions, this interface has Selected and Highlighted as its only
        /// writable members.
        /// </summary>
        extern bool IAdPageObjectNode.Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        extern bool IAdPageObjectNode.Highlighted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
    }
}
