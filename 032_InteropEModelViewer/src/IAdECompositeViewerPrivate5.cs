/*
 * Declares a dual COM interface through which managed code drives a native composite viewer. It
 * covers command flags keyed by command-name strings, read-only views of viewer, document and
 * section state, URL and section-loading actions, printing and event-registration calls, and
 * write-only switches. No logic runs in managed code: the runtime forwards each member to the COM
 * object behind a runtime-callable wrapper. Strings cross as BSTRs, object-typed values as
 * VARIANTs or IDispatch pointers, and bools as VARIANT_BOOL. A ComImport interface is bound by
 * slot position, so members must stay in exactly this order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
	/// <summary>
	/// The Guid is the interface ID requested through QueryInterface when a wrapped viewer object
	/// is cast to this type; if the object does not answer it, the cast throws
	/// InvalidCastException. InterfaceIsDual lets the same members be reached both through vtable
	/// slots and by DispId through IDispatch.
	/// </summary>
	[ComImport]
	[Guid("8F0DFB52-D6EB-4CAE-8D95-E421F9C58D8F")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAdECompositeViewerPrivate5 : IAdECompositeViewerPrivate4
	{
		/// <summary>
		/// IndexerName renames the C# indexer so that it surfaces as a CommandEnabled property with
		/// get_CommandEnabled and set_CommandEnabled accessors. This matches the COM property that
		/// takes a command name, so viewer[cmd] = false calls the setter with that name.
		/// </summary>
		[IndexerName("CommandEnabled")]
		[DispId(1610678272)]
		bool this[[In][MarshalAs(UnmanagedType.BStr)] string Command]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// C# allows only one indexer per type, so the command-state and command-visibility
		/// properties, which also take a command name, are written as explicit get_ and set_
		/// methods marked SpecialName. Call them as ordinary methods, for example
		/// get_CommandState(cmd).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		int get_CommandState([In][MarshalAs(UnmanagedType.BStr)] string Command);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_CommandState([In][MarshalAs(UnmanagedType.BStr)] string Command, [In] int pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		bool get_CommandVisible([In][MarshalAs(UnmanagedType.BStr)] string Command);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_CommandVisible([In][MarshalAs(UnmanagedType.BStr)] string Command, [In] bool pVal);

		/// <summary>
		/// ViewerState and the other getter-only properties cannot be assigned through this
		/// interface; each DispId gives the dispatch identifier of the matching native member.
		/// </summary>
		[DispId(1610678278)]
		int ViewerState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// MarshalAs Struct means the native getter returns a VARIANT, which the marshaler turns
		/// into the matching managed object, such as a boxed number, a string or a COM wrapper.
		/// </summary>
		[DispId(1610678279)]
		object ViewerState_CObject
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(1610678280)]
		object Presenter_CObject
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(1610678281)]
		string ConfigDir
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678282)]
		object CObject
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		/// <summary>
		/// Unlike the VARIANT-typed properties, SelectedInstances travels as a bare IDispatch
		/// pointer in both directions, so the setter expects an automation object and the getter
		/// hands back a wrapper for one.
		/// </summary>
		[DispId(1610678283)]
		object SelectedInstances
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(1610678285)]
		object LocalizedResourceHandle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(1610678286)]
		bool SectionLoaded
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678287)]
		bool InsideExecutable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Takes a section href and returns a VARIANT; like the other get_ methods, it is a
		/// property accessor with a parameter, called as a method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_AdSection_CObject([In][MarshalAs(UnmanagedType.BStr)] string Href);

		/// <summary>
		/// DocumentName, like fileName and the other setter-only properties below, can be written
		/// but never read back through this interface.
		/// </summary>
		[DispId(1610678289)]
		string DocumentName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// DoOverURL and DoLeaveURL pass a position as two ints plus an automation object by
		/// IDispatch pointer; DoExecuteURL instead takes the object together with an unsigned
		/// 16-bit index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DoOverURL([In] int X, [In] int Y, [In][MarshalAs(UnmanagedType.IDispatch)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DoLeaveURL([In] int X, [In] int Y, [In][MarshalAs(UnmanagedType.IDispatch)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DoExecuteURL([In][MarshalAs(UnmanagedType.IDispatch)] object pVal, [In] ushort index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ExecuteURL([In][MarshalAs(UnmanagedType.BStr)] string url);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetCommandToggle([In][MarshalAs(UnmanagedType.BStr)] string cmd, [In] bool State);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetObjectCommandStates();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Invalidate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Update();

		/// <summary>
		/// Both VARIANTs go by reference, so the native side receives pointers to them;
		/// bThreadedLoad is a plain VARIANT_BOOL flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LoadSection([In][MarshalAs(UnmanagedType.Struct)] ref object vSection, [In][MarshalAs(UnmanagedType.Struct)] ref object vLoader, [In] bool bThreadedLoad);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void _SetDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void _doCheckUiMessages();

		/// <summary>
		/// The parameter name is kept as declared; COM binds arguments by position, so the name has
		/// no effect on the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetSaveHistoryOnLoad([In] bool __MIDL__IAdECompositeViewerPrivate0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveDocument([In][MarshalAs(UnmanagedType.BStr)] string doc_name);

		[DispId(1610743808)]
		int DataSectionCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610743809)]
		object Document_CObject
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(1610743810)]
		object Editor_CObject
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(1610743811)]
		string fileName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610743812)]
		int GraphicSectionCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610743813)]
		bool IsBatchPrinting
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610743815)]
		bool IsProcessingHistoryView
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// SectionAsynchronous is write-only and takes a VARIANT, while SectionsAsynchronous
		/// beneath it is read-only and returns an IDispatch pointer.
		/// </summary>
		[DispId(1610743817)]
		object SectionAsynchronous
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(1610743818)]
		object SectionsAsynchronous
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Returns an int for the given href through a property accessor that takes a parameter,
		/// called as get_SectionIndex(href).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		int get_SectionIndex([In][MarshalAs(UnmanagedType.BStr)] string vHref);

		/// <summary>
		/// Each AddGroup method keys its data by a command string. vData goes as a VARIANT, so any
		/// value the marshaler can wrap, such as an int or a string, may be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddGroupSetData([In][MarshalAs(UnmanagedType.BStr)] string sName, [In][MarshalAs(UnmanagedType.BStr)] string sCommand, [In][MarshalAs(UnmanagedType.Struct)] object vData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddGroupSetUiItem([In][MarshalAs(UnmanagedType.BStr)] string sCommand, [In][MarshalAs(UnmanagedType.Struct)] object vData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddGroupEnableUiItem([In][MarshalAs(UnmanagedType.BStr)] string sCommand, [In] bool bEnabled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object FindPresenter_CObject([In][MarshalAs(UnmanagedType.BStr)] string sName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void FireEventGroup([In] bool vbBlock);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void MeasureCancelled();

		/// <summary>
		/// Each Register and Unregister method receives its dispatcher as a VARIANT rather than as
		/// a typed interface, so any object can be passed and the marshaler wraps it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RegisterDWFAppPackageEncrypted([In][MarshalAs(UnmanagedType.Struct)] object vDispatcher);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RegisterSectionsAdded([In][MarshalAs(UnmanagedType.Struct)] object vDispatcher);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RegisterSectionsDeleted([In][MarshalAs(UnmanagedType.Struct)] object vDispatcher);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RegisterSectionsReordered([In][MarshalAs(UnmanagedType.Struct)] object vDispatcher);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShellPrint([In][MarshalAs(UnmanagedType.BStr)] string bstrPrinter);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartBatchPrint([In][MarshalAs(UnmanagedType.BStr)] string sConfigFileName, [In] int iDwfIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnregisterDWFAppPackageEncrypted([In][MarshalAs(UnmanagedType.Struct)] object vDispatcher);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateNextPreviousUI();

		[DispId(1610809344)]
		int GeorefCoordinateSystemFormat
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809346)]
		int GPSConnection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610809347)]
		string GPSStatus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// CommandLocked has only a setter, written as an explicit method because it takes a
		/// command name as well as the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_CommandLocked([In][MarshalAs(UnmanagedType.BStr)] string cmd, [In] bool p1);

		[DispId(1610809349)]
		object CompareViewer
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowGPSStatusDialog();

		[DispId(1610874880)]
		bool BatchPrintMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610874881)]
		string BatchPrintLogFile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// ModelRenderingOptions_CObject reads and writes a VARIANT in both directions.
		/// </summary>
		[DispId(1610874882)]
		object ModelRenderingOptions_CObject
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SearchDWFFromToolbar([In][MarshalAs(UnmanagedType.BStr)] string strSearchText, [In] bool bStartSearch);

		/// <summary>
		/// This method and the next return their results through out parameters rather than return
		/// values. The marshaler converts the VARIANT or VARIANT_BOOL written by the native side
		/// into the managed variable after the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void _GetDigitalSignatureInterface([MarshalAs(UnmanagedType.Struct)] out object vInterface);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsDocumentDigitallySigned(out bool vSigned);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DisplayDigitalSignatureDialog();

		/// <summary>
		/// A write-only flag. None of these members is marked PreserveSig, so any failing HRESULT
		/// from the viewer surfaces as an exception rather than a return code.
		/// </summary>
		[DispId(1610940416)]
		bool SendComEvents
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
