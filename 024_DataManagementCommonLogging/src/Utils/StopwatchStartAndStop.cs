/*
 * Starts the given stopwatch on construction and stops it on disposal, so a using block times its
 * own body; Start does not reset, so repeated blocks add to the same elapsed total.
 */
using System;
using System.Diagnostics;

namespace DataManagement.Common.Logging.Utils
{
    public class StopwatchStartAndStop : IDisposable   
    {
        public StopwatchStartAndStop(Stopwatch stopWatch)
        {
            // A null argument throws at the Start call below, so the null check in Dispose only
            // matters if the property is set to null afterwards.
            this.Stopwatch = stopWatch;
            this.Stopwatch.Start();
        }

        public Stopwatch Stopwatch { get; set; }   

        #region Implementation of System.IDisposable
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing,
        /// or resetting resources.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            if (Stopwatch != null)
            {
                Stopwatch.Stop();
            }
        }
        #endregion
    }
}
