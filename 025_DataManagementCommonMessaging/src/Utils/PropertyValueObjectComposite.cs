namespace DataManagement.Common.Messaging.Utils
{
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// PropertyValueObjectComposite
    /// </summary>
    public class PropertyValueObjectComposite
    {
        /// <summary>
        /// Value resulting from ToStringObject  (of the composite);  this may get impacted
        /// by setting properties.
        /// </summary>
        private string m_stringValObject;

        /// <summary>
        /// Value resulting from ToString  (of the composite);  this may get impacted
        /// by setting properties.
        /// </summary>
        private string m_stringVal;

        /// <summary>
        /// list of properties
        /// </summary>
        private List<KeyValuePair<string, PropertyValueObject>> m_inputKeyValPairs = new List<KeyValuePair<string, PropertyValueObject>>();

        /// <summary>
        /// Constructor
        /// </summary>
        ///
        /// <param name="values">Values passed in as List of key value pairs.  The keys
        /// will be an ordinal (i.e., if 5 input values are passed, key strings will be
        /// "1", "2", "3", "4", "5"</param>
        public PropertyValueObjectComposite(object[] values)
        {
            // A null array leaves the list empty, so both string forms become an empty string.
            if (null == values)
            {
                return;
            }

            // Keys are ordinals starting at 1 in array order, so three values give keys "1", "2"
            // and "3"; a null entry is still added and prints as empty text.
            int counter = 0;

            foreach (object o in values)
            {
                this._AddKeyValuePair((++counter).ToString(), o);
            }
        }

        /// <summary>
        /// Constructor.  Input list of key value pairs will be added to message as-is.
        /// </summary>
        public PropertyValueObjectComposite(Dictionary<string, object> propNamesAndValuesDict)
        {
            if (null == propNamesAndValuesDict)
            {
                return;
            }

            // Pairs are added in the dictionary's enumeration order, which becomes the order of
            // the joined line.
            foreach (KeyValuePair<string, object> kv in propNamesAndValuesDict)
            {
                this._AddKeyValuePair(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// ToStringObject
        /// </summary>
        /// <returns>string</returns>
        public string ToStringObject()
        {
            if (this.m_inputKeyValPairs == null)
            {
                return string.Empty;
            }

            // Built once and cached; later changes to the items returned by Properties are not
            // reflected in this text.
            if (null == this.m_stringValObject)
            {
                StringBuilder sb = new StringBuilder();

                bool first = true;

                foreach (KeyValuePair<string, PropertyValueObject> kv in this.m_inputKeyValPairs)
                {
                    // Items are separated by a single semicolon with no trailing one, so two
                    // values give "[1] a;[2] b".
                    if (!first)
                    {
                        sb.Append(";");
                    }

                    string val = "[" + kv.Key + "] " + kv.Value.ToStringObject();

                    sb.Append(val);

                    first = false;
                }

                this.m_stringValObject = sb.ToString();
            }

            return this.m_stringValObject;
        }

        /// <summary>
        /// Override of ToString method.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            if (this.m_inputKeyValPairs == null)
            {
                return string.Empty;
            }

            // Same layout as ToStringObject, but each value uses ToString, which may trigger
            // serialization and caches its result per value.
            if (null == this.m_stringVal)
            {
                StringBuilder sb = new StringBuilder();

                bool first = true;

                foreach (KeyValuePair<string, PropertyValueObject> kv in this.m_inputKeyValPairs)
                {
                    if (!first)
                    {
                        sb.Append(";");
                    }

                    // Only the plain text of each value appears here; any serialized form is
                    // reached through Properties and GetStrings.
                    string val = "[" + kv.Key + "] " + kv.Value.ToString();

                    sb.Append(val);

                    first = false;
                }

                this.m_stringVal = sb.ToString();
            }

            return this.m_stringVal;
        }

        /// <summary>
        /// Properties
        /// </summary>
        public List<KeyValuePair<string, PropertyValueObject>> Properties()
        {
            // Returns the live list, not a copy, so callers can change the contents; the cached
            // strings are not rebuilt afterwards.
            return this.m_inputKeyValPairs;
        }

        /// <summary>
        /// _AddKeyValuePair
        /// </summary>
        private void _AddKeyValuePair(string key, object value)
        {
            // Each raw value is wrapped at add time, so its string forms are computed lazily and
            // cached inside the wrapper.
            this.m_inputKeyValPairs.Add(new KeyValuePair<string, PropertyValueObject>(key, new PropertyValueObject(value)));
        }
    }
}
