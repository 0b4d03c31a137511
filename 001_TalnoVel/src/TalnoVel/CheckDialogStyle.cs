/*
 * Ways a check dialog can be shown; Standalone is 0.
 */
namespace TalnoVel
{
    public enum CheckDialogStyle
    {
        Standalone = 0,
        Wizard,
        WizardFirstStep,
        None,
        AsConfigFile
    }
}
