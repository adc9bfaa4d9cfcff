using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace MifareApp.Tests
{
    // Runs MF-628U.exe as its caller does, in a fresh folder holding a card, and reads MF-628U.Ini.
    public class ProgramTests
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "MF-628U-" + Guid.NewGuid().ToString("N"));

        public ProgramTests()
        {
            Directory.CreateDirectory(folder);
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
            Assert.Equal(new[] { "[MF-628U]", "RETURN=0", "VALUE=D4C3B2A1" }, Run("/1", "/9600", "-RSN", "/0"));
        }

        [Fact]
        public void ReaderCheckAnswersWithoutACard()
        {
            File.Delete(Path.Combine(folder, "MF-628U.card"));
            Assert.Equal(new[] { "[MF-628U]", "RETURN=0", "VALUE=" }, Run("/1", "/9600", "-B", "/ILoveJaneDoe"));
        }

        [Fact]
        public void SectorOutOfRangeFailsWithoutAMessage()
        {
            Assert.Equal(new[] { "[MF-628U]", "RETURN=-1", "VALUE=" }, Run("/1", "/9600", "-R", "/16", "/0", "/0"));
        }
    }
}
