using Connectivity.Services.Item;



namespace Connectivity.Explorer.Package.ImportExport.Server
{
    /// <SUMMARY>
    /// This class represents a Search condition for searching items.
    /// </SUMMARY>
    public class SearchCondition
    {
        /// <SUMMARY>
        /// This enum represents type of property to be considered while searching items.
        /// </SUMMARY>
        public enum PropertySearchType
        {
            SingleProperty,
            AllProperties,
        }

        /// <summary>
        /// The wrapper holds no state of its own; every property reads and writes this server
        /// object, so changes show up at once in what ConvertToWeb returns.
        /// </summary>
        private Connectivity.Services.Item.SearchCondition m_serverState;

        public SearchCondition()
        {
            // Created here so that the object is never null; a SearchCondition can be handed out
            // and converted without any property being set first.
            m_serverState = new Connectivity.Services.Item.SearchCondition();
        }

        /// <SUMMARY>
        /// This method returns ServerState of SearchCondition in Web format.
        /// </SUMMARY>
        public Connectivity.Services.Item.SearchCondition ConvertToWeb()
        {
            // Returns the wrapped object itself, not a copy, so edits made to the result
            // afterwards also change this SearchCondition.
            return m_serverState;
        }

        /// <SUMMARY>
        /// This property represents Property definition ID in SearchCondition.
        /// </SUMMARY>
        public long PropertyDefinitionID
        {
            get
            {
                return m_serverState.PropertyDefinitionID;
            }
            set
            {
                m_serverState.PropertyDefinitionID = value;
            }
        }

        /// <SUMMARY>
        /// This property represents Search operator in SearchCondition.
        /// </SUMMARY>
        public long SearchOperator
        {
            get
            {
                return m_serverState.SearchOperator;
            }
            set
            {
                m_serverState.SearchOperator = value;
            }
        }

        /// <SUMMARY>
        /// This property represents Search Text in SearchCondition.
        /// </SUMMARY>
        public string SearchText
        {
            get
            {
                return m_serverState.SearchText;
            }
            set
            {
                m_serverState.SearchText = value;
            }
        }

        /// <SUMMARY>
        /// This property represents Search property type in SearchCondition.
        /// </SUMMARY>
        public PropertySearchType PropSearchType
        {
            get
            {
                // Only AllProperties is checked; any other server value is reported as
                // SingleProperty, so a new server enum member would quietly read as
                // SingleProperty.
                if (m_serverState.PropSearchType == Connectivity.Services.Item.SearchCondition.PropertySearchType.AllProperties)
                {
                    return PropertySearchType.AllProperties;
                }
                else
                {
                    return PropertySearchType.SingleProperty;
                }
            }
            set
            {
                // Every value except AllProperties, including an out-of-range cast, is stored as
                // SingleProperty, so a round trip never gives the server an unknown value.
                if (value == PropertySearchType.AllProperties)
                {
                    m_serverState.PropSearchType = Connectivity.Services.Item.SearchCondition.PropertySearchType.AllProperties;
                }
                else
                {
                    m_serverState.PropSearchType = Connectivity.Services.Item.SearchCondition.PropertySearchType.SingleProperty;
                }
            }
        }
    }
}
