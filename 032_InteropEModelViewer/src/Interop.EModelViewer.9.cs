/*
 * Declares the vocabulary a caller uses to talk to a native model viewer through COM. It has bit
 * values for the operations an item permits, projection modes, a tool interface bound to an
 * existing COM object, and integer keys that name the argument slots of many viewer commands.
 * Through ITool4 a caller passes VARIANT-wrapped instance, control and canvas objects to Init,
 * forwards window input as method calls, and reads tool state back through out parameters. The
 * parameter enums hold no state, so the managed and native sides must agree on every number.
 */
namespace Interop.EModelViewer
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// Each nonzero value is a distinct bit, so permissions combine with bitwise OR. For example,
    /// EnableDelete | EnableCopy gives 3, and (value &amp; Operation_EnableCopy) != 0 tests for one
    /// of them.
    /// </summary>
    public enum OperationFlag : int
    {
        
        /// <summary>
        /// Zero means no bit is set, so it cannot be detected with a bitwise AND test and must be
        /// compared with equality.
        /// </summary>
        Operation_Unknown = 0,
        
        Operation_EnableDelete = 1,
        
        Operation_EnableCopy = 2,
        
        Operation_EnableViewnode = 4,
        
        Operation_NotOwnMetaData = 8,
    }
    
    /// <summary>
    /// Projection mode constants
    /// </summary>
    public enum ProjectionEnum : int
    {
        
        /// <summary>
        /// Orthographic projection.
        /// </summary>
        Orthographic = 0,
        
        /// <summary>
        /// Perspective projection.
        /// </summary>
        Perspective = 1,
    }
    
    /// <summary>
    /// ComImport with an IUnknown-based layout binds each member to a vtable slot in declaration
    /// order. Inserting, removing or reordering members therefore makes calls land on the wrong
    /// native method. Because the methods return void and keep default signature handling, a
    /// failing HRESULT from the native side surfaces as an exception.
    /// </summary>
    [
        ComImport,
        Guid("ED0BFCFD-9057-4DBB-94F3-60462FDD2198"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface ITool4
    {
        /// <summary>
        /// OnEnter, OnExit and OnDraw take no arguments, so any state they act on must already be
        /// held by the native object, for example from Init.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnEnter();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnExit();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDraw();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Activate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Deactivate();
        
        /// <summary>
        /// The button handlers receive the pointer position as two ints, so a caller must convert
        /// coordinates before calling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLeftButtonDown([In] int nX, [In] int nY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLeftButtonUp([In] int nX, [In] int nY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMiddleButtonDown([In] int nX, [In] int nY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMiddleButtonUp([In] int nX, [In] int nY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRightButtonDown([In] int nX, [In] int nY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRightButtonUp([In] int nX, [In] int nY);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseMove([In] int nX, [In] int nY);
        
        /// <summary>
        /// The wheel delta is a 16-bit short, so any wheel amount outside -32768 to 32767 must be
        /// clamped before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMouseWheel([In] int nX, [In] int nY, [In] short nDelta);
        
        /// <summary>
        /// Each navigation key handler takes only a short step amount and no position, unlike the
        /// mouse handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnUpArrow([In] short nDelta);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDownArrow([In] short nDelta);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLeftArrow([In] short nDelta);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRightArrow([In] short nDelta);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPageUp([In] short nDelta);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPageDown([In] short nDelta);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnMinus([In] short nDelta);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPlus([In] short nDelta);
        
        /// <summary>
        /// State comes back through out parameters rather than return values, so a caller needs a
        /// local variable to read whether the tool is active.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsActive(out bool pIsActive);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsTransient(out bool pIsTransient);
        
        /// <summary>
        /// Both timer values are declared ref, so they are passed to the native method by pointer
        /// rather than by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTimer([In] ref uint wparam, [In] ref int lparam);
        
        /// <summary>
        /// Every object argument except the transmitter is marshalled as a VARIANT. The transmitter
        /// goes as a raw IUnknown pointer, and vTransient is a plain bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init(
                    [
                    In, 
                    MarshalAs(UnmanagedType.Struct)] object vInstance, 
                    [
                    In, 
                    MarshalAs(UnmanagedType.Struct)] object vControl, 
                    [
                    In, 
                    MarshalAs(UnmanagedType.IUnknown)] object pTransmitter, [In] bool vTransient, 
                    [
                    In, 
                    MarshalAs(UnmanagedType.Struct)] object vCanvas);
        
        /// <summary>
        /// The cursor is returned inside a VARIANT, so its managed type depends on what the native
        /// side puts there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cursor([MarshalAs(UnmanagedType.Struct)] out object pvCursor);
        
        /// <summary>
        /// The message and its two parameters arrive as 32-bit ints. The last argument is
        /// marshalled as an IDispatch pointer, so the object passed must expose IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCommand(
                    [In] int msg, [In] int wparam, [In] int lparam, 
                    [
                    In, 
                    MarshalAs(UnmanagedType.IDispatch)] object pHandled);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyDown([In] int wChar);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnKeyUp([In] int wChar);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnLButtonDblClick([In] int nX, [In] int nY);
        
        /// <summary>
        /// The new size is unsigned, so a negative width or height cannot be passed without an
        /// explicit conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSize([In] uint newWidth, [In] uint newHeight);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetInteractionMode(out int pMode);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        
        /// <summary>
        /// The token goes in as a VARIANT, and GetToolToken hands one back through an out
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetToolToken(
                    [
                    In, 
                    MarshalAs(UnmanagedType.Struct)] object vToolToken);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetToolToken([MarshalAs(UnmanagedType.Struct)] out object pvToolToken);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RenderFormat([In] uint cf);
        
        /// <summary>
        /// The tool tip is returned as a BSTR, which the marshaller turns into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetToolTip(
                    [MarshalAs(UnmanagedType.BStr)] out string pToolTip);
        
        /// <summary>
        /// The VARIANT is passed by reference, so the native method receives a pointer to it rather
        /// than a copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void _CObject(
                    [
                    In, 
                    MarshalAs(UnmanagedType.Struct)] 
                    ref object vObject);
    }
    
    /// <summary>
    /// These and the following command parameter enums give no underlying type, so each defaults to
    /// int. Most start numbering at 1.
    /// </summary>
    public enum InstanceVisibilityCmd_Params
    {
        InstanceVisibilityCmd_Param_ViewEngine = 1,
        InstanceVisibilityCmd_Param_SingleObject = 2,
        InstanceVisibilityCmd_Param_Objects = 3,
        InstanceVisibilityCmd_Param_Visible = 4,
    }
    
    public enum InvertSelectionCmd_Params
    {
        InvertSelectionCmd_Param_Control = 1,
        InvertSelectionCmd_Param_ObjectObserver = 2,
    }
    
    /// <summary>
    /// No values are given here, so numbering starts at 0. LightingName is 0 and ViewEngine is 3,
    /// unlike the enums that start at 1.
    /// </summary>
    public enum LOCMD_PARAMS
    {
        LightingOptions_CMD_LightingName,
        LightingOptions_CMD_LastLightingName,
        LightingOptions_CMD_LightingDescription,
        LightingOptions_CMD_ViewEngine,
    }
    
    public enum LockAttributeCmd_Params
    {
        LockAttributeCmd_Param_Observable = 1,
        LockAttributeCmd_Param_ViewEngine = 2,
        LockAttributeCmd_Param_Attribute = 3,
        LockAttributeCmd_Param_Lock = 4,
    }
    
    public enum ModellingMatrixCommand_Params
    {
        ModellingMatrixCommand_Param_Observable = 1,
        ModellingMatrixCommand_Param_ViewEngine = 2,
        ModellingMatrixCommand_Param_Matrix = 3,
    }
    
    public enum Move3dCmd_Params
    {
        Move3dCmd_Param_ID = 1,
        Move3dCmd_Param_DeltaX = 2,
        Move3dCmd_Param_DeltaY = 3,
        Move3dCmd_Param_DeltaZ = 4,
        Move3dCmd_Param_Page = 5,
    }
    
    /// <summary>
    /// This enum is also implicitly numbered from 0. Its eleven members run from ViewEngine = 0 to
    /// NewName = 10.
    /// </summary>
    public enum My3DViewsCmd_Params
    {
        My3DViewsCmd_Param_ViewEngine,
        My3DViewsCmd_Param_PrepViewNode,
        My3DViewsCmd_Param_MyViewNode,
        My3DViewsCmd_Param_TreeRoot,
        My3DViewsCmd_Param_PresentationNode,
        My3DViewsCmd_Param_CurrentIDByRef,
        My3DViewsCmd_Param_Dispatcher,
        My3DViewsCmd_Param_CmdType,
        My3DViewsCmd_Param_ViewsMediator,
        My3DViewsCmd_Param_ViewsProcessor,
        My3DViewsCmd_Param_NewName,
    }
    
    /// <summary>
    /// The keys run without gaps from 1 to 12, so the highest key also equals the number of
    /// parameters.
    /// </summary>
    public enum Polyline3dCmd_Params
    {
        Polyline3dCmd_Param_ID = 1,
        Polyline3dCmd_Param_OverlayLevel = 2,
        Polyline3dCmd_Param_Page = 3,
        Polyline3dCmd_Param_PointArray = 4,
        Polyline3dCmd_Param_Visible = 5,
        Polyline3dCmd_Param_Angle = 6,
        Polyline3dCmd_Param_RX = 7,
        Polyline3dCmd_Param_RY = 8,
        Polyline3dCmd_Param_IsSketch = 9,
        Polyline3dCmd_Param_Type = 10,
        Polyline3dCmd_Param_DoAddLabel = 11,
        Polyline3dCmd_Param_View = 12,
    }
    
    /// <summary>
    /// Projection mode, used by Projection Command
    /// </summary>
    public enum Projection_Params
    {
        
        /// <summary>
        /// Projection, either 1(Perspective) or 0(Orthographic)
        /// </summary>
        Projection_Param_State = 1,
        
        /// <summary>
        /// View engine
        /// </summary>
        Projection_Param_Control = 2,
    }
    
    /// <summary>
    /// LastData and CurrentData are separate keys, so a command can carry both the earlier and the
    /// new value of the same data.
    /// </summary>
    public enum PullApartCmd_Params
    {
        PullApartCmd_Param_Section = 1,
        PullApartCmd_Param_ViewEngine = 2,
        PullApartCmd_Param_LastData = 3,
        PullApartCmd_Param_CurrentData = 4,
        PullApartCmd_Param_Notify = 5,
    }
    
    /// <summary>
    /// Numbering starts at 20 rather than 1, so these keys do not overlap with low-numbered slots.
    /// </summary>
    public enum Rect3dCmd_Params
    {
        Rect3dCmd_Param_Width = 20,
        Rect3dCmd_Param_Height = 21,
        Rect3dCmd_Param_CenterX = 22,
        Rect3dCmd_Param_CenterY = 23,
        Rect3dCmd_Param_CenterZ = 24,
        Rect3dCmd_Param_Angle = 25,
        Rect3dCmd_Param_Cloud = 26,
        Rect3dCmd_Param_Visible = 27,
        /// <summary>
        /// This is one past the last key rather than a count. Eight parameters span 20 to 27, and
        /// this value is 28.
        /// </summary>
        Num_Rect3dCmd_Params = 28,
    }
    
    /// <summary>
    /// Numbering starts at 13, and the Num_ member follows the same one-past-the-last rule: keys 13
    /// and 14 give 15.
    /// </summary>
    public enum ReorderSectionsCmd_Params
    {
        ReorderSectionsCmd_Param_PlotOrder = 13,
        ReorderSectionsCmd_Param_DescOrder = 14,
        Num_ReorderSectionsCmd_Params = 15,
    }
    
    /// <summary>
    /// Each reset command enum from here to ResetTransparency has a single key, the view engine,
    /// with value 1.
    /// </summary>
    public enum ResetCameraCmd_Params
    {
        ResetCameraCmd_Param_ViewEngine = 1,
    }
    
    public enum ResetColor3DCmd_Params
    {
        ResetColor3DCmd_Param_ViewEngine = 1,
    }
    
    public enum ResetCuttingPlaneCmd_Params
    {
        ResetCuttingPlaneCmd_Param_ViewEngine = 1,
    }
    
    public enum ResetGeometricVariationCmd_Params
    {
        ResetGeometricVariationCmd_Param_ViewEngine = 1,
    }
    
    public enum ResetInstanceVisibilityCmd_Params
    {
        ResetInstanceVisibilityCmd_Param_ViewEngine = 1,
    }
    
    public enum ResetModellingMatrixCmd_Params
    {
        ResetModellingMatrixCmd_Param_ViewEngine = 1,
    }
    
    public enum ResetTextureMatrixCmd_Params
    {
        ResetTextureMatrixCmd_Param_ViewEngine = 1,
    }
    
    public enum ResetTransparencyCmd_Params
    {
        ResetTransparencyCmd_Param_ViewEngine = 1,
    }
    
    /// <summary>
    /// NavToSection and UndoNavToSection have separate keys, as do NewSectionName and NewOrder.
    /// Num_SectionCmd_Params is 7, one past the last key, which is 6.
    /// </summary>
    public enum SectionCmd_Params
    {
        SectionCmd_Param_Section = 1,
        SectionCmd_Param_NavToSection = 2,
        SectionCmd_Param_UndoNavToSection = 3,
        SectionCmd_Param_NewSectionName = 4,
        SectionCmd_Param_NewOrder = 5,
        SectionCmd_Param_SaveForUndo = 6,
        Num_SectionCmd_Params = 7,
    }
    
    /// <summary>
    /// These keys name the canvas view, the view engine and a plane ID. Each is an integer slot
    /// number, not the value itself.
    /// </summary>
    public enum SectionViewpointCmd_Params
    {
        SectionViewpointCmd_Param_CanvasView = 1,
        SectionViewpointCmd_Param_ViewEngine = 2,
        SectionViewpointCmd_Param_PlaneID = 3,
    }
    
    /// <summary>
    /// LastObjects and Objects have separate keys, so a select command can hold both the previous
    /// and the new selection.
    /// </summary>
    public enum Select3DCmd_Params
    {
        Select3DCmd_Param_Presenter = 1,
        Select3DCmd_Param_LastObjects = 2,
        Select3DCmd_Param_Objects = 3,
        Select3DCmd_Param_Section = 4,
        Select3DCmd_Param_ViewEngine = 5,
    }
    
    /// <summary>
    /// Direction and PanIncrement are separate keys, so the pan direction and the step size travel
    /// in different slots.
    /// </summary>
    public enum SingleShotPanCmd_Params
    {
        SingleShotPanCmd_Param_Presenter = 1,
        SingleShotPanCmd_Param_CanvasView = 2,
        SingleShotPanCmd_Param_Direction = 3,
        SingleShotPanCmd_Param_PanIncrement = 4,
    }
    
    /// <summary>
    /// ZoomFactor and ZoomIncrement have separate keys, 2 and 3, so a caller must put the zoom
    /// amount in the slot the command reads.
    /// </summary>
    public enum SingleShotZoomCmd_Params
    {
        SingleShotZoomCmd_Param_ViewEngine = 1,
        SingleShotZoomCmd_Param_ZoomFactor = 2,
        SingleShotZoomCmd_Param_ZoomIncrement = 3,
        SingleShotZoomCmd_Param_EModelPresenter = 4,
    }
}
