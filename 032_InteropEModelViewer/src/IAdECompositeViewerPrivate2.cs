/*
 * Extends the viewer interface with section counts and index lookup, document and editor objects,
 * batch and shell printing, grouped UI command data and dispatcher registration. For
 * IUnknown-based interfaces the runtime does not lay out inherited members in the derived vtable,
 * so every base member is restated with new, in the same order, before the added ones. Those
 * restated slots come first and the added members follow. Calls resolve by slot rather than by
 * DispId, and failing HRESULTs throw, as in the base interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Interop.EModelViewer
{
	/// <summary>
	/// A separate interface ID: casting a native viewer to this type succeeds only if that object
	/// answers QueryInterface for this Guid.
	/// </summary>
	[Guid("70B89B01-66CA-4097-AB8E-472D6AB56B4D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IAdECompositeViewerPrivate2 : IAdECompositeViewerPrivate
	{
		/// <summary>
		/// Attribute order here differs from the base declaration and has no effect; only member
		/// order and signatures decide the slot.
		/// </summary>
		[IndexerName("CommandEnabled")]
		[DispId(1610678272)]
		new bool this[[MarshalAs(UnmanagedType.BStr)][In] string Command]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Each restated get_/set_ pair keeps the base sequence, getter before setter, or calls
		/// would land on a neighbouring native method.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new int get_CommandState([MarshalAs(UnmanagedType.BStr)][In] string Command);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		new void set_CommandState([MarshalAs(UnmanagedType.BStr)][In] string Command, [In] int pVal);

		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool get_CommandVisible([MarshalAs(UnmanagedType.BStr)][In] string Command);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		new void set_CommandVisible([MarshalAs(UnmanagedType.BStr)][In] string Command, [In] bool pVal);

		[DispId(1610678278)]
		new int ViewerState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678279)]
		new object ViewerState_CObject
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(1610678280)]
		new object Presenter_CObject
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(1610678281)]
		new string ConfigDir
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678282)]
		new object CObject
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(1610678283)]
		new object SelectedInstances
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
		new object LocalizedResourceHandle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(1610678286)]
		new bool SectionLoaded
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678287)]
		new bool InsideExecutable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		new object get_AdSection_CObject([MarshalAs(UnmanagedType.BStr)][In] string Href);

		[DispId(1610678289)]
		new string DocumentName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// URL handlers follow base order too; SaveDocument, the last restated member, must stay
		/// directly before DataSectionCount so the added members start at the right slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void DoOverURL([In] int X, [In] int Y, [In][MarshalAs(UnmanagedType.IDispatch)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void DoLeaveURL([In] int X, [In] int Y, [In][MarshalAs(UnmanagedType.IDispatch)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void DoExecuteURL([MarshalAs(UnmanagedType.IDispatch)][In] object pVal, [In] ushort index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ExecuteURL([In][MarshalAs(UnmanagedType.BStr)] string url);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetCommandToggle([MarshalAs(UnmanagedType.BStr)][In] string cmd, [In] bool State);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetObjectCommandStates();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void Invalidate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void Update();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void LoadSection([In][MarshalAs(UnmanagedType.Struct)] ref object vSection, [In][MarshalAs(UnmanagedType.Struct)] ref object vLoader, [In] bool bThreadedLoad);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void _SetDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void _doCheckUiMessages();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetSaveHistoryOnLoad([In] bool __MIDL__IAdECompositeViewerPrivate0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SaveDocument([In][MarshalAs(UnmanagedType.BStr)] string doc_name);

		/// <summary>
		/// First member added by this interface; its DispId opens a range apart from the restated
		/// members, though calls here still go through the vtable.
		/// </summary>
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

		/// <summary>
		/// Write-only like DocumentName: a single setter slot that takes the name as a BSTR.
		/// </summary>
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

		/// <summary>
		/// IsBatchPrinting and IsProcessingHistoryView are read-write flags marshaled as
		/// VARIANT_BOOL, each taking a getter then a setter slot.
		/// </summary>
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
		/// Takes a VARIANT and has no getter, whereas SectionsAsynchronous below is read-only and
		/// returns an IDispatch object.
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
		/// Maps an href string to an int; it is declared as a SpecialName getter because C# cannot
		/// name an indexed property.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_SectionIndex([MarshalAs(UnmanagedType.BStr)][In] string vHref);

		/// <summary>
		/// The three AddGroup methods take a command string plus a VARIANT or bool payload;
		/// FireEventGroup separately takes the bool vbBlock.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddGroupSetData([In][MarshalAs(UnmanagedType.BStr)] string sName, [In][MarshalAs(UnmanagedType.BStr)] string sCommand, [In][MarshalAs(UnmanagedType.Struct)] object vData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddGroupSetUiItem([In][MarshalAs(UnmanagedType.BStr)] string sCommand, [In][MarshalAs(UnmanagedType.Struct)] object vData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddGroupEnableUiItem([MarshalAs(UnmanagedType.BStr)][In] string sCommand, [In] bool bEnabled);

		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object FindPresenter_CObject([MarshalAs(UnmanagedType.BStr)][In] string sName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void FireEventGroup([In] bool vbBlock);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void MeasureCancelled();

		/// <summary>
		/// Each Register and Unregister method takes its dispatcher as a VARIANT, so a managed
		/// object is passed to native code as a COM interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RegisterDWFAppPackageEncrypted([In][MarshalAs(UnmanagedType.Struct)] object vDispatcher);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RegisterSectionsAdded([MarshalAs(UnmanagedType.Struct)][In] object vDispatcher);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RegisterSectionsDeleted([MarshalAs(UnmanagedType.Struct)][In] object vDispatcher);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RegisterSectionsReordered([In][MarshalAs(UnmanagedType.Struct)] object vDispatcher);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShellPrint([In][MarshalAs(UnmanagedType.BStr)] string bstrPrinter);

		/// <summary>
		/// sConfigFileName goes as a BSTR and iDwfIndex as a 32-bit int; as with every member here,
		/// a failing HRESULT is thrown rather than returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartBatchPrint([In][MarshalAs(UnmanagedType.BStr)] string sConfigFileName, [In] int iDwfIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnregisterDWFAppPackageEncrypted([MarshalAs(UnmanagedType.Struct)][In] object vDispatcher);

		/// <summary>
		/// Last slot of the interface; new members belong after it, since inserting one earlier
		/// would shift every later slot out of line with the native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateNextPreviousUI();
	}
}
