/*
 * A COM-imported interface that extends IAdDwfImportManager with importer lookups, dialog filters,
 * progress setting and a DWF import call, all carried out by the unmanaged object.
 */
namespace Interop.EModelViewer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Type 1 means an IUnknown-only interface, so calls use vtable slots in declaration order, and
    /// reordering members breaks them.
    /// </summary>
    [ComImport, Guid("D0A650D1-B17B-4109-80E2-FEBBA4FA2A84"), InterfaceType((short) 1)]
    public interface IAdDwfImportManager2 : IAdDwfImportManager
    {
        /// <summary>
        /// Exposed to COM as ImporterClsid, with both key and result passed as BSTRs.
        /// </summary>
        [DispId(0x60010000), IndexerName("ImporterClsid")]
        string this[[In, MarshalAs(UnmanagedType.BStr)] string bImport] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x60010001)]
        string ImportDialogFilter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x60010002)]
        object ImportParent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Write-only, so progress can be set but not read back.
        /// </summary>
        [DispId(0x60010003)]
        int ImportProgress { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// vImportSrc is marshaled as a VARIANT, so any variant-compatible source value fits.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportDwf([In, MarshalAs(UnmanagedType.IDispatch)] object pViewer, [In, MarshalAs(UnmanagedType.BStr)] string bImporter, [In, MarshalAs(UnmanagedType.Struct)] object vImportSrc, [In, MarshalAs(UnmanagedType.BStr)] string bImportDst, [In, MarshalAs(UnmanagedType.BStr)] string bImportPath);

        [DispId(0x60020000)]
        string OpenDialogFilter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
