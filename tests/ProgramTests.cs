/*
 * Runs the built program under mono in a fresh temporary folder for each test, with a blank card
 * file there, and checks the three lines of the INI file it leaves behind.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace MifareApp.Tests
{
    // Runs MF-628U.exe as its caller does, in a fresh folder holding a card, and reads MF-628U.Ini.
    public class ProgramTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder and card.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "MF-628U-" + Guid.NewGuid().ToString("N"));

        public ProgramTests()
        {
            Directory.CreateDirectory(folder);
            // The serial number alone, which Module1 reads as a blank card.
            File.WriteAllText(Path.Combine(folder, "MF-628U.card"), "A1B2C3D4\n");
        }

        private string[] Run(params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(frmMF).Assembly.Location + "\" " + string.Join(" ", args))
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process run = Process.Start(start))
            {
                // Standard output is read to the end before waiting, so a full pipe can't stall
                // the child; a run that takes longer than 60 seconds is killed.
                string output = run.StandardOutput.ReadToEnd();
                if (!run.WaitForExit(60000))
                {
                    run.Kill();
                    throw new TimeoutException("MF-628U.exe did not end: " + output);
                }
            }
            return File.ReadAllLines(Path.Combine(folder, "MF-628U.Ini"));
        }

        [Fact]
        public void WritesABlockAndReadsItBack()
        {
            Assert.Equal(new[] { "[MF-628U]", "RETURN=0", "VALUE=" }, Run("/1", "/9600", "-W", "/5", "/2", "/0", "/Hello", "World"));
            Assert.Equal(new[] { "[MF-628U]", "RETURN=0", "VALUE=Hello World" }, Run("/1", "/9600", "-R", "/5", "/2", "/0"));
            Assert.Equal("48656C6C6F20576F726C642020202020", File.ReadAllLines(Path.Combine(folder, "MF-628U.card"))[23]);
        }

        [Fact]
        public void ReadsTheSerialNumberBytesReversed()
        {
            // The file holds A1B2C3D4, and the program reports its bytes in reverse order.
            Assert.Equal(new[] { "[MF-628U]", "RETURN=0", "VALUE=D4C3B2A1" }, Run("/1", "/9600", "-RSN", "/0"));
        }

        [Fact]
        public void ReaderCheckAnswersWithoutACard()
        {
            File.Delete(Path.Combine(folder, "MF-628U.card"));
            Assert.Equal(new[] { "[MF-628U]", "RETURN=0", "VALUE=" }, Run("/1", "/9600", "-B", "/ILoveJaneDoe"));
        }

        [Fact]
        public void ReadAndWriteFailWhenTheCardLeavesBeforeItsSerialNumberIsRead()
        {
            Assert.Equal(new[] { "[MF-628U]", "RETURN=0", "VALUE=D4C3B2A1" }, Run("/1", "/9600", "-RSN", "/0"));

            // the card answers the reader check and the write's type check, then leaves before the serial number is read
            string card = Path.Combine(folder, "MF-628U.card");
            File.Delete(card);
            // A named pipe takes the card file's place: each read of it waits for the writer
            // thread, which answers twice and then deletes the file, so the next read finds no
            // card.
            Process.Start("mkfifo", "\"" + card + "\"").WaitForExit();
            Thread leave = new Thread(() =>
            {
                for (int answers = 0; answers < 2; answers++)
                {
                    using (StreamWriter answer = new StreamWriter(new FileStream(card, FileMode.Open, FileAccess.Write)))
                    {
                        answer.WriteLine("A1B2C3D4");
                    }
                    Thread.Sleep(50);
                }
                File.Delete(card);
            }) { IsBackground = true };
            leave.Start();
            Assert.Equal(new[] { "[MF-628U]", "RETURN=-1", "VALUE=" }, Run("/1", "/9600", "-W", "/5", "/2", "/0", "/Hello"));

            // a read that finds no card in this process's working folder
            string text = "";
            // A relative path, so this clears the test process's own working folder, not the
            // temporary one.
            File.Delete("MF-628U.card");
            using (frmMF read = new frmMF(new[] { "/1", "/9600", "-R", "/5", "/2", "/0" }))
            {
                // Port 1 lets MSComm1 open, because AxMSComm refuses to open ports outside 1 to
                // 16.
                read.MSComm1.CommPort = 1;
                Assert.Equal(-1, read.ReadMfr(5, 2, ref text));
            }
        }

        [Fact]
        public void SectorOutOfRangeFailsWithoutAMessage()
        {
            // Module1 keeps keys for sectors 0 to 15, so 16 is past the last sector.
            Assert.Equal(new[] { "[MF-628U]", "RETURN=-1", "VALUE=" }, Run("/1", "/9600", "-R", "/16", "/0", "/0"));
        }
    }
}
