namespace PrijemMaterialu
{
    /// <summary>
    /// Akce pro soubor
    /// </summary>
    public enum AkceSoubor
    {
        /// <summary>
        /// Oteviram soubor
        /// </summary>
        otevrit,
        /// <summary>
        /// Ulozim soubor
        /// </summary>
        ulozit

    }
}
