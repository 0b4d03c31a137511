/*
 * Wraps a string-keyed dictionary that can be made case-insensitive by lowercasing keys with the
 * invariant culture on every insert, update and lookup. Lookup returns T's default for a missing
 * key instead of throwing, and ReverseLookup finds a key by testing values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VaultBCP.Serialization
{
    public class LookupTable<T>
    {
        bool _caseInsensitive;
        System.Collections.Generic.Dictionary<string, T> _dictionary =
            new System.Collections.Generic.Dictionary<string, T>();

        public LookupTable(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, T>> contents, bool caseInsensitive)
        {
            _caseInsensitive = caseInsensitive;
            foreach (System.Collections.Generic.KeyValuePair<string, T> kvp in contents)
            {
                // Add throws on duplicate keys, including keys that differ only in case in
                // case-insensitive mode; null keys also throw.
                _dictionary.Add(_caseInsensitive ? kvp.Key.ToLowerInvariant() : kvp.Key, kvp.Value);
            }
        }

        public T Lookup(string key)
        {
            if(_caseInsensitive)
            {
                key = key.ToLowerInvariant();
            }
            if (!_dictionary.ContainsKey(key))
            {
                // A stored default value and a missing key look the same to the caller.
                return default(T);
            }
            return _dictionary[key];
        }

        public string ReverseLookup(Predicate<T> meetsCriteria)
        {
            // Gives the key of the first matching entry in dictionary order, which is already
            // lowercased in case-insensitive mode, or null when nothing matches.
            return _dictionary.FirstOrDefault((kval) => meetsCriteria(kval.Value)).Key;
        }

        public void Update(string key, T val)
        {
            // Unlike the constructor, this overwrites an existing key instead of throwing.
            _dictionary[_caseInsensitive ? key.ToLowerInvariant() : key] = val;
        }

        public IEnumerable<T> Values 
        {
            get {return _dictionary.Values;}
        }

    }
}
