/*
 * Connects .NET delegates to the COM connection-point events of the object passed to the
 * constructor. On the first subscription, each add_ method calls Init to find the connection
 * point. It then creates a DMSFlexGridEvents_SinkHelper, advises it on that connection point,
 * keeps the returned cookie in the helper, sets only the helper's field for that event, and lists
 * the helper. Each remove_ method unadvises and drops the first helper whose field for that event
 * equals the delegate; when the last helper of any kind goes, the connection point is released and
 * the state is cleared, so the next add starts over. The add_ and remove_ methods and the
 * finalizer all lock on the instance, and Dispose runs the finalizer's cleanup once before
 * suppressing finalization.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace MSFlexGridLib
{
    /// <summary>
    /// One connection point is shared by every subscribed handler, but each handler gets its own
    /// advised sink helper, so N subscriptions mean N advise cookies on that one connection point.
    /// The connection point and the helper list are set together in Init and cleared together when
    /// the last helper is removed or the finalizer runs.
    /// </summary>
    internal sealed class DMSFlexGridEvents_EventProvider : DMSFlexGridEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor. Init asks it for the connection point whenever the
        /// connection point is null, so it has to stay usable for the life of this provider.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Helpers advised on the connection point, in subscription order across all event kinds.
        /// It is null until the first add and again after the last remove, which is why every
        /// remove_ checks it before scanning.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no subscription is live. The add_ methods test this field, not the list, to
        /// decide whether Init has to run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty helper list.
        /// Callers run it only while holding the instance lock and only when m_ConnectionPoint is
        /// null.
        /// </summary>
        void Init()
        {
            // The identifier of the event interface whose connection point is requested. Its
            // sixteen bytes are read by the Guid byte-array constructor.
            Guid tempGuid = new Guid(new byte[] { 0xE0, 0x02, 0x96, 0x60, 0x1B, 0x53, 0xCF, 0x11, 0x91, 0xF6, 0xC2, 0x86, 0x3C, 0x38, 0x5E, 0x30 });
            // The out argument stores the result directly in m_ConnectionPoint. If the lookup
            // throws, the list below is not created and the exception reaches the add_ caller.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out m_ConnectionPoint);
            // Created only after the lookup has returned, so the list exists only once a
            // connection point has been obtained.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes deleg to Click. Every call advises a new helper, even for a delegate that is
        /// already subscribed, so adding the same delegate twice creates two helpers and two
        /// cookies and takes two removes to undo.
        /// </summary>
        public void add_Click(DMSFlexGridEvents_ClickEventHandler deleg)
        {
            lock (this)
            {
                // Lazy setup: the first add after construction, or after the last remove cleared
                // the state, gets the connection point and a fresh list.
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                // Advise hands the helper to the COM source and writes the returned cookie into
                // the helper's m_dwCookie. That cookie is the only key that the remove path and
                // the finalizer later pass to Unadvise.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_ClickDelegate = deleg;
                // The helper is listed only after Advise returns, so a failed Advise leaves the
                // list unchanged.
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Unsubscribes deleg from Click. It scans helpers in subscription order and removes the
        /// first whose Click field equals deleg; helpers added for other events have a null Click
        /// field and are skipped. A delegate that was never added, or a call made when nothing is
        /// subscribed, changes nothing.
        /// </summary>
        public void remove_Click(DMSFlexGridEvents_ClickEventHandler deleg)
        {
            lock (this)
            {
                // A null list means no subscription is live, so nothing needs unadvising and the
                // connection point is not touched.
                if (m_aEventSinkHelpers != null)
                {
                    // cnt is the count before removal, so cnt == 1 below means the list has just
                    // become empty. Example: with one Click and one KeyDown handler, cnt is 2, so
                    // removing Click keeps the connection; removing KeyDown afterwards sees cnt 1
                    // and releases it.
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate equality also holds for a separate delegate instance built from
                        // the same method and target, so callers do not need to keep the original
                        // instance in order to remove it.
                        if (tempSinkHelper.m_ClickDelegate != null && tempSinkHelper.m_ClickDelegate.Equals(deleg))
                        {
                            // The helper leaves the list before Unadvise. The break right after
                            // means the shifted indexes are never read.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Releasing the connection point and nulling both fields returns the
                            // provider to its unsubscribed state, so the next add_ of any event
                            // runs Init again.
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match, so each call removes at most one
                            // subscription, even when the delegate was added several times.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to KeyDown the same way as Click: one new helper, one Advise and one
        /// cookie per call, with only m_KeyDownDelegate set on the helper.
        /// </summary>
        public void add_KeyDown(DMSFlexGridEvents_KeyDownEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                // If Advise throws, whatever Init set up stays in place and the helper is simply
                // dropped, so a later add reuses the same connection point.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_KeyDownDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one KeyDown subscription matching deleg. Helpers created by other add_ methods
        /// are passed over because their KeyDown field is null.
        /// </summary>
        public void remove_KeyDown(DMSFlexGridEvents_KeyDownEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_KeyDownDelegate != null && tempSinkHelper.m_KeyDownDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Example: with three KeyDown handlers, successive removes see cnt 3,
                            // 2 and then 1, and only the third remove releases the connection
                            // point.
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to DblClick. The helper holds only this delegate, so each event a
        /// caller subscribes to costs a separate advise on the connection point.
        /// </summary>
        public void add_DblClick(DMSFlexGridEvents_DblClickEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_DblClickDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Drops the first helper whose DblClick field equals deleg and unadvises its cookie. With
        /// no match, the list and the connection point stay as they were.
        /// </summary>
        public void remove_DblClick(DMSFlexGridEvents_DblClickEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_DblClickDelegate != null && tempSinkHelper.m_DblClickDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise uses the cookie stored when this helper was advised, so the
                            // COM source stops calling this helper only and keeps calling the
                            // others.
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to KeyPress. Because this runs under the instance lock, a concurrent
        /// remove cannot clear the connection point between the null check and Advise.
        /// </summary>
        public void add_KeyPress(DMSFlexGridEvents_KeyPressEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_KeyPressDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one KeyPress subscription. The scan runs under the same lock as the add_
        /// methods, so the list cannot change while it is being walked.
        /// </summary>
        public void remove_KeyPress(DMSFlexGridEvents_KeyPressEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_KeyPressDelegate != null && tempSinkHelper.m_KeyPressDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to KeyUp with a fresh helper and cookie; the helper is listed only
        /// after Advise succeeds.
        /// </summary>
        public void add_KeyUp(DMSFlexGridEvents_KeyUpEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_KeyUpDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first KeyUp helper matching deleg. Example: KeyUp handlers A then B give the
        /// list [A, B]; removing B skips A at index 0, removes index 1 and unadvises B's cookie,
        /// leaving [A] and the connection open.
        /// </summary>
        public void remove_KeyUp(DMSFlexGridEvents_KeyUpEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_KeyUpDelegate != null && tempSinkHelper.m_KeyUpDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to MouseDown. The helper joins the end of the shared list, which keeps
        /// subscription order across all events rather than grouping helpers by event.
        /// </summary>
        public void add_MouseDown(DMSFlexGridEvents_MouseDownEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_MouseDownDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one MouseDown subscription matching deleg. If that was the only helper of any
        /// kind left, it also releases the connection point.
        /// </summary>
        public void remove_MouseDown(DMSFlexGridEvents_MouseDownEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_MouseDownDelegate != null && tempSinkHelper.m_MouseDownDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to MouseMove by advising a new helper, whose cookie stays with it until
        /// a matching remove or finalization.
        /// </summary>
        public void add_MouseMove(DMSFlexGridEvents_MouseMoveEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_MouseMoveDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one MouseMove subscription. The match tests only the MouseMove field, so a
        /// helper can be found only through the event it was added for.
        /// </summary>
        public void remove_MouseMove(DMSFlexGridEvents_MouseMoveEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_MouseMoveDelegate != null && tempSinkHelper.m_MouseMoveDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to MouseUp. Init runs here only when no event currently holds a live
        /// connection point.
        /// </summary>
        public void add_MouseUp(DMSFlexGridEvents_MouseUpEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_MouseUpDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first MouseUp helper equal to deleg and unadvises it before the shared
        /// connection point is released.
        /// </summary>
        public void remove_MouseUp(DMSFlexGridEvents_MouseUpEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_MouseUpDelegate != null && tempSinkHelper.m_MouseUpDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // The release comes after Unadvise, so the last cookie is returned
                            // while the connection point is still held.
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to SelChange. A SelChange helper and, for example, a Click helper share
        /// one connection point but have their own cookies.
        /// </summary>
        public void add_SelChange(DMSFlexGridEvents_SelChangeEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_SelChangeDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one SelChange subscription equal to deleg; the first match in subscription order
        /// wins.
        /// </summary>
        public void remove_SelChange(DMSFlexGridEvents_SelChangeEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_SelChangeDelegate != null && tempSinkHelper.m_SelChangeDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to RowColChange, setting only m_RowColChangeDelegate on its new helper.
        /// </summary>
        public void add_RowColChange(DMSFlexGridEvents_RowColChangeEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_RowColChangeDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first RowColChange helper whose delegate equals deleg. When nothing matches,
        /// the loop runs to cnt and exits without any COM call.
        /// </summary>
        public void remove_RowColChange(DMSFlexGridEvents_RowColChangeEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_RowColChangeDelegate != null && tempSinkHelper.m_RowColChangeDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to EnterCell, advising a new helper under the instance lock.
        /// </summary>
        public void add_EnterCell(DMSFlexGridEvents_EnterCellEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_EnterCellDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one EnterCell subscription. Example: with two EnterCell helpers holding the same
        /// delegate, one call removes the earlier helper and leaves the later one advised.
        /// </summary>
        public void remove_EnterCell(DMSFlexGridEvents_EnterCellEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_EnterCellDelegate != null && tempSinkHelper.m_EnterCellDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to LeaveCell; if this is the first live subscription, it triggers Init.
        /// </summary>
        public void add_LeaveCell(DMSFlexGridEvents_LeaveCellEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_LeaveCellDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first LeaveCell helper equal to deleg, unadvising its cookie and releasing
        /// the connection point if no helpers remain.
        /// </summary>
        public void remove_LeaveCell(DMSFlexGridEvents_LeaveCellEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_LeaveCellDelegate != null && tempSinkHelper.m_LeaveCellDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to Scroll with its own helper and advise cookie.
        /// </summary>
        public void add_Scroll(DMSFlexGridEvents_ScrollEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_ScrollDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one Scroll subscription matching deleg. When the list is already null, the call
        /// returns without touching the connection point.
        /// </summary>
        public void remove_Scroll(DMSFlexGridEvents_ScrollEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_ScrollDelegate != null && tempSinkHelper.m_ScrollDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to Compare by advising a helper that carries only m_CompareDelegate.
        /// </summary>
        public void add_Compare(DMSFlexGridEvents_CompareEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_CompareDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first Compare helper whose delegate equals deleg; other subscriptions keep
        /// their cookies and stay advised.
        /// </summary>
        public void remove_Compare(DMSFlexGridEvents_CompareEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_CompareDelegate != null && tempSinkHelper.m_CompareDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to OLEStartDrag, lazily running Init if no connection point is held.
        /// </summary>
        public void add_OLEStartDrag(DMSFlexGridEvents_OLEStartDragEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_OLEStartDragDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one OLEStartDrag subscription matching deleg, following the same
        /// unadvise-then-maybe-release order as every remove_.
        /// </summary>
        public void remove_OLEStartDrag(DMSFlexGridEvents_OLEStartDragEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_OLEStartDragDelegate != null && tempSinkHelper.m_OLEStartDragDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to OLEGiveFeedback with a fresh helper, adding it to the list only once
        /// Advise has produced a cookie.
        /// </summary>
        public void add_OLEGiveFeedback(DMSFlexGridEvents_OLEGiveFeedbackEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_OLEGiveFeedbackDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first OLEGiveFeedback helper equal to deleg. Removing it when other helpers
        /// remain leaves the connection point in place.
        /// </summary>
        public void remove_OLEGiveFeedback(DMSFlexGridEvents_OLEGiveFeedbackEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_OLEGiveFeedbackDelegate != null && tempSinkHelper.m_OLEGiveFeedbackDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to OLESetData, one helper and one cookie per call.
        /// </summary>
        public void add_OLESetData(DMSFlexGridEvents_OLESetDataEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_OLESetDataDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one OLESetData subscription. The match needs a non-null OLESetData field, so
        /// helpers of other events can never be removed here.
        /// </summary>
        public void remove_OLESetData(DMSFlexGridEvents_OLESetDataEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_OLESetDataDelegate != null && tempSinkHelper.m_OLESetDataDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to OLECompleteDrag through a new advised helper.
        /// </summary>
        public void add_OLECompleteDrag(DMSFlexGridEvents_OLECompleteDragEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_OLECompleteDragDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first OLECompleteDrag helper equal to deleg; when it was the last helper of
        /// any kind, the provider returns to its unsubscribed state.
        /// </summary>
        public void remove_OLECompleteDrag(DMSFlexGridEvents_OLECompleteDragEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_OLECompleteDragDelegate != null && tempSinkHelper.m_OLECompleteDragDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to OLEDragOver, advising a helper that carries only this delegate.
        /// </summary>
        public void add_OLEDragOver(DMSFlexGridEvents_OLEDragOverEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_OLEDragOverDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one OLEDragOver subscription matching deleg and unadvises the cookie recorded
        /// when it was added.
        /// </summary>
        public void remove_OLEDragOver(DMSFlexGridEvents_OLEDragOverEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_OLEDragOverDelegate != null && tempSinkHelper.m_OLEDragOverDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Subscribes deleg to OLEDragDrop, running Init first when no connection point is held.
        /// </summary>
        public void add_OLEDragDrop(DMSFlexGridEvents_OLEDragDropEventHandler deleg)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) { Init(); }

                DMSFlexGridEvents_SinkHelper tempSinkHelper = new DMSFlexGridEvents_SinkHelper();
                m_ConnectionPoint.Advise(tempSinkHelper, out tempSinkHelper.m_dwCookie);
                tempSinkHelper.m_OLEDragDropDelegate = deleg;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first OLEDragDrop helper equal to deleg, releasing the shared connection
        /// point only if the list had exactly one entry before removal.
        /// </summary>
        public void remove_OLEDragDrop(DMSFlexGridEvents_OLEDragDropEventHandler deleg)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        DMSFlexGridEvents_SinkHelper tempSinkHelper = (DMSFlexGridEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_OLEDragDropDelegate != null && tempSinkHelper.m_OLEDragDropDelegate.Equals(deleg))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the event source. No connection point is looked up until the first add_, so
        /// construction makes no COM call beyond the cast.
        /// </summary>
        public DMSFlexGridEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException when container does not expose
            // IConnectionPointContainer, so an unsuitable source fails here rather than at the
            // first subscription.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Tears down every remaining subscription by unadvising each listed helper's cookie and
        /// then releasing the connection point. It runs on the finalizer thread or through Dispose,
        /// and takes the same lock as the add_ and remove_ methods.
        /// </summary>
        ~DMSFlexGridEvents_EventProvider()
        {
            lock (this)
            {
                try
                {
                    // A null connection point means Init never ran or the last remove already
                    // released it; in that case only the finally block runs.
                    if (m_ConnectionPoint != null)
                    {
                        // Walks the list as it stands. Helpers removed earlier were already
                        // unadvised and are no longer in it.
                        foreach (DMSFlexGridEvents_SinkHelper tempSinkHelper in m_aEventSinkHelpers)
                        {
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        }
                        // Released only after every remaining cookie has been unadvised. If an
                        // Unadvise throws, this release is skipped and the exception is discarded
                        // by the empty catch.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Cleared even when Unadvise or the release throws, so a second run of this
                    // cleanup finds nothing to do and a later add_ would start afresh through
                    // Init.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }

        /// <summary>
        /// Runs the finalizer's cleanup on demand, then stops the runtime from running it again.
        /// </summary>
        public void Dispose()
        {
            // Invoking Object.Finalize through reflection dispatches virtually to this class's
            // finalizer, whose body performs the unadvise and release.
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // Without this call, the finalizer thread would run the same cleanup again later. The
            // cleared fields would make that second run do nothing, but suppressing it also keeps
            // the object off the finalization queue.
            GC.SuppressFinalize(this);
        }
    }
}
