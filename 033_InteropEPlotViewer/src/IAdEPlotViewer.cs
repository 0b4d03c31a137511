/*
 * Declares the managed view of a dual COM interface for a plot viewer control, so .NET code can
 * drive the native object either through early-bound vtable calls or through late-bound IDispatch
 * calls. Each member carries a dispatch ID and marshaling attributes that turn .NET strings,
 * booleans, colours and object references into BSTRs, VARIANT_BOOLs, OLE_COLOR values, VARIANTs
 * and IDispatch pointers. The interface derives from IAdPageViewer2 and groups its members into
 * numbered dispatch-ID blocks, with hidden members in the 1200s to 1400s and 2200s to 2300s. Every
 * member is implemented by the COM object, so the GUID, member order, dispatch IDs and signatures
 * must all match the server's type library.
 */
namespace Interop.EPlotViewer {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// FDual plus FDispatchable marks the interface as reachable both through its vtable and
    /// through IDispatch::Invoke, and ComImport tells the runtime that the COM server implements it
    /// rather than any managed class. Casting a COM object to this interface makes the runtime call
    /// QueryInterface with the GUID below. If the object does not answer to that GUID, the cast
    /// throws InvalidCastException, so the GUID must stay identical to the one the server
    /// registers. Within this interface, members map to vtable slots in the order they are
    /// declared, so reordering or inserting members redirects early-bound calls to the wrong native
    /// function.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("28290EDD-05E0-4A1B-8F4B-AA007D1F4044")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdEPlotViewer : IAdPageViewer2 {
        
