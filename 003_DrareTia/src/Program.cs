/*
 * Speaks the text in the first command-line argument with the installed SAPI voice whose
 * zero-based index is the second argument, logging the inputs and each rejection. A missing
 * argument or a failure while speaking surfaces as an exception that is caught and logged in Main.
 */
using System;
using SpeechLib;

namespace DrareTia
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                var msg = args[0];
                var playerIndex = args[1];
                var cMsg = string.Format(" msg {0} index {1} ", msg, playerIndex);
                GLog.WLog(cMsg);

                Speech1(msg, playerIndex);
            }
            catch (Exception ex)
            {
                GLog.WLog(" Main ex:" + ex.Message);
            }
        }

        static void Speech1(string msg, string playerIndex)
        {
            if (string.IsNullOrEmpty(msg) || string.IsNullOrEmpty(playerIndex))
            {
                GLog.WLog(" msg 或 player 为空");
                return;
            }

            int iPlayer = 0;
            try
            {
                // Non-numeric or overflowing input is logged and ends the run without speaking.
                iPlayer = int.Parse(playerIndex);
            }
            catch (Exception ex)
            {
                GLog.WLog(" 转换palyer ex:" + ex.Message);
                return;
            }

            if (iPlayer < 0)
            {
                GLog.WLog(" iplayer 小于0");
                return;
            }
            
            var speFlags = SpeechVoiceSpeakFlags.SVSFDefault;

            var voice = new SpVoiceClass();

            var text = msg;

            voice.Voice = voice.GetVoices(string.Empty, string.Empty).Item(iPlayer);

            // SVSFDefault speaks synchronously, so the process stays alive until speech finishes.
            voice.Speak(text, speFlags);
        }
    }
}
