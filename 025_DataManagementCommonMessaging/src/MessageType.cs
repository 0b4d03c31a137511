namespace DataManagement.Common.Messaging
{
    /// <summary>
    ///  MessageType used to classify a given message.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Normal message  (just a log message)
        /// </summary>
        Normal,

        /// <summary>
        /// Message that delineates the beginning of a scope of code  (and will be paired
        /// with a corresponding End message for the same scope).  Scope message will be
        /// named such that it can be paired with its corresponding End message.
        /// </summary>
        Begin,

        /// <summary>
        /// Subclass of Begin.
        /// </summary>
        BeginNoChildren,

        /// <summary>
        /// End message type signifying the end of a given scope of code;  code reflection
        /// logic will detect any exception that is raised within a given scope block and
        /// add it to the End message.
        /// </summary>
        End,
    }
}
