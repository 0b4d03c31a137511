/*
 * Declares a COM interface, identified by the GUID on the declaration, so managed code can call a
 * native object through a runtime-callable wrapper. No member has a managed body: the runtime
 * routes every call to the native object. No InterfaceType attribute is given, so the runtime
 * treats the interface as dual. Early-bound calls use vtable slots assigned in declaration order,
 * and late-bound callers use each member's DispId. Strings cross as BSTRs, object values as
 * VARIANT, IDispatch or IUnknown as each MarshalAs says, and bool as VARIANT_BOOL. Because
 * PreserveSig is not set, a failing HRESULT is raised as an exception instead of being returned.
 */
namespace Interop.EPlotViewer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this GUID makes a cast of the wrapper to this type issue QueryInterface for
    /// that IID, and the cast throws InvalidCastException if the object refuses. The runtime builds
    /// this interface's vtable only from the members declared here, in order, after the IUnknown
    /// and IDispatch slots. Members of IAdEPlotViewer are not placed in front of them. Inserting,
    /// deleting or reordering any member or accessor here therefore misaligns every later slot, and
    /// early-bound calls reach the wrong native function.
    /// </summary>
    [ComImport, Guid("FD8A248E-DADC-4438-AD54-7C7695853A88"), TypeLibType((short) 0x1040)]
    public interface IAdEPlotViewer2 : IAdEPlotViewer
    {
        /// <summary>
        /// OLE_COLOR is a 32-bit value held in uint, and ComAliasName only records the type-library
        /// alias without changing marshaling. For an RGB colour the low byte is red, then green,
        /// then blue, so pure red is 0x000000FF and pure blue 0x00FF0000. This DispId is negative,
        /// unlike every other id here, and late-bound callers must use -501 exactly.
        /// </summary>
        [ComAliasName("stdole.OLE_COLOR"), DispId(-501)]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-501)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-501)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        /// <summary>
        /// Each accessor of a property takes its own vtable slot, in the order written, while both
        /// share one DispId. The bool crosses as VARIANT_BOOL, with true sent as -1 and false as 0.
        /// </summary>
        [DispId(3)]
        bool EmbedSourceDocument { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }
        /// <summary>
        /// On assignment the marshaler copies the string into a new BSTR and frees it after the
        /// call. On reading it converts the returned BSTR to a managed string and frees the native
        /// copy. A null string crosses as a null BSTR.
        /// </summary>
        [DispId(1)]
        string SourcePath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Read-only: the returned IDispatch pointer is wrapped and typed as object, so callers
        /// must cast it to a known interface or bind late. A null pointer comes back as null.
        /// </summary>
        [DispId(2)]
        object Viewer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Takes and returns nothing in managed terms. A failure HRESULT from the native side
        /// surfaces as an exception, typically COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)]
        void ShowPrintDialog();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)]
        void NavigateToUrl([In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)]
        void ExecuteCommand([In, MarshalAs(UnmanagedType.BStr)] string bstrCommand);
        /// <summary>
        /// The device context is a 32-bit int, and the rectangle runs left, top, right, bottom.
        /// SetView, Print and PrintEx instead take left, bottom, right, top, so copying arguments
        /// between these calls in the same order exchanges the top and bottom values. For left 0,
        /// top 0, right 100, bottom 50, call DrawToDC(dc, 0, 0, 100, 50).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)]
        void DrawToDC([In] int nDc, [In] int nLeft, [In] int nTop, [In] int nRight, [In] int nBottom);
        /// <summary>
        /// UnmanagedType.Struct on object means a VARIANT. The marshaler turns its contents into
        /// the matching managed type, such as an int, a string or a wrapped COM object, so callers
        /// must test the runtime type of the result.
        /// </summary>
        [DispId(200)]
        object _ActiveWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(200)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Ids in this group do not follow declaration order: 200 (0xC8) is first, then 0xCA to
        /// 0xCE, while 0xC9 is declared last. Declaration order fixes vtable slots and the DispId
        /// fixes the late-bound id, so neither may be rearranged to match the other.
        /// </summary>
        [DispId(0xca)]
        object _ClientWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xca)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0xcb)]
        string _DocumentParams { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0xcc)]
        string _HistoryParams { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcc)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0xcd)]
        string _LocalFilePath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcd)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Write-only: the value is passed as an IUnknown pointer, so any COM object or wrapper can
        /// be assigned, and a managed object reaches native code through a COM-callable wrapper.
        /// With no getter, C# code cannot read back what it assigned.
        /// </summary>
        [DispId(0xce)]
        object _SourceStream { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xce)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        /// <summary>
        /// Id 0xC9 sits below the 0xCE above it, yet this member must stay declared here to keep
        /// its vtable slot.
        /// </summary>
        [DispId(0xc9)]
        string _ViewerParams { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// 300 is 0x12C, so this decimal id begins the consecutive run that 0x12D, 0x12E and 0x12F
        /// continue in the next three methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(300)]
        void _GoBack();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12d)]
        void _GoForward();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12e)]
        void _SaveHistory();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12f)]
        void _ShowHelp([In, MarshalAs(UnmanagedType.BStr)] string bstrTopic);
        [DispId(0x6a)]
        object DocumentHandler { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6a)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x6b)]
        string DocumentType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6b)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6c)]
        void ExecuteCommandEx([In, MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] int lVal);
        [DispId(0x191), ComAliasName("stdole.OLE_COLOR")]
        uint GradientBackgroundColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x191)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x191)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(0x192)]
        bool GradientBackgroundEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x192)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x192)] [param: In] set; }
        /// <summary>
        /// Both accessors cross as IDispatch, and assigning null sends a null pointer.
        /// </summary>
        [DispId(0x193)]
        object ContextMenu { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x193)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x193)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x194)]
        bool CanvasEmpty { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x194)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x194)] [param: In] set; }
        /// <summary>
        /// The VARIANT properties 05 through 20 have consecutive ids from 0x195 to 0x1A4, which is
        /// 405 to 420. Each getter and setter still holds a vtable slot, so the block must stay in
        /// place and in order for every later member to line up.
        /// </summary>
        [DispId(0x195)]
        object ReservedProperty05 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x195)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x195)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x196)]
        object ReservedProperty06 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x196)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x196)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x197)]
        object ReservedProperty07 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x197)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x197)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x198)]
        object ReservedProperty08 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x198)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x198)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x199)]
        object ReservedProperty09 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x199)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x199)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// 410 is 0x19A, between 0x199 above and 0x19B below; it is only written in decimal.
        /// </summary>
        [DispId(410)]
        object ReservedProperty10 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(410)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(410)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x19b)]
        object ReservedProperty11 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19b)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19b)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x19c)]
        object ReservedProperty12 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19c)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19c)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x19d)]
        object ReservedProperty13 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19d)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19d)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x19e)]
        object ReservedProperty14 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19e)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19e)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x19f)]
        object ReservedProperty15 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19f)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19f)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x1a0)]
        object ReservedProperty16 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a0)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a0)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x1a1)]
        object ReservedProperty17 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a1)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a1)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x1a2)]
        object ReservedProperty18 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a2)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a2)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x1a3)]
        object ReservedProperty19 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a3)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a3)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// 420 is 0x1A4, which closes the run of sixteen properties begun at 0x195.
        /// </summary>
        [DispId(420)]
        object ReservedProperty20 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(420)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(420)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Id 0x1A5 directly follows the reserved properties and comes before the reserved methods
        /// at 0x1A6 onward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a5)]
        void _ShowCIPDialog();
        /// <summary>
        /// A parameterless void method still occupies one vtable slot. Removing one shifts every
        /// member after it by a slot, so early-bound calls to later members would land on the wrong
        /// native function.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a6)]
        void ReservedMethod02();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a7)]
        void ReservedMethod03();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a8)]
        void ReservedMethod04();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a9)]
        void ReservedMethod05();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1aa)]
        void ReservedMethod06();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1ab)]
        void ReservedMethod07();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1ac)]
        void ReservedMethod08();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1ad)]
        void ReservedMethod09();
        /// <summary>
        /// 430 is 0x1AE, between 0x1AD and 0x1AF.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(430)]
        void ReservedMethod10();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1af)]
        void ReservedMethod11();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b0)]
        void ReservedMethod12();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b1)]
        void ReservedMethod13();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b2)]
        void ReservedMethod14();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b3)]
        void ReservedMethod15();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b4)]
        void ReservedMethod16();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b5)]
        void ReservedMethod17();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b6)]
        void ReservedMethod18();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b7)]
        void ReservedMethod19();
        /// <summary>
        /// 440 is 0x1B8, so the nineteen methods 02 through 20 run without gaps from 0x1A6.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(440)]
        void ReservedMethod20();
        /// <summary>
        /// From here to ZoomIncrement the ids run 0x3E9 to 0x404, which is 1001 to 1028, one for
        /// each of the twenty-eight properties.
        /// </summary>
        [DispId(0x3e9)]
        object Document { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e9)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x3ea)]
        bool DocumentLoaded { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ea)] get; }
        [DispId(0x3eb)]
        string DocumentName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3eb)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x3ec)]
        bool HighlightLinks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ec)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ec)] [param: In] set; }
        [DispId(0x3ed), ComAliasName("stdole.OLE_COLOR")]
        uint HyperlinkColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ed)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ed)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(0x3ee)]
        bool HyperlinkTooltipsVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ee)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ee)] [param: In] set; }
        [DispId(0x3ef)]
        object Layers { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ef)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x3f0)]
        object Links { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f0)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x3f1)]
        bool LinksEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f1)] [param: In] set; }
        [DispId(0x3f2)]
        bool MarkupsVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f2)] [param: In] set; }
        [DispId(0x3f3)]
        object MissingFonts { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f3)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x3f4)]
        object NamedViews { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x3f5)]
        bool NotifyMissingFonts { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f5)] [param: In] set; }
        /// <summary>
        /// Same OLE_COLOR encoding as BackColor. To set pure green, assign 0x0000FF00, where green
        /// is the second byte from the bottom.
        /// </summary>
        [DispId(0x3f6), ComAliasName("stdole.OLE_COLOR")]
        uint ObjectHighlightColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f6)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f6)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(0x3f7)]
        object ObjectNodes { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f7)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x3f8), ComAliasName("stdole.OLE_COLOR")]
        uint ObjectSelectedColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f8)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f8)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        /// <summary>
        /// Unlike Pages, which returns IDispatch, this property is a VARIANT in both directions. It
        /// can therefore be assigned a boxed value of any type the marshaler can put in a VARIANT.
        /// </summary>
        [DispId(0x3f9)]
        object Page { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f9)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f9)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x3fa)]
        object Pages { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3fa)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x3fb)]
        bool PageLoaded { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3fb)] get; }
        [DispId(0x3fc)]
        int PanIncrement { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3fc)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3fc)] [param: In] set; }
        [DispId(0x3fd), ComAliasName("stdole.OLE_COLOR")]
        uint PaperColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3fd)] [return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3fd)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(0x3fe)]
        bool PaperVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3fe)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3fe)] [param: In] set; }
        [DispId(0x3ff)]
        bool SingleClickHyperlink { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ff)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ff)] [param: In] set; }
        [DispId(0x400)]
        bool TilesVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x400)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x400)] [param: In] set; }
        [DispId(0x401)]
        bool ToolbarVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x401)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x401)] [param: In] set; }
        [DispId(0x402)]
        bool UserInterfaceEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x402)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x402)] [param: In] set; }
        [DispId(0x403)]
        object View { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x403)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x403)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x404)]
        int ZoomIncrement { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x404)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x404)] [param: In] set; }
        /// <summary>
        /// Ids 0x44D to 0x45A, which are 1101 to 1114, belong to the fourteen methods from here to
        /// WaitForPageLoaded. The handle is a ref to a struct tagged with the wireHDC alias, so the
        /// marshaler passes its address. The doubles run left, bottom, right, top, and rectClient
        /// is a tagRECT copied by value into the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44d)]
        void Print([In, ComAliasName("Interop.EPlotViewer.wireHDC")] ref _RemotableHandle hDc, [In] double rLeft, [In] double rBottom, [In] double rRight, [In] double rTop, [In] tagRECT rectClient, [In] bool bWhiteBackground);
        /// <summary>
        /// Uses the same extent order as Print, but the device context is a plain int passed by
        /// value and there is no client rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44e)]
        void PrintEx([In] int nDc, [In] double rLeft, [In] double rBottom, [In] double rRight, [In] double rTop, [In] bool bWhiteBackground);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x44f)]
        void RestoreColors();
        /// <summary>
        /// Returns a wrapper around the IDispatch pointer the native side gives back, or null for a
        /// null pointer. nX and nY are 32-bit ints passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x450)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Select([In] int nX, [In] int nY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x451)]
        void SetBlackAndWhite();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x452)]
        void SetClearScale();
        /// <summary>
        /// The argument order is left, bottom, right, top. For left 10, bottom 20, right 110 and
        /// top 70, call SetView(10, 20, 110, 70).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x453)]
        void SetView([In] double rLeft, [In] double rBottom, [In] double rRight, [In] double rTop);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x454)]
        void ShowCommand([In, MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] bool bShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x455)]
        void SimplePrint([In] bool bFullPage, [In] bool bWhiteBackground);
        /// <summary>
        /// Both colours are OLE_COLOR values. Passing pure red as cOldColor and pure green as
        /// cNewColor means 0x000000FF and 0x0000FF00.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x456)]
        void SwapColors([In, ComAliasName("stdole.OLE_COLOR")] uint cOldColor, [In, ComAliasName("stdole.OLE_COLOR")] uint cNewColor);
        /// <summary>
        /// Both points are VARIANTs passed by reference. SrcPoint is In only, so the caller's value
        /// goes in and nothing is copied back. DstPoint is In, Out, so what the native side stores
        /// is converted back into the caller's object variable after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x457)]
        void TransformPoint([In, MarshalAs(UnmanagedType.Struct)] ref object SrcPoint, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object DstPoint);
        /// <summary>
        /// SrcPnt is a blittable double by reference, so the marshaler passes the address of the
        /// caller's variable. DstPnt receives one double. The two int codes are passed by value,
        /// and nothing here limits their range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x458)]
        void TransformPointC([In] int SrcType, [In] ref double SrcPnt, [In] int DstType, out double DstPnt);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x459)]
        void TransformPoint2([In] int SrcType, [In] double SrcX, [In] double SrcY, [In] double SrcZ, [In] int DstType, [MarshalAs(UnmanagedType.Struct)] out object DstX, [MarshalAs(UnmanagedType.Struct)] out object DstY, [MarshalAs(UnmanagedType.Struct)] out object DstZ);
        /// <summary>
        /// The call is synchronous: the calling thread waits until the native method returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x45a)]
        void WaitForPageLoaded();
        /// <summary>
        /// Ids from here to _View run 0x4B1 to 0x4C1, which is 1201 to 1217, one per property
        /// including the indexer. TypeLibFunc only records type-library flags and does not change
        /// how these calls are marshaled.
        /// </summary>
        [DispId(0x4b1)]
        string _ConfigDir { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4b1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Write-only, unlike the read-only DocumentName at 0x3EB. The two are separate members
        /// with separate ids and slots.
        /// </summary>
        [DispId(0x4b2)]
        string _DocumentName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4b2), TypeLibFunc((short) 0x40)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x4b3)]
        bool _EnableOpen { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4b3), TypeLibFunc((short) 0x40)] [param: In] set; }
        [DispId(0x4b4)]
        bool _EnablePrint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4b4)] [param: In] set; }
        [DispId(0x4b5)]
        object _FrameWindow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4b5)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0x4b6)]
        bool _IsPrinting { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4b6), TypeLibFunc((short) 0x40)] get; }
        [DispId(0x4b7)]
        bool _IsGreeking { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4b7), TypeLibFunc((short) 0x40)] get; }
        /// <summary>
        /// Readable and writable as a BSTR. _LiteralLayersOff and _LiteralLayersOn further down are
        /// separate write-only members with their own ids.
        /// </summary>
        [DispId(0x4b8)]
        string _LayersOff { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4b8)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4b8), TypeLibFunc((short) 0x40)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x4b9)]
        string _LayersOn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4b9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4b9), TypeLibFunc((short) 0x40)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x4ba)]
        object _LocalizedResourceHandle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4ba), TypeLibFunc((short) 0x40)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0x4bb)]
        string _PageDescriptor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4bb), TypeLibFunc((short) 0x40)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4bb)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// IndexerName gives this indexer the metadata name _Params, so its accessors are
        /// get__Params and set__Params, and late-bound callers see one parameterized property at
        /// 0x4BC. From C# it is used as viewer[paramsType], with paramsType passed by value as a
        /// 32-bit int.
        /// </summary>
        [IndexerName("_Params"), DispId(0x4bc)]
        string this[[In] int paramsType] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4bc), TypeLibFunc((short) 0x40)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4bc)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x4bd)]
        string _SourcePath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4bd)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4bd), TypeLibFunc((short) 0x40)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x4be)]
        object _StateManager { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4be)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4be), TypeLibFunc((short) 0x40)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x4bf)]
        bool _StreamWhenLoading { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4bf), TypeLibFunc((short) 0x40)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4bf)] [param: In] set; }
        [DispId(0x4c0)]
        bool _TilesEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4c0)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4c0), TypeLibFunc((short) 0x40)] [param: In] set; }
        [DispId(0x4c1)]
        string _View { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4c1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x4c1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Ids 0x515 to 0x522, which are 1301 to 1314, cover the fourteen methods from here to
        /// _SetReaderThreadHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x515)]
        void _AbortPageLoad();
        /// <summary>
        /// The flag is a VARIANT_BOOL passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x516)]
        void _AbortDocumentLoad([In] bool bApplicationShutdown);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x517)]
        void _DisplayPage([In, MarshalAs(UnmanagedType.BStr)] string bstr_page_descriptor);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x518), TypeLibFunc((short) 0x40)]
        void _DoExecuteURL([In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageLink, [In] int index, [In] ref bool bHandled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x519)]
        void _DoSelectObject([In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageObjectNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x51a), TypeLibFunc((short) 0x40)]
        void _DoLeaveObject([In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageObjectNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x51b)]
        void _DoLeaveURL([In] int X, [In] int Y, [In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageLink, [In] ref bool bHandled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x51c), TypeLibFunc((short) 0x40)]
        void _DoOverObject([In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageObjectNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x51d), TypeLibFunc((short) 0x40)]
        void _DoOverURL([In] int X, [In] int Y, [In, MarshalAs(UnmanagedType.IDispatch)] object pIAdPageLink, [In] ref bool bHandled);
        /// <summary>
        /// The page goes in as an IDispatch pointer. A wrapper obtained from COM passes its
        /// underlying pointer, while a managed object reaches native code through a COM-callable
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x51e)]
        void _LoadPage([In, MarshalAs(UnmanagedType.IDispatch)] object pIDispAdPage, [In] bool bPrinting);
        /// <summary>
        /// X and Y are blittable doubles marked In, Out, so the marshaler passes the addresses of
        /// the caller's variables, and whatever the native side writes lands in them directly.
        /// _ScreenToPaper below has the same signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x51f)]
        void _PaperToScreen([In, Out] ref double X, [In, Out] ref double Y);
        /// <summary>
        /// Takes Print's arguments plus two flags and outSideEdges. outSideEdges is a single
        /// unsigned byte passed by value, so only 0 to 255 can be expressed. The extents keep the
        /// left, bottom, right, top order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x520), TypeLibFunc((short) 0x40)]
        void _Print([In, ComAliasName("Interop.EPlotViewer.wireHDC")] ref _RemotableHandle dc, [In] double Left, [In] double Bottom, [In] double Right, [In] double Top, [In] tagRECT clientRect, [In] bool bkWhite, [In] bool backPageOn, [In] bool maintainAspectRatio, [In] byte outSideEdges);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x521)]
        void _ScreenToPaper([In, Out] ref double X, [In, Out] ref double Y);
        /// <summary>
        /// The handle travels inside a VARIANT, so the caller picks its representation. The
        /// marshaler maps the boxed type to the matching VARIANT type, for example a boxed int to a
        /// 4-byte integer VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x522), TypeLibFunc((short) 0x40)]
        void _SetReaderThreadHandle([In, MarshalAs(UnmanagedType.Struct)] object hThread);
        /// <summary>
        /// Ids 0x579 to 0x587, which are 1401 to 1415, cover the fifteen members from here to
        /// get__MarkupStatusHighlightVisible.
        /// </summary>
        [DispId(0x579)]
        object _Canvas { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x579), TypeLibFunc((short) 0x40)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Write-only string. Its TypeLibFunc value is 0x41 rather than the 0x40 on its neighbours,
        /// as with the two MarkupStatusHighlightVisible methods, and neither value affects
        /// marshaling.
        /// </summary>
        [DispId(0x57a)]
        string _FileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x41), DispId(0x57a)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x57b)]
        object _SelectedSheets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x57b)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Takes a BSTR name and two VARIANTs. _DEPRECATED_CndUpdateUiItem has the identical
        /// signature at 0x8FD, so a late-bound call must use the intended id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x57c), TypeLibFunc((short) 0x40)]
        void _CndUpdateUiItem([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object State, [In, MarshalAs(UnmanagedType.Struct)] object Data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x57d), TypeLibFunc((short) 0x40)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object _GetToolStack();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x57e), TypeLibFunc((short) 0x40)]
        void _InvalidateControl();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x57f), TypeLibFunc((short) 0x40)]
        void _GetPreferences();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x580)]
        void _PutPreferences();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x581)]
        void _RestoreDefaultPreferences();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x582)]
        void _SetUICommandToggle([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool @checked);
        /// <summary>
        /// _ShowWarningDialog has the same signature at the next id. Swapping the two declarations
        /// would swap their vtable slots with no compile error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x583), TypeLibFunc((short) 0x40)]
        void _ShowErrorDialog([In] int error_group, [In] int error_number, [In, MarshalAs(UnmanagedType.BStr)] string function, [In] int line);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x584)]
        void _ShowWarningDialog([In] int error_group, [In] int error_number, [In, MarshalAs(UnmanagedType.BStr)] string function, [In] int line);
        /// <summary>
        /// Name uses LPWStr, unlike every other string here, which is a BSTR. The marshaler passes
        /// a pointer to a null-terminated UTF-16 copy with no length prefix and frees it after the
        /// call, so an embedded null character ends the string early on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x585), TypeLibFunc((short) 0x40)]
        void _UIMapCommands([In] int itemID, [In, MarshalAs(UnmanagedType.LPWStr)] string Name, [In] int bitmap, [In] bool Show);
        /// <summary>
        /// These are two ordinary methods with separate ids, 0x586 and 0x587, rather than one
        /// property, so C# calls them directly. The getter returns its value through an out bool,
        /// not a return value, and both cross as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x586), TypeLibFunc((short) 0x41)]
        void put__MarkupStatusHighlightVisible([In] bool Visible);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x41), DispId(0x587)]
        void get__MarkupStatusHighlightVisible(out bool Visible);
        /// <summary>
        /// Ids jump to the 2000 range here: 0x7D1 is 2001. ObjectHighlightingEnabled further down
        /// takes 0x7D2, or 2002, even though members with higher ids are declared in between.
        /// </summary>
        [DispId(0x7d1)]
        string LayersExpression { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// 0x899 is 2201. 0x89A and 0x89B go to the two write-only literal layer strings, and the
        /// command queries continue at 0x89C.
        /// </summary>
        [DispId(0x899)]
        object _CommandMap { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x899), TypeLibFunc((short) 0x40)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0x89a)]
        string _LiteralLayersOn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x89a)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x89b)]
        string _LiteralLayersOff { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x89b), TypeLibFunc((short) 0x40)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// 0x8FC to 0x8FF, which are 2300 to 2303, belong to this method and the next three. The
        /// run resumes at 0x900 with _DoEventGroup, after members with ids 0x7D2, 0x835 to 0x837
        /// and 0x89C to 0x89E are declared in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8fc), TypeLibFunc((short) 0x40)]
        void _SetupMenu([In, MarshalAs(UnmanagedType.Struct)] object vHMenu);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x8fd)]
        void _DEPRECATED_CndUpdateUiItem([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object State, [In, MarshalAs(UnmanagedType.Struct)] object Data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8fe), TypeLibFunc((short) 0x40)]
        void _CndShowUiItem([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object State, [In, MarshalAs(UnmanagedType.Struct)] object Data, [In, MarshalAs(UnmanagedType.Struct)] object hwndFocus);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8ff), TypeLibFunc((short) 0x40)]
        void _ClearLayerExpressions();
        [DispId(0x7d2)]
        bool ObjectHighlightingEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d2)] [param: In] set; }
        /// <summary>
        /// 0x835 to 0x837, which are 2101 to 2103, belong to this method, SetCommandToggle and
        /// DoExecuteCommandEx. vbState crosses as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x835)]
        void EnableCommand([In, MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] bool vbState);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x836)]
        void SetCommandToggle([In, MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] bool vbState);
        /// <summary>
        /// pbhandled is a blittable int passed by reference, so the marshaler passes the address of
        /// the caller's variable itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x837)]
        void DoExecuteCommandEx([In, MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] int lVal, [In] ref int pbhandled);
        /// <summary>
        /// SpecialName and the get_ prefix give this the shape of a parameterized property getter.
        /// C# cannot call named indexed properties, so it calls this as a plain method, passing the
        /// command name as a BSTR and receiving a VARIANT_BOOL converted to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x89c), TypeLibFunc((short) 0x40)]
        bool get__CommandEnabled([In, MarshalAs(UnmanagedType.BStr)] string Command);
        /// <summary>
        /// Same pattern as get__CommandEnabled, with get__CommandToggled following at the next id,
        /// 0x89E.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x89d), TypeLibFunc((short) 0x40)]
        bool get__CommandShown([In, MarshalAs(UnmanagedType.BStr)] string Command);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc((short) 0x40), DispId(0x89e)]
        bool get__CommandToggled([In, MarshalAs(UnmanagedType.BStr)] string Command);
        /// <summary>
        /// Ids 0x900 to 0x908, which are 2304 to 2312, cover this method and the eight after it.
        /// vData is a VARIANT, and vbBlock is a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x900)]
        void _DoEventGroup([In, MarshalAs(UnmanagedType.Struct)] object vData, [In] bool vbBlock);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x901)]
        void _FireEventGroup([In] bool vbBlock);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x902), TypeLibFunc((short) 0x40)]
        void _AddGroupShowUiItem([In, MarshalAs(UnmanagedType.BStr)] string Command, [In] bool vbBlock);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x903), TypeLibFunc((short) 0x40)]
        void _AddGroupEnableUiItem([In, MarshalAs(UnmanagedType.BStr)] string Command, [In] bool vbBlock);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x904), TypeLibFunc((short) 0x40)]
        void _AddGroupToggleUiItem([In, MarshalAs(UnmanagedType.BStr)] string Command, [In] bool vbBlock);
        /// <summary>
        /// Six BSTR arguments come in a fixed order, followed by two ints. Because all six are
        /// strings, transposing two of them compiles and marshals without any error, so their order
        /// must be checked by hand. lEnabled is an int, not a bool, so it crosses as a 32-bit
        /// integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x905)]
        void _AddGroupContextMenuItem([In, MarshalAs(UnmanagedType.BStr)] string Id, [In, MarshalAs(UnmanagedType.BStr)] string Command, [In, MarshalAs(UnmanagedType.BStr)] string Image, [In, MarshalAs(UnmanagedType.BStr)] string Text, [In, MarshalAs(UnmanagedType.BStr)] string Mnemonic, [In, MarshalAs(UnmanagedType.BStr)] string Shortcut, [In] int lIndex, [In] int lEnabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x906), TypeLibFunc((short) 0x40)]
        void _AddGroupSetContextMenuLocation([In] int lVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x907)]
        void _AddGroupShowContextMenu();
        /// <summary>
        /// This is the last declared member and so holds the last vtable slot. Any member added
        /// above it shifts this slot and every slot after the insertion point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(0x908)]
        void _DisableToolSwitchingBetweenDocuments();
    }
}
