// Stands in for the explorer's administration dialog contracts (Connectivity.Explorer.Admin): the
// tabs add-ins put into the vault settings dialog.
using System;
using System.Windows.Forms;

namespace Connectivity.Explorer.Admin
{
    /// <summary>Which settings a tab is for (and which rights they take).</summary>
    public enum AdminToolRightsTypeEnum { Application, Vault, Server }

    /// <summary>A settings control that prepares itself for the user's rights; false hides it.</summary>
    public interface IAdminInitializer
    {
        bool Initialize(AdminToolRightsTypeEnum rightsType);
    }

    /// <summary>A tab of the vault settings dialog.</summary>
    public class AdminTab : UserControl
    {
        public virtual string Label { get { return Name; } }
        public virtual string HelpKeyword { get { return null; } }
        public virtual AdminToolRightsTypeEnum AdminTabType { get { return AdminToolRightsTypeEnum.Application; } }
    }
}
