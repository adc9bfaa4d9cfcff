/*
 * Turns the grid control's COM events into .NET events on an AxHost. When AxHost asks for a sink,
 * CreateSink builds an event multicaster for this grid and connects it to the control's
 * DMSFlexGridEvents connection point. The control then calls the multicaster, which calls the
 * matching internal RaiseOn method here, and that method invokes the public event's handlers. For
 * events that carry data, handlers get an args object whose fields they may change, and the
 * multicaster hands the changed values back to the control, as InteropTests checks. DetachSink
 * ends the connection through the cookie that CreateSink stored.
 */
namespace AxMSFlexGridLib
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The AxHost wrapper of the MSFlexGrid ActiveX control. The control's events reach it through
    /// AxMSFlexGridEventMulticaster, which calls the RaiseOn... methods; each raises its .NET event.
    /// </summary>
    public class AxMSFlexGrid : AxHost
    {
        /// <summary>
        /// Created in CreateSink and given to the connection point as the sink; it holds this grid,
        /// so every call from the control lands in a RaiseOn method here.
        /// </summary>
        private AxMSFlexGridEventMulticaster eventMulticaster;
        /// <summary>
        /// The open connection to the control's event source; DetachSink disconnects through it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// AxHost creates the ActiveX control from this class id.
        /// </summary>
        public AxMSFlexGrid() : base("6262d3a0-531b-11cf-91f6-c2863c385e30")
        {
        }

        /// <summary>
        /// Control already has Click, KeyDown, KeyPress, KeyUp, MouseDown, MouseMove and MouseUp
        /// events, so the grid's events of those names carry an Event suffix rather than hiding the
        /// inherited ones. The other events keep the control's names, and events without parameters
        /// use plain EventHandler.
        /// </summary>
        public event EventHandler ClickEvent;
        public event EventHandler<DMSFlexGridEvents_KeyDownEvent> KeyDownEvent;
        public event EventHandler DblClick;
        public event EventHandler<DMSFlexGridEvents_KeyPressEvent> KeyPressEvent;
        public event EventHandler<DMSFlexGridEvents_KeyUpEvent> KeyUpEvent;
        public event EventHandler<DMSFlexGridEvents_MouseDownEvent> MouseDownEvent;
        public event EventHandler<DMSFlexGridEvents_MouseMoveEvent> MouseMoveEvent;
        public event EventHandler<DMSFlexGridEvents_MouseUpEvent> MouseUpEvent;
        public event EventHandler SelChange;
        public event EventHandler RowColChange;
        public event EventHandler EnterCell;
        public event EventHandler LeaveCell;
        public event EventHandler Scroll;
        /// <summary>
        /// Handlers set e.cmp to order row1 against row2;
        /// MulticasterRaisesTheGridsEventsAndCopiesChangesBack expects -1 to reach the control for
        /// rows 1 and 2.
        /// </summary>
        public event EventHandler<DMSFlexGridEvents_CompareEvent> Compare;
        public event EventHandler<DMSFlexGridEvents_OLEStartDragEvent> OLEStartDrag;
        public event EventHandler<DMSFlexGridEvents_OLEGiveFeedbackEvent> OLEGiveFeedback;
        public event EventHandler<DMSFlexGridEvents_OLESetDataEvent> OLESetData;
        public event EventHandler<DMSFlexGridEvents_OLECompleteDragEvent> OLECompleteDrag;
        public event EventHandler<DMSFlexGridEvents_OLEDragOverEvent> OLEDragOver;
        public event EventHandler<DMSFlexGridEvents_OLEDragDropEvent> OLEDragDrop;

        protected override void CreateSink()
        {
            // A fresh multicaster each time AxHost creates the sink, bound to this grid.
            this.eventMulticaster = new AxMSFlexGridEventMulticaster(this);
            // Advises the multicaster for DMSFlexGridEvents; the interface's Guid has to be the
            // control's source interface, or the connection point isn't found.
            this.cookie = new AxHost.ConnectionPointCookie(this.GetOcx(), this.eventMulticaster, typeof(MSFlexGridLib.DMSFlexGridEvents));
        }

        protected override void DetachSink()
        {
            this.cookie.Disconnect();
        }

        internal void RaiseOnClickEvent(object sender, System.EventArgs e)
        {
            // With no subscriber the call does nothing; the sender is whatever the multicaster
            // passes, which is the grid itself in InteropTests.
            if (this.ClickEvent != null)
                this.ClickEvent(sender, e);
        }

        internal void RaiseOnKeyDownEvent(object sender, DMSFlexGridEvents_KeyDownEvent e)
        {
            if (this.KeyDownEvent != null)
                this.KeyDownEvent(sender, e);
        }

        internal void RaiseOnDblClick(object sender, System.EventArgs e)
        {
            if (this.DblClick != null)
                this.DblClick(sender, e);
        }

        /// <summary>
        /// Every handler gets the same args object in turn, so a second handler sees the keyAscii
        /// the first left, and the last value is what the control gets back.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, DMSFlexGridEvents_KeyPressEvent e)
        {
            if (this.KeyPressEvent != null)
                this.KeyPressEvent(sender, e);
        }

        internal void RaiseOnKeyUpEvent(object sender, DMSFlexGridEvents_KeyUpEvent e)
        {
            if (this.KeyUpEvent != null)
                this.KeyUpEvent(sender, e);
        }

        /// <summary>
        /// The mouse events pass their values in only, so nothing a handler does to them goes back
        /// to the control.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, DMSFlexGridEvents_MouseDownEvent e)
        {
            if (this.MouseDownEvent != null)
                this.MouseDownEvent(sender, e);
        }

        internal void RaiseOnMouseMoveEvent(object sender, DMSFlexGridEvents_MouseMoveEvent e)
        {
            if (this.MouseMoveEvent != null)
                this.MouseMoveEvent(sender, e);
        }

        internal void RaiseOnMouseUpEvent(object sender, DMSFlexGridEvents_MouseUpEvent e)
        {
            if (this.MouseUpEvent != null)
                this.MouseUpEvent(sender, e);
        }

        internal void RaiseOnSelChange(object sender, System.EventArgs e)
        {
            if (this.SelChange != null)
                this.SelChange(sender, e);
        }

        internal void RaiseOnRowColChange(object sender, System.EventArgs e)
        {
            if (this.RowColChange != null)
                this.RowColChange(sender, e);
        }

        internal void RaiseOnEnterCell(object sender, System.EventArgs e)
        {
            if (this.EnterCell != null)
                this.EnterCell(sender, e);
        }

        internal void RaiseOnLeaveCell(object sender, System.EventArgs e)
        {
            if (this.LeaveCell != null)
                this.LeaveCell(sender, e);
        }

        internal void RaiseOnScroll(object sender, System.EventArgs e)
        {
            if (this.Scroll != null)
                this.Scroll(sender, e);
        }

        internal void RaiseOnCompare(object sender, DMSFlexGridEvents_CompareEvent e)
        {
            if (this.Compare != null)
                this.Compare(sender, e);
        }

        internal void RaiseOnOLEStartDrag(object sender, DMSFlexGridEvents_OLEStartDragEvent e)
        {
            if (this.OLEStartDrag != null)
                this.OLEStartDrag(sender, e);
        }

        internal void RaiseOnOLEGiveFeedback(object sender, DMSFlexGridEvents_OLEGiveFeedbackEvent e)
        {
            if (this.OLEGiveFeedback != null)
                this.OLEGiveFeedback(sender, e);
        }

        internal void RaiseOnOLESetData(object sender, DMSFlexGridEvents_OLESetDataEvent e)
        {
            if (this.OLESetData != null)
                this.OLESetData(sender, e);
        }

        internal void RaiseOnOLECompleteDrag(object sender, DMSFlexGridEvents_OLECompleteDragEvent e)
        {
            if (this.OLECompleteDrag != null)
                this.OLECompleteDrag(sender, e);
        }

        internal void RaiseOnOLEDragOver(object sender, DMSFlexGridEvents_OLEDragOverEvent e)
        {
            if (this.OLEDragOver != null)
                this.OLEDragOver(sender, e);
        }

        internal void RaiseOnOLEDragDrop(object sender, DMSFlexGridEvents_OLEDragDropEvent e)
        {
            if (this.OLEDragDrop != null)
                this.OLEDragDrop(sender, e);
        }
    }
}
