/*
 * Extends the section interface under a new interface ID and redeclares ReservedMethod01 to
 * ReservedMethod10 with the same DispIds, 0xc9 to 210. These declarations hide the inherited ones,
 * so a call through a reference typed as this interface binds to the members here, while a call
 * through the base type binds to the base's.
 */
namespace Interop.EModelViewer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The wrapper can be cast to this type only if the COM object answers QueryInterface for this
    /// Guid; supporting the base interface alone does not make the cast succeed.
    /// </summary>
    [Guid("5176CBBA-731C-4B61-935B-243FFE8E1BB5"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComImport]
    public interface IAdEModelSection2 : IAdEModelSection
    {
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod01();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xca)]
        void ReservedMethod02();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)]
        void ReservedMethod03();
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReservedMethod04();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcd)]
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
    }
}
