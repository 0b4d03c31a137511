/*
 * Declares a hidden, restricted COM interface extending IAdSectionPrivate that is reached only
 * through IUnknown vtable calls, with no IDispatch and no DispIds. With no late binding available,
 * each call resolves purely by declaration position, so the order of every member here is the
 * binary contract with the COM object.
 */
namespace Interop.EModelViewer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden and FRestricted keep the interface out of type-library browsers and away from
    /// scripting callers; .NET code must cast the wrapper to it explicitly.
    /// </summary>
    [Guid("903B519E-3217-4481-A3A3-C5B01604330A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FRestricted)]
    public interface IAdEModelSectionPrivate : IAdSectionPrivate
    {
        /// <summary>
        /// MarkupTree takes an argument, so it is written as a SpecialName accessor pair taking a
        /// VARIANT vReserved. The setter comes first and receives the new tree as an IDispatch, and
        /// swapping the two would call the wrong slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void set_MarkupTree([In, MarshalAs(UnmanagedType.Struct)] object vReserved, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        object get_MarkupTree([In, MarshalAs(UnmanagedType.Struct)] object vReserved);
        /// <summary>
        /// ClearProperties and the reserved methods take no arguments and return nothing; a failing
        /// HRESULT from any of them becomes a .NET exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearProperties();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod11();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod12();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod13();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod14();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod15();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod16();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod17();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod18();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod19();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod20();
    }
}
