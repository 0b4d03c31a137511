// Part of the stand-in desktop client shell: a dialog step that names a command of the add-in's
// configuration (e.g. Bom.ChangeQuantity) runs it as its context menu entry would, on the current
// selection (the context menus of the BOM tree open on a right click in a cell).
using System;
using Connectivity.Explorer.Framework;

namespace ExplorerHost
{
    public partial class Host
    {
        /// <summary>Runs the configured command of that id, as a menu runs it; false when no command has that id.</summary>
        static bool RunMenuCommand(string id)
        {
            CommandConfiguration.Command command = ExplorerApp.Application.CommandConfiguration.FindCommand(id);
            if (command == null)
                return false;
            ExplorerCommand cmd = command.GetInstance();
            ExplorerCommandContext context = ExplorerCommandContext.FromApplication(null);
            ExplorerCommand.CommandState state = new ExplorerCommand.CommandState();
            cmd.OnUpdate(context, ref state);
            if (!state.Enabled)
                throw new InvalidOperationException(id + " is not enabled here");
            cmd.OnExecute(context);
            context.ChangeList.Commit();
            return true;
        }
    }
}
