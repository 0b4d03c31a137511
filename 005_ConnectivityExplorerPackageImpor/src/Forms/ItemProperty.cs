/*
 * Holds one field name and its text value as a plain pair, which the class stores and returns
 * unchanged. Both properties start as null until set, and the setters accept any string, including
 * null or empty.
 */
using Connectivity.Explorer;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    public class ItemProperty
    {
        public ItemProperty()
        {
        }

        private string m_fieldName;
        /// <summary>
        /// The field Name
        /// </summary>
        public string FieldName
        {
            get
            {
                return m_fieldName;
            }
            set
            {
                m_fieldName = value;
            }
        }

        private string m_fieldValue;
        /// <summary>
        /// The field value
        /// </summary>
        public string FieldValue
        {
            get
            {
                return m_fieldValue;
            }
            set
            {
                m_fieldValue = value;
            }
        }
    }
}
