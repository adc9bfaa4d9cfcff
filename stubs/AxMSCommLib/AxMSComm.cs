// Stand-in for the MSComm ActiveX control (MSCOMM32.OCX and its AxMSCommLib wrapper) that frmMF hosts
// as MSComm1: it keeps the port number, the settings and whether the port is open; it drives no serial port.
using System;
using System.Windows.Forms;

namespace AxMSCommLib
{
    public class AxMSComm : AxHost
    {
        private bool portOpen;

        public AxMSComm() : base("00000000-0000-0000-0000-000000000000")
        {
        }

        public short CommPort { get; set; }

        public string Settings { get; set; }

        public bool PortOpen
        {
            get { return portOpen; }
            set
            {
                if (value && (CommPort < 1 || CommPort > 16))
                {
                    throw new InvalidOperationException("Invalid Port Number");
                }
                portOpen = value;
            }
        }
    }
}
