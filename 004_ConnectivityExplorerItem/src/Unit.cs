/*
 * Holds a measurement unit's id, name, symbol and conversion factor, which are set only through
 * the four-argument constructor and are read-only afterwards.
 */
namespace Connectivity.Explorer.Item
{
    public class Unit
    {
        private long m_id;
        private string m_name;
        private string m_symbol;
        private double m_conversionFactor;

        /// <summary>
        /// This constructor leaves Id and ConversionFactor at 0 and Name and Symbol null.
        /// </summary>
        public Unit()
        {

        }

        public Unit(long id, string name, string symbol, double factor)
        {
            m_id = id;
            m_name = name;
            m_symbol = symbol;
            m_conversionFactor = factor;
        }

        public long Id
        {
            get { return m_id; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public string Symbol
        {
            get { return m_symbol; }
        }

        public double ConversionFactor
        {
            get { return m_conversionFactor; }
        }

    }
}
