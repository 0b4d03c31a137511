/*
 * Declares three COM interfaces for a markup editor, each extending the one before it and adding
 * read-only properties. Each interface names its members with DispIds, so late-bound calls through
 * IDispatch reach the same members as vtable calls. A managed caller gets one of these by casting
 * a COM object, and the runtime then routes every call to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using stdole;

namespace Interop.EModelViewer
{
    /// <summary>
    /// ComImport with this Guid makes the runtime use the Guid as the interface ID, so casting a
    /// COM object to this type queries for it. All members are InternalCall declarations with no
    /// managed body.
    /// </summary>
    [TypeLibType((short)4160)]
    [Guid("3ABA218C-860E-41DE-BE78-02A3B906CBDC")]
    [ComImport]
    public interface IAdMarkupEditor
    {
        /// <summary>
        /// The getter and setter share DispId 1, so through IDispatch they are the property-get and
        /// property-put of a single property.
        /// </summary>
        [DispId(1)]
        bool Dirty
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(1)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void Save();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void SaveAs([In][MarshalAs(UnmanagedType.BStr)] string fileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void Close();

        /// <summary>
        /// The file name is a BSTR passed by reference. The cancel object is marshaled as an
        /// IDispatch pointer rather than as a plain value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void FireOnSaveEvent([In][MarshalAs(UnmanagedType.BStr)] ref string fileName, [In][MarshalAs(UnmanagedType.IDispatch)] object pCancel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void FireOnSaveAsEvent([In][MarshalAs(UnmanagedType.BStr)] ref string fileName, [In][MarshalAs(UnmanagedType.IDispatch)] object pCancel);

        /// <summary>
        /// Unlike the two events above, this one takes the file name by value and adds a bool
        /// status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        void FireOnSaveCompleteEvent([In][MarshalAs(UnmanagedType.BStr)] string fileName, [In] bool bStatus);
    }

    /// <summary>
    /// COM interop interfaces do not inherit vtable slots from their base. The inherited members
    /// are therefore redeclared with new, in the base's order, so that each method lines up with
    /// its native vtable slot. Removing or reordering a redeclaration would send calls to the wrong
    /// native method.
    /// </summary>
    [TypeLibType((short)4160)]
    [Guid("9164A5E6-9383-4204-9DCE-5701DC7AAF37")]
    [ComImport]
    public interface IAdMarkupEditor2 : IAdMarkupEditor
    {
        [DispId(1)]
        new bool Dirty
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(1)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        new void Save();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        new void SaveAs([In][MarshalAs(UnmanagedType.BStr)] string fileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        new void Close();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        new void FireOnSaveEvent([In][MarshalAs(UnmanagedType.BStr)] ref string fileName, [In][MarshalAs(UnmanagedType.IDispatch)] object pCancel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        new void FireOnSaveAsEvent([In][MarshalAs(UnmanagedType.BStr)] ref string fileName, [In][MarshalAs(UnmanagedType.IDispatch)] object pCancel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        new void FireOnSaveCompleteEvent([In][MarshalAs(UnmanagedType.BStr)] string fileName, [In] bool bStatus);

        /// <summary>
        /// This is the first member that the base lacks. It must stay after all the redeclared
        /// members to keep its slot.
        /// </summary>
        [DispId(3)]
        bool Restricted
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
    }

    /// <summary>
    /// This interface again repeats every member of IAdMarkupEditor2 in the same order, including
    /// Restricted, before adding its own properties.
    /// </summary>
    [TypeLibType((short)4160)]
    [Guid("2407749B-76EB-4F65-8162-4E62A9ED570B")]
    [ComImport]
    public interface IAdMarkupEditor3 : IAdMarkupEditor2
    {
        [DispId(1)]
        new bool Dirty
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(1)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        new void Save();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        new void SaveAs([In][MarshalAs(UnmanagedType.BStr)] string fileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        new void Close();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        new void FireOnSaveEvent([In][MarshalAs(UnmanagedType.BStr)] ref string fileName, [In][MarshalAs(UnmanagedType.IDispatch)] object pCancel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        new void FireOnSaveAsEvent([In][MarshalAs(UnmanagedType.BStr)] ref string fileName, [In][MarshalAs(UnmanagedType.IDispatch)] object pCancel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        new void FireOnSaveCompleteEvent([In][MarshalAs(UnmanagedType.BStr)] string fileName, [In] bool bStatus);

        [DispId(3)]
        new bool Restricted
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// The getter returns a raw IDispatch pointer wrapped as object. Callers must cast it or
        /// call it late-bound.
        /// </summary>
        [DispId(5)]
        object Comparator
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// This read-only property comes after Comparator in slot order, and the runtime returns
        /// its value as a plain int.
        /// </summary>
        [DispId(6)]
        int Restrictions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
    }
}
