/*
 * Lets .NET code drive a native COM viewer control through a typed interface. Through it, code can
 * read and set display options such as colours, visibility flags and increments, reach the
 * document, section, bookmark, command and markup objects, and call printing, navigation, command
 * and drawing operations. No managed code runs behind these members: each accessor and method is
 * marked InternalCall, and the runtime forwards it through a COM wrapper to the native object. A
 * caller first obtains that wrapper and casts it to the interface, which makes the runtime ask the
 * object for the interface GUID. Strings travel as BSTRs and objects as IDispatch, IUnknown or
 * VARIANT, while a failing HRESULT is raised as an exception.
 */
namespace Interop.EModelViewer {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID is the identity the runtime requests from the native object when a COM wrapper is
    /// cast to this type, so a mismatch makes the cast throw InvalidCastException. The interface is
    /// ComImport and has no InterfaceTypeAttribute, so it is treated as dual, and early-bound calls
    /// go through vtable slots assigned in declaration order, one slot for each property getter and
    /// each setter. Inserting, removing or reordering any member or accessor shifts every later
    /// slot and sends calls to the wrong native function.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("81833E05-B5BD-433A-BAEE-58F46B1261EE")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdECompositeViewer : IAdViewer {
        
        /// <summary>
        /// -501 is the OLE stock dispatch id for a back colour, so containers and late-bound
        /// callers that address stock properties by id find this one. ComAliasName only records the
        /// stdole OLE_COLOR type in metadata; the value itself crosses as a plain 32-bit unsigned
        /// integer with no conversion. In an explicit RGB OLE_COLOR, red sits in the low byte,
        /// green in the next and blue in the third, so pure blue is 0x00FF0000, that is 16711680; a
        /// high byte of 0x80 selects a system colour by index instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-501)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint BackColor {
            // There is no PreserveSig, so the runtime checks the native HRESULT and returns the
            // colour from the retval slot. A failure therefore throws instead of yielding 0, which
            // would otherwise read as black.
            [System.Runtime.InteropServices.DispIdAttribute(-501)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Getter and setter carry the same id because IDispatch tells them apart by invoke
            // kind, property get or property put, not by number. On the vtable side the setter has
            // its own slot following the getter's, so the two accessors must stay in this order.
            [System.Runtime.InteropServices.DispIdAttribute(-501)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            set;
        }
        
        /// <summary>
        /// bool members of a COM interface are marshalled as VARIANT_BOOL by default: true goes out
        /// as -1 and false as 0, and on return any nonzero value becomes true. DISPID 3 is one of
        /// the three low ids, 1 to 3, shared with SourcePath and Viewer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool EmbedSourceDocument {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // InAttribute on a by-value bool is informational only, since the value already flows
            // one way into the call; reading the property back is how a caller sees what the
            // native side now reports.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// On set, the marshaller allocates a BSTR copy of the managed string for the duration of
        /// the call and frees it afterwards, and a null string is passed as a null BSTR. On get,
        /// the native BSTR is copied into a new managed string and then freed by the marshaller, so
        /// the caller is left holding no unmanaged memory.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string SourcePath {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only here. The returned IDispatch pointer is wrapped in a runtime callable wrapper
        /// typed as object, or comes back as null for a null pointer. Its members are reachable
        /// only late-bound, for example through dynamic or Type.InvokeMember, unless the wrapper is
        /// cast to another imported interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        object Viewer {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing. The COM call is synchronous from the caller's
        /// side: control comes back only when the native method returns its HRESULT, and a failing
        /// one is thrown as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowPrintDialog();
        
        /// <summary>
        /// The URL is handed over as a temporary BSTR copy that is freed after the call. No managed
        /// check is made on it, so any string, including an empty one, reaches the native method
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NavigateToUrl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUrl);
        
        /// <summary>
        /// Takes only a command string, passed as a temporary BSTR. ExecuteCommandEx, at DISPID
        /// 108, takes the same BSTR plus a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteCommand([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand);
        
