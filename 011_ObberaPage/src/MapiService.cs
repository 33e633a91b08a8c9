/*
 * Collects recipients and attachment paths, then lays them out as unmanaged arrays of Simple MAPI
 * structs for one MAPISendMail call and frees them afterwards. AllocArray and FreeArray must be
 * called with the same struct type and count, so that the marshalled strings of each element are
 * released. The lists are never cleared, so a later send repeats earlier recipients and files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Obbera.Page
{
    /// <summary>
    /// Sends a mail through Simple MAPI (MAPISendMail of MAPI32.DLL), so the user's mail program
    /// opens its mail dialog with the recipients and attachments already filled in.
    /// </summary>
    public class MapiService
    {
        /// <summary>
        /// MAPI_LOGON_UI lets MAPI ask for a logon, since no session is passed. MAPI_DIALOG shows
        /// the compose dialog instead of sending directly.
        /// </summary>
        private const int MAPI_LOGON_UI = 0x00000001;
        private const int MAPI_DIALOG = 0x00000008;
        private const int MAPI_TO = 1;

        private List<string> _recipientsTo = new List<string>();
        private List<string> _attachments = new List<string>();

        /// <summary>
        /// Field order and types must match the native layout, because sequential layout copies the
        /// fields in declaration order. Strings are marshalled as ANSI.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        public void AddRecipientTo(string address)
        {
            _recipientsTo.Add(address);
        }

        public void AddAttachment(string fileName)
        {
            _attachments.Add(fileName);
        }

        /// <summary>
        /// Opens the mail dialog of the mail program; the user completes and sends the mail there.
        /// Returns the MAPI result (0 sent, 1 cancelled by the user).
        /// </summary>
        public int SendMailPopup(string subject, string body)
        {
            MapiMessage message = new MapiMessage();
            message.subject = subject;
            message.noteText = body;
            // Recipients go as MAPI_TO with an "SMTP:" address, and the out argument writes the
            // count straight into the message.
            message.recips = AllocArray(_recipientsTo, address => new MapiRecipDesc { recipClass = MAPI_TO, name = address, address = "SMTP:" + address }, out message.recipCount);
            // A position of -1 leaves the attachment's place in the body unspecified. The name is
            // the file name without its folder.
            message.files = AllocArray(_attachments, file => new MapiFileDesc { position = -1, path = file, name = Path.GetFileName(file) }, out message.fileCount);
            try
            {
                // The class is passed as a pointer to the struct. Zero session and window mean no
                // existing session and no parent window.
                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_DIALOG | MAPI_LOGON_UI, 0);
            }
            finally
            {
                // Runs whether the call returns or throws.
                FreeArray<MapiRecipDesc>(message.recips, message.recipCount);
                FreeArray<MapiFileDesc>(message.files, message.fileCount);
            }
        }

        private static IntPtr AllocArray<T>(List<string> values, Func<string, T> create, out int count)
        {
            count = values.Count;
            if (count == 0)
            {
                return IntPtr.Zero;
            }
            int size = Marshal.SizeOf(typeof(T));
            // The entries share one contiguous block: with a count of 3, entry 2 starts at block +
            // 2 * size.
            IntPtr block = Marshal.AllocHGlobal(size * count);
            for (int i = 0; i < count; i++)
            {
                // Passes false because the fresh memory holds no old strings to free. The copied
                // strings are released later by DestroyStructure.
                Marshal.StructureToPtr(create(values[i]), block + i * size, false);
            }
            return block;
        }

        private static void FreeArray<T>(IntPtr block, int count)
        {
            if (block == IntPtr.Zero)
            {
                return;
            }
            int size = Marshal.SizeOf(typeof(T));
            for (int i = 0; i < count; i++)
            {
                // Frees the ANSI strings each entry holds before the block itself is freed.
                Marshal.DestroyStructure(block + i * size, typeof(T));
            }
            Marshal.FreeHGlobal(block);
        }
    }
}
