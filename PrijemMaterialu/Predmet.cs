/*
 * Holds one subject's name plus eight yes/no flags, one per material category, which
 * PredmetCollection turns into filter terms. All flags start false.
 */
using System;

namespace PrijemMaterialu
{
    public class Predmet
    {       
        /// <summary>
        /// Each flag maps to one fixed category text in PredmetCollection.GetFilter; only true
        /// flags add a term there.
        /// </summary>
        private Boolean cviceni;
        private Boolean prednasky;
        private Boolean zapocet;
        private Boolean zkouska;
        private Boolean semPrace;
        private Boolean labMereni;
        private Boolean literatura;
        private Boolean ostatni;
        private String nazev;

        public String Nazev
        {
            get { return nazev; }
            set { nazev = value;  }
        }
        public Boolean Prednasky
        {
            get { return prednasky; }
            set { prednasky = value; }
        }
        public Boolean Cviceni
        {
            get { return cviceni; }
            set { cviceni = value; }
        }
        public Boolean Zapocet
        {
            get { return zapocet; }
            set { zapocet = value; }
        }
        public Boolean Zkouska
        {
            get { return zkouska; }
            set { zkouska = value; }
        }
        public Boolean SemPrace
        {
            get { return semPrace; }
            set { semPrace = value; }
        }
        public Boolean LabMereni
        {
            get { return labMereni; }
            set { labMereni = value; }
        }
        public Boolean Literatura
        {
            get { return literatura; }
            set { literatura = value; }
        }
        public Boolean Ostatni
        {
            get { return ostatni; }
            set { ostatni = value; }
        }
    }
}
