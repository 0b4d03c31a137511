#region  Using Directives

using System.Management;


#endregion

namespace TalnoVel
{
    #region FailureChecksCommand
    public class FailureChecksCommand : CheckCommand
    {	// Constructor
        // Let CheckCommand deal with checkType, displayname.
        public FailureChecksCommand( string checkType, string displayname )
            : base( checkType, displayname )
        {
        }

        #region  Methods

        // Run Failure checks only when a failure has been reported.
        public override ErrorCodes Run( ErrorCodes status )
        {
            // Any status other than FAILURE passes through unchanged, and the checks in
            // CheckCommand never run.
            if( status != ErrorCodes.FAILURE )
            {
                return status;
            }

            return base.Run( status );
        }
        #endregion

    }
    #endregion

}
