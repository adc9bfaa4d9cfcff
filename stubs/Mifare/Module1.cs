// Stand-in for the MF-628U reader's own module, for the reader on MSComm1 and for a Mifare 1K card in its
// field (the reader's protocol is not public). The card is the text file MF-628U.card in the working folder:
// line 1 its serial number as 8 hex digits, then blocks 0-63 one a line as 32 hex digits; line 1 alone is a
// blank card; no file is no card. Each call opens MSComm1 when it is closed and answers 0, or 1 for failure.
using System;
using System.IO;
using System.Windows.Forms;
using AxMSCommLib;

namespace Mifare
{
    public static class Module1
    {
        public static int port_value;
        public static bool timer1_on;
        public static string mode;

        private const string CardFile = "MF-628U.card";
        private static string[] sectorKey = new string[16];

        private static bool Open(AxMSComm MSComm1)
        {
            try
            {
                if (MSComm1.PortOpen == false)
                {
                    MSComm1.PortOpen = true;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // line 0 the serial number, lines 1-64 blocks 0-63; null when there is no card
        private static string[] ReadCard()
        {
            if (!File.Exists(CardFile))
            {
                return null;
            }
            string[] lines = File.ReadAllLines(CardFile);
            string[] card = new string[65];
            for (int i = 0; i < 65; i++)
            {
                if (lines.Length > 1)
                {
                    card[i] = lines[i].Trim().ToUpper();
                }
                else
                {
                    card[i] = i == 0 ? lines[0].Trim().ToUpper() : (i % 4 == 0 ? "FFFFFFFFFFFFFF078069FFFFFFFFFFFF" : new string('0', 32));
                }
            }
            return card;
        }

        // "0x12", "0x34" ... -> "1234..."
        private static string Bytes(params string[] hex)
        {
            return string.Concat(Array.ConvertAll(hex, h => h.Substring(2))).ToUpper();
        }

        // the card is in the field, the serial number is its own and the sector's kept key is its key A
        private static string[] Authenticated(string blockno, string ca1, string ca2, string ca3, string ca4)
        {
            string[] card = ReadCard();
            int sector = int.Parse(blockno) / 4;
            if (card == null || card[0] != Bytes(ca1, ca2, ca3, ca4) || sectorKey[sector] != card[sector * 4 + 4].Substring(0, 12))
            {
                return null;
            }
            return card;
        }

        public static int AutoLinkCom(ref AxMSComm MSComm1, ref Timer Timer1)
        {
            return Open(MSComm1) ? 0 : 1;
        }

        public static int RFMifare_Gettype(ref AxMSComm MSComm1, ref Timer Timer1, ref string cardtype)
        {
            if (!Open(MSComm1) || ReadCard() == null)
            {
                return 1;
            }
            cardtype = "M1";
            return 0;
        }

        public static int RFMifare_Getsnr(ref AxMSComm MSComm1, ref Timer Timer1, ref string cardnum)
        {
            string[] card = ReadCard();
            if (!Open(MSComm1) || card == null)
            {
                return 1;
            }
            cardnum = card[0];
            return 0;
        }

        public static int RFMifare_Transkey(ref AxMSComm MSComm1, ref Timer Timer1, ref string sector,
            ref string pw1, ref string pw2, ref string pw3, ref string pw4, ref string pw5, ref string pw6)
        {
            if (!Open(MSComm1))
            {
                return 1;
            }
            sectorKey[int.Parse(sector)] = Bytes(pw1, pw2, pw3, pw4, pw5, pw6);
            return 0;
        }

        public static int RFMifare_Readblock(ref AxMSComm MSComm1, ref Timer Timer1, ref string blockno,
            ref string ca1, ref string ca2, ref string ca3, ref string ca4, ref string mode, ref string readbuff)
        {
            string[] card = Authenticated(blockno, ca1, ca2, ca3, ca4);
            if (!Open(MSComm1) || card == null)
            {
                return 1;
            }
            readbuff = card[int.Parse(blockno) + 1];
            return 0;
        }

        public static int RFMifare_Writeblock(ref AxMSComm MSComm1, ref Timer Timer1, ref string blockno,
            ref string ca1, ref string ca2, ref string ca3, ref string ca4,
            ref string da1, ref string da2, ref string da3, ref string da4, ref string da5, ref string da6, ref string da7, ref string da8,
            ref string da9, ref string da10, ref string da11, ref string da12, ref string da13, ref string da14, ref string da15, ref string da16,
            ref string mode)
        {
            string[] card = Authenticated(blockno, ca1, ca2, ca3, ca4);
            if (!Open(MSComm1) || card == null)
            {
                return 1;
            }
            card[int.Parse(blockno) + 1] = Bytes(da1, da2, da3, da4, da5, da6, da7, da8, da9, da10, da11, da12, da13, da14, da15, da16);
            File.WriteAllLines(CardFile, card);
            return 0;
        }

        public static int RFMifare_SetBuzzerOn(ref AxMSComm MSComm1, ref Timer Timer1)
        {
            if (!Open(MSComm1))
            {
                return 1;
            }
            Console.WriteLine("beep");
            return 0;
        }

        public static int RFMifare_SetBuzzerOff(ref AxMSComm MSComm1, ref Timer Timer1)
        {
            return Open(MSComm1) ? 0 : 1;
        }
    }
}
