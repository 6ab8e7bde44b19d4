// Stand-in for WrapperCallback, the native bridge from the model probe to its host program and to
// Win32's clipboard (user32). There is no native host here: callbackAreCallbacksActive answers
// false, and the host calls do nothing. The clipboard calls do their work through Windows Forms'
// Clipboard: the data set between OpenClipboard and CloseClipboard is put on it under the
// registered format names ("Rich Text Format", "NMSEditFormattedTable", ...; CF_TEXT = 1 as text).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MProbe
{
    public static class WrapperCallback
    {
        const uint CF_TEXT = 1;
        static Dictionary<string, uint> formats = new Dictionary<string, uint>();
        static DataObject pending;

        public static uint RegisterClipboardFormat(string format)
        {
            if (!formats.ContainsKey(format)) formats.Add(format, 0xC000 + (uint)formats.Count);
            return formats[format];
        }

        public static bool OpenClipboard(IntPtr hWndNewOwner)
        {
            pending = new DataObject();
            return true;
        }

        public static bool EmptyClipboard()
        {
            pending = new DataObject();
            return true;
        }

        // hMem is an HGLOBAL holding an ANSI string; it is read here, and a placed one is freed, as
        // the system frees the handles it takes over
        public static IntPtr SetClipboardData(uint uFormat, IntPtr hMem)
        {
            if (pending == null) return IntPtr.Zero;
            string text = Marshal.PtrToStringAnsi(hMem);
            if (uFormat == CF_TEXT)
            {
                pending.SetData(DataFormats.Text, text);
                Marshal.FreeHGlobal(hMem);
                return hMem;
            }
            foreach (KeyValuePair<string, uint> f in formats)
            {
                if (f.Value == uFormat)
                {
                    pending.SetData(f.Key, text);
                    Marshal.FreeHGlobal(hMem);
                    return hMem;
                }
            }
            return IntPtr.Zero;
        }

        public static bool CloseClipboard()
        {
            if (pending == null) return false;
            Clipboard.SetDataObject(pending, true);
            pending = null;
            return true;
        }

        public static void callbackInsertOrReplace(int codenum, string sectionNumber, int tableOrPara, int id, string text, string name)
        {
        }

        public static bool callbackAreCallbacksActive()
        {
            return false;
        }

        public static void callbackGetSectionText(int codenum, string sectionNumber, ref int text)
        {
            text = 0;
        }
    }
}
