/*
 * Declares the managed view of a dual COM interface for a section type. A caller holding the
 * native object casts it to this interface, and each property accessor or method becomes a call
 * into that object, either through its vtable or through IDispatch using the listed DispIds. No
 * managed code runs behind these members; the runtime marshals arguments and results, so
 * declaration order, signatures and DispIds must keep matching the native interface.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Interop.EModelViewer
{
    /// <summary>
    /// FDual with FDispatchable makes the interface reachable both by early-bound vtable calls and
    /// by late-bound IDispatch.Invoke. Vtable slots follow the seven IUnknown and IDispatch slots
    /// in declaration order, so reordering members here shifts every later slot.
    /// </summary>
    [ComImport, Guid("B62082F1-F5C8-4EBC-806A-B3D43EDF0629"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)] 
    public interface IAdSectionType
    {
        /// <summary>
        /// Read-only; the native BSTR result is marshalled to a System.String.
        /// </summary>
        [DispId(1)]
        System.String Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Comes back as a bare IDispatch object with no typed interface, so callers reach its
        /// members by late binding or by casting to an interface the native object supports.
        /// </summary>
        [DispId(2)]
        System.Object Sections { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The OLE_COLOR value arrives as a plain uint. ComAliasName only records the stdole type
        /// and converts nothing, so callers pack and unpack the colour themselves.
        /// </summary>
        [DispId(101)] [ComAliasName("stdole.OLE_COLOR")]
        uint ObjectHighlightColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] [param: ComAliasName("stdole.OLE_COLOR")][param: In] set; }
        /// <summary>
        /// The get and set accessors each take their own slot, getter first, so every read-write
        /// property here accounts for two vtable entries.
        /// </summary>
        [DispId(102)]
        bool ObjectHighlightingEnabled { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] [param: In] set; }
        [DispId(103)] [ComAliasName("stdole.OLE_COLOR")]
        uint ObjectSelectionColor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] [param: ComAliasName("stdole.OLE_COLOR")][param: In] set; }
        [DispId(104)]
        bool ObjectSelectionHighlightingEnabled { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)] [param: In] set; }
        /// <summary>
        /// MarshalAs Struct makes these object properties travel as VARIANTs, so any value a
        /// VARIANT can hold can pass through in either direction.
        /// </summary>
        [DispId(105)]
        object ReservedProperty05 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)] [param: MarshalAs(UnmanagedType.Struct)][param: In] set; }
        [DispId(106)]
        object ReservedProperty06 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] [param: MarshalAs(UnmanagedType.Struct)][param: In] set; }
        [DispId(107)]
        object ReservedProperty07 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] [param: MarshalAs(UnmanagedType.Struct)][param: In] set; }
        [DispId(108)]
        object ReservedProperty08 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] [param: MarshalAs(UnmanagedType.Struct)][param: In] set; }
        [DispId(109)]
        object ReservedProperty09 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] [param: MarshalAs(UnmanagedType.Struct)][param: In] set; }
        [DispId(110)]
        object ReservedProperty10 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)] [param: MarshalAs(UnmanagedType.Struct)][param: In] set; }
        /// <summary>
        /// These parameterless methods take the vtable slots after the last property setter, in
        /// this order, so inserting or moving one shifts all that follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(201)]
        void ReservedMethod01();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(202)]
        void ReservedMethod02();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(203)]
        void ReservedMethod03();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(204)]
        void ReservedMethod04();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(205)]
        void ReservedMethod05();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(206)]
        void ReservedMethod06();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(207)]
        void ReservedMethod07();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(208)]
        void ReservedMethod08();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(209)]
        void ReservedMethod09();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(210)]
        void ReservedMethod10();
    }
}
