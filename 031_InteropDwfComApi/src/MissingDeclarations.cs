namespace Interop.DwfComApi
{
    using System;
    using System.Runtime.InteropServices;

    // Declarations of this type library that the other files use and neither this part nor
    // Interop.EModelViewer holds. A co-class interface carries the IID of its class's default
    // interface (the first one the class lists) and adds nothing to it.

    [ComImport, Guid("2E86ACC7-252F-4614-ADF6-033A657F55CA"), CoClass(typeof(CAdContentClass))]
    public interface CAdContent : IAdContent3
    {
    }

    [ComImport, Guid("2407749B-76EB-4F65-8162-4E62A9ED570B"), CoClass(typeof(CAdMarkupEditorClass))]
    public interface CAdMarkupEditor : IAdMarkupEditor3, IAdMarkupEditorEvents_Event
    {
    }

    /// <summary>
    /// The .NET side of the markup editor's event source; the runtime hands subscriptions to the
    /// event provider named here, which advises IAdMarkupEditorEvents sinks.
    /// </summary>
    [ComEventInterface(typeof(IAdMarkupEditorEvents), typeof(IAdMarkupEditorEvents_EventProvider))]
    [ComVisible(false)]
    public interface IAdMarkupEditorEvents_Event
    {
    }

    [ComVisible(false)]
    public delegate void IAdMarkupEditorEvents_OnSaveEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string fileName, [In, MarshalAs(UnmanagedType.IDispatch)] object pCancel);

    [ComVisible(false)]
    public delegate void IAdMarkupEditorEvents_OnSaveAsEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string fileName, [In, MarshalAs(UnmanagedType.IDispatch)] object pCancel);

    [ComVisible(false)]
    public delegate void IAdMarkupEditorEvents_OnSaveCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] bool bStatus);
}
