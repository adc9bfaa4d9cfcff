/*
 * Tests the COM event plumbing without a real control. A fake connection point accepts sinks and
 * fires their methods by DISPID. The tests check that event providers advise and unadvise sinks as
 * handlers come and go, and that the grid's multicaster turns the control's calls into .NET events
 * and hands ref values back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using AxMSFlexGridLib;
using Xunit;

namespace MifareApp.Tests
{
    // Plays the ActiveX control: one connection point, found only by its source interface's IID,
    // that keeps the advised sinks by cookie and fires its events on them by DISPID.
    internal class ControlConnectionPoint : IConnectionPointContainer, IConnectionPoint
    {
        /// <summary>
        /// The interface whose DISPIDs Fire looks up and whose GUID FindConnectionPoint accepts.
        /// </summary>
        private readonly Type source;
        private int lastCookie;
        /// <summary>
        /// Maps each cookie to its sink; tests read it to see how many sinks are still advised.
        /// </summary>
        public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();

        public ControlConnectionPoint(Type sourceInterface)
        {
            source = sourceInterface;
        }

        // IDispatch::Invoke on each sink: the member with that DISPID, or DISP_E_MEMBERNOTFOUND; ref arguments come back in args
        public void Fire(int dispId, params object[] args)
        {
            // Finds the member by its DispId attribute, as IDispatch would, so the tests exercise
            // the interface's DISPIDs.
            MethodInfo member = Array.Find(source.GetMethods(), m => m.GetCustomAttribute<DispIdAttribute>()?.Value == dispId);
            if (member == null)
            {
                throw new COMException("member not found", unchecked((int)0x80020003));
            }
            // Iterates over a copy, so a sink that advises or unadvises while it is being fired
            // doesn't change the dictionary under the loop.
            foreach (object sink in new List<object>(Sinks.Values))
            {
                // Reflection writes ref parameters back into args, so after the loop args holds
                // what the last sink left, and callers read their results from the array they
                // passed in.
                member.Invoke(sink, args);
            }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // Only the source interface's GUID is accepted; a request for any other interface gets
            // an error.
            if (riid != source.GUID)
            {
                throw new COMException("no connection point", unchecked((int)0x80040200));
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            // Cookies start at 1 and only grow, so a removed cookie is never handed out again.
            pdwCookie = ++lastCookie;
            Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            // Removing a cookie that isn't advised fails the test, so a double unadvise shows up.
            Assert.True(Sinks.Remove(dwCookie));
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
        public void GetConnectionInterface(out Guid pIID) { pIID = source.GUID; }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }

    public class InteropTests
    {
        [Fact]
        public void OnCommReachesTheHandlerUntilItIsRemovedOrDisposed()
        {
            ControlConnectionPoint control = new ControlConnectionPoint(typeof(MSCommLib.DMSCommEvents));
            MSCommLib.DMSCommEvents_EventProvider provider = new MSCommLib.DMSCommEvents_EventProvider(control);
            int calls = 0;
            MSCommLib.DMSCommEvents_OnCommEventHandler handler = () => calls++;

            provider.add_OnComm(handler);
            // DISPID 1 is OnComm; the handler runs once before it is removed.
            control.Fire(1);
            provider.remove_OnComm(handler);

            Assert.Equal(1, calls);
            Assert.Empty(control.Sinks);

            provider.add_OnComm(handler);
            // Disposing while a handler is still added must also unadvise its sink.
            provider.Dispose();
            Assert.Empty(control.Sinks);
        }

        [Fact]
        public void GridEventsReachEachHandlerAndRefParametersComeBackUntilDisposed()
        {
            ControlConnectionPoint control = new ControlConnectionPoint(typeof(MSFlexGridLib.DMSFlexGridEvents));
            MSFlexGridLib.DMSFlexGridEvents_EventProvider provider = new MSFlexGridLib.DMSFlexGridEvents_EventProvider(control);
            List<string> ran = new List<string>();
            MSFlexGridLib.DMSFlexGridEvents_KeyPressEventHandler upper = (ref short keyAscii) => { ran.Add("upper"); keyAscii -= 32; };
            MSFlexGridLib.DMSFlexGridEvents_KeyPressEventHandler next = (ref short keyAscii) => { ran.Add("next"); keyAscii += 1; };
            provider.add_KeyPress(upper);
            provider.add_KeyPress(next);

            object[] key = { (short)97 };
            // 97 goes through upper and then next: 97 - 32 = 65, then 66, which is written back
            // into key[0].
            control.Fire(-603, key);
            Assert.Equal(new[] { "upper", "next" }, ran);
            Assert.Equal((short)66, key[0]);

            provider.remove_KeyPress(upper);
            ran.Clear();
            control.Fire(-603, key);
            Assert.Equal(new[] { "next" }, ran);
            // After one remove, the sink for next is still advised.
            Assert.Single(control.Sinks);

            provider.Dispose();
            Assert.Empty(control.Sinks);
        }

        [Fact]
        public void MulticasterRaisesTheGridsEventsAndCopiesChangesBack()
        {
            AxMSFlexGrid grid = new AxMSFlexGrid();
            object clickSender = null;
            grid.ClickEvent += (sender, e) => clickSender = sender;
            grid.KeyPressEvent += (sender, e) => e.keyAscii = (short)char.ToUpper((char)e.keyAscii);
            grid.Compare += (sender, e) => e.cmp = (short)(e.row1 < e.row2 ? -1 : 1);
            ControlConnectionPoint control = new ControlConnectionPoint(typeof(MSFlexGridLib.DMSFlexGridEvents));
            int cookie;
            // Advises the multicaster directly, as CreateSink would do on a real control.
            control.Advise(new AxMSFlexGridEventMulticaster(grid), out cookie);

            object[] key = { (short)'q' };
            // row1 is 1, row2 is 2 and cmp is 0; the handler sets cmp to -1 because 1 < 2.
            object[] cmp = { 1, 2, (short)0 };
            control.Fire(-603, key);
            control.Fire(74, cmp);
            control.Fire(-600);

            Assert.Equal((short)'Q', key[0]);
            Assert.Equal((short)-1, cmp[2]);
            Assert.Same(grid, clickSender);
        }
    }
}
