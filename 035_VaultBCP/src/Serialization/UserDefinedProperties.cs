/*
 * UDPs collects UDP entries in insertion order and can be enumerated over them. GetResultsView
 * turns the entries into a map from definition id to value, and Log gathers one message per entry.
 * Each UDP holds a name, a value and a definition id, and its Log gives empty text for an unnamed
 * entry.
 */
using System.Collections;
using System.Collections.Generic;

namespace VaultBCP.Serialization
{
    public class UDPs : IEnumerable<UDP>
    {
        List<UDP> _udps = new List<UDP>();
        public System.Collections.Generic.Dictionary<long, object> GetResultsView()
        {
            System.Collections.Generic.Dictionary<long, object> ret = new System.Collections.Generic.Dictionary<long, object>();
            foreach (UDP p in _udps)
            {
                // Two entries with the same DefId make Add throw ArgumentException, so definition
                // ids must be unique here.
                ret.Add(p.DefId, p.Propval);
            }
            return ret;
        }
        public void Add(UDP udp)
        {
            _udps.Add(udp);
        }

        #region IEnumerable<UDP> Members

        public System.Collections.Generic.IEnumerator<UDP> GetEnumerator()
        {
            return _udps.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _udps.GetEnumerator();
        }
        #endregion

        public List<string> Log()
        {
            List<string> msgs = new List<string>();
            foreach (UDP udp in _udps)
            {
                // Unnamed entries add empty strings, so the list always has one item per entry.
                msgs.Add(udp.Log());
            }
            return msgs;
        }
    }
    public class UDP {
        public string Name;
        public object Propval;
        public long DefId;

        public UDP(string name, object propval, long defid)
        {
            Name = name;
            Propval = propval;
            DefId = defid;
        }
        public string Log()
        {
            if (Name == null || Name == "")
            {
                return "";
            }
            // A null value prints as "nothing"; any other value is formatted with its ToString.
            return string.Format("UDP {0} will be imported with a value of {1}", Name, Propval == null?"nothing":Propval);
        }
    }
}
