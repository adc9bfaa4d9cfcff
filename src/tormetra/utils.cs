/*
 * Converts between printable ASCII characters and their two-digit uppercase hexadecimal codes, and
 * turns a hexadecimal string into its decimal value as text. convertCHAR and convertHEX are lookup
 * tables in opposite directions, each covering codes 20 through 7E. CharToHex forces a string to a
 * given length and joins the codes of its characters through convertHEX. HexToChar reads exactly
 * 32 hex digits and maps each pair back through convertCHAR. The class keeps no state, so the
 * methods can be called in any order, and CharToHex with a length of 16 produces the 32-digit form
 * that HexToChar reads.
 */
using System;
using System.Runtime.InteropServices;
using System.IO.Ports;
using Microsoft.VisualBasic;

namespace tormetra
{
    /// <summary>
    /// Static helpers only; nothing is stored between calls.
    /// </summary>
    public class utils
    {

        /// <summary>
        /// テンポラリ戻す
        /// </summary>
        /// <param name="temporaryCHAR"></param>
        /// <returns></returns>
        public static string convertCHAR(string temporaryCHAR)
        {
            // The result stays empty unless one of the tests matches, so lowercase hex such as
            // "4a", codes outside 20–7E, values of any other length, and null all come back as an
            // empty string.
            string convertCHAR = "";

            // Every test runs even after a match and the last matching one decides; for example,
            // "41" matches only the test that yields "A". The table runs in code order from 20 to
            // 7E.
            if (temporaryCHAR == "20") convertCHAR = " ";
            if (temporaryCHAR == "21") convertCHAR = "!";
            if (temporaryCHAR == "22") convertCHAR = "\"";
            if (temporaryCHAR == "23") convertCHAR = "#";
            if (temporaryCHAR == "24") convertCHAR = "$";
            if (temporaryCHAR == "25") convertCHAR = "%";
            if (temporaryCHAR == "26") convertCHAR = "&";
            if (temporaryCHAR == "27") convertCHAR = "'";
            if (temporaryCHAR == "28") convertCHAR = "(";
            if (temporaryCHAR == "29") convertCHAR = ")";
            if (temporaryCHAR == "2A") convertCHAR = "*";
            if (temporaryCHAR == "2B") convertCHAR = "+";
            if (temporaryCHAR == "2C") convertCHAR = ",";
            if (temporaryCHAR == "2D") convertCHAR = "-";
            if (temporaryCHAR == "2E") convertCHAR = ".";
            if (temporaryCHAR == "2F") convertCHAR = "/";
            if (temporaryCHAR == "30") convertCHAR = "0";
            if (temporaryCHAR == "31") convertCHAR = "1";
            if (temporaryCHAR == "32") convertCHAR = "2";
            if (temporaryCHAR == "33") convertCHAR = "3";
            if (temporaryCHAR == "34") convertCHAR = "4";
            if (temporaryCHAR == "35") convertCHAR = "5";
            if (temporaryCHAR == "36") convertCHAR = "6";
            if (temporaryCHAR == "37") convertCHAR = "7";
            if (temporaryCHAR == "38") convertCHAR = "8";
            if (temporaryCHAR == "39") convertCHAR = "9";
            if (temporaryCHAR == "3A") convertCHAR = ":";
            if (temporaryCHAR == "3B") convertCHAR = ";";
            if (temporaryCHAR == "3C") convertCHAR = "<";
            if (temporaryCHAR == "3D") convertCHAR = "=";
            if (temporaryCHAR == "3E") convertCHAR = ">";
            if (temporaryCHAR == "3F") convertCHAR = "?";
            if (temporaryCHAR == "40") convertCHAR = "@";
            if (temporaryCHAR == "41") convertCHAR = "A";
            if (temporaryCHAR == "42") convertCHAR = "B";
            if (temporaryCHAR == "43") convertCHAR = "C";
            if (temporaryCHAR == "44") convertCHAR = "D";
            if (temporaryCHAR == "45") convertCHAR = "E";
            if (temporaryCHAR == "46") convertCHAR = "F";
            if (temporaryCHAR == "47") convertCHAR = "G";
            if (temporaryCHAR == "48") convertCHAR = "H";
            if (temporaryCHAR == "49") convertCHAR = "I";
            if (temporaryCHAR == "4A") convertCHAR = "J";
            if (temporaryCHAR == "4B") convertCHAR = "K";
            if (temporaryCHAR == "4C") convertCHAR = "L";
            if (temporaryCHAR == "4D") convertCHAR = "M";
            if (temporaryCHAR == "4E") convertCHAR = "N";
            if (temporaryCHAR == "4F") convertCHAR = "O";
            if (temporaryCHAR == "50") convertCHAR = "P";
            if (temporaryCHAR == "51") convertCHAR = "Q";
            if (temporaryCHAR == "52") convertCHAR = "R";
            if (temporaryCHAR == "53") convertCHAR = "S";
            if (temporaryCHAR == "54") convertCHAR = "T";
            if (temporaryCHAR == "55") convertCHAR = "U";
            if (temporaryCHAR == "56") convertCHAR = "V";
            if (temporaryCHAR == "57") convertCHAR = "W";
            if (temporaryCHAR == "58") convertCHAR = "X";
            if (temporaryCHAR == "59") convertCHAR = "Y";
            if (temporaryCHAR == "5A") convertCHAR = "Z";
            if (temporaryCHAR == "5B") convertCHAR = "[";
            if (temporaryCHAR == "5C") convertCHAR = "\\";
            if (temporaryCHAR == "5D") convertCHAR = "]";
            if (temporaryCHAR == "5E") convertCHAR = "^";
            if (temporaryCHAR == "5F") convertCHAR = "_";
            if (temporaryCHAR == "60") convertCHAR = "`";
            if (temporaryCHAR == "61") convertCHAR = "a";
            if (temporaryCHAR == "62") convertCHAR = "b";
            if (temporaryCHAR == "63") convertCHAR = "c";
            if (temporaryCHAR == "64") convertCHAR = "d";
            if (temporaryCHAR == "65") convertCHAR = "e";
            if (temporaryCHAR == "66") convertCHAR = "f";
            if (temporaryCHAR == "67") convertCHAR = "g";
            if (temporaryCHAR == "68") convertCHAR = "h";
            if (temporaryCHAR == "69") convertCHAR = "i";
            if (temporaryCHAR == "6A") convertCHAR = "j";
            if (temporaryCHAR == "6B") convertCHAR = "k";
            if (temporaryCHAR == "6C") convertCHAR = "l";
            if (temporaryCHAR == "6D") convertCHAR = "m";
            if (temporaryCHAR == "6E") convertCHAR = "n";
            if (temporaryCHAR == "6F") convertCHAR = "o";
            if (temporaryCHAR == "70") convertCHAR = "p";
            if (temporaryCHAR == "71") convertCHAR = "q";
            if (temporaryCHAR == "72") convertCHAR = "r";
            if (temporaryCHAR == "73") convertCHAR = "s";
            if (temporaryCHAR == "74") convertCHAR = "t";
            if (temporaryCHAR == "75") convertCHAR = "u";
            if (temporaryCHAR == "76") convertCHAR = "v";
            if (temporaryCHAR == "77") convertCHAR = "w";
            if (temporaryCHAR == "78") convertCHAR = "x";
            if (temporaryCHAR == "79") convertCHAR = "y";
            if (temporaryCHAR == "7A") convertCHAR = "z";
            if (temporaryCHAR == "7B") convertCHAR = "{";
            if (temporaryCHAR == "7C") convertCHAR = "|";
            if (temporaryCHAR == "7D") convertCHAR = "}";
            if (temporaryCHAR == "7E") convertCHAR = "~";
            if (temporaryCHAR == "20") convertCHAR = " ";

            return convertCHAR;
        }

