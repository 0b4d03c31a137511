/*
 * The exception this library raises, carrying a resource message and, when wrapping, the original
 * failure as its inner exception.
 */
using System;

namespace DynamoService
{
    [Serializable()]
    public class DynamoServiceException : Exception
    {
        public DynamoServiceException()
            : base()
        { }

        public DynamoServiceException(string message)
            : base(message)
        { }

        /// <summary>
        /// Together with [Serializable], this constructor lets the exception be rebuilt after it
        /// crosses a remoting boundary.
        /// </summary>
        public DynamoServiceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        public DynamoServiceException(string message, Exception innerException) 
            : base (message, innerException)
        { }
    }
}
