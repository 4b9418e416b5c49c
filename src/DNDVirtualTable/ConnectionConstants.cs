/*
 * Holds fixed four-byte codes, one for each message kind the table exchanges, plus an extension
 * method that compares two byte arrays element by element.
 */
using System.Net.Sockets;
using System.Xml.Serialization;

namespace DNDVirtualTable
{
    public static class ConnectionConstants
    {
        /// <summary>
        /// Arrays of different lengths never match, and the loop returns false at the first
        /// differing byte; a null argument throws NullReferenceException.
        /// </summary>
        public static bool Match(this byte[] b1, byte[] b2)
        {
            if (b1.Length != b2.Length) return false;
            for (int i = 0; i < b1.Length; i++)
            {
                if (b1[i] != b2[i]) return false;
            }
            return true;
        }
        /// <summary>
        /// Each code below has exactly this many bytes.
        /// </summary>
        public static int ConstantLength = 4;
        public static byte[] ConnectionRecieved = new byte[] { 0, 170, 187, 204 };
        public static byte[] SendingChat = new byte[] { 0, 221, 238, 255 };
        public static byte[] DMSendingChat = new byte[] { 0, 17, 34, 51 };
        public static byte[] RequestRoll = new byte[] { 0, 68, 85, 102 };
        public static byte[] OpenBattleMat = new byte[] { 1, 35, 69, 103 };
        public static byte[] AddPoint = new byte[] { 0, 119, 136, 153 };
        public static byte[] RemovePoint = new byte[] { 153, 136, 119, 0 };
        public static byte[] AddMini = new byte[] { 221, 238, 170, 255 };
        public static byte[] MoveMini = new byte[] { 255, 170, 238, 221 };
    }
}
