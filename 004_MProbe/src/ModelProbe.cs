/*
 * Keeps one MProbeMainWindow per integer code so a calling program can open, show, hide, update,
 * save and close model windows by that code. openModel builds a window only when findWindow
 * returns none. The other per-code methods look their window up through findWindow and do nothing,
 * or return an empty string, when no live window is registered. createFromIfc packs an input file
 * and a serialized Building into a new archive in a temporary folder, and its out overload opens
 * that archive briefly to read its properties.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;

using Ionic.Zip;

namespace MProbe
{
    public class ModelProbe
    {
        public HelloWorldItemDelegate HelloWorldItemCallback;

        /// <summary>
        /// These callbacks are static, so each one is shared by all ModelProbe instances rather
        /// than set per instance.
        /// </summary>
        public static CloseFormDelegate OnFormCloseCallback;
        public static getSectionsDelegate getSectionsCallback;
        public static SuggestSectionsDelegate suggestSectionsCallback;
        public static InsertOrReplaceDelegate insertOrReplaceDelegate;
        public static SaveFileDelegate callbackSaveFile;
        public static CommitFileDelegate callbackCommitFile;

        public short modelProbeVersion = 41;
        private static bool m_StandAlone = false;

        /// <summary>
        /// Keyed by codenum. A code maps to at most one window because openModel adds an entry only
        /// after findWindow reports none, and findWindow first drops entries whose windows were
        /// disposed, so Add never meets a duplicate key.
        /// </summary>
        private Dictionary<int, MProbeMainWindow> theWindows = new Dictionary<int, MProbeMainWindow>();

        public ModelProbe()
        {
            BRIVIRENLogger.initLogger();
        }

        public void openModel(String projectname, String filename, String language, bool visible, int codenum)
        {
            openModel("Model", projectname, filename, language, visible, codenum);
        }

        public void openModel(String modelName, String projectname, String filename, String language, bool visible, int codenum)
        {

            // Only "FR", in any letter case, changes the UI culture of the current thread. It is
            // set before a new window is built below, so it applies to that construction; other
            // values leave the culture unchanged.
            if (language.ToUpper() == "FR")
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-CA");
            }
            // When a live window already exists for this code it is reused, and modelName,
            // projectname and filename are ignored.
            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin == null)
            {
                mpWin = new MProbeMainWindow(modelName, projectname, filename, codenum);
                theWindows.Add(codenum, mpWin);
            }

            // With visible false the window is created but stays hidden until show(codenum, true).
            if (visible)
            {
                mpWin.Show();

            }

        }

        /// <summary>
        /// Returns null for unknown codes. For a disposed window it also removes the entry, so
        /// later calls treat the code as never opened.
        /// </summary>
        private MProbeMainWindow findWindow(int codenum)
        {
            MProbeMainWindow mpWin = null;
            if (theWindows.ContainsKey(codenum))
            {
                mpWin = theWindows[codenum];
                if (mpWin.IsDisposed)
                {
                    theWindows.Remove(codenum);
                    return null;
                }
                else
                {
                    return mpWin;
                }
            }
            else
            {
                return null;
            }

        }

        public void show(int codenum, bool visible)
        {
            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin != null)
            {
                if (visible)
                {
                    mpWin.Show();
                }
                else
                {
                    mpWin.Hide();
                }

            }
        }

        public void updateModel(int codenum, String updatefilename)
        {
            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin != null)
            {
                mpWin.UpdateModel(updatefilename);
            }

        }

        /// <summary>
        /// Steps run as close, unregister, then dispose. The map entry goes even when findWindow
        /// returned null.
        /// </summary>
        public void closeModel(int codenum)
        {
            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin != null)
            {
                mpWin.Close();
            }
            if (theWindows.ContainsKey(codenum))
            {
                theWindows.Remove(codenum);
            }
            if (mpWin != null)
            {
                mpWin.Dispose();
            }
        }

        public void closeModel(int codenum, int saveModel)
        {

            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin != null)
            {
                // A nonzero saveModel saves only when the building has changes. The dirty flag is
                // then cleared either way, so with saveModel 0, unsaved changes are closed without
                // saving.
                if (saveModel != 0 && mpWin.theBuilding.isdirty())
                {
                    mpWin.saveModel(false);
                }
                mpWin.theBuilding.setDirty(false);
                mpWin.Close();
            }
            if (theWindows.ContainsKey(codenum))
            {
                theWindows.Remove(codenum);
            }

            if (mpWin != null)
            {
                mpWin.Dispose();
            }
        }

        public void saveModel(int codenum)
        {
            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin != null)
            {
                if (mpWin.theBuilding.isdirty())
                {
                    mpWin.saveModel(false);
                }
            }
        }

        public void htmlView(int codenum, String resultfilename)
        {
            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin != null)
            {
                mpWin.htmlView(resultfilename, 0);

            }

        }

        public void htmlView(int codenum, String resultfilename, int view)
        {
            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin != null)
            {
                mpWin.htmlView(resultfilename, view);

            }
        }

        /// <summary>
        /// Returns an empty string when no live window is registered for the code.
        /// </summary>
        public String htmlStringView(int codenum, int view)
        {
            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin != null)
            {
                return mpWin.htmlStringView(view);

            }
            return "";
        }



        public void autoAssignSections(int codenum, int dialog, int autosave)
        {
            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin != null)
            {
                mpWin.autoAssignSections(dialog);
                // Saving happens only when autosave is nonzero and the auto-assignment left the
                // building dirty.
                if (autosave != 0 && mpWin.theBuilding.isdirty())
                {
                    mpWin.saveModel(true);
                }
            }
        }


        public void helloWorld()
        {
            MessageBox.Show("Hello World");
        }


        public void hellowWorldCallback()
        {
            HelloWorldItemCallback("Hiya Back Woild");
        }


        public static Boolean isStandAlone
        {
            get
            {
                return m_StandAlone;
            }
            set
            {
                m_StandAlone = value;
            }
        }

        public String createFromIfc(String filename)
        {
            // GetTempPath ends in a separator and GetRandomFileName supplies a fresh folder name,
            // giving a new directory under the temp folder.
            String fnewpath = Path.GetTempPath() + Path.GetRandomFileName();

            Directory.CreateDirectory(fnewpath);

            // For example, C:\in\house.ifc becomes <new temp folder>\house.BldgProbe.
            String fnewfile = Path.ChangeExtension(fnewpath + "\\" + Path.GetFileName(filename), "BldgProbe");

            using (ZipFile newZip = new ZipFile())
            {
                // add XML-encoded string of building object as info file..


                Building newBuilding = new Building(Path.GetFileName(filename), Path.GetDirectoryName(Application.ExecutablePath) + "\\Model Probe Data Files", 0);

                XmlSerializer writer = new XmlSerializer(typeof(Building));
                MemoryStream xStream = new MemoryStream();
                try
                {
                    // A serialization failure is only logged, and the entry below is still added
                    // with whatever the stream holds.
                    writer.Serialize(xStream, newBuilding);
                }
                catch (Exception e)
                {
                    BRIVIRENLogger.log(BRIVIRENLogger.logLevels.ERROR, "Error serializing building xml. " + e.ToString());
                }
                // Rewinds the stream so the archive reads the XML from its start rather than from
                // the end left by Serialize.
                xStream.Seek(0, SeekOrigin.Begin);

                newZip.AddEntry("BuildingProbeInfo.xml", xStream);

                // The empty directory argument places the input file at the archive root beside
                // the XML entry.
                newZip.AddFile(filename, "");


                newZip.Save(fnewfile);
            }

            return (fnewfile);
        }
        public String createFromIfc(String filename, out String propertyinfo)
        {
            String returnedfile = createFromIfc(filename);

            // Code 0 is used, and the window is never added to theWindows. It exists only to read
            // properties and check the exporter version, and is disposed right after.
            MProbeMainWindow mpWin = new MProbeMainWindow("", "", returnedfile, 0);
            propertyinfo = mpWin.getModelProperties();
            mpWin.theBuilding.checkExporterVersion();
            mpWin.Dispose();
            return (returnedfile);
        }

        public String getModelProperties(int codenum)
        {
            MProbeMainWindow mpWin = findWindow(codenum);
            if (mpWin != null)
            {
                // Returns an empty string when no live window is registered for the code.
                return mpWin.theBuilding.getModelProperties();
            }
            else
            {
                return "";
            }

        }
    }
}
