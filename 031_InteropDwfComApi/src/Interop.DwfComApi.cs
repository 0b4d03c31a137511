/*
 * Wraps a COM markup-editor event source and a COM content object so .NET code can use them. The
 * event provider takes the source object's IConnectionPointContainer and finds one connection
 * point only when the first handler is added. Each added handler gets its own sink helper, which
 * is advised on that connection point and kept in a list together with its cookie. When COM raises
 * OnSave, OnSaveAs or OnSaveComplete on a sink, the sink forwards the call to the one delegate it
 * holds. Removing a handler finds its sink by delegate equality and unadvises it, and the
 * connection point is released when the last sink goes.
 */
namespace Interop.DwfComApi
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// COM sees only IAdMarkupEditorEvents on this object, because it exposes no class interface.
    /// The provider creates one sink per subscription and sets only one of the three delegate
    /// fields, so the other two events reach this sink and do nothing.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IAdMarkupEditorEvents_SinkHelper : IAdMarkupEditorEvents
    {
        
        /// <summary>
        /// Set only by add_OnSave. While it is null, this sink ignores OnSave calls.
        /// </summary>
        public IAdMarkupEditorEvents_OnSaveEventHandler m_OnSaveDelegate;
        
        public IAdMarkupEditorEvents_OnSaveAsEventHandler m_OnSaveAsDelegate;
        
        public IAdMarkupEditorEvents_OnSaveCompleteEventHandler m_OnSaveCompleteDelegate;
        
        /// <summary>
        /// Holds the cookie returned by Advise, which remove_* must pass to Unadvise to detach this
        /// sink. It stays zero until the sink is advised.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Entry point for COM's OnSave call. The string is passed by ref, so if the handler
        /// assigns a new value to a, that value goes back to the COM caller. With no delegate set,
        /// the call is a no-op.
        /// </summary>
        public void OnSave(ref string a, object b)
        {
            if ((this.m_OnSaveDelegate != null))
            {
                this.m_OnSaveDelegate(ref a, b);
            }
        }
        
        /// <summary>
        /// Works the same way as OnSave for the OnSaveAs event, and a by-ref string set by the
        /// handler also flows back to COM.
        /// </summary>
        public void OnSaveAs(ref string a, object b)
        {
            if ((this.m_OnSaveAsDelegate != null))
            {
                this.m_OnSaveAsDelegate(ref a, b);
            }
        }
        
        /// <summary>
        /// Both arguments are passed by value, so nothing the handler does is written back to the
        /// caller.
        /// </summary>
        public void OnSaveComplete(string a, bool b)
        {
            if ((this.m_OnSaveCompleteDelegate != null))
            {
                this.m_OnSaveCompleteDelegate(a, b);
            }
        }
        
        /// <summary>
        /// Only code inside this assembly, the event provider, can construct sinks. Each starts
        /// unadvised with no delegates.
        /// </summary>
        internal IAdMarkupEditorEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnSaveDelegate = null;
            this.m_OnSaveAsDelegate = null;
            this.m_OnSaveCompleteDelegate = null;
        }
    }
    
    internal sealed partial class IAdMarkupEditorEvents_EventProvider : IAdMarkupEditorEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// The constructor casts to this type, so an object that does not implement
        /// IConnectionPointContainer fails there with InvalidCastException.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Null before the first add and set back to null after the last sink is removed. The
        /// remove_* methods check for null so they do nothing in that state.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not yet initialized or already torn down. Every add_* method checks it and
        /// calls Init when it is null.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface, whose IID is built from the byte
        /// array. It always starts a new empty sink list, so after a full teardown the next
        /// subscription begins clean.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmp_connpoint;
            Guid tmp_Guid = new Guid(new byte[] {
                        220,
                        215,
                        74,
                        25,
                        47,
                        253,
                        166,
                        70,
                        167,
                        51,
                        200,
                        19,
                        237,
                        200,
                        251,
                        145});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_Guid, out tmp_connpoint);
            this.m_ConnectionPoint = ((IConnectionPoint)(tmp_connpoint));
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Holds the lock on this, so concurrent add and remove calls run one at a time. Adding the
        /// same delegate twice creates two sinks, so it is called twice per event, and each remove
        /// detaches only one of them.
        /// </summary>
        public void add_OnSave(IAdMarkupEditorEvents_OnSaveEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IAdMarkupEditorEvents_SinkHelper tmp_sinkObject = new IAdMarkupEditorEvents_SinkHelper();
                int tmp_cookie = 0;
                // If Advise throws, the sink is never added to the list, and the finally block
                // still releases the lock.
                this.m_ConnectionPoint.Advise(tmp_sinkObject, out tmp_cookie);
                tmp_sinkObject.m_dwCookie = tmp_cookie;
                tmp_sinkObject.m_OnSaveDelegate = value;
                this.m_aEventSinkHelpers.Add(tmp_sinkObject);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Scans from index 0 and detaches the first sink whose OnSave delegate is equal to value.
        /// If no sink matches, or nothing was ever added, the call does nothing.
        /// </summary>
        public void remove_OnSave(IAdMarkupEditorEvents_OnSaveEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tmp_SinkHelpersCount;
                    tmp_SinkHelpersCount = this.m_aEventSinkHelpers.Count;
                    int tmp_s32Index;
                    tmp_s32Index = 0;
                    if ((0 < tmp_SinkHelpersCount))
                    {
                        do
                        {
                            // The cast holds because the add_* methods only ever put sink helpers
                            // into this list.
                            IAdMarkupEditorEvents_SinkHelper tmp_sinkHelper = ((IAdMarkupEditorEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_s32Index]));
                            if (((tmp_sinkHelper.m_OnSaveDelegate != null) 
                                        && tmp_sinkHelper.m_OnSaveDelegate.Equals(value)))
                            {
                                // The break after the removal matters: RemoveAt shifts later
                                // entries, so the saved count and the index are stale once an
                                // entry is gone.
                                this.m_aEventSinkHelpers.RemoveAt(tmp_s32Index);
                                this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                                // tmp_SinkHelpersCount is the count from before the removal, so a
                                // value of 1 or less means the list is now empty. With two sinks
                                // the count is 2, the condition is false, and the connection point
                                // is kept. With one sink it is released and the fields are nulled,
                                // so the next add runs Init again.
                                if ((tmp_SinkHelpersCount <= 1))
                                {
                                    // Decrements the runtime wrapper's reference count on the COM
                                    // connection point before the field is cleared.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tmp_s32Index = (tmp_s32Index + 1);
                        }
                        while ((tmp_s32Index < tmp_SinkHelpersCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same as add_OnSave, but it fills m_OnSaveAsDelegate. All three events share one
        /// connection point and one list, so the last-sink check in any remove method counts sinks
        /// of every event.
        /// </summary>
        public void add_OnSaveAs(IAdMarkupEditorEvents_OnSaveAsEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IAdMarkupEditorEvents_SinkHelper tmp_sinkObject = new IAdMarkupEditorEvents_SinkHelper();
                int tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkObject, out tmp_cookie);
                tmp_sinkObject.m_dwCookie = tmp_cookie;
                tmp_sinkObject.m_OnSaveAsDelegate = value;
                this.m_aEventSinkHelpers.Add(tmp_sinkObject);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches only on the OnSaveAs delegate of each sink. Otherwise it follows the same
        /// removal and teardown steps as remove_OnSave.
        /// </summary>
        public void remove_OnSaveAs(IAdMarkupEditorEvents_OnSaveAsEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tmp_SinkHelpersCount;
                    tmp_SinkHelpersCount = this.m_aEventSinkHelpers.Count;
                    int tmp_s32Index;
                    tmp_s32Index = 0;
                    if ((0 < tmp_SinkHelpersCount))
                    {
                        do
                        {
                            IAdMarkupEditorEvents_SinkHelper tmp_sinkHelper = ((IAdMarkupEditorEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_s32Index]));
                            if (((tmp_sinkHelper.m_OnSaveAsDelegate != null) 
                                        && tmp_sinkHelper.m_OnSaveAsDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(tmp_s32Index);
                                this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                                if ((tmp_SinkHelpersCount <= 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tmp_s32Index = (tmp_s32Index + 1);
                        }
                        while ((tmp_s32Index < tmp_SinkHelpersCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same as add_OnSave, but it fills m_OnSaveCompleteDelegate, whose handler receives its
        /// arguments by value.
        /// </summary>
        public void add_OnSaveComplete(IAdMarkupEditorEvents_OnSaveCompleteEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                IAdMarkupEditorEvents_SinkHelper tmp_sinkObject = new IAdMarkupEditorEvents_SinkHelper();
                int tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkObject, out tmp_cookie);
                tmp_sinkObject.m_dwCookie = tmp_cookie;
                tmp_sinkObject.m_OnSaveCompleteDelegate = value;
                this.m_aEventSinkHelpers.Add(tmp_sinkObject);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches only on the OnSaveComplete delegate of each sink, and releases the shared
        /// connection point if this was the last sink of any kind.
        /// </summary>
        public void remove_OnSaveComplete(IAdMarkupEditorEvents_OnSaveCompleteEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tmp_SinkHelpersCount;
                    tmp_SinkHelpersCount = this.m_aEventSinkHelpers.Count;
                    int tmp_s32Index;
                    tmp_s32Index = 0;
                    if ((0 < tmp_SinkHelpersCount))
                    {
                        do
                        {
                            IAdMarkupEditorEvents_SinkHelper tmp_sinkHelper = ((IAdMarkupEditorEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_s32Index]));
                            if (((tmp_sinkHelper.m_OnSaveCompleteDelegate != null) 
                                        && tmp_sinkHelper.m_OnSaveCompleteDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(tmp_s32Index);
                                this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                                if ((tmp_SinkHelpersCount <= 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tmp_s32Index = (tmp_s32Index + 1);
                        }
                        while ((tmp_s32Index < tmp_SinkHelpersCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only stores the container. No COM call happens until the first handler is added.
        /// </summary>
        public IAdMarkupEditorEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only suppresses finalization. Sinks still in the list stay advised and the connection
        /// point is not released, so handlers have to be removed through the remove_* methods to
        /// detach them.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// COM-imported class identified by the CLSID in its Guid attribute. FCanCreate allows creating
    /// it with new. Every extern member is an InternalCall, which the runtime carries out by
    /// calling the COM object, and the DispIds give the dispatch numbers.
    /// </summary>
    [ComImport()]
    [Guid("2AA8F53C-1EA6-42FE-A708-C5F4D6F6CD32")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CAdContentClass : IAdContent3, CAdContent, IAdContent2, IAdContent, IAdComProxy
    {
        
        /// <summary>
        /// Indexer, named Objects for languages that cannot use C# indexers, keyed by an
        /// object-type number. Values are marshaled as IDispatch in both directions.
        /// </summary>
        [DispId(1)]
        [IndexerName("Objects")]
        public virtual extern object this[[In()] int nObjectType]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateUserCollection();

        /// <summary>
        /// The object id is marshaled as a BSTR and the result comes back as an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Object([In()] [MarshalAs(UnmanagedType.BStr)] string bstrObjectId);

        /// <summary>
        /// Takes a collection of objects as IDispatch and returns the extents result, also as
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Extents([In()] [MarshalAs(UnmanagedType.IDispatch)] object pObjects);

        /// <summary>
        /// Read-only flag read from the COM object, with no setter declared.
        /// </summary>
        [DispId(5)]
        public virtual extern bool HasObjects
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        public virtual extern bool HasMarkups
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The markups to delete are passed to COM as an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void DeleteMarkups([In()] [MarshalAs(UnmanagedType.IDispatch)] object pMarkups);

        /// <summary>
        /// Explicit implementation, so calls made through an IAdContent2 reference go to the COM
        /// object through that interface rather than through the class's public indexer.
        /// </summary>
        extern object IAdContent2.this[[In()] int nObjectType]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Explicit IAdContent2 version of CreateUserCollection, returning its result as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object IAdContent2.CreateUserCollection();

        /// <summary>
        /// Explicit implementation used for calls made through an IAdContent reference.
        /// </summary>
        extern object IAdContent.this[[In()] int nObjectType]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Explicit IAdContent version of CreateUserCollection, with the same IDispatch return
        /// marshaling as the public method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object IAdContent.CreateUserCollection();
    }
}
