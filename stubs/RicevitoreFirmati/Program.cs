// Stand-in for the caller's web application (UrlServerFirmati), which can't be had here:
// it accepts each POST of signed files, answers 200 and keeps the body in a folder.
using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace RicevitoreFirmati
{
    class Program
    {
        static void Main(string[] args)
        {
            var url = ConfigurationManager.AppSettings["UrlRicevitore"];
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DirRicevuti"]);
            Directory.CreateDirectory(dir);

            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Console.WriteLine("Ricevitore in ascolto su " + url + ", richieste salvate in " + dir);

            while (true)
            {
                var context = listener.GetContext();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }

                var file = Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".json");
                File.WriteAllText(file, body);
                Console.WriteLine(context.Request.HttpMethod + " ricevuta: " + body.Length + " caratteri salvati in " + file);

                context.Response.StatusCode = 200;
                context.Response.Close();
            }
        }
    }
}
