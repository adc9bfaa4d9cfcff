/*
 * Checks the utils conversions against fixed strings, and checks that IniFile edits a temporary
 * file in place.
 */
using System.IO;
using tormetra;
using Xunit;

namespace MifareApp.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void CharToHexPadsOrCutsTo16AndHexToCharReversesIt()
        {
            // The ASCII bytes 48 69 21 are padded with spaces (20) up to 8 bytes.
            Assert.Equal("4869212020202020", utils.CharToHex("Hi!", 8));
            // Eighteen characters are cut to 16, which drops "GH".
            Assert.Equal("31323334353637383930414243444546", utils.CharToHex("1234567890ABCDEFGH", 16));
            Assert.Equal("1234567890ABCDEF", utils.HexToChar(utils.CharToHex("1234567890ABCDEFGH", 16)));
        }

        [Fact]
        public void HexToDecReadsEitherCase()
        {
            Assert.Equal("0", utils.HexToDec("0"));
            Assert.Equal("65535", utils.HexToDec("ffFF"));
            Assert.Equal("4660", utils.HexToDec("1234"));
        }

        [Fact]
        public void IniFileReplacesAKeyInItsOwnSection()
        {
            string file = Path.GetTempFileName();
            // Both sections hold RETURN, so only the named section's key may change.
            File.WriteAllLines(file, new[] { "[Other]", "RETURN=7", "[MF-628U]", "RETURN=1", "VALUE=x" });
            IniFile ini = new IniFile(file);
            ini.WriteValue("MF-628U", "RETURN", -1);
            ini.WriteValue("MF-628U", "NEW", "y");
            ini.WriteValue("Added", "KEY", 2);
            // A new key lands at the end of its section, and a new section goes last.
            Assert.Equal(new[] { "[Other]", "RETURN=7", "[MF-628U]", "RETURN=-1", "VALUE=x", "NEW=y", "[Added]", "KEY=2" }, File.ReadAllLines(file));
        }
    }
}
