namespace Interop.EModelViewer
{
    using System;
    using System.Runtime.InteropServices;

    // Declarations of this type library that the other files use and none holds.
    // A co-class interface carries the IID of its class's default interface (the first one the
    // class lists) and adds nothing to it. The IIDs of the plain interfaces below are not known
    // here, so they are declared without [ComImport] and with only the members their users need.

    [ComImport, Guid("6422E5B0-FE54-420C-A367-5732080D222D"), CoClass(typeof(CModelCtrlClass))]
    public interface CModelCtrl : IModelCtrl3
    {
    }

    [ComImport, Guid("3430B455-DCB0-4482-AFD9-0C1D52D110C7"), CoClass(typeof(CAnimationCtrlClass))]
    public interface CAnimationCtrl : IAnimationCtrl
    {
    }

    [ComImport, Guid("35A9FCA1-2B29-4817-AB5E-768073BE5A49"), CoClass(typeof(CCrossSectionsCtrlClass))]
    public interface CCrossSectionsCtrl : ICrossSectionsCtrl
    {
    }

    [ComImport, Guid("836C62C5-3F08-4C1B-8ED8-343C79914230"), CoClass(typeof(CEMVContextVendorClass))]
    public interface CEMVContextVendor : ICommandContextVendor2
    {
    }

    [ComImport, Guid("AF636030-EE31-4F30-B6CA-411298511A2B"), CoClass(typeof(CEModelViewerCmdCtxClass))]
    public interface CEModelViewerCmdCtx : ICommandContext2
    {
    }

    [ComImport, Guid("4FEDFE1C-46D9-46EC-B9AE-530CA0421865"), CoClass(typeof(DataChangeCommandTransmitterClass))]
    public interface DataChangeCommandTransmitter : IDataChangeCommandTransmitter2
    {
    }

    [ComImport, Guid("90400BF0-8B5B-4DAD-A495-C170F74A89B2"), CoClass(typeof(ExecutingCommandReceiverClass))]
    public interface ExecutingCommandReceiver : IDataChangeCommandReceiver2, IDataChangeCommandReceiverEvents_Event
    {
    }

    /// <summary>
    /// The .NET side of the receiver's event source; the runtime hands subscriptions to the
    /// event provider named here, which advises IDataChangeCommandReceiverEvents sinks.
    /// </summary>
    [ComEventInterface(typeof(IDataChangeCommandReceiverEvents), typeof(IDataChangeCommandReceiverEvents_EventProvider))]
    [ComVisible(false)]
    public interface IDataChangeCommandReceiverEvents_Event
    {
    }

    public interface IDataChangeCommand
    {
    }

    public interface IAdComProxy
    {
    }

    public interface IAdDwfImportManager
    {
    }

    public interface IEModelViewerContextVendor
    {
    }

    public interface ISectionEditorCommandContext
    {
    }

    public enum StylizationTiming
    {
    }
}
