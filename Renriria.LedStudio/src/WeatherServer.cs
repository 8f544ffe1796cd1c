using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Renriria.LedStudio.Weather;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Province and city lists and the weather of a city, from the weather web service at the
    /// setting LedStudio_Weather_WeatherWebService.
    /// </summary>
    public class WeatherServer
    {
        private List<string> provinces = new List<string>();
        /// <summary>
        /// Each city with its province, in the service's order.
        /// </summary>
        private List<KeyValuePair<string, string>> cities = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Loads the lists with one getSupportDataSet call: Tables[0] (ID, Zone) holds the
        /// provinces, Tables[1] (ID, ZoneID, Area, AreaCode) the cities. When the service cannot be
        /// reached, the lists stay empty.
        /// </summary>
        public void Init()
        {
            provinces.Clear();
            cities.Clear();
            try
            {
                using (WeatherWebService service = new WeatherWebService())
                {
                    DataSet ds = service.getSupportDataSet();
                    Dictionary<string, string> zones = new Dictionary<string, string>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        zones[row["ID"].ToString()] = row["Zone"].ToString();
                        provinces.Add(row["Zone"].ToString());
                    }
                    foreach (DataRow row in ds.Tables[1].Rows)
                    {
                        string province;
                        zones.TryGetValue(row["ZoneID"].ToString(), out province);
                        cities.Add(new KeyValuePair<string, string>(row["Area"].ToString(), province));
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: {0}", e.Message);
            }
        }

        public IEnumerable<string> GetAllCitys()
        {
            foreach (var city in cities)
            {
                yield return city.Key;
            }
        }

        /// <summary>
        /// Null for a city the service does not list.
        /// </summary>
        public string GetProvinceByCity(string city)
        {
            foreach (var c in cities)
            {
                if (c.Key == city)
                {
                    return c.Value;
                }
            }
            return null;
        }

        public void GetProvince(ComboBox cb)
        {
            foreach (string province in provinces)
            {
                cb.Items.Add(province);
            }
        }

        public void GetCity(ComboBox cb, string province)
        {
            foreach (var c in cities)
            {
                if (c.Value == province)
                {
                    cb.Items.Add(c.Key);
                }
            }
        }

        /// <summary>
        /// Asks getWeatherbyCityName without blocking. The answer comes back through the
        /// SynchronizationContext of the calling thread, so called from the UI thread the callback
        /// runs there. A failed call or an unknown city (fewer than the 11 strings read) never calls
        /// back, so the caller keeps what it shows.
        /// </summary>
        public void GetWeatherAsync(string city, Action<WeatherInfo> callback)
        {
            WeatherWebService service = new WeatherWebService();
            service.getWeatherbyCityNameCompleted += (object sender, getWeatherbyCityNameCompletedEventArgs e) =>
            {
                service.Dispose();
                if (e.Error != null)
                {
                    Console.WriteLine("Exception: {0}", e.Error.Message);
                    return;
                }
                string[] result = e.Result;
                if (result == null || result.Length < 11)
                {
                    return;
                }
                callback(Parse(result));
            };
            service.getWeatherbyCityNameAsync(city);
        }

        /// <summary>
        /// [5] is the temperature, [6] the date and condition ("3月5日 晴"), [7] the wind and [10] the
        /// live report ("今日天气实况：气温：5℃；风向/风力：北风3级；湿度：21%；紫外线强度：中等").
        /// A value the report lacks keeps its placeholder from Create().
        /// </summary>
        private static WeatherInfo Parse(string[] result)
        {
            WeatherInfo info = WeatherInfo.Create();
            info.temperature = result[5];
            string condition = result[6];
            int space = condition.IndexOf(' ');
            info.weatherCondition = space >= 0 ? condition.Substring(space + 1) : condition;
            info.windDirection = result[7];
            info.NowTemperature = GetValue(result[10], "气温：", info.NowTemperature);
            info.Went = GetValue(result[10], "湿度：", info.Went);
            info.UVA = GetValue(result[10], "紫外线强度：", info.UVA);
            return info;
        }

        /// <summary>
        /// The text after key up to the next "；" or "。".
        /// </summary>
        private static string GetValue(string report, string key, string missing)
        {
            int start = report.IndexOf(key);
            if (start < 0)
            {
                return missing;
            }
            start += key.Length;
            int end = report.IndexOfAny(new char[] { '；', '。' }, start);
            return end < 0 ? report.Substring(start) : report.Substring(start, end - start);
        }
    }
}
