/*
 * Declares the managed view of a COM section object, with getters for its descriptor, link,
 * hyperlinks, instance tree, paper, properties, title and content, plus a read-write camera value.
 * The interface is imported, not implemented. Every member is marked InternalCall with runtime
 * code, so the CLR forwards each call to the underlying COM object. On the way it converts strings
 * as BSTRs, object references as IDispatch pointers and variant values as VARIANTs. Being dual, it
 * can be called through its vtable or by IDispatch using the DispIds listed, and it extends
 * IAdSection.
 */
namespace Interop.EModelViewer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match an interface ID the COM object answers to in QueryInterface, or a cast
    /// from the runtime-callable wrapper fails with InvalidCastException. For early-bound calls,
    /// declaration order sets the vtable slot each member is called through, so members here must
    /// not be reordered, inserted or removed.
    /// </summary>
    [Guid("03FB4C00-11CB-4E73-9D9D-7264A9C2DAF0"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IAdEModelSection : IAdSection
    {
        /// <summary>
        /// DispIds 1 to 13 number the named properties; late-bound callers find members by these
        /// numbers rather than by position, so each must stay unique within the interface.
        /// </summary>
        [DispId(1)]
        string Descriptor { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [DispId(2)]
        string Href { [return: MarshalAs(UnmanagedType.BStr)][DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Hyperlinks, MissingFonts, Paper, Properties, SectionType and Content come back as
        /// IDispatch references typed object, so callers reach their members late-bound or by
        /// casting to another imported interface the object supports.
        /// </summary>
        [DispId(3)]
        object Hyperlinks { [return: MarshalAs(UnmanagedType.IDispatch)][DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// C# has no named parameterized properties, so InstanceTree is an indexer whose metadata
        /// name IndexerName sets; C# code writes section[arg], and the argument travels as a
        /// VARIANT.
        /// </summary>
        [IndexerName("InstanceTree"), DispId(4)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object vReserved] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Without MarshalAs, a bool on a COM interop interface is marshaled as VARIANT_BOOL, so
        /// the native -1 for true arrives as true.
        /// </summary>
        [DispId(5)]
        bool Loaded { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(6)]
        object MissingFonts { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }
        [DispId(7)]
        double Order { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(8)]
        object Paper { [return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; }
        /// <summary>
        /// Parameters is the one named string property with a setter; the assigned string is passed
        /// as a BSTR, and get and set share DispId 9 because IDispatch tells them apart by the
        /// property-get and property-put invoke flags.
        /// </summary>
        [DispId(9)]
        string Parameters { [return: MarshalAs(UnmanagedType.BStr)][DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] set; }
        [DispId(10)]
        object Properties { [return: MarshalAs(UnmanagedType.IDispatch)][DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(11)]
        object SectionType { [return: MarshalAs(UnmanagedType.IDispatch)][DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(12)]
        string Title { [return: MarshalAs(UnmanagedType.BStr)][DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(13)]
        object Content { [return: MarshalAs(UnmanagedType.IDispatch)][DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Reserved properties use DispIds 0x65 to 110, that is 101 to 110, and carry VARIANTs;
        /// ReservedProperty01 has only a setter, so C# code cannot read it.
        /// </summary>
        [DispId(0x65)]
        object ReservedProperty01 { [param: In, MarshalAs(UnmanagedType.Struct)][DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x66)]
        object ReservedProperty02 { [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)] get; [param: In, MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)] set; }
        [DispId(0x67)]
        object ReservedProperty03 { [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)] get; [param: In, MarshalAs(UnmanagedType.Struct)][DispId(0x67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x68)]
        object ReservedProperty04 { [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)] get; [param: In, MarshalAs(UnmanagedType.Struct)][DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x69)]
        object ReservedProperty05 { [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)] get; [param: In, MarshalAs(UnmanagedType.Struct)][DispId(0x69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x6a)]
        object ReservedProperty06 { [return: MarshalAs(UnmanagedType.Struct)][DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.Struct)][DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x6b)]
        object ReservedProperty07 { [return: MarshalAs(UnmanagedType.Struct)][DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.Struct)][DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x6c)]
        object ReservedProperty08 { [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6c)] get; [param: In, MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6c)] set; }
        [DispId(0x6d)]
        object ReservedProperty09 { [return: MarshalAs(UnmanagedType.Struct)][DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.Struct)][DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(110)]
        object ReservedProperty10 { [return: MarshalAs(UnmanagedType.Struct)][DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.Struct)][DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Reserved methods use DispIds 0xc9 to 210, that is 201 to 210; a failing HRESULT from any
        /// of them surfaces as a .NET exception.
        /// </summary>
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod01();
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod02();
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod03();
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod04();
        [DispId(0xcd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod05();
        [DispId(0xce), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod06();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcf)]
        void ReservedMethod07();
        [DispId(0xd0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod08();
        [DispId(0xd1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod09();
        [DispId(210), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod10();
        /// <summary>
        /// Camera uses DispId 0x3e9, which is 1001, outside the ranges above; its value travels as
        /// a VARIANT both ways, so the getter may return any boxed type.
        /// </summary>
        [DispId(0x3e9)]
        object Camera { [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e9)] get; [param: In, MarshalAs(UnmanagedType.Struct)][DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}
