/*
 * Declares early-bound COM interop interfaces for a model section type, its private counterpart
 * and an event relayer, so managed code can call a native viewer. None of these interfaces has a
 * managed body: each member is marked InternalCall with a Runtime code type, so the runtime
 * forwards every call through the COM object's vtable or IDispatch. The dual interfaces give each
 * member both a vtable slot, set by its position in the declaration, and a DispId for late
 * binding. Callers obtain these interfaces by casting a runtime-callable wrapper, and the native
 * object must actually implement the matching Guid for that cast to succeed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Interop.EModelViewer
{
    /// <summary>
    /// Dual and dispatchable, so the same members can be reached through the vtable or through
    /// IDispatch.Invoke by DispId. For a ComImport interface the runtime assigns vtable slots from
    /// the members declared here in declaration order, so reordering, inserting or removing a
    /// member shifts every later slot and calls would land on the wrong native method. The DispIds
    /// fall into groups: 1 to 2, 101 to 110 (0x65 to 0x6e), 201 to 210 (0xc9 to 0xd2) and 1001 to
    /// 1005 (0x3e9 to 0x3ed).
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("7758398D-5BC0-4576-8C95-562C7A34C316")]
    public interface IAdEModelSectionType : IAdSectionType
    {
        /// <summary>
        /// The native BSTR is converted to a managed string on return.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Typed as object and marshaled as an IDispatch pointer, so callers receive a wrapper and
        /// must cast it or use late binding to reach its members.
        /// </summary>
        [DispId(2)]
        object Sections { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// An OLE_COLOR is carried as a uint. For a plain RGB value the layout is 0x00BBGGRR, so
        /// pure red is 0x000000FF and pure blue is 0x00FF0000, not the 0xRRGGBB order used by many
        /// managed color APIs.
        /// </summary>
        [DispId(0x65), ComAliasName("stdole.OLE_COLOR")]
        uint ObjectHighlightColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x65)][return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x65)][param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        /// <summary>
        /// Only the setter parameter is marked In, so the value is copied to native code and no
        /// change comes back through it.
        /// </summary>
        [DispId(0x66)]
        bool ObjectHighlightingEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x66)][param: In] set; }
        [DispId(0x67), ComAliasName("stdole.OLE_COLOR")]
        uint ObjectSelectionColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x67)][return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x67)][param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(0x68)]
        bool ObjectSelectionHighlightingEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x68)][param: In] set; }
        /// <summary>
        /// Marshaled as UnmanagedType.Struct, which for an object means a VARIANT, so any value
        /// that converts to a VARIANT can be passed. The same marshaling holds for
        /// ReservedProperty05 through ReservedProperty10.
        /// </summary>
        [DispId(0x69)]
        object ReservedProperty05 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x69)][return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x69)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x6a)]
        object ReservedProperty06 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6a)][return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6a)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x6b)]
        object ReservedProperty07 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6b)][return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6b)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x6c)]
        object ReservedProperty08 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6c)][return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6c)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x6d)]
        object ReservedProperty09 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6d)][return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6d)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(110)]
        object ReservedProperty10 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(110)][return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(110)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// These parameterless methods still occupy consecutive vtable slots between the reserved
        /// properties and DisplayMode, so removing them would misalign every member declared after
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xc9)]
        void ReservedMethod01();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xca)]
        void ReservedMethod02();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xcb)]
        void ReservedMethod03();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xcc)]
        void ReservedMethod04();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xcd)]
        void ReservedMethod05();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xce)]
        void ReservedMethod06();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xcf)]
        void ReservedMethod07();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xd0)]
        void ReservedMethod08();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xd1)]
        void ReservedMethod09();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(210)]
        void ReservedMethod10();
        /// <summary>
        /// A plain 32-bit integer with no enum type attached, so this interface does not limit the
        /// values the native side accepts.
        /// </summary>
        [DispId(0x3e9)]
        int DisplayMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3e9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3e9)][param: In] set; }
        [DispId(0x3ea)]
        bool HardwareAccelerationEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3ea)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3ea)][param: In] set; }
        /// <summary>
        /// Uses the same OLE_COLOR layout as ObjectHighlightColor.
        /// </summary>
        [DispId(0x3eb), ComAliasName("stdole.OLE_COLOR")]
        uint ModelEdgeColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3eb)][return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3eb)][param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        /// <summary>
        /// A separate flag that sits beside ModelEdgeColor and has its own DispId, 0x3ec, and its
        /// own vtable slot.
        /// </summary>
        [DispId(0x3ec)]
        bool ModelEdgeColorAsPublished { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3ec)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3ec)][param: In] set; }
        [DispId(0x3ed)]
        bool SmoothCameraTransitionsEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3ed)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x3ed)][param: In] set; }
    }

    /// <summary>
    /// Extends IAdEModelSectionType and redeclares only the ten reserved methods. The runtime does
    /// not flatten inherited members into a derived ComImport interface's vtable, so this
    /// interface's own slots come only from the members declared inside it.
    /// </summary>
    [ComImport, Guid("136A6573-8E98-43AD-A614-AC147FDF1323"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAdEModelSectionType2 : IAdEModelSectionType
    {
        /// <summary>
        /// The new modifier hides the inherited declaration. A call made through an
        /// IAdEModelSectionType2 reference binds here, keeping DispId 0xc9 but using this
        /// interface's vtable slot rather than the base one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xc9)]
        new void ReservedMethod01();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xca)]
        new void ReservedMethod02();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xcb)]
        new void ReservedMethod03();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xcc)]
        new void ReservedMethod04();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xcd)]
        new void ReservedMethod05();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xce)]
        new void ReservedMethod06();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xcf)]
        new void ReservedMethod07();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xd0)]
        new void ReservedMethod08();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0xd1)]
        new void ReservedMethod09();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(210)]
        new void ReservedMethod10();
    }

    /// <summary>
    /// Uses an IUnknown-only layout, so there is no IDispatch and no DispIds, and the slots follow
    /// immediately after IUnknown's three methods and whatever the runtime takes from
    /// IAdSectionTypePrivate. The hidden and restricted type-library flags keep it out of scripting
    /// and browsing environments.
    /// </summary>
    [ComImport, Guid("936B282C-3D48-401A-B353-6C3D2D5BDA19"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FRestricted)]
    public interface IAdEModelSectionTypePrivate : IAdSectionTypePrivate
    {
        /// <summary>
        /// Without DispIds these methods are reachable only through the vtable, so their
        /// declaration order alone fixes which native entry each call hits.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReservedMethod11();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReservedMethod12();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReservedMethod13();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReservedMethod14();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReservedMethod15();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReservedMethod16();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReservedMethod17();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReservedMethod18();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReservedMethod19();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReservedMethod20();
    }

    /// <summary>
    /// Dual interface with just one getter and one method, and it does not derive from the
    /// section-type interfaces declared above.
    /// </summary>
    [ComImport, Guid("01F01418-83A0-400C-B3AA-D8CC34F38E3F"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAdEventRelayer
    {
        /// <summary>
        /// Read-only: there is no setter, and the BSTR result arrives as a managed string.
        /// </summary>
        [DispId(1)]
        string DocumentInterface { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The handler is passed as an IDispatch pointer, so a managed object handed in here must
        /// be exposable to COM through IDispatch for the native side to invoke it. The In attribute
        /// means the reference is only passed down and never replaced on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        void SetDocumentHandler([In, MarshalAs(UnmanagedType.IDispatch)] object piHandler);
    }
}
