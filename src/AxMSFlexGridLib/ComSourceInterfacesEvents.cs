/*
 * Turns each grid event callback into an event-args object and passes it to the owning
 * AxMSFlexGrid through one of its Raise methods. For callbacks with by-ref parameters, it then
 * copies the matching fields back into those parameters, so a value a listener writes into the
 * args object reaches the caller. The event classes are plain mutable field holders, one per
 * callback that has arguments. Callbacks without arguments get a fresh System.EventArgs instead.
 * The multicaster keeps a single parent reference, set at construction, and every one of its
 * methods uses it as both target and sender.
 */
namespace AxMSFlexGridLib {
    using System.Runtime.InteropServices;
    using System;
    using System.ComponentModel;

    //
    // C# Definitions equivalent to MSFlexGridLib.DMSFlexGridEvents_Event
    //
    public class DMSFlexGridEvents_KeyDownEvent
    {
      /// <summary>
      /// After listeners run, KeyDown copies keyCode back into the caller's ref parameter, so
      /// changing it here changes the caller's key code; shift is passed by value and is never
      /// copied back.
      /// </summary>
      public short       keyCode   ;
      public short       shift     ;
      public DMSFlexGridEvents_KeyDownEvent(short keyCode, short shift) {
        this.keyCode = keyCode;
        this.shift = shift;
      }
    }

    public class DMSFlexGridEvents_KeyPressEvent
    {
      /// <summary>
      /// KeyPress copies this field back into the caller's ref keyAscii after the Raise call
      /// returns, so a listener's change reaches the caller.
      /// </summary>
      public short       keyAscii  ;
      public DMSFlexGridEvents_KeyPressEvent(short keyAscii      ) {this.keyAscii = keyAscii;}
    }

    public class DMSFlexGridEvents_KeyUpEvent
    {
      /// <summary>
      /// As with KeyDown, only keyCode is written back by KeyUp; a change to shift has no effect
      /// outside this object.
      /// </summary>
      public short       keyCode   ;
      public short       shift     ;
      public DMSFlexGridEvents_KeyUpEvent(short keyCode, short shift) {
        this.keyCode = keyCode;
        this.shift = shift;
      }
    }

    public class DMSFlexGridEvents_CompareEvent
    {
      public int row1;
      public int row2;
      /// <summary>
      /// This is the only Compare field that is copied back into the caller's ref parameter; row1
      /// and row2 are inputs, and changes to them are dropped.
      /// </summary>
      public short cmp;
      public DMSFlexGridEvents_CompareEvent(int row1, int row2, short cmp) {
        this.row1 = row1;
        this.row2 = row2;
        this.cmp = cmp;
      }
    }

    public class DMSFlexGridEvents_OLEStartDragEvent
    {
      /// <summary>
      /// OLEStartDrag copies both data and allowedEffects back to the caller, so a listener may
      /// replace the data object or narrow the allowed effects.
      /// </summary>
      public MSFlexGridLib.DataObject data;
      public int allowedEffects;
      public DMSFlexGridEvents_OLEStartDragEvent(MSFlexGridLib.DataObject data, int allowedEffects) {
        this.data = data;
        this.allowedEffects = allowedEffects;
      }
    }

    public class DMSFlexGridEvents_OLEGiveFeedbackEvent
    {
      /// <summary>
      /// OLEGiveFeedback writes effect and defaultCursors back into the caller's ref parameters.
      /// </summary>
      public int effect;
      public bool defaultCursors;
      public DMSFlexGridEvents_OLEGiveFeedbackEvent(int effect, bool defaultCursors) {
        this.effect = effect;
        this.defaultCursors = defaultCursors;
      }
    }

    public class DMSFlexGridEvents_OLESetDataEvent
    {
      /// <summary>
      /// OLESetData writes both data and dataFormat back into the caller's ref parameters.
      /// </summary>
      public MSFlexGridLib.DataObject data;
      public short dataFormat;
      public DMSFlexGridEvents_OLESetDataEvent(MSFlexGridLib.DataObject data, short dataFormat) {
        this.data = data;
        this.dataFormat = dataFormat;
      }
    }

    public class DMSFlexGridEvents_OLECompleteDragEvent
    {
      /// <summary>
      /// OLECompleteDrag copies effect back to the caller's ref parameter after listeners run.
      /// </summary>
      public int effect         ;
      public DMSFlexGridEvents_OLECompleteDragEvent(int effect   ) {this.effect = effect;}
    }

    public class DMSFlexGridEvents_MouseDownEvent
    {
      /// <summary>
      /// The three mouse event classes are never copied back, because MouseDown, MouseMove and
      /// MouseUp take their arguments by value; x and y are int here but float in the OLE drag
      /// classes.
      /// </summary>
      public short       button    ;
      public short       shift     ;
      public int         x         ;
      public int         y         ;
      public DMSFlexGridEvents_MouseDownEvent(short button, short shift, int x, int y) {
        this.button = button;
        this.shift = shift;
        this.x = x;
        this.y = y;
      }
    }

