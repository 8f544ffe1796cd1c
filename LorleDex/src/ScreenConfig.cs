/*
 * Screen settings held as public fields and saved to or loaded from indented JSON with Json.NET.
 * TypeNameHandling.Auto is used in both directions, so any value whose runtime type differs from
 * its declared field or element type is written with a $type name and restored as that type.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace LorleDex
{
    public class ScreenConfig
    {
        public SenderMode Mode;
        public int PortNum;
        public List<SenderPortParam> PortParams;

        public int ScreenWidth;
        public int ScreenHeight;

        public Dictionary<int, List<Rect>> VcsLayout;
        public Dictionary<int, List<BoxNode>> BoxLayout;
        /// <summary>
        /// Json.NET writes a byte array as a single base64 string.
        /// </summary>
        public byte[] BoxData;

        public string SaveToString()
        {
            string rst = JsonConvert.SerializeObject(this, new JsonSerializerSettings()
            {
                Formatting = Newtonsoft.Json.Formatting.Indented,
                TypeNameHandling = TypeNameHandling.Auto
            });
            return rst;
        }

        /// <summary>
        /// File.CreateText creates or overwrites the file, and WriteLine adds a trailing newline
        /// after the JSON.
        /// </summary>
        public void SaveToFile(string file)
        {
            using (StreamWriter f = File.CreateText(file))
            {
                string rst = SaveToString();
                f.WriteLine(rst);
            }
        }

        public static ScreenConfig LoadFromString(string json)
        {
            ScreenConfig rst = JsonConvert.DeserializeObject<ScreenConfig>(json, new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Auto
            });

            return rst;
        }

        public static ScreenConfig LoadFromFile(string file)
        {
            string json;
            using (StreamReader f = File.OpenText(file))
            {
                json = f.ReadToEnd();
            }

            return LoadFromString(json);
        }
    }
}
