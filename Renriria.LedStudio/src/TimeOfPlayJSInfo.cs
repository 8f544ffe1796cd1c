/*
 * Holds a list of program play times and converts it to and from indented JSON with Json.NET.
 * Saving writes $type names where a value's runtime type differs from its declared type. Loading
 * first scans every $type in the text and throws for any whose assembly name is not this
 * assembly's, then deserializes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Renriria.LedStudio
{
    public class TimeOfPlayJSInfo
    {
        /// <summary>
        /// 把内存中的数据序列化为 JSON 字符串。
        /// </summary>
        /// <returns>返回 JSON 字符串</returns>
        public String SaveToString()
        {
            // TypeNameHandling.Auto matches the setting LoadFromString reads with, so the $type
            // entries written here round-trip.
            var strXML_s = JsonConvert.SerializeObject(this, new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                TypeNameHandling = TypeNameHandling.Auto
            });
            return strXML_s; 
        }


        /// <summary>
        /// 从 JSON 字符串反序列化出内存中的数据。
        /// </summary>
        /// <param name="json">JSON 字符串</param>
        /// <returns>返回 时间列表工程数据</returns>
        public static TimeOfPlayJSInfo LoadFromString(string json)
        {
            // Runs before deserialization, so a rejected $type throws before any object is
            // created.
            CheckTypeNames(json);
            var obj = JsonConvert.DeserializeObject<TimeOfPlayJSInfo>(json, new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Auto
            });
            return obj;
        }

        /// <summary>
        /// 检查 JSON 中的 $type 只引用本程序集中的类型。
        /// </summary>
        private static void CheckTypeNames(string json)
        {
            // Blank input and a scalar root contain no $type properties, so both skip the check.
            if (String.IsNullOrWhiteSpace(json)) return;
            var root = JToken.Parse(json) as JContainer;
            if (root == null) return;
            string ownAssembly = typeof(TimeOfPlayJSInfo).Assembly.GetName().Name;
            foreach (var token in root.Descendants())
            {
                var property = token as JProperty;
                if (property == null || property.Name != "$type") continue;
                if (property.Value.Type != JTokenType.String)
                    throw new JsonSerializationException("不支持的类型: " + property.Value);
                string typeName = (string)property.Value;
                int depth = 0, comma = -1;
                // Commas inside square brackets belong to generic arguments, so only the first
                // comma at depth 0 ends the type name; in List`1[[A, X]], Y the comma before Y is
                // the one found.
                for (int i = 0; i < typeName.Length && comma < 0; i++)
                {
                    char c = typeName[i];
                    if (c == '[') depth++;
                    else if (c == ']') depth--;
                    else if (c == ',' && depth == 0) comma = i;
                }
                // The assembly name is the trimmed text between that comma and the next one. A
                // name with no comma has no assembly part and is rejected, and the comparison
                // ignores case.
                string assemblyName = comma < 0 ? "" : typeName.Substring(comma + 1).Split(',')[0].Trim();
                if (!String.Equals(assemblyName, ownAssembly, StringComparison.OrdinalIgnoreCase))
                    throw new JsonSerializationException("不支持的类型: " + typeName);
            }
        }

        /// <summary>
        /// 时间列表
        /// </summary>
        public List<ProgramPlayInfo> PlayTimeList = new List <ProgramPlayInfo>();

        
    }
}