    public class DMSFlexGridEvents_MouseMoveEvent
    {
      public short       button    ;
      public short       shift     ;
      public int         x         ;
      public int         y         ;
      public DMSFlexGridEvents_MouseMoveEvent(short button, short shift, int x, int y) {
        this.button = button;
        this.shift = shift;
        this.x = x;
        this.y = y;
      }
    }

    public class DMSFlexGridEvents_MouseUpEvent
    {
      public short       button    ;
      public short       shift     ;
      public int         x         ;
      public int         y         ;
      public DMSFlexGridEvents_MouseUpEvent(short button, short shift, int x, int y) {
        this.button = button;
        this.shift = shift;
        this.x = x;
        this.y = y;
      }
    }

    /// <summary>
    /// OLEDragOver copies all seven of these fields back into the caller's ref parameters,
    /// including button, shift, x, y and state.
    /// </summary>
    public class DMSFlexGridEvents_OLEDragOverEvent
    {
      public MSFlexGridLib.DataObject data;
      public int effect;
      public short button;
      public short shift;
      public float x;
      public float y;
      public short state;
      public DMSFlexGridEvents_OLEDragOverEvent(MSFlexGridLib.DataObject data, int effect, short button, short shift, float x, float y, short state) {
        this.data = data;
        this.effect = effect;
        this.button = button;
        this.shift = shift;
        this.x = x;
        this.y = y;
        this.state = state;
      }
    }

    /// <summary>
    /// OLEDragDrop copies all six fields back, the same as OLEDragOver except that there is no
    /// state field.
    /// </summary>
    public class DMSFlexGridEvents_OLEDragDropEvent
    {
      public MSFlexGridLib.DataObject data;
      public int effect;
      public short button;
      public short shift;
      public float x;
      public float y;
      public DMSFlexGridEvents_OLEDragDropEvent(MSFlexGridLib.DataObject data, int effect, short button, short shift, float x, float y) {
        this.data = data;
        this.effect = effect;
        this.button = button;
        this.shift = shift;
        this.x = x;
        this.y = y;
      }
    }

	/// <summary>
	/// Provides <c>MSFlexGridLib.DMSFlexGridEvents</c> as a multicast event object that may be added to or removed from this object"s list of event listeners.
    /// Multicaster is needed because delegates in Dot Net only represent single functions, and by default one vtable entry in the COM ActiveX object"s coClass actually takes multiple functions.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)] 
	public class AxMSFlexGridEventMulticaster : MSFlexGridLib.DMSFlexGridEvents
	{
		/// <summary>
		/// Every Raise call goes through this reference and passes it as the sender as well; if it
		/// is null, the first callback throws NullReferenceException.
		/// </summary>
		private AxMSFlexGrid parent;

		public AxMSFlexGridEventMulticaster (AxMSFlexGrid parent)
		{
			this.parent = parent;
		}

