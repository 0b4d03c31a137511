namespace Connectivity.WebClient.Framework
{
    using System;
    using System.Web;
    using System.Collections.Generic;

    /// <summary>
    /// This class is used to decide how to sort the bread crumbs
    /// </summary>
    public class DefaultBreadCrumbComparer : IComparer<BreadCrumb>
    {
        #region IComparer<BreadCrumb> Members

        /// <summary>
        /// Returns 0 when both bread crumbs have the same level and id.
        /// Otherwise returns -1 when the level of x is greater, else 1.
        /// </summary>
        public int Compare(BreadCrumb x, BreadCrumb y)
        {
            // Same level with a different id falls through to 1, so two crumbs of equal level can
            // sit on the stack together.
            if ((x.Level == y.Level) && (x.Id == y.Id))
            {
                return 0;
            }
            // In Acquire x is the stack top and y the new crumb, so -1 means the top is deeper and
            // gets popped.
            if (x.Level > y.Level)
            {
                return -1;
            }
            return 1;
        }
        #endregion
    }

	public class BreadCrumb
	{
		/// <summary>
		/// A new Guid per instance lets Pop(Guid) remove one exact crumb even when several share
		/// the same Id.
		/// </summary>
		public Guid _id = Guid.NewGuid(); //unique id such that each bread crumb has a unique string
		public string Id = string.Empty;
		public int Level; // can be used to relate pages to each other
		public string Title = string.Empty;
		/// <summary>
		/// Defaults to -1; Acquire overwrites it with the caller's seedValue, and Pop lowers the
		/// new second crumb by 2.
		/// </summary>
		public int HistoryToPrevious = -1;
		public string Url = string.Empty;

		public BreadCrumb()
		{
		}

		public override string ToString()
		{
			return string.Format("{0} {1} {2} {3} {4} [{5}]", _id.ToString(), Id, Level.ToString(), Title, Url, HistoryToPrevious.ToString());
		}
	}

	// This class represents the Stack of <breadcrumbs> that are added when you traverse the pages
	public class BreadCrumbs
	{
		/// <summary>
		/// ToArray on a Stack returns the top first, so index 0 is the current crumb and index 1
		/// the previous one.
		/// </summary>
		private Stack<BreadCrumb> m_breadCrumbs = new Stack<BreadCrumb>();
        
		public BreadCrumbs()
		{
		}

        /// <summary>
        /// Gets the bread crumbs used in current user. If there is no
        /// bread crumbs for current user, a new bread crumbs will be created
        /// </summary>
		static public BreadCrumbs Load()
		{
			// load from storage
			BreadCrumbs bc = HttpContext.Current.Session["PSE_BREADCRUMBS"] as BreadCrumbs;
			// There is one trail per session, stored under a fixed session key and created on
			// first access.
			if (bc == null)
			{
				bc = new BreadCrumbs();
				HttpContext.Current.Session["PSE_BREADCRUMBS"] = bc;
			}
			return bc;
		}

		static public void Persist(BreadCrumbs breadcrumbs)
		{
		}

		/// <summary>
		/// The array is ordered top first, the reverse of the order the crumbs were pushed.
		/// </summary>
		public BreadCrumb[] ToArray()
		{
			return m_breadCrumbs.ToArray();
		}

        /// <summary>
        /// Clears all bread crumbs in current user
        /// </summary>
		public void Clear()
		{
			m_breadCrumbs.Clear();
		}

        /// <summary>
        /// Gets if current <see cref=" BreadCrumbs"/> has bread crumbs
        /// </summary>
		public bool IsEmpty()
		{
			return (0 == m_breadCrumbs.Count);
		}

        /// <summary>
        /// Adds a bread crumb into current bread crumbs
        /// </summary>
		public void Add(BreadCrumb bc)
		{
			// Same as Push; there is no ordering or duplicate check here, which Acquire does
			// instead.
			m_breadCrumbs.Push(bc);
		}

		public void Push(BreadCrumb bc)
		{
			m_breadCrumbs.Push(bc);
		}

        /// <summary>
        /// Gets the bread crumb for current user token
        /// </summary>
        /// <returns>If there is no bread crumb in current token, returns null</returns>
        public BreadCrumb Peek()
        {
            // Returns null instead of letting Stack.Peek throw on an empty stack, so Acquire can
            // loop until null.
            if (m_breadCrumbs.Count == 0)
            {
                return null;
            }
            return m_breadCrumbs.Peek();
        }

		public BreadCrumb Pop()
		{
			if (m_breadCrumbs.Count == 0)
			{
				return null;
			}
			// BreadCrumb is a class, so the array copy below holds the same objects and the -2
			// change reaches the stacked crumb.
			BreadCrumb popped = m_breadCrumbs.Pop();
			/* after removing the top breadcrumb - 
				then adjust the 2nd breadcrumb to account for having changed top breadcrumb by -2 */
			if( m_breadCrumbs.ToArray().Length>1)
				m_breadCrumbs.ToArray()[1].HistoryToPrevious += -2;

			return popped;
		}

		public BreadCrumb Pop(Guid breadCrumbId)
		{
			// The copy is top first, so walking it from the end re-pushes the survivors in their
			// old order.
			BreadCrumb[] bcs = m_breadCrumbs.ToArray();
			m_breadCrumbs.Clear();

			for (int i = (bcs.Length - 1); i >= 0; i--)
			{
				BreadCrumb bc = bcs[i];
				if (bc._id != breadCrumbId)
				{
					m_breadCrumbs.Push(bc);
					continue;
				}
				System.Diagnostics.Debug.Assert(bc._id == breadCrumbId);
				// Crumbs above the match are never re-pushed, so the match and everything above it
				// are removed. With no match the whole stack is rebuilt and null returned.
				return bc;
			}
			return null;
		}

		public BreadCrumb Get(string id)
		{
			// Enumeration starts at the top, so the most recent crumb with this id wins.
			foreach (BreadCrumb bc in m_breadCrumbs)
			{
				if (bc.Id == id)
				{
					return bc;
				}
			}
			return null;
		}

		public BreadCrumb Acquire(int level, string id, string title, int seedValue)
		{
			// Passes an empty url and a null comparer, so DefaultBreadCrumbComparer is used.
			return Acquire(level, id, title, "", seedValue, null);
		}

        /// <summary>
        /// Creates a new <code>BreadCrumb</code> with given paramenters and checks if this bread crumb
        /// can be added into <see cref="BreadCrumbs"/>. If so, adds the bread crumb into 
        /// and returns it. Otherwise, returns the existing bread crumb that matches the new one
        /// </summary>
		public BreadCrumb Acquire(int level, string id, string title, string url, int seedValue, IComparer<BreadCrumb> iComparer)
		{
			if (iComparer == null)
				iComparer = new DefaultBreadCrumbComparer();

            BreadCrumb bc = null;

			bc = new BreadCrumb();
			bc.Level = level;
			bc.Id = id;
			bc.Title = title;
			bc.HistoryToPrevious = seedValue;
			bc.Url = url;

			// Always reset when we are adding a first level page
			if (1 == bc.Level)
			{
				// A level 1 page starts a new trail, so any existing crumbs are discarded.
				Clear();
				this.Push(bc);
				return bc;
			}

			BreadCrumb tbc = Peek();
			// Example with the default comparer: stack ITEM_LIST(1), ITEM_PREVIEW(2),
			// CONFIGURATIONEDIT(3), acquiring SEARCH(2). Level 3 is popped, ITEM_PREVIEW compares
			// as 1 because its id differs, and SEARCH is pushed.
			while (tbc != null)
			{
				int result = iComparer.Compare(tbc, bc);
				if (result < 0)
				{
					// This Pop also applies the HistoryToPrevious -2 adjustment to the crumb that
					// becomes second.
					Pop();
					tbc = Peek();
				}
				else if(result == 0)
				{
					return tbc;
				}
				else if (result > 0)
				{
					Push(bc);
					return bc;
				}
			}
			// Reached only after every crumb was popped, so the new crumb becomes the only one.
			Push(bc);
			return bc;
        }

        /// <summary>
        /// Gets the bread crumb right before current bread crumb
        /// </summary>
		public BreadCrumb GetPrevious(BreadCrumb bc)
		{
			BreadCrumb[] list = m_breadCrumbs.ToArray();
			// Returns the crumb just below the top regardless of the argument, or null with fewer
			// than two crumbs.
			if (list.Length < 2)
			{
				return null;
			}
			return list[1];
		}
	}
}
