// Stand-in for the weather web service LedStudio's weather window asks (the Settings default
// http://www.webxml.com.cn/WebServices/WeatherWebService.asmx, which cannot be reached from here).
// It answers the SOAP 1.1 operations of Renriria.LedStudio.Weather.WeatherWebService on
// http://127.0.0.1:<port>/WeatherWebService.asmx (namespace http://WebXml.com.cn/):
// getSupportProvince, getSupportCity, getSupportDataSet, getWeatherbyCityName and
// getWeatherbyCityNamePro, each worked out from the request and WeatherData.txt (beside the exe).
// Usage: mono WeatherService.exe [port]   (default 8089); runs until killed.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace WeatherService
{
    /// <summary>
    /// Loads WeatherData.txt once at startup into the shared city list (nine tab-separated fields
    /// per line, blank and # lines skipped), then answers HTTP requests one at a time on the main
    /// thread. Each request body is parsed as a SOAP envelope, and the operation name picks a
    /// branch. Every answer is worked out from that same list: provinces in first-seen order,
    /// cities as "Name (Code)", a DataSet whose IDs follow list order, or a 23-string forecast. An
    /// exception while answering is written to the console and the response is still closed, so the
    /// loop keeps serving.
    /// </summary>
    class City
    {
        public string Province;
        public string Name;
        public string Code;
        public string Temperature;
        public string Condition;
        public string Wind;
        public string NowTemperature;
        public string Humidity;
        public string UV;
    }

    class Program
    {
        const string Ns = "http://WebXml.com.cn/";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        static List<City> cities = new List<City>();

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8089;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WeatherData.txt");
            foreach (string line in File.ReadAllLines(data, Encoding.UTF8))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split('\t');
                cities.Add(new City
                {
                    Province = f[0], Name = f[1], Code = f[2], Temperature = f[3], Condition = f[4],
                    Wind = f[5], NowTemperature = f[6], Humidity = f[7], UV = f[8]
                });
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("WeatherService listening on http://127.0.0.1:" + port + "/WeatherWebService.asmx");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine(">>>> Exception: " + e.Message);
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// Reads the operation (the first element in soap:Body) and its parameters, and writes the
        /// SOAP response, or a soap:Fault for an operation it does not know.
        /// </summary>
        static void Answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager nsm = new XmlNamespaceManager(request.NameTable);
            nsm.AddNamespace("soap", SoapNs);
            XmlElement op = request.SelectSingleNode("/soap:Envelope/soap:Body/*", nsm) as XmlElement;
            string name = op == null ? "" : op.LocalName;
            Func<string, string> param = p =>
            {
                XmlNode n = op[p, Ns];
                return n == null ? "" : n.InnerText;
            };
            Console.WriteLine(name + " " + string.Join(",", op == null ? new string[0] :
                op.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText)));

            context.Response.ContentType = "text/xml; charset=utf-8";
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(context.Response.OutputStream, settings))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                switch (name)
                {
                    case "getSupportProvince":
                        WriteStrings(w, name, cities.Select(c => c.Province).Distinct());
                        break;
                    case "getSupportCity":
                        string province = param("byProvinceName");
                        WriteStrings(w, name, cities.Where(c => c.Province == province)
                            .Select(c => c.Name + " (" + c.Code + ")"));
                        break;
                    case "getSupportDataSet":
                        w.WriteStartElement(name + "Response", Ns);
                        w.WriteStartElement(name + "Result", Ns);
                        DataSet ds = SupportDataSet();
                        ds.WriteXmlSchema(w);
                        ds.WriteXml(w, XmlWriteMode.DiffGram);
                        w.WriteEndElement();
                        w.WriteEndElement();
                        break;
                    case "getWeatherbyCityName":
                    case "getWeatherbyCityNamePro":
                        WriteStrings(w, name, Weather(param("theCityName")));
                        break;
                    default:
                        context.Response.StatusCode = 500;
                        w.WriteStartElement("soap", "Fault", SoapNs);
                        w.WriteElementString("faultcode", "soap:Client");
                        w.WriteElementString("faultstring", "Server did not recognize the operation: " + name);
                        w.WriteEndElement();
                        break;
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }

        static void WriteStrings(XmlWriter w, string operation, IEnumerable<string> items)
        {
            w.WriteStartElement(operation + "Response", Ns);
            w.WriteStartElement(operation + "Result", Ns);
            foreach (string s in items)
                w.WriteElementString("string", Ns, s);
            w.WriteEndElement();
            w.WriteEndElement();
        }

        /// <summary>
        /// Tables[0] (ID, Zone) lists the provinces, Tables[1] (ID, ZoneID, Area, AreaCode) the
        /// cities, ZoneID pointing at the province's ID.
        /// </summary>
        static DataSet SupportDataSet()
        {
            DataSet ds = new DataSet("getSupportDataSet");
            DataTable zones = ds.Tables.Add("Zone");
            zones.Columns.Add("ID", typeof(int));
            zones.Columns.Add("Zone", typeof(string));
            DataTable areas = ds.Tables.Add("Area");
            areas.Columns.Add("ID", typeof(int));
            areas.Columns.Add("ZoneID", typeof(int));
            areas.Columns.Add("Area", typeof(string));
            areas.Columns.Add("AreaCode", typeof(string));
            List<string> provinces = cities.Select(c => c.Province).Distinct().ToList();
            for (int i = 0; i < provinces.Count; i++)
                zones.Rows.Add(i + 1, provinces[i]);
            for (int i = 0; i < cities.Count; i++)
                areas.Rows.Add(i + 1, provinces.IndexOf(cities[i].Province) + 1, cities[i].Name, cities[i].Code);
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>
        /// The 23 strings of a forecast: [0] province, [1] city, [2] code, [4] update time,
        /// [5] temperature, [6] date and condition, [7] wind, [10] the live report
        /// ("今日天气实况：气温：…；风向/风力：…；湿度：…；紫外线强度：…"). Only today is known here, so
        /// the other days, icons, indexes and the city introduction stay empty. An unknown city
        /// gets no strings.
        /// </summary>
        static string[] Weather(string name)
        {
            City c = cities.FirstOrDefault(x => x.Name == name);
            if (c == null)
                return new string[0];
            DateTime now = DateTime.Now;
            string[] r = Enumerable.Repeat("", 23).ToArray();
            r[0] = c.Province;
            r[1] = c.Name;
            r[2] = c.Code;
            r[4] = now.ToString("yyyy-MM-dd HH:mm:ss");
            r[5] = c.Temperature;
            r[6] = now.Month + "月" + now.Day + "日 " + c.Condition;
            r[7] = c.Wind;
            r[10] = "今日天气实况：气温：" + c.NowTemperature + "；风向/风力：" + c.Wind + "；湿度：" + c.Humidity
                + "；紫外线强度：" + c.UV;
            return r;
        }
    }
}
