/*
 * Declares two COM interfaces through which managed code drives a native section object:
 * IAdSection is the dual, automation-facing view, and IAdSectionPrivate is an IUnknown-only
 * companion that adds state queries and setters. Both are ComImport declarations, so nothing is
 * implemented in managed code. When a runtime-callable wrapper is cast to either type, the runtime
 * queries the native object for the interface named by the Guid attribute, and the cast throws
 * InvalidCastException if the object lacks it. Calls then go through native vtable slots, so
 * member order, which accessors are present and the marshaling attributes all decide which native
 * slot is called. Values cross as BSTR strings, VARIANTs (object marked Struct) or IDispatch
 * pointers (object marked IDispatch).
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.EModelViewer
{
    /// <summary>
    /// IUnknown-only, so these members can't be reached by late binding through IDispatch; each
    /// call binds to a vtable slot in declaration order, after the three IUnknown methods, and the
    /// DispId attributes play no part in that binding.
    /// </summary>
    [ComImport]
    [Guid("4FC504B0-45FE-48DA-A0DB-CA0E91BA34C5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdSectionPrivate
    {
        /// <summary>
        /// Write-only parameterized property, emitted as set_InstanceTree taking the VARIANT
        /// argument first and then the IDispatch value; IAdSection exposes only the matching
        /// getter.
        /// </summary>
        [IndexerName("InstanceTree")]
        [DispId(1610678272)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object vReserved]
        {
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// C# allows only one indexer per parameter list, and the indexer above already takes a
        /// single object, so this second parameterized property is written as plain accessor
        /// methods, with the setter declared before the getter to fix their slot order.
        /// </summary>
        void set_MarkupTree([In, MarshalAs(UnmanagedType.Struct)]
                          object vReserved, [In, MarshalAs(UnmanagedType.IDispatch)] object pVal);

        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_MarkupTree([In, MarshalAs(UnmanagedType.Struct)]
                            object vReserved);

        [DispId(1610678275)]
        string ThumbnailFile
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Comes back as a VARIANT, so the managed type of the result depends on what the native
        /// side stores in it; inspect it before casting.
        /// </summary>
        [DispId(1610678276)]
        object ThumbnailStream
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(1610678277)]
        int ThumbnailHeight { get; }

        [DispId(1610678278)]
        int ThumbnailWidth { get; }

        /// <summary>
        /// With no MarshalAs, a bool in a COM interface is marshaled as VARIANT_BOOL (-1 true, 0
        /// false); the same applies to every state flag below.
        /// </summary>
        [DispId(1610678279)]
        bool PrintState { get; }

        [DispId(1610678280)]
        bool MarkupState { get; }

        [DispId(1610678281)]
        bool MarkupEditState { get; }

        [DispId(1610678282)]
        bool MarkupDeleteState { get; }

        [DispId(1610678283)]
        bool DimensionState { get; }

        /// <summary>
        /// Sits between the read-only state flags and HasSelectedMarkups; moving it would shift the
        /// slots of every member after it.
        /// </summary>
        void ClearProperties();

        /// <summary>
        /// Read-write, so its getter and setter each occupy their own slot, getter first as
        /// declared.
        /// </summary>
        [DispId(1610678285)]
        bool HasSelectedMarkups
        {
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Each reserved property has both accessors and so fills two slots; they have no behavior
        /// in the code shown, but removing or reordering one would shift every slot that follows.
        /// </summary>
        [DispId(102)]
        object ReservedProperty12
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(103)]
        object ReservedProperty13
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(104)]
        object ReservedProperty14
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(105)]
        object ReservedProperty15
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(106)]
        object ReservedProperty16
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(107)]
        object ReservedProperty17
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(108)]
        object ReservedProperty18
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(109)]
        object ReservedProperty19
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(110)]
        object ReservedProperty20
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Ten parameterless methods end the interface; each still maps to a slot, so a call
        /// reaches whatever the native object has in that position.
        /// </summary>
        void ReservedMethod11();

        void ReservedMethod12();

        void ReservedMethod13();

        void ReservedMethod14();

        void ReservedMethod15();

        void ReservedMethod16();

        void ReservedMethod17();

        void ReservedMethod18();

        void ReservedMethod19();

        void ReservedMethod20();
    }

    /// <summary>
    /// Marked as an OLE Automation dual interface; with no InterfaceType attribute the runtime
    /// treats a ComImport interface as dual, so early-bound calls use vtable order while the
    /// DispIds serve IDispatch callers.
    /// </summary>
    [ComImport]
    [Guid("88D25E7A-B0C7-4DF2-91AD-EF7A1CEF22FD")]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    public interface IAdSection
    {
        [DispId(1)]
        string Descriptor
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(2)]
        string Href
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        object Hyperlinks
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only counterpart of the private indexer: it is emitted as get_InstanceTree, takes
        /// the same VARIANT argument and returns the tree as an IDispatch object.
        /// </summary>
        [IndexerName("InstanceTree")]
        [DispId(4)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object vReserved]
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        bool Loaded { [DispId(5)] get; }

        [DispId(6)]
        object MissingFonts
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returned as a double, so callers should not assume whole numbers.
        /// </summary>
        [DispId(7)]
        double Order { [DispId(7)] get; }

        [DispId(8)]
        object Paper
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The only read-write string here: the getter converts the returned BSTR to a managed
        /// string, and the setter passes a newly allocated BSTR that the marshaler frees after the
        /// call.
        /// </summary>
        [DispId(9)]
        string Parameters
        {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [DispId(9)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(10)]
        object Properties
        {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(11)]
        object SectionType
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(12)]
        string Title
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(13)]
        object Content
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Set-only, unlike the other reserved properties, so it fills a single slot where each of
        /// the others fills two.
        /// </summary>
        [DispId(101)]
        object ReservedProperty01
        {
            [DispId(101)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(102)]
        object ReservedProperty02
        {
            [DispId(102)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(102)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(103)]
        object ReservedProperty03
        {
            [DispId(103)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(103)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(104)]
        object ReservedProperty04
        {
            [DispId(104)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(104)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(105)]
        object ReservedProperty05
        {
            [DispId(105)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(105)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(106)]
        object ReservedProperty06
        {
            [DispId(106)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(106)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(107)]
        object ReservedProperty07
        {
            [DispId(107)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(107)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(108)]
        object ReservedProperty08
        {
            [DispId(108)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(108)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(109)]
        object ReservedProperty09
        {
            [DispId(109)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(109)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(110)]
        object ReservedProperty10
        {
            [DispId(110)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(110)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// The reserved methods use DispIds 201 to 210, apart from the 101 to 110 range of the
        /// reserved properties, so late-bound calls by id cannot collide between the two groups.
        /// </summary>
        [DispId(201)]
        void ReservedMethod01();

        [DispId(202)]
        void ReservedMethod02();

        [DispId(203)]
        void ReservedMethod03();

        [DispId(204)]
        void ReservedMethod04();

        [DispId(205)]
        void ReservedMethod05();

        [DispId(206)]
        void ReservedMethod06();

        [DispId(207)]
        void ReservedMethod07();

        [DispId(208)]
        void ReservedMethod08();

        [DispId(209)]
        void ReservedMethod09();

        [DispId(210)]
        void ReservedMethod10();
    }
}