        /// <summary>
        /// 16進数 → 10進数
        /// 渡された値は16進数である必要あり
        /// </summary>
        /// <param name="cHex"></param>
        /// <returns></returns>
        public static string HexToDec(string cHex)
        {
            // The sum is kept as a double, so long inputs are not limited to the range of an int.
            double iDec = 0;
            // iMag holds the place value of the digit being read: 1, then 16, 256 and so on.
            double iMag = 1;

            // Digits are read from right to left. For "1F", i=2 reads F and adds 15*1, then iMag
            // becomes 16; i=1 reads 1 and adds 16, giving 31. An empty string skips the loop and
            // returns "0".
            for (short i = (short)cHex.Length; i >= 1; i--)
            {
                // ToUpper makes a lowercase digit such as "f" count the same as "F".
                switch (cHex.Substring(i - 1, 1).ToUpper())
                {
                    case "0":
                        iDec += 0 * iMag;
                        break;
                    case "1":
                        iDec += 1 * iMag;
                        break;
                    case "2":
                        iDec += 2 * iMag;
                        break;
                    case "3":
                        iDec += 3 * iMag;
                        break;
                    case "4":
                        iDec += 4 * iMag;
                        break;
                    case "5":
                        iDec += 5 * iMag;
                        break;
                    case "6":
                        iDec += 6 * iMag;
                        break;
                    case "7":
                        iDec += 7 * iMag;
                        break;
                    case "8":
                        iDec += 8 * iMag;
                        break;
                    case "9":
                        iDec += 9 * iMag;
                        break;
                    case "A":
                        iDec += 10 * iMag;
                        break;
                    case "B":
                        iDec += 11 * iMag;
                        break;
                    case "C":
                        iDec += 12 * iMag;
                        break;
                    case "D":
                        iDec += 13 * iMag;
                        break;
                    case "E":
                        iDec += 14 * iMag;
                        break;
                    case "F":
                        iDec += 15 * iMag;
                        break;
                }

                // This runs for every character, matched or not. A non-hex character therefore
                // counts as a 0 digit but still shifts the place value of the digits to its left,
                // so "1G" gives 16.
                iMag = iMag * 16;
            }
            // Conversion.Str puts a leading space before a non-negative number, and Trim removes
            // it, so 31 comes back as "31".
            return Conversion.Str(iDec).Trim();
        }

