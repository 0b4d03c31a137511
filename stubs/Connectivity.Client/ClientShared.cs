// Stands in for the shared client dialogs' data (Connectivity.ClientShared.Doc.Presentation.API.Dialogs):
// the outcome per entity of a bulk property edit.
using System;
using System.Collections.Generic;

namespace Connectivity.ClientShared.Doc.Presentation.API.Dialogs
{
    /// <summary>The outcome of one property of one entity: success, or the message why not.</summary>
    public class Result
    {
        public Result(string entityName, string propertyName, bool success, object oldValue, object newValue, string message)
        {
            EntityName = entityName;
            PropertyName = propertyName;
            Success = success;
            OldValue = oldValue;
            NewValue = newValue;
            Message = message;
        }

        public string EntityName { get; private set; }
        public string PropertyName { get; private set; }
        public bool Success { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
        public string Message { get; private set; }
    }

    /// <summary>Why an entity could not be reserved for edit.</summary>
    public class RequestStringInformation
    {
        public RequestStringInformation(string title, string message) { Title = title; Message = message; }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public override string ToString() { return Message; }
    }
}
