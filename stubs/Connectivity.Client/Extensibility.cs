// Stands in for the extension framework (Autodesk.Connectivity.Extensibility.Framework): the error an extension raises.
using System;

namespace Autodesk.Connectivity.Extensibility.Framework
{
    public class ExtensionException : Exception
    {
        public ExtensionException(string message) : base(message) { }
        public ExtensionException(string message, Exception innerException) : base(message, innerException) { }
    }
}
