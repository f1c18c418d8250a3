// Stand-in for the Windows speech engine's COM interop (SAPI SpeechLib), a device and engine
// that can't be had here. The voices are the ones espeak-ng lists; Speak hands the text to
// espeak-ng, which writes the speech to speech.wav in the current folder (no speakers here).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace SpeechLib
{
    public enum SpeechVoiceSpeakFlags
    {
        SVSFDefault = 0
    }

    public class SpObjectToken
    {
        public string Id { get; set; }
    }

    public class SpObjectTokens
    {
        private readonly List<SpObjectToken> tokens;

        public SpObjectTokens(List<SpObjectToken> tokens)
        {
            this.tokens = tokens;
        }

        // Zero-based; an index past the last voice throws ArgumentOutOfRangeException.
        public SpObjectToken Item(int Index)
        {
            return tokens[Index];
        }
    }

    public class SpVoiceClass
    {
        public SpObjectToken Voice { get; set; }

        public SpObjectTokens GetVoices(string RequiredAttributes, string OptionalAttributes)
        {
            var tokens = new List<SpObjectToken>();
            var lines = Run("--voices", null).Split('\n');
            // The first line is the header: Pty Language Age/Gender VoiceName File ...
            for (var i = 1; i < lines.Length; i++)
            {
                var cols = lines[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (cols.Length > 1)
                {
                    tokens.Add(new SpObjectToken { Id = cols[1] });
                }
            }
            return new SpObjectTokens(tokens);
        }

        // SVSFDefault is synchronous: returns when espeak-ng has ended.
        public int Speak(string Text, SpeechVoiceSpeakFlags Flags)
        {
            var args = "-w speech.wav" + (Voice == null ? "" : " -v " + Voice.Id);
            Run(args, Text);
            return 0;
        }

        private static string Run(string args, string input)
        {
            var psi = new ProcessStartInfo("espeak-ng", args)
            {
                UseShellExecute = false,
                RedirectStandardInput = input != null,
                RedirectStandardOutput = true
            };
            using (var p = Process.Start(psi))
            {
                if (input != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(input);
                    p.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                    p.StandardInput.Close();
                }
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