        public virtual void Click()
        {
            System.EventArgs e = new System.EventArgs();

            // Argument-less callbacks only forward a new, empty EventArgs and return nothing to
            // the caller.
            parent.RaiseOnClickEvent(parent,e);
        }
        public virtual void KeyDown(ref short keyCode ,short shift )
        {
          DMSFlexGridEvents_KeyDownEvent e = new DMSFlexGridEvents_KeyDownEvent(keyCode ,shift );

          parent.RaiseOnKeyDownEvent(parent,e);

          // The write-back runs only after the Raise call returns, so if the call throws, the
          // caller's keyCode keeps its original value. Example: the caller passes 65, a listener
          // sets e.keyCode = 0, and the caller's variable becomes 0.
          keyCode  = e.keyCode ;
        }
        public virtual void DblClick()
        {
            System.EventArgs e = new System.EventArgs();

            parent.RaiseOnDblClick(parent,e);
        }
        public virtual void KeyPress(ref short keyAscii )
        {
            DMSFlexGridEvents_KeyPressEvent e = new DMSFlexGridEvents_KeyPressEvent(keyAscii );

            parent.RaiseOnKeyPressEvent(parent,e);

            // Example: the caller passes keyAscii 97, a listener sets e.keyAscii to 65, and the
            // caller then sees 65.
            keyAscii  = e.keyAscii ;
        }
        public virtual void KeyUp(ref short keyCode ,short shift )
        {
            DMSFlexGridEvents_KeyUpEvent e = new DMSFlexGridEvents_KeyUpEvent(keyCode ,shift );

            parent.RaiseOnKeyUpEvent(parent,e);

            keyCode  = e.keyCode ;
        }
        public virtual void MouseDown(short button ,short shift ,int x ,int y )
        {
            DMSFlexGridEvents_MouseDownEvent e = new DMSFlexGridEvents_MouseDownEvent(button ,shift ,x ,y );

            parent.RaiseOnMouseDownEvent(parent,e);
        }
        public virtual void MouseMove(short button ,short shift ,int x ,int y )
        {
            DMSFlexGridEvents_MouseMoveEvent e = new DMSFlexGridEvents_MouseMoveEvent(button ,shift ,x ,y );

            parent.RaiseOnMouseMoveEvent(parent,e);
        }
        public virtual void MouseUp(short button ,short shift ,int x ,int y )
        {
            DMSFlexGridEvents_MouseUpEvent e = new DMSFlexGridEvents_MouseUpEvent(button ,shift ,x ,y );

            parent.RaiseOnMouseUpEvent(parent,e);
        }
        public virtual void SelChange()
        {
            System.EventArgs e = new System.EventArgs();

            parent.RaiseOnSelChange(parent,e);
        }
        public virtual void RowColChange()
        {
            System.EventArgs e = new System.EventArgs();

            parent.RaiseOnRowColChange(parent,e);
        }
        public virtual void EnterCell()
        {
            System.EventArgs e = new System.EventArgs();

            parent.RaiseOnEnterCell(parent,e);
        }
        public virtual void LeaveCell()
        {
            System.EventArgs e = new System.EventArgs();

            parent.RaiseOnLeaveCell(parent,e);
        }
        public virtual void Scroll()
        {
            System.EventArgs e = new System.EventArgs();

            parent.RaiseOnScroll(parent,e);
        }
        public virtual void Compare(int row1 ,int row2 ,ref short cmp )
        {
            DMSFlexGridEvents_CompareEvent e = new DMSFlexGridEvents_CompareEvent(row1, row2, cmp);

            parent.RaiseOnCompare(parent, e);

            // The caller's cmp ends up holding whatever the listeners left in e.cmp; if no
            // listener changes it, the value passed in comes back unchanged.
            cmp = e.cmp ;
        }
        public virtual void OLEStartDrag(ref MSFlexGridLib.DataObject data ,ref int allowedEffects )
        {
            DMSFlexGridEvents_OLEStartDragEvent e = new DMSFlexGridEvents_OLEStartDragEvent(data ,allowedEffects );

            parent.RaiseOnOLEStartDrag(parent,e);

            // Both ref values are overwritten even if no listener touched them; in that case they
            // get back the same values that were put in.
            data  = e.data ;
            allowedEffects  = e.allowedEffects ;
        }
        public virtual void OLEGiveFeedback(ref int effect ,ref bool defaultCursors )
        {
            DMSFlexGridEvents_OLEGiveFeedbackEvent e = new DMSFlexGridEvents_OLEGiveFeedbackEvent(effect ,defaultCursors );

            parent.RaiseOnOLEGiveFeedback(parent,e);

            effect  = e.effect ;
            defaultCursors  = e.defaultCursors ;
        }
        public virtual void OLESetData(ref MSFlexGridLib.DataObject data ,ref short dataFormat )
        {
            DMSFlexGridEvents_OLESetDataEvent e = new DMSFlexGridEvents_OLESetDataEvent(data ,dataFormat );

            parent.RaiseOnOLESetData(parent,e);

            data  = e.data ;
            dataFormat  = e.dataFormat ;
        }
        public virtual void OLECompleteDrag(ref int effect )
        {
            DMSFlexGridEvents_OLECompleteDragEvent e = new DMSFlexGridEvents_OLECompleteDragEvent(effect );

            parent.RaiseOnOLECompleteDrag(parent,e);

            effect  = e.effect ;
        }
        public virtual void OLEDragOver(ref MSFlexGridLib.DataObject data ,ref int effect ,ref short button ,ref short shift ,ref float x ,ref float y ,ref short state )
        {
            DMSFlexGridEvents_OLEDragOverEvent e = new DMSFlexGridEvents_OLEDragOverEvent(data ,effect ,button ,shift ,x ,y ,state );

            parent.RaiseOnOLEDragOver(parent,e);

            // Every ref parameter is reassigned from the args object, so a listener that changes
            // only effect still leaves data, button, shift, x, y and state as they were passed.
            data  = e.data ;
            effect  = e.effect ;
            button  = e.button ;
            shift  = e.shift ;
            x  = e.x ;
            y  = e.y ;
            state  = e.state ;
        }

        public virtual void OLEDragDrop(ref MSFlexGridLib.DataObject data ,ref int effect ,ref short button ,ref short shift ,ref float x ,ref float y )
        {
            DMSFlexGridEvents_OLEDragDropEvent e = new DMSFlexGridEvents_OLEDragDropEvent(data ,effect ,button ,shift ,x ,y );

            parent.RaiseOnOLEDragDrop(parent,e);

            // Same write-back pattern as OLEDragOver, with six fields instead of seven.
            data  = e.data ;
            effect  = e.effect ;
            button  = e.button ;
            shift  = e.shift ;
            x  = e.x ;
            y  = e.y ;
        }
    }
}
