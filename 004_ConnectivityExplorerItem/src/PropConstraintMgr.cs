/*
 * Caches the property constraints that apply to items in a three-level dictionary keyed by
 * property definition id, constraint type and entity category id, plus a flat index by constraint
 * id. The singleton is built on first access and rebuilt whenever it is empty. A sign-in clears
 * the outer dictionary, so the next access also rebuilds it. Each build fetches all item property
 * definitions from the server. A lookup by id that misses triggers a full reload before it returns
 * null.
 */
using System;
using System.Collections.Generic;
using Connectivity.Application.VaultBase;
using Autodesk.Connectivity.WebServices;
using Connectivity.Common;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Requests;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;

namespace Connectivity.Explorer.Item
{
    public class PropConstraintMgr : Dictionary<long, Dictionary<PropertyConstraintType, Dictionary<long, PropertyConstraint>>>
    {
        private static PropConstraintMgr m_instance;
        // maintain index of PropertyConstraint by id
        private Dictionary<long, PropertyConstraint> m_hashIdToConstraint = new Dictionary<long, PropertyConstraint>();
        /// <summary>
        /// UpdateCache treats Update the same as Add.
        /// </summary>
        enum Operation
        {
            Add,
            Remove,
            Update
        }
        static PropConstraintMgr()
        { }
        /// <summary>
        /// The constructor loads first and then subscribes. Every new instance adds its own handler
        /// to AppSignin, and earlier instances keep theirs.
        /// </summary>
        private PropConstraintMgr()
            : base()
        {
            LoadAllConstraints();
            // when signed in, clear the cache to avoid using data of a different Vault connection
            VaultExplorerAppBase.Instance.AppSignin += OnVaultSignIn;
        }

        /// <summary>
        /// A count of zero also covers a server that returns no matching constraints. In that case
        /// every access builds a new manager and reloads from the server.
        /// </summary>
        public static PropConstraintMgr Instance
        {
            get
            {
                if ((m_instance == null) ||
                    (m_instance.Count == 0))
                {
                    m_instance = new PropConstraintMgr();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// A miss runs a complete Refresh and then checks again, so each lookup of an unknown id
        /// costs a full reload. Returns null if the id is still absent.
        /// </summary>
        public PropertyConstraint GetConstraintById(long id)
        {
            if (!m_hashIdToConstraint.ContainsKey(id))
            {
                // no constraint with id, don't create it, just refresh cache and see
                Refresh();
            }
            if (m_hashIdToConstraint.ContainsKey(id))
            {
                return m_hashIdToConstraint[id];
            }
            return null;
        }

        #region Load

        /// <summary>
        /// Both indexes are emptied before the reload, so a failed load leaves the cache empty.
        /// </summary>
        public void Refresh()
        {
            Clear();
            m_hashIdToConstraint.Clear();
            LoadAllConstraints();
        }

        /// <summary>
        /// Keeps a constraint only if it has the empty entity category or its category's associated
        /// entity class is "ITEM". All other constraints are skipped.
        /// </summary>
        private void LoadAllConstraints()
        {
            GetPropertyDefinitions defsRequest = new GetPropertyDefinitions(ConnectionManager.Instance.Connection, "ITEM");
            RequestRuntimeManager.Instance.RequestExecutor.Execute(defsRequest);
            foreach (PropertyDefinition def in defsRequest.Result.Values)
            {
                foreach (PropertyConstraint c in def.Constraints.GetAllConstraints())
                {
                    if (c.EntityCategory.ID == EntityCategory.EmptyCategory.ID ||
                        c.EntityCategory.AssociatedEntityClass.Id == "ITEM")
                    {
                        UpdateCache(c, Operation.Add);
                    }
                }
            }
        }

        #endregion
        #region Cache

        /// <summary>
        /// For Remove, the method walks down the levels and returns early at the first missing key.
        /// It then removes the entry, removes it from the id index, and prunes any level left
        /// empty. For Add, it creates missing levels and overwrites an existing entry with the same
        /// property definition, type and category. For example, two constraints with PropDefID 5,
        /// the same type and category 0 but ids 10 and 11 leave only id 11 in the tree, while the
        /// id index keeps both.
        /// </summary>
        private void UpdateCache(PropertyConstraint constraint, Operation operation)
        {
            if (operation == PropConstraintMgr.Operation.Remove)
            {
                if (!ContainsKey(constraint.PropDefID)) return;
                m_secondLevelTable = this[constraint.PropDefID];

                if (!m_secondLevelTable.ContainsKey(constraint.ConstraintType)) return;
                m_thirdLevelTable = m_secondLevelTable[constraint.ConstraintType];

                if (!m_thirdLevelTable.ContainsKey(constraint.EntityCategory.ID)) return;
                m_thirdLevelTable.Remove(constraint.EntityCategory.ID);
                if (m_hashIdToConstraint.ContainsKey(constraint.ID))
                    m_hashIdToConstraint.Remove(constraint.ID);
                // Cleanup zero counters
                if (m_thirdLevelTable.Count == 0)
                    m_secondLevelTable.Remove(constraint.ConstraintType);
                if (m_secondLevelTable.Count == 0)
                    this.Remove(constraint.PropDefID);
            }
            else
            {
                if (!ContainsKey(constraint.PropDefID)) this.Add(constraint.PropDefID, new Dictionary<PropertyConstraintType, Dictionary<long, PropertyConstraint>>());

                m_secondLevelTable = this[constraint.PropDefID];
                if (!m_secondLevelTable.ContainsKey(constraint.ConstraintType)) m_secondLevelTable.Add(constraint.ConstraintType, new Dictionary<long, PropertyConstraint>());

                m_thirdLevelTable = m_secondLevelTable[constraint.ConstraintType];
                if (!m_thirdLevelTable.ContainsKey(constraint.EntityCategory.ID)) m_thirdLevelTable.Add(constraint.EntityCategory.ID, constraint);
                else m_thirdLevelTable[constraint.EntityCategory.ID] = constraint;

                if (m_hashIdToConstraint.ContainsKey(constraint.ID))
                    m_hashIdToConstraint[constraint.ID] = constraint;
                else
                    m_hashIdToConstraint.Add(constraint.ID, constraint);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Only the outer dictionary is cleared, not the id index. The next Instance access sees a
        /// count of zero and builds a fresh manager.
        /// </summary>
        private void OnVaultSignIn(object sender, EventArgs e)
        {
            Clear();
        }

        #endregion

        /// <summary>
        /// Scratch references that UpdateCache reuses while walking the levels. They have no
        /// meaning between calls.
        /// </summary>
        private Dictionary<PropertyConstraintType, Dictionary<long, PropertyConstraint>> m_secondLevelTable;
        private Dictionary<long, PropertyConstraint> m_thirdLevelTable;
    }
}
