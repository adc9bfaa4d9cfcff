/*
 * Connects delegates to the OnComm source of a COM object through its connection point, with one
 * sink helper for each delegate added. The provider is built from the COM object cast to
 * IConnectionPointContainer, and on the first add it finds the connection point lazily through
 * Init. Each add advises a new helper and records it in a list. Each remove unadvises the first
 * helper whose delegate equals the argument, and releases the connection point when that helper
 * was the last, so the next add starts over. Dispose unadvises the helpers still listed, and all
 * three operations lock on the provider instance.
 */
namespace MSCommLib {
    using System.Runtime.InteropServices;
    using System;

    //
    //This is a helper class that provides the implementation for the methods 
    //of MSCommLib.DMSCommEvents. Each instance holds one registered delegate 
    //and forwards the OnComm source method to it.
    //
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)] 
    public sealed class DMSCommEvents_SinkHelper : MSCommLib.DMSCommEvents
    {
    
        /// <summary>
        /// This stays null until add_OnComm sets it just after Advise; the null check in OnComm
        /// makes a call that arrives in that gap do nothing.
        /// </summary>
        public DMSCommEvents_OnCommEventHandler m_OnCommDelegate;
    
        /// <summary>
        /// This holds the cookie that Advise returns; Unadvise needs it to detach this helper.
        /// </summary>
        public int       m_dwCookie;


        public void OnComm()
        {
            if (m_OnCommDelegate != null)
                m_OnCommDelegate();
        
        }


        internal DMSCommEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnCommDelegate = null;
        
        }

    }
    
    //
    // Event provider class for MSCommLib.DMSCommEvents
    //
    internal sealed class DMSCommEvents_EventProvider : DMSCommEvents_Event , System.IDisposable
    {
        public void add_OnComm  (DMSCommEvents_OnCommEventHandler  deleg)
        {
            System.Threading.Monitor.Enter(this);
            try { 
                // The connection point is null both before the first add and after the last
                // remove, so Init runs again in either case.
                if (null == m_ConnectionPoint)
                    Init();
  
                    DMSCommEvents_SinkHelper helper = new DMSCommEvents_SinkHelper();
                    
                    // Advise fills helper.m_dwCookie through the out parameter; if Advise throws,
                    // the helper is never added to the list.
                    m_ConnectionPoint.Advise (helper, out helper.m_dwCookie);
                    helper.m_OnCommDelegate = deleg;
            
                    m_aEventSinkHelpers.Add (helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_OnComm  (DMSCommEvents_OnCommEventHandler  deleg)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (null != m_aEventSinkHelpers)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    // The count is taken before the loop, which is safe because the loop breaks
                    // right after RemoveAt. Only the first matching helper is removed, so a
                    // delegate added twice needs two removes.
                    for (int index = 0; index < cnt; index++)
                    {
                        DMSCommEvents_SinkHelper helper = (DMSCommEvents_SinkHelper) m_aEventSinkHelpers[index];
                        if (null != helper.m_OnCommDelegate  && helper.m_OnCommDelegate.Equals(deleg))
                        {

                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // cnt is the count from before the removal, so 1 means the list is now
                            // empty. Example: with two helpers, removing one leaves cnt at 2 and
                            // keeps the connection point.
                            if (cnt == 1)
                            {
                                // http://support.microsoft.com/kb/913385/
                                // m_ConnectionPointContainer might be was already disposed before 913385 hotfix.
                                try {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                }
                                catch (Exception e) {
                                    // A failed release is written to the console and swallowed,
                                    // and both fields are still cleared afterwards.
                                    Console.WriteLine("Releasing m_ConnectionPoint : " + e.Message);
                                }
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        } 
                    } 
                }
            }    
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        


        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList                                      m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint          m_ConnectionPoint;
        
        private void Init()
        {
            // The GUID built from these bytes selects which connection point FindConnectionPoint
            // returns.
            System.Guid tmp_guid = new System.Guid (new byte[] { 0x02, 0x56, 0x8a, 0x64, 0x6e, 0x2c, 0x1b, 0x10, 0x82, 0xb6, 0x00, 0, 0, 0, 0, 0x14});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out m_ConnectionPoint);
            // The list is created only here, so it exists exactly while a connection point is
            // held.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public DMSCommEvents_EventProvider (object container)
        {
            // The cast throws InvalidCastException at construction if the object does not
            // implement IConnectionPointContainer.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
        }

        ~DMSCommEvents_EventProvider()
        {
            // The finalizer calls the same Dispose, so helpers are unadvised even if no one calls
            // Dispose explicitly.
            Dispose();
        }

        public void Dispose() { 
            System.Threading.Monitor.Enter(this);
            try {
                // A null connection point means nothing is advised, so there is nothing to
                // unadvise or release.
                if (null != m_ConnectionPoint)
                {
                    foreach (DMSCommEvents_SinkHelper helper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (Exception) {
            }
            finally {
                // Exceptions from Unadvise or the release are swallowed, and these fields are
                // cleared and the lock released in every case.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
                System.Threading.Monitor.Exit(this);
            }
            // After an explicit Dispose, this stops the finalizer from running Dispose a second
            // time.
            System.GC.SuppressFinalize(this);
        }
    }
}
