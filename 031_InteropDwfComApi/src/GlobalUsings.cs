// The content and markup-editor interfaces that this library's classes implement are declared in
// Interop.EModelViewer (032) and taken from there.
global using Interop.EModelViewer;
