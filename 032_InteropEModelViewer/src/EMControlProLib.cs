/*
 * Declares COM interfaces so .NET code can call a native viewer component, or be called back by
 * it, through runtime-callable wrappers. The contracts cover building UI menu items, attaching
 * controls to a viewer, sending and receiving data-change commands with undo/redo notifications,
 * styling and highlighting 3D draw objects, markup callbacks, reading model-control states and
 * requesting canvas redraws. Nothing here has a body: each call goes out through COM by interface
 * GUID and then by vtable slot or DispId. On vtable-bound interfaces the slots follow declaration
 * order, so reordering, adding or removing members breaks binding to the native objects.
 */
namespace Interop.EModelViewer {
    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this interface as dual.
    /// TypeLibType 4160 is FDual (64) plus FDispatchable (4096). Early-bound calls use vtable slots
    /// in declaration order, and late-bound callers use DispIds 1 to 10, so both the order and the
    /// IDs must match the native definition.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E4554757-B9EB-41A4-90F3-67BB35AAF669")]
    [System.Runtime.InteropServices.TypeLibType(((short)(4160)))]
    public interface ICreateUIMenuItem : IAdViewerEvent_Base {
        
        /// <summary>
        /// The component returns a BSTR, which the marshaller copies into a managed string and then
        /// frees. A null BSTR arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string EventType {
            // The accessor repeats DispId 1 so the getter binds to the same member ID when it is
            // invoked through IDispatch.
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispIds 2 to 9 follow the same order as the parameters of CreateMenuItem, starting with
        /// this value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string Id {
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(3)]
        string Command {
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is also a BSTR; the type gives no format for the string and the managed side
        /// applies none.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        string Image {
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(5)]
        string Text {
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(6)]
        string Mnemonic {
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The value is read-only here and comes back as a copied managed string, like the other
        /// string properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        string Shortcut {
            [System.Runtime.InteropServices.DispId(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The value is an int rather than a bool, so the raw 32-bit value comes back with no
        /// conversion, and a caller that compares it with 1 may miss other nonzero values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        int Rollover {
            [System.Runtime.InteropServices.DispId(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is an int like Rollover; the managed side does no bool conversion or range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        int Enabled {
            [System.Runtime.InteropServices.DispId(9)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The eight parameters line up with DispIds 2 to 9 (Id through Enabled), and EventType has
        /// no parameter. All of them are In, so values only go into the component. Strings go over
        /// as BSTRs that exist only for the call, and a null string goes as a null BSTR.
        /// PreserveSig is not set, so a failing HRESULT is thrown as a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CreateMenuItem(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string valId, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string valCommand, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string valImage, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string valText, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string valMnemonic, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string valShortcut, 
                    [System.Runtime.InteropServices.In()] int valRollover, 
                    [System.Runtime.InteropServices.In()] int valEnabled);
    }

    /// <summary>
    /// InterfaceType 1 makes this an IUnknown-based interface, so calls bind only by vtable slot
    /// and the two methods must stay in this order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("35A9FCA1-2B29-4817-AB5E-768073BE5A49")]
    [System.Runtime.InteropServices.InterfaceType(((short)(1)))]
    public interface ICrossSectionsCtrl : IAdUiControlPrivate {
        
        /// <summary>
        /// The argument is handed to the component as an IDispatch pointer rather than IUnknown or
        /// a specific interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetViewer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal);
        
        /// <summary>
        /// The parameter is a plain 32-bit int with no bool marshalling, so the caller must pass
        /// the exact integer the component expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMenuCommandStates([System.Runtime.InteropServices.In()] int bIsOptionBtnPress);
    }

    /// <summary>
    /// This is an IUnknown-based interface: Receive is the first slot and ClearCommands the second.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("90400BF0-8B5B-4DAD-A495-C170F74A89B2")]
    [System.Runtime.InteropServices.InterfaceType(((short)(1)))]
    public interface IDataChangeCommandReceiver2 {
        
        /// <summary>
        /// UnmanagedType.Interface passes a pointer to the IDataChangeCommand interface itself, not
        /// a generic IUnknown or IDispatch pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Receive([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.EModelViewer.IDataChangeCommand Command);
        
        /// <summary>
        /// Takes no arguments, so the call depends only on state the native receiver already holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearCommands();
    }

    /// <summary>
    /// Both callbacks take a bool with no MarshalAs. On COM interfaces that defaults to
    /// VARIANT_BOOL, a 2-byte value where true is -1, not a 4-byte BOOL.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("1C9EEFA7-7422-47BA-B476-BA4BB8E2B4CC")]
    [System.Runtime.InteropServices.InterfaceType(((short)(1)))]
    public interface IDataChangeCommandReceiverEvents {
        
        /// <summary>
        /// A failing HRESULT from this call surfaces as a COMException, because PreserveSig is not
        /// set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnUndoStateChange([System.Runtime.InteropServices.In()] bool undoable);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnRedoStateChange([System.Runtime.InteropServices.In()] bool redoable);
    }

    /// <summary>
    /// The signature matches OnRedoStateChange one-to-one. ComVisible(false) keeps the delegate out
    /// of anything exported to COM, so it serves only managed event wiring.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IDataChangeCommandReceiverEvents_OnRedoStateChangeEventHandler([System.Runtime.InteropServices.In()] bool redoable);

    /// <summary>
    /// This delegate is the counterpart for OnUndoStateChange and carries the same single bool
    /// argument.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IDataChangeCommandReceiverEvents_OnUndoStateChangeEventHandler([System.Runtime.InteropServices.In()] bool undoable);

    /// <summary>
    /// An IUnknown-based interface whose vtable order is Transmit, AddReceiver, then
    /// RemoveReceiver.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("4FEDFE1C-46D9-46EC-B9AE-530CA0421865")]
    [System.Runtime.InteropServices.InterfaceType(((short)(1)))]
    public interface IDataChangeCommandTransmitter2 {
        
        /// <summary>
        /// The command goes over as an IDataChangeCommand interface pointer, the same parameter
        /// type that IDataChangeCommandReceiver2.Receive takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Transmit([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.EModelViewer.IDataChangeCommand Command);
        
        /// <summary>
        /// The listener is marshalled as an interface pointer of type ExecutingCommandReceiver.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddReceiver([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.EModelViewer.ExecutingCommandReceiver listener);
        
        /// <summary>
        /// This takes the same parameter type as AddReceiver, so the object passed there can be
        /// handed back here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveReceiver([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.EModelViewer.ExecutingCommandReceiver listener);
    }

    /// <summary>
    /// IUnknown-based, so the DispIds below do not affect binding. Each property accessor is its
    /// own vtable slot, with the getter before the setter, in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("56D5E5EE-E874-4E8E-B8DA-A0274CF8436D")]
    [System.Runtime.InteropServices.InterfaceType(((short)(1)))]
    public interface IDrawObject3dView {
        
        /// <summary>
        /// Read and written as a raw IUnknown pointer; no specific interface is requested when it
        /// is marshalled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610678272)]
        object Parent {
            // A returned IUnknown is wrapped in a runtime-callable wrapper; a null pointer comes
            // back as null.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Any object assigned here is marshalled as its IUnknown pointer.
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A read/write BSTR. The same name appears as the string argument of every IMarkupEvents
        /// callback.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610678274)]
        string PageDescriptor {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Setting the property allocates a BSTR for the call, and reading it copies the returned
        /// BSTR into a new managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610678276)]
        string Readout {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A raw 32-bit int in both directions, with no range check on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610678278)]
        int OverlayLevel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// UnmanagedType.Struct on an object means a VARIANT. The runtime picks the VARIANT type
        /// from the managed value: for example, an int becomes VT_I4, a string VT_BSTR and null
        /// VT_EMPTY.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610678280)]
        object Editor {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A read-only VARIANT, so the managed type of the result depends on what the component
        /// stores in it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610678282)]
        object Segment {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments. IEModelViewerCommandContext has a Stylize that receives an
        /// IDrawObject3dView and a timing value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stylize();
        
        /// <summary>
        /// Takes no arguments, like Stylize; the context interface's DeStylize takes the view as an
        /// argument instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeStylize();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Close();
        
        /// <summary>
        /// The four ints are passed as they are; nothing on the managed side clamps them to a
        /// colour range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HighlightObject(
                    [System.Runtime.InteropServices.In()] int r, 
                    [System.Runtime.InteropServices.In()] int g, 
                    [System.Runtime.InteropServices.In()] int b, 
                    [System.Runtime.InteropServices.In()] int alpha);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnhighlightObject();
        
        /// <summary>
        /// Takes the same r, g, b and alpha ints as HighlightObject, with an extra int first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetHighlightInfo(
                    [System.Runtime.InteropServices.In()] int highlight, 
                    [System.Runtime.InteropServices.In()] int r, 
                    [System.Runtime.InteropServices.In()] int g, 
                    [System.Runtime.InteropServices.In()] int b, 
                    [System.Runtime.InteropServices.In()] int alpha);
        
        /// <summary>
        /// ref bool is marshalled as a pointer to a VARIANT_BOOL: the caller's value goes in and
        /// the value the callee writes comes back. The parameter order (pVal first, then test)
        /// fixes the native signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetAssociationVisibility(ref bool pVal, 
                    [System.Runtime.InteropServices.In()] int test);
        
        /// <summary>
        /// A bool property on an IUnknown interface, so it crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610678290)]
        bool UpdateLabel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Marshalled like UpdateLabel; each accessor has its own slot after UpdateLabel's pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610678292)]
        bool UpdatePosition {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The last of the three bool flags; its getter and setter slots come before GetInstanceId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610678294)]
        bool UpdateUnits {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ref string with BStr passes a BSTR pointer in both directions. C# requires the variable
        /// to be assigned before the call, its current value is sent, and the callee's BSTR
        /// replaces it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetInstanceId([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string instId);
        
        /// <summary>
        /// This is the setter counterpart to GetInstanceId and takes the string by value as an In
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetInstanceId([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string instId);
        
        /// <summary>
        /// The enum crosses as its underlying integer, so values outside its declared members still
        /// pass through unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610678298)]
        DRAWOBJ3D_HIGHLIGHT_FLAGS HighlightFlags {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The int goes by reference, so the callee receives a pointer to the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetMarkupStatus([System.Runtime.InteropServices.In()] ref int pVal);
    }

    /// <summary>
    /// An IUnknown-based interface with Stylize in the first slot and DeStylize in the second.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("7861D839-76A9-4AFA-8EE9-C07793C8384F")]
    [System.Runtime.InteropServices.InterfaceType(((short)(1)))]
    public interface IEModelViewerCommandContext {

        /// <summary>
        /// The view goes over as an IDrawObject3dView interface pointer, and the StylizationTiming
        /// enum as its underlying integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stylize([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.EModelViewer.IDrawObject3dView pVal, 
                    [System.Runtime.InteropServices.In()] Interop.EModelViewer.StylizationTiming when);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeStylize([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.EModelViewer.IDrawObject3dView pVal);
    }

    /// <summary>
    /// InterfaceType 2 makes this a pure dispinterface, and TypeLibType 4096 is FDispatchable
    /// alone. Calls go through IDispatch::Invoke and bind by DispIds 1 to 4, so member order does
    /// not matter but the IDs must match.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("B719F3CC-3718-422D-9D5E-C6579ED318E5")]
    [System.Runtime.InteropServices.InterfaceType(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    public interface IMarkupEvents {
     
        /// <summary>
        /// Every callback here takes the same pair: an object marshalled as IDispatch and a page
        /// descriptor BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnMarkupCreated(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pEPlotInstance, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPageDescriptor);

        /// <summary>
        /// Bound by DispId 2. A managed implementation receives the same two arguments as
        /// OnMarkupCreated.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDeletingMarkup(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pEPlotInstance,
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPageDescriptor);
        
        /// <summary>
        /// DispId 3 binds this member; renaming the method does not change binding, but changing
        /// the ID does.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnMarkupModified(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pEPlotInstance,
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPageDescriptor);

        /// <summary>
        /// DispId 4 is the last member ID on this dispinterface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnMarkupSelected(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pEPlotInstance,
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPageDescriptor);
    }

    /// <summary>
    /// The vtable order is SetViewer, then the four read-only UInt32 getters in the order shown.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("8382BF79-72D9-4A55-B8B8-C886A33600DA")]
    [System.Runtime.InteropServices.InterfaceType(((short)(1)))]
    public interface IModelCtrl2 : IAdUiControlPrivate {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetViewer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal);

        /// <summary>
        /// Returned as an unsigned 32-bit value with no conversion; a read-only property is a
        /// single getter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(200)]
        System.UInt32 HideState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read like HideState, and placed in the slot after it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(201)]
        System.UInt32 TransparentState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read like HideState; the managed side does not interpret the value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(202)]
        System.UInt32 IsolateState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The last getter slot of IModelCtrl2.
        /// </summary>
        [System.Runtime.InteropServices.DispId(203)]
        System.UInt32 ShowAllState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Derives from IModelCtrl2 and has its own GUID, so QueryInterface asks for a distinct
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("6422E5B0-FE54-420C-A367-5732080D222D")]
    [System.Runtime.InteropServices.InterfaceType(((short)(1)))]
    public interface IModelCtrl3 : IModelCtrl2 {
        
        /// <summary>
        /// SetViewer is declared again here so it occupies a slot in this interface's own vtable;
        /// calls made through an IModelCtrl3 reference use this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetViewer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pVal);
    }

    /// <summary>
    /// An IUnknown-based interface; its four request methods bind by slot in the order shown.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("6BA88B84-FA52-40DB-9658-C7404916ED3F")]
    [System.Runtime.InteropServices.InterfaceType(((short)(1)))]
    public interface IRedrawContext2 {
        
        /// <summary>
        /// The bool goes over as a VARIANT_BOOL, like every unannotated bool in these interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestCanvasInvalidate([System.Runtime.InteropServices.In()] bool bDoUpdate);
        
        /// <summary>
        /// Takes the same single bool as RequestCanvasInvalidate and sits in the next slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestCanvasInvalidateOverlays([System.Runtime.InteropServices.In()] bool bDoUpdate);
        
        /// <summary>
        /// Takes no arguments; a failing HRESULT is still raised as a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestCanvasUpdate();
        
        /// <summary>
        /// The bool is marshalled as a VARIANT_BOOL like the other flags here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RequestCanvasUpdateDelayStatus([System.Runtime.InteropServices.In()] bool bDelay);
    }
}
