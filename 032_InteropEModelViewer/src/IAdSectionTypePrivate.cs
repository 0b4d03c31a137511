/*
 * Declares a second, vtable-only COM interface with ten VARIANT properties followed by ten
 * parameterless methods. A caller gets it by casting an object that implements it, which makes the
 * runtime query for this GUID. Calls then go straight to vtable slots in declaration order,
 * starting after the three IUnknown slots.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Interop.EModelViewer
{
    /// <summary>
    /// InterfaceIsIUnknown means there is no IDispatch layer, so the DispId values below do not
    /// route calls. Their overlap with 101 to 110 on the dual interface has no effect, because only
    /// slot position counts here.
    /// </summary>
    [ComImport, Guid("47C59FE2-CED9-4CAD-8E93-1C34C028799F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] 
    public interface IAdSectionTypePrivate
    { 
        /// <summary>
        /// Each property fills two slots, get then set. Counting IUnknown's three slots from 0,
        /// ReservedProperty11 takes slots 3 and 4, and ReservedProperty20 ends at slot 22.
        /// </summary>
        [DispId(101)]
        object ReservedProperty11 { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set; }
        [DispId(102)]
        object ReservedProperty12 { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set; }
        [DispId(103)]
        object ReservedProperty13 { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set; }
        [DispId(104)]
        object ReservedProperty14 { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set; }
        /// <summary>
        /// Values cross as VARIANTs in both directions; a null managed value is marshalled to an
        /// empty VARIANT.
        /// </summary>
        [DispId(105)]
        object ReservedProperty15 { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set; }
        [DispId(106)]
        object ReservedProperty16 { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set; }
        [DispId(107)]
        object ReservedProperty17 { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set; }
        [DispId(108)]
        object ReservedProperty18 { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set; }
        [DispId(109)]
        object ReservedProperty19 { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set; }
        [DispId(110)]
        object ReservedProperty20 { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set; }
        /// <summary>
        /// The methods carry no DispId because they are reached only by slot. ReservedMethod11 sits
        /// at slot 23, right after the last setter, and each later method follows by one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod11();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod12();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod13();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod14();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod15();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod16();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod17();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod18();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod19();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReservedMethod20();
    }
}
