/*
 * A white panel that stacks PanelMaterialu items vertically: AddMaterial builds one item from the
 * given fields and places it below every control already in the panel.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PrijemMaterialu
{
    class PanelMaterialuColection : Panel
    {
        public PanelMaterialuColection()
        {
            BackColor = Color.White;
            AutoScroll = false;
        }

        public void AddMaterial(string nazev, string predmet, 
            string kategorie, string podrobnosti, string autor,
            string soubor, string semestr, string extCesta, bool isNew)
        {
            PanelMaterialu panelMaterialu = new PanelMaterialu(nazev, predmet,
            kategorie, podrobnosti, autor, soubor, semestr, extCesta, isNew);
            // The new item's top is 1 plus each existing control's height plus a 10-pixel gap;
            // e.g. items 50 and 60 high put the third at 1+60+70=131.
            int i = 1;
            for (int j = 0; j < Controls.Count; j++)
            {
                i += Controls[j].Height + 10;
            }
            // Subtracting the scroll offset turns the content position into a client position.
            panelMaterialu.Location = new Point(1, i - VerticalScroll.Value);
            // 20 pixels narrower than the panel.
            panelMaterialu.Width = this.Width - 20;
            this.Controls.Add(panelMaterialu);
        }
    }
}
