using System;
using System.Collections.Generic;

namespace RalnoNex
{
    /// <summary>
    /// The texts of the import dialog, one per key. The same file is compiled into RalnoNex.dll and
    /// RalnoNex15.dll, so it is internal to each.
    /// </summary>
    internal static class BRIVIRENStrings
    {
        public enum ITIkey
        {
            COL_ELEMENT,
            COL_TYPE,
            COL_ID,
            COL_PARAM,
            COL_OLDVAL,
            COL_NEWVAL,
            COL_NOTE,
            BUT_APPLY,
            BUT_SELECT,
            BUT_CLEAR,
            BUT_DONE,
            BUT_HELP,
            DLG_NAME,
            TRANSACTION_NAME,
            MSG_DONE,
            MSG_ERROR,
            MSG_ELNOTFOUND,
            MSG_PARAMNOTFOUND,
            MSG_PARAMREADONLY,
            MSG_BADVAL,
            MSG_NOTALLOWED,
            MSG_SAME,
            MSG_UNEXPOSED,
            FALSE,
            TRUE,
            HELPFILENAME
        };

        /// <summary>
        /// Notes are joined with +=, so each ends with a separator. FALSE and TRUE are the words
        /// a Yes/No row shows and Apply compares with. Revit refuses a transaction with an empty name.
        /// </summary>
        static readonly Dictionary<ITIkey, String> texts = new Dictionary<ITIkey, String>
        {
            { ITIkey.COL_ELEMENT, "Element" },
            { ITIkey.COL_TYPE, "Type" },
            { ITIkey.COL_ID, "ID" },
            { ITIkey.COL_PARAM, "Parameter" },
            { ITIkey.COL_OLDVAL, "Model Value" },
            { ITIkey.COL_NEWVAL, "New Value" },
            { ITIkey.COL_NOTE, "Note" },
            { ITIkey.BUT_APPLY, "Apply" },
            { ITIkey.BUT_SELECT, "Select all" },
            { ITIkey.BUT_CLEAR, "Clear all" },
            { ITIkey.BUT_DONE, "Done" },
            { ITIkey.BUT_HELP, "Help" },
            { ITIkey.DLG_NAME, "BRIVIREN Spec Edit Importer" },
            { ITIkey.TRANSACTION_NAME, "Import Spec Edit changes" },
            { ITIkey.MSG_DONE, "Applied" },
            { ITIkey.MSG_ERROR, "Error: " },
            { ITIkey.MSG_ELNOTFOUND, "Element not found. " },
            { ITIkey.MSG_PARAMNOTFOUND, "Parameter not found. " },
            { ITIkey.MSG_PARAMREADONLY, "Parameter is read-only. " },
            { ITIkey.MSG_BADVAL, "Invalid value for this parameter. " },
            { ITIkey.MSG_NOTALLOWED, "Element-reference parameters cannot be changed. " },
            { ITIkey.MSG_SAME, "Same as model value." },
            { ITIkey.MSG_UNEXPOSED, "(not available)" },
            { ITIkey.FALSE, "false" },
            { ITIkey.TRUE, "true" },
            { ITIkey.HELPFILENAME, "RalnoNexHelp.html" }
        };

        public static String value(ITIkey key)
        {
            return texts[key];
        }
    }
}
