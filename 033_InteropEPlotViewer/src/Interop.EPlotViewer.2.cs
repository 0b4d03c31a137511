/*
 * Declares managed bindings for COM types so .NET code can drive a plot viewer's zoom tool, its
 * command transmitter and receiver objects, and several interfaces for bookmarks, commands, file
 * comparison and content. The three classes are ComImport coclasses: constructing one asks COM to
 * create the object registered under its Guid, and a COMException follows if that fails. Every
 * extern member forwards to the native object through the interface it implements. Transmit and
 * Receive take the same IDataChangeCommand type, and the receiver class implements the
 * ExecutingCommandReceiver type that AddReceiver and RemoveReceiver accept, so a receiver instance
 * can be registered on a transmitter. The enum values cross the COM boundary as plain integers, so
 * they must not be renumbered.
 */
namespace Interop.EPlotViewer
{

    /// <summary>
    /// Coclass for the zoom tool. TypeLibTypeAttribute value 2 is TypeLibTypeFlags.FCanCreate, so
    /// the type library allows creating it. ClassInterfaceType.None (0) means it exposes no class
    /// interface of its own, so callers cast to ITool4 or CZoomTool and call through those. No
    /// member has a managed body: with InternalCall the runtime routes each call to the native
    /// object. A failing HRESULT is raised as an exception rather than returned, and results come
    /// back through out parameters.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
    [global::System.Runtime.InteropServices.GuidAttribute("085656F1-5816-4A86-A340-904596FF8C00")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute((short)0)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class CZoomToolClass : global::Interop.EModelViewer.ITool4, global::Interop.EPlotViewer.CZoomTool
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect of entering the tool lives
        /// entirely inside the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnEnter();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnExit();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnDraw();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Activate();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();

        /// <summary>
        /// Mouse handlers take the position as two 32-bit signed ints passed by value. Nothing here
        /// bounds them, so any range checking happens inside the native tool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftButtonDown([global::System.Runtime.InteropServices.InAttribute()] int nX, [global::System.Runtime.InteropServices.InAttribute()] int nY);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftButtonUp([global::System.Runtime.InteropServices.InAttribute()] int nX, [global::System.Runtime.InteropServices.InAttribute()] int nY);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnMiddleButtonDown([global::System.Runtime.InteropServices.InAttribute()] int nX, [global::System.Runtime.InteropServices.InAttribute()] int nY);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnMiddleButtonUp([global::System.Runtime.InteropServices.InAttribute()] int nX, [global::System.Runtime.InteropServices.InAttribute()] int nY);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnRightButtonDown([global::System.Runtime.InteropServices.InAttribute()] int nX, [global::System.Runtime.InteropServices.InAttribute()] int nY);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnRightButtonUp([global::System.Runtime.InteropServices.InAttribute()] int nX, [global::System.Runtime.InteropServices.InAttribute()] int nY);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseMove([global::System.Runtime.InteropServices.InAttribute()] int nX, [global::System.Runtime.InteropServices.InAttribute()] int nY);

        /// <summary>
        /// The wheel step nDelta is a 16-bit signed short, so the value must fit between -32768 and
        /// 32767. A managed int has to be narrowed before the call, and a larger value would wrap
        /// or need an explicit clamp.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseWheel([global::System.Runtime.InteropServices.InAttribute()] int nX, [global::System.Runtime.InteropServices.InAttribute()] int nY, [global::System.Runtime.InteropServices.InAttribute()] short nDelta);

        /// <summary>
        /// Each arrow, page and plus/minus handler takes a short nDelta. The same 16-bit limit
        /// applies as for the wheel step.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnUpArrow([global::System.Runtime.InteropServices.InAttribute()] short nDelta);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnDownArrow([global::System.Runtime.InteropServices.InAttribute()] short nDelta);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnLeftArrow([global::System.Runtime.InteropServices.InAttribute()] short nDelta);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnRightArrow([global::System.Runtime.InteropServices.InAttribute()] short nDelta);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnPageUp([global::System.Runtime.InteropServices.InAttribute()] short nDelta);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnPageDown([global::System.Runtime.InteropServices.InAttribute()] short nDelta);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnMinus([global::System.Runtime.InteropServices.InAttribute()] short nDelta);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnPlus([global::System.Runtime.InteropServices.InAttribute()] short nDelta);

        /// <summary>
        /// The bool out parameter is marshaled as a COM VARIANT_BOOL by default, so any nonzero
        /// value from the native side reads as true. IsTransient below works the same way.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsActive(out bool pIsActive);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsTransient(out bool pIsTransient);

        /// <summary>
        /// Both timer arguments are passed by reference, so the callee receives pointers to the
        /// caller's variables. They have different types: wparam is unsigned 32-bit and lparam is
        /// signed 32-bit, and callers must supply variables of exactly those types.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnTimer([global::System.Runtime.InteropServices.InAttribute()] ref uint wparam, [global::System.Runtime.InteropServices.InAttribute()] ref int lparam);

        /// <summary>
        /// Takes five setup arguments. vInstance, vControl and vCanvas are wrapped as VARIANTs
        /// (UnmanagedType.Struct). pTransmitter is passed as a bare IUnknown pointer, so the
        /// declaration places no interface type on it. vTransient crosses as a VARIANT_BOOL. A
        /// managed value a VARIANT cannot hold would fail when marshaled.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Init([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vInstance, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vControl, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pTransmitter, [global::System.Runtime.InteropServices.InAttribute()] bool vTransient, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vCanvas);

        /// <summary>
        /// The cursor comes back as a VARIANT converted to object. Its runtime type depends on what
        /// the native tool stores, so callers must test it before casting.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Cursor([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] out object pvCursor);

        /// <summary>
        /// msg, wparam and lparam are 32-bit ints by value. pHandled must be an object that can be
        /// marshaled as an IDispatch pointer, since that is how it crosses.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnCommand([global::System.Runtime.InteropServices.InAttribute()] int msg, [global::System.Runtime.InteropServices.InAttribute()] int wparam, [global::System.Runtime.InteropServices.InAttribute()] int lparam, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pHandled);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyDown([global::System.Runtime.InteropServices.InAttribute()] int wChar);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyUp([global::System.Runtime.InteropServices.InAttribute()] int wChar);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnLButtonDblClick([global::System.Runtime.InteropServices.InAttribute()] int nX, [global::System.Runtime.InteropServices.InAttribute()] int nY);

        /// <summary>
        /// Width and height are unsigned, so negative sizes cannot be expressed. A managed negative
        /// int would have to be converted before the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OnSize([global::System.Runtime.InteropServices.InAttribute()] uint newWidth, [global::System.Runtime.InteropServices.InAttribute()] uint newHeight);

        /// <summary>
        /// The mode is returned as a raw int, and no enum in this namespace is tied to it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInteractionMode(out int pMode);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Close();

        /// <summary>
        /// The token is an arbitrary VARIANT. GetToolToken below returns one through an out
        /// VARIANT, and whether the two round-trip the same value is up to the native object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetToolToken([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vToolToken);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetToolToken([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] out object pvToolToken);

        /// <summary>
        /// cf is an unsigned 32-bit format identifier passed by value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RenderFormat([global::System.Runtime.InteropServices.InAttribute()] uint cf);

        /// <summary>
        /// The tooltip comes back as a BSTR. The marshaler converts it to a managed string and
        /// releases the native string, so callers have nothing to free.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetToolTip([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string pToolTip);

        /// <summary>
        /// The VARIANT is passed by reference, so the native side receives a pointer to it rather
        /// than a copy of its value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void _CObject([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object vObject);
    }

