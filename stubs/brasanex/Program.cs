// Stand-in for the school's brasanex web service: SOAP 1.1 at /Service.asmx, files at /materialy/.
// Usage: dotnet Brasanex.dll --urls http://127.0.0.1:8741 [--data data.xml]
using System.Data;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Extensions.FileProviders;
using SoapCore;

// Serves SOAP operations at /Service.asmx and files under /materialy, and every call rereads the
// XML file at DataPath. GetCurentSemestr picks the semester whose od–do range covers today;
// failing that, it takes the latest one already begun, or gives an empty string. GetMaterialy
// fills ExtCesta from adresa or from a link to this host's /materialy. GetSdeleni drops notices
// whose konec has passed.
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSoapCore();
builder.Services.AddHttpContextAccessor();
builder.Services.AddScoped<Service>();
var app = builder.Build();
Service.DataPath = Path.GetFullPath(app.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.xml"));
var materialy = Path.Combine(AppContext.BaseDirectory, "materialy");
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(materialy),
    RequestPath = "/materialy",
    ServeUnknownFileTypes = true,
    DefaultContentType = "application/octet-stream",
});
((IApplicationBuilder)app).UseSoapEndpoint<Service>("/Service.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
app.Run();

[ServiceContract(Namespace = "http://tempuri.org/")]
public class Service(IHttpContextAccessor http)
{
    public static string DataPath;

    static XElement Load() => XDocument.Load(DataPath).Root;
    static string Attr(XElement e, string name) => (string)e.Attribute(name) ?? "";
    static DateTime ParseDate(string s) => XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.Unspecified);

    static XElement Semestr(string nazev) =>
        Load().Elements("semestr").FirstOrDefault(s => Attr(s, "nazev") == nazev)
        ?? throw new ArgumentException("Neznámý semestr: " + nazev);

    static DataTable Table(string name, params string[] columns)
    {
        var t = new DataTable(name);
        foreach (var c in columns)
        {
            var parts = c.Split(':');
            var col = t.Columns.Add(parts[0], parts.Length > 1 ? typeof(DateTime) : typeof(string));
            if (parts.Length > 1) col.DateTimeMode = DataSetDateTime.Unspecified;
        }
        return t;
    }

    // Rows as a database fill leaves them (no diffgr:hasChanges="inserted").
    static DataTable Done(DataTable t) { t.AcceptChanges(); return t; }

    [OperationContract(Action = "http://tempuri.org/GetCurentSemestr")]
    public string GetCurentSemestr()
    {
        var today = DateTime.Today;
        var begun = Load().Elements("semestr").Where(s => ParseDate(Attr(s, "od")).Date <= today).ToList();
        var s = begun.FirstOrDefault(s => ParseDate(Attr(s, "do")).Date >= today)
            ?? begun.OrderByDescending(s => ParseDate(Attr(s, "od"))).FirstOrDefault();
        return s == null ? "" : Attr(s, "nazev");
    }

    [OperationContract(Action = "http://tempuri.org/GetPredmety")]
    public DataTable GetPredmety(string semestr)
    {
        var t = Table("Predmety", "Nazev");
        foreach (var p in Semestr(semestr).Elements("predmet")) t.Rows.Add(Attr(p, "nazev"));
        return Done(t);
    }

    [OperationContract(Action = "http://tempuri.org/GetMaterialy")]
    public DataTable GetMaterialy(string semestr)
    {
        var s = Semestr(semestr);
        var req = http.HttpContext.Request;
        var t = Table("Materialy", "Nazev", "Predmet", "Kategorie", "Podrobnosti", "Autor", "Soubor", "Semestr", "ExtCesta", "Datum:");
        foreach (var m in s.Elements("material"))
        {
            var ext = Attr(m, "adresa");
            if (ext == "" && Attr(m, "soubor") != "") ext = $"{req.Scheme}://{req.Host}/materialy/{Attr(m, "soubor")}";
            t.Rows.Add(Attr(m, "nazev"), Attr(m, "predmet"), Attr(m, "kategorie"), Attr(m, "podrobnosti"),
                Attr(m, "autor"), Attr(m, "soubor"), Attr(s, "nazev"), ext, ParseDate(Attr(m, "datum")));
        }
        return Done(t);
    }

    [OperationContract(Action = "http://tempuri.org/GetSdeleni")]
    public DataTable GetSdeleni()
    {
        var t = Table("Sdeleni", "Sdeleni", "Predmet", "CasUkonceni:", "Datum:");
        foreach (var n in Load().Elements("sdeleni"))
        {
            var konec = n.Attribute("konec") == null ? DateTime.MaxValue : ParseDate(Attr(n, "konec"));
            if (konec >= DateTime.Now) t.Rows.Add(n.Value, Attr(n, "predmet"), konec, ParseDate(Attr(n, "datum")));
        }
        return Done(t);
    }
}
