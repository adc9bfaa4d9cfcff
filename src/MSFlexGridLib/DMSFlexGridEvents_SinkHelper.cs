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
    
        public int       m_dwCookie;


        public void Click()
        {
            if (m_ClickDelegate != null)
                m_ClickDelegate();
        
        }

        public void KeyDown(ref short param0 ,short param1 )
        {
            if (m_KeyDownDelegate != null)
                m_KeyDownDelegate(ref param0 ,param1 );
        }

        public void DblClick()
        {
            if (m_DblClickDelegate != null)
                m_DblClickDelegate();
        
        }

        public void KeyPress(ref short param0 )
        {
            if (m_KeyPressDelegate != null)
                m_KeyPressDelegate(ref param0 );
        }

        public void KeyUp(ref short param0 ,short param1 )
        {
            if (m_KeyUpDelegate != null)
                m_KeyUpDelegate(ref param0 ,param1 );
        }

        public void MouseDown(short param0 ,short param1 ,int param2 ,int param3 )
        {
            if (m_MouseDownDelegate != null)
                m_MouseDownDelegate(param0 ,param1 ,param2 ,param3 );
        }

        public void MouseMove(short param0 ,short param1 ,int param2 ,int param3 )
        {
            if (m_MouseMoveDelegate != null)
                m_MouseMoveDelegate(param0 ,param1 ,param2 ,param3 );
        }

        public void MouseUp(short param0 ,short param1 ,int param2 ,int param3 )
        {
            if (m_MouseUpDelegate != null)
                m_MouseUpDelegate(param0 ,param1 ,param2 ,param3 );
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

        public void Compare(int param0 ,int param1 ,ref short param2 )
        {
            if (m_CompareDelegate != null)
                m_CompareDelegate(param0 ,param1 ,ref param2 );
        }

        public void OLEStartDrag(ref DataObject param0 ,ref int param1 )
        {
            if (m_OLEStartDragDelegate != null)
                m_OLEStartDragDelegate(ref param0 ,ref param1 );
        }

        public void OLEGiveFeedback(ref int param0 ,ref bool param1 )
        {
            if (m_OLEGiveFeedbackDelegate != null)
                m_OLEGiveFeedbackDelegate(ref param0 ,ref param1 );
        }

        public void OLESetData(ref DataObject param0 ,ref short param1 )
        {
            if (m_OLESetDataDelegate != null)
                m_OLESetDataDelegate(ref param0 ,ref param1 );
        }

        public void OLECompleteDrag(ref int param0 )
        {
            if (m_OLECompleteDragDelegate != null)
                m_OLECompleteDragDelegate(ref param0 );
        }

        public void OLEDragOver(ref DataObject param0 ,ref int param1 ,ref short param2 ,ref short param3 ,ref float param4 ,ref float param5 ,ref short param6 )
        {
            if (m_OLEDragOverDelegate != null)
                m_OLEDragOverDelegate(ref param0 ,ref param1 ,ref param2 ,ref param3 ,ref param4 ,ref param5 ,ref param6 );
        }

        public void OLEDragDrop(ref DataObject param0 ,ref int param1 ,ref short param2 ,ref short param3 ,ref float param4 ,ref float param5 )
        {
            if (m_OLEDragDropDelegate != null)
                m_OLEDragDropDelegate(ref param0 ,ref param1 ,ref param2 ,ref param3 ,ref param4 ,ref param5 );
        }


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
