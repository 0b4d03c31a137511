/*
 * Two script runners derived from BSBase both load their command list from
 * CommandFactory.GetList(), differing only in the static CheckCommand.DialogStyle they set.
 * Because that setting is static and shared, whichever constructor ran last decides it for every
 * check.
 */
using System.Collections.Generic;
using TalnoVel;

namespace ScriptTool
{
  public class DiagnosticChecks : BSBase
  {

    public DiagnosticChecks(string assembly)
      : base("DiagTool", assembly)
    {
      CheckCommand.DialogStyle = CheckDialogStyle.None;
      this.InstallName = string.Empty;

      this.RunScript.AddRange(CommandFactory.GetList());
    }

    public override ErrorCodes Run()
    {
      ErrorCodes code = ErrorCodes.eSuccess;
      foreach (BSCommand com in this.RunScript)
      {
        // Each command receives the previous command's code, so the result is whatever the last
        // command returns; an empty script returns eSuccess.
        code = com.Run(code);
      }
      
      LogUtil.Instance.SaveLog();

      return code;
    }
  }

  public class Precheck : BSBase
  {
    public Precheck(string assembly)
      : base("PreChecks", assembly)
    {
      CheckCommand.DialogStyle = CheckDialogStyle.AsConfigFile;
      this.RunScript.AddRange(CommandFactory.GetList());
    }
  }
}
