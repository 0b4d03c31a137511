/*
 * Declares COM interfaces so managed code can call, or receive events from, a native viewer
 * component through runtime-callable wrappers. Each interface is bound to its native counterpart
 * by its GUID and called through either IDispatch (by DISPID) or a vtable (by declaration order).
 * The GUIDs, DISPIDs, member order and marshaling attributes must match the native type library
 * exactly, or calls reach the wrong member or fail. The types share no state; they only describe
 * the shapes of objects that the component hands out.
 */
namespace Interop.EModelViewer {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dispatch-only event interface: the component raises these events through IDispatch::Invoke,
    /// so only the DISPIDs matter and not the member order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("194AD7DC-FD2F-46A6-A733-C813EDC8FB91")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAdMarkupEditorEvents {
        
        /// <summary>
        /// The BStr fileName is marshaled in and back out, so a handler may replace the path before
        /// saving continues; pCancel arrives as a raw IDispatch object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnSave([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string fileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pCancel);
        
        /// <summary>
        /// Same shape as OnSave, with its own DISPID 2, so a handler can tell Save As apart from
        /// Save and likewise rewrite the target path.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void OnSaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string fileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pCancel);
        
        /// <summary>
        /// The file name is in-only here, because saving has already happened; bStatus reports the
        /// result to the handler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void OnSaveComplete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, [System.Runtime.InteropServices.InAttribute()] bool bStatus);
    }


    /// <summary>
    /// Dual interface: it can be called either through its vtable or through IDispatch, so both the
    /// slot order and DISPID 1 must stay stable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("15388997-D4A8-486C-AA37-21D319112744")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IAdObject {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        object Properties {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }


    /// <summary>
    /// Extends IAdObject but adds a second property, Id, at DISPID 2.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [System.Runtime.InteropServices.GuidAttribute("2199B630-3012-40E4-B255-6236EF73E9FE")]
    public interface IAdObject2 : IAdObject {
        
        /// <summary>
        /// Redeclared with new because a ComImport interface does not get its base interface's
        /// vtable slots; without this, Id would take Properties' slot. DISPID 1 must equal the
        /// base's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new object Properties {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string Id {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }


    /// <summary>
    /// IUnknown-only interface: calls go by vtable position, so the OptionsTabs getter must stay
    /// first and UpdateOptions second; reordering shifts every call.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("19EA6C8E-1395-4AF5-B7CD-296D075FD040")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdOptionsTabs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        object OptionsTabs {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        void UpdateOptions();
    }


    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("16D37AD3-491A-43BA-938E-55AFB5D81F55")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IAdPackage {
        
        /// <summary>
        /// PackageFile has a getter and a setter, in that order, and both share DISPID 1; the order
        /// fixes their vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string PackageFile {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Write-only: no getter is declared, so managed code can set the password but cannot read
        /// it back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string PackagePassword {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        object SectionNames {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }


    /// <summary>
    /// Vtable-only interface, so member order fixes the call slots.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("A95163F5-4DD8-4861-947F-5B8498B6FBC5")]
    public interface IAdPackagePrivate {
        
        /// <summary>
        /// Returns two separate integers through out parameters rather than a single version value.
        /// </summary>
        void GetPackageVersion(out int pMajor, out int pMinor);
        
        void ExtractFirstAvailableThumbnail([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string thumbnailFilePath);
    }
}
