/*
 * Writes timestamped, level-tagged lines to an HTML log file under the user's application-data
 * folder, trims that file when it grows large, looks up localized strings with positional
 * placeholders, and sends the log as a mail attachment. All state is static: the log file name is
 * resolved on first use and then shared by logging, trimming and emailing. initLogger trims only
 * while the name is still empty, so it has to run before the first log call for trimming to
 * happen.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Resources;
using System.IO;

namespace MProbe
{
    public class BRIVIRENLogger
    {
        /// <summary>
        /// Ordered from least to most verbose. log writes every message whatever its level and does
        /// not compare it with logLevel.
        /// </summary>
        public enum logLevels
        {
            OFF,
            ERROR,
            TRACE,
            FULLTRACE
        }

        public static ResourceManager LocRM = new ResourceManager("MProbe.BRIVIRENResources",typeof(ModelProbe).Assembly);

        public static logLevels logLevel = logLevels.ERROR;
        public static int Count = 0;
        public static String logFileName = "";

        /// <summary>
        /// The threshold is 2 MiB (2,097,152 bytes). The cutback is 1 MiB: when trimming, leading
        /// lines are dropped until at least 1,048,576 characters have been counted.
        /// </summary>
        private static long threshold = 1024 * 1024 * 2;
        private static long cutback = 1024 * 1024;

        public static void initLogger()
        {
            if (logFileName.Length == 0)
            {
                setLogFileName();
                FileInfo fi = new FileInfo(logFileName);
                string line;

                if (fi.Exists && fi.Length > threshold)
                {
                    string fileName = Path.ChangeExtension(logFileName,"tmp");
                    using (StreamReader logReader = new StreamReader(logFileName))
                    {
                        long start = 0;

                        // Each line counts its length plus one for the newline. The loop stops on
                        // a line boundary, so the kept tail starts with a whole line. For a 3 MB
                        // log, about the first 1 MB is discarded.
                        while (start < cutback)
                        {
                            line = logReader.ReadLine();
                            start += line.Length + 1;
                        }

                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }

                        using (StreamWriter trimmedWriter = new StreamWriter(fileName))
                        {
                            while ((line = logReader.ReadLine()) != null)
                            {
                                trimmedWriter.WriteLine(line);
                            }
                        }
                    }

                    // This runs after both streams are closed by their using blocks, so the
                    // original can be deleted and the trimmed copy renamed into its place.
                    File.Delete(logFileName);
                    File.Move(fileName, logFileName);
                }
            }
        }

        private static void setLogFileName()
        {
            if (logFileName.Length == 0)
            {
                logFileName = Environment.GetEnvironmentVariable("APPDATA") + "\\Northwind Instruments\\mprobelog.html";
            }
        }

        public static void log(logLevels level, String message)
        {
            setLogFileName();
            using (StreamWriter logWriter = File.AppendText(logFileName))
            {
                // The trailing "<br>" shows each entry on its own line when the file is viewed as
                // HTML. Count tracks the number of entries written by this process.
                logWriter.WriteLine(DateTime.Now.ToString() + " " + level.ToString() + ": " + message + "<br>");
                Count++;
            }
        }

        public static String StringFromPointer(Int32 pointer)
        {
            return Marshal.PtrToStringAnsi(new IntPtr(pointer));
        }

        public static String getString(String name)
        {
            try
            {
                // A missing key, or missing resources, yields "err:" plus the key, so callers
                // always get a non-null string.
                return LocRM.GetString(name) ?? "err:" + name;
            }
            catch (MissingManifestResourceException mmre)
            {
                mmre.ToString();
                return "err:" + name;
            }
        }

        public static String getString(String name, String p0)
        {
            String result = getString(name);
            // Only the first "%0" is replaced. For example, "Open %0 failed" with p0 "a.txt"
            // becomes "Open a.txt failed". The overloads chain, substituting %0, then %1, then %2.
            int pos = result.IndexOf("%0");
            if(pos >= 0)
            {
                result = result.Substring(0,pos) + p0 + result.Substring(pos+2);
            }
            return result;
        }

        public static String getString(String name, String p0, String p1)
        {
            String result = getString(name, p0);
            int pos = result.IndexOf("%1");
            if (pos >= 0)
            {
                result = result.Substring(0, pos) + p1 + result.Substring(pos + 2);
            }
            return result;
        }

        public static String getString(String name, String p0, String p1, String p2)
        {
            String result = getString(name, p0, p1);
            int pos = result.IndexOf("%2");
            if (pos >= 0)
            {
                result = result.Substring(0, pos) + p2 + result.Substring(pos + 2);
            }
            return result;
        }

        public static void emailLogFile()
        {
            setLogFileName();
            MAPI mapi = new MAPI();
            // The helper attaches the current log and opens a send dialog with a fixed recipient,
            // subject and body.
            mapi.AddAttachment(logFileName);
            mapi.AddRecipientTo("support@northwind-instruments.example");
            mapi.SendMailPopup("NMSProbe Log File", "Please review that attached log file.");
        }
    }
}
