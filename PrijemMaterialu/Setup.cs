/*
 * Holds the program's settings in static fields, reads them from Setup.xml beside the executable
 * in Load, writes them back in Save, and exposes them through static properties. Load must run
 * before Save or the subject helpers, because they use the list it creates. Each subject pairs a
 * name with eight flags. OverPredmety rebuilds the list from a loaded table when names don't
 * match, and ResetPredmetu turns every flag back on. Starting with Windows is kept apart from the
 * file, as a value under the machine-wide Run registry key.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using System.Windows.Forms;

namespace PrijemMaterialu
{
    static class Setup
    {
        static String aktualniSemestr;
        static String aktualniAdresar;
        static Int32 mainFormTop;
        static Int32 mainFormLeft;
        static Int32 listFilesTop;
        static Int32 listFilesLeft;
        static Int32 timeAktualizace;
        static PredmetCollection predmety;
        static DateTime posledniZobrazeniMaterialu;
        static DateTime posledniZobrazeniSdeleni;
        /// <summary>
        /// Set only by Load, from the stored materials view time or from now when none is stored;
        /// ShowTime exposes it read-only, so later changes to PosledniZobrazeniMaterialu don't
        /// reach it.
        /// </summary>
        static DateTime showTime = new DateTime();
        static Boolean firstStart;

        /// <summary>
        /// Returns the same list object Load builds; the subject dialog edits its entries in place,
        /// and Save writes whatever it holds.
        /// </summary>
        public static PredmetCollection VybranePredmety
        {
            get { return Setup.predmety; }
            set { Setup.predmety = value; }
        }

        public static void Load()
        {
            // The same path Save writes to.
            String path = Application.StartupPath + "\\Setup.xml";
            if (File.Exists(path) == false)
            {
                // With no file, only these fields get defaults and the method returns. The
                // semester and view times keep whatever they held, and the subject list starts
                // empty, as a file without subjects leaves it.
                predmety = new PredmetCollection();
                aktualniAdresar = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                mainFormLeft = 10;
                mainFormTop = 10;
                listFilesLeft = 10;
                listFilesTop = 10;
                firstStart = true;
                timeAktualizace = 60;
                return;
            }
            // Each setting is read on its own and gets a default when its element is absent; but a
            // present element with a missing attribute or unparsable text throws out of Load,
            // leaving earlier fields set and later ones unchanged.
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(path);
            XmlNode xNode = xDoc.DocumentElement.SelectSingleNode("mainForm");
            if (xNode != null)
            {
                mainFormTop = Int32.Parse(xNode.Attributes["top"].Value);
                mainFormLeft = Int32.Parse(xNode.Attributes["left"].Value);
            }
            else
            {
                mainFormLeft = 10;
                mainFormTop = 10;
            }

            XmlNode xNode_listFiles = xDoc.DocumentElement.SelectSingleNode("listFiles");
            if (xNode_listFiles != null)
            {
                listFilesTop = Int32.Parse(xNode_listFiles.Attributes["top"].Value);
                listFilesLeft = Int32.Parse(xNode_listFiles.Attributes["left"].Value);
            }
            else
            {
                listFilesLeft = 10;
                listFilesTop = 10;
            }

            // Read here, but may still be forced back to true below when no materials view time is
            // stored.
            XmlNode xFirstStart = xDoc.DocumentElement.SelectSingleNode("firstStart");
            if (xFirstStart != null)
                firstStart = Convert.ToBoolean(xFirstStart.InnerText);
            else
                firstStart = true;

            // Element names are spelled exactly as Save writes them ("curentSemestr",
            // "curentSaveDir", "lastVisiteMaterials"), so renaming one on either side loses that
            // setting at the next load.
            XmlNode xNode_aktualniSemestr = xDoc.DocumentElement.SelectSingleNode("curentSemestr");
            if (xNode_aktualniSemestr != null)
                aktualniSemestr = xNode_aktualniSemestr.InnerText;
            else
                aktualniSemestr = String.Empty;

            XmlNode xNode_curentSaveDir = xDoc.DocumentElement.SelectSingleNode("curentSaveDir");
            if (xNode_curentSaveDir != null)
                aktualniAdresar = xNode_curentSaveDir.InnerText;
            else
                aktualniAdresar = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            XmlNode xLastViseteMaterials = xDoc.DocumentElement.SelectSingleNode("lastVisiteMaterials");
            if (xLastViseteMaterials != null)
            {
                // Parsed with the current culture, matching the DateTime.ToString() used in Save,
                // so the dates read back under the same regional format they were written in.
                showTime = Convert.ToDateTime(xLastViseteMaterials.InnerText);
                posledniZobrazeniMaterialu = showTime;
            }
            else
            {
                // A missing materials view time is treated as a first run: showTime and the
                // materials time start at now, and firstStart becomes true whatever the file said.
                showTime = DateTime.Now;
                posledniZobrazeniMaterialu = showTime;
                firstStart = true;
            }

            XmlNode xLastViseteInformation = xDoc.DocumentElement.SelectSingleNode("lastVisiteInformation");
            if (xLastViseteInformation != null)
            {
                posledniZobrazeniSdeleni = Convert.ToDateTime(xLastViseteInformation.InnerText);
            }
            else
            {
                // A missing information view time starts at now and leaves firstStart alone.
                posledniZobrazeniSdeleni = DateTime.Now;
            }

            XmlNode xTimeAktualizace = xDoc.DocumentElement.SelectSingleNode("timeAktualizace");
            if (xTimeAktualizace != null)
                timeAktualizace = Int32.Parse(xTimeAktualizace.InnerText);
            else
                timeAktualizace = 60;

            // Expects settings/predmety/predmet elements, each carrying the name and eight
            // True/False attributes Save writes; the Zkouska flag is stored under "zkousky".
            XmlNodeList xPredmety = xDoc.DocumentElement.SelectNodes("predmety/predmet");
            predmety = new PredmetCollection();
            if (xPredmety != null)
            {
                for (Int32 i = 0; i < xPredmety.Count; i++)
                {
                    // A subject with a missing or non-boolean attribute empties the list built so
                    // far, and the loop then goes on; with five subjects and the third bad, the
                    // list ends holding the fourth and fifth.
                    try
                    {
                        Predmet pr = new Predmet();
                        pr.Nazev = xPredmety[i].Attributes["name"].Value;
                        pr.Cviceni = Boolean.Parse(xPredmety[i].Attributes["cviceni"].Value);
                        pr.Prednasky = Boolean.Parse(xPredmety[i].Attributes["prednasky"].Value);
                        pr.Zapocet = Boolean.Parse(xPredmety[i].Attributes["zapocet"].Value);
                        pr.Zkouska = Boolean.Parse(xPredmety[i].Attributes["zkousky"].Value);
                        pr.SemPrace = Boolean.Parse(xPredmety[i].Attributes["semPrace"].Value);
                        pr.LabMereni = Boolean.Parse(xPredmety[i].Attributes["labMereni"].Value);
                        pr.Literatura = Boolean.Parse(xPredmety[i].Attributes["literatura"].Value);
                        pr.Ostatni = Boolean.Parse(xPredmety[i].Attributes["ostatni"].Value);
                        predmety.Add(pr);
                    }
                    catch (Exception)
                    {
                        predmety.Clear();
                    }
                }
            }
            else
            {
                predmety.Clear();
            }
        }

        public static void Save()
        {
            // A fresh document is built each time and overwrites the whole file, so any element
            // not written here is gone after saving.
            XmlDocument xDoc = new XmlDocument();
            XmlElement xRoot = xDoc.CreateElement("settings");

            XmlElement xMainForm = xDoc.CreateElement("mainForm");
            XmlAttribute atrMainTop = xDoc.CreateAttribute("top");
            atrMainTop.Value = mainFormTop.ToString();
            xMainForm.Attributes.Append(atrMainTop);
            XmlAttribute atrMainLeft = xDoc.CreateAttribute("left");
            atrMainLeft.Value = mainFormLeft.ToString();
            xMainForm.Attributes.Append(atrMainLeft);
            xRoot.AppendChild(xMainForm);

            XmlElement xListFiles = xDoc.CreateElement("listFiles");
            atrMainTop = xDoc.CreateAttribute("top");
            atrMainTop.Value = listFilesTop.ToString();
            xListFiles.Attributes.Append(atrMainTop);
            atrMainLeft = xDoc.CreateAttribute("left");
            atrMainLeft.Value = listFilesLeft.ToString();
            xListFiles.Attributes.Append(atrMainLeft);
            xRoot.AppendChild(xListFiles);


            XmlElement xFirstStart = xDoc.CreateElement("firstStart");
            xFirstStart.InnerText = firstStart.ToString();
            xRoot.AppendChild(xFirstStart);

            XmlElement xAK = xDoc.CreateElement("curentSemestr");
            xAK.InnerText = aktualniSemestr;
            xRoot.AppendChild(xAK);

            XmlElement xCA = xDoc.CreateElement("curentSaveDir");
            xCA.InnerText = aktualniAdresar;
            xRoot.AppendChild(xCA);

            XmlElement xLVM = xDoc.CreateElement("lastVisiteMaterials");
            xLVM.InnerText = posledniZobrazeniMaterialu.ToString();
            xRoot.AppendChild(xLVM);

            XmlElement xLVI = xDoc.CreateElement("lastVisiteInformation");
            xLVI.InnerText = posledniZobrazeniSdeleni.ToString();
            xRoot.AppendChild(xLVI);

            XmlElement xTA = xDoc.CreateElement("timeAktualizace");
            xTA.InnerText = timeAktualizace.ToString();
            xRoot.AppendChild(xTA);

            XmlElement xPredmety = xDoc.CreateElement("predmety");
            // predmety must be non-null here, so Load or the VybranePredmety setter must have run.
            // Boolean.ToString gives "True"/"False", which Boolean.Parse in Load accepts.
            for (Int32 i = 0; i < predmety.Count; i++)
            {
                XmlElement xPredmet = xDoc.CreateElement("predmet");
                XmlAttribute atrName = xDoc.CreateAttribute("name");
                atrName.Value = predmety[i].Nazev;
                xPredmet.Attributes.Append(atrName);
                XmlAttribute atrCviceni = xDoc.CreateAttribute("cviceni");
                atrCviceni.Value = predmety[i].Cviceni.ToString();
                xPredmet.Attributes.Append(atrCviceni);
                XmlAttribute atrPredn = xDoc.CreateAttribute("prednasky");
                atrPredn.Value = predmety[i].Prednasky.ToString();
                xPredmet.Attributes.Append(atrPredn);
                XmlAttribute atrZapocet = xDoc.CreateAttribute("zapocet");
                atrZapocet.Value = predmety[i].Zapocet.ToString();
                xPredmet.Attributes.Append(atrZapocet);
                XmlAttribute atrZkousky = xDoc.CreateAttribute("zkousky");
                atrZkousky.Value = predmety[i].Zkouska.ToString();
                xPredmet.Attributes.Append(atrZkousky);
                XmlAttribute atrSemPrace = xDoc.CreateAttribute("semPrace");
                atrSemPrace.Value = predmety[i].SemPrace.ToString();
                xPredmet.Attributes.Append(atrSemPrace);
                XmlAttribute atrLabMereni = xDoc.CreateAttribute("labMereni");
                atrLabMereni.Value = predmety[i].LabMereni.ToString();
                xPredmet.Attributes.Append(atrLabMereni);

                XmlAttribute atrLiteratura = xDoc.CreateAttribute("literatura");
                atrLiteratura.Value = predmety[i].Literatura.ToString();
                xPredmet.Attributes.Append(atrLiteratura);

                XmlAttribute atrOstatni = xDoc.CreateAttribute("ostatni");
                atrOstatni.Value = predmety[i].Ostatni.ToString();
                xPredmet.Attributes.Append(atrOstatni);

                xPredmety.AppendChild(xPredmet);
            }
            xRoot.AppendChild(xPredmety);


            xDoc.AppendChild(xRoot);
            xDoc.Save(Application.StartupPath + "\\Setup.xml");
        }

        public static String AktualniSemestr
        {
            get { return aktualniSemestr; }
            set { aktualniSemestr = value; }
        }

        public static String AktualniAdresar
        {
            get { return aktualniAdresar; }
            set { aktualniAdresar = value; }
        }

        public static Int32 MainFormTop
        {
            get { return mainFormTop; }
            set { mainFormTop = value; }
        }

        public static Int32 MainFormLeft
        {
            get { return mainFormLeft; }
            set { mainFormLeft = value; }
        }

        public static Int32 ListFilesTop
        {
            get { return listFilesTop; }
            set { listFilesTop = value; }
        }

        public static Int32 ListFilesLeft
        {
            get { return listFilesLeft; }
            set { listFilesLeft = value; }
        }

        public static DateTime PosledniZobrazeniMaterialu
        {
            get { return posledniZobrazeniMaterialu; }
            set { posledniZobrazeniMaterialu = value; }
        }

        public static DateTime PosledniZobrazeniSdeleni
        {
            get { return posledniZobrazeniSdeleni; }
            set { posledniZobrazeniSdeleni = value; }
        }

        public static DateTime ShowTime
        {
            get { return Setup.showTime; }
        }

        public static Boolean FirstStart
        {
            get { return Setup.firstStart; }
            set { Setup.firstStart = value; }
        }

        public static Int32 TimeAktualizace
        {
            get { return Setup.timeAktualizace; }
            set { Setup.timeAktualizace = value; }
        }

        public static void SetStartWithWindows(Boolean value)
        {
            // Opened writable under HKEY_LOCAL_MACHINE, so the entry applies to every user of the
            // machine; the value name is the same one GetStartWithWindows reads.
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            if (value)
            {
                registryKey.SetValue("PrijemMaterialu", Application.StartupPath + "\\PrijemMaterialu.exe");
            }
            else
            {
                // RegistryKey.DeleteValue(name) throws when the value is absent, so the value is
                // deleted only after a non-empty one has been read.
                String oldValue = (String)registryKey.GetValue("PrijemMaterialu");
                if (String.IsNullOrEmpty(oldValue) == false)
                {
                    registryKey.DeleteValue("PrijemMaterialu");
                }
            }
            registryKey.Close();
        }

        public static Boolean GetStartWithWindows()
        {
            // Only read, so the key is opened read-only, as any user may.
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
            String value = (String)registryKey.GetValue("PrijemMaterialu");
            registryKey.Close();

            // Any non-empty value counts as enabled, whatever path it holds.
            return String.IsNullOrEmpty(value) == false;
        }

        /// <summary>
        /// Returns true and leaves the list alone when every row's Nazev passes
        /// predmety.ObsahujeNazev, which includes an empty table. Otherwise it replaces the list
        /// with one subject per row in row order, all eight flags on, and returns false, dropping
        /// earlier flag choices. With rows A and B and only A stored, the list becomes A and B,
        /// both fully on, and the result is false. Only the rows are tested, so stored subjects
        /// missing from the table don't by themselves cause a rebuild.
        /// </summary>
        public static Boolean OverPredmety(DataTable nactenePredmety)
        {
            Boolean souhlasi = true;
            for (Int32 i = 0; i < nactenePredmety.Rows.Count; i++)
            {
                // Nazev must hold strings; casting DBNull to String throws.
                if (predmety.ObsahujeNazev((String)nactenePredmety.Rows[i][@"Nazev"]) == false)
                {
                    souhlasi = false;
                    break;
                }
            }
            if (souhlasi == false)
            {
                predmety.Clear();
                for (Int32 i = 0; i < nactenePredmety.Rows.Count; i++)
                {
                    Predmet predmet = new Predmet();
                    predmet.Nazev = (String)nactenePredmety.Rows[i][@"Nazev"];
                    predmet.LabMereni = true;
                    predmet.Cviceni = true;
                    predmet.Prednasky = true;
                    predmet.SemPrace = true;
                    predmet.Zapocet = true;
                    predmet.Zkouska = true;
                    predmet.Literatura = true;
                    predmet.Ostatni = true;
                    predmety.Add(predmet);
                }
            }
            return souhlasi;
        }

        /// <summary>
        /// Turns on every flag of every stored subject and keeps names and order, which is the same
        /// all-on state OverPredmety gives rebuilt subjects.
        /// </summary>
        public static void ResetPredmetu()
        {
            for (Int32 i = 0; i < predmety.Count; i++)
            {
                predmety[i].Cviceni = true;
                predmety[i].LabMereni = true;
                predmety[i].Prednasky = true;
                predmety[i].SemPrace = true;
                predmety[i].Zapocet = true;
                predmety[i].Zkouska = true;
                predmety[i].Literatura = true;
                predmety[i].Ostatni = true;
            }
        }
    }
}
