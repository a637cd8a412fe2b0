/*
 * Keeps the selected subjects in a plain list and turns their category flags into a single filter
 * expression over Predmet and Kategorie columns. NovePredmety fills the list from a loaded
 * DataTable. The IList members simply forward to the inner list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;

namespace PrijemMaterialu
{

    public class PredmetCollection : IList<Predmet>
    {       
        private List<Predmet> predmety;

        public PredmetCollection()
        {
            predmety = new List<Predmet>();
        }
        /// <summary>
        /// Adds one ANDed subject-and-category term for each true flag and joins the terms with OR.
        /// For example, "Math" with Cviceni and Zkouska gives "((Predmet='Math') AND
        /// (Kategorie='Cvičení')) OR ((Predmet='Math') AND (Kategorie='Zkouška'))".
        /// </summary>
        public String GetFilter()
        {
            StringBuilder text = new StringBuilder();

            for (int i = 0; i < predmety.Count; i++)
            {
                if (predmety[i].Cviceni) AddFilter(text, predmety[i].Nazev, "Cvičení");
                if (predmety[i].Prednasky) AddFilter(text, predmety[i].Nazev, "Přednáška");
                if (predmety[i].Zapocet) AddFilter(text, predmety[i].Nazev, "Zápočet");
                if (predmety[i].Zkouska) AddFilter(text, predmety[i].Nazev, "Zkouška");
                if (predmety[i].SemPrace) AddFilter(text, predmety[i].Nazev, "Semestrální práce");
                if (predmety[i].LabMereni) AddFilter(text, predmety[i].Nazev, "Laboratorní měření");
                if (predmety[i].Literatura) AddFilter(text, predmety[i].Nazev, "Literatura");
                if (predmety[i].Ostatni) AddFilter(text, predmety[i].Nazev, "Ostatní");
            }
            // With no true flags at all, a fixed single-term expression is returned instead of an
            // empty string.
            if (text.Length == 0) text.Append("Predmet='Žádný'");

            return text.ToString();
        }
        /// <summary>
        /// Linear search using ordinal, case-sensitive string equality; an empty list gives false.
        /// </summary>
        public Boolean ObsahujeNazev(String nazev)
        {
            Boolean obsah = false;
            for (int i = 0; i < predmety.Count; i++)
            {
                if (predmety[i].Nazev == nazev)
                {
                    obsah = true;
                    break;
                }
            }
            return obsah;
        }
        /// <summary>
        /// Replaces the contents with one subject per row, with every flag set true except Ostatni.
        /// A DBNull in the Nazev column fails the String cast.
        /// </summary>
        public void NovePredmety(DataTable nactenePredmety)
        {
            predmety.Clear();
            for (int i = 0; i < nactenePredmety.Rows.Count; i++)
            {
                Predmet pr = new Predmet();
                pr.Nazev = (String)nactenePredmety.Rows[i]["Nazev"];
                pr.Cviceni = true;
                pr.LabMereni = true;
                pr.Prednasky = true;
                pr.SemPrace = true;
                pr.Zapocet = true;
                pr.Zkouska = true;
                pr.Literatura = true;
                predmety.Add(pr);
            }
        }
        private void AddFilter(StringBuilder text, String predmet, String kategorie)
        {
            // The separator is added only when text already exists, so the first term has no
            // leading OR.
            if (text.Length != 0) text.Append(" OR ");
            // Single quotes in the name are doubled so they stay inside the quoted literal, and a
            // null name becomes an empty literal.
            text.Append("((Predmet='" + (predmet ?? "").Replace("'", "''") + "') AND (Kategorie='" + kategorie +"'))");          
        }

        #region IList<Predmet> Members

        /// <summary>
        /// These members delegate to List&lt;Predmet&gt;. Since Predmet does not override Equals,
        /// IndexOf, Contains and Remove match by reference.
        /// </summary>
        public int IndexOf(Predmet item)
        {
            return predmety.IndexOf(item);
        }

        public void Insert(int index, Predmet item)
        {
            predmety.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            predmety.RemoveAt(index);
        }

        public Predmet this[int index]
        {
            get
            {
                return predmety[index];
            }
            set
            {
                predmety[index] = value;
            }
        }

        #endregion

        #region ICollection<Predmet> Members

        public void Add(Predmet item)
        {
            predmety.Add(item);
        }

        public void Clear()
        {
            predmety.Clear();
        }

        public bool Contains(Predmet item)
        {
            return predmety.Contains(item);
        }

        public void CopyTo(Predmet[] array, int arrayIndex)
        {
            predmety.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return predmety.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(Predmet item)
        {
            return predmety.Remove(item);
        }

        #endregion

        #region IEnumerable<Predmet> Members

        public IEnumerator<Predmet> GetEnumerator()
        {
            return predmety.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return predmety.GetEnumerator();
        }

        #endregion
    }
}
