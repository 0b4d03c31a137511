/*
 * Declares managed views of the COM interfaces of a viewer component, so .NET code can call that
 * component through runtime-callable wrappers. No logic lives here: every member is marked for the
 * runtime to supply, and each call is forwarded to the COM object. The comparator takes two file
 * and section pairs and exposes colour settings, a result object and a status, and a separate
 * IUnknown-only interface hands it a viewer object. The content interfaces form a chain,
 * IAdContent to IAdContent3, and each one redeclares its base members. The context menu interface
 * manages entries that share the shape of IAdContextMenuListEntry.
 */
namespace Interop.EModelViewer {

    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The Guid is the IID the runtime asks for through QueryInterface when the wrapper is cast to
    /// this interface, so changing it breaks the cast. With ComImport and no InterfaceType
    /// attribute, the interface is treated as dual: early-bound calls go through vtable slots in
    /// declaration order, and the DispIds serve late-bound IDispatch callers.
    /// </summary>
    [Guid("4BD3D563-C092-4546-A010-33E8756C4CB8")]
    [TypeLibType((short)4160)]
    [ComImport()]
    public interface IAdComparator {
        /// <summary>
        /// All four strings are passed in as BSTRs, a file and a section for each side. Because the
        /// signature is not PreserveSig, a failing HRESULT from the component is thrown as a .NET
        /// exception instead of being returned.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Compare([In, MarshalAs(UnmanagedType.BStr)] string firstFile, [In, MarshalAs(UnmanagedType.BStr)] string firstSection, [In, MarshalAs(UnmanagedType.BStr)] string secondFile, [In, MarshalAs(UnmanagedType.BStr)] string secondSection);
        /// <summary>
        /// The getter and setter share DispId 2, as the two halves of one COM property do. The
        /// value is an unsigned 32-bit number, and the component decides how a colour is packed
        /// into it.
        /// </summary>
        [DispId(2)]
        uint AdditionResultColor {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            [param: In]
            set;
        }
        [DispId(3)]
        uint DeletionResultColor {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            [param: In]
            set;
        }
        [DispId(4)]
        object CompareResultObjects {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// This read-only 32-bit status is passed through unchanged, and the component defines what
        /// its values mean.
        /// </summary>
        [DispId(5)]
        System.Int32 CompareResultStatus {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(5)]
            get;
        }
    }

    /// <summary>
    /// This interface is IUnknown-only, so it has no IDispatch support and no DispIds. It can be
    /// reached only by casting the wrapper, and its single method takes the first slot after the
    /// three IUnknown methods.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("032082F8-1578-4856-927C-3D1EBC00375C")]
    [ComImport()]
    public interface IAdComparatorPrivate {
        /// <summary>
        /// The new viewer is passed as an IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetViewer([In, MarshalAs(UnmanagedType.IDispatch)] object newVal);
    }

    [Guid("01FE3951-5AF6-4C46-9F6D-E0B38D13355E")]
    [TypeLibType((short)4160)]
    [ComImport()]
    public interface IAdContent {
        /// <summary>
        /// IndexerName makes the C# indexer compile to a property named Objects, which matches the
        /// COM name. The integer type index is passed through as is, and the value is marshalled as
        /// IDispatch in both directions.
        /// </summary>
        [DispId(1)]
        [IndexerName("Objects")]
        object this[[In] System.Int32 nObjectType] {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        /// <summary>
        /// The method returns a new IDispatch object. Its wrapper holds a COM reference until it is
        /// released or collected.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateUserCollection();
    }

    /// <summary>
    /// In .NET, a derived ComImport interface does not inherit the vtable slots of its base. The
    /// base members are therefore redeclared with new, first and in the same order, before the
    /// added ones. Dropping or reordering any of them would shift every later slot and send calls
    /// to the wrong native method.
    /// </summary>
    [Guid("A683A7FB-96D7-424D-8E53-8B973F847D7B")]
    [TypeLibType((short)4160)]
    [ComImport()]
    public interface IAdContent2 : IAdContent {
        [DispId(1)]
        [IndexerName("Objects")]
        new object this[[In] System.Int32 nObjectType] {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object CreateUserCollection();
        /// <summary>
        /// These members are declared as plain methods named get_ because they take arguments.
        /// Callers invoke them directly. The id goes in as a BSTR, and the result comes back as an
        /// IDispatch object.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Object([In, MarshalAs(UnmanagedType.BStr)] string bstrObjectId);
        /// <summary>
        /// An IDispatch object goes in and another comes out. Which objects are accepted is decided
        /// by the component.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Extents([In, MarshalAs(UnmanagedType.IDispatch)] object pObjects);
    }

