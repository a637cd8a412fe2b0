/*
 * Takes a file address, picks a free local name for it in a Temp folder next to the executable,
 * and shows that folder's files as a scrollable list of clickable rows. Open chooses the name and
 * asks FormSaveFile for confirmation. After a Yes it shows the one shared FormOpenFile window and
 * starts the file; OpenDialog only shows that window. InfoOpenFileCollection rebuilds its rows
 * from a directory, newest file first, with one InfoOpenFile per file. Each row paints its own
 * icon and dates, deselects its siblings when clicked, and asks its parent collection to rebuild
 * the list after a delete or when its file is gone.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using IconsExport;

namespace PrijemMaterialu
{
    class FileOpen
    {
        /// <summary>
        /// One list row per file. It must sit directly inside an InfoOpenFileCollection, because
        /// its click, delete and missing-file handlers cast Parent to that type.
        /// </summary>
        public class InfoOpenFile : Panel
        {
            private String fileName;
            private bool isActive;
            private DateTime stazeno;
            private DateTime lastOpen;
            private LinkLabel link;

            /// <summary>
            /// Recolours only when the value actually changes: selected rows are blue with a white
            /// link, unselected rows are white with a blue link. OnPaint reads this flag to choose
            /// white or black text.
            /// </summary>
            public bool IsActive
            {
                get { return isActive; }
                set
                {
                    if (value != isActive)
                    {
                        isActive = value;
                        if (isActive)
                        {
                            BackColor = Color.FromArgb(49, 106, 197);
                            link.LinkColor = Color.White;
                        }
                        else
                        {
                            BackColor = Color.White;
                            link.LinkColor = Color.Blue;
                        }
                    }
                }
            }
            public InfoOpenFile(FileInfo file)
            {
                fileName = file.FullName;
                stazeno = file.CreationTime;
                lastOpen = file.LastAccessTime;

                String ext = Path.GetExtension(fileName);
                Icon icon = IconsFiles.GetIconByExtencion(ext);

                // Row height is the icon height plus 10, but never below 55: a 32-pixel icon gives
                // 55, while a 64-pixel icon gives 74.
                if (icon.Height + 10 > 55) Height = icon.Height + 10;
                else Height = 55;
                icon.Dispose();

                Width = 490;

                link = new LinkLabel();
                link.Text = "Otevřít\nSmazat";
                link.Font = new Font("Verdana", 8, FontStyle.Bold);
                // The ranges split the two-line text. Index 0 with length 7 covers the first word,
                // index 7 is the newline, and index 8 with length 6 covers the second word; the
                // third argument becomes LinkData, which the click handler switches on.
                link.Links.Add(0, 7, "Otevřít");
                link.Links.Add(8, 6, "Smazat");
                // Centres the link vertically, assuming it is about 30 pixels tall; with Height 55
                // its top is at 12.
                link.Location = new Point(430, (Height - 30) / 2);
                link.LinkClicked += new LinkLabelLinkClickedEventHandler(link_LinkClicked);
                link.LinkBehavior = LinkBehavior.HoverUnderline;
                link.AutoSize = true;
                Controls.Add(link);
            }
            private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
                // LinkData is the string given to Links.Add, so it must match the case labels
                // exactly.
                String command = (String)e.Link.LinkData;
                switch (command)
                {
                    case "Otevřít":
                        OpenFile();
                        break;
                    case "Smazat":
                        if (MessageBox.Show("Opravdu chcete smazat vybraný soubor?", "Mazání souboru",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            // A file still open elsewhere can't be deleted; that is reported.
                            try { File.Delete(fileName); }
                            catch (Exception)
                            {
                                MessageBox.Show("Soubor se nepodařilo smazat!", "Chyba mazání", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // The list is rebuilt from the file's directory whatever the answer or
                        // outcome, so a deleted file disappears and a failed or cancelled delete
                        // leaves it listed.
                        InfoOpenFileCollection pan = (InfoOpenFileCollection)Parent;
                        pan.CreateFileList(Path.GetDirectoryName(fileName));
                        break;
                }
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);

                Graphics g = e.Graphics;            
                // The icon is fetched again on each paint and disposed at the end, so no icon is
                // kept between repaints.
                Icon icon =  IconsFiles.GetIconByExtencion(Path.GetExtension(fileName));

                g.DrawIcon(icon, 10, (Height - icon.Height) / 2);
                Font font = new Font("Verdana", 8, FontStyle.Bold);
                Brush brush;
                if (IsActive) brush = new SolidBrush(Color.White);
                else brush = new SolidBrush(Color.Black);

                // Name in bold at y 5, then the creation time at y 20 and the last access time at
                // y 35, all starting at x 60 to clear the icon drawn at x 10.
                g.DrawString(Path.GetFileName(fileName), font, brush, 60, 5);
                font.Dispose();
                font = new Font("Verdana", 8);
                g.DrawString("Staženo: " + stazeno.ToString(), font, brush, 60, 20);
                g.DrawString("Naposledy otevřeno: " + lastOpen.ToString(), font, brush, 60, 35);
                font.Dispose();
                brush.Dispose();
                icon.Dispose();

            }
            protected override void OnClick(EventArgs e)
            {
                base.OnClick(e);
                
                InfoOpenFileCollection pan = (InfoOpenFileCollection)Parent;

                // Every child of the parent is cast to InfoOpenFile, so the collection may hold
                // only rows of this type.
                for (int i = 0; i < pan.Controls.Count; i++)
                {
                    InfoOpenFile inf = (InfoOpenFile)pan.Controls[i];
                    if (inf.IsActive) inf.IsActive = false;
                }
                this.IsActive = true;
            }
            protected override void OnMouseHover(EventArgs e)
            {
                base.OnMouseHover(e);
                // Grey hover and white on leave apply only to unselected rows, so the blue
                // selection colour is never overwritten.
                if (IsActive == false) BackColor = Color.Gainsboro;
            }
            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                if (IsActive == false) BackColor = Color.White;
            }
            protected override void OnDoubleClick(EventArgs e)
            {
                base.OnDoubleClick(e);
                OpenFile();
            }
            private void OpenFile()
            {
                // An existing file is passed to Process.Start. A missing one is reported and the
                // whole list is rebuilt, which also drops this row.
                if (File.Exists(fileName)) System.Diagnostics.Process.Start(fileName);
                else
                {
                    MessageBox.Show("Soubor již neexistuje!", "Chyba otvírání", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    InfoOpenFileCollection pan = (InfoOpenFileCollection)Parent;
                    pan.CreateFileList(Path.GetDirectoryName(fileName));
                }
            }
        }
        public class InfoOpenFileCollection : Panel
        {
            /// <summary>
            /// Top coordinate for the next row added; it is reset to 1 whenever the list is
            /// rebuilt.
            /// </summary>
            private int y = 1;
            public InfoOpenFileCollection()
            {
                BackColor = Color.White;
                AutoScroll = true;
            }
            public void AddOpenFileInfo(FileInfo fileInfo)
            {
                InfoOpenFile file = new InfoOpenFile(fileInfo);
                file.Location = new Point(1, y);

                // Rows are stacked with a 5-pixel gap: from y 1, a 55-pixel row puts the next one
                // at 61.
                y += file.Size.Height + 5;
                
                Controls.Add(file);
                Invalidate();
            }
            public void CreateFileList(String directory)
            {
                // Clearing comes before the directory check, so a missing directory leaves an
                // empty list and OnPaint draws the grey placeholder.
                Controls.Clear();
                y = 1;
                if (System.IO.Directory.Exists(directory))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(directory);
                    FileInfo[] files = dirInfo.GetFiles();

                    SortFiles so = new SortFiles();
                    // Sorted with SortFiles so the newest file by creation time comes first.
                    Array.Sort(files, so); 

                    foreach (FileInfo file in files)
                    {
                        AddOpenFileInfo(file);
                    }
                    this.Invalidate(); 
                }                
            }

            private class SortFiles : IComparer
            {
                public int Compare(object x, object y)
                {
                    FileInfo f1 = (FileInfo)x;
                    FileInfo f2 = (FileInfo)y;
                    // Negating the comparison reverses the order, so a later creation time sorts
                    // earlier.
                    return -DateTime.Compare(f1.CreationTime, f2.CreationTime);
                }
            }

            protected override void  OnPaint(PaintEventArgs e)
            {
 	            base.OnPaint(e);
                // Placeholder text is centred in the panel, and only when it has no rows.
                if(Controls.Count==0)
                {
                    Graphics g = e.Graphics;
                    Font font = new Font("Verdana", 8, FontStyle.Bold);
                    Brush brush = new SolidBrush(Color.Gray);

                    SizeF siz = g.MeasureString("Žádné soubory", font);
                    g.DrawString("Žádné soubory", font, brush, (Width - siz.Width) / 2, (Height - siz.Height) / 2);
                    font.Dispose();
                    brush.Dispose();
                }
            }
        }

        /// <summary>
        /// Single window shared by Open and OpenDialog. It is recreated whenever it is null or has
        /// been disposed.
        /// </summary>
        private static FormOpenFile form;
        public static void Open(String adresa)
        {
            // Addresses for which IsHTML is true are passed straight to Process.Start, with no
            // local copy and no dialog.
            if (ImageLink.IsHTML(adresa))//Je to odkaz pro stahování
            {
                System.Diagnostics.Process.Start(adresa);
                return;
            }

            // Takes the text after the last '/'; if there is no '/', LastIndexOf gives -1 and the
            // whole address is used.
            String name = adresa.Substring(adresa.LastIndexOf('/') + 1);      

            String folder = Application.StartupPath + "\\Temp";
            //Pokud složka Temp neexistuje, vytvod ji
            if (System.IO.Directory.Exists(folder) == false)
            {
                System.IO.Directory.CreateDirectory(folder);
            }
            //Pokud soubor existuje, vlož místo něho [x], kde x je jeka číslo
            if (System.IO.File.Exists(folder + "\\" + name))
            {
                // On a name clash the first free "[n]" is inserted before the extension: with
                // "a.pdf" and "a[1].pdf" taken the result is "a[2].pdf", and "readme" becomes
                // "readme[1]".
                int dot = name.LastIndexOf('.');
                String nameBase = dot >= 0 ? name.Substring(0, dot) : name;
                String nameExt = dot >= 0 ? name.Substring(dot) : "";

                int i = 1;
                while (System.IO.File.Exists(folder + "\\" + nameBase + "[" + i + "]" + nameExt)) i++;
 
                name = nameBase + "[" + i + "]" + nameExt;
            }
            using (FormSaveFile saveInfo = new FormSaveFile(adresa, folder + "\\" + name))
            {
                // Only a Yes result opens the window and the file; any other result does nothing
                // more.
                if (saveInfo.ShowDialog() == DialogResult.Yes)
                {
                    if (form == null || form.IsDisposed)
                    {
                        form = new FormOpenFile();

                        form.Top = Setup.ListFilesTop ;
                        form.Left = Setup.ListFilesLeft;
                        
                    }
                    // The list is refreshed on every Open, even when the window already existed,
                    // so newly saved files appear.
                    form.Show();
                    form.CreateListFiles();
                    System.Diagnostics.Process.Start(folder +"\\"+ name);
                    
                }
            }

        }
        public static void OpenDialog()
        {
            // Unlike Open, the list is built only when the window is created; an existing window
            // is just shown again.
            if (form == null || form.IsDisposed)
            {
                form = new FormOpenFile();

                form.Top = Setup.ListFilesTop;
                form.Left = Setup.ListFilesLeft;
                form.CreateListFiles();
            }
            form.Show();
        }
    }
}
