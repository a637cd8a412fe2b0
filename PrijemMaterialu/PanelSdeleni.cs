/*
 * Draws one message (sdeleni) with its subject and end date, rendering a bracket markup of [b],
 * [i], [u], [color=name/], [url=address/] and their closing tags as font styles, colours and
 * links. At construction the markup is stripped to work out how many visible characters fit on
 * each wrapped line (radku) and how tall the panel is. A context menu is also built then, with one
 * item per url tag. OnPaint walks the raw text line by line, using those counts to decide how much
 * to draw between tags. Mouse movement toggles a highlight, and a menu item opens its address only
 * if it is an absolute http or https URI.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace PrijemMaterialu
{
    class PanelSdeleni : Panel
    {
        /// <summary>
        /// Raw message text with markup; the line counts, height and menu are all derived from it
        /// in the constructor.
        /// </summary>
        private string sdeleni;
        private string predmet;
        private DateTime casUkonceni;
        private bool isNew;
        private ContextMenu menu;
        /// <summary>
        /// True while the pointer is over the panel; it takes precedence over isNew when the
        /// background is chosen.
        /// </summary>
        private bool isActive;
        /// <summary>
        /// Visible-character count of each wrapped line, filled by VypoctiPocetZnakuNaRadku;
        /// OnPaint works on a copy so these counts survive repaints.
        /// </summary>
        private int[] radku;

        public bool IsActive
        {
            get { return isActive; }
            // The background is recomputed only when the value changes: blue when active, else
            // pink for a new message, else the window colour.
            set 
            {
                if(isActive != value)
                {
                    isActive = value;
                    if(isActive) BackColor = Color.FromArgb(83, 169, 255);
                    else if(isNew) BackColor = Color.FromArgb(255, 215, 215);
                    else BackColor = SystemColors.Window;
                }
            }
        }
        public bool IsNew
        {
            get { return isNew; }
            // While active, changing the flag keeps the highlight; the new-or-normal colour is
            // applied once IsActive turns false.
            set 
            {
                // The flag is stored first, so the colour is chosen from the new value.
                if (isNew != value)
                {
                    isNew = value;
                    if (isNew && !isActive) BackColor = Color.FromArgb(255, 215, 215);
                    else if(!isNew && !isActive) BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Addresses of the url tags, in the order their menu items were added, so a menu item's
        /// Index selects its address.
        /// </summary>
        List<string> odkazy = new List<string>(10);
        
        
        public PanelSdeleni(string sdeleni, string predmet, DateTime casUkonceni, bool isNew)
        {
            BackColor = Color.White;
            this.sdeleni = sdeleni;
            this.predmet = predmet;
            this.casUkonceni = casUkonceni;
            this.isNew = isNew;
            if (isNew) BackColor = Color.FromArgb(255, 215, 215);
            // Must run before any paint, because OnPaint sizes its work from radku; it measures
            // with the panel's own Graphics.
            VypoctiPocetZnakuNaRadku();
            // Height comes from GetHeight, which measures the stripped text separately from radku
            // and in another font.
            Height = GetHeight();
            VytvorMenuOdkazu();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Set on every move; the setter ignores repeats, so the colour is not reassigned each
            // time.
            IsActive = true;
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            IsActive = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Brush brush = Brushes.Black;


            int zacatekTagu = 0;
            int index = 0;
            Font font = new Font("Tahoma",8, GraphicsUnit.Point);
            Font fontHeading = new Font("Tahoma", 8, FontStyle.Bold, 
            GraphicsUnit.Point);
            SizeF size;
            
            Single x = 4, y = 4;
            size = g.MeasureString("Předmět: ", fontHeading);
            g.DrawString("Předmět: ", fontHeading,
            brush, x, y);
            x += size.Width;
            string textPredmet = predmet;
            // The subject codes "all" and "xxx" are shown as quoted labels instead of the raw
            // code.
            if (textPredmet == "all") textPredmet = "\"Všechny stránky\"";
            else if (textPredmet == "xxx") textPredmet = "\"Hlavní stránka\"";
            size = g.MeasureString(textPredmet + ", ", font);
            g.DrawString(textPredmet + ", ", font, brush, x, y);
            x += size.Width;
            size = g.MeasureString("Datum ukončení: ", fontHeading);
            g.DrawString("Datum ukončení: ", fontHeading,
            brush, x, y);
            x += size.Width;
            // An end date on the same day as DateTime.MaxValue is shown as "Neurčeno"; the time of
            // day is ignored in this test.
            if (casUkonceni.Year == DateTime.MaxValue.Year &&
            casUkonceni.Month == DateTime.MaxValue.Month &&
            casUkonceni.Day == DateTime.MaxValue.Day)
            {
                size = g.MeasureString("Neurčeno, ", font);
                g.DrawString("Neurčeno, ", font, brush, x, y);
            }
            else
            {
                size = g.MeasureString(casUkonceni.ToShortDateString() +
                ", ", font);
                g.DrawString(casUkonceni.ToShortDateString() + ", ",
                font, brush, x, y);
            }
            // Message lines start 18 pixels below the header row; each later line adds 14.
            y += 18;

            int zacatekHledani = 0;//--> tagy pro stylování textu<--

            font.Dispose();
            font = new Font("Tahoma",8, GraphicsUnit.Point);
            int delkaTagu = 0;
            bool isBold = false;
            bool isItalic = false;
            bool isUnderline = false;
            bool isColor = false;
            bool isUrl = false;
            string color = "";
            string txt = sdeleni;
            // Working copy of the line counts, reduced as text is drawn, so radku stays intact for
            // the next paint.
            int[] pocetZnakuNaRadku = new int[radku.Length];
            Array.Copy(radku, pocetZnakuNaRadku, radku.Length);
            // Brush for the text before the next tag; it carries the colour chosen by the previous
            // tag, while fontBrush is built for the text after the current one.
            Brush tmpBrush = brush;
            
            // For each line, text is consumed from the front of txt; the line ends when its
            // remaining count reaches zero.
            for (index = 0; index < pocetZnakuNaRadku.Length; index++)
            {
                zacatekHledani = 0;
                x = 4;
                while (pocetZnakuNaRadku[index] != 0)
                {
                    bool nasel = false; //--> bylo nalezeno?<--

                    // Looks for a bracket only within the current line's remaining characters;
                    // none found means the rest of the line is drawn in one piece.
                    zacatekHledani = txt.IndexOf('[', zacatekHledani, Math.Min(pocetZnakuNaRadku[index], txt.Length - zacatekHledani));
                    if (zacatekHledani >= 0)
                    {
                        #region hledani tagu
                        // The count of 5 gives a window starting at the bracket, so a match here
                        // begins at zacatekHledani or a character or two after it.
                        if ((zacatekTagu = Hledej(txt, "[b]", zacatekHledani, 5)) >= 0)
                        {
                            nasel = true;
                            isBold = true;
                            delkaTagu = 3;
                        }
                        else if ((zacatekTagu = Hledej(txt, "[i]", zacatekHledani, 5)) >= 0)
                        {
                            nasel = true;
                            isItalic = true;
                            delkaTagu = 3;
                        }
                        else if ((zacatekTagu = Hledej(txt, "[u]", zacatekHledani, 5)) >= 0)
                        {
                            nasel = true;
                            isUnderline = true;
                            delkaTagu = 3;
                        }
                        else if ((zacatekTagu = Hledej(txt, "[/b]", zacatekHledani, 4)) >= 0)
                        {
                            nasel = true;
                            isBold = false;
                            delkaTagu = 4;
                        }
                        else if ((zacatekTagu = Hledej(txt, "[/i]", zacatekHledani, 4)) >= 0)
                        {
                            nasel = true;
                            isItalic = false;
                            delkaTagu = 4;
                        }
                        else if ((zacatekTagu = Hledej(txt, "[/u]", zacatekHledani, 4)) >= 0)
                        {
                            nasel = true;
                            isUnderline = false;
                            delkaTagu = 4;
                        }
                        else if ((zacatekTagu = Hledej(txt, "[color=", zacatekHledani, 7)) >= 0) //barva
                        {
                            nasel = true;
                            isColor = true;
                            // The colour name runs from after "[color=" to the "/]" closer; e.g.
                            // "[color=Red/]" at 0 gives i=7, j=10, name "Red" and tag length
                            // 3+9=12.
                            int i = zacatekTagu + 7;
                            int j = txt.IndexOf("/]", i);
                            color = txt.Substring(i, j - i);
                            delkaTagu = j - i + 9;
                        }
                        else if ((zacatekTagu = Hledej(txt, "[url=", zacatekHledani, 5)) >= 0) //url
                        {
                            nasel = true;
                            isUrl = true;
                            // Only the tag is skipped when drawing; e.g. "[url=a/]" gives i=5, j=6
                            // and length 1+7=8, and the address itself goes to the menu, not the
                            // screen.
                            int i = zacatekTagu + 5;
                            int j = txt.IndexOf("/]", i);
                            delkaTagu = j - i + 7;
                        }
                        else if ((zacatekTagu = Hledej(txt, "[/color]", zacatekHledani, 8)) >= 0) //konec barvy
                        {
                            nasel = true;
                            isColor = false;
                            delkaTagu = 8;
                        }
                        else if ((zacatekTagu = Hledej(txt, "[/url]", zacatekHledani, 6)) >= 0) //konec url
                        {
                            nasel = true;
                            isUrl = false;
                            delkaTagu = 6;
                        }
                        else
                        {
                            // A bracket that starts no known tag is passed over and the search
                            // continues after it on the same line.
                            zacatekHledani++;
                        }
                        #endregion

                        if (nasel) //--> pokud bylo najdeno formatovani <--
                        {
                            //--> text<--
                            string text = txt.Substring(0, zacatekTagu);
                            //--> styl fontu<--
                            FontStyle fontStyle = FontStyle.Regular;
                            Brush fontBrush = Brushes.Black;
                            FontStyle tmpStyle;


                            // The style is rebuilt from every flag still set, so open tags
                            // combine; a url adds bold and forces blue over any colour.
                            if (isBold) fontStyle |= FontStyle.Bold;
                            if (isItalic) fontStyle |= FontStyle.Italic;
                            if (isUnderline) fontStyle |= FontStyle.Underline;
                            // The colour is looked up by name with Color.FromName.
                            if (isColor) fontBrush = new SolidBrush(Color.FromName(color));
                            if (isUrl)
                            {
                                fontStyle |= FontStyle.Bold;
                                fontBrush = Brushes.Blue;
                            }

                            // Style of the text before the tag, checked below for the italic
                            // spacing step.
                            tmpStyle = font.Style;


                            //--> rectangle pro vypocitani zobrazeneho textu <--
                            RectangleF rectangle = new RectangleF();
                            if (!string.IsNullOrEmpty(text))//--> pokud neni radek prazdny<--
                            {
                                // The range covers all characters before the tag, and
                                // MeasureTrailingSpaces keeps spaces before a tag in the width, so
                                // the next piece starts after them.
                                CharacterRange[] ranges = 
                                    { 
                                        new CharacterRange(0, zacatekTagu) 
                                    };    
                                StringFormat format = new StringFormat();    
                                format.FormatFlags =    StringFormatFlags.MeasureTrailingSpaces; 
                                format.SetMeasurableCharacterRanges(ranges); 

                                Region[] regions = g.MeasureCharacterRanges(text,
                                font, new RectangleF(x, y + index * 14, 
                                400, 14), format);    
                                rectangle = regions[0].GetBounds(g);


                                g.DrawString(text, font, tmpBrush, x, y);
                                // One extra pixel is added when italic text is followed by
                                // non-italic text.
                                if ((tmpStyle & FontStyle.Italic) == 
                                FontStyle.Italic && (fontStyle & FontStyle.Italic) !=
                                FontStyle.Italic) 
                                    x += 1;
                                x += rectangle.Width;
                            }
                            //--> posunuti pocatku o velikost textu <--
                            txt = txt.Remove(0, zacatekTagu + delkaTagu);

                            //--> vytvoreni noveho Fontu <--
                            font.Dispose();
                            font = new Font("Tahoma", 8, fontStyle, GraphicsUnit.Point);
                            tmpBrush = fontBrush;

                            // Only visible characters count against the line, because radku was
                            // measured on stripped text and holds no tag characters.
                            pocetZnakuNaRadku[index] -= zacatekTagu;
                            zacatekHledani = 0;

                        }
                    }
                    else
                    {

                        // No bracket is left in this line: its remaining characters are drawn and
                        // removed, and the count is cleared to end the line.
                        string text = txt.Substring(0, pocetZnakuNaRadku[index]);

                        CharacterRange[] ranges = 
                        { 
                            new CharacterRange(0, pocetZnakuNaRadku[index]) 
                        };    
                        StringFormat format = new StringFormat(); 
                        format.SetMeasurableCharacterRanges(ranges); 

                        g.DrawString(text, font, tmpBrush, x, y, format);
                        txt = txt.Remove(0, pocetZnakuNaRadku[index]);
                        pocetZnakuNaRadku[index] = 0;
                    }
                }
                y += 14;
            }
            font.Dispose();
            fontHeading.Dispose();
        }

        /// <summary>
        /// Looks for a tag within count characters from start, never past the end of the text.
        /// </summary>
        private static int Hledej(string txt, string tag, int start, int count)
        {
            // Clamping the count keeps IndexOf from throwing near the end of the text.
            return txt.IndexOf(tag, start, Math.Min(count, txt.Length - start));
        }

        /// <summary>
        /// Splits the stripped message into lines by words: each line takes as many whole words as
        /// fit in the width MeasureString gives for the whole text wrapped at 600 pixels.
        /// </summary>
        private void VypoctiPocetZnakuNaRadku()
        {
            #region vypocet poctu znaku
            //--> vypocet poctu znaku na radek <--
            // Every line holds at least one character, so there are never more lines than
            // characters.
            int[] pocetZnakuRadku = new int[sdeleni.Length];
            string str = VymazHTMLZnaky(sdeleni);
            Graphics g = CreateGraphics();
            Font font = new Font("Tahoma", 8, GraphicsUnit.Point);

            int lastIndexOf = 0;
            int tmp = 0;
            int radku = 0;
            SizeF size;
            // The width of the whole text wrapped at 600 pixels is the line limit, so a short
            // message uses its own width.
            SizeF sizeUntil = g.MeasureString(str, font,
            600);

            while (str.Length != 0)
            {
                tmp = 0;
                lastIndexOf = 0;
                do
                {
                    // Tries prefixes ending at each successive space; lastIndexOf keeps the
                    // position after the space of the longest prefix that fits.
                    tmp = str.IndexOf(' ', tmp);
                    if (tmp < 0)
                    {
                        // With no further space, the whole remainder becomes this line.
                        lastIndexOf = str.Length;
                        break;
                    }
                    string tmpString = str.Substring(0, tmp);
                    tmp++;
                    size = g.MeasureString(tmpString, font);
                    // Both widths are rounded to two decimal places before comparison.
                    if (Math.Round(size.Width, 2) <= Math.Round(sizeUntil.Width, 2))
                    {
                        lastIndexOf = tmp;
                    }
                }
                while (size.Width <= sizeUntil.Width);
                // A first word wider than the limit makes a line of its own.
                if (lastIndexOf == 0) lastIndexOf = tmp;
                // Counts include the trailing space, so removing them leaves the next line
                // starting at a word.
                pocetZnakuRadku[radku++] = lastIndexOf;
                str = str.Remove(0, lastIndexOf);
            }
            // Keeps only the lines actually filled.
            this.radku = new int[radku];
            Array.Copy(pocetZnakuRadku, this.radku, radku);
            g.Dispose();
            font.Dispose();
            #endregion
        }

        /// <summary>
        /// Returns the text as it is laid out on screen: simple and closing tags are removed
        /// literally, and each parameterised tag is cut from its "[" through its "/]".
        /// </summary>
        private string VymazHTMLZnaky(string text)
        {
            StringBuilder sb = new StringBuilder(text);
            sb.Replace("[b]", "");
            sb.Replace("[i]", "");
            sb.Replace("[u]", "");
            sb.Replace("[/b]", "");
            sb.Replace("[/i]", "");
            sb.Replace("[/u]", "");
            sb.Replace("[/color]", "");
            sb.Replace("[/url]", "");
            int index;
            int j;
            string tmp = sb.ToString();
            while ((index = tmp.IndexOf("[color=")) >= 0)
            {
                j = tmp.IndexOf("/]", index);
                // e.g. "[url=x/]" at index 0 with "/]" at 6 removes 6+2=8 characters.
                tmp = tmp.Remove(index, j - index + 2);
            }
            while ((index = tmp.IndexOf("[url=")) >= 0)
            {
                j = tmp.IndexOf("/]", index);
                tmp = tmp.Remove(index, j - index + 2);
            }
            return tmp;
        }

        private int GetHeight()
        {
            SizeF size;
            using(Graphics g = CreateGraphics())
            {
                Font font = new Font("Microsoft Sans Serif", 8,
                GraphicsUnit.Point);

                size = g.MeasureString(VymazHTMLZnaky(sdeleni), font,
                600);
                font.Dispose();
            }
            // 28 pixels plus the height of the stripped text wrapped at 600 pixels.
            return 28 + (int)size.Height;
        }

        /// <summary>
        /// Builds one menu item per url tag, labelled with the text between the tag and "[/url]",
        /// and adds its address to odkazy at the same position.
        /// </summary>
        private void VytvorMenuOdkazu()
        {
            menu = new ContextMenu();
            int index = 0;
            while ((index = sdeleni.IndexOf("[url=", index)) >= 0)
            {
                int i = sdeleni.IndexOf("/]", index);
                string url = sdeleni.Substring(index + 5, i - index - 5);
                string odkaz = sdeleni.Substring(i + 2, sdeleni.IndexOf("[/url]", 
                i) - i - 2);
                odkazy.Add(url);
                menu.MenuItems.Add(new MenuItem(odkaz, new EventHandler(
                OnClick_Menu)));
                // Moving one past the found tag makes the next search find the following url tag.
                index++;
            }
            // With no links, a single disabled placeholder item is shown.
            if (menu.MenuItems.Count == 0)
            {
                menu.MenuItems.Add(new MenuItem("Žádné odkazy"));
                menu.MenuItems[0].Enabled = false;
            }

            ContextMenu = menu;
        }

        private void OnClick_Menu(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            Uri uri;
            // Only absolute http or https addresses are started; anything else is ignored without
            // a message.
            if (JeWebovyOdkaz(odkazy[menuItem.Index], out uri))
                Process.Start(uri.AbsoluteUri);
        }

        private static bool JeWebovyOdkaz(string odkaz, out Uri uri)
        {
            // Surrounding whitespace is trimmed before parsing; null yields false.
            if (!Uri.TryCreate(odkaz == null ? null : odkaz.Trim(), UriKind.Absolute, out uri))
                return false;
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
        }

    }
}