    [Guid("2E86ACC7-252F-4614-ADF6-033A657F55CA")]
    [TypeLibType((short)4160)]
    [ComImport()]
    public interface IAdContent3 : IAdContent2 {
        /// <summary>
        /// This interface repeats all four IAdContent2 members, indexer first, so that the members
        /// with DispIds 5 to 7 land in the slots right after them.
        /// </summary>
        [DispId(1)]
        [IndexerName("Objects")]
        new object this[[In] System.Int32 nObjectType] {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object CreateUserCollection();
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object get_Object([In, MarshalAs(UnmanagedType.BStr)] string bstrObjectId);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object get_Extents([In, MarshalAs(UnmanagedType.IDispatch)] object pObjects);
        /// <summary>
        /// By default, COM interop marshals bool here as VARIANT_BOOL, and the runtime converts it
        /// to a .NET bool.
        /// </summary>
        [DispId(5)]
        System.Boolean HasObjects {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(6)]
        System.Boolean HasMarkups {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// The markup object is passed in as IDispatch.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteMarkups([In, MarshalAs(UnmanagedType.IDispatch)] object pMarkups);
    }

    /// <summary>
    /// This is an indexed collection of menu entries. Count, together with the default member at
    /// DispId 0, lets late-bound clients walk the entries by position.
    /// </summary>
    [Guid("A5180048-6FD7-4AA3-8AE1-005B624E6547")]
    [TypeLibType((short)4160)]
    [ComImport()]
    public interface IAdContextMenu {
        [DispId(1)]
        System.Int32 Count {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the object
        /// directly. Both the index and the result are marshalled as VARIANT, so any
        /// VARIANT-compatible value can be passed.
        /// </summary>
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object vIndex] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// These index lookups are methods because a COM property with arguments cannot be written
        /// as a C# property. They are matched by DispIds 3 to 5.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ItemName([In] System.Int32 lIndex);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        System.Int32 get__Index([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get__RolloverText([In] System.Int32 lIndex);
        /// <summary>
        /// The DispIds jump to 100 for the members that change the menu. The vtable order still
        /// follows the order of declaration here, not the DispId values.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearAllItems();
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InsertItem([In] System.Int32 lIndex, [In, MarshalAs(UnmanagedType.IDispatch)] object pIAdContextMenuListEntry);
        /// <summary>
        /// This builds an entry from seven BSTRs, named and ordered like the seven properties of
        /// IAdContextMenuListEntry. It is an alternative to InsertItem, which takes a ready entry
        /// object.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InsertNewItem([In] System.Int32 lIndex, [In, MarshalAs(UnmanagedType.BStr)] string Id, [In, MarshalAs(UnmanagedType.BStr)] string Command, [In, MarshalAs(UnmanagedType.BStr)] string Image, [In, MarshalAs(UnmanagedType.BStr)] string Text, [In, MarshalAs(UnmanagedType.BStr)] string Mnemonic, [In, MarshalAs(UnmanagedType.BStr)] string Shortcut, [In, MarshalAs(UnmanagedType.BStr)] string Rollover);
        /// <summary>
        /// Both the id string and the index are passed on unchanged to the component.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveItem([In, MarshalAs(UnmanagedType.BStr)] string bstrId, [In] System.Int32 lIndex);
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show([In] System.Int32 lPoint);
        /// <summary>
        /// The viewer is marshalled as IDispatch, as in IAdComparatorPrivate.SetViewer, but here it
        /// sits on a dual interface and has its own DispId.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetViewer([In, MarshalAs(UnmanagedType.IDispatch)] object pViewer);
    }

    [Guid("B1FB99F1-15FB-4907-B6B3-AE5AAB0E6E6C")]
    [TypeLibType((short)4160)]
    [ComImport()]
    public interface IAdContextMenuListEntry {
        /// <summary>
        /// Each entry property is a BSTR get and set pair that shares one DispId, in the same order
        /// as the string arguments of InsertNewItem.
        /// </summary>
        [DispId(1)]
        string Id {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(2)]
        string Command {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(3)]
        string Image {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(3)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(4)]
        string Text {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(4)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(5)]
        string Mnemonic {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(5)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(6)]
        string Shortcut {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(6)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(7)]
        string Rollover {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(7)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        /// <summary>
        /// This is declared as a method rather than a property, under DispId 100. Its VARIANT_BOOL
        /// result is converted to a .NET bool.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        System.Boolean isCascade();
    }
}
