using System.Text;

namespace TalnoVel
{
    /// <summary>
    /// A collection of checks to be done
    /// </summary>
    public class PreCheckCommand : CheckCommand
    {
        /// <summary>
        /// Constructor for the checks
        /// </summary>
        public PreCheckCommand(string checkType, string displayname)
            : base(checkType, displayname)
        {
            // Replaces the operation text that the base constructor set, so the dialog shows the
            // precheck wording.
            OperationType = Utility.ResourceFile.GetString("PrecheckOperation");
        }
    }
}
