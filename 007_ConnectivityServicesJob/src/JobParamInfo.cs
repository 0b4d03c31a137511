/*
 * Holds one job parameter as an unchangeable name and string value pair, passed to and from the
 * job service.
 */
namespace Connectivity.Services.Job
{
    public class JobParamInfo
    {
        string m_name;
        string m_value;

        public JobParamInfo(string name, string value)
        {
            m_name = name;
            m_value = value;
        }

        public string Name
        {
            get { return m_name; }
        }

        public string Value
        {
            get { return m_value; }
        }
    }
}
