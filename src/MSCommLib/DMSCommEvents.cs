using System.Runtime.InteropServices;

namespace MSCommLib
{
    // The MSComm control's source interface (IID as in DMSCommEvents_EventProvider.Init)
    [Guid("648A5602-2C6E-101B-82B6-000000000014")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DMSCommEvents
    {
        /// <summary>
        /// The control invokes OnComm through IDispatch by this DispId, so the number must match
        /// the control's.
        /// </summary>
        [DispId(1)]
        void OnComm();
    }

    public delegate void DMSCommEvents_OnCommEventHandler();

    // The event of DMSCommEvents, as DMSCommEvents_EventProvider adds and removes it
    public interface DMSCommEvents_Event
    {
        void add_OnComm(DMSCommEvents_OnCommEventHandler deleg);
        void remove_OnComm(DMSCommEvents_OnCommEventHandler deleg);
    }
}
