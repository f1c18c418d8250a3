/*
 * Runs DrareTia.exe under mono in a new temp folder and returns only the text that run added to
 * today's log file. The tests then check the log and whether speech.wav appeared in that folder. A
 * good message with voice index 0 should write a WAV file, and bad arguments should leave only a
 * log line.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Enterprise.Tests.DrareTia
{
    // Runs DrareTia.exe as a user would, in a folder of its own, and reads its day's log.
    public class SpeakTests
    {
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DrareTia.exe");
        static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "Logs", "DrareTiaLog_" + DateTime.Today.ToString("yyyyMMdd") + ".txt");

        static string Run(string folder, params string[] args)
        {
            // The log is appended to across runs, so its length now marks where this run's lines
            // will start; Substring at the end cuts off everything older.
            var before = File.Exists(LogFile) ? File.ReadAllText(LogFile).Length : 0;
            var psi = new ProcessStartInfo("mono", "\"" + Exe + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                WorkingDirectory = folder
            };
            // MONO_IOMAP=all asks Mono to match file paths regardless of case and separators.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                p.WaitForExit();
            }
            return File.ReadAllText(LogFile).Substring(before);
        }

        static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void SpeaksTheMessageWithTheChosenVoice()
        {
            var folder = NewFolder();
            // The message is quoted so it arrives as one argument, followed by voice index 0.
            var log = Run(folder, "\"hello there\"", "0");
            Assert.Contains(" msg hello there index 0 ", log);
            // A PCM WAV header alone is 44 bytes, so a larger file holds some sound.
            Assert.True(new FileInfo(Path.Combine(folder, "speech.wav")).Length > 44);
        }

        /// <summary>
        /// The cases are no arguments, a non-numeric index, a negative index and an index far too
        /// large; each is expected to hit a different logged branch.
        /// </summary>
        [Theory]
        [InlineData("", " Main ex:")]
        [InlineData("hello abc", " 转换palyer ex:")]
        [InlineData("hello -1", " iplayer 小于0")]
        [InlineData("hello 99999", " Main ex:")]
        public void BadArgumentsAreLoggedAndNothingIsSpoken(string args, string logged)
        {
            var folder = NewFolder();
            var log = Run(folder, args);
            Assert.Contains(logged, log);
            Assert.False(File.Exists(Path.Combine(folder, "speech.wav")));
        }
    }
}
