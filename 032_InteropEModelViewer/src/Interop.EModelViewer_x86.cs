/*
 * Declares a managed view of a native COM interface so that .NET code can call a viewer object's
 * members through its IUnknown vtable. Every member is an InternalCall with no managed body, so
 * the runtime forwards each call to the COM object. Strings are marshaled as BSTRs and object
 * values as VARIANTs or IDispatch pointers, as each attribute says. Dispatch is by vtable slot, so
 * the member order here must match the native layout; adding, removing or reordering a member
 * shifts every later slot. Callers get this interface by casting a runtime-callable wrapper, which
 * queries the object for the interface's GUID.
 */
namespace Interop.EModelViewer
{

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// The GUID is the interface identifier requested through QueryInterface when a COM object is
    /// cast to this type, and the cast throws InvalidCastException if the object does not supply
    /// it. InterfaceIsIUnknown means calls go by vtable slot, so the DispId values below do not
    /// choose which native method runs.
    /// </summary>
    [Guid("1FEBB6CC-9588-4513-AB58-E09F42EEAAEC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IAdECompositeViewerPrivate4 : IAdECompositeViewerPrivate3
    {
        
        /// <summary>
        /// The indexer is named CommandEnabled and takes a command name marshaled as a BSTR. C#
        /// callers write viewer[cmd], and the accessors compile to get_CommandEnabled and
        /// set_CommandEnabled, the first slots of this interface.
        /// </summary>
        [IndexerName("CommandEnabled")]
        [DispId(0x60010000)]
        bool this[[In(), MarshalAs(UnmanagedType.BStr)] string Command]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter receives the command name first and the new value last, matching the
            // native put accessor's argument order.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// C# cannot declare named properties that take arguments, so CommandState is written as a
        /// SpecialName get_/set_ method pair. The pair must keep this position and order to keep
        /// its slots.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        int get_CommandState([In(), MarshalAs(UnmanagedType.BStr)] string Command);
        
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void set_CommandState([In(), MarshalAs(UnmanagedType.BStr)] string Command, [In] int pVal);
        
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        bool get_CommandVisible([In(), MarshalAs(UnmanagedType.BStr)] string Command);
        
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void set_CommandVisible([In(), MarshalAs(UnmanagedType.BStr)] string Command, [In] bool pVal);
        
        /// <summary>
        /// Without PreserveSig, the declared return is the native out-value, and a failing HRESULT
        /// from the object surfaces as an exception rather than a return code; this holds for every
        /// member here.
        /// </summary>
        [DispId(0x60010006)]
        int ViewerState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x60010007)]
        object ViewerState_CObject
        {
            // MarshalAs Struct on an object marshals it as a VARIANT, so the getter may return a
            // boxed number, a string, a COM object or null, depending on the variant's type.
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x60010008)]
        object Presenter_CObject
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x60010009)]
        string ConfigDir
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x6001000A)]
        object CObject
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Reading wraps the returned IDispatch pointer for late-bound use, and assigning marshals
        /// the value as an IDispatch pointer.
        /// </summary>
        [DispId(0x6001000B)]
        object SelectedInstances
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(0x6001000D)]
        object LocalizedResourceHandle
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x6001000E)]
        bool SectionLoaded
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x6001000F)]
        bool InsideExecutable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes an Href string and returns a VARIANT. As a SpecialName get_ method, it fills the
        /// slot of an indexed property getter that has no setter in this interface.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_AdSection_CObject([In(), MarshalAs(UnmanagedType.BStr)] string Href);

        /// <summary>
        /// DocumentName has only a setter, so it can be assigned but not read through this
        /// interface; fileName, SectionAsynchronous, BatchPrintMode and BatchPrintLogFile are
        /// write-only in the same way.
        /// </summary>
        [DispId(0x60010011)]
        string DocumentName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DoOverURL and DoLeaveURL share one signature: two ints followed by an object passed as
        /// an IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoOverURL([In] int X, [In] int Y, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DoLeaveURL([In] int X, [In] int Y, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);
        
        /// <summary>
        /// The index is marshaled as an unsigned 16-bit value, so only 0 through 65535 can be
        /// passed.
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
        /// Both VARIANT arguments are passed by reference, so the native side gets pointers and may
        /// write new values back into the caller's variables. Callers must pass assignable
        /// variables, not literals or expressions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSection([In, MarshalAs(UnmanagedType.Struct)] ref object vSection, [In, MarshalAs(UnmanagedType.Struct)] ref object vLoader, [In] bool bThreadedLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _SetDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _doCheckUiMessages();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSaveHistoryOnLoad([In] bool __MIDL__IAdECompositeViewerPrivate0000);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveDocument([In, MarshalAs(UnmanagedType.BStr)] string doc_name);
        
        /// <summary>
        /// The DispIds from here on use a different high-order prefix from those above, but slot
        /// order, not DispId, still decides which native method is called.
        /// </summary>
        [DispId(0x60020000)]
        int DataSectionCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x60020001)]
        object Document_CObject
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x60020002)]
        object Editor_CObject
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x60020003)]
        string fileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x60020004)]
        int GraphicSectionCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is a read-write bool, so its get and set accessors take two consecutive slots in
        /// declaration order.
        /// </summary>
        [DispId(0x60020005)]
        bool IsBatchPrinting
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x60020007)]
        bool IsProcessingHistoryView
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The setter takes any value as a VARIANT, while the related SectionsAsynchronous only
        /// offers a getter returning an IDispatch pointer.
        /// </summary>
        [DispId(0x60020009)]
        object SectionAsynchronous
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(0x6002000A)]
        object SectionsAsynchronous
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns an int for a given Href. Like get_AdSection_CObject, it is a getter-only
        /// parameterized property written as a method.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        int get_SectionIndex([In(), MarshalAs(UnmanagedType.BStr)] string vHref);

        /// <summary>
        /// vData goes as a VARIANT by value, so a boxed value, string or COM object may be passed;
        /// the two strings are marshaled as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGroupSetData([In, MarshalAs(UnmanagedType.BStr)] string sName, [In, MarshalAs(UnmanagedType.BStr)] string sCommand, [In, MarshalAs(UnmanagedType.Struct)] object vData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGroupSetUiItem([In, MarshalAs(UnmanagedType.BStr)] string sCommand, [In, MarshalAs(UnmanagedType.Struct)] object vData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGroupEnableUiItem([In, MarshalAs(UnmanagedType.BStr)] string sCommand, [In] bool bEnabled);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object FindPresenter_CObject([In, MarshalAs(UnmanagedType.BStr)] string sName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void FireEventGroup([In] bool vbBlock);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MeasureCancelled();

        /// <summary>
        /// Each Register method takes a single VARIANT argument. Only the DWFAppPackageEncrypted
        /// registration has a matching Unregister method among these members.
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
        /// The property is a read-write int whose accessors sit in two consecutive slots, getter
        /// first.
        /// </summary>
        [DispId(0x60030000)]
        int GeorefCoordinateSystemFormat
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x60030002)]
        int GPSConnection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x60030003)]
        string GPSStatus
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// CommandLocked has only a setter, so the value given for a command can be written but not
        /// read back through this interface.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void set_CommandLocked([In, MarshalAs(UnmanagedType.BStr)] string cmd, [In] bool p1);

        /// <summary>
        /// Both accessors marshal the value as an IDispatch pointer, so it is handled late-bound on
        /// the managed side.
        /// </summary>
        [DispId(0x60030005)]
        object CompareViewer
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowGPSStatusDialog();

        [DispId(0x60040000)]
        bool BatchPrintMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x60040001)]
        string BatchPrintLogFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both accessors marshal through a VARIANT, so the assigned value may be any boxed value
        /// or COM object that fits in one.
        /// </summary>
        [DispId(0x60040002)]
        object ModelRenderingOptions_CObject
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SearchDWFFromToolbar([In, MarshalAs(UnmanagedType.BStr)] string strSearchText, [In] bool bStartSearch);

        /// <summary>
        /// The result comes back through an out VARIANT parameter rather than a return value. The
        /// caller passes an unassigned variable and reads the object after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _GetDigitalSignatureInterface([MarshalAs(UnmanagedType.Struct)] out object vInterface);

        /// <summary>
        /// vSigned is an out bool. Under default COM-interface marshaling it travels as a
        /// VARIANT_BOOL and is converted to a .NET bool on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsDocumentDigitallySigned(out bool vSigned);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisplayDigitalSignatureDialog();
    }
}
