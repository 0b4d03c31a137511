/*
 * Contract for objects that report a BreakVisualization flag.
 */
namespace Connectivity.VaultPro.Document.BusinessLogic
{ 
    interface IBreakVisualization
    {
        bool BreakVisualization
        {
            get;
        }
    }
}
