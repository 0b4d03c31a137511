/*
 * Tree list driver for a where-used tree. In ADD_FROM_CO_MODE it blocks editing of revisions
 * already controlled by a change order and picks each node's image from its revision's AddToCO
 * state. In other modes editing goes to the base handler and images are left as they are. Tree
 * cell changes are passed on through the typed CellValueChanged event.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Item;
using DevExpress.XtraTreeList.Nodes;
using Connectivity.Application.VaultBase;
using VaultBase = Connectivity.Application.VaultBase;
using Connectivity.Services.Item;
using Connectivity.Common.BatchPlot;
using System.ComponentModel;

namespace Connectivity.Explorer.Item
{
	public class WhereUsedTreeDriver : TreeListDriver
	{
		public delegate void CellValueChangedHandler(WhereUsedTreeDriver sender, CellValueChangedEventArgs e);

		public event CellValueChangedHandler CellValueChanged;

		/// <summary>
		/// Read by OnShowingEditor and GetSelectImage on every call, so setting Mode takes effect
		/// at the next editor request or image query without rehooking events.
		/// </summary>
		private ComponentMode m_mode;

		public WhereUsedTreeDriver(TreeList treeList, string contextName, ComponentMode mode)
			: base(treeList, contextName)
		{
			m_mode = mode;
			m_treeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(m_treeList_CellValueChanged);
			m_treeList.GetSelectImage += new GetSelectImageEventHandler(m_treeList_GetSelectImage);
		}

		public ComponentMode Mode
		{
			set
			{
				m_mode = value;
			}
		}

		/// <summary>
		/// In ADD_FROM_CO_MODE the base handler is skipped entirely. Editing is cancelled only when
		/// the focused node holds an ItemRevisionExplorerObject whose revision is
		/// ControlledByChangeOrder; otherwise it is allowed.
		/// </summary>
		protected override void OnShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (ComponentMode.ADD_FROM_CO_MODE == m_mode)
			{
				TreeList treelist = sender as TreeList;
				TreeListNode currentNode = treelist.FocusedNode;
				ItemRevisionExplorerObject explorerObject = currentNode.Tag as ItemRevisionExplorerObject;
				if (null != explorerObject)
				{
					ItemRevision itemRevision = explorerObject.ItemRevision;
					if (true == itemRevision.ControlledByChangeOrder)
					{
						e.Cancel = true;
					}
				}
			}
			else base.OnShowingEditor(sender, e);
		}
		private void m_treeList_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Raised again with this driver as the sender, so subscribers receive the typed driver
			// rather than the TreeList.
			if (null != CellValueChanged)
				this.CellValueChanged(this, e);
		}

		private void m_treeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
		{
			if (ComponentMode.ADD_FROM_CO_MODE == m_mode)
			{
				TreeListNode node = e.Node;
				ItemRevisionExplorerObject explorerObject = node.Tag as ItemRevisionExplorerObject;
				if (null != explorerObject)
				{
					// NotAdded, Parent and Child map to the Edit, Ok and Check icons; any other
					// value leaves the node image unchanged.
					if (ItemRevision.AddToCOTypes.NotAdded == explorerObject.ItemRevision.AddToCO)
					{
						e.NodeImageIndex = (int)m_imageInfoList.GetImageIndex(VaultBase.VaultImages.ImageIds16.Edit16);
					}
					else if (ItemRevision.AddToCOTypes.Parent == explorerObject.ItemRevision.AddToCO)
					{
						e.NodeImageIndex = (int)m_imageInfoList.GetImageIndex(VaultBase.VaultImages.ImageIds16.Ok16);
					}
					else if ( ItemRevision.AddToCOTypes.Child == explorerObject.ItemRevision.AddToCO)
					{
						e.NodeImageIndex = (int)m_imageInfoList.GetImageIndex(VaultBase.VaultImages.ImageIds16.Check16);
					}
				}
			}
		}
	}
}
