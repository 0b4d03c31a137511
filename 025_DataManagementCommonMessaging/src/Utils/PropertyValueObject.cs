namespace DataManagement.Common.Messaging.Utils
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// PropertyValueObject
    /// </summary>
    public class PropertyValueObject
    {
        /// <summary>
        /// HashSet used to determine if an type should be serialized to JSON before doing
        /// ToString operation.
        ///
        /// Built-in types as listed at: https://docs.microsoft.com/en-us/dotnet/csharp/language-reference/keywords/builtin-types
        /// </summary>
        private static readonly HashSet<Type> BuiltInTypes = new HashSet<Type>
        {
            typeof(bool), 
            typeof(byte), 
            typeof(sbyte), 
            typeof(char), 
            typeof(decimal),
            typeof(double), 
            typeof(float), 
            typeof(int), 
            typeof(uint), 
            typeof(long),
            typeof(ulong), 
            typeof(object), 
            typeof(short), 
            typeof(ushort), 
            typeof(string), 
        };

        /// <summary>
        /// GetStringsResult class. Returned from ToStringInternal.
        /// </summary>
        public class GetStringsResult
        {
            /// <summary>
            /// Constructor
            /// </summary>
            internal GetStringsResult(string toStringObjectResult, string toStringResult, bool isToStringResultAnError)
            {
                this.ToStringObjectResult = toStringObjectResult;
                this.ToStringResult = toStringResult;
                this.IsToStringResultAnError = isToStringResultAnError;
            }

            /// <summary>
            /// ToStringObjectResult property
            /// </summary>
            public string ToStringObjectResult
            {
                get;
                private set;
            }

            /// <summary>
            /// ToStringResult property
            /// </summary>
            public string ToStringResult
            {
                get;
                private set;
            }

            /// <summary>
            /// IsToStringResultAnError (if true, indicates that ToStringResult contains an error
            /// stack trace rather than a serialized object, which could happen if the object
            /// doesn't serialize successfully).
            /// </summary>
            public bool IsToStringResultAnError
            {
                get;
                private set;
            }
        }

        /// <summary>
        /// Cache resulting string version of Object.
        /// </summary>
        private string m_stringVal = string.Empty;

        /// <summary>
        /// Cache JSON serialized version of Object;  if Object is built-in primitive type like
        /// string or int, etc., then m_stringSerializedVal will be string.Empty.
        /// </summary>
        private string m_stringSerializedVal = string.Empty;

        /// <summary>
        /// Indicates whether serialization of m_stringSerializedVal had an issue (i.e., object has
        /// a cirular reference and is not serializable).
        /// </summary>
        private bool m_isStringSerializedValAnError;

        /// <summary>
        /// object used for thread locking on property Object.
        /// </summary>
        private object m_threadLock = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="val">object value</param>
        public PropertyValueObject(object val)
        {
            this.Object = val;
        }

        /// <summary>
        /// Object property
        /// </summary>
        public object Object
        {
            get;
            private set;
        }

        /// <summary>
        /// ToStringObject
        /// </summary>
        /// <returns>string</returns>
        public string ToStringObject()
        {
            // A null value gives an empty string rather than throwing.
            if (null == this.Object)
            {
                return string.Empty;
            }
            else if (this.Object is Exception)
            {
                // An exception is shown by its Message only, not its type or stack trace.
                return ((Exception)this.Object).Message;
            }
            else
            {
                return this.Object.ToString();
            }
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            if (null == this.Object)
            {
                return string.Empty;
            }

            // The lock keeps two threads from both building the cached text and serialized value
            // for the same instance at once.
            lock (this.m_threadLock)
            {
                // The cached text is rebuilt whenever it is empty, so an object whose ToString
                // gives an empty string is converted again on every call.
                if (string.IsNullOrEmpty(this.m_stringVal))
                {
                    bool serialized = false;
                    this.m_stringVal = this.ToStringObject();

                    // Serialization is tried only when configuration allows it and the runtime
                    // type is not in BuiltInTypes, so strings and numbers keep just their ToString
                    // text and the serialized value stays empty.
                    if (MessagingConfiguration.Instance().SerializeProperties
                            && !BuiltInTypes.Contains(this.Object.GetType()))
                    {
                        serialized = PropertyValueObjectSerializerManager
                                .SerializeObjectToString(this.Object, out this.m_stringSerializedVal);
                    }

                    // When serialization reports failure but still filled the out value, that text
                    // is kept and flagged as an error rather than a serialized object; an empty or
                    // whitespace value leaves the flag false.
                    if (!serialized)
                    {
                        if (!StringExtensions.IsNullOrWhiteSpace(this.m_stringSerializedVal))
                        {
                            this.m_isStringSerializedValAnError = true;
                        }
                    }
                    else if (this.m_stringVal.Length == this.m_stringSerializedVal.Length
                            && string.Compare(this.m_stringVal, this.m_stringSerializedVal, true) == 0)
                    {
                        this.m_stringSerializedVal = string.Empty;
                    }
                }
            }

            return this.m_stringVal;
        }

        /// <summary>
        /// GetStrings
        /// </summary>
        /// <returns>GetStringsResult</returns>
        public GetStringsResult GetStrings()
        {
            // Computed fresh on each call instead of read from the cached text, so it always
            // reflects the plain, unserialized form.
            string stringObject = this.ToStringObject();

            // Called only for its side effect: it fills the serialized value and error flag that
            // the result below reads.
            this.ToString();

            return new GetStringsResult(stringObject, this.m_stringSerializedVal, this.m_isStringSerializedValAnError);
        }
    }
}
