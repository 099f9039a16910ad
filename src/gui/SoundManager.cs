/*
 * Plays notification wave files, one per message kind, from a sounds folder under the program's
 * startup directory.
 */
using System;
using System.IO;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Plays the message sounds, sounds/*.wav beside the program. A sound that cannot be played is logged.
    /// </summary>
    public class SoundManager
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void PlayOneToOneMessageReceivedSound()
        {
            Play("oneToOneMessage.wav");
        }

        public static void PlayGroupChatMessageReceivedSound()
        {
            Play("groupChatMessage.wav");
        }

        public static void PlayIncidenChatMessageReceivedSound()
        {
            Play("incidentChatMessage.wav");
        }

        private static void Play(string fileName)
        {
            // Startup path, then the sounds folder, then the file name, e.g.
            // <startup>\sounds\groupChatMessage.wav.
            string path = Path.Combine(Path.Combine(Application.StartupPath, "sounds"), fileName);
            try
            {
                // Exceptions from a missing or unreadable file are caught and logged, so a sound
                // failure never reaches the caller.
                new SoundPlayer(path).Play();
            }
            catch (Exception ex)
            {
                myLog.Error("Unable to play sound " + path, ex);
            }
        }
    }
}
