/*
 * Runs as a hidden command-line helper that drives a Mifare card reader over a serial port through
 * the MSComm control and the Module1 routines. It can read a block, read the card serial or write
 * a block, and reports the result in MF-628U.Ini. The constructor keeps the arguments and
 * upper-cases the command at index 2. When the form is shown, CheckReader opens the link and
 * checks the card, then the command picks ReadMfr, ReadMfr_SN or WriteMfr. Results go to the
 * RETURN and VALUE keys of the MF-628U section: 0 with a value on success, -1 with an empty value
 * otherwise. The card routines share fields such as cardnum, cardtype, blockno and the key and
 * data byte strings, which each method fills before its reader calls.
 */
using System;
using System.Windows.Forms;

using tormetra;
using Mifare;

namespace MifareApp
{
    public partial class frmMF : Form
    {
        /// <summary>
        /// cardtype is set in CheckReader and WriteMfr, and cardnum is kept between calls, so
        /// ReadMfr can reuse it when mdlSelect.NotGetSnr is set.
        /// </summary>
        private string datasector, cardtype, cardnum;
        public bool flag1, flag2;
        private short rec;
        /// <summary>
        /// Block number, read buffer and the four serial bytes ca1 to ca4, all kept as strings and
        /// passed by ref to the Module1 routines.
        /// </summary>
        private string datablock, blockno, readbuff, ca1, ca2, ca3, ca4;
        /// <summary>
        /// pw1 to pw6 carry the six key bytes handed to RFMifare_Transkey, each as "0x" plus two
        /// hex digits.
        /// </summary>
        private string pw1, pw2, pw3, pw4, pw5, pw6, pw7, pw8, pw9, pw10, pw11, pw12, pw13, pw14, pw15, pw16;
        /// <summary>
        /// data holds the 32 hex digits to write; da1 to da16 split them into sixteen "0x"-prefixed
        /// byte strings for RFMifare_Writeblock.
        /// </summary>
        private string data, da1, da2, da3, da4, da5, da6, da7, da8, da9, da10, da11, da12, da13, da14, da15, da16;
        /// <summary>
        /// Set by tmrStop_Tick to end the message-pumping wait loops in WriteMfr.
        /// </summary>
        private bool jsgStop;

        /// <summary>
        /// Most arguments carry a one-character prefix that is stripped with Substring(1); only
        /// cExecute[2], the upper-cased command, is filled here.
        /// </summary>
        string[] _args, cExecute = new string[7];
        public frmMF(string[] args)
        {
            _args = args;
            // With fewer than three arguments the command is empty, so CheckReader fails and
            // frmMF_Shown takes its failure path.
            cExecute[2] = _args.Length > 2 ? _args[2].ToUpper() : "";
            InitializeComponent();
        }

