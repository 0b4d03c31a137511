/*
 * Declares the managed side of a COM boundary for a model viewer. Integer enums number the
 * parameter slots of viewer commands and name display, format, highlight and undo options. Two
 * creatable COM classes have methods that the runtime forwards to the COM object, and several
 * interfaces describe a control host, bookmarks, a proxy parent and command state. A receiver
 * typed ExecutingCommandReceiver, such as ExecutingCommandReceiverClass, can be registered on
 * DataChangeCommandTransmitterClass with AddReceiver before commands are sent through Transmit.
 * GUIDs, enum values and member order are what crosses the boundary, so changing them here alone
 * makes the two sides disagree.
 */
namespace Interop.EModelViewer
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Each member is the numeric key of one parameter slot in a camera command. Numbering starts
    /// at 1, and every other *_Params enum uses the same pattern of one fixed integer per slot.
    /// </summary>
    public enum CameraCmd_Params : int
    {
        CameraCmd_Param_ViewEngine = 1,
        CameraCmd_Param_Camera = 2,
    }

    /// <summary>
    /// Keys for a command that moves an item, identified by ID on a page and within a segment, to
    /// NewIndex. The keys run from 1 to 4 with no gaps.
    /// </summary>
    public enum ChangeIndexCmd_Params : int
    {
        ChangeIndexCmd_Param_ID = 1,
        ChangeIndexCmd_Param_NewIndex = 2,
        ChangeIndexCmd_Param_SegmentIndex = 3,
        ChangeIndexCmd_Param_Page = 4,
    }

    public enum Color3DCommand_Params : int
    {
        Color3DCommand_Param_Observable = 1,
        Color3DCommand_Param_ViewEngine = 2,
        Color3DCommand_Param_Color = 3,
    }

    /// <summary>
    /// Extends the Color3DCommand layout by splitting the single Color slot into three slots,
    /// numbered 3 to 5 for red, green and blue.
    /// </summary>
    public enum ColorRGB3DCommand_Params : int
    {
        ColorRGB3DCommand_Param_Observable = 1,
        ColorRGB3DCommand_Param_ViewEngine = 2,
        ColorRGB3DCommand_Param_Red = 3,
        ColorRGB3DCommand_Param_Green = 4,
        ColorRGB3DCommand_Param_Blue = 5,
    }

    /// <summary>
    /// Keys here start at 20 rather than 1, so an integer below 20 cast to this type gives an
    /// unnamed value instead of one of these members.
    /// </summary>
    public enum CreateCallout3dCmd_Params : int
    {
        Callout3dCmd_Param_ID = 20,
        Callout3dCmd_Param_OverlayLevel = 21,
        Callout3dCmd_Param_Page = 22,
        Callout3dCmd_Param_AnnotationID = 23,
        Callout3dCmd_Param_TextID = 24,
        Callout3dCmd_Param_View = 25,
        Callout3dCmd_Param_Label = 26,
        Callout3dCmd_Param_SegmentID = 27,
    }

    /// <summary>
    /// Keys run without gaps from 20 to 31. The second segment and second matrix slots (28 and 31)
    /// sit next to their first counterparts (27 and 30).
    /// </summary>
    public enum CreateDim3dCmd_Params : int
    {
        Dim3dCmd_Param_ID = 20,
        Dim3dCmd_Param_OverlayLevel = 21,
        Dim3dCmd_Param_Page = 22,
        Dim3dCmd_Param_PointArray = 23,
        Dim3dCmd_Param_Type = 24,
        Dim3dCmd_Param_Label = 25,
        Dim3dCmd_Param_Measure = 26,
        Dim3dCmd_Param_SegmentID = 27,
        Dim3dCmd_Param_SegmentID2 = 28,
        Dim3dCmd_Param_ParentUCSInstanceID = 29,
        Dim3dCmd_Param_SegmentMatrix = 30,
        Dim3dCmd_Param_SegmentMatrix2 = 31,
    }

    /// <summary>
    /// Also starts at 20, with the ID, OverlayLevel and Page slots holding the same numbers (20 to
    /// 22) as in the callout and dimension enums above.
    /// </summary>
    public enum CreateUCSCmd_Params : int
    {
        UCSCmd_Param_ID = 20,
        UCSCmd_Param_OverlayLevel = 21,
        UCSCmd_Param_Page = 22,
        UCSCmd_Param_UCSData = 23,
        UCSCmd_Param_View = 24,
        UCSCmd_Param_ModiFlag = 25,
        UCSCmd_Param_Index = 26,
    }

    public enum CuttingPlaneExcludeCmd_Params : int
    {
        CuttingPlaneExcludeCmd_Param_Observable = 1,
        CuttingPlaneExcludeCmd_Param_ViewEngine = 2,
        CuttingPlaneExcludeCmd_Param_Reset = 3,
    }

    /// <summary>
    /// Despite the FLAGS name, only the values 0 and 1 are declared, so no combined value has a
    /// name.
    /// </summary>
    public enum DRAWOBJ3D_HIGHLIGHT_FLAGS : int
    {
        DRAWOBJ3D_HIGHLIGHT_NONE = 0,
        DRAWOBJ3D_HIGHLIGHT_SELECTED = 1,
    }

    /// <summary>
    /// Slots 1 to 19 carry the fields of a data change, including start and end coordinates given
    /// one axis per slot.
    /// </summary>
    public enum DataChangeCmd_Params : int
    {
        DataChangeCmd_Param_ID = 1,
        DataChangeCmd_Param_Page = 2,
        DataChangeCmd_Param_OverlayLevel = 3,
        DataChangeCmd_Param_StartX = 4,
        DataChangeCmd_Param_StartY = 5,
        DataChangeCmd_Param_StartZ = 6,
        DataChangeCmd_Param_EndX = 7,
        DataChangeCmd_Param_EndY = 8,
        DataChangeCmd_Param_EndZ = 9,
        DataChangeCmd_Param_Angle = 10,
        DataChangeCmd_Param_Visible = 11,
        DataChangeCmd_Param_Scale = 12,
        DataChangeCmd_Param_Units = 13,
        DataChangeCmd_Param_DimFormat = 14,
        DataChangeCmd_Param_LengthUnits = 15,
        DataChangeCmd_Param_AngleUnits = 16,
        DataChangeCmd_Param_InstanceId = 17,
        DataChangeCmd_Param_IsSelected = 18,
        DataChangeCmd_Param_DecimalFlg = 19,
        /// <summary>
        /// Num_DataChangeCmd_Params is one past the last real key (19 + 1 = 20). It works as a
        /// count or upper bound and is not itself a slot.
        /// </summary>
        Num_DataChangeCmd_Params = 20,
    }

    /// <summary>
    /// Because of ComImport with FCanCreate, constructing this class with new asks COM to create
    /// the object registered under this GUID. ClassInterfaceType.None means callers reach it only
    /// through the interfaces it lists.
    /// </summary>
    [ComImport]
    [GuidAttribute("8D87AC3B-726C-437B-85B6-6D02FD12795E")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class DataChangeCommandTransmitterClass : DataChangeCommandTransmitter, IDataChangeCommandTransmitter2
    {

        /// <summary>
        /// Hands one command, marshaled as a COM interface pointer, to the transmitter. Any
        /// exception comes from the HRESULT the COM object returns.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public extern virtual void Transmit([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IDataChangeCommand Command);

        /// <summary>
        /// Takes an ExecutingCommandReceiver. ExecutingCommandReceiverClass below implements that
        /// interface, so an instance of it can be passed here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public extern virtual void AddReceiver([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ExecutingCommandReceiver listener);

        /// <summary>
        /// Takes the same interface type as AddReceiver, so a receiver is removed by passing the
        /// reference that was added.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public extern virtual void RemoveReceiver([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ExecutingCommandReceiver listener);
    }

    /// <summary>
    /// Values 0 to 3 name undo, redo and the start and end of an undo block.
    /// </summary>
    public enum DataChangeSystemCommandType : int
    {
        UndoCommandType = 0,
        RedoCommandType = 1,
        UndoBlockBeginCommandType = 2,
        UndoBlockEndCommandType = 3,
    }

    public enum DisplayModeCmd_Params : int
    {
        DisplayModeCmd_Param_ViewEngine = 1,
        DisplayModeCmd_Param_ShadingType = 2,
    }

    /// <summary>
    /// Keys start at 7 rather than 1 and end at 12.
    /// </summary>
    public enum DropFileCmd_Params : int
    {
        DropFileCmd_Param_File = 7,
        DropFileCmd_Param_InsertAfterName = 8,
        DropFileCmd_Param_InsertBeforeName = 9,
        DropFileCmd_Param_ForcePNG = 10,
        DropFileCmd_Param_Sectionname = 11,
        DropFileCmd_Param_UseDimensionDescription = 12,
        /// <summary>
        /// One past the last key (12 + 1 = 13), used as a count or bound rather than as a slot.
        /// </summary>
        Num_DropFileCmd_Params = 13,
    }

    public enum EMV_SectionCmd_Params : int
    {
        SectionCmd_Param_ViewEngine = 1,
        SectionCmd_Param_CmdType = 2,
        SectionCmd_Param_OpState = 3,
        SectionCmd_Param_CuttingPlaneData = 4,
        SectionCmd_Param_Transform = 5,
    }

    /// <summary>
    /// Three display modes numbered 0 to 2: edges only, shading only, or both together.
    /// </summary>
    public enum EModelDisplayModes : int
    {
        DisplayEdgesOnly = 0,
        DisplayShadingOnly = 1,
        DisplayEdgesAndShading = 2,
    }

    /// <summary>
    /// Ellipse keys start at 20. The shape is given by a center point and two radii.
    /// </summary>
    public enum EllipseCmd_Params : int
    {
        EllipseCmd_Param_CenterX = 20,
        EllipseCmd_Param_CenterY = 21,
        EllipseCmd_Param_MajorRadius = 22,
        EllipseCmd_Param_MinorRadius = 23,
        EllipseCmd_Param_Visible = 24,
        /// <summary>
        /// One past the last key (24 + 1 = 25).
        /// </summary>
        Num_EllipseCmd_Params = 25,
    }

    /// <summary>
    /// Apart from being creatable COM, this class names IDataChangeCommandReceiverEvents as its
    /// event source through ComSourceInterfaces. That string is a list of interface names, each
    /// ended by a null character, with a second null closing the list.
    /// </summary>
    [ComImport]
    [GuidAttribute("F5A2CFC1-640A-4DCF-A0F3-2AED57316AA2")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.EModelViewer.IDataChangeCommandReceiverEvents\0\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    public class ExecutingCommandReceiverClass : IDataChangeCommandReceiver2, ExecutingCommandReceiver, IDataChangeCommandReceiverEvents_Event
    {

        /// <summary>
        /// Delivers one command to the receiver as a COM interface pointer. The call runs in the
        /// COM object, not in managed code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public extern virtual void Receive([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] IDataChangeCommand Command);

        /// <summary>
        /// Takes no arguments. Its effect is defined by the COM object behind this class.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public extern virtual void ClearCommands();
    }

    public enum FitCmd3_Params : int
    {
        FitCmd3_Param_Control = 1,
    }

    /// <summary>
    /// How a format value is applied, numbered 0 to 3: no change, replace, scale or add.
    /// </summary>
    public enum FormatModifierType : int
    {
        FormatModifier_None = 0,
        FormatModifier_Replace = 1,
        FormatModifier_Scale = 2,
        FormatModifier_Add = 3,
    }

    /// <summary>
    /// The 17 values run consecutively from 0xc350 (50000) to 0xc360. EndArrowStyle comes after
    /// NoTransparency rather than next to StartArrowStyle, so keep existing values fixed and give
    /// any new property a value that is not already taken.
    /// </summary>
    public enum FormatPropertyType : int
    {
        FormatProperty_None = 0x0000c350,
        FormatProperty_Fontface = 0x0000c351,
        FormatProperty_Fontsize = 0x0000c352,
        FormatProperty_Bold = 0x0000c353,
        FormatProperty_Italic = 0x0000c354,
        FormatProperty_Underline = 0x0000c355,
        FormatProperty_TextAlignment = 0x0000c356,
        FormatProperty_TextColor = 0x0000c357,
        FormatProperty_LineColor = 0x0000c358,
        FormatProperty_FillColor = 0x0000c359,
        FormatProperty_LineWeight = 0x0000c35a,
        FormatProperty_LinePattern = 0x0000c35b,
        FormatProperty_StartArrowStyle = 0x0000c35c,
        FormatProperty_NoFill = 0x0000c35d,
        FormatProperty_NoBorder = 0x0000c35e,
        FormatProperty_NoTransparency = 0x0000c35f,
        FormatProperty_EndArrowStyle = 0x0000c360,
    }

    public enum GeometricVariationCmd_Params : int
    {
        GeometricVariationCmd_Param_Observable = 1,
        GeometricVariationCmd_Param_ViewEngine = 2,
        GeometricVariationCmd_Param_Index = 3,
    }

    public enum HomeCmd_Params : int
    {
        HomeCmd_Param_ViewEngine = 1,
        HomeCmd_Param_Presenter = 2,
        HomeCmd_Param_Target = 3,
    }

    /// <summary>
    /// An IUnknown-based interface, so calls bind through vtable slots in declaration order and not
    /// through IDispatch. Reordering its members would change which slot each call reaches.
    /// </summary>
    [ComImport]
    [GuidAttribute("1222F2F5-36B7-4A5B-A72D-5AA26B032F27")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdAdvControlGuest
    {
        /// <summary>
        /// The value is marshaled as a bare IUnknown pointer in both directions, so any COM object
        /// can be stored or read here.
        /// </summary>
        [DispIdAttribute(0x60010000)]
        object HostAdvControl
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.IUnknown)]
            set;
        }
    }

    /// <summary>
    /// A dual interface, callable both through its vtable and through IDispatch by the DispIds
    /// given. The public properties are read-only, and the underscore-prefixed members are the only
    /// way to set them.
    /// </summary>
    [ComImport]
    [GuidAttribute("92ABF954-74B1-410A-AFEF-8FCC53FB9655")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAdBookmark
    {
        /// <summary>
        /// Returned as an IDispatch object, so callers reach the child items through late binding.
        /// </summary>
        [DispIdAttribute(1)]
        object Children
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(1)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }

        [DispIdAttribute(2)]
        string Href
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(2)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
        }

        [DispIdAttribute(3)]
        string Name
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(3)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Write-only and under its own DispId (50), separate from the readable Href (2). Reading
        /// and writing the link therefore use different member names.
        /// </summary>
        [DispIdAttribute(50)]
        string _Href
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(50)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }

        [DispIdAttribute(51)]
        string _Name
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(51)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }

        [DispIdAttribute(52)]
        object _Child
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(52)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }

        [DispIdAttribute(53)]
        object _Children
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(53)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Takes its argument as a VARIANT because of UnmanagedType.Struct on an object parameter.
        /// Unlike the property setters, it is a method with DispId 101.
        /// </summary>
        [DispIdAttribute(101)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _SetDwfBookmark([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pVal);
    }

    /// <summary>
    /// Parent can only be set and Parent_2 can only be read, each with its own DispId. Both are
    /// marshaled as VARIANTs, so the value need not be a COM object.
    /// </summary>
    [ComImport]
    [GuidAttribute("A7AEA01B-65E4-4119-B78C-6A7E3E09EEE8")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAdComProxy2 : IAdComProxy
    {
        [DispIdAttribute(0x60010000)]
        object Parent
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Struct)]
            set;
        }

        [DispIdAttribute(0x60020000)]
        object Parent_2
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAsAttribute(UnmanagedType.Struct)]
            get;
        }
    }

    /// <summary>
    /// A dual interface holding the state of one command. Enabled, Toggled and Visible can be read
    /// and written, while TriState and Restricted are read-only.
    /// </summary>
    [ComImport]
    [GuidAttribute("A15A152A-3F26-4C90-BC0F-EEFCD5869652")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IAdCommand
    {
        /// <summary>
        /// In COM interop signatures like this one, a bool is marshaled by default as a
        /// VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [DispIdAttribute(1)]
        bool Enabled
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(1)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(1)]
            [param: InAttribute()]
            set;
        }

        [DispIdAttribute(2)]
        bool Toggled
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(2)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(2)]
            [param: InAttribute()]
            set;
        }

        /// <summary>
        /// Read-only here, so whether a command is tri-state can only be observed from managed
        /// code, not changed.
        /// </summary>
        [DispIdAttribute(3)]
        bool TriState
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(3)]
            get;
        }

        [DispIdAttribute(4)]
        bool Visible
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(4)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(4)]
            [param: InAttribute()]
            set;
        }

        [DispIdAttribute(5)]
        bool Restricted
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispIdAttribute(5)]
            get;
        }
    }
}
