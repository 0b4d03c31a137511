/*
 * Adds the item master node to the explorer. The object type is also its own tree node provider
 * and its own URI resolver for the "vaultitempath" scheme. Every resolved URI gives a new
 * ItemMaster, and every URI it produces is the fixed scheme followed by "$", so all references
 * point to the same root. The content view is created the first time it is needed and then shared
 * by all instances.
 */
using System;
using Connectivity.Explorer.Framework;
using Autodesk.Connectivity.WebServices;
using Connectivity.Request.Foundation.Requests;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Runtime;
using Connectivity.Common;
using Connectivity.Explorer.Foundation;
using Connectivity.Services.ChangeOrder;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Item;

namespace Connectivity.Explorer.Item
{
    public class ItemMasterObjectType : IExplorerObjectType, ITreenodeProvider, IObjectResolver
    {
        private ViewProvider m_viewProvider;
        /// <summary>
        /// The saved-search folder holds item revision results, not item masters.
        /// </summary>
        private SaveSearchFolder m_SearchFolder = new SaveSearchFolder(typeof(ItemRevisionExplorerObject));
        private readonly string URIscheme = "vaultitempath:";

        public ItemMasterObjectType()
        { }

        #region IExplorerObjectType interface
        public override Type Type { get { return typeof(ItemMaster); } }

        public override ITreenodeProvider TreenodeProvider { get { return this; } }

        /// <summary>
        /// The instance argument is ignored. The first call creates the ItemMasterControl and its
        /// ViewProvider, and later calls return that same provider.
        /// </summary>
        public override IViewProvider ContentViewProvider(IExplorerObject instance)
        {
            if (m_viewProvider == null)
            {
                IExplorerControl ctl = new ItemMasterControl();
                m_viewProvider = new ViewProvider(ctl, true);
            }

            return m_viewProvider;
        }

        public override IObjectResolver ObjectResolver { get { return this; } }

        #endregion

        #region ITreenodeProvider interface
        /// <summary>
        /// When the enablement cache reports items as disabled, this returns null and no root node
        /// is shown.
        /// </summary>
        public IExplorerTreenode GetRootnode()
        {
            if (Document.ItemCOUIEnablementCache.Instance.ItemEnabled)
            {
                return new ItemMaster();
            }
            return null;
        }

        public IExplorerTreenode GetSearchFolder()
        {
            return m_SearchFolder;
        }

        /// <summary>
        /// The type for item revisions is looked up in the application's type manager by its
        /// explorer object class.
        /// </summary>
        public Connectivity.Explorer.Framework.IExplorerObjectType GetContainedType()
        {
            return ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)];
        }

        #endregion

        #region IObjectResolver interface

        #region Implement IExplorerObject URI "vaultitempath:" schemes
        /// <summary>
        /// Strips the trailing colon, so the array's only entry is "vaultitempath". A new array is
        /// created on each call.
        /// </summary>
        public string[] URISchemes
        {
            get
            {
                return new string[] { this.URIscheme.TrimEnd(':') };
            }
        }

        /// <summary>
        /// Any uri, whatever it holds, gives a fresh ItemMaster.
        /// </summary>
        public IExplorerObject ResolveObject(string uri)
        {
            // uri: vaultitempath:
            return new ItemMaster();
        }

        /// <summary>
        /// Both arguments are ignored, and the result is always "vaultitempath:$".
        /// </summary>
        public string GetObjectURI(IExplorerObject current, IExplorerObject container)
        {
            // Construct return URI to be: vaultitempath:
            return this.URIscheme + "$";
        }
        #endregion

        #region Implement IExplorerObject Image

        public string GetObjectImageMetaData(IExplorerObject current, IExplorerObject container)
        {
            return string.Empty;
        }

        /// <summary>
        /// Every uri and metaData gets the same 16-pixel item master image.
        /// </summary>
        public ImageInfo ResolveObjectImage(string uri, string metaData)
        {
            return Connectivity.Explorer.Framework.FrameworkImages.GetImageInfo(Connectivity.Explorer.Framework.FrameworkImages.ImageIds16.imgItemMaster);
        }

        #endregion


        #endregion
    }
}
