/*
 * Implements the grid's source interface by forwarding each callback to its own delegate field,
 * one field per callback. When a field is unset, that callback does nothing. By-ref parameters go
 * straight through to the delegate, so its changes reach the caller without any copying step. The
 * fields and m_dwCookie are public so that whoever registers the helper can set them directly.
 */
namespace MSFlexGridLib {
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    //
    //This is a helper class that provides the implementation for the methods 
    //of MSFlexGridLib.DMSFlexGridEvents. Each source method is forwarded to 
    //the delegate registered for it, if any.
    //
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)] 
    public sealed class DMSFlexGridEvents_SinkHelper : MSFlexGridLib.DMSFlexGridEvents
    {
    
        /// <summary>
        /// Each delegate field is null until assigned, and any subset may be set; only the
        /// callbacks whose field is non-null do anything.
        /// </summary>
        public DMSFlexGridEvents_ClickEventHandler m_ClickDelegate;
    
        public DMSFlexGridEvents_KeyDownEventHandler m_KeyDownDelegate;
    
        public DMSFlexGridEvents_DblClickEventHandler m_DblClickDelegate;
    
        public DMSFlexGridEvents_KeyPressEventHandler m_KeyPressDelegate;
    
        public DMSFlexGridEvents_KeyUpEventHandler m_KeyUpDelegate;
    
        public DMSFlexGridEvents_MouseDownEventHandler m_MouseDownDelegate;
    
        public DMSFlexGridEvents_MouseMoveEventHandler m_MouseMoveDelegate;
    
        public DMSFlexGridEvents_MouseUpEventHandler m_MouseUpDelegate;
    
        public DMSFlexGridEvents_SelChangeEventHandler m_SelChangeDelegate;
    
        public DMSFlexGridEvents_RowColChangeEventHandler m_RowColChangeDelegate;
    
        public DMSFlexGridEvents_EnterCellEventHandler m_EnterCellDelegate;
    
        public DMSFlexGridEvents_LeaveCellEventHandler m_LeaveCellDelegate;
    
        public DMSFlexGridEvents_ScrollEventHandler m_ScrollDelegate;
    
        public DMSFlexGridEvents_CompareEventHandler m_CompareDelegate;
    
        public DMSFlexGridEvents_OLEStartDragEventHandler m_OLEStartDragDelegate;
    
        public DMSFlexGridEvents_OLEGiveFeedbackEventHandler m_OLEGiveFeedbackDelegate;
    
        public DMSFlexGridEvents_OLESetDataEventHandler m_OLESetDataDelegate;
    
        public DMSFlexGridEvents_OLECompleteDragEventHandler m_OLECompleteDragDelegate;
    
        public DMSFlexGridEvents_OLEDragOverEventHandler m_OLEDragOverDelegate;
    
        public DMSFlexGridEvents_OLEDragDropEventHandler m_OLEDragDropDelegate;
    
        /// <summary>
        /// This holds the connection cookie; it is 0 until it is set from outside.
        /// </summary>
        public int       m_dwCookie;


        public void Click()
        {
            // The null check turns an unset callback into a silent no-op instead of a
            // NullReferenceException.
            if (m_ClickDelegate != null)
                m_ClickDelegate();
        
        }

        public void KeyDown(ref short keyCode ,short shift )
        {
            // keyCode is passed by ref, so the delegate's assignment changes the caller's variable
            // directly; with no delegate set, it is left unchanged.
            if (m_KeyDownDelegate != null)
                m_KeyDownDelegate(ref keyCode ,shift );
        }

        public void DblClick()
        {
            if (m_DblClickDelegate != null)
                m_DblClickDelegate();
        
        }

        public void KeyPress(ref short keyAscii )
        {
            // With no delegate set, keyAscii comes back to the caller exactly as it was passed.
            if (m_KeyPressDelegate != null)
                m_KeyPressDelegate(ref keyAscii );
        }

        public void KeyUp(ref short keyCode ,short shift )
        {
            if (m_KeyUpDelegate != null)
                m_KeyUpDelegate(ref keyCode ,shift );
        }

        public void MouseDown(short button ,short shift ,int x ,int y )
        {
            // The mouse callbacks pass every argument by value, so nothing the delegate does flows
            // back to the caller.
            if (m_MouseDownDelegate != null)
                m_MouseDownDelegate(button ,shift ,x ,y );
        }

        public void MouseMove(short button ,short shift ,int x ,int y )
        {
            if (m_MouseMoveDelegate != null)
                m_MouseMoveDelegate(button ,shift ,x ,y );
        }

        public void MouseUp(short button ,short shift ,int x ,int y )
        {
            if (m_MouseUpDelegate != null)
                m_MouseUpDelegate(button ,shift ,x ,y );
        }

        public void SelChange()
        {
            if (m_SelChangeDelegate != null)
                m_SelChangeDelegate();
        
        }

        public void RowColChange()
        {
            if (m_RowColChangeDelegate != null)
                m_RowColChangeDelegate();
        
        }

        public void EnterCell()
        {
            if (m_EnterCellDelegate != null)
                m_EnterCellDelegate();
        
        }

        public void LeaveCell()
        {
            if (m_LeaveCellDelegate != null)
                m_LeaveCellDelegate();
        
        }

        public void Scroll()
        {
            if (m_ScrollDelegate != null)
                m_ScrollDelegate();
        
        }

        public void Compare(int row1 ,int row2 ,ref short cmp )
        {
            // If no delegate is set, cmp is never written and the caller keeps the value it passed
            // in.
            if (m_CompareDelegate != null)
                m_CompareDelegate(row1 ,row2 ,ref cmp );
        }

        /// <summary>
        /// DataObject here is the same MSFlexGridLib.DataObject type named in full by the
        /// AxMSFlexGridLib event classes.
        /// </summary>
        public void OLEStartDrag(ref DataObject data ,ref int allowedEffects )
        {
            // The delegate may replace the data reference itself, and the caller then sees the new
            // object.
            if (m_OLEStartDragDelegate != null)
                m_OLEStartDragDelegate(ref data ,ref allowedEffects );
        }

        public void OLEGiveFeedback(ref int effect ,ref bool defaultCursors )
        {
            if (m_OLEGiveFeedbackDelegate != null)
                m_OLEGiveFeedbackDelegate(ref effect ,ref defaultCursors );
        }

        public void OLESetData(ref DataObject data ,ref short dataFormat )
        {
            if (m_OLESetDataDelegate != null)
                m_OLESetDataDelegate(ref data ,ref dataFormat );
        }

        public void OLECompleteDrag(ref int effect )
        {
            if (m_OLECompleteDragDelegate != null)
                m_OLECompleteDragDelegate(ref effect );
        }

        public void OLEDragOver(ref DataObject data ,ref int effect ,ref short button ,ref short shift ,ref float x ,ref float y ,ref short state )
        {
            // All seven arguments are by-ref, so the delegate can change any of them in place for
            // the caller.
            if (m_OLEDragOverDelegate != null)
                m_OLEDragOverDelegate(ref data ,ref effect ,ref button ,ref shift ,ref x ,ref y ,ref state );
        }

        public void OLEDragDrop(ref DataObject data ,ref int effect ,ref short button ,ref short shift ,ref float x ,ref float y )
        {
            // Same as OLEDragOver but with no state argument.
            if (m_OLEDragDropDelegate != null)
                m_OLEDragDropDelegate(ref data ,ref effect ,ref button ,ref shift ,ref x ,ref y );
        }


        /// <summary>
        /// The constructor is internal, so only code in this assembly creates helpers. Every
        /// delegate starts null and the cookie starts at 0, which are the same values the fields
        /// would default to.
        /// </summary>
        internal DMSFlexGridEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ClickDelegate = null;
            m_KeyDownDelegate = null;
            m_DblClickDelegate = null;
            m_KeyPressDelegate = null;
            m_KeyUpDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseUpDelegate = null;
            m_SelChangeDelegate = null;
            m_RowColChangeDelegate = null;
            m_EnterCellDelegate = null;
            m_LeaveCellDelegate = null;
            m_ScrollDelegate = null;
            m_CompareDelegate = null;
            m_OLEStartDragDelegate = null;
            m_OLEGiveFeedbackDelegate = null;
            m_OLESetDataDelegate = null;
            m_OLECompleteDragDelegate = null;
            m_OLEDragOverDelegate = null;
            m_OLEDragDropDelegate = null;
        }

    }

}
