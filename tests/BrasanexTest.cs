/*
 * Drives the web-service client through its event-based asynchronous calls. Each Completed handler
 * stores e.Result in a local variable. The next Async call starts only after Ui.Cekej sees that
 * variable set, because GetPredmetyAsync and GetMaterialyAsync take the semester returned by the
 * first call. The assertions then fix the shape of the returned tables: subject names in order,
 * one material row's full ItemArray, an external path, and the notices' subjects and end times.
 */
using System;
using System.Data;
using System.Linq;
using PrijemMaterialu.brasanex;
using Xunit;

namespace PrijemMaterialu.Tests
{
    /// <summary>
    /// The web-service client's async calls, as Form1 makes them, against the stand-in.
    /// </summary>
    public class BrasanexTest
    {
        [Fact]
        public void Sluzba_SemestrPredmetyMaterialyANeukoncenaSdeleni() => Ui.Spust(() =>
        {
            Service service = new Service();
            string semestr = null;
            DataTable predmety = null, materialy = null, sdeleni = null;
            // All four handlers are attached before any Async call starts, so no completion can
            // arrive unheard.
            service.GetCurentSemestrCompleted += (s, e) => semestr = e.Result;
            service.GetPredmetyCompleted += (s, e) => predmety = e.Result;
            service.GetMaterialyCompleted += (s, e) => materialy = e.Result;
            service.GetSdeleniCompleted += (s, e) => sdeleni = e.Result;

            service.GetCurentSemestrAsync();
            Ui.Cekej(() => semestr != null);
            service.GetPredmetyAsync(semestr);
            Ui.Cekej(() => predmety != null);
            service.GetMaterialyAsync(semestr);
            Ui.Cekej(() => materialy != null);
            service.GetSdeleniAsync();
            Ui.Cekej(() => sdeleni != null);

            Assert.Equal("TEST", semestr);
            Assert.Equal(new[] { "Matematika", "Fyzika" }, predmety.Rows.Cast<DataRow>().Select(r => r["Nazev"]));
            DataRow uvod = materialy.Rows[0];
            Assert.Equal(4, materialy.Rows.Count);
            // ItemArray follows the table's column order, so adding or reordering a column in the
            // service's materials table breaks this comparison.
            Assert.Equal(new object[] { "Úvod", "Matematika", "Přednáška", "Nové", "Novák", "uvod.pdf", "TEST",
                "http://127.0.0.1:8741/materialy/uvod.pdf", new DateTime(2098, 1, 1) }, uvod.ItemArray);
            Assert.Equal("http://www.example.com/fyzika/", materialy.Rows[3]["ExtCesta"]);
            Assert.Equal(new[] { "all", "xxx" }, sdeleni.Rows.Cast<DataRow>().Select(r => r["Predmet"]));
            Assert.Equal(new DateTime(2099, 1, 1), sdeleni.Rows[0]["CasUkonceni"]);
            Assert.Equal(DateTime.MaxValue, sdeleni.Rows[1]["CasUkonceni"]);
        });
    }
}