        /// <summary>
        /// All five parameters are 32-bit ints passed by value, so the compiler cannot catch
        /// arguments given in the wrong order. After the value for nDc come left, top, right and
        /// bottom, so the area from (10, 20) to (210, 120) is passed as 10, 20, 210, 120. The
        /// InAttribute marks change nothing for by-value ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DrawToDC([System.Runtime.InteropServices.InAttribute()] int nDc, [System.Runtime.InteropServices.InAttribute()] int nLeft, [System.Runtime.InteropServices.InAttribute()] int nTop, [System.Runtime.InteropServices.InAttribute()] int nRight, [System.Runtime.InteropServices.InAttribute()] int nBottom);
        
        /// <summary>
        /// The getter returns a VARIANT, which the marshaller turns into a managed value according
        /// to its variant type. For example, VT_I4 becomes a boxed int, VT_BSTR a string,
        /// VT_DISPATCH a COM wrapper and VT_EMPTY null, so callers must test the runtime type
        /// before using the result. DISPIDs 200 to 206 group the underscore-prefixed properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        object _ActiveWindow {
            [System.Runtime.InteropServices.DispIdAttribute(200)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only like _ActiveWindow, with the same VARIANT-to-object conversion. Its DISPID,
        /// 202, sits between the ids of _ActiveWindow and _DocumentParams.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        object _ClientWindow {
            [System.Runtime.InteropServices.DispIdAttribute(202)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only string. The native BSTR is copied into a managed string and freed, and a null
        /// BSTR comes back as null rather than as an empty string, so callers must handle both.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        string _DocumentParams {
            [System.Runtime.InteropServices.DispIdAttribute(203)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Follows the same read-only BSTR rules as _DocumentParams, under DISPID 204.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        string _HistoryParams {
            [System.Runtime.InteropServices.DispIdAttribute(204)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns the path as a managed copy of a BSTR under DISPID 205. Nothing on the managed
        /// side checks that the path exists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        string _LocalFilePath {
            [System.Runtime.InteropServices.DispIdAttribute(205)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Write-only: only a setter is declared, so managed code can hand the viewer a stream but
        /// cannot read one back through this interface. The value is marshalled as an IUnknown
        /// pointer. A COM wrapper passes its underlying object, a managed object gets a COM
        /// callable wrapper created for it, and null passes a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        object _SourceStream {
            [System.Runtime.InteropServices.DispIdAttribute(206)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        
        /// <summary>
        /// Declared after _SourceStream yet numbered 201. DISPIDs matter only for late binding,
        /// while the vtable slot follows declaration position, so these members must not be sorted
        /// by id. Both accessors exchange BSTR copies that the marshaller allocates and frees.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        string _ViewerParams {
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// _GoBack takes nothing and, like every void member here, has no retval. The only outcome
        /// the caller observes is whether an exception was thrown. DISPIDs 300 to 303 hold this
        /// group of four methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _GoBack();
        
        /// <summary>
        /// Pairs with _GoBack at DISPID 301 and has the same shape: no parameters and no result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _GoForward();
        
        /// <summary>
        /// Parameterless and without a result under DISPID 302; a failing HRESULT from the native
        /// side is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _SaveHistory();
        
        /// <summary>
        /// The topic string is passed as a temporary BSTR, and a null topic becomes a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(303)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ShowHelp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrTopic);
        
        /// <summary>
        /// Read-only IDispatch under DISPID 106, wrapped as object; a null native pointer yields
        /// null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        object DocumentHandler {
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR under DISPID 107, copied into a managed string; a null BSTR reads as
        /// null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        string DocumentType {
            [System.Runtime.InteropServices.DispIdAttribute(107)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Extends ExecuteCommand with a second argument, a 32-bit int. Both are passed by value in
        /// declaration order, command string first, and the int crosses unchanged, so a negative
        /// value arrives negative.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteCommandEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand, [System.Runtime.InteropServices.InAttribute()] int lVal);
        
        /// <summary>
        /// Uses the same OLE_COLOR encoding as BackColor under DISPID 401; for example, 0x0000FF00,
        /// or 65280, is pure green.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(401)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint GradientBackgroundColor {
            [System.Runtime.InteropServices.DispIdAttribute(401)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(401)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            set;
        }
        
        /// <summary>
        /// Bool flag under DISPID 402, marshalled as VARIANT_BOOL. Each property is a separate
        /// native call, so switching this flag on does not by itself pass any colour from
        /// GradientBackgroundColor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(402)]
        bool GradientBackgroundEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(402)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(402)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Both accessors exchange IDispatch pointers. The getter wraps the native pointer as
        /// object. The setter needs an object that can supply IDispatch, such as a COM wrapper or a
        /// COM-visible managed object, and passing null sends a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(403)]
        object ContextMenu {
            [System.Runtime.InteropServices.DispIdAttribute(403)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(403)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Settable bool under DISPID 404, marshalled like the other flags. DISPIDs 401 to 404 hold
        /// the named members; 405 onwards hold the reserved ones.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(404)]
        bool CanvasEmpty {
            [System.Runtime.InteropServices.DispIdAttribute(404)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(404)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ReservedPropertyNN carries DISPID 400 plus NN, so ReservedProperty05 is 405 and
        /// ReservedProperty20 is 420; all sixteen, 05 to 20, are VARIANT get/set pairs. Each
        /// accessor occupies a vtable slot whether or not it is called, so these declarations keep
        /// later members such as Bookmarks at the right native offsets.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(405)]
        object ReservedProperty05 {
            // On get, the VARIANT becomes a managed value according to its variant type; VT_EMPTY
            // reads as null.
            [System.Runtime.InteropServices.DispIdAttribute(405)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // On set, the managed value is packed into a VARIANT according to its runtime type: an
            // int becomes VT_I4, a string VT_BSTR, a bool VT_BOOL and null VT_EMPTY.
            [System.Runtime.InteropServices.DispIdAttribute(405)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 406, that is 400 plus 6, with the same VARIANT getter and setter as
        /// ReservedProperty05.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(406)]
        object ReservedProperty06 {
            [System.Runtime.InteropServices.DispIdAttribute(406)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(406)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 407. The getter and setter still take two separate vtable slots, so removing
        /// either would shift everything after it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(407)]
        object ReservedProperty07 {
            [System.Runtime.InteropServices.DispIdAttribute(407)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(407)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 408, following the 400 plus NN rule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(408)]
        object ReservedProperty08 {
            [System.Runtime.InteropServices.DispIdAttribute(408)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(408)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 409; values cross as VARIANTs in both directions, like the other reserved
        /// properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(409)]
        object ReservedProperty09 {
            [System.Runtime.InteropServices.DispIdAttribute(409)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(409)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 410, the midpoint of the reserved range 405 to 420.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(410)]
        object ReservedProperty10 {
            [System.Runtime.InteropServices.DispIdAttribute(410)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(410)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 411, a VARIANT get/set pair like its neighbours.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(411)]
        object ReservedProperty11 {
            [System.Runtime.InteropServices.DispIdAttribute(411)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(411)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 412, that is 400 plus 12.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(412)]
        object ReservedProperty12 {
            [System.Runtime.InteropServices.DispIdAttribute(412)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(412)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 413; the getter's slot precedes the setter's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(413)]
        object ReservedProperty13 {
            [System.Runtime.InteropServices.DispIdAttribute(413)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(413)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 414, following the same numbering rule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(414)]
        object ReservedProperty14 {
            [System.Runtime.InteropServices.DispIdAttribute(414)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(414)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 415, a VARIANT get/set pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(415)]
        object ReservedProperty15 {
            [System.Runtime.InteropServices.DispIdAttribute(415)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(415)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 416; a null value passed to the setter is sent as VT_EMPTY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(416)]
        object ReservedProperty16 {
            [System.Runtime.InteropServices.DispIdAttribute(416)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(416)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 417, a VARIANT get/set pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(417)]
        object ReservedProperty17 {
            [System.Runtime.InteropServices.DispIdAttribute(417)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(417)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 418, that is 400 plus 18.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(418)]
        object ReservedProperty18 {
            [System.Runtime.InteropServices.DispIdAttribute(418)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(418)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 419; the returned VARIANT is converted to object like the others.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(419)]
        object ReservedProperty19 {
            [System.Runtime.InteropServices.DispIdAttribute(419)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(419)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 420 is the last reserved property; the next id, 421, belongs to _ShowCIPDialog.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(420)]
        object ReservedProperty20 {
            [System.Runtime.InteropServices.DispIdAttribute(420)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(420)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DISPID 421 starts a contiguous run, 421 to 440, of parameterless void methods.
        /// _ShowCIPDialog takes the first id, and ReservedMethodNN uses 420 plus NN, so
        /// ReservedMethod02 is 422 and ReservedMethod20 is 440.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(421)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ShowCIPDialog();
        
        /// <summary>
        /// Parameterless and without a result, like each reserved method that follows. A call still
        /// reaches its native slot, and a failing HRESULT is thrown.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(422)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod02();
        
        [System.Runtime.InteropServices.DispIdAttribute(423)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod03();
        
        /// <summary>
        /// DISPID 424, that is 420 plus 4.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(424)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod04();
        
        [System.Runtime.InteropServices.DispIdAttribute(425)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod05();
        
        /// <summary>
        /// DISPID 426; the slot is held in declaration order like every other member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(426)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod06();
        
        [System.Runtime.InteropServices.DispIdAttribute(427)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod07();
        
        /// <summary>
        /// DISPID 428, that is 420 plus 8.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(428)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod08();
        
        [System.Runtime.InteropServices.DispIdAttribute(429)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod09();
        
        [System.Runtime.InteropServices.DispIdAttribute(430)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod10();
        
        /// <summary>
        /// DISPID 431, following the 420 plus NN rule.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(431)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod11();
        
        [System.Runtime.InteropServices.DispIdAttribute(432)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod12();
        
        [System.Runtime.InteropServices.DispIdAttribute(433)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod13();
        
        /// <summary>
        /// DISPID 434, a parameterless void method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(434)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod14();
        
        [System.Runtime.InteropServices.DispIdAttribute(435)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod15();
        
        [System.Runtime.InteropServices.DispIdAttribute(436)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod16();
        
        /// <summary>
        /// DISPID 437, that is 420 plus 17.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(437)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod17();
        
        [System.Runtime.InteropServices.DispIdAttribute(438)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod18();
        
        [System.Runtime.InteropServices.DispIdAttribute(439)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod19();
        
        /// <summary>
        /// DISPID 440 closes the reserved method run; the next block of ids starts at 1001.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(440)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod20();
        
        /// <summary>
        /// DISPIDs 1001 to 1032 begin here. Bookmarks is read-only and returns an IDispatch wrapped
        /// as object, usable late-bound or after a cast to another imported interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        object Bookmarks {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch under DISPID 1002; a null native pointer yields null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        object Commands {
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR under DISPID 1003, returned as a managed copy; a null BSTR reads as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1003)]
        string DocumentName {
            [System.Runtime.InteropServices.DispIdAttribute(1003)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DISPIDs 1004 to 1008 hold the five hyperlink members: this enable flag, a highlight
        /// colour, and flags for highlighting, single-click and tooltips. Each flag crosses as
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1004)]
        bool HyperlinksEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(1004)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1004)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// OLE_COLOR under DISPID 1005. A system colour is written with 0x80 in the high byte and
        /// the index in the low byte, so index 5 is 0x80000005, or 2147483653.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1005)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint HyperlinksHighlightColor {
            [System.Runtime.InteropServices.DispIdAttribute(1005)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1005)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1006; it is set independently of HyperlinksHighlightColor through its
        /// own native slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1006)]
        bool HyperlinksHighlightingEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1006)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1007, with the same VARIANT_BOOL conversion: true is sent as -1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1007)]
        bool HyperlinksSingleClickEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(1007)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1007)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1008, the last of the hyperlink group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1008)]
        bool HyperlinksTooltipsEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(1008)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1008)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only bool under DISPID 1009: no setter is declared, so it can only be queried.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1009)]
        bool IsClassicDWF {
            [System.Runtime.InteropServices.DispIdAttribute(1009)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IndexerName makes this indexer appear in metadata as a parameterized property named
        /// Markups, so C# writes viewer[arg] while languages with named indexed properties write
        /// Markups(arg). vReserved is passed as a VARIANT: null becomes VT_EMPTY, and Type.Missing
        /// becomes VT_ERROR with DISP_E_PARAMNOTFOUND, the usual COM way to mark an omitted
        /// argument. The result is an IDispatch wrapped as object.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Markups")]
        [System.Runtime.InteropServices.DispIdAttribute(1010)]
        object this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vReserved] {
            [System.Runtime.InteropServices.DispIdAttribute(1010)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Bool under DISPID 1011, marshalled as VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1011)]
        bool MarkupsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1011)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1011)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1012; reading it back returns whatever the native object reports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1012)]
        bool NavigationBarVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1012)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1012)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1013; any nonzero VARIANT_BOOL from native reads as true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1013)]
        bool NotifyMissingFonts {
            [System.Runtime.InteropServices.DispIdAttribute(1013)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1013)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// OLE_COLOR under DISPID 1014, paired with ObjectHighlightingEnabled at 1015; the two
        /// travel through separate calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1014)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint ObjectHighlightColor {
            [System.Runtime.InteropServices.DispIdAttribute(1014)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1014)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1015, marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1015)]
        bool ObjectHighlightingEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(1015)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1015)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// OLE_COLOR under DISPID 1016, paired with ObjectSelectionEnabled at 1017. A value such as
        /// 0x000000FF, or 255, is pure red.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1016)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint ObjectSelectionColor {
            [System.Runtime.InteropServices.DispIdAttribute(1016)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1016)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1017, set and read through its own native slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1017)]
        bool ObjectSelectionEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(1017)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1017)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// VARIANT get/set under DISPID 1018. A managed object[] assigned here is packed as a
        /// SAFEARRAY of VARIANTs, a SAFEARRAY read back becomes a managed array, and null is sent
        /// as VT_EMPTY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1018)]
        object ObjectsSelected {
            [System.Runtime.InteropServices.DispIdAttribute(1018)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1018)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// 32-bit signed int under DISPID 1019, passed unchanged in both directions with no managed
        /// range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1019)]
        int PanIncrement {
            [System.Runtime.InteropServices.DispIdAttribute(1019)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1019)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// OLE_COLOR under DISPID 1020; white is 0x00FFFFFF, that is 16777215.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1020)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint PaperColor {
            [System.Runtime.InteropServices.DispIdAttribute(1020)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1020)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1021, set through its own call apart from PaperColor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1021)]
        bool PaperColorAsPublished {
            [System.Runtime.InteropServices.DispIdAttribute(1021)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1021)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1022, marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1022)]
        bool PaperTilesVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1022)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1022)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1023; setting it false sends 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1023)]
        bool PaperVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1023)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1023)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// VARIANT get/set under DISPID 1024, so the caller must check the runtime type of what the
        /// getter returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1024)]
        object Section {
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1024)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Read-only IDispatch under DISPID 1025, wrapped as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1025)]
        object Sections {
            [System.Runtime.InteropServices.DispIdAttribute(1025)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch under DISPID 1026; a null native pointer yields null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1026)]
        object SectionTypes {
            [System.Runtime.InteropServices.DispIdAttribute(1026)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Bool under DISPID 1027, marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1027)]
        bool ToolbarVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1027)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1027)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Bool under DISPID 1028; setting it sends -1 for true and 0 for false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1028)]
        bool UserInterfaceEnabled {
            [System.Runtime.InteropServices.DispIdAttribute(1028)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1028)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// 32-bit signed int under DISPID 1029, passed unchanged with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1029)]
        int ZoomIncrement {
            [System.Runtime.InteropServices.DispIdAttribute(1029)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1029)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Int under DISPID 1030. The meaning of its values is not defined here, so the number
        /// crosses as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1030)]
        int ColorMode {
            [System.Runtime.InteropServices.DispIdAttribute(1030)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1030)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Parameterless and without a result under DISPID 1031. The call returns only when the
        /// native method returns, and a failing HRESULT is thrown as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1031)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WaitForDocumentLoaded();
        
        /// <summary>
        /// The last member, under DISPID 1032, also takes the last vtable slot, so any member
        /// placed after it would leave every earlier slot unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1032)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WaitForSectionLoaded();
    }
}
