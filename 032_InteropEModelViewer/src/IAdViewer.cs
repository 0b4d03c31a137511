/*
 * Declares the managed view of a COM viewer control so that .NET code can set its colours, source
 * path and display options, navigate, run commands, print, draw into a device context and reach
 * further objects through dispatch references. The interface has no managed body: every accessor
 * and method is marked InternalCall, and the runtime forwards each call to the COM object behind a
 * runtime-callable wrapper. No InterfaceType attribute is given, so the runtime treats the
 * interface as dual and calls members through vtable slots in declaration order. That order,
 * including every Reserved member, must match the COM object's layout.
 */
namespace Interop.EModelViewer
{
    /// <summary>
    /// ComImport tells the runtime that COM implements this type. The Guid is the interface id
    /// requested when a wrapper is cast to IAdViewer; if the object does not expose an interface
    /// with that GUID, the cast throws InvalidCastException. TypeLibType passes its flags as a raw
    /// Int16, which the attribute's constructor accepts.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)(4160))]
    [System.Runtime.InteropServices.Guid("EECA56CF-BF35-4D80-BC35-488F1B6536A6")]
    public interface IAdViewer
    {

        /// <summary>
        /// BackColor uses a negative dispatch id, the range OLE reserves for standard stock
        /// properties, while every other member here uses a positive id. The value is an OLE_COLOR
        /// carried as UInt32, with the low three bytes holding the colour as 0x00BBGGRR: pure red
        /// is 0x000000FF and pure blue is 0x00FF0000. ColorTranslator.ToOle returns an Int32, so
        /// its result needs an unchecked cast to UInt32 before it is assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-501)]
        [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        System.UInt32 BackColor
        {
            // The dispatch id is repeated on each accessor because the getter and setter are
            // separate methods with separate slots. InternalCall means neither has a managed body,
            // and the runtime routes the call to the COM object.
            [System.Runtime.InteropServices.DispId(-501)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
            get;
            // The setter takes the colour as an input-only argument, so nothing is copied back to
            // the caller after the call returns.
            [System.Runtime.InteropServices.DispId(-501)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        /// <summary>
        /// A Boolean in a COM interface signature without MarshalAs is passed as VARIANT_BOOL, so
        /// true crosses as -1 and false as 0; any non-zero value the object returns reads back as
        /// true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        System.Boolean EmbedSourceDocument
        {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// SourcePath is marshalled as a BSTR in both directions. Assigning null passes a null
        /// BSTR, and the COM side decides what an empty or null path means.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        System.String SourcePath
        {
            // On return the marshaler copies the BSTR into a new managed string and frees the
            // native string, so the caller owns nothing that needs releasing.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Viewer is read-only and occupies a single slot. The object comes back as an IDispatch
        /// reference inside a runtime-callable wrapper, so its members can only be reached
        /// late-bound, for example through dynamic or Type.InvokeMember, unless it is cast to
        /// another imported interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        System.Object Viewer
        {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }


        /// <summary>
        /// Like every void method here, ShowPrintDialog has no PreserveSig, so a failing HRESULT
        /// from the object is turned into an exception, usually COMException, instead of being
        /// returned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowPrintDialog();

        /// <summary>
        /// The URL is passed as an input-only BSTR that the marshaler allocates for the call and
        /// frees after the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(103)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NavigateToUrl([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bstrUrl);

        /// <summary>
        /// The interface fixes no list of accepted command strings. Any such check happens inside
        /// the COM object, and a failing HRESULT arrives as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteCommand([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bstrCommand);

        /// <summary>
        /// DrawToDC takes the device-context handle and four Int32 values named for the left, top,
        /// right and bottom of the target area. A handle held as IntPtr, for example from
        /// Graphics.GetHdc, must be narrowed with ToInt32, which throws OverflowException in a
        /// 64-bit process when the value does not fit in 32 bits. The DC must stay valid until the
        /// call returns, so ReleaseHdc comes after it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(105)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DrawToDC([System.Runtime.InteropServices.In] System.Int32 nDc, [System.Runtime.InteropServices.In] System.Int32 nLeft, [System.Runtime.InteropServices.In] System.Int32 nTop, [System.Runtime.InteropServices.In] System.Int32 nRight, [System.Runtime.InteropServices.In] System.Int32 nBottom);

		/// <summary>
		/// UnmanagedType.Struct on an Object means the value is a VARIANT, so the managed type of
		/// the result follows the VARIANT's tag: VT_I4 arrives as Int32, VT_BSTR as String,
		/// VT_DISPATCH or VT_UNKNOWN as a COM wrapper, and VT_EMPTY as null. Callers should test
		/// the runtime type before casting.
		/// </summary>
		[System.Runtime.InteropServices.DispId(200)]
        System.Object _ActiveWindow
        {
            [System.Runtime.InteropServices.DispId(200)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// _ClientWindow returns a VARIANT in the same way, so its managed type is known only at
        /// run time and a direct cast can throw InvalidCastException.
        /// </summary>
        [System.Runtime.InteropServices.DispId(202)]
        System.Object _ClientWindow
        {
            [System.Runtime.InteropServices.DispId(202)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// This property is read-only. The returned BSTR is copied into a managed string, and a
        /// null BSTR from the object arrives as null rather than as an empty string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(203)]
        System.String _DocumentParams
        {
            [System.Runtime.InteropServices.DispId(203)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// It is declared with only a getter slot, so the interface offers no way to set this value
        /// from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(204)]
        System.String _HistoryParams
        {
            [System.Runtime.InteropServices.DispId(204)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// _LocalFilePath is likewise get-only. Each read copies the returned BSTR into a new
        /// managed string, so two reads give equal but separate strings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(205)]
        System.String _LocalFilePath
        {
            [System.Runtime.InteropServices.DispId(205)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// _SourceStream has a setter and no getter, so in C# it is write-only and the interface
        /// gives no way to read the stream back. The value is passed as IUnknown: a COM wrapper
        /// passes its underlying pointer, and the marshaler exposes a managed object through a
        /// COM-callable wrapper it creates.
        /// </summary>
        [System.Runtime.InteropServices.DispId(206)]
        System.Object _SourceStream
        {
            [System.Runtime.InteropServices.DispId(206)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Dispatch ids in this interface are not in numeric order: 201 sits after 206, and 106 to
        /// 108 follow 303. For a dual interface the vtable slot comes from declaration order, not
        /// from the id, so sorting members by DispId would send early-bound calls to the wrong
        /// method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(201)]
        System.String _ViewerParams
        {
            [System.Runtime.InteropServices.DispId(201)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter passes the string in only; the object receives a BSTR that the marshaler
            // frees after the call.
            [System.Runtime.InteropServices.DispId(201)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// _GoBack takes no arguments and returns nothing; a failing HRESULT raises an exception
        /// instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(300)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _GoBack();

        [System.Runtime.InteropServices.DispId(301)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _GoForward();

        /// <summary>
        /// _SaveHistory passes nothing in or out, so its whole effect lies inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(302)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _SaveHistory();

        /// <summary>
        /// _ShowHelp takes the topic as an input-only BSTR, and passing null sends a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(303)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ShowHelp([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bstrTopic);

        /// <summary>
        /// DocumentHandler carries id 106 but is declared after the 300-range methods, so its
        /// vtable slot follows _ShowHelp. The result is an IDispatch wrapper, or null when the
        /// object returns a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        System.Object DocumentHandler
        {
            [System.Runtime.InteropServices.DispId(106)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// DocumentType is read-only and comes back as a fresh managed string on each call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        System.String DocumentType
        {
            [System.Runtime.InteropServices.DispId(107)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// COM interfaces have no overloading, so this variant of ExecuteCommand, which also takes
        /// an Int32, has its own name and id. The two calls occupy separate slots, and neither
        /// forwards to the other on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteCommandEx([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bstrCommand, [System.Runtime.InteropServices.In] System.Int32 lVal);

        /// <summary>
        /// This colour is encoded like BackColor, as 0x00BBGGRR in a UInt32, so green is
        /// 0x0000FF00.
        /// </summary>
        [System.Runtime.InteropServices.DispId(401)]
        [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        System.UInt32 GradientBackgroundColor
        {
            [System.Runtime.InteropServices.DispId(401)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
            get;
            [System.Runtime.InteropServices.DispId(401)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        /// <summary>
        /// This flag is marshalled as VARIANT_BOOL like EmbedSourceDocument, so assigning true
        /// sends -1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(402)]
        System.Boolean GradientBackgroundEnabled
        {
            [System.Runtime.InteropServices.DispId(402)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(402)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// ContextMenu reads and writes an IDispatch. Reading returns a COM wrapper or null.
        /// Writing a managed object makes the marshaler expose it through a COM-callable wrapper,
        /// and assigning null passes a null interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(403)]
        System.Object ContextMenu
        {
            [System.Runtime.InteropServices.DispId(403)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.InteropServices.DispId(403)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// CanvasEmpty is a settable Boolean passed as VARIANT_BOOL, so true is -1 and false is 0
        /// on the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(404)]
        System.Boolean CanvasEmpty
        {
            [System.Runtime.InteropServices.DispId(404)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(404)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Each ReservedProperty carries a VARIANT in both directions. Assigning an Int32 sends
        /// VT_I4, a String sends VT_BSTR and null sends VT_EMPTY, and a read converts back
        /// according to the tag. Each of these members holds two vtable slots, so deleting any of
        /// them shifts every later member and breaks early-bound calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(405)]
        System.Object ReservedProperty05
        {
            [System.Runtime.InteropServices.DispId(405)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(405)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(406)]
        System.Object ReservedProperty06
        {
            [System.Runtime.InteropServices.DispId(406)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(406)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(407)]
        System.Object ReservedProperty07
        {
            [System.Runtime.InteropServices.DispId(407)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(407)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(408)]
        System.Object ReservedProperty08
        {
            [System.Runtime.InteropServices.DispId(408)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(408)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(409)]
        System.Object ReservedProperty09
        {
            [System.Runtime.InteropServices.DispId(409)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(409)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(410)]
        System.Object ReservedProperty10
        {
            [System.Runtime.InteropServices.DispId(410)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(410)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(411)]
        System.Object ReservedProperty11
        {
            [System.Runtime.InteropServices.DispId(411)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(411)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(412)]
        System.Object ReservedProperty12
        {
            [System.Runtime.InteropServices.DispId(412)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(412)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(413)]
        System.Object ReservedProperty13
        {
            [System.Runtime.InteropServices.DispId(413)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(413)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(414)]
        System.Object ReservedProperty14
        {
            [System.Runtime.InteropServices.DispId(414)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(414)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(415)]
        System.Object ReservedProperty15
        {
            [System.Runtime.InteropServices.DispId(415)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(415)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(416)]
        System.Object ReservedProperty16
        {
            [System.Runtime.InteropServices.DispId(416)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(416)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(417)]
        System.Object ReservedProperty17
        {
            [System.Runtime.InteropServices.DispId(417)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(417)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(418)]
        System.Object ReservedProperty18
        {
            [System.Runtime.InteropServices.DispId(418)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(418)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(419)]
        System.Object ReservedProperty19
        {
            [System.Runtime.InteropServices.DispId(419)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(419)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// ReservedProperty20 closes the run of sixteen VARIANT properties with ids 405 through
        /// 420, each id one above the previous.
        /// </summary>
        [System.Runtime.InteropServices.DispId(420)]
        System.Object ReservedProperty20
        {
            [System.Runtime.InteropServices.DispId(420)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(420)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// _ShowCIPDialog takes no arguments and returns nothing, so an exception is its only
        /// failure signal.
        /// </summary>
        [System.Runtime.InteropServices.DispId(421)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ShowCIPDialog();

        /// <summary>
        /// ReservedMethod02 through ReservedMethod20 are nineteen parameterless void methods with
        /// ids 422 to 440. Each takes one vtable slot, so they must stay in place for the layout to
        /// keep matching the object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(422)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod02();

        [System.Runtime.InteropServices.DispId(423)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod03();

        [System.Runtime.InteropServices.DispId(424)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod04();

        [System.Runtime.InteropServices.DispId(425)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod05();

        [System.Runtime.InteropServices.DispId(426)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod06();

        [System.Runtime.InteropServices.DispId(427)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod07();

        [System.Runtime.InteropServices.DispId(428)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod08();

        [System.Runtime.InteropServices.DispId(429)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod09();

        [System.Runtime.InteropServices.DispId(430)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod10();

        [System.Runtime.InteropServices.DispId(431)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod11();

        [System.Runtime.InteropServices.DispId(432)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod12();

        [System.Runtime.InteropServices.DispId(433)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod13();

        [System.Runtime.InteropServices.DispId(434)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod14();

        [System.Runtime.InteropServices.DispId(435)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod15();

        [System.Runtime.InteropServices.DispId(436)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod16();

        [System.Runtime.InteropServices.DispId(437)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod17();

        [System.Runtime.InteropServices.DispId(438)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod18();

        [System.Runtime.InteropServices.DispId(439)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod19();

        /// <summary>
        /// ReservedMethod20 is the last declared member, so a member added below it takes the next
        /// slot, which the COM object's vtable must also provide.
        /// </summary>
        [System.Runtime.InteropServices.DispId(440)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod20();
    }
}
