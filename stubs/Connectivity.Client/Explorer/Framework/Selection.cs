// Stands in for the explorer framework's selection and view contracts (Connectivity.Explorer.Framework):
// selection sets, the IExplorerControl views implement, and the "active control" a command runs against.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Connectivity.Explorer.Framework
{
    public delegate void SetSelectionCallback(bool selected);

    public interface ISelectionProvider
    {
        event EventHandler SelectionChanged;
    }

    /// <summary>Selected objects; ToArray(type) gives them as an array of that element type.</summary>
    public class ExplorerObjectCollection : List<IExplorerObject>
    {
        public ExplorerObjectCollection() { }
        public ExplorerObjectCollection(IEnumerable<IExplorerObject> objects) : base(objects) { }

        public Array ToArray(Type elementType)
        {
            Array array = Array.CreateInstance(elementType, Count);
            for (int i = 0; i < Count; i++)
                array.SetValue(this[i], i);
            return array;
        }
    }

    /// <summary>The objects selected in a view.</summary>
    public class ExplorerSelectionSet
    {
        protected readonly ExplorerObjectCollection m_objects = new ExplorerObjectCollection();

        public event EventHandler SelectionChanged;

        /// <summary>When set, stands for the whole selection (a single object).</summary>
        public IExplorerObject OverrideSelection { get; set; }

        public ExplorerObjectCollection Objects
        {
            get
            {
                if (OverrideSelection != null)
                    return new ExplorerObjectCollection { OverrideSelection };
                return m_objects;
            }
        }

        /// <summary>The selected object when exactly one is selected, else null.</summary>
        /// <summary>The single selected object when it is of the type, else null.</summary>
        public IExplorerObject GetSingleSelection(Type type)
        {
            IExplorerObject single = GetSingleSelection();
            return single != null && type.IsInstanceOfType(single) ? single : null;
        }

        public IExplorerObject GetSingleSelection()
        {
            IList<IExplorerObject> objects = Objects;
            return objects.Count == 1 ? objects[0] : null;
        }

        protected void OnSelectionChanged()
        {
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>A selection set a view fills and changes.</summary>
    public class ExplorerSelectionContainer : ExplorerSelectionSet, ISelectionProvider
    {
        public enum SelectOption { Add, Replace, Toggle }

        public Type DefaultType { get; set; }

        /// <summary>The focused object: the one selected last.</summary>
        public IExplorerObject ActiveSelection
        {
            get { return m_objects.Count == 0 ? null : m_objects[m_objects.Count - 1]; }
        }

        public ArrayList Selections { get { return new ArrayList(m_objects); } }

        /// <summary>
        /// Makes the object the selection, or adds it to the selection (addToSelection). An object
        /// equal to one selected already leaves that one in place (the callers remove a stale one first).
        /// </summary>
        public void Add(IExplorerObject obj, bool addToSelection)
        {
            if (m_objects.Contains(obj) && (addToSelection || m_objects.Count == 1))
                return;
            Add(obj, addToSelection ? SelectOption.Add : SelectOption.Replace);
        }

        public void Add(IExplorerObject obj, SelectOption option)
        {
            if (option == SelectOption.Replace)
                m_objects.Clear();
            if (option == SelectOption.Toggle && m_objects.Contains(obj))
                m_objects.Remove(obj);
            else
            {
                m_objects.Remove(obj);
                m_objects.Add(obj);
            }
            OnSelectionChanged();
        }

        public void Remove(IExplorerObject obj)
        {
            if (m_objects.Remove(obj))
                OnSelectionChanged();
        }

        public void Clear()
        {
            bool had = m_objects.Count > 0;
            m_objects.Clear();
            if (had)
                OnSelectionChanged();
        }

        /// <summary>Makes the selection the given objects (in order), signalling a change when it differs.</summary>
        public void ProcessChanges(IEnumerable objects)
        {
            List<IExplorerObject> list = new List<IExplorerObject>();
            foreach (object o in objects)
                if (o is IExplorerObject)
                    list.Add((IExplorerObject)o);
            bool same = list.Count == m_objects.Count;
            for (int i = 0; same && i < list.Count; i++)
                same = ReferenceEquals(list[i], m_objects[i]);
            if (same)
                return;
            m_objects.Clear();
            m_objects.AddRange(list);
            OnSelectionChanged();
        }
    }

    /// <summary>Something that shows explorer objects and can be the target of a command.</summary>
    public interface ActiveControlObject
    {
        ExplorerSelectionSet SelectionSet { get; }
        Control Control { get; }
        ICustomizer Customizer { get; }
    }

    /// <summary>A view (main or preview) seen as the active control.</summary>
    public class ExplorerPanel : ActiveControlObject
    {
        public ExplorerPanel(IExplorerControl explorerControl)
        {
            ExplorerControl = explorerControl;
        }

        public IExplorerControl ExplorerControl { get; private set; }
        public ExplorerSelectionSet SelectionSet { get { return ExplorerControl.SelectionSet; } }
        public Control Control { get { return ExplorerControl.Control; } }
        public ICustomizer Customizer { get { return ExplorerControl.Customizer; } }
    }

    /// <summary>
    /// The controls (dialogs, grids) that made themselves the target of commands; the last added wins,
    /// as long as its control lives (a control that was disposed, e.g. a page of a closed wizard, is forgotten).
    /// </summary>
    public class ActiveControlManager
    {
        readonly List<ActiveControlObject> m_controls = new List<ActiveControlObject>();

        public void AddControl(ActiveControlObject control)
        {
            m_controls.Remove(control);
            m_controls.Add(control);
        }

        public void RemoveControl(ActiveControlObject control)
        {
            m_controls.Remove(control);
        }

        public ActiveControlObject ActiveControl
        {
            get
            {
                m_controls.RemoveAll(c => c.Control != null && c.Control.IsDisposed);
                return m_controls.Count == 0 ? null : m_controls[m_controls.Count - 1];
            }
        }
    }

    /// <summary>A view of explorer objects: the main view or a preview of the selected object.</summary>
    public interface IExplorerControl
    {
        Control Control { get; }
        void Refresh();
        void Activate(IExplorerObject activatedObject);
        void Deactivate();
        ExplorerSelectionSet SelectionSet { get; }
        ISelectionProvider SelectionProvider { get; }
        void SetSelection(IExplorerObject selection, SetSelectionCallback callback);
        ICustomizer Customizer { get; }
        CommandProviderSet CommandProviders { get; }
    }

    public interface IExplorerControlHelpContextProvider
    {
        string HelpContext { get; }
    }

    /// <summary>The data behind a view (an add-in's data manager).</summary>
    public interface IExplorerDataModel
    {
    }

    /// <summary>The command providers of a view (commands contributed by the view itself).</summary>
    public class CommandProviderSet
    {
        public enum ProviderType { Print, PrintPreview, Export }

        public IPrintProvider PrintProvider { get; set; }
    }
}
