/*
 * Wraps a creatable COM class with six dispatch members, DispIds 1 to 6. Each member forwards
 * straight to the COM object with no managed logic. Attach takes a path string, and the
 * single-component calls take a CLSID string, each passed as a BSTR.
 */
namespace Interop.EPlotViewer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// This class implements no IAdComProxy. Code that expects that interface on every wrapper in
    /// this assembly would fail to cast this one.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("0E1DC3F7-6CB2-4886-AF7E-2BA418591F8B")]
    public class CCompRegClass : IComponentRegistrar, CCompReg
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void Attach([In, MarshalAs(UnmanagedType.BStr)] string bstrPath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void RegisterAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void UnregisterAll();
        /// <summary>
        /// Both arrays are out parameters that the COM object fills. The default marshaler builds
        /// each managed array from a returned SAFEARRAY of BSTR, so the caller gets new arrays and
        /// any arrays it held before are not reused.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void GetComponents(out string[] pbstrCLSIDs, out string[] pbstrDescriptions);
        /// <summary>
        /// The CLSID goes across as a plain string, so the caller must supply it in the text form
        /// the COM object expects. The managed side does not parse or validate it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void RegisterComponent([In, MarshalAs(UnmanagedType.BStr)] string bstrCLSID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void UnregisterComponent([In, MarshalAs(UnmanagedType.BStr)] string bstrCLSID);
    }
}