        /// <summary>
        /// 文字。HEXに変換
        /// </summary>
        /// <param name="temporaryHex"></param>
        /// <returns></returns>
        public static string convertHEX(string temporaryHex)
        {
            // Only an exact one-character match produces a code. Multi-character strings and
            // characters outside printable ASCII return an empty string, which adds nothing when
            // CharToHex joins the results.
            string convertHEX = "";
            // An empty string is treated the same as a space and yields "20".
            if (temporaryHex == "") convertHEX = "20";
            if (temporaryHex == " ") convertHEX = "20";
            if (temporaryHex == @"!") convertHEX = "21";
            // This verbatim literal is a single double-quote character, code 22.
            if (temporaryHex == @"""") convertHEX = "22";
            if (temporaryHex == @"#") convertHEX = "23";
            if (temporaryHex == @"$") convertHEX = "24";
            if (temporaryHex == @"%") convertHEX = "25";
            if (temporaryHex == @"&") convertHEX = "26";
            if (temporaryHex == @"'") convertHEX = "27";
            if (temporaryHex == @"(") convertHEX = "28";
            if (temporaryHex == @")") convertHEX = "29";
            if (temporaryHex == @"*") convertHEX = "2A";
            if (temporaryHex == @"+") convertHEX = "2B";
            if (temporaryHex == @",") convertHEX = "2C";
            if (temporaryHex == @"-") convertHEX = "2D";
            if (temporaryHex == @".") convertHEX = "2E";
            if (temporaryHex == @"/") convertHEX = "2F";
            if (temporaryHex == @"0") convertHEX = "30";
            if (temporaryHex == @"1") convertHEX = "31";
            if (temporaryHex == @"2") convertHEX = "32";
            if (temporaryHex == @"3") convertHEX = "33";
            if (temporaryHex == @"4") convertHEX = "34";
            if (temporaryHex == @"5") convertHEX = "35";
            if (temporaryHex == @"6") convertHEX = "36";
            if (temporaryHex == @"7") convertHEX = "37";
            if (temporaryHex == @"8") convertHEX = "38";
            if (temporaryHex == @"9") convertHEX = "39";
            if (temporaryHex == @":") convertHEX = "3A";
            if (temporaryHex == @";") convertHEX = "3B";
            if (temporaryHex == @"<") convertHEX = "3C";
            if (temporaryHex == @"=") convertHEX = "3D";
            if (temporaryHex == @">") convertHEX = "3E";
            if (temporaryHex == @"?") convertHEX = "3F";
            if (temporaryHex == @"@") convertHEX = "40";
            if (temporaryHex == @"A") convertHEX = "41";
            if (temporaryHex == @"B") convertHEX = "42";
            if (temporaryHex == @"C") convertHEX = "43";
            if (temporaryHex == @"D") convertHEX = "44";
            if (temporaryHex == @"E") convertHEX = "45";
            if (temporaryHex == @"F") convertHEX = "46";
            if (temporaryHex == @"G") convertHEX = "47";
            if (temporaryHex == @"H") convertHEX = "48";
            if (temporaryHex == @"I") convertHEX = "49";
            if (temporaryHex == @"J") convertHEX = "4A";
            if (temporaryHex == @"K") convertHEX = "4B";
            if (temporaryHex == @"L") convertHEX = "4C";
            if (temporaryHex == @"M") convertHEX = "4D";
            if (temporaryHex == @"N") convertHEX = "4E";
            if (temporaryHex == @"O") convertHEX = "4F";
            if (temporaryHex == @"P") convertHEX = "50";
            if (temporaryHex == @"Q") convertHEX = "51";
            if (temporaryHex == @"R") convertHEX = "52";
            if (temporaryHex == @"S") convertHEX = "53";
            if (temporaryHex == @"T") convertHEX = "54";
            if (temporaryHex == @"U") convertHEX = "55";
            if (temporaryHex == @"V") convertHEX = "56";
            if (temporaryHex == @"W") convertHEX = "57";
            if (temporaryHex == @"X") convertHEX = "58";
            if (temporaryHex == @"Y") convertHEX = "59";
            if (temporaryHex == @"Z") convertHEX = "5A";
            if (temporaryHex == @"[") convertHEX = "5B";
            // In a verbatim literal this is one backslash, matching code 5C.
            if (temporaryHex == @"\") convertHEX = "5C";
            if (temporaryHex == @"]") convertHEX = "5D";
            if (temporaryHex == @"^") convertHEX = "5E";
            if (temporaryHex == @"_") convertHEX = "5F";
            if (temporaryHex == @"`") convertHEX = "60";
            if (temporaryHex == @"a") convertHEX = "61";
            if (temporaryHex == @"b") convertHEX = "62";
            if (temporaryHex == @"c") convertHEX = "63";
            if (temporaryHex == @"d") convertHEX = "64";
            if (temporaryHex == @"e") convertHEX = "65";
            if (temporaryHex == @"f") convertHEX = "66";
            if (temporaryHex == @"g") convertHEX = "67";
            if (temporaryHex == @"h") convertHEX = "68";
            if (temporaryHex == @"i") convertHEX = "69";
            if (temporaryHex == @"j") convertHEX = "6A";
            if (temporaryHex == @"k") convertHEX = "6B";
            if (temporaryHex == @"l") convertHEX = "6C";
            if (temporaryHex == @"m") convertHEX = "6D";
            if (temporaryHex == @"n") convertHEX = "6E";
            if (temporaryHex == @"o") convertHEX = "6F";
            if (temporaryHex == @"p") convertHEX = "70";
            if (temporaryHex == @"q") convertHEX = "71";
            if (temporaryHex == @"r") convertHEX = "72";
            if (temporaryHex == @"s") convertHEX = "73";
            if (temporaryHex == @"t") convertHEX = "74";
            if (temporaryHex == @"u") convertHEX = "75";
            if (temporaryHex == @"v") convertHEX = "76";
            if (temporaryHex == @"w") convertHEX = "77";
            if (temporaryHex == @"x") convertHEX = "78";
            if (temporaryHex == @"y") convertHEX = "79";
            if (temporaryHex == @"z") convertHEX = "7A";
            if (temporaryHex == @"{") convertHEX = "7B";
            if (temporaryHex == @"|") convertHEX = "7C";
            if (temporaryHex == @"}") convertHEX = "7D";
            if (temporaryHex == @"~") convertHEX = "7E";
            if (temporaryHex == " ") convertHEX = "20";

            return convertHEX;
        }

        /// <summary>
        /// 文字列 → 16進数
        /// </summary>
        /// <param name="cString"></param>
        /// <param name="iLength"></param>
        /// <returns></returns>
        public static string CharToHex(string cString, int iLength)
        {
            // Each character adds two hex digits, so for printable ASCII input the result is
            // 2*iLength characters long. A null cString throws at the first Length check.
            string sCharToHex = "";

            //　文字列の長さが指定の長さよりも短い場合は、後ろを空白で埋める
            if (cString.Length < iLength)
            {
                // For example, ("AB", 4) becomes "AB" followed by two spaces and ends as
                // "41422020".
                cString = cString.PadRight(iLength, ' ');
            }
            else
            {
                //　文字列の長さが指定の長さよりも長い場合は、文字列を切り取る（あふれた分を切る）
                if (cString.Length > iLength)
                {
                    // For example, ("ABCDE", 3) keeps "ABC". A negative iLength also reaches this
                    // branch, and Substring throws ArgumentOutOfRangeException there. An iLength
                    // of 0 returns an empty string.
                    cString = cString.Substring(0, iLength);
                }
            }


            string tmpStr = cString;  //一時的に保持する変数
            // The loop runs exactly iLength times, which matches the padded or truncated length of
            // tmpStr.
            short iCount = 0;     //読み取る位置
            short iPos = 1;       //文字列読み取り開始位置

            //　渡された引数の終わりまで回す
            for (iCount = 0; iCount < iLength; iCount++)
            {
                string readStr;         //　読み込んだ文字列格納用
                // iPos never changes. Each pass reads the first character of tmpStr and then drops
                // it, so the string is walked from front to back.
                readStr = tmpStr.Substring(iPos - 1, 1);     //文字取り出し
                tmpStr = tmpStr.Substring(1);                  //取り出された文字は一時的変数から消す

                // Both branches give the same result as plain concatenation. A character that maps
                // to an empty string just leaves the output shorter.
                if (sCharToHex == "")
                {
                    sCharToHex = convertHEX(readStr);
                }
                else
                {
                    sCharToHex = sCharToHex + convertHEX(readStr);
                }
            }

            return sCharToHex;
        }

        /// <summary>
        /// 文字。HEXをまた文字に変換する
        /// </summary>
        /// <param name="cHex"></param>
        /// <returns></returns>
        public static string HexToChar(string cHex)
        {
            // The result is built from the first 32 hex digits only; anything after the 32nd digit
            // is ignored.
            string cString = "";                   //　出力用

            string tmpHex = cHex;                 //テンポラリ
            int iCount = 0;                       //カウンタ
            // iPos stays 1, so each pass reads the first two digits of whatever remains in tmpHex.
            short iPos = 1;                       //ポジション

            //　32文字分回る
            while (iCount != 32)
            {
                string tmpStr;                            //　テンポラリ
                // iCount goes up by 2 until it reaches 32, so the loop runs 16 times and consumes
                // 32 digits. A cHex shorter than that makes Substring throw
                // ArgumentOutOfRangeException once fewer than two characters remain, and a null
                // cHex throws on the first pass.
                tmpStr = tmpHex.Substring(iPos - 1, 2);  //　2文字取り出し
                // Dropping the two digits just read moves the next pair to the front for the
                // following pass.
                tmpHex = tmpHex.Substring(2);            //　取り出された文字はテンポラリから消す

                if (cString == "")
                {
                    // A pair with lowercase letters, or a code outside 20–7E, adds nothing, so the
                    // result can have fewer than 16 characters. For example, "4142" followed by 28
                    // digits of repeated "20" yields "AB" and 14 spaces.
                    cString = convertCHAR(tmpStr);
                }
                else
                {
                    cString += convertCHAR(tmpStr);
                }
                //　2回回す度に値を増やす（16進数文字は2つで１つの情報になるため。...76 77　...7B 7C などは文字列にすると ...v w と ...{ | になる）
                iCount = iCount + 2;
            }

            return cString;
        }
    }
}
