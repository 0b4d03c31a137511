// Stands in for the explorer framework's object model (Connectivity.Explorer.Framework): the
// interfaces an add-in's objects and object types implement, and the registry of object types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Framework
{
    /// <summary>An object shown in the explorer (a grid row, a tree node, a preview).</summary>
    public interface IExplorerObject
    {
        string Name { get; }
        object ContainedObject { get; }
        void RefreshState();
        ImageInfo GetImage();
    }

    /// <summary>The common base of explorer objects.</summary>
    public abstract class ExplorerObjectBase : IExplorerObject
    {
        public abstract string Name { get; }
        public abstract object ContainedObject { get; }
        public virtual void RefreshState() { }
        public virtual ImageInfo GetImage() { return null; }
        public override string ToString() { return Name; }
    }

    /// <summary>An explorer object that is also a node of the navigation tree.</summary>
    public interface IExplorerTreenode : IExplorerObject
    {
        string DisplayName { get; }
        bool HasChildren { get; }
        bool SortChildren { get; }
        string HelpContext { get; }
        IExplorerTreenode GetParent();
        ArrayList GetChildHierarchy();
        ArrayList GetChildren();
        ArrayList GetContainedObjects();
    }

    public interface IExplorerDropHandler
    {
    }

    public interface IDragDropExplorerObject
    {
        bool DragSource { get; }
        IExplorerDropHandler DropHandler { get; }
    }

    public interface ITreenodeProvider
    {
        IExplorerTreenode GetRootnode();
        IExplorerTreenode GetSearchFolder();
        IExplorerObjectType GetContainedType();
    }

    /// <summary>Turns URIs into explorer objects and back.</summary>
    public interface IObjectResolver
    {
        string[] URISchemes { get; }
        IExplorerObject ResolveObject(string uri);
        string GetObjectURI(IExplorerObject current, IExplorerObject container);
        string GetObjectImageMetaData(IExplorerObject current, IExplorerObject container);
        ImageInfo ResolveObjectImage(string uri, string metaData);
    }

    /// <summary>Hands out the control that shows an object (main view or preview).</summary>
    public interface IViewProvider
    {
        IExplorerControl GetView(IExplorerObject instance);
    }

    public class ViewProvider : IViewProvider
    {
        readonly IExplorerControl m_control;

        public ViewProvider(IExplorerControl control, bool isMainView)
        {
            m_control = control;
            IsMainView = isMainView;
        }

        public bool IsMainView { get; private set; }

        public IExplorerControl GetView(IExplorerObject instance)
        {
            return m_control;
        }
    }

    /// <summary>
    /// What an add-in registers for each kind of object: its type, views, search and resolving.
    /// </summary>
    public abstract class IExplorerObjectType
    {
        public abstract Type Type { get; }
        public virtual ImageInfo DefaultImageInfo { get { return null; } }
        public virtual ITreenodeProvider TreenodeProvider { get { return null; } }
        public virtual IObjectResolver ObjectResolver { get { return null; } }
        public virtual ISearchProvider SearchProvider { get { return null; } }
        public virtual IViewProvider ContentViewProvider(IExplorerObject instance) { return null; }
        public virtual IViewProvider PreviewViewProvider(IExplorerObject instance) { return null; }
    }

    /// <summary>The object types registered by the add-ins, looked up by the type of their objects.</summary>
    public class ExplorerTypeManager : IEnumerable<IExplorerObjectType>
    {
        readonly List<IExplorerObjectType> m_types = new List<IExplorerObjectType>();

        public void Register(IExplorerObjectType type)
        {
            m_types.Add(type);
        }

        public bool Unregister(IExplorerObjectType type)
        {
            return m_types.Remove(type);
        }

        /// <summary>Drops every registered type for objects of exactly this type.</summary>
        public bool Unregister(Type objectType)
        {
            return m_types.RemoveAll(t => t.Type == objectType) > 0;
        }

        /// <summary>The last registered type for objects of this type (or a base of it), else null.</summary>
        public IExplorerObjectType this[Type objectType]
        {
            get
            {
                for (int i = m_types.Count - 1; i >= 0; i--)
                    if (m_types[i].Type == objectType)
                        return m_types[i];
                for (int i = m_types.Count - 1; i >= 0; i--)
                    if (m_types[i].Type.IsAssignableFrom(objectType))
                        return m_types[i];
                return null;
            }
        }

        public IEnumerator<IExplorerObjectType> GetEnumerator() { return m_types.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_types.GetEnumerator(); }
    }
}
