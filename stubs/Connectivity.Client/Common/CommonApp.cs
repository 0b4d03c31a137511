// Stands in for the client's common application object (Connectivity.Common.CommonApp): the
// service registry add-ins publish to and look up in, the default context menus per object type,
// named properties, and the store of objects that persist themselves to files.
using System;
using System.Collections.Generic;
using System.IO;

namespace Connectivity.Common
{
    public class CommonApp
    {
        public static readonly CommonApp Instance = new CommonApp();

        readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();

        public ServiceRegistry Services { get; } = new ServiceRegistry();
        public ContextManager ContextManager { get; } = new ContextManager();
        public PersistenceObjectManager PersistenceObjMgr { get; } = new PersistenceObjectManager();

        public void SetProperty(string name, object value) { m_properties[name] = value; }

        public bool TryGetProperty<T>(string name, out T value)
        {
            object v;
            if (m_properties.TryGetValue(name, out v) && v is T)
            {
                value = (T)v;
                return true;
            }
            value = default(T);
            return false;
        }
    }

    /// <summary>Services by their interface type, optionally under a key.</summary>
    public class ServiceRegistry
    {
        readonly Dictionary<Type, object> m_services = new Dictionary<Type, object>();
        readonly Dictionary<Tuple<Type, object>, object> m_keyed = new Dictionary<Tuple<Type, object>, object>();

        public void Add<T>(T service) { m_services[typeof(T)] = service; }
        public void Add<T, TKey>(T service, TKey key) { m_keyed[Tuple.Create(typeof(T), (object)key)] = service; }

        public T Get<T>()
        {
            object s;
            return m_services.TryGetValue(typeof(T), out s) ? (T)s : default(T);
        }

        public T Get<T, TKey>(TKey key)
        {
            object s;
            return m_keyed.TryGetValue(Tuple.Create(typeof(T), (object)key), out s) ? (T)s : default(T);
        }

        public bool Remove<T>() { return m_services.Remove(typeof(T)); }
        public bool Remove<T, TKey>(TKey key) { return m_keyed.Remove(Tuple.Create(typeof(T), (object)key)); }
    }

    /// <summary>The default configuration (context menus...) for each object type.</summary>
    public class ContextManager
    {
        readonly Dictionary<Type, List<object>> m_defaults = new Dictionary<Type, List<object>>();

        public void CreateDefaultConfiguration<T>(Type objectType, T[] configuration)
        {
            m_defaults[objectType] = new List<object>();
            foreach (T item in configuration)
                m_defaults[objectType].Add(item);
        }

        public IList<T> GetDefaultConfiguration<T>(Type objectType)
        {
            List<object> items;
            if (!m_defaults.TryGetValue(objectType, out items))
                return null;
            List<T> list = new List<T>();
            foreach (object o in items)
                if (o is T)
                    list.Add((T)o);
            return list;
        }

        public bool RemoveDefaultConfiguration(Type objectType) { return m_defaults.Remove(objectType); }
    }

    /// <summary>Objects that keep themselves in a file, one per identifier, loaded on first use.</summary>
    public class PersistenceObjectManager
    {
        readonly Dictionary<string, IPersistentObject> m_objects = new Dictionary<string, IPersistentObject>();

        public IPersistentObject Acquire(string identifier, Type type, object argument)
        {
            IPersistentObject obj;
            if (!m_objects.TryGetValue(identifier, out obj))
            {
                obj = (IPersistentObject)Activator.CreateInstance(type);
                string file = UserPreferences.FileFor(identifier);
                if (File.Exists(file))
                    obj.Load(file);
                m_objects[identifier] = obj;
            }
            return obj;
        }
    }

    public static class UserPreferences
    {
        /// <summary>The folder of the user's settings files (made when asked to and missing).</summary>
        public static string GetStorageRoot(bool create)
        {
            string root = Path.Combine(Path.GetTempPath(), "ExplorerHost", "Preferences") + Path.DirectorySeparatorChar;
            if (create)
                Directory.CreateDirectory(root);
            return root;
        }

        internal static string FileFor(string identifier)
        {
            return Path.IsPathRooted(identifier) ? identifier : Path.Combine(GetStorageRoot(true), identifier);
        }
    }

    public static class StringUtils
    {
        public static bool IsNullOrEmpty(string s) { return string.IsNullOrEmpty(s); }
    }

    /// <summary>Gives an appearance the client's font.</summary>
    public static class LookAndFeel
    {
        public static void SetAppearanceFont(DevExpress.Utils.AppearanceObject appearance)
        {
            appearance.Font = SystemFonts.IconTitleFont;
        }

        public static void SetAppearanceFont(DevExpress.Utils.BaseAppearanceCollection appearances)
        {
            foreach (DevExpress.Utils.AppearanceObject a in new[] { appearances.Row, appearances.FocusedRow, appearances.SelectedRow })
                a.Font = SystemFonts.IconTitleFont;
        }
    }

    /// <summary>
    /// Keeps objects as XML files: Acquire reads the object of a type from its file (a new one when
    /// the file is missing or unreadable), once per file; Save writes it back.
    /// </summary>
    public static class XmlPersister
    {
        static readonly Dictionary<string, object> s_objects = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public static object Acquire(Type type, string path)
        {
            string file = UserPreferences.FileFor(path.Replace('\\', Path.DirectorySeparatorChar));
            lock (s_objects)
            {
                object obj;
                if (s_objects.TryGetValue(file, out obj))
                    return obj;
                if (File.Exists(file))
                    try
                    {
                        using (FileStream s = File.OpenRead(file))
                            obj = new System.Xml.Serialization.XmlSerializer(type).Deserialize(s);
                    }
                    catch (InvalidOperationException)
                    {
                        obj = null;
                    }
                s_objects[file] = obj = obj ?? Activator.CreateInstance(type);
                return obj;
            }
        }

        public static void Save(object obj, string path)
        {
            string file = UserPreferences.FileFor(path.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (FileStream s = File.Create(file))
                new System.Xml.Serialization.XmlSerializer(obj.GetType()).Serialize(s, obj);
        }
    }
}

namespace Connectivity.Common.Utils
{
    using System.Windows.Forms;

    /// <summary>Shows a cursor on a control until disposed, then puts the old one back.</summary>
    /// <summary>Shows a cursor (the wait cursor...) until disposed, then the one before.</summary>
    public class CurrentCursorChanger : IDisposable
    {
        readonly Cursor m_old;

        public CurrentCursorChanger(Cursor cursor)
        {
            m_old = Cursor.Current;
            Cursor.Current = cursor;
        }

        public void Dispose() { Cursor.Current = m_old; }
    }

    public class ControlCursorChanger : IDisposable
    {
        readonly Control m_control;
        readonly Cursor m_old;

        public ControlCursorChanger(Cursor cursor, Control control)
        {
            m_control = control;
            if (control != null)
            {
                m_old = control.Cursor;
                control.Cursor = cursor;
            }
        }

        public void Dispose()
        {
            if (m_control != null && !m_control.IsDisposed)
                m_control.Cursor = m_old;
        }
    }
}
