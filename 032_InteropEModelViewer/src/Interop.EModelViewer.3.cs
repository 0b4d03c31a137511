#pragma warning disable 1591

namespace Interop.EModelViewer
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Interface identifier (IID) of the COM interface. Casting a COM object to IAdDwfViewer3 makes
    /// the runtime call QueryInterface with this GUID. If the object does not answer it, the cast
    /// throws InvalidCastException, so this value must match the one the COM side implements.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1A92B695-C75F-4842-8388-01A0A1201608")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAdDwfViewer3 : IAdDwfViewer2
    {
        /// <summary>
        /// Back colour in OLE_COLOR form; -501 is the standard DISPID_BACKCOLOR stock-property id.
        /// An OLE_COLOR holds red in the low byte, then green, then blue, and a high byte of 0x80
        /// marks a system-colour index instead. For example, red 255, green 128, blue 0 gives
        /// 0x000080FF, which is 33023.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        [System.Runtime.InteropServices.DispIdAttribute(-501)]
        uint BackColor
        {
            // Returns the raw OLE_COLOR with no conversion. System.Drawing.ColorTranslator.FromOle
            // turns it into a Color, for example 33023 into R=255, G=128, B=0.
            [System.Runtime.InteropServices.DispIdAttribute(-501)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Here and on every accessor below, the accessor repeats the property's DispId so that
            // the IDispatch get and put for the member share one id. The colour goes in by value
            // as a 32-bit unsigned integer.
            [System.Runtime.InteropServices.DispIdAttribute(-501)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Marshaled with the COM interop default for bool in an interface member, VARIANT_BOOL:
        /// true crosses as -1 and false as 0, and any nonzero value coming back reads as true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool EmbedSourceDocument
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read/write string marshaled as a BSTR in both directions, with DispId 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string SourcePath
        {
            // The runtime copies the returned BSTR into a managed string and frees the BSTR, so
            // the caller owns only the managed copy; a null BSTR comes back as null.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The marshaler allocates a BSTR from the managed string for the duration of the call
            // and frees it afterwards; passing null sends a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only. The IDispatch pointer comes back as an object: a runtime callable wrapper, or
        /// null for a null pointer. No typed interface is declared for it here, so its members are
        /// reached late-bound, for example through dynamic.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        object Viewer
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// No arguments and no result. No method here uses PreserveSig, so a failing HRESULT from
        /// the COM object is turned into a managed exception, usually COMException, instead of
        /// being returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowPrintDialog();
        
        /// <summary>
        /// The URL is passed as an input-only BSTR. DispIds in this group run 101, 103, 104, 105
        /// with 102 unused here. The ids 106 to 108 appear later, after the 200 and 300 groups,
        /// because DispIds need not follow declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void NavigateToUrl([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrUrl);
        
        /// <summary>
        /// Command text crosses as a BSTR and nothing is returned. ExecuteCommandEx below takes the
        /// same string plus a 32-bit integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteCommand([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand);
        
        /// <summary>
        /// All five arguments are 32-bit integers passed by value with no conversion: nDc first,
        /// then the left, top, right and bottom edges. For example, 10, 20, 810, 620 describes an
        /// area whose width is nRight minus nLeft, 800, and whose height is nBottom minus nTop,
        /// 600.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DrawToDC([System.Runtime.InteropServices.InAttribute()] int nDc, [System.Runtime.InteropServices.InAttribute()] int nLeft, [System.Runtime.InteropServices.InAttribute()] int nTop, [System.Runtime.InteropServices.InAttribute()] int nRight, [System.Runtime.InteropServices.InAttribute()] int nBottom);
        
        /// <summary>
        /// UnmanagedType.Struct on an object marks a VARIANT, so the managed type of the result
        /// depends on what the COM object fills in. VT_EMPTY becomes null, VT_I4 a boxed int,
        /// VT_BSTR a string, and VT_DISPATCH or VT_UNKNOWN a wrapper object, so callers must test
        /// the type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        object _ActiveWindow
        {
            [System.Runtime.InteropServices.DispIdAttribute(200)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only VARIANT like _ActiveWindow. Its DispId is 202 while _ViewerParams, declared
        /// further down, holds 201; the vtable slot comes from the position here, not from the id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        object _ClientWindow
        {
            [System.Runtime.InteropServices.DispIdAttribute(202)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// _DocumentParams, _HistoryParams and _LocalFilePath (DispIds 203 to 205) are get-only
        /// BSTR properties, each taking a single vtable slot because no setter is declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        string _DocumentParams
        {
            [System.Runtime.InteropServices.DispIdAttribute(203)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        string _HistoryParams
        {
            [System.Runtime.InteropServices.DispIdAttribute(204)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        string _LocalFilePath
        {
            [System.Runtime.InteropServices.DispIdAttribute(205)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Write-only: only a setter exists, so the value handed to the COM object cannot be read
        /// back through this interface. The argument is marshaled as an IUnknown pointer: a COM
        /// object passes its own pointer, a managed object is exposed through a COM callable
        /// wrapper, and null passes a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(206)]
        object _SourceStream
        {
            [System.Runtime.InteropServices.DispIdAttribute(206)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read/write BSTR with DispId 201, declared after the 203 to 206 members. This position
        /// matters for the vtable even though the ids look out of order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        string _ViewerParams
        {
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// _GoBack, _GoForward, _SaveHistory and _ShowHelp form the 300 to 303 DispId run; the
        /// first three take nothing and return nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _GoBack();
        
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _GoForward();
        
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _SaveHistory();
        
        /// <summary>
        /// The topic string crosses as an input-only BSTR. No result comes back, so a failure shows
        /// up only as an exception raised from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(303)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ShowHelp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrTopic);
        
        /// <summary>
        /// Read-only IDispatch object with DispId 106, resuming the 100 series after the 200 and
        /// 300 groups; a null pointer comes back as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        object DocumentHandler
        {
            [System.Runtime.InteropServices.DispIdAttribute(106)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        string DocumentType
        {
            [System.Runtime.InteropServices.DispIdAttribute(107)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes the same BSTR command argument as ExecuteCommand plus lVal, a 32-bit signed
        /// integer passed by value. What lVal selects is decided by the COM object, not by this
        /// declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteCommandEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCommand, [System.Runtime.InteropServices.InAttribute()] int lVal);
        
        /// <summary>
        /// Second OLE_COLOR property, with the same uint layout and byte order as BackColor. Unlike
        /// BackColor it uses DispId 401 rather than a stock id, which starts the 400 series.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(401)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint GradientBackgroundColor
        {
            [System.Runtime.InteropServices.DispIdAttribute(401)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(401)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// VARIANT_BOOL flag at DispId 402, read and written the same way as EmbedSourceDocument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(402)]
        bool GradientBackgroundEnabled
        {
            [System.Runtime.InteropServices.DispIdAttribute(402)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(402)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read/write IDispatch object. On set, a managed argument that is not already a COM object
        /// is handed over through a COM callable wrapper exposing IDispatch, while a wrapper
        /// obtained from COM passes its underlying pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(403)]
        object ContextMenu
        {
            [System.Runtime.InteropServices.DispIdAttribute(403)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(403)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Settable VARIANT_BOOL with DispId 404; the get and the set each take their own vtable
        /// slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(404)]
        bool CanvasEmpty
        {
            [System.Runtime.InteropServices.DispIdAttribute(404)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(404)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ReservedProperty05 through ReservedProperty20 are 16 read/write VARIANT properties with
        /// DispIds 405 to 420. Each one fills two vtable slots, get then set, so the block holds 32
        /// slots. Deleting any of them would move every later member, from _ShowCIPDialog to
        /// Package, onto the wrong COM method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(405)]
        object ReservedProperty05
        {
            // The getter returns whatever VARIANT the object supplies, converted to its managed
            // equivalent, or null for VT_EMPTY.
            [System.Runtime.InteropServices.DispIdAttribute(405)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // On set, the managed value is wrapped into a VARIANT by its runtime type: an int
            // becomes VT_I4, a string VT_BSTR, a bool VT_BOOL and null VT_EMPTY.
            [System.Runtime.InteropServices.DispIdAttribute(405)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(406)]
        object ReservedProperty06
        {
            [System.Runtime.InteropServices.DispIdAttribute(406)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(406)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(407)]
        object ReservedProperty07
        {
            [System.Runtime.InteropServices.DispIdAttribute(407)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(407)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(408)]
        object ReservedProperty08
        {
            [System.Runtime.InteropServices.DispIdAttribute(408)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(408)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(409)]
        object ReservedProperty09
        {
            [System.Runtime.InteropServices.DispIdAttribute(409)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(409)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Each reserved property's DispId is 400 plus its two-digit suffix, here 410. The same
        /// rule runs from ReservedProperty05 at 405 to ReservedProperty20 at 420.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(410)]
        object ReservedProperty10
        {
            [System.Runtime.InteropServices.DispIdAttribute(410)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(410)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(411)]
        object ReservedProperty11
        {
            [System.Runtime.InteropServices.DispIdAttribute(411)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(411)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(412)]
        object ReservedProperty12
        {
            [System.Runtime.InteropServices.DispIdAttribute(412)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(412)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(413)]
        object ReservedProperty13
        {
            [System.Runtime.InteropServices.DispIdAttribute(413)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(413)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(414)]
        object ReservedProperty14
        {
            [System.Runtime.InteropServices.DispIdAttribute(414)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(414)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Unboxing the getter's result to a type other than the one the VARIANT produced throws
        /// InvalidCastException, as for every VARIANT getter in this block.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(415)]
        object ReservedProperty15
        {
            [System.Runtime.InteropServices.DispIdAttribute(415)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(415)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(416)]
        object ReservedProperty16
        {
            [System.Runtime.InteropServices.DispIdAttribute(416)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(416)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(417)]
        object ReservedProperty17
        {
            [System.Runtime.InteropServices.DispIdAttribute(417)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(417)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(418)]
        object ReservedProperty18
        {
            [System.Runtime.InteropServices.DispIdAttribute(418)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(418)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(419)]
        object ReservedProperty19
        {
            [System.Runtime.InteropServices.DispIdAttribute(419)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(419)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Last property of the reserved block, at DispId 420; _ShowCIPDialog continues the
        /// numbering at 421.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(420)]
        object ReservedProperty20
        {
            [System.Runtime.InteropServices.DispIdAttribute(420)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(420)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Parameterless void method at DispId 421, placed between the reserved properties and the
        /// reserved methods; it takes one vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(421)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _ShowCIPDialog();
        
        /// <summary>
        /// ReservedMethod02 through ReservedMethod20 are 19 parameterless void methods with DispIds
        /// 422 to 440, one vtable slot each. Each DispId is 420 plus the suffix, for example 422
        /// here and 440 for ReservedMethod20.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(422)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod02();
        
        [System.Runtime.InteropServices.DispIdAttribute(423)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod03();
        
        [System.Runtime.InteropServices.DispIdAttribute(424)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod04();
        
        [System.Runtime.InteropServices.DispIdAttribute(425)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod05();
        
        [System.Runtime.InteropServices.DispIdAttribute(426)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod06();
        
        [System.Runtime.InteropServices.DispIdAttribute(427)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod07();
        
        [System.Runtime.InteropServices.DispIdAttribute(428)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod08();
        
        [System.Runtime.InteropServices.DispIdAttribute(429)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod09();
        
        /// <summary>
        /// Like its neighbours, this method occupies a slot that later members depend on, so it
        /// stays even though it takes and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(430)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod10();
        
        [System.Runtime.InteropServices.DispIdAttribute(431)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod11();
        
        [System.Runtime.InteropServices.DispIdAttribute(432)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod12();
        
        [System.Runtime.InteropServices.DispIdAttribute(433)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod13();
        
        [System.Runtime.InteropServices.DispIdAttribute(434)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod14();
        
        [System.Runtime.InteropServices.DispIdAttribute(435)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod15();
        
        [System.Runtime.InteropServices.DispIdAttribute(436)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod16();
        
        [System.Runtime.InteropServices.DispIdAttribute(437)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod17();
        
        [System.Runtime.InteropServices.DispIdAttribute(438)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod18();
        
        [System.Runtime.InteropServices.DispIdAttribute(439)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod19();
        
        /// <summary>
        /// Last reserved method, at DispId 440. After it the ids jump to the 1000 series, starting
        /// at IndexPage (1001).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(440)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReservedMethod20();
        
        /// <summary>
        /// Read/write BSTR at DispId 1001, the first of a 1001 to 1021 run that continues without
        /// gaps down to Package.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        string IndexPage
        {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read-only IDispatch result, which is null when the COM object returns no pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        object MarkupEditor
        {
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A parameterized COM property exposed as the C# indexer. IndexerName makes its accessors
        /// compile to get_PreferredDocumentHandler and set_PreferredDocumentHandler, so C# code
        /// writes viewer[docInterface] while other .NET languages see a property named
        /// PreferredDocumentHandler.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("PreferredDocumentHandler")]
        [System.Runtime.InteropServices.DispIdAttribute(1003)]
        string this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DocInterface]
        {
            // Getter: the DocInterface key goes in as a BSTR and the matching string comes back as
            // a BSTR. For example, viewer["x"] calls get_PreferredDocumentHandler("x").
            [System.Runtime.InteropServices.DispIdAttribute(1003)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setter: both the key and the assigned value are sent as input-only BSTRs, and the
            // value is the implicit value parameter that follows the key.
            [System.Runtime.InteropServices.DispIdAttribute(1003)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Write-only BSTR at DispId 1004: only set exists, so the stored name cannot be read back
        /// through this member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1004)]
        string _FileName
        {
            [System.Runtime.InteropServices.DispIdAttribute(1004)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The target path crosses as an input-only BSTR. The call returns nothing, so success is
        /// known only by the absence of an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newPathName);
        
        /// <summary>
        /// Parameterless void call at DispId 1006, taking one vtable slot between SaveAs and
        /// PreferredProduct.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void _SetDirty();
        
        /// <summary>
        /// Write-only BSTR at DispId 1007; a value set here cannot be read back through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1007)]
        string PreferredProduct
        {
            [System.Runtime.InteropServices.DispIdAttribute(1007)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1008)]
        string ProductName
        {
            [System.Runtime.InteropServices.DispIdAttribute(1008)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A parameterized getter declared as a plain method. C# cannot declare a named property
        /// with arguments, so it appears as get_ProductVersion taking bProduct, and SpecialName
        /// marks it as an accessor-style member. Callers invoke it as a method, and no setter
        /// exists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1009)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_ProductVersion([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bProduct);
        
        /// <summary>
        /// Declared as a 32-bit int rather than bool, so the value passes through unchanged in both
        /// directions and no VARIANT_BOOL conversion happens. The COM object decides which values
        /// it accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1010)]
        int DragAndDropEnabled
        {
            [System.Runtime.InteropServices.DispIdAttribute(1010)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1010)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1011)]
        object ECompositeViewer
        {
            [System.Runtime.InteropServices.DispIdAttribute(1011)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Passes the IAdEventRelayer argument as a COM interface pointer for that interface's IID.
        /// A COM-sourced object passes its own pointer, and a managed implementation is exposed
        /// through a COM callable wrapper. Nothing is returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1012)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddEventRelayer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAdEventRelayer piEventRelayer);
        
        [System.Runtime.InteropServices.DispIdAttribute(1013)]
        string WorkspaceLayoutFile
        {
            [System.Runtime.InteropServices.DispIdAttribute(1013)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1013)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Input-only BSTR path at DispId 1014. It is separate from the WorkspaceLayoutFile
        /// property, so the path is given on each call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1014)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveWorkspaceLayoutFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newFilePath);
        
        /// <summary>
        /// VARIANT_BOOL flag at DispId 1015. Renaming it in C# would change only the managed name
        /// callers compile against, not its vtable slot or DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1015)]
        bool CreatNewState
        {
            [System.Runtime.InteropServices.DispIdAttribute(1015)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1015)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Declared as int like DragAndDropEnabled, so values pass as raw 32-bit integers with no
        /// boolean conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1016)]
        int AutoOpenPalettesDisabled
        {
            [System.Runtime.InteropServices.DispIdAttribute(1016)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1016)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read/write VARIANT_BOOL at DispId 1017: setting true sends -1, and setting false sends
        /// 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1017)]
        bool AcceleratorsEnabled
        {
            [System.Runtime.InteropServices.DispIdAttribute(1017)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1017)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Read/write VARIANT. The getter may return any managed type the COM object chooses, so
        /// unboxing to the wrong type throws InvalidCastException. A value that is set is converted
        /// to a VARIANT according to its runtime type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1018)]
        object RibbonDisplayMode
        {
            [System.Runtime.InteropServices.DispIdAttribute(1018)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1018)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// RightClickMenuEnabled and CanvasToolbarEnabled (DispIds 1019 and 1020) are further
        /// read/write VARIANT_BOOL properties, each using two vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1019)]
        bool RightClickMenuEnabled
        {
            [System.Runtime.InteropServices.DispIdAttribute(1019)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1019)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1020)]
        bool CanvasToolbarEnabled
        {
            [System.Runtime.InteropServices.DispIdAttribute(1020)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1020)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Last member and last vtable slot: a read-only IDispatch property at DispId 1021.
        /// Anything added after it leaves the slots of all members above where the COM object
        /// expects them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1021)]
        object Package
        {
            [System.Runtime.InteropServices.DispIdAttribute(1021)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
