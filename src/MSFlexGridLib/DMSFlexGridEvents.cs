/*
 * Declares the grid control's event interface as .NET sees it, along with a delegate for each
 * event and the add/remove pairs through which an event provider subscribes them. The control
 * calls a sink of DMSFlexGridEvents through IDispatch by DISPID, so the DispId on each member
 * picks the method, not its position or name. Parameters marked ref are ones the sink may change
 * and the control reads back afterwards. The delegates match the interface members one for one,
 * and DMSFlexGridEvents_Event gives each of the twenty events an add and a remove.
 */
using System.Runtime.InteropServices;

namespace MSFlexGridLib
{
    // The MSFlexGrid control's source interface (IID as in DMSFlexGridEvents_EventProvider.Init)
    [Guid("609602E0-531B-11CF-91F6-C2863C385E30")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DMSFlexGridEvents
    {
        /// <summary>
        /// DISPIDs -600 to -607 are the standard stock-event ids for click, double click, key and
        /// mouse events, so a sink has to answer to exactly these numbers; InteropTests fires -600
        /// and -603.
        /// </summary>
        [DispId(-600)]
        void Click();
        /// <summary>
        /// keyCode is by reference so a handler can change the key; shift is passed in only.
        /// </summary>
        [DispId(-602)]
        void KeyDown(ref short keyCode, short shift);
        [DispId(-601)]
        void DblClick();
        /// <summary>
        /// A handler may rewrite keyAscii: InteropTests fires -603 with 97, one handler subtracts
        /// 32 and the next adds 1, and the test expects 66 back.
        /// </summary>
        [DispId(-603)]
        void KeyPress(ref short keyAscii);
        [DispId(-604)]
        void KeyUp(ref short keyCode, short shift);
        /// <summary>
        /// Mouse positions are ints here but floats in the OLE drag events below.
        /// </summary>
        [DispId(-605)]
        void MouseDown(short button, short shift, int x, int y);
        [DispId(-606)]
        void MouseMove(short button, short shift, int x, int y);
        [DispId(-607)]
        void MouseUp(short button, short shift, int x, int y);
        /// <summary>
        /// The grid's own events use the positive DISPIDs 69 to 74; SelChange through Scroll carry
        /// no arguments.
        /// </summary>
        [DispId(69)]
        void SelChange();
        [DispId(70)]
        void RowColChange();
        [DispId(71)]
        void EnterCell();
        [DispId(72)]
        void LeaveCell();
        [DispId(73)]
        void Scroll();
        /// <summary>
        /// The handler writes cmp to order row1 against row2; InteropTests passes rows 1 and 2 with
        /// cmp 0 and expects -1 back.
        /// </summary>
        [DispId(74)]
        void Compare(int row1, int row2, ref short cmp);
        /// <summary>
        /// The OLE drag events, DISPIDs 1550 to 1555, pass the data object by reference, so a
        /// handler can replace it as well as change the effect values.
        /// </summary>
        [DispId(1550)]
        void OLEStartDrag(ref DataObject data, ref int allowedEffects);
        [DispId(1551)]
        void OLEGiveFeedback(ref int effect, ref bool defaultCursors);
        [DispId(1552)]
        void OLESetData(ref DataObject data, ref short dataFormat);
        [DispId(1553)]
        void OLECompleteDrag(ref int effect);
        /// <summary>
        /// The only drag event with a state argument; all seven of its values are by reference.
        /// </summary>
        [DispId(1554)]
        void OLEDragOver(ref DataObject data, ref int effect, ref short button, ref short shift, ref float x, ref float y, ref short state);
        [DispId(1555)]
        void OLEDragDrop(ref DataObject data, ref int effect, ref short button, ref short shift, ref float x, ref float y);
    }

    // The data object of the OLE drag events
    public interface DataObject
    {
    }

    /// <summary>
    /// Each delegate repeats its interface member's parameters, ref modifiers included, so a
    /// handler works on the same arguments the control passed.
    /// </summary>
    public delegate void DMSFlexGridEvents_ClickEventHandler();
    public delegate void DMSFlexGridEvents_KeyDownEventHandler(ref short keyCode, short shift);
    public delegate void DMSFlexGridEvents_DblClickEventHandler();
    public delegate void DMSFlexGridEvents_KeyPressEventHandler(ref short keyAscii);
    public delegate void DMSFlexGridEvents_KeyUpEventHandler(ref short keyCode, short shift);
    public delegate void DMSFlexGridEvents_MouseDownEventHandler(short button, short shift, int x, int y);
    public delegate void DMSFlexGridEvents_MouseMoveEventHandler(short button, short shift, int x, int y);
    public delegate void DMSFlexGridEvents_MouseUpEventHandler(short button, short shift, int x, int y);
    public delegate void DMSFlexGridEvents_SelChangeEventHandler();
    public delegate void DMSFlexGridEvents_RowColChangeEventHandler();
    public delegate void DMSFlexGridEvents_EnterCellEventHandler();
    public delegate void DMSFlexGridEvents_LeaveCellEventHandler();
    public delegate void DMSFlexGridEvents_ScrollEventHandler();
    public delegate void DMSFlexGridEvents_CompareEventHandler(int row1, int row2, ref short cmp);
    public delegate void DMSFlexGridEvents_OLEStartDragEventHandler(ref DataObject data, ref int allowedEffects);
    public delegate void DMSFlexGridEvents_OLEGiveFeedbackEventHandler(ref int effect, ref bool defaultCursors);
    public delegate void DMSFlexGridEvents_OLESetDataEventHandler(ref DataObject data, ref short dataFormat);
    public delegate void DMSFlexGridEvents_OLECompleteDragEventHandler(ref int effect);
    public delegate void DMSFlexGridEvents_OLEDragOverEventHandler(ref DataObject data, ref int effect, ref short button, ref short shift, ref float x, ref float y, ref short state);
    public delegate void DMSFlexGridEvents_OLEDragDropEventHandler(ref DataObject data, ref int effect, ref short button, ref short shift, ref float x, ref float y);

    // The events of DMSFlexGridEvents, as DMSFlexGridEvents_EventProvider adds and removes them
    public interface DMSFlexGridEvents_Event
    {
        /// <summary>
        /// An add subscribes a handler to the control's event and a remove drops it; InteropTests
        /// shows that handlers added in turn run in that order, and that disposing the provider
        /// leaves no sink advised.
        /// </summary>
        void add_Click(DMSFlexGridEvents_ClickEventHandler deleg);
        void remove_Click(DMSFlexGridEvents_ClickEventHandler deleg);
        void add_KeyDown(DMSFlexGridEvents_KeyDownEventHandler deleg);
        void remove_KeyDown(DMSFlexGridEvents_KeyDownEventHandler deleg);
        void add_DblClick(DMSFlexGridEvents_DblClickEventHandler deleg);
        void remove_DblClick(DMSFlexGridEvents_DblClickEventHandler deleg);
        void add_KeyPress(DMSFlexGridEvents_KeyPressEventHandler deleg);
        void remove_KeyPress(DMSFlexGridEvents_KeyPressEventHandler deleg);
        void add_KeyUp(DMSFlexGridEvents_KeyUpEventHandler deleg);
        void remove_KeyUp(DMSFlexGridEvents_KeyUpEventHandler deleg);
        void add_MouseDown(DMSFlexGridEvents_MouseDownEventHandler deleg);
        void remove_MouseDown(DMSFlexGridEvents_MouseDownEventHandler deleg);
        void add_MouseMove(DMSFlexGridEvents_MouseMoveEventHandler deleg);
        void remove_MouseMove(DMSFlexGridEvents_MouseMoveEventHandler deleg);
        void add_MouseUp(DMSFlexGridEvents_MouseUpEventHandler deleg);
        void remove_MouseUp(DMSFlexGridEvents_MouseUpEventHandler deleg);
        void add_SelChange(DMSFlexGridEvents_SelChangeEventHandler deleg);
        void remove_SelChange(DMSFlexGridEvents_SelChangeEventHandler deleg);
        void add_RowColChange(DMSFlexGridEvents_RowColChangeEventHandler deleg);
        void remove_RowColChange(DMSFlexGridEvents_RowColChangeEventHandler deleg);
        void add_EnterCell(DMSFlexGridEvents_EnterCellEventHandler deleg);
        void remove_EnterCell(DMSFlexGridEvents_EnterCellEventHandler deleg);
        void add_LeaveCell(DMSFlexGridEvents_LeaveCellEventHandler deleg);
        void remove_LeaveCell(DMSFlexGridEvents_LeaveCellEventHandler deleg);
        void add_Scroll(DMSFlexGridEvents_ScrollEventHandler deleg);
        void remove_Scroll(DMSFlexGridEvents_ScrollEventHandler deleg);
        void add_Compare(DMSFlexGridEvents_CompareEventHandler deleg);
        void remove_Compare(DMSFlexGridEvents_CompareEventHandler deleg);
        void add_OLEStartDrag(DMSFlexGridEvents_OLEStartDragEventHandler deleg);
        void remove_OLEStartDrag(DMSFlexGridEvents_OLEStartDragEventHandler deleg);
        void add_OLEGiveFeedback(DMSFlexGridEvents_OLEGiveFeedbackEventHandler deleg);
        void remove_OLEGiveFeedback(DMSFlexGridEvents_OLEGiveFeedbackEventHandler deleg);
        void add_OLESetData(DMSFlexGridEvents_OLESetDataEventHandler deleg);
        void remove_OLESetData(DMSFlexGridEvents_OLESetDataEventHandler deleg);
        void add_OLECompleteDrag(DMSFlexGridEvents_OLECompleteDragEventHandler deleg);
        void remove_OLECompleteDrag(DMSFlexGridEvents_OLECompleteDragEventHandler deleg);
        void add_OLEDragOver(DMSFlexGridEvents_OLEDragOverEventHandler deleg);
        void remove_OLEDragOver(DMSFlexGridEvents_OLEDragOverEventHandler deleg);
        void add_OLEDragDrop(DMSFlexGridEvents_OLEDragDropEventHandler deleg);
        void remove_OLEDragDrop(DMSFlexGridEvents_OLEDragDropEventHandler deleg);
    }
}
