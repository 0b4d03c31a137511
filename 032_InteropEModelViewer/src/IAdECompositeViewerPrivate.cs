/*
 * Declares the managed view of a native COM viewer interface so .NET code can drive it:
 * per-command enabled, state and visibility values keyed by a command string, read-only viewer and
 * document objects, URL hover, leave and execute calls, section loading, redraw and saving.
 * Because the interface is IUnknown-based, each call goes through the native vtable by declaration
 * position, so members must keep this exact order and signature. The runtime supplies every body,
 * and a failing HRESULT surfaces as an exception rather than a return value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Interop.EModelViewer
{
	/// <summary>
	/// The Guid is the interface ID requested through QueryInterface when a native object is cast
	/// to this type; if the object does not answer it, the cast throws InvalidCastException.
	/// </summary>
	[Guid("2CC12E7B-254E-4555-9874-7931E5E49260")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IAdECompositeViewerPrivate
	{
		/// <summary>
		/// C# has no named indexed properties, so the command-keyed CommandEnabled property appears
		/// as an indexer whose getter and setter take two consecutive vtable slots; viewer["cmd"] =
		/// false calls the setter slot.
		/// </summary>
		[DispId(1610678272)]
		[IndexerName("CommandEnabled")]
		bool this[[In][MarshalAs(UnmanagedType.BStr)] string Command]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The other keyed properties are written as get_/set_ method pairs marked SpecialName;
		/// each pair takes a getter slot then a setter slot, so swapping them would call the wrong
		/// native entry.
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

		[DispId(1610678278)]
		int ViewerState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Struct marshaling means the value arrives as a VARIANT and is unwrapped to a boxed
		/// managed value or a COM object wrapper.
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
		/// Both accessors pass the selection as an IDispatch pointer; a null value goes across as a
		/// null pointer.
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

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_AdSection_CObject([In][MarshalAs(UnmanagedType.BStr)] string Href);

		/// <summary>
		/// Write-only: only a setter slot exists, so the name cannot be read back through this
		/// interface.
		/// </summary>
		[DispId(1610678289)]
		string DocumentName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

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
		/// Both section arguments are passed by ref as pointers to VARIANT, and bThreadedLoad, like
		/// the other bool parameters of this COM interface, marshals as VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LoadSection([In][MarshalAs(UnmanagedType.Struct)] ref object vSection, [In][MarshalAs(UnmanagedType.Struct)] ref object vLoader, [In] bool bThreadedLoad);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void _SetDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void _doCheckUiMessages();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetSaveHistoryOnLoad([In] bool __MIDL__IAdECompositeViewerPrivate0000);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveDocument([In][MarshalAs(UnmanagedType.BStr)] string doc_name);
	}
}
