using System;

namespace Connectivity.Explorer.Item.Admin
{
    /// <summary>
    /// Holds one lifecycle rule name together with the text describing its action. Both values
    /// start as null until they are set.
    /// </summary>
    public class LifecycleRules
    {
         /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Standard constructor
        /// </summary>
        /// ----------------------------------------------------------------------------------------
        public LifecycleRules()
        {
    
        }
         
        /// <summary>
        /// The name of the rule
        /// </summary>
        private string m_rule;
        /// <summary>
        /// Name of the rule. It is stored as given, with no check for null or empty.
        /// </summary>
        public string Rule
        {
            get { return m_rule; }
            set {m_rule = value ; }
        }
    
        /// <summary>
        /// the description of the action of the rule
        /// </summary>
        private string  m_action;    
        /// <summary>
        /// Text describing the rule's action. It is stored as given.
        /// </summary>
        public string Action
        {
            get { return  m_action ; }
            set {  m_action =  value ; }
        }
            
    }
}
