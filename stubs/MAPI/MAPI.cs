// Stand-in for MAPI, the Simple MAPI mail class (MAPISendMail in mapi32.dll) behind the model
// probe's Help > Email log file. It hands recipient, subject, body and attachment to the desktop's
// mail program as a mailto: link (attach= is honoured by some mail programs only).
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace MProbe
{
    public class MAPI
    {
        List<string> recipients = new List<string>();
        List<string> attachments = new List<string>();

        public bool AddRecipientTo(string email)
        {
            recipients.Add(email);
            return true;
        }

        public void AddAttachment(string strAttachmentFileName)
        {
            attachments.Add(strAttachmentFileName);
        }

        public int SendMailPopup(string strSubject, string strBody)
        {
            string url = "mailto:" + string.Join(",", recipients.ToArray())
                + "?subject=" + Uri.EscapeDataString(strSubject) + "&body=" + Uri.EscapeDataString(strBody);
            foreach (string a in attachments) url += "&attach=" + Uri.EscapeDataString(a);
            try
            {
                Process.Start(url);
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }
}
