/*
 * Sends a record of location details and numeric values as JSON to a web endpoint, and shares a
 * text file through the platform share sheet. savedata packs its constructor arguments plus the
 * stored user email into an Indatasave object. It serializes that object with Newtonsoft and posts
 * it without waiting for the reply. sharefile writes the given text to a fixed file in the
 * documents folder and hands that file to Xamarin.Essentials Share.
 */
using System.Text;
using Newtonsoft.Json;
using System.Net.Http;
using System;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.IO;

namespace ELBETOR.thinge
{
    public class savedata
    {
        

        /// <summary>
        /// All the work happens in the constructor, since the class has no other member, so
        /// creating an instance is the call.
        /// </summary>
        public savedata(string data,string city, string name_file, string loc, string logi, string nplog,
        string lati, string nplat, string sowps, double nna, double nca, double nk, double nmg, double nb,
        double nco3, double nhco3, double nso4, double ncl, double nno3, double ntds, double nph, double nalkaline,
        double ncod, double nbod5, double necoil, double ncoliform)
        {
            
            var httpClient = new HttpClient();

            Uri uri = new Uri(String.Format("https://appservice.example/app/android_app1/save_get_data/save_data.php", string.Empty));

            // Parameters map to differently named properties: loc to Location, logi to Longitude,
            // nplog to vecLongitude, lati to Latitude and nplat to vecLatitude. Each n-prefixed
            // double maps to the property without the n, e.g. nhco3 to Hco3. Email comes from the
            // emailuserkey preference.
            var content = new StringContent(JsonConvert.SerializeObject(new Indatasave
            {
                Email = Preferences.Get("emailuserkey", ""),
                Data = data,
                City = city,
                Name_file = name_file,
                Location = loc,
                Longitude = logi,
                vecLongitude = nplog,
                Latitude = lati,
                vecLatitude = nplat,
                sowps = sowps,
                Na = nna,
                Ca = nca,
                K = nk,
                Mg = nmg,
                B = nb,
                Co3 = nco3,
                Hco3 = nhco3,
                So4 = nso4,
                Cl = ncl,
                No3 = nno3,
                TDS = ntds,
                PH = nph,
                alkaline = nalkaline,
                COD = ncod,
                BOD5 = nbod5,
                ecoil = necoil,
                coliform = ncoliform

            }), Encoding.UTF8, "application/json");

            // Not awaited, so the constructor returns before the request completes, and neither
            // the response nor any failure is observed.
            httpClient.PostAsync(uri, content);

        }
    }
    /// <summary>
    /// JSON payload for savedata. Newtonsoft serializes each public getter under its exact property
    /// name, so the internal setters drop no field from the output; they only stop code outside the
    /// assembly from filling one in.
    /// </summary>
    public class Indatasave
    {
        public string Email { get; internal set; }
        public string Data { get; internal set; }
        public string City { get; internal set; }
        public string Name_file { get; internal set; }
        public string Location { get; internal set; }
        public string Longitude { get; internal set; }
        public string vecLongitude { get; internal set; }
        public string Latitude { get; internal set; }
        public string vecLatitude { get; internal set; }
        public string sowps { get; internal set; }

        public double Na { get; internal set; }
        public double Ca { get; internal set; }
        public double K { get; internal set; }
        public double Mg { get; internal set; }
        public double B { get; internal set; }
        public double Co3 { get; internal set; }
        public double Hco3 { get; internal set; }
        public double So4 { get; internal set; }
        public double Cl { get; internal set; }
        public double No3 { get; internal set; }

        public double TDS { get; internal set; }
        public double PH { get; internal set; }
        public double alkaline { get; internal set; }
        public double COD { get; internal set; }
        public double BOD5 { get; internal set; }
        public double ecoil { get; internal set; }
        public double coliform { get; internal set; }

    }
    public class sharefile
    {
        /// <summary>
        /// fshare becomes the whole file content.
        /// </summary>
        public sharefile(string fshare)
        {
            // Turns on this experimental flag before the file share request is built.
            ExperimentalFeatures.Enable("ShareFileRequest_Experimental");
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "enunwater.txt");
            // WriteAllText replaces any earlier content, so each share carries only the latest
            // text.
            File.WriteAllText(path, fshare);
            // Not awaited; the constructor returns as soon as the share request starts.
            Xamarin.Essentials.Share.RequestAsync(new ShareFileRequest
            {
                File = new ShareFile(path)
            });
            

        }

       
    }
}
