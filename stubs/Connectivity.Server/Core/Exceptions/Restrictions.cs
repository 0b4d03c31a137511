// Stand-in for the server core's Connectivity.Core.Exceptions.Restrictions: the reasons why an operation
// cannot be done (e.g. ProductRestriction), listed to the caller or thrown as one coded error.
using System.Collections;

namespace Connectivity.Core.Exceptions
{
    public partial class Restrictions : EncodableException, IEnumerable
    {
        /// <summary>The error code of a thrown set of restrictions.</summary>
        public const int RestrictionsOccurred = 1700;

        readonly ArrayList items = new ArrayList();

        public Restrictions() : base(RestrictionsOccurred) { }

        public void Add(object restriction) { items.Add(restriction); }

        public int Count { get { return items.Count; } }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        /// <summary>The restriction codes and parameters, sent as the error's parameters.</summary>
        public override string Message
        {
            get
            {
                var text = new System.Text.StringBuilder("[" + Code + "]");
                foreach (object r in items)
                    text.Append(" ").Append(r);
                return text.ToString();
            }
        }
    }
}
