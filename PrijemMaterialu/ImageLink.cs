using System;
using System.IO;

namespace PrijemMaterialu
{
    /// <summary>
    /// Tells the links of materials apart: a web page is opened in the browser, a file is
    /// downloaded.
    /// </summary>
    static class ImageLink
    {
        /// <summary>
        /// True for an address ending in a page (.htm, .html, .php, .asp, .aspx) or with no file
        /// name at its end, such as "http://server/predmet/".
        /// </summary>
        public static Boolean IsHTML(String adresa)
        {
            Uri uri;
            String cesta = adresa;
            // The query and the fragment are no part of the file name.
            if (Uri.TryCreate(adresa, UriKind.Absolute, out uri)) cesta = uri.AbsolutePath;

            String jmeno = cesta.Substring(cesta.LastIndexOf('/') + 1);
            if (jmeno.Length == 0) return true;

            switch (Path.GetExtension(jmeno).ToLower())
            {
                case ".htm":
                case ".html":
                case ".php":
                case ".asp":
                case ".aspx":
                    return true;
                default:
                    return false;
            }
        }
    }
}
