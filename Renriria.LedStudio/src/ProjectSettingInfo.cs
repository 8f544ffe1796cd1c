/*
 * Stores project-wide settings and converts them to and from indented JSON with Newtonsoft.Json.
 * Saving writes "$type" names where a runtime type differs from the declared one. Loading first
 * scans the raw JSON and rejects any "$type" that cannot be resolved or is outside an allowed set,
 * and only then deserializes. CheckTypeNames and IsKnownType form that filter, and IsKnownType
 * recurses through arrays and generic arguments.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renriria.LedStudio
{
    /*
     节目的设置信息类
         */
    public class ProjectSettingInfo
    {
        /*
 自动启动软件 
         */
        public bool AutoStart;
        /*
 自动加载工程文件
         */
        public bool AutoLoad;
        /*
 自动启动节目
         */
        public bool AutoPlayer;
        /*
加载工程文件路径
         */
        public string NewFilePath;
        /*
 自动开机重启功能
         */
        public bool AutoReboot;
        /*
 定时开关机星期
         */
        public int day = 1;
        /*
定时开关机时间
         */
        public DateTime time = new DateTime(1753, 1, 1, 2, 0, 0);
        public bool Playing;
        /*
 高级设置的一些全局控件属性参数
         */
        public List<Renriria.LedStudio.GlobalCanvasInfos> CanvasList = new List<GlobalCanvasInfos>();
        /*
定时开关机播放列表

         */
        public List<ProgramPlayInfo> PlayTimeList = new List<ProgramPlayInfo>();

        public string SaveToString()
        {
            string json = JsonConvert.SerializeObject(this, new JsonSerializerSettings { Formatting = Newtonsoft.Json.Formatting.Indented, TypeNameHandling = TypeNameHandling.Auto });
            return json;
        }

        /// <summary>
        /// The check must run before DeserializeObject, because with TypeNameHandling.Auto the
        /// serializer would otherwise create whatever type a "$type" names.
        /// </summary>
        public static ProjectSettingInfo LoadFromString(string json)
        {
            CheckTypeNames(json);
            ProjectSettingInfo psi = JsonConvert.DeserializeObject<ProjectSettingInfo>(json, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
            return psi;
        }

        private static void CheckTypeNames(string json)
        {
            // Blank or whitespace-only input skips the check, and whatever DeserializeObject does
            // with it then applies.
            if (string.IsNullOrEmpty(json) || json.Trim().Length == 0)
                return;
            JContainer root = JToken.Parse(json) as JContainer;
            if (root == null)
                return;
            // Descendants reaches every nesting depth, so a "$type" inside CanvasList or
            // PlayTimeList items is checked too.
            foreach (JProperty p in root.Descendants().OfType<JProperty>())
            {
                if (p.Name != "$type")
                    continue;
                // A non-string "$type" value, or a name GetType cannot resolve, leaves t null and
                // is rejected.
                string name = p.Value.Type == JTokenType.String ? (string)p.Value : null;
                Type t = name == null ? null : Type.GetType(name, false);
                if (t == null || !IsKnownType(t))
                    throw new JsonSerializationException("Type is not allowed: " + name);
            }
        }

        private static bool IsKnownType(Type t)
        {
            // Arrays are judged by their element type. For example, int[][] recurses to int[] and
            // then to int, which passes as primitive.
            if (t.IsArray)
                return IsKnownType(t.GetElementType());
            string ns = typeof(ProjectSettingInfo).Namespace;
            if (t.IsGenericType)
            {
                Type def = t.GetGenericTypeDefinition();
                // The generic definition must come from System.Collections.Generic, Nullable<> or
                // this namespace tree, and then each type argument must pass as well.
                // List<ProgramPlayInfo> passes, but Dictionary<string, Process> fails on Process.
                if (def.Namespace != "System.Collections.Generic" && def != typeof(Nullable<>)
                    && def.Namespace != ns && (def.Namespace == null || !def.Namespace.StartsWith(ns + ".")))
                    return false;
                return t.GetGenericArguments().All(IsKnownType);
            }
            // The "ns." prefix test admits child namespaces but not a sibling such as
            // "Renriria.LedStudioX".
            return t.Namespace == ns || (t.Namespace != null && t.Namespace.StartsWith(ns + "."))
                || t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime)
                || t == typeof(decimal) || t == typeof(Guid) || t == typeof(TimeSpan);
        }
    }
}
