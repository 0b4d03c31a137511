// Stands in for the vault client application (Connectivity.Application.VaultBase): the application
// object add-ins hook (sign-in, sign-out), the connection of the signed-in user, the vault's tree
// root and the client's image library (blank placeholders here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Connectivity.Application.VaultBase
{
    /// <summary>The vault client application.</summary>
    public class ApplicationClass : ExplorerApplication
    {
        public event EventHandler AppSignin;
        public event EventHandler AppSignout;

        /// <summary>The vault signed in to: the root of the navigation tree.</summary>
        public Vault ActiveVault { get; private set; }

        public Workgroup LocalWorkgroup { get; private set; }

        /// <summary>Signs the user in: makes the connection current and tells the add-ins.</summary>
        public void SignIn(Connection connection)
        {
            ConnectionManager.Instance.Connection = connection;
            ActiveVault = new Vault(connection.Vault);
            // The vault is replicated when it has another site (workgroup) than this one.
            LocalWorkgroup = new Workgroup { ReplState = connection.Store.Workgroups.Count > 1 ? ReplicationState.Replicated : ReplicationState.None };
            if (AppSignin != null)
                AppSignin(this, EventArgs.Empty);
        }

        public void SignOut()
        {
            if (AppSignout != null)
                AppSignout(this, EventArgs.Empty);
            ConnectionManager.Instance.Connection = null;
            ActiveVault = null;
        }
    }

    public enum ReplicationState { None, Replicated }

    /// <summary>The workgroup (site) this client works in.</summary>
    public class Workgroup
    {
        public ReplicationState ReplState { get; set; }
    }

    public static class VaultExplorerAppBase
    {
        public static readonly ApplicationClass Instance = new ApplicationClass();
    }

    public class ConnectionManager
    {
        public static readonly ConnectionManager Instance = new ConnectionManager();

        /// <summary>The signed-in user's connection, null before sign-in.</summary>
        public Connection Connection { get; set; }

        /// <summary>True while a saved search runs (searches then ask for latest versions only).</summary>
        public bool SavedSearchData { get; set; }
    }

    /// <summary>The vault as the root node of the navigation tree.</summary>
    public class Vault : IExplorerTreenode
    {
        public Vault(string name) { Name = name; }

        public string Name { get; private set; }
        public string DisplayName { get { return Name; } }
        public bool HasChildren { get { return true; } }
        public bool SortChildren { get { return true; } }
        public string HelpContext { get { return "Vault"; } }
        public object ContainedObject { get { return null; } }
        public void RefreshState() { }
        public IExplorerTreenode GetParent() { return null; }
        public ArrayList GetChildHierarchy() { return GetChildren(); }
        public ArrayList GetContainedObjects() { return null; }
        public ImageInfo GetImage() { return VaultImages.GetImageInfo(VaultImages.ImageIds16.Library); }

        /// <summary>The root nodes of the registered object types.</summary>
        public ArrayList GetChildren()
        {
            ArrayList children = new ArrayList();
            foreach (IExplorerObjectType type in ExplorerApp.Application.ExplorerTypeManager)
                if (type.TreenodeProvider != null)
                {
                    IExplorerTreenode root = type.TreenodeProvider.GetRootnode();
                    if (root != null)
                        children.Add(root);
                }
            return children;
        }

        public override bool Equals(object obj) { return obj is Vault && ((Vault)obj).Name == Name; }
        public override int GetHashCode() { return Name.GetHashCode(); }
    }

    /// <summary>The client's images (blank 16x16 placeholders, one per id).</summary>
    public static class VaultImages
    {
        public enum ImageIds16
        {
            Check16, Document, Edit16, EnumVIEWFIRSTDIFF, EnumVIEWLASTDIFF, EnumVIEWNEXTDIFF, EnumVIEWPREVDIFF, FLAG,
            ITEM, ITEMADD, ITEMDEL, ITEMUPD, ImageList_1, ImageList_2, ImageList_4, Item, ItemRevision_16, ItemState,
            ItemState_Add, ItemState_Delete, ItemState_Properties, Library, Ok16, User, Warning,
            Accept, AddItemIcon, AddToEC, Attachment, ControlledByCO, DeleteItemIcon, EditItemIcon, EquivalenceSelected,
            NewItemVersionIcon, RemoveFromEC, RevisedInEC
        }

        static readonly Dictionary<ImageIds16, Image> s_images = new Dictionary<ImageIds16, Image>();

        public static Image GetImage(ImageIds16 id)
        {
            lock (s_images)
            {
                Image image;
                if (!s_images.TryGetValue(id, out image))
                    s_images[id] = image = new Bitmap(16, 16);
                return image;
            }
        }

        public static ImageInfo GetImageInfo(ImageIds16 id)
        {
            return new ImageInfo(id.ToString(), GetImage(id));
        }
    }

    /// <summary>Helpers for reading MIME (image) property values in passes.</summary>
    public static class PropertyUtils
    {
        /// <summary>How many objects one MIME pass reads.</summary>
        public const int MimeObjectsPerPass = 50;

        public static int CalculateMimePasses(int mimePropertyCount, int objectCount)
        {
            if (mimePropertyCount == 0 || objectCount == 0)
                return 0;
            return mimePropertyCount * ((objectCount + MimeObjectsPerPass - 1) / MimeObjectsPerPass);
        }

        /// <summary>Reads each MIME property of the objects, a batch per pass; returns the passes run.</summary>
        public static int ProcessMimeProperties(PropertyProvider.IPropertyValueProvider valueProvider, PropertyDefinitionDictionary mimeProperties,
            BackgroundWorker worker, IExplorerObject[] objects, int totalPasses, int currentPass)
        {
            int passes = 0;
            foreach (PropertyDefinition def in mimeProperties)
                for (int start = 0; start < objects.Length; start += MimeObjectsPerPass)
                {
                    IExplorerObject[] batch = new IExplorerObject[Math.Min(MimeObjectsPerPass, objects.Length - start)];
                    Array.Copy(objects, start, batch, 0, batch.Length);
                    PropertyProvider.PropertyRetrievalArguments args = new PropertyProvider.PropertyRetrievalArguments(batch, new[] { def });
                    PropertyProvider.PropertyRetrievalIncrementalResults results =
                        new PropertyProvider.PropertyRetrievalIncrementalResults(valueProvider.GetPropertyValues(args), new[] { def });
                    worker.ReportProgress(totalPasses == 0 ? 100 : (100 / totalPasses) * (currentPass + passes), results);
                    passes++;
                }
            return passes;
        }
    }

    /// <summary>Names of the client's settings.</summary>
    public static class Set
    {
        public static class ContextMenu
        {
            public static class FileProperties
            {
                /// <summary>A search condition value prefix that asks for latest versions only.</summary>
                public const string cLatestVersions = "LatestVersions=";
            }
        }
    }
}
