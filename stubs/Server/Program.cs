// Stand-in for the app's web servers (not the real service): an HTTP proxy on 127.0.0.1
// that answers the app's PHP endpoints by path, keeping its data in files.
using System.Globalization;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

int port = int.Parse(args[0]);
string state = args[1], certFile = args[2];
string samplesPath = Path.Combine(state, "samples.json"), dataDir = Path.Combine(AppContext.BaseDirectory, "data");
Directory.CreateDirectory(Path.Combine(state, "mail"));
var gate = new object();

using var rsa = RSA.Create(2048);
var req = new CertificateRequest("CN=app-server.example", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
var san = new SubjectAlternativeNameBuilder();
san.AddDnsName("app-server.example");
san.AddDnsName("appservice.example");
req.CertificateExtensions.Add(san.Build());
req.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.KeyCertSign, true));
req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
using var made = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
var cert = X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);
File.WriteAllText(certFile, made.ExportCertificatePem());

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"listening on {listener.LocalEndpoint}");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => Serve(client));
}

async Task Serve(TcpClient client)
{
    using var c = client;
    try
    {
        Stream s = c.GetStream();
        var (method, target, body) = ReadRequest(s);
        // A CONNECT is answered with 200 but not tunnelled to the named host as a proxy would do:
        // TLS ends here with the self-made certificate and the inner request is answered locally.
        if (method == "CONNECT")
        {
            s.Write("HTTP/1.1 200 Connection established\r\n\r\n"u8);
            var ssl = new SslStream(s);
            await ssl.AuthenticateAsServerAsync(cert);
            s = ssl;
            (method, target, body) = ReadRequest(s);
        }
        if (method == null) return;
        var (status, type, text) = Handle(target, body);
        var bytes = Encoding.UTF8.GetBytes(text);
        // The reply carries Connection: close and one request is served per connection, unlike
        // HTTP/1.1's default of keeping it open.
        s.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Type: {type}; charset=utf-8\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n"));
        s.Write(bytes);
        s.Flush();
        if (s is SslStream t) await t.ShutdownAsync();
        s.Dispose();
    }
    catch (Exception e) { Console.Error.WriteLine(e.Message); }
}

(string, string, string) ReadRequest(Stream s)
{
    var parts = ReadLine(s).Split(' ');
    if (parts.Length < 2) return (null, null, null);
    int len = 0;
    for (string h; (h = ReadLine(s)) != "";)
    {
        // Only Content-Length sets the body size; a chunked body, which HTTP/1.1 servers must
        // accept, is not read and the body is taken as empty.
        if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) len = int.Parse(h[15..].Trim());
        if (h.StartsWith("Expect:", StringComparison.OrdinalIgnoreCase)) s.Write("HTTP/1.1 100 Continue\r\n\r\n"u8);
    }
    var buf = new byte[len];
    s.ReadExactly(buf);
    return (parts[0], parts[1], Encoding.UTF8.GetString(buf));
}

string ReadLine(Stream s)
{
    var b = new List<byte>();
    for (int x; (x = s.ReadByte()) >= 0 && x != '\n';) b.Add((byte)x);
    return Encoding.UTF8.GetString(b.ToArray()).TrimEnd('\r');
}

JToken Parse(string json) =>
    JToken.ReadFrom(new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None });

JArray Samples() => File.Exists(samplesPath) ? (JArray)Parse(File.ReadAllText(samplesPath)) : new JArray();

string Str(JToken t) => t == null || t.Type == JTokenType.Null ? "" : Convert.ToString(((JValue)t).Value, CultureInfo.InvariantCulture);

(string, string, string) Json(JToken t) => ("200 OK", "application/json", t.ToString(Formatting.None));

JArray One(JObject o) => new JArray(o);

