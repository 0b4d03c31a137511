// The interfaces that the model viewer's type library declares under the same IIDs (ITool4, IAdViewer,
// IAdObject, IAdUiControlPrivate, ...) are taken from Interop.EModelViewer rather than declared twice.
global using Interop.EModelViewer;
