// The model viewer's interfaces that this library uses but does not declare (ITool4, IAdViewer, IAdObject,
// IAdUiControlPrivate, ...) are taken from Interop.EModelViewer; 19 others (IAdContent, IAdCommand,
// IAdViewerEvents, ...) are declared in both under the same IIDs, and this library uses its own copies.
global using Interop.EModelViewer;
