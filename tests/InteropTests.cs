using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using AxMSFlexGridLib;
using Xunit;

namespace MifareApp.Tests
{
    // Plays the ActiveX control: one connection point, found only by its source interface's IID,
    // that keeps the advised sinks by cookie.
    internal class ControlConnectionPoint : IConnectionPointContainer, IConnectionPoint
    {
        private readonly Guid iid;
        private int lastCookie;
        public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();

        public ControlConnectionPoint(Type sourceInterface)
        {
            iid = sourceInterface.GUID;
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != iid)
            {
                throw new COMException("no connection point", unchecked((int)0x80040200));
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            Assert.True(Sinks.Remove(dwCookie));
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
        public void GetConnectionInterface(out Guid pIID) { pIID = iid; }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }

    public class InteropTests
    {
        [Fact]
        public void OnCommReachesTheHandlerUntilItIsRemoved()
        {
            ControlConnectionPoint control = new ControlConnectionPoint(typeof(MSCommLib.DMSCommEvents));
            MSCommLib.DMSCommEvents_EventProvider provider = new MSCommLib.DMSCommEvents_EventProvider(control);
            int calls = 0;
            MSCommLib.DMSCommEvents_OnCommEventHandler handler = () => calls++;

            provider.add_OnComm(handler);
            foreach (MSCommLib.DMSCommEvents sink in control.Sinks.Values)
            {
                sink.OnComm();
            }
            provider.remove_OnComm(handler);

            Assert.Equal(1, calls);
            Assert.Empty(control.Sinks);
        }

        [Fact]
        public void GridEventsReachEachHandlerAndRefParametersComeBack()
        {
            ControlConnectionPoint control = new ControlConnectionPoint(typeof(MSFlexGridLib.DMSFlexGridEvents));
            MSFlexGridLib.DMSFlexGridEvents_EventProvider provider = new MSFlexGridLib.DMSFlexGridEvents_EventProvider(control);
            List<string> ran = new List<string>();
            MSFlexGridLib.DMSFlexGridEvents_KeyPressEventHandler upper = (ref short keyAscii) => { ran.Add("upper"); keyAscii -= 32; };
            MSFlexGridLib.DMSFlexGridEvents_KeyPressEventHandler next = (ref short keyAscii) => { ran.Add("next"); keyAscii += 1; };
            provider.add_KeyPress(upper);
            provider.add_KeyPress(next);

            short key = 97;
            foreach (MSFlexGridLib.DMSFlexGridEvents sink in control.Sinks.Values)
            {
                sink.KeyPress(ref key);
            }
            Assert.Equal(new[] { "upper", "next" }, ran);
            Assert.Equal(66, key);

            provider.remove_KeyPress(upper);
            ran.Clear();
            foreach (MSFlexGridLib.DMSFlexGridEvents sink in control.Sinks.Values)
            {
                sink.KeyPress(ref key);
            }
            Assert.Equal(new[] { "next" }, ran);
            Assert.Single(control.Sinks);
        }

        [Fact]
        public void MulticasterRaisesTheGridsEventsAndCopiesChangesBack()
        {
            AxMSFlexGrid grid = new AxMSFlexGrid();
            object clickSender = null;
            grid.ClickEvent += (sender, e) => clickSender = sender;
            grid.KeyPressEvent += (sender, e) => e.keyAscii = (short)char.ToUpper((char)e.keyAscii);
            grid.Compare += (sender, e) => e.cmp = (short)(e.row1 < e.row2 ? -1 : 1);
            MSFlexGridLib.DMSFlexGridEvents control = new AxMSFlexGridEventMulticaster(grid);

            short key = (short)'q';
            short cmp = 0;
            control.KeyPress(ref key);
            control.Compare(1, 2, ref cmp);
            control.Click();

            Assert.Equal((short)'Q', key);
            Assert.Equal(-1, cmp);
            Assert.Same(grid, clickSender);
        }
    }
}
