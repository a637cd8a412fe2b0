/*
 * Registers temporary extensions and ProgIDs under HKEY_CLASSES_ROOT, then asks
 * IconsFiles.GetIconByExtencion for each extension. It tells from the returned icon's size whether
 * the registered .ico or the built-in Undefined image came back. The cases cover a DefaultIcon
 * given directly, one reached through CurVer, a path ending in ",0", and one ending in ",1", which
 * falls back. Every key is removed in finally, even when an assertion fails.
 */
using System.Drawing;
using IconsExport;
using Microsoft.Win32;
using Xunit;

namespace PrijemMaterialu.Tests
{
    /// <summary>
    /// File-type icons from HKEY_CLASSES_ROOT (Mono's own registry) through the Shell32 stand-in.
    /// </summary>
    public class IconsFilesTest
    {
        static readonly string Ikona = Ui.Koren("PrijemMaterialu/Resources/jpg1.ico");

        static Size Velikost(string pripona)
        {
            // The size is read before the icon is disposed at the end of the using block.
            using (Icon icon = IconsFiles.GetIconByExtencion(pripona)) return icon.Size;
        }

        [Fact]
        public void Ikona_ZDefaultIconJinakUndefined()
        {
            string[] klice = { ".prijemtest1", ".prijemtest2", ".prijemtest3", ".prijemtest4",
                "prijemtest.typ", "prijemtest.stary", "prijemtest.carka", "prijemtest.index" };
            try
            {
                Registry.ClassesRoot.CreateSubKey(".prijemtest1").SetValue("", "prijemtest.typ");
                Registry.ClassesRoot.CreateSubKey("prijemtest.typ\\DefaultIcon").SetValue("", Ikona);
                Registry.ClassesRoot.CreateSubKey(".prijemtest2").SetValue("", "prijemtest.stary");
                // prijemtest.stary has no DefaultIcon of its own; its icon must be found by
                // following CurVer to prijemtest.typ.
                Registry.ClassesRoot.CreateSubKey("prijemtest.stary\\CurVer").SetValue("", "prijemtest.typ");
                Registry.ClassesRoot.CreateSubKey(".prijemtest3").SetValue("", "prijemtest.carka");
                Registry.ClassesRoot.CreateSubKey("prijemtest.carka\\DefaultIcon").SetValue("", Ikona + ",0");
                Registry.ClassesRoot.CreateSubKey(".prijemtest4").SetValue("", "prijemtest.index");
                Registry.ClassesRoot.CreateSubKey("prijemtest.index\\DefaultIcon").SetValue("", Ikona + ",1");

                // The registered .ico is 16x16, the built-in Undefined image 32x32.
                Assert.Equal(new Size(16, 16), Velikost(".prijemtest1"));
                Assert.Equal(new Size(16, 16), Velikost(".prijemtest2"));
                Assert.Equal(new Size(16, 16), Velikost(".prijemtest3"));
                Assert.Equal(new Size(32, 32), Velikost(".prijemtest4"));
                // An extension with no registry key at all also gets the built-in image.
                Assert.Equal(new Size(32, 32), Velikost(".prijemneznama"));
            }
            finally
            {
                // With false, DeleteSubKeyTree ignores keys that don't exist, so cleanup still
                // works if setup stopped part way.
                foreach (string klic in klice) Registry.ClassesRoot.DeleteSubKeyTree(klic, false);
            }
        }
    }
}
