/*
 * Stateless pass-through that forwards saving, loading and testing of MSMQ settings to the static
 * ERPs calls; the constructor and Clear do nothing.
 */
using Connectivity.Services.Item;
using ERP = Connectivity.Explorer.Package.ImportExport.Objects.MSMQSettingsContent;

namespace Connectivity.Explorer.Item.Admin
{
    public class ERPMgr
    {
        public ERPMgr()
        {
        }

        public void Clear()
        {
        }

        public void SaveMSMQConfig(ERP erp)
        {
            ERPs.SaveMSMQConfig(erp);
        }

        public ERP GetMSMQConfig()
        {
            return ERPs.GetMSMQConfig();
        }

        public bool TestMSMQConfig(ERP erp)
        {
            return ERPs.TestMSMQConfig(erp);
        }
    }
}