    /// <summary>
    /// Coclass for the command transmitter, creatable and without a class interface, exactly like
    /// the zoom tool class. Its three extern members come from IDataChangeCommandTransmitter2 and
    /// are reached through that interface or the DataChangeCommandTransmitter coclass interface.
    /// Commands and listeners cross as typed interface pointers (UnmanagedType.Interface), so only
    /// objects that implement those COM interfaces can be passed.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
    [global::System.Runtime.InteropServices.GuidAttribute("8D87AC3B-726C-437B-85B6-6D02FD12795E")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute((short)0)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class DataChangeCommandTransmitterClass : global::Interop.EModelViewer.IDataChangeCommandTransmitter2, global::Interop.EModelViewer.DataChangeCommandTransmitter
    {
        /// <summary>
        /// Passes one IDataChangeCommand to the native transmitter. What reaches registered
        /// receivers, and in what order, is decided inside the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Transmit([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.EModelViewer.IDataChangeCommand Command);

        /// <summary>
        /// Registers a listener of type ExecutingCommandReceiver, which
        /// ExecutingCommandReceiverClass implements. Whether adding the same listener twice is
        /// allowed is handled natively.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddReceiver([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.EModelViewer.ExecutingCommandReceiver listener);

        /// <summary>
        /// Takes the same listener type as AddReceiver. Passing a listener that was never added is
        /// left to the native object to handle.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveReceiver([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.EModelViewer.ExecutingCommandReceiver listener);
    }

    /// <summary>
    /// Coclass for a command receiver, creatable and without a class interface.
    /// ComSourceInterfacesAttribute names its outgoing event interface in a string separated and
    /// terminated by null characters. The class also implements
    /// IDataChangeCommandReceiverEvents_Event, the managed form through which event handlers are
    /// attached.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
    [global::System.Runtime.InteropServices.GuidAttribute("F5A2CFC1-640A-4DCF-A0F3-2AED57316AA2")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute((short)0)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Interop.EPlotViewer.IDataChangeCommandReceiverEvents\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class ExecutingCommandReceiverClass : global::Interop.EModelViewer.IDataChangeCommandReceiver2, global::Interop.EModelViewer.ExecutingCommandReceiver, global::Interop.EModelViewer.IDataChangeCommandReceiverEvents_Event
    {
        /// <summary>
        /// Takes the same IDataChangeCommand interface type that the transmitter's Transmit
        /// accepts.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Receive([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Interop.EModelViewer.IDataChangeCommand Command);

        /// <summary>
        /// Takes no arguments, so the whole set of held commands is handled on the native side with
        /// no selection from the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearCommands();
    }

    /// <summary>
    /// Parameter identifiers with explicit values 1 and 2. No member is 0, so a default-initialized
    /// value of this enum matches neither name.
    /// </summary>
    public enum FitCmd2_Params
    {

        FitCmd2_Param_Canvas = 1,

        FitCmd2_Param_Control = 2,
    }

    /// <summary>
    /// Values run 0 to 3. They cross COM as plain ints, so their numbers, not their names or order,
    /// are what the native side sees.
    /// </summary>
    public enum FormatModifierType
    {

        /// <summary>
        /// FormatModifier_None is 0, which is also the default value of an uninitialized
        /// FormatModifierType field.
        /// </summary>
        FormatModifier_None = 0,

        FormatModifier_Replace = 1,

        FormatModifier_Scale = 2,

        FormatModifier_Add = 3,
    }

    /// <summary>
    /// Properties are numbered consecutively from 50000 to 50016. This range does not overlap
    /// FormatModifierType's 0 to 3, so values of the two enums cannot be mistaken for each other.
    /// Because the default value of this enum is 0, which no member uses, an unset field holds no
    /// named property.
    /// </summary>
    public enum FormatPropertyType
    {

        /// <summary>
        /// FormatProperty_None is 50000, not 0, so code must compare against this member rather
        /// than against default.
        /// </summary>
        FormatProperty_None = 50000,

        FormatProperty_Fontface = 50001,

        FormatProperty_Fontsize = 50002,

        FormatProperty_Bold = 50003,

        FormatProperty_Italic = 50004,

        FormatProperty_Underline = 50005,

        FormatProperty_TextAlignment = 50006,

        FormatProperty_TextColor = 50007,

        FormatProperty_LineColor = 50008,

        FormatProperty_FillColor = 50009,

        FormatProperty_LineWeight = 50010,

        FormatProperty_LinePattern = 50011,

        FormatProperty_StartArrowStyle = 50012,

        FormatProperty_NoFill = 50013,

        FormatProperty_NoBorder = 50014,

        FormatProperty_NoTransparency = 50015,

        /// <summary>
        /// EndArrowStyle takes the next free number, 50016, after NoTransparency, instead of
        /// sitting beside StartArrowStyle at 50012. Renumbering to group them would change the
        /// value the native side receives.
        /// </summary>
        FormatProperty_EndArrowStyle = 50016,
    }

    /// <summary>
    /// InterfaceTypeAttribute value 1 is ComInterfaceType.InterfaceIsIUnknown, so this interface is
    /// vtable-only with no IDispatch. Calls bind by slot position after IUnknown's three methods,
    /// which means member order must match the native declaration.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("0B2286BE-6357-4C1A-972B-18AE722756A6")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute((short)1)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdAboutBox
    {

        /// <summary>
        /// Both handles are wrapped as VARIANTs rather than passed as raw pointers. The caller
        /// boxes them into objects the VARIANT marshaler accepts.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Show([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object hInst, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object hWnd);
    }

    /// <summary>
    /// Vtable-only interface (InterfaceIsIUnknown) with a single property. Its getter and setter
    /// take two consecutive slots in declaration order, getter first.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("1222F2F5-36B7-4A5B-A72D-5AA26B032F27")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute((short)1)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdAdvControlGuest
    {

        /// <summary>
        /// Read and written as a bare IUnknown pointer, so any COM object can be stored and a
        /// retrieved value must be queried for a specific interface before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610678272)]
        object HostAdvControl
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }

    }

    /// <summary>
    /// TypeLibTypeAttribute 4160 combines FDual (64) and FDispatchable (4096). With no
    /// InterfaceTypeAttribute the interface defaults to dual, so late-bound callers use the DispIds
    /// and early-bound callers use vtable slots in declaration order. Both must stay in step with
    /// the native object.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
    [global::System.Runtime.InteropServices.GuidAttribute("92ABF954-74B1-410A-AFEF-8FCC53FB9655")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdBookmark
    {

        /// <summary>
        /// Children, Href and Name (DispIds 1 to 3) are get-only. The underscored members (50 to
        /// 53) are set-only under separate DispIds, so writing _Href goes through a different
        /// member than reading Href.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        object Children
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        string Href
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        string Name
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Setter only. A BSTR is built from the managed string for the call, and no matching
        /// getter exists on this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        string _Href
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(50)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        string _Name
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Takes an IDispatch pointer, so the value must be a COM-visible object. _Children below
        /// is a separate set-only member with its own DispId, 53.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        object _Child
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(52)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        object _Children
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(53)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Takes one VARIANT under DispId 101, set apart from the property DispIds 1 to 3 and 50 to
        /// 53.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        void _SetDwfBookmark([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
    }

    /// <summary>
    /// Dual, dispatchable interface (flags 4160) with five bool properties. Enabled, Toggled and
    /// Visible have getters and setters, while TriState and Restricted are get-only. Each bool
    /// crosses as a VARIANT_BOOL.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
    [global::System.Runtime.InteropServices.GuidAttribute("A15A152A-3F26-4C90-BC0F-EEFCD5869652")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdCommand
    {

        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        bool Enabled
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Toggled
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Get-only, so the tri-state flag cannot be changed through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        bool TriState
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        bool Visible
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Get-only like TriState, so its value is controlled entirely by the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        bool Restricted
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }
    }

    /// <summary>
    /// Dual, dispatchable interface (flags 4160). Compare takes two file and section pairs, and the
    /// results are read back through CompareResultObjects and CompareResultStatus. The two color
    /// properties are readable and writable.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
    [global::System.Runtime.InteropServices.GuidAttribute("4BD3D563-C092-4546-A010-33E8756C4CB8")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdComparator
    {

        /// <summary>
        /// All four arguments cross as BSTRs, first file and section, then second file and section.
        /// Swapping the pairs swaps which side the comparison treats as first.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void Compare([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string firstFile, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string firstSection, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string secondFile, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string secondSection);

        /// <summary>
        /// An unsigned 32-bit value read and written under DispId 2. DeletionResultColor below uses
        /// the same type under DispId 3.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        uint AdditionResultColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        uint DeletionResultColor
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Comes back as an IDispatch pointer, so result objects are reached late-bound or by
        /// casting to an interface the object supports.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        object CompareResultObjects
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// A raw int with no enum in this namespace tied to its values.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        int CompareResultStatus
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }
    }

    /// <summary>
    /// Vtable-only companion to the comparator interface, with a single method.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("032082F8-1578-4856-927C-3D1EBC00375C")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute((short)1)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdComparatorPrivate
    {

        /// <summary>
        /// The viewer argument must be marshaled as an IDispatch pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetViewer([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object newVal);
    }

    /// <summary>
    /// Dual, dispatchable interface (flags 4160) exposing content through an int-keyed indexer and
    /// a collection factory.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
    [global::System.Runtime.InteropServices.GuidAttribute("01FE3951-5AF6-4C46-9F6D-E0B38D13355E")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdContent
    {

        /// <summary>
        /// IndexerNameAttribute publishes this indexer under the name Objects, while C# callers
        /// still write content[n]. Getter and setter share DispId 1 and exchange IDispatch pointers
        /// keyed by an int type code.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerNameAttribute("Objects")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        object this[[global::System.Runtime.InteropServices.InAttribute()] int nObjectType]
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Returns a new collection as an IDispatch pointer under DispId 2.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object CreateUserCollection();
    }


    /// <summary>
    /// Extends IAdContent. A derived COM interface's vtable begins with the base interface's slots,
    /// but .NET interface inheritance does not lay those slots out, so the inherited members are
    /// declared again first, in the same order, with new. Removing or reordering them would shift
    /// every later slot.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
    [global::System.Runtime.InteropServices.GuidAttribute("A683A7FB-96D7-424D-8E53-8B973F847D7B")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdContent2 : global::Interop.EPlotViewer.IAdContent
    {
        /// <summary>
        /// Restates the base indexer with identical DispId and marshaling, so it occupies the same
        /// first slots as in IAdContent.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerNameAttribute("Objects")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        new object this[[global::System.Runtime.InteropServices.InAttribute()] int nObjectType]
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object CreateUserCollection();

        /// <summary>
        /// C# cannot declare a named property that takes arguments, so this accessor is a plain
        /// method carrying SpecialNameAttribute and DispId 3. It takes a BSTR object id and returns
        /// IDispatch.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_Object([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrObjectId);

        /// <summary>
        /// Parameterized accessor like get_Object, under DispId 4. It takes an IDispatch set of
        /// objects and returns their extents as an IDispatch pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_Extents([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pObjects);
    }
}
