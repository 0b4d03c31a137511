using System.Collections.Generic;
using System.Windows.Forms;

using Connectivity.Application.VaultBase;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item.Admin
{
    /// <summary>
    /// For dwf watermark setting dialog.
    /// </summary>
    public class WatermarkSetupController
    {
        /// <summary>
        /// Get/Set Vault setting for Dwf watermark option
        /// </summary>
        public bool Enabled
        {
            // Each read and each write goes to the service on the current connection; nothing is
            // cached here.
            get
            {
                return ItemServices.Instance.GetEnableDWFWatermarking(ConnectionManager.Instance.Connection);
            }
            set
            {
                ItemServices.Instance.SetEnableDWFWatermarking(ConnectionManager.Instance.Connection, value);
            }          
        }

        /// <summary>
        /// To fetch DwfWatermark definitions from backend service
        /// </summary>
        /// <returns>DWFWatermarkList definitions</returns>
        public DWFWatermarkList GetDWFWatermarkDefinitions()
        {
            List<WatermarkingParameter> watermarkParameters = ItemServices.Instance.GetAllDWFWatermarkDefinitions(ConnectionManager.Instance.Connection);

            DWFWatermarkList Definitions = new DWFWatermarkList();
           
            // A null result from the service yields an empty list, never null.
            if (watermarkParameters != null)
            {
                for (int k = 0; k < watermarkParameters.Count; k++)
                {
                    WatermarkingParameterExplorerObject WMObject = new WatermarkingParameterExplorerObject(watermarkParameters[k]);
                    Definitions.Add(WMObject);
                }
            }
            return Definitions;
        }

        /// <summary>
        /// to Update DwfWatermark definitions
        /// </summary>
        /// <param name="dwfWatermarkList">Definitions</param>
        public void UpdateDWFWatermarkDefinitions(DWFWatermarkList dwfWatermarkList)
        {
            // A null or empty list skips the whole update, so the custom and property watermarks
            // are not sent either.
            if (dwfWatermarkList == null || dwfWatermarkList.Count == 0)
                return;

            //convert into wsm service know format
            List<WatermarkingParameter> delta = WatermarkingParameterExplorerObject.ToProxyArray(dwfWatermarkList);

            //to fill in the user customized watermark
            WatermarkingParameter customWM = CustomizeWatermarkDialog.CustomWatermark;

            // to fill in the property watermark if any
            WatermarkingParameter PropertyWatermark = CustomizeWatermarkDialog.PropertyWatermark;
            // Both extra watermarks come from static members of the dialog. Each one is added only
            // when it is not null. The property watermark is appended before the custom one, after
            // the converted list entries.
            if (PropertyWatermark != null)
                delta.Add(PropertyWatermark);

            if (customWM != null)
                delta.Add(customWM);
          
            // Now do finally update to backend
            ItemServices.Instance.UpdateDWFWatermarkDefinitions(ConnectionManager.Instance.Connection, delta);
        }
    }
}