        /// <summary>
        /// Returns 0 when the reader answers AutoLinkCom and the card type is "M1", otherwise -1,
        /// with a message box on most failure paths; the port is set closed after each reader call.
        /// </summary>
        private int CheckReader()
        {
            // Only the four commands -R, -RSN, -W and -B reach the reader; anything else fails at
            // once with no message.
            if ((_args.Length > 0) &&
                    (cExecute[2] == "-R" || cExecute[2] == "-RSN" || cExecute[2] == "-W" || cExecute[2] == "-B"))
            {
                if (_args[0] == "")
                {
                    Microsoft.VisualBasic.Interaction.MsgBox("Please select valid com port to continue.", Microsoft.VisualBasic.MsgBoxStyle.Critical, null);
                    return -1;
                }
                else
                {
                    // Both values drop their first character, e.g. "x9600" becomes "9600" and "x3"
                    // becomes port 3.
                    mdlSelect.BR = _args[1].Substring(1, _args[1].Length - 1);
                    mdlSelect.ComPort = _args[0].Substring(1, _args[0].Length - 1);

                    // MSComm only accepts a new CommPort while the port is closed, so an open port
                    // is closed first.
                    if (MSComm1.PortOpen == true)
                    {
                        MSComm1.PortOpen = false;
                    }

                    // Gives e.g. "9600,n,8,1": no parity, 8 data bits, 1 stop bit.
                    MSComm1.Settings = mdlSelect.BR.Trim() + ",n,8,1";
                    MSComm1.CommPort = short.Parse(mdlSelect.ComPort);

                    int iReturn = Convert.ToInt32(Mifare.Module1.AutoLinkCom(ref MSComm1, ref Timer1));
                    MSComm1.PortOpen = false;

                    if (iReturn != 0)
                    {
                        Microsoft.VisualBasic.Interaction.MsgBox("Mifare Reader connection failed.", Microsoft.VisualBasic.MsgBoxStyle.Critical, null);
                        return -1;
                    }
                    else
                    {
                        // For -B with one fixed fourth argument, a working link is enough and the
                        // card type is not read.
                        if (cExecute[2] == "-B" && _args[3].Substring(1, _args[3].Length - 1).ToUpper() == "ILOVEJANEDOE") return 0;

                        iReturn = Convert.ToInt32(Mifare.Module1.RFMifare_Gettype(ref MSComm1, ref Timer1, ref cardtype));
                        MSComm1.PortOpen = false;

                        // An empty card type counts as a failed read even when the call returns 0.
                        if (iReturn != 0 || cardtype == "")
                        {
                            Microsoft.VisualBasic.Interaction.MsgBox("Read card failed.", Microsoft.VisualBasic.MsgBoxStyle.Critical, null);
                            return -1;
                        }
                        else
                        {
                            // Only type "M1" is accepted; other types fail without a message.
                            if (cardtype == "M1")
                            {
                                return 0;
                            }
                            else
                            {
                                return -1;
                            }
                        }
                    }
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Hides the form and resets the shared Module1 port value and the local flags before
        /// frmMF_Shown runs the command.
        /// </summary>
        private void frmMF_Load(object sender, EventArgs e)
        {
            this.Hide();
            this.ShowInTaskbar = false;
            Module1.port_value = 0;
            rec = 0;
            flag1 = false;
        }

        /// <summary>
        /// Timer1 has a 1 ms interval; each tick sets Module1.timer1_on, and Timer1 is passed by
        /// ref into every Module1 call.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            Module1.timer1_on = true;
        }

        /// <summary>
        /// Runs the command once the form is shown; every command branch writes RETURN and VALUE
        /// and then asks the application to exit.
        /// </summary>
        private void frmMF_Shown(System.Object sender, System.EventArgs e)
        {
            string cReturn = "";
            tormetra.IniFile objIni = new IniFile("MF-628U.Ini");

            // A failed reader or card check, or too few arguments, writes -1 and closes the form
            // without running a command.
            if (CheckReader() != 0 || _args.Length < 3)
            {
                objIni.WriteValue("MF-628U", "RETURN", -1);
                objIni.WriteValue("MF-628U", "VALUE", "");

                this.Close();
                return;
            }

            if (cExecute[2] == "-R")
            {
                try
                {
                    // For -R, args 3 and 4 give sector and block after their prefix is dropped,
                    // e.g. "x3" and "x1" for sector 3 block 1.
                    if (ReadMfr(int.Parse(_args[3].Substring(1, _args[3].Length - 1)),
                                int.Parse(_args[4].Substring(1, _args[4].Length - 1)), ref cReturn) == 0)
                    {
                        objIni.WriteValue("MF-628U", "RETURN", 0);
                        objIni.WriteValue("MF-628U", "VALUE", cReturn.Trim());
                    }
                    else
                    {
                        objIni.WriteValue("MF-628U", "RETURN", -1);
                        objIni.WriteValue("MF-628U", "VALUE", "");
                    }
                }
                finally
                {
                    // Exit is requested in finally, so it happens even if parsing or the card call
                    // throws.
                    Application.Exit();
                }
            }
            else if (cExecute[2] == "-B" && _args[3].Substring(1, _args[3].Length - 1).ToUpper() == "ILOVEJANEDOE")
            {
                // Writes success without touching the card, matching the early return in
                // CheckReader.
                try
                {
                    objIni.WriteValue("MF-628U", "RETURN", 0);
                    objIni.WriteValue("MF-628U", "VALUE", "");
                }
                finally
                {
                    Application.Exit();
                }
            }
            else if (cExecute[2] == "-RSN")
            {
                try
                {
                    // For -RSN, args[3] is the beep flag read inside ReadMfr_SN.
                    if (ReadMfr_SN(ref cReturn) == 0)
                    {
                        objIni.WriteValue("MF-628U", "RETURN", 0);
                        objIni.WriteValue("MF-628U", "VALUE", cReturn.Trim());
                    }
                    else
                    {
                        objIni.WriteValue("MF-628U", "RETURN", -1);
                        objIni.WriteValue("MF-628U", "VALUE", "");
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
            else if (cExecute[2] == "-W")
            {
                try
                {
                    // Only the first data word is set here; WriteMfr rebuilds the full text from
                    // args 6 onward and replaces cValue.
                    cReturn = _args[6].Substring(1, _args[6].Length - 1);
                    if (WriteMfr(int.Parse(_args[3].Substring(1, _args[3].Length - 1)),
                                int.Parse(_args[4].Substring(1, _args[4].Length - 1)), ref cReturn) == 0)
                    {
                        objIni.WriteValue("MF-628U", "RETURN", 0);
                        objIni.WriteValue("MF-628U", "VALUE", "");
                    }
                    else
                    {
                        objIni.WriteValue("MF-628U", "RETURN", -1);
                        objIni.WriteValue("MF-628U", "VALUE", "");
                    }
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Switches the buzzer on, then off; both statuses are ignored and 0 is returned.
        /// </summary>
        public int MfrBeep()
        {
            object comstatus = Module1.RFMifare_SetBuzzerOn(ref MSComm1, ref Timer1);
            comstatus = Module1.RFMifare_SetBuzzerOff(ref MSComm1, ref Timer1);

            return 0;
        }

        /// <summary>
        /// Reads block iBlock (0 to 2) of sector iSector (0 to 15) with a fixed key in key mode
        /// "0", retrying once on status 1. Returns 0 with the block as text in cValue, or -1.
        /// </summary>
        public int ReadMfr(int iSector, int iBlock, ref string cValue)
        {
            flag1 = false;
            lbMsg.Text = "Reading ...";
            lbMsg.Refresh();

            string pw_str;
            // mode is a shared Module1 string that is also passed by ref to RFMifare_Readblock;
            // while it is "0" the mode-1 check below is never entered.
            Module1.mode = "0";
            pw_str = "FFFFFFFFFFFF";

            if (double.Parse(Module1.mode) == 0)
            {
                if (pw_str == "")
                {
                    return -1;
                }
            }
            if (double.Parse(Module1.mode) == 1)
            {
                string pw_str1 = "FFFFFFFFFFFF";
                if (pw_str1 == "")
                {
                    return -1;
                }
            }
            Option4.Checked = true;

            if (iSector < 0 || iSector > 15)
            {
                return -1;
            }
            else
            {
                datasector = iSector.ToString();
            }
            // Block 3 of a sector is rejected, so only blocks 0 to 2 can be read.
            if (iBlock < 0 || iBlock > 2)
            {
                return -1;
            }
            else
            {
                datablock = iBlock.ToString();
            }
            // The absolute block number is sector times four plus block, e.g. sector 3 block 2
            // gives "14".
            blockno = Convert.ToString(double.Parse(datasector) * 4 + double.Parse(datablock));


            object comstatus = null;

            //获取card  SN
            if (!mdlSelect.NotGetSnr || cardnum == "")
            {
                // The serial is fetched again unless mdlSelect.NotGetSnr is set and cardnum is not
                // the empty string.
                comstatus = Module1.RFMifare_Getsnr(ref MSComm1, ref Timer1, ref cardnum);
                if (Convert.ToInt32(comstatus) != 0)
                {
                    return -1;
                }
            }

            // The first eight hex digits of the serial become four "0x"-prefixed bytes, e.g.
            // "A1B2C3D4" gives "0xA1" to "0xD4"; the 12-digit key becomes six bytes the same way.
            ca1 = "0x" + cardnum.Substring(0, 2);
            ca2 = "0x" + cardnum.Substring(2, 2);
            ca3 = "0x" + cardnum.Substring(4, 2);
            ca4 = "0x" + cardnum.Substring(6, 2);
            pw1 = "0x" + pw_str.Substring(0, 2);
            pw2 = "0x" + pw_str.Substring(2, 2);
            pw3 = "0x" + pw_str.Substring(4, 2);
            pw4 = "0x" + pw_str.Substring(6, 2);
            pw5 = "0x" + pw_str.Substring(8, 2);
            pw6 = "0x" + pw_str.Substring(10, 2);

            //调用密码调整函数
            comstatus = Module1.RFMifare_Transkey(
                ref MSComm1, ref Timer1, ref datasector, ref pw1, ref pw2, ref pw3, ref pw4, ref pw5, ref pw6);
            // Only status 1 is treated as a key failure.
            if (Convert.ToInt32(comstatus) == 1)
            {
                Microsoft.VisualBasic.Interaction.MsgBox("Block Read Failed", Microsoft.VisualBasic.MsgBoxStyle.Critical, null);
                return -1;
            }

            //读取块
            comstatus = Module1.RFMifare_Readblock(
                ref MSComm1, ref Timer1, ref blockno, ref ca1, ref ca2, ref ca3, ref ca4, ref Module1.mode, ref readbuff);
            // Status 1 triggers one retry; any other non-zero status goes straight to the failure
            // message below.
            if (Convert.ToInt32(comstatus) == 1)
            {
                // re-read
                comstatus = Module1.RFMifare_Readblock(
                    ref MSComm1, ref Timer1, ref blockno, ref ca1, ref ca2, ref ca3, ref ca4, ref Module1.mode, ref readbuff);
            }

            if (Convert.ToInt32(comstatus) == 0)
            {
                // readbuff holds hex digits; utils.HexToChar turns them into the returned text.
                cValue = utils.HexToChar(readbuff);

                // args[5] is the beep flag; a value of 1 sounds the buzzer after a good read.
                if (int.Parse(_args[5].Substring(1, _args[5].Length - 1)) == 1)
                {
                    comstatus = Module1.RFMifare_SetBuzzerOn(ref MSComm1, ref Timer1);
                    comstatus = Module1.RFMifare_SetBuzzerOff(ref MSComm1, ref Timer1);
                }

                return 0;
            }
            else
            {
                MessageBox.Show("Sector " + datasector + " Block " + datablock + " - Read Failed", "Warning", MessageBoxButtons.OK);
                return -1;
            }
        }

        /// <summary>
        /// Reads the card serial and returns its first four bytes in reverse order, e.g. "A1B2C3D4"
        /// becomes "D4C3B2A1"; args[3] is the beep flag here.
        /// </summary>
        public int ReadMfr_SN(ref string cValue)
        {
            lbMsg.Text = "Reading S/N...";
            lbMsg.Refresh();

            object comstatus = Module1.RFMifare_Getsnr(ref MSComm1, ref Timer1, ref cardnum);
            if (Convert.ToInt32(comstatus) == 0)
            {
                if (int.Parse(_args[3].Substring(1, _args[3].Length - 1)) == 1)
                {
                    comstatus = Module1.RFMifare_SetBuzzerOn(ref MSComm1, ref Timer1);
                    comstatus = Module1.RFMifare_SetBuzzerOff(ref MSComm1, ref Timer1);
                }

                cValue = cardnum.Substring(6, 2) + cardnum.Substring(4, 2) + cardnum.Substring(2, 2) + cardnum.Substring(0, 2);
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Writes the text from args 6 onward into block iBlock (0 to 2) of sector iSector (0 to
        /// 15) with the fixed key. The steps run in order: card type, serial, key load, hex
        /// conversion, then the write with one retry on status 1.
        /// </summary>
        public int WriteMfr(int iSector, int iBlock, ref string cValue)
        {
            lbMsg.Text = "Writing ...";
            lbMsg.Refresh();

            string pw_str;

            Module1.mode = "0";
            pw_str = "FFFFFFFFFFFF";
            // 0 - Key A
            // 1 - Key B
            if (iSector < 0 || iSector > 15)
            {
                return -1;
            }
            else
            {
                datasector = iSector.ToString();
            }

            if (iBlock < 0 || iBlock > 2)
            {
                return -1;
            }
            else
            {
                datablock = iBlock.ToString();
            }

            // Pumps messages until tmrStop ticks once, so each reader step waits one timer
            // interval (the designer leaves it at the default 100 ms) while the form stays
            // responsive; the same wait comes before each later step.
            tmrStop.Enabled = true;
            jsgStop = false;
            while (jsgStop == false)
            {
                Application.DoEvents();
            }

            // Same block number as in ReadMfr, sector times four plus block.
            blockno = Convert.ToString(double.Parse(datasector) * 4 + double.Parse(datablock));

            // The card type is read again, but only the call status is checked here.
            object comstatus = Module1.RFMifare_Gettype(ref MSComm1, ref Timer1, ref cardtype);
            if (Convert.ToInt32(comstatus) != 0)
            {
                return -1;
            }

            tmrStop.Enabled = true;
            jsgStop = false;
            while (jsgStop == false)
            {
                Application.DoEvents();
            }

            comstatus = Module1.RFMifare_Getsnr(ref MSComm1, ref Timer1, ref cardnum);
            if (Convert.ToInt32(comstatus) != 0)
            {
                return -1;
            }

            //获取卡 serial NO:
            ca1 = "0x" + cardnum.Substring(0, 2);
            ca2 = "0x" + cardnum.Substring(2, 2);
            ca3 = "0x" + cardnum.Substring(4, 2);
            ca4 = "0x" + cardnum.Substring(6, 2);
            pw1 = "0x" + pw_str.Substring(0, 2);
            pw2 = "0x" + pw_str.Substring(2, 2);
            pw3 = "0x" + pw_str.Substring(4, 2);
            pw4 = "0x" + pw_str.Substring(6, 2);
            pw5 = "0x" + pw_str.Substring(8, 2);
            pw6 = "0x" + pw_str.Substring(10, 2);

            tmrStop.Enabled = true;
            jsgStop = false;
            while (jsgStop == false)
            {
                Application.DoEvents();
            }

            //调用密码调整函数
            comstatus = Module1.RFMifare_Transkey(
                ref MSComm1, ref Timer1, ref datasector, ref pw1, ref pw2, ref pw3, ref pw4, ref pw5, ref pw6);

            // The words from index 6 onward are rejoined with single spaces, restoring text that
            // the command line split apart; only args[6] loses its prefix, e.g. "xHello", "World"
            // gives "Hello World".
            string strReturn = _args[6].Substring(1, _args[6].Length - 1);
            if (_args.Length >= 7)
            {
                strReturn = "";
                for (int i = 6; i < _args.Length; i++)
                {
                    if (i == 6)
                    {
                        strReturn = strReturn + _args[i].Substring(1, _args[i].Length - 1) + " ";
                    }
                    else
                    {
                        strReturn = strReturn + _args[i] + " ";
                    }
                }
                // Drops the trailing space added after the last word.
                strReturn = strReturn.Substring(0, strReturn.Length - 1);
            }
            cValue = strReturn;

            // CharToHex is called with 16, and the result must be exactly 32 hex digits (one
            // 16-byte block) or the write is refused.
            string strHex = tormetra.utils.CharToHex(cValue, 16);

            //判断密码调整是否成功
            if (Convert.ToInt32(comstatus) == 1)
            {
                // The key status is checked only now, after the data text has been built.
                MessageBox.Show("Block Write Failed", "Warning", MessageBoxButtons.OK);
                return -1;
            }

            data = strHex;
            if (data.Length != 32)
            {
                MessageBox.Show("Block Write Failed", "Warning", MessageBoxButtons.OK);
                return -1;
            }

            // Each pair of hex digits becomes one "0x"-prefixed byte, from da1 (digits 0 to 1)
            // through da16 (digits 30 to 31).
            da1 = "0x" + data.Substring(0, 2);
            da2 = "0x" + data.Substring(2, 2);
            da3 = "0x" + data.Substring(4, 2);
            da4 = "0x" + data.Substring(6, 2);
            da5 = "0x" + data.Substring(8, 2);
            da6 = "0x" + data.Substring(10, 2);
            da7 = "0x" + data.Substring(12, 2);
            da8 = "0x" + data.Substring(14, 2);
            da9 = "0x" + data.Substring(16, 2);
            da10 = "0x" + data.Substring(18, 2);
            da11 = "0x" + data.Substring(20, 2);
            da12 = "0x" + data.Substring(22, 2);
            da13 = "0x" + data.Substring(24, 2);
            da14 = "0x" + data.Substring(26, 2);
            da15 = "0x" + data.Substring(28, 2);
            da16 = "0x" + data.Substring(30, 2);

            tmrStop.Enabled = true;
            jsgStop = false;
            while (jsgStop == false)
            {
                Application.DoEvents();
            }

            //写入块
            comstatus = Module1.RFMifare_Writeblock(
                ref MSComm1, ref Timer1, ref blockno, ref ca1, ref ca2, ref ca3, ref ca4,
                ref da1, ref da2, ref da3, ref da4, ref da5, ref da6, ref da7, ref da8,
                ref da9, ref da10, ref da11, ref da12, ref da13, ref da14, ref da15, ref da16,
                ref Module1.mode);
            // Status 1 gets one retry after another tmrStop pause.
            if (Convert.ToInt32(comstatus) == 1)
            {
                // re-write
                tmrStop.Enabled = true;
                jsgStop = false;
                while (jsgStop == false)
                {
                    Application.DoEvents();
                }

                comstatus = Module1.RFMifare_Writeblock(
                    ref MSComm1, ref Timer1, ref blockno, ref ca1, ref ca2, ref ca3, ref ca4,
                    ref da1, ref da2, ref da3, ref da4, ref da5, ref da6, ref da7, ref da8,
                    ref da9, ref da10, ref da11, ref da12, ref da13, ref da14, ref da15, ref da16,
                    ref Module1.mode);
            }

            // Here only status 1 leads to the failure message and -1; any other status takes the
            // success path and beeps when args[5] is 1.
            if (Convert.ToInt32(comstatus) == 1)
            {
                MessageBox.Show("Sector " + datasector + " Block " + datablock + " - Write Failed", "Warning", MessageBoxButtons.OK);
            }
            else
            {
                if (int.Parse(_args[5].Substring(1, _args[5].Length - 1)) == 1)
                {
                    comstatus = Module1.RFMifare_SetBuzzerOn(ref MSComm1, ref Timer1);
                    comstatus = Module1.RFMifare_SetBuzzerOff(ref MSComm1, ref Timer1);
                }
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Closes the serial port if it is still open when the form closes, e.g. after this.Close
        /// in frmMF_Shown.
        /// </summary>
        private void frmMF_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Form is closing
            if (MSComm1.PortOpen == true)
            {
                MSComm1.PortOpen = false;
            }
        }

        /// <summary>
        /// Fires once per wait: it disables itself and sets jsgStop, which ends the current
        /// DoEvents loop in WriteMfr.
        /// </summary>
        private void tmrStop_Tick(object sender, EventArgs e)
        {
            tmrStop.Enabled = false;
            jsgStop = true;
        }
    }
}
