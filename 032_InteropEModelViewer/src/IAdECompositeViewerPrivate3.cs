/*
 * Declares a COM interface that the .NET runtime binds to a native viewer object. Casting such an
 * object to IAdECompositeViewerPrivate3 makes the runtime call QueryInterface with the Guid below,
 * and each member call is then forwarded through the object's IUnknown-based vtable, since no
 * member has a managed body. Strings cross as BSTRs, objects marked Struct as VARIANTs, and
 * objects marked IDispatch as dispatch pointers. Declaration order sets slot order, so members
 * must not be reordered, inserted or removed.
 */
namespace Interop.EModelViewer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// If the native object does not answer QueryInterface for this IID, the managed cast fails
    /// with InvalidCastException.
    /// </summary>
    [ComImport, Guid("6A588D68-5702-4CD1-ACB7-EF55BF3222DD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdECompositeViewerPrivate3 : IAdECompositeViewerPrivate2
    {
        /// <summary>
        /// The IndexerName turns this indexer into a get_CommandEnabled and set_CommandEnabled
        /// accessor pair, so a caller writes viewer["cmd"] = true; the bool travels as a COM
        /// VARIANT_BOOL by default.
        /// </summary>
        [DispId(0x60010000), IndexerName("CommandEnabled")]
        bool this[[In, MarshalAs(UnmanagedType.BStr)] string Command] { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// C# allows only one indexer name per type, so the other string-keyed values are declared
        /// as explicit SpecialName accessor methods, each taking the command name as its first
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        int get_CommandState([In, MarshalAs(UnmanagedType.BStr)] string Command);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_CommandState([In, MarshalAs(UnmanagedType.BStr)] string Command, [In] int pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        bool get_CommandVisible([In, MarshalAs(UnmanagedType.BStr)] string Command);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_CommandVisible([In, MarshalAs(UnmanagedType.BStr)] string Command, [In] bool pVal);
        /// <summary>
        /// Get-only: with no setter, the member takes only one accessor slot.
        /// </summary>
        [DispId(0x60010006)]
        int ViewerState { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Each _CObject member returns a VARIANT, which the marshaller converts into a managed
        /// object whose runtime type depends on what the viewer placed in it.
        /// </summary>
        [DispId(0x60010007)]
        object ViewerState_CObject { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60010008)]
        object Presenter_CObject { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60010009)]
        string ConfigDir { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6001000a)]
        object CObject { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The runtime wraps the returned dispatch pointer in a runtime callable wrapper, and the
        /// setter passes a managed or COM object back as IDispatch.
        /// </summary>
        [DispId(0x6001000b)]
        object SelectedInstances { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x6001000d)]
        object LocalizedResourceHandle { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6001000e)]
        bool SectionLoaded { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6001000f)]
        bool InsideExecutable { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Returns a VARIANT for the section identified by the Href string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        object get_AdSection_CObject([In, MarshalAs(UnmanagedType.BStr)] string Href);
        /// <summary>
        /// Setter only, so the name cannot be read back through this interface.
        /// </summary>
        [DispId(0x60010011)]
        string DocumentName { [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// X and Y are passed as 32-bit integers together with a dispatch object, and DoLeaveURL
        /// takes the same argument shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoOverURL([In] int X, [In] int Y, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoLeaveURL([In] int X, [In] int Y, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        /// <summary>
        /// The index is an unsigned 16-bit value, so it must lie between 0 and 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoExecuteURL([In, MarshalAs(UnmanagedType.IDispatch)] object pVal, [In] ushort index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteURL([In, MarshalAs(UnmanagedType.BStr)] string url);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCommandToggle([In, MarshalAs(UnmanagedType.BStr)] string cmd, [In] bool State);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetObjectCommandStates();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Invalidate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update();
        /// <summary>
        /// Both objects are passed by reference as VARIANT pointers, and the bool selects between
        /// threaded and non-threaded loading by its name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSection([In, MarshalAs(UnmanagedType.Struct)] ref object vSection, [In, MarshalAs(UnmanagedType.Struct)] ref object vLoader, [In] bool bThreadedLoad);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _SetDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _doCheckUiMessages();
        /// <summary>
        /// The parameter name has no effect on marshaling because COM calls bind by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSaveHistoryOnLoad([In] bool __MIDL__IAdECompositeViewerPrivate0000);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveDocument([In, MarshalAs(UnmanagedType.BStr)] string doc_name);
        /// <summary>
        /// DataSectionCount and GraphicSectionCount are separate 32-bit counts read from the
        /// viewer.
        /// </summary>
        [DispId(0x60020000)]
        int DataSectionCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020001)]
        object Document_CObject { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020002)]
        object Editor_CObject { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Write-only like DocumentName: a value set here cannot be read back through this
        /// interface.
        /// </summary>
        [DispId(0x60020003)]
        string fileName { [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(0x60020004)]
        int GraphicSectionCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Readable and writable flag; StartBatchPrint below takes a config file name and a DWF
        /// index for the same printing path.
        /// </summary>
        [DispId(0x60020005)]
        bool IsBatchPrinting { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x60020007)]
        bool IsProcessingHistoryView { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// SectionAsynchronous is set as a VARIANT, while SectionsAsynchronous just below is read
        /// back as a dispatch object.
        /// </summary>
        [DispId(0x60020009)]
        object SectionAsynchronous { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x6002000a)]
        object SectionsAsynchronous { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Maps an Href string to a 32-bit section index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        int get_SectionIndex([In, MarshalAs(UnmanagedType.BStr)] string vHref);
        /// <summary>
        /// The three AddGroup methods all key their data by a command string; AddGroupSetData also
        /// takes a name and a VARIANT payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGroupSetData([In, MarshalAs(UnmanagedType.BStr)] string sName, [In, MarshalAs(UnmanagedType.BStr)] string sCommand, [In, MarshalAs(UnmanagedType.Struct)] object vData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGroupSetUiItem([In, MarshalAs(UnmanagedType.BStr)] string sCommand, [In, MarshalAs(UnmanagedType.Struct)] object vData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGroupEnableUiItem([In, MarshalAs(UnmanagedType.BStr)] string sCommand, [In] bool bEnabled);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object FindPresenter_CObject([In, MarshalAs(UnmanagedType.BStr)] string sName);
        /// <summary>
        /// The bool is marshaled as VARIANT_BOOL like every other unannotated bool in this
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FireEventGroup([In] bool vbBlock);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MeasureCancelled();
        /// <summary>
        /// Each Register method takes its dispatcher as a VARIANT; the encrypted-package
        /// registration has a matching Unregister method further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterDWFAppPackageEncrypted([In, MarshalAs(UnmanagedType.Struct)] object vDispatcher);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterSectionsAdded([In, MarshalAs(UnmanagedType.Struct)] object vDispatcher);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterSectionsDeleted([In, MarshalAs(UnmanagedType.Struct)] object vDispatcher);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterSectionsReordered([In, MarshalAs(UnmanagedType.Struct)] object vDispatcher);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShellPrint([In, MarshalAs(UnmanagedType.BStr)] string bstrPrinter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartBatchPrint([In, MarshalAs(UnmanagedType.BStr)] string sConfigFileName, [In] int iDwfIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnregisterDWFAppPackageEncrypted([In, MarshalAs(UnmanagedType.Struct)] object vDispatcher);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateNextPreviousUI();
        /// <summary>
        /// 32-bit format value that can be both read and written.
        /// </summary>
        [DispId(0x60030000)]
        int GeorefCoordinateSystemFormat { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// GPSConnection comes back as an integer and GPSStatus as a BSTR converted to a managed
        /// string.
        /// </summary>
        [DispId(0x60030002)]
        int GPSConnection { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60030003)]
        string GPSStatus { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Setter-only parameterized accessor taking a command name and a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void set_CommandLocked([In, MarshalAs(UnmanagedType.BStr)] string cmd, [In] bool p1);
        /// <summary>
        /// Read and written as an IDispatch pointer, like SelectedInstances.
        /// </summary>
        [DispId(0x60030005)]
        object CompareViewer { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Last declared member, so it occupies the final slot of this interface's vtable section.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowGPSStatusDialog();
    }
}
