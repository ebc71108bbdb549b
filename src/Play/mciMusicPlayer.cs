/*
 * Plays one music file through the Windows MCI, winmm.dll's mciSendString, under an alias of its
 * own, so that several players (background, draw and closing music) run side by side.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Play
{
    public class mciMusicPlayer
    {
        public enum PlayStatus
        {
            Playing,
            Paused,
            Stopped
        }

        [DllImport("winmm.dll")]
        private static extern int mciSendString(string command, StringBuilder returnString, int returnLength, IntPtr hwndCallback);

        private static int iPlayers = 0;
        private string strAlias = "music" + iPlayers++;
        /// <summary>
        /// The file open on this player, or null when none is.
        /// </summary>
        private string strFile;

        /// <summary>
        /// Opens the file on this player unless it is open already, in which case its playback is
        /// left as it is. Returns false when the file can't be opened.
        /// </summary>
        public bool Open(string file)
        {
            if (strFile != null && strFile == file) return true;
            Send("close " + strAlias);
            strFile = null;
            if (Send("open \"" + file + "\" type mpegvideo alias " + strAlias) != 0) return false;
            strFile = file;
            return true;
        }

        public PlayStatus Status
        {
            get
            {
                StringBuilder mode = new StringBuilder(128);
                mciSendString("status " + strAlias + " mode", mode, mode.Capacity, IntPtr.Zero);
                switch (mode.ToString())
                {
                    case "playing":
                        return PlayStatus.Playing;
                    case "paused":
                        return PlayStatus.Paused;
                    default:
                        return PlayStatus.Stopped;
                }
            }
        }

        /// <summary>
        /// Plays the file once from its start.
        /// </summary>
        public void Play()
        {
            Send("play " + strAlias + " from 0");
        }

        /// <summary>
        /// Plays from the current position and starts over at the end, so it also resumes a pause.
        /// </summary>
        public void PlayRepeat()
        {
            Send("play " + strAlias + " repeat");
        }

        public void Pause()
        {
            Send("pause " + strAlias);
        }

        public void Stop()
        {
            Send("stop " + strAlias);
        }

        private int Send(string command)
        {
            return mciSendString(command, null, 0, IntPtr.Zero);
        }
    }
}