        /// <summary>
        /// -501 is the standard OLE stock dispatch ID for a background colour, so containers that
        /// set stock colour properties reach this member. The value is an OLE_COLOR carried as a
        /// 32-bit uint. For a plain RGB colour the lowest byte holds red, the next green and the
        /// next blue, so pure red is 0x000000FF (255) and pure blue is 0x00FF0000 (16711680). A
        /// high byte of 0x80 instead selects a system colour by index.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        [System.Runtime.InteropServices.DispIdAttribute(-501)]
        uint BackColor {
            // The ComAlias on the return value only records the stdole.OLE_COLOR name for
            // type-library tools. The marshaler still moves a plain 32-bit unsigned value, so
            // nothing here converts to or from System.Drawing.Color. Callers must pack the bytes
            // themselves, for example with ColorTranslator.ToOle, and unpack the value they read
            // back.
            [System.Runtime.InteropServices.DispIdAttribute(-501)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Each accessor repeats the property's dispatch ID. A late-bound caller reaches this
            // setter with a property-put on the same ID used for the getter, so the property-level
            // and accessor-level IDs must stay equal; if they drift apart, reads and writes land
            // on different members.
            [System.Runtime.InteropServices.DispIdAttribute(-501)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// In a COM interface, a .NET bool marshals as VARIANT_BOOL by default, so true crosses as
        /// -1 (0xFFFF) and false as 0. A nonzero value coming back from the server reads as true.
        /// The same rule applies to every bool property and parameter declared in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool EmbedSourceDocument {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute on the setter's value only states direction. A bool travels by
            // value here, so nothing is copied back from the server after the call.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Dispatch IDs 1, 2 and 3 form the lowest public block, but the vtable position of each
        /// member comes from its place in the declaration list, not from its ID. For example,
        /// SourcePath has ID 1 yet is declared after EmbedSourceDocument (ID 3), and moving it
        /// would change its early-bound slot while leaving its late-bound ID unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string SourcePath {
            // On get, the marshaler builds a .NET string from the returned BSTR and frees that
            // BSTR, so callers get an independent managed copy and have nothing to release.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // On set, a non-null string is converted to a freshly allocated BSTR for the duration
            // of the call, and a null .NET string crosses as a null BSTR rather than as an empty
            // one.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only: the interface declares no setter, so C# code cannot assign it. The returned
        /// IDispatch pointer is wrapped in a runtime callable wrapper that holds a native reference
        /// until the wrapper is collected or passed to Marshal.ReleaseComObject. The result is
        /// typed only as object, so callers must cast it to a concrete interface or use late
        /// binding to call anything on it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        object Viewer {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments. Because the interface does not use PreserveSig, a failing HRESULT
        /// from the server is turned into a COMException, or a more specific mapped exception,
        /// instead of being returned. The same rule applies to every method and accessor here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowPrintDialog();
        
        /// <summary>
        /// The URL argument is marshaled as a BSTR, so any .NET string, including one with embedded
        /// nulls, crosses with its full length intact.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NavigateToUrl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUrl);
        
        /// <summary>
        /// Shares its BStr command argument shape with ExecuteCommandEx (ID 108). The two are
        /// distinct members with distinct dispatch IDs and vtable slots, and one does not forward
        /// to the other on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteCommand([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand);
        
        /// <summary>
        /// The device context travels as a 32-bit int rather than through the _RemotableHandle used
        /// by Print, and the rectangle is given in integer left, top, right, bottom order. That
        /// differs from the double left, bottom, right, top order used by Print, PrintEx and
        /// SetView, so arguments copied between these calls must be reordered.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DrawToDC([System.Runtime.InteropServices.InAttribute()] int nDc, [System.Runtime.InteropServices.InAttribute()] int nLeft, [System.Runtime.InteropServices.InAttribute()] int nTop, [System.Runtime.InteropServices.InAttribute()] int nRight, [System.Runtime.InteropServices.InAttribute()] int nBottom);
        
        /// <summary>
        /// The IDs from 200 to 206 form a second block of underscore-named members.
        /// UnmanagedType.Struct on an object means the value crosses as a VARIANT, so the managed
        /// result is whatever the VARIANT held: an int, a long, a string or a COM wrapper. Callers
        /// must check its runtime type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        object _ActiveWindow {
            [System.Runtime.InteropServices.DispIdAttribute(200)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only VARIANT like _ActiveWindow. With no setter declared, assigning it from C# does
        /// not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        object _ClientWindow {
            [System.Runtime.InteropServices.DispIdAttribute(202)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR. The interface offers no way to write this value back through this
        /// member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        string _DocumentParams {
            [System.Runtime.InteropServices.DispIdAttribute(203)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR in the same 200 block. Its ID, 204, sits between _DocumentParams (203)
        /// and _LocalFilePath (205).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        string _HistoryParams {
            [System.Runtime.InteropServices.DispIdAttribute(204)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR with ID 205. The string is a managed copy, so changing it does not affect
        /// the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        string _LocalFilePath {
            [System.Runtime.InteropServices.DispIdAttribute(205)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Set-only: C# code can assign it but cannot read it back. UnmanagedType.IUnknown passes
        /// the argument as a raw IUnknown pointer. A COM object's own pointer is passed through,
        /// while a managed object is exposed through a COM-callable wrapper. Any object can be
        /// supplied, and the marshaler does not check which interfaces it supports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        object _SourceStream {
            [System.Runtime.InteropServices.DispIdAttribute(206)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Declared after _SourceStream even though its ID, 201, is lower. Late-bound calls find it
        /// by 201 and early-bound calls by its position, so both must be preserved when editing
        /// nearby members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        string _ViewerParams {
            // Read and write both use ID 201 and BSTR marshaling, so a string written and read
            // back goes through two separate conversions and yields a new managed string, not the
            // same instance.
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The 300 block holds four parameterless or single-string methods with IDs 300 to 303.
        /// _GoBack takes no arguments and returns nothing, so callers learn of failure only through
        /// the exception raised for a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _GoBack();
        
        /// <summary>
        /// ID 301, directly after _GoBack. The two take identical empty signatures, so swapping
        /// their declaration order would silently swap which native function each name calls
        /// early-bound.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _GoForward();
        
        /// <summary>
        /// ID 302. Takes nothing and returns nothing. Any failure reaches the caller as an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _SaveHistory();
        
        /// <summary>
        /// The topic string is marshaled as a BSTR. A null .NET string crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(303)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ShowHelp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrTopic);
        
        /// <summary>
        /// ID 106 is declared here, after the 300 block, rather than beside IDs 101 to 105. This is
        /// another place where declaration order and ID order differ and must both be kept as they
        /// are.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        object DocumentHandler {
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR with ID 107. It is declared next to DocumentHandler (106) and before
        /// ExecuteCommandEx (108).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        string DocumentType {
            [System.Runtime.InteropServices.DispIdAttribute(107)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Same BStr command as ExecuteCommand plus a 32-bit int. The int is a plain signed value
        /// passed by value, so a negative number such as -1 crosses unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteCommandEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand, [System.Runtime.InteropServices.InAttribute()] int lVal);
        
        /// <summary>
        /// Second OLE_COLOR property, with ID 401, opening the 400 block. Packing follows the same
        /// byte layout as BackColor. For example, mid grey with red, green and blue each 128 is
        /// 0x00808080, which is 8421504.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        [System.Runtime.InteropServices.DispIdAttribute(401)]
        uint GradientBackgroundColor {
            [System.Runtime.InteropServices.DispIdAttribute(401)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(401)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Bool with ID 402, adjacent to GradientBackgroundColor. Setting one property does not
        /// change the other on the managed side, because each is an independent call to the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(402)]
        bool GradientBackgroundEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(402)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(402)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write IDispatch. On set, a COM object keeps its own IDispatch pointer, while a
        /// managed object is wrapped by the marshaler in a COM-callable wrapper that exposes
        /// IDispatch. On get, a fresh runtime callable wrapper, or an existing one for the same
        /// native object, is returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(403)]
        object ContextMenu {
            [System.Runtime.InteropServices.DispIdAttribute(403)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(403)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write bool with ID 404. The last named member before the run of ReservedProperty
        /// members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(404)]
        bool CanvasEmpty {
            [System.Runtime.InteropServices.DispIdAttribute(404)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(404)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ReservedProperty05 through ReservedProperty20 take IDs 405 to 420, one per member in
        /// order. Each is a read-write VARIANT, and the two-digit suffix plus 400 gives its ID, so
        /// 05 maps to 405. Their declarations fix the early-bound slots of every member after them,
        /// so removing or merging any of them would shift the rest of the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(405)]
        object ReservedProperty05 {
            [System.Runtime.InteropServices.DispIdAttribute(405)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(405)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Suffix 06 plus 400 gives ID 406. The getter returns a VARIANT as object, and the setter
        /// accepts any object the marshaler can turn into a VARIANT, such as an int (VT_I4) or a
        /// string (VT_BSTR).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(406)]
        object ReservedProperty06 {
            [System.Runtime.InteropServices.DispIdAttribute(406)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(406)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 407. Same read-write VARIANT shape as the other ReservedProperty members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(407)]
        object ReservedProperty07 {
            [System.Runtime.InteropServices.DispIdAttribute(407)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(407)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 408. Same VARIANT marshaling on get and set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(408)]
        object ReservedProperty08 {
            [System.Runtime.InteropServices.DispIdAttribute(408)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(408)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 409, directly after 408.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(409)]
        object ReservedProperty09 {
            [System.Runtime.InteropServices.DispIdAttribute(409)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(409)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Suffix 10 maps to ID 410. The numbering stays contiguous, with no gaps from 405 through
        /// 420.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(410)]
        object ReservedProperty10 {
            [System.Runtime.InteropServices.DispIdAttribute(410)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(410)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 411. Same read-write VARIANT shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(411)]
        object ReservedProperty11 {
            [System.Runtime.InteropServices.DispIdAttribute(411)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(411)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 412.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(412)]
        object ReservedProperty12 {
            [System.Runtime.InteropServices.DispIdAttribute(412)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(412)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 413.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(413)]
        object ReservedProperty13 {
            [System.Runtime.InteropServices.DispIdAttribute(413)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(413)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 414.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(414)]
        object ReservedProperty14 {
            [System.Runtime.InteropServices.DispIdAttribute(414)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(414)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 415.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(415)]
        object ReservedProperty15 {
            [System.Runtime.InteropServices.DispIdAttribute(415)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(415)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 416.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(416)]
        object ReservedProperty16 {
            [System.Runtime.InteropServices.DispIdAttribute(416)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(416)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 417.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(417)]
        object ReservedProperty17 {
            [System.Runtime.InteropServices.DispIdAttribute(417)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(417)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 418.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(418)]
        object ReservedProperty18 {
            [System.Runtime.InteropServices.DispIdAttribute(418)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(418)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 419.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(419)]
        object ReservedProperty19 {
            [System.Runtime.InteropServices.DispIdAttribute(419)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(419)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 420, the last ReservedProperty. The next member, _ShowCIPDialog, continues the
        /// sequence at 421.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(420)]
        object ReservedProperty20 {
            [System.Runtime.InteropServices.DispIdAttribute(420)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(420)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID 421 sits between ReservedProperty20 (420) and ReservedMethod02 (422), so it is the
        /// only named method inside the reserved run. It takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(421)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ShowCIPDialog();
        
        /// <summary>
        /// ReservedMethod02 through ReservedMethod20 take IDs 422 to 440. The suffix plus 420 gives
        /// the ID, so 02 maps to 422 and 20 maps to 440. All of them are parameterless void methods
        /// whose declaration order fixes their early-bound slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(422)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod02();
        
        /// <summary>
        /// Suffix 03 plus 420 gives ID 423.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(423)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod03();
        
        /// <summary>
        /// ID 424.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(424)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod04();
        
        /// <summary>
        /// ID 425.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(425)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod05();
        
        /// <summary>
        /// ID 426.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(426)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod06();
        
        /// <summary>
        /// ID 427.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(427)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod07();
        
        /// <summary>
        /// ID 428.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(428)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod08();
        
        /// <summary>
        /// ID 429.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(429)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod09();
        
        /// <summary>
        /// Suffix 10 plus 420 gives ID 430, the midpoint of the reserved method run.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(430)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod10();
        
        /// <summary>
        /// ID 431.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(431)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod11();
        
        /// <summary>
        /// ID 432.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(432)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod12();
        
        /// <summary>
        /// ID 433.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(433)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod13();
        
        /// <summary>
        /// ID 434.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(434)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod14();
        
        /// <summary>
        /// ID 435.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(435)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod15();
        
        /// <summary>
        /// ID 436.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(436)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod16();
        
        /// <summary>
        /// ID 437.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(437)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod17();
        
        /// <summary>
        /// ID 438.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(438)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod18();
        
        /// <summary>
        /// ID 439.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(439)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod19();
        
        /// <summary>
        /// ID 440, which closes the 400 block. The next member jumps to 1001.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(440)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod20();
        
        /// <summary>
        /// The 1000s block holds the public document and view properties, with IDs 1001 to 1028 in
        /// declaration order. Document is read-only and returns an IDispatch wrapper, so callers
        /// cast it or use dynamic to reach its members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        object Document {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only bool. The interface declares no setter, so the value can only be observed from
        /// managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        bool DocumentLoaded {
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only, with ID 1003. It is a different member from the hidden set-only _DocumentName
        /// (ID 1202), so writing through _DocumentName and reading here are two separate calls to
        /// the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1003)]
        string DocumentName {
            [System.Runtime.InteropServices.DispIdAttribute(1003)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write bool with ID 1004. Like all bools here, it is VARIANT_BOOL on the wire.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1004)]
        bool HighlightLinks {
            [System.Runtime.InteropServices.DispIdAttribute(1004)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1004)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// OLE_COLOR with ID 1005. For example, pure green is 0x0000FF00, which is 65280, because
        /// green occupies the second-lowest byte.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        [System.Runtime.InteropServices.DispIdAttribute(1005)]
        uint HyperlinkColor {
            [System.Runtime.InteropServices.DispIdAttribute(1005)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1005)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write bool with ID 1006.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1006)]
        bool HyperlinkTooltipsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only IDispatch. Its ID, 1007, is separate from the string-based layer members
        /// (_LayersOn, _LayersOff, LayersExpression), which reach the server through their own IDs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1007)]
        object Layers {
            [System.Runtime.InteropServices.DispIdAttribute(1007)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch with ID 1008. It is a separate member from the bool LinksEnabled
        /// (1009) that follows it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1008)]
        object Links {
            [System.Runtime.InteropServices.DispIdAttribute(1008)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write bool with ID 1009.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1009)]
        bool LinksEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(1009)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1009)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write bool with ID 1010.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1010)]
        bool MarkupsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1010)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1010)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only IDispatch with ID 1011. It is a separate member from the bool
        /// NotifyMissingFonts (1013).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1011)]
        object MissingFonts {
            [System.Runtime.InteropServices.DispIdAttribute(1011)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch with ID 1012.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1012)]
        object NamedViews {
            [System.Runtime.InteropServices.DispIdAttribute(1012)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write bool with ID 1013.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1013)]
        bool NotifyMissingFonts {
            [System.Runtime.InteropServices.DispIdAttribute(1013)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1013)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// OLE_COLOR with ID 1014. It is one of three colour properties in this block, along with
        /// HyperlinkColor and ObjectSelectedColor, and all three share the same packing.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        [System.Runtime.InteropServices.DispIdAttribute(1014)]
        uint ObjectHighlightColor {
            [System.Runtime.InteropServices.DispIdAttribute(1014)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1014)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only IDispatch with ID 1015.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1015)]
        object ObjectNodes {
            [System.Runtime.InteropServices.DispIdAttribute(1015)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// OLE_COLOR with ID 1016. A system colour here would carry 0x80 in the high byte, for
        /// example 0x80000005 for system colour index 5.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        [System.Runtime.InteropServices.DispIdAttribute(1016)]
        uint ObjectSelectedColor {
            [System.Runtime.InteropServices.DispIdAttribute(1016)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1016)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Unlike Pages, this is a read-write VARIANT, so the setter accepts any value the
        /// marshaler can place in a VARIANT. An int becomes VT_I4, a double VT_R8, a string VT_BSTR
        /// and a COM object VT_DISPATCH or VT_UNKNOWN. The getter likewise returns whatever variant
        /// type the server supplies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1017)]
        object Page {
            [System.Runtime.InteropServices.DispIdAttribute(1017)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1017)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only IDispatch with ID 1018.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1018)]
        object Pages {
            [System.Runtime.InteropServices.DispIdAttribute(1018)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only bool with ID 1019. It is declared separately from the method WaitForPageLoaded
        /// (1114).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1019)]
        bool PageLoaded {
            [System.Runtime.InteropServices.DispIdAttribute(1019)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A .NET int maps to a 32-bit signed COM long, so the full range from -2147483648 to
        /// 2147483647 can be passed without truncation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1020)]
        int PanIncrement {
            [System.Runtime.InteropServices.DispIdAttribute(1020)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1020)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// OLE_COLOR with ID 1021. White is 0x00FFFFFF (16777215) and black is 0.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        [System.Runtime.InteropServices.DispIdAttribute(1021)]
        uint PaperColor {
            [System.Runtime.InteropServices.DispIdAttribute(1021)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1021)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write bool with ID 1022.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1022)]
        bool PaperVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1022)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1022)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write bool with ID 1023.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1023)]
        bool SingleClickHyperlink {
            [System.Runtime.InteropServices.DispIdAttribute(1023)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1023)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Public read-write bool with ID 1024. The hidden _TilesEnabled (1216) is a separate
        /// member with its own ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1024)]
        bool TilesVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write bool with ID 1025.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1025)]
        bool ToolbarVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1025)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1025)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write bool with ID 1026.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1026)]
        bool UserInterfaceEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(1026)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1026)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Public View is an IDispatch, while the hidden _View (ID 1217) is a BSTR. The two share a
        /// name stem but differ in type and ID, so a value read from one cannot be assigned to the
        /// other without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1027)]
        object View {
            [System.Runtime.InteropServices.DispIdAttribute(1027)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1027)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write 32-bit int with ID 1028, the last property of the 1000s block.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1028)]
        int ZoomIncrement {
            [System.Runtime.InteropServices.DispIdAttribute(1028)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1028)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The device context is passed as a reference to a _RemotableHandle under the wireHDC
        /// alias, unlike the int used by PrintEx and DrawToDC. The area is four doubles in left,
        /// bottom, right, top order, followed by a tagRECT passed by value and a VARIANT_BOOL flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Print([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.EPlotViewer.wireHDC")] ref _RemotableHandle hDc, [System.Runtime.InteropServices.InAttribute()] double rLeft, [System.Runtime.InteropServices.InAttribute()] double rBottom, [System.Runtime.InteropServices.InAttribute()] double rRight, [System.Runtime.InteropServices.InAttribute()] double rTop, [System.Runtime.InteropServices.InAttribute()] tagRECT rectClient, [System.Runtime.InteropServices.InAttribute()] bool bWhiteBackground);
        
        /// <summary>
        /// The same area order as Print, left then bottom then right then top, but the device
        /// context is a 32-bit int and no client rectangle is passed. It uses ID 1102 rather than
        /// Print's 1101.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrintEx([System.Runtime.InteropServices.InAttribute()] int nDc, [System.Runtime.InteropServices.InAttribute()] double rLeft, [System.Runtime.InteropServices.InAttribute()] double rBottom, [System.Runtime.InteropServices.InAttribute()] double rRight, [System.Runtime.InteropServices.InAttribute()] double rTop, [System.Runtime.InteropServices.InAttribute()] bool bWhiteBackground);
        
        /// <summary>
        /// Parameterless, with ID 1103.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RestoreColors();
        
        /// <summary>
        /// Both coordinates are 32-bit ints passed by value. The result crosses as an IDispatch and
        /// arrives as a runtime callable wrapper, or null if the server returns a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1104)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Select([System.Runtime.InteropServices.InAttribute()] int nX, [System.Runtime.InteropServices.InAttribute()] int nY);
        
        /// <summary>
        /// Parameterless, with ID 1105.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetBlackAndWhite();
        
        /// <summary>
        /// Parameterless, with ID 1106.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1106)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetClearScale();
        
        /// <summary>
        /// Takes the same left, bottom, right, top order of doubles as Print and PrintEx. Passing a
        /// top-left-origin rectangle unchanged would swap the bottom and top edges.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1107)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetView([System.Runtime.InteropServices.InAttribute()] double rLeft, [System.Runtime.InteropServices.InAttribute()] double rBottom, [System.Runtime.InteropServices.InAttribute()] double rRight, [System.Runtime.InteropServices.InAttribute()] double rTop);
        
        /// <summary>
        /// A BSTR command name plus a VARIANT_BOOL, where true crosses as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1108)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowCommand([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand, [System.Runtime.InteropServices.InAttribute()] bool bShow);
        
        /// <summary>
        /// Two VARIANT_BOOL flags passed by value, full-page first and white background second.
        /// Swapping the arguments compiles without error because both are bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1109)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SimplePrint([System.Runtime.InteropServices.InAttribute()] bool bFullPage, [System.Runtime.InteropServices.InAttribute()] bool bWhiteBackground);
        
        /// <summary>
        /// Both colours are OLE_COLOR values, old colour first. For example, passing 0x000000FF
        /// then 0x00FF0000 supplies pure red as the old colour and pure blue as the new one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1110)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SwapColors([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint cOldColor, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint cNewColor);
        
        /// <summary>
        /// Both points cross as VARIANTs. SrcPoint is marked In only, so the marshaler does not
        /// copy any change back into the caller's variable. DstPoint is In plus Out, so whatever
        /// the server leaves in it after the call replaces the caller's object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1111)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TransformPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object SrcPoint, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object DstPoint);
        
        /// <summary>
        /// The source and destination are each a single double passed by address. SrcPnt is marked
        /// In and DstPnt is out, so only DstPnt is meant to carry a value back. The two int
        /// arguments pick the source and destination kinds as the server defines them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1112)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TransformPointC([System.Runtime.InteropServices.InAttribute()] int SrcType, [System.Runtime.InteropServices.InAttribute()] ref double SrcPnt, [System.Runtime.InteropServices.InAttribute()] int DstType, out double DstPnt);
        
        [System.Runtime.InteropServices.DispIdAttribute(1113)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TransformPoint2([System.Runtime.InteropServices.InAttribute()] int SrcType, [System.Runtime.InteropServices.InAttribute()] double SrcX, [System.Runtime.InteropServices.InAttribute()] double SrcY, [System.Runtime.InteropServices.InAttribute()] double SrcZ, [System.Runtime.InteropServices.InAttribute()] int DstType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object DstX, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object DstY, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object DstZ);
        
        /// <summary>
        /// Parameterless, with ID 1114, the last of the 1100 block. The call returns only when the
        /// server's method returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1114)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WaitForPageLoaded();
        
        /// <summary>
        /// From here through ID 1217, members carry FHidden. That flag only hides them in
        /// type-library browsers; C# code can still call them normally. _ConfigDir is a read-only
        /// BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1201)]
        string _ConfigDir {
            [System.Runtime.InteropServices.DispIdAttribute(1201)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Set-only. C# code can write it but cannot read it back through this member. It does not
        /// share an ID with the read-only DocumentName (1003).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1202)]
        string _DocumentName {
            [System.Runtime.InteropServices.DispIdAttribute(1202)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Set-only VARIANT_BOOL. Without a getter, the current value cannot be read from managed
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1203)]
        bool _EnableOpen {
            [System.Runtime.InteropServices.DispIdAttribute(1203)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Set-only bool with ID 1204, paired in shape with _EnableOpen.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1204)]
        bool _EnablePrint {
            [System.Runtime.InteropServices.DispIdAttribute(1204)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only VARIANT. The runtime type of the returned object depends on which variant type
        /// the server fills in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1205)]
        object _FrameWindow {
            [System.Runtime.InteropServices.DispIdAttribute(1205)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only bool with ID 1206.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1206)]
        bool _IsPrinting {
            [System.Runtime.InteropServices.DispIdAttribute(1206)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only bool with ID 1207.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1207)]
        bool _IsGreeking {
            [System.Runtime.InteropServices.DispIdAttribute(1207)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write BSTR with ID 1208. It is a separate member from the set-only
        /// _LiteralLayersOff (2203), so each goes to the server through its own ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1208)]
        string _LayersOff {
            [System.Runtime.InteropServices.DispIdAttribute(1208)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1208)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR with ID 1209. It mirrors _LayersOff in shape and sits beside the
        /// set-only _LiteralLayersOn (2202).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1209)]
        string _LayersOn {
            [System.Runtime.InteropServices.DispIdAttribute(1209)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1209)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only VARIANT with ID 1210.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1210)]
        object _LocalizedResourceHandle {
            [System.Runtime.InteropServices.DispIdAttribute(1210)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-write BSTR with ID 1211. The hidden method _DisplayPage also takes a
        /// page-descriptor string, but through its own ID, 1303.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1211)]
        string _PageDescriptor {
            [System.Runtime.InteropServices.DispIdAttribute(1211)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1211)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// IndexerName makes the C# indexer compile under the name _Params, so type-library tools
        /// and late-bound callers see a property called _Params with one int argument. C# code
        /// writes viewer[n] to read it and viewer[n] = s to write it. Both accessors pass
        /// paramsType first and use ID 1212.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("_Params")]
        [System.Runtime.InteropServices.DispIdAttribute(1212)]
        string this[[System.Runtime.InteropServices.InAttribute()] int paramsType] {
            [System.Runtime.InteropServices.DispIdAttribute(1212)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1212)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Hidden read-write BSTR with ID 1213. It is not the same member as the public SourcePath
        /// (ID 1), so each read or write goes through its own ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1213)]
        string _SourcePath {
            [System.Runtime.InteropServices.DispIdAttribute(1213)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1213)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write IDispatch. Assigning a managed object hands the server a COM-callable
        /// wrapper, and reading returns a runtime callable wrapper, which may wrap that same
        /// managed object again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1214)]
        object _StateManager {
            [System.Runtime.InteropServices.DispIdAttribute(1214)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1214)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write bool with ID 1215.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1215)]
        bool _StreamWhenLoading {
            [System.Runtime.InteropServices.DispIdAttribute(1215)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1215)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-write bool with ID 1216. It is a separate member from the public TilesVisible
        /// (1024).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1216)]
        bool _TilesEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(1216)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1216)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Hidden BSTR, distinct from the IDispatch View (1027). It closes the 1200 block at ID
        /// 1217.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1217)]
        string _View {
            [System.Runtime.InteropServices.DispIdAttribute(1217)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1217)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The 1300 block, with IDs 1301 to 1314, holds hidden methods. This one is parameterless.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1301)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _AbortPageLoad();
        
        /// <summary>
        /// Takes one VARIANT_BOOL passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1302)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _AbortDocumentLoad([System.Runtime.InteropServices.InAttribute()] bool bApplicationShutdown);
        
        /// <summary>
        /// Takes a page descriptor as a BSTR. A null string crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1303)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _DisplayPage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstr_page_descriptor);
        
        /// <summary>
        /// Takes a link as IDispatch, an int index and a bool by reference. Because the bool
        /// parameter is declared In only and is not blittable, the marshaler is not asked to copy a
        /// changed value back, so the caller's variable should not be relied on to report the
        /// server's answer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1304)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _DoExecuteURL([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIAdPageLink, [System.Runtime.InteropServices.InAttribute()] int index, [System.Runtime.InteropServices.InAttribute()] ref bool bHandled);
        
        /// <summary>
        /// Takes one IDispatch object-node argument. A managed object passed here is exposed
        /// through a COM-callable wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1305)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _DoSelectObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIAdPageObjectNode);
        
        /// <summary>
        /// Same single IDispatch argument as _DoSelectObject, but a different ID, 1306.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1306)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _DoLeaveObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIAdPageObjectNode);
        
        /// <summary>
        /// Integer X and Y, then an IDispatch link and an In-only ref bool, the same parameter
        /// shape as _DoOverURL. The bool follows the same In-only rule as in _DoExecuteURL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1307)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _DoLeaveURL([System.Runtime.InteropServices.InAttribute()] int X, [System.Runtime.InteropServices.InAttribute()] int Y, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIAdPageLink, [System.Runtime.InteropServices.InAttribute()] ref bool bHandled);
        
        /// <summary>
        /// Single IDispatch argument, the same shape as _DoSelectObject and _DoLeaveObject.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1308)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _DoOverObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIAdPageObjectNode);
        
        /// <summary>
        /// Same parameter list as _DoLeaveURL with ID 1309. Keeping the two declarations in their
        /// current order preserves each one's early-bound slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1309)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _DoOverURL([System.Runtime.InteropServices.InAttribute()] int X, [System.Runtime.InteropServices.InAttribute()] int Y, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIAdPageLink, [System.Runtime.InteropServices.InAttribute()] ref bool bHandled);
        
        /// <summary>
        /// An IDispatch page plus a VARIANT_BOOL printing flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1310)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _LoadPage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispAdPage, [System.Runtime.InteropServices.InAttribute()] bool bPrinting);
        
        /// <summary>
        /// X and Y are In plus Out by reference, so the server reads the caller's values and writes
        /// results into the same variables. Callers that need the original coordinates afterwards
        /// must copy them first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1311)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _PaperToScreen([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double Y);
        
        /// <summary>
        /// Extends Print's argument list with two more VARIANT_BOOL flags and an unsigned 8-bit
        /// value. outSideEdges accepts 0 to 255, and values outside that range must be cast to byte
        /// before they can be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1312)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _Print([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.EPlotViewer.wireHDC")] ref _RemotableHandle dc, [System.Runtime.InteropServices.InAttribute()] double Left, [System.Runtime.InteropServices.InAttribute()] double Bottom, [System.Runtime.InteropServices.InAttribute()] double Right, [System.Runtime.InteropServices.InAttribute()] double Top, [System.Runtime.InteropServices.InAttribute()] tagRECT clientRect, [System.Runtime.InteropServices.InAttribute()] bool bkWhite, [System.Runtime.InteropServices.InAttribute()] bool backPageOn, [System.Runtime.InteropServices.InAttribute()] bool maintainAspectRatio, [System.Runtime.InteropServices.InAttribute()] byte outSideEdges);
        
        /// <summary>
        /// The counterpart of _PaperToScreen with the same in-place In/Out doubles. Passing the
        /// output of one into the other reuses the same variables.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1313)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ScreenToPaper([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double X, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double Y);
        
        /// <summary>
        /// The thread handle is passed as a VARIANT, so callers must box it in a type the marshaler
        /// can convert to a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1314)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _SetReaderThreadHandle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object hThread);
        
        /// <summary>
        /// The 1400 block starts here. _Canvas is a read-only VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1401)]
        object _Canvas {
            [System.Runtime.InteropServices.DispIdAttribute(1401)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Set-only, and flagged both FRestricted and FHidden. FRestricted keeps it from
        /// macro-level late-bound callers but does not stop C# calls through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1402)]
        string _FileName {
            [System.Runtime.InteropServices.DispIdAttribute(1402)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Set-only VARIANT with ID 1403.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1403)]
        object _SelectedSheets {
            [System.Runtime.InteropServices.DispIdAttribute(1403)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Takes a BSTR name and two VARIANTs. It has the same signature as
        /// _DEPRECATED_CndUpdateUiItem (2301) but a different ID, so the two names reach different
        /// entries on the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1404)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _CndUpdateUiItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object State, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Data);
        
        /// <summary>
        /// Returns a VARIANT as its result rather than through an out parameter. The object's
        /// runtime type depends on the variant type the server returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1405)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object _GetToolStack();
        
        /// <summary>
        /// Parameterless, with ID 1406.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1406)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _InvalidateControl();
        
        /// <summary>
        /// Parameterless, with ID 1407. It is declared immediately before _PutPreferences and
        /// _RestoreDefaultPreferences, which share its empty signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1407)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _GetPreferences();
        
        /// <summary>
        /// Parameterless, with ID 1408.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1408)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _PutPreferences();
        
        /// <summary>
        /// Parameterless, with ID 1409.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1409)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _RestoreDefaultPreferences();
        
        /// <summary>
        /// The at-sign lets the C# keyword checked serve as the parameter name. It has no effect on
        /// marshaling, and the flag crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1410)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _SetUICommandToggle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] bool @checked);
        
        /// <summary>
        /// Takes two ints, a BSTR and another int, in that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1411)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ShowErrorDialog([System.Runtime.InteropServices.InAttribute()] int error_group, [System.Runtime.InteropServices.InAttribute()] int error_number, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string function, [System.Runtime.InteropServices.InAttribute()] int line);
        
        /// <summary>
        /// Identical parameter list to _ShowErrorDialog but ID 1412. Because the two declarations
        /// have the same shape, swapping them compiles cleanly but changes which native function
        /// each name calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1412)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ShowWarningDialog([System.Runtime.InteropServices.InAttribute()] int error_group, [System.Runtime.InteropServices.InAttribute()] int error_number, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string function, [System.Runtime.InteropServices.InAttribute()] int line);
        
        /// <summary>
        /// The name uses LPWStr instead of BStr. It crosses as a pointer to a null-terminated
        /// UTF-16 string that is valid only for the call, with no length prefix, so an embedded
        /// null ends the string early on the server side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1413)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _UIMapCommands([System.Runtime.InteropServices.InAttribute()] int itemID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string Name, [System.Runtime.InteropServices.InAttribute()] int bitmap, [System.Runtime.InteropServices.InAttribute()] bool Show);
        
        /// <summary>
        /// A property setter declared as an ordinary method with its own ID, 1414, so C# callers
        /// call put__MarkupStatusHighlightVisible(true) instead of assigning a property. It is
        /// flagged FRestricted and FHidden.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1414)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void put__MarkupStatusHighlightVisible([System.Runtime.InteropServices.InAttribute()] bool Visible);
        
        /// <summary>
        /// The matching getter, also an ordinary method but with a separate ID, 1415, that returns
        /// its value through an out bool. Callers read it with
        /// get__MarkupStatusHighlightVisible(out var v).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1415)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get__MarkupStatusHighlightVisible(out bool Visible);
        
        /// <summary>
        /// Public read-write BSTR with ID 2001, the only member in the 2000 block.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2001)]
        string LayersExpression {
            [System.Runtime.InteropServices.DispIdAttribute(2001)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2001)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Hidden read-only VARIANT with ID 2201.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2201)]
        object _CommandMap {
            [System.Runtime.InteropServices.DispIdAttribute(2201)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Set-only BSTR. C# code can write it but cannot read back what it wrote.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2202)]
        string _LiteralLayersOn {
            [System.Runtime.InteropServices.DispIdAttribute(2202)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Set-only BSTR with ID 2203, paired in shape with _LiteralLayersOn.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2203)]
        string _LiteralLayersOff {
            [System.Runtime.InteropServices.DispIdAttribute(2203)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The menu handle arrives as a VARIANT, so the caller must box it in a type the marshaler
        /// can place in a VARIANT, such as an int or long.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2300)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _SetupMenu([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vHMenu);
        
        /// <summary>
        /// Same signature as _CndUpdateUiItem but ID 2301. Each name reaches only its own ID, and
        /// one does not call the other on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2301)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _DEPRECATED_CndUpdateUiItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object State, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Data);
        
        /// <summary>
        /// Extends the _CndUpdateUiItem argument list with a fourth VARIANT, hwndFocus, and uses ID
        /// 2302.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2302)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _CndShowUiItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object State, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Data, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object hwndFocus);
        
        /// <summary>
        /// Parameterless, with ID 2303, the last member. A member appended after it would take the
        /// next vtable slot, while inserting one earlier would shift this member's slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2303)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ClearLayerExpressions();
    }
}
