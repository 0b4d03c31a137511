namespace Interop.EPlotViewer
{
    using System;
    using System.Runtime.InteropServices;

    // Declarations of this type library that the other files use and neither this part nor
    // Interop.EModelViewer holds. A co-class interface carries the IID of its class's default
    // interface (the first one the class lists) and adds nothing to it. Where that IID is not
    // known here (ILayersCtrl2), the interfaces are declared without [ComImport], with only the
    // members their users need.

    [ComImport, Guid("071BFDF4-F8D1-403B-89E0-4ECE6CDC3E37"), CoClass(typeof(CAdObjectNodeClass))]
    public interface CAdObjectNode : IAdPageObjectNode5
    {
    }

    [ComImport, Guid("24F18BC8-692F-423C-B054-5D3D72237255"), CoClass(typeof(CAdPagePaperClass))]
    public interface CAdPagePaper : IAdPagePaper
    {
    }

    [ComImport, Guid("01313ACE-F485-4D10-8FF2-E6D5313527DF"), CoClass(typeof(CAdPageViewClass))]
    public interface CAdPageView : IAdPageView
    {
    }

    [ComImport, Guid("A817E7A2-43FA-11D0-9E44-00AA00B6770A"), CoClass(typeof(CCompRegClass))]
    public interface CCompReg : IComponentRegistrar
    {
    }

    [ComImport, Guid("ED0BFCFD-9057-4DBB-94F3-60462FDD2198"), CoClass(typeof(CIntelliZoomToolClass))]
    public interface CIntelliZoomTool : ITool4
    {
    }

    [ComImport, Guid("ED0BFCFD-9057-4DBB-94F3-60462FDD2198"), CoClass(typeof(CPanToolClass))]
    public interface CPanTool : ITool4
    {
    }

    [ComImport, Guid("ED0BFCFD-9057-4DBB-94F3-60462FDD2198"), CoClass(typeof(CSelectToolClass))]
    public interface CSelectTool : ITool4
    {
    }

    [ComImport, Guid("ED0BFCFD-9057-4DBB-94F3-60462FDD2198"), CoClass(typeof(CZoomRectToolClass))]
    public interface CZoomRectTool : ITool4
    {
    }

    [ComImport, Guid("ED0BFCFD-9057-4DBB-94F3-60462FDD2198"), CoClass(typeof(CZoomToolClass))]
    public interface CZoomTool : ITool4
    {
    }

    [ComImport, Guid("ED0BFCFD-9057-4DBB-94F3-60462FDD2198"), CoClass(typeof(SteeringWheel2DToolClass))]
    public interface SteeringWheel2DTool : ITool4
    {
    }

    public interface CLayersCtrl : ILayersCtrl2
    {
    }

    public interface ILayersCtrl
    {
        void SetViewer([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);

        void SetFocus();
    }

    public interface ILayersCtrl2
    {
    }

    public interface IAdEPlotSection
    {
    }
}