(string, string, string) Handle(string target, string body)
{
    var uri = new Uri(new Uri("http://localhost/"), target);
    var q = HttpUtility.ParseQueryString(uri.Query);
    var name = uri.Segments[^1];
    JObject inp = body.Trim().StartsWith('{') ? (JObject)Parse(body) : new JObject();
    if (name == "save_data.php")
    {
        var code = Guid.NewGuid().ToString("N")[..8];
        inp["codeshare"] = code;
        lock (gate)
        {
            var all = Samples();
            all.Add(inp);
            File.WriteAllText(samplesPath, all.ToString());
        }
        return Json(One(new JObject { ["Texte1"] = code }));
    }
    if (name == "get_data_menu_backup.php")
    {
        List<JToken> mine;
        lock (gate) mine = Samples().ToList();
        if (q["typeOperation"] == "getnumber")
            return Json(One(new JObject { ["number"] = mine.Count(x => Str(x["Email"]) == q["emailget"]) }));
        mine = mine.Where(x => Str(x["Email"]) == Str(inp["email"])).ToList();
        int k = inp["numberlast"]?.Value<int>() ?? 0;
        if (k < 1 || k > mine.Count) return Json(new JArray());
        var m = mine[k - 1];
        return Json(One(new JObject
        {
            ["city"] = Str(m["City"]), ["name_of_file"] = Str(m["Name_file"]), ["location"] = Str(m["Location"]),
            ["datetime"] = Str(m["Data"]), ["codeshare"] = Str(m["codeshare"]),
        }));
    }
    if (name == "get_code_share.php")
    {
        JToken m;
        lock (gate) m = Samples().FirstOrDefault(x => Str(x["codeshare"]) == q["code_share"]);
        if (m == null) return Json(One(new JObject { ["gmessage"] = "Not Found" }));
        var r = new JObject
        {
            ["gmessage"] = "", ["gdate_time_stored"] = Str(m["Data"]), ["gcity"] = Str(m["City"]),
            ["gname_of_file"] = Str(m["Name_file"]), ["glocation"] = Str(m["Location"]),
            ["activation_check_coordinates"] = Str(m["Longitude"]) != "" ? "yes" : "no",
            ["getlong"] = Str(m["Longitude"]), ["getlonse"] = Str(m["vecLongitude"]),
            ["getlati"] = Str(m["Latitude"]), ["getlatse"] = Str(m["vecLatitude"]), ["sesow"] = Str(m["sowps"]),
        };
        foreach (var f in "Na K Mg Co3 Hco3 So4 Cl Ca B No3 PH alkaline COD BOD5 ecoil coliform TDS".Split(' '))
            r["get" + (f is "PH" or "TDS" ? f : f.ToLowerInvariant())] = Str(m[f]);
        return Json(One(r));
    }
    if (name == "login_connect.php")
    {
        var users = JArray.Parse(File.ReadAllText(Path.Combine(dataDir, "users.json")));
        var ok = users.Any(u => Str(u["Email"]) == Str(inp["Email"]) && Str(u["Password"]) == Str(inp["Password"]));
        return Json(One(ok
            ? new JObject { ["Texte1"] = Str(inp["Email"]), ["Texte2"] = "You have successfully logged in" }
            : new JObject { ["Texte1"] = "", ["Texte2"] = "Email or password is incorrect" }));
    }
    if (name == "get_notification.php")
    {
        var notes = (JArray)Parse(File.ReadAllText(Path.Combine(dataDir, "notifications.json")));
        int.TryParse(q["numbernotification"], out var n);
        return Json(n >= 1 && n <= notes.Count ? new JArray(notes[n - 1]) : new JArray());
    }
    if (name == "sent_to_email_normal.php")
    {
        var file = $"{DateTime.Now:yyyyMMddHHmmssfff}-{Guid.NewGuid().ToString("N")[..6]}.txt";
        File.WriteAllText(Path.Combine(state, "mail", file), $"To: {Str(inp["Toemail"])}\nSubject: {Str(inp["Subjectmail"])}\n\n{Str(inp["Bodymail"])}");
        Console.WriteLine($"mail to {Str(inp["Toemail"])}: {Str(inp["Subjectmail"])}");
        return Json(One(new JObject { ["Texte1"] = "Go to your mail" }));
    }
    if (name == "ui_print.php")
        return ("200 OK", "text/html", $"<html><body><pre>{WebUtility.HtmlEncode(q["backup"] ?? "")}</pre></body></html>");
    return ("404 Not Found", "application/json", "[]");
}
