/*
 * Windows form holding a DiagUI field plus a static helper that launches a program through the
 * shell and reports whether it is still running two seconds later.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using TalnoVel;
using static TalnoVel.Utility;
using System.Diagnostics;

namespace ScriptTool.Forms
{
  public class EDMUI : Form
  {
    public DiagUI ui;

    public EDMUI()
    {
      this.ui = 0;
    }

    public static bool runReadme(string exeFile, string args)
    {
      bool s = true;

      try
      {
        string str = string.Empty;
        str = args;
        char[] arr = new char[] { ' ', '[', ']', '{', '}','(',')' }; // check for existing of space or special cgars
        // Quoting keeps the argument as one token, e.g. my file.txt becomes "my file.txt", while
        // readme.txt passes unchanged.
        if (args.IndexOfAny(arr) > -1)
        {
          str = "\"" + args + "\"";
        }
        else
        {
          str = args;
        }

        ProcessStartInfo info = new ProcessStartInfo(exeFile, str);
        info.CreateNoWindow = false;
        info.UseShellExecute = true;
        Process pro = Process.Start(info);
        Thread.Sleep(2000);
        // A process that closed within the two-second wait counts as a failed launch.
        if (pro.HasExited)
        {
          s = false;
        }
      }
      catch (Exception ex)
      {
        // Launch errors are logged under a localized title and shown to the user.
        s = false;
        ErrorLogItem item = new ErrorLogItem();
        item.Title = ResourceFile.GetString("LOG_InstallError");
        item.Message = ex.Message;
        LogUtil.Instance.WriteMessage(item);

        MessageBox.Show(ex.Message);
      }

      return s;
    }
  }
}
