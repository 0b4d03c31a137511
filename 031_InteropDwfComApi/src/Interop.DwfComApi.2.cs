namespace Interop.DwfComApi {

    /// CoClass CAdMarkupEditorClass wrapper class
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Interop.DwfComApi.IAdMarkupEditorEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("FC28F100-41C5-4E43-B77C-DFB8BB1A1B8D")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class CAdMarkupEditorClass : IAdMarkupEditor3, CAdMarkupEditor, IAdMarkupEditorEvents_Event, IAdMarkupEditor2, IAdMarkupEditor, IAdComProxy {
        /// Return Type: VARIANT_BOOL->short
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern bool Dirty {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// Return Type: void
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save();
        /// Return Type: void
        ///fileName: BSTR->wchar_t*
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        /// Return Type: void
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        /// Return Type: void
        ///fileName: BSTR*
        ///pCancel: IDispatch*
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FireOnSaveEvent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string fileName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pCancel);
        /// Return Type: void
        ///fileName: BSTR*
        ///pCancel: IDispatch*
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FireOnSaveAsEvent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string fileName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pCancel);
        /// Return Type: void
        ///fileName: BSTR
        ///bStatus: VARIANT_BOOL->short
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FireOnSaveCompleteEvent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, [System.Runtime.InteropServices.In()] bool bStatus);
        /// Return Type: VARIANT_BOOL->short
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern bool Restricted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// Return Type: IDispatch*
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Comparator {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// Return Type: int
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern int Restrictions {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// Return Type: VARIANT_BOOL->short
        extern bool IAdMarkupEditor2.Dirty {
            // The body is supplied by the runtime, which forwards the call to the COM object, so
            // this getter needs no managed code. It fills the IAdMarkupEditor2 slot; the public
            // Dirty above fills IAdMarkupEditor3's. The bool crosses the boundary as the
            // VARIANT_BOOL named in the comment above.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The [param: In] attribute marks the assigned value as input only, so nothing is
            // copied back to the caller after the set. Setting the flag here only records the
            // value on the COM object; it does not save the drawing. The setter must keep the same
            // attributes as the getter for the runtime to route it to the COM object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// Return Type: void
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor2.Save();
        /// Return Type: void
        ///fileName: BSTR->wchar_t*
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor2.SaveAs([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        /// Return Type: void
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor2.Close();
        /// Return Type: void
        ///fileName: BSTR*
        ///pCancel: IDispatch*
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor2.FireOnSaveEvent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string fileName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pCancel);
        /// Return Type: void
        ///fileName: BSTR*
        ///pCancel: IDispatch*
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor2.FireOnSaveAsEvent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string fileName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pCancel);
        /// Return Type: void
        ///fileName: BSTR
        ///bStatus: VARIANT_BOOL->short
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor2.FireOnSaveCompleteEvent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, [System.Runtime.InteropServices.In()] bool bStatus);
        /// Return Type: VARIANT_BOOL->short
        extern bool IAdMarkupEditor2.Restricted {
            // This interface declares only a getter, so whether editing is restricted can be read
            // from managed code but never set through this wrapper. Like Dirty, this explicit
            // getter fills the IAdMarkupEditor2 slot and the public Restricted the
            // IAdMarkupEditor3 one.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// Return Type: VARIANT_BOOL->short
        extern bool IAdMarkupEditor.Dirty {
            // This getter belongs to the older IAdMarkupEditor interface and is kept separate from
            // the IAdMarkupEditor2 version above. A caller holding either interface can then read
            // the flag. Both forward to the same COM object, and the runtime resolves which
            // interface slot is used from the explicit implementation. Removing either declaration
            // breaks callers that cast to that interface.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter mirrors the IAdMarkupEditor2 setter, with the value passed in only.
            // IAdMarkupEditor has no Restricted property, so a caller that holds only this
            // interface cannot check whether editing is restricted. It must cast to
            // IAdMarkupEditor2 to do so.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// Return Type: void
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor.Save();
        /// Return Type: void
        ///fileName: BSTR->wchar_t*
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor.SaveAs([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
        /// Return Type: void
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor.Close();
        /// Return Type: void
        ///fileName: BSTR*
        ///pCancel: IDispatch*
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor.FireOnSaveEvent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string fileName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pCancel);
        /// Return Type: void
        ///fileName: BSTR*
        ///pCancel: IDispatch*
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor.FireOnSaveAsEvent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string fileName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pCancel);
        /// Return Type: void
        ///fileName: BSTR
        ///bStatus: VARIANT_BOOL->short
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IAdMarkupEditor.FireOnSaveCompleteEvent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, [System.Runtime.InteropServices.In()] bool bStatus);
    }
}
