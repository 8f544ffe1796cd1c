using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.IO;

namespace LorleDex
{
    /// <summary>
    /// Key/value settings kept in UserConfig.json in the current working directory. Every member is
    /// static.
    /// </summary>
    public abstract class UserConfig
    {
        private const string CONFIG_FILE = "UserConfig.json";

        private static Dictionary<string, object> _dict = null;

        /// <summary>
        /// With TypeNameHandling.Auto, a $type in the file chooses what gets created. This binder
        /// allows only primitives, string, decimal, types from this assembly, arrays of those, and
        /// System.Collections.Generic types whose type arguments all pass, e.g.
        /// Dictionary&lt;string, List&lt;int&gt;&gt;. Any other type aborts the whole load.
        /// </summary>
        private class ConfigTypeBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                {
                    throw new JsonSerializationException("Type not permitted in config: " + typeName);
                }
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type == null)
                {
                    return false;
                }
                if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type.Assembly == typeof(UserConfig).Assembly)
                {
                    return true;
                }
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
                {
                    foreach (Type arg in type.GetGenericArguments())
                    {
                        if (!IsAllowed(arg))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Loaded on first access and never reread.
        /// </summary>
        private static Dictionary<string, object> dict
        {
            get
            {
                if (_dict == null)
                {
                    LoadUserConfig();
                }
                return _dict;
            }
        }

        /// <summary>
        /// Json.NET reads whole numbers as Int64, so a stored value must be unboxed as long before
        /// narrowing. The cast is unchecked, so 4294967297 becomes 1. Any other stored type returns
        /// val.
        /// </summary>
        public static int GetItem(string name, int val)
        {
            if (!dict.ContainsKey(name))
            {
                return val;
            }
            if (dict[name] is int)
            {
                return (int)dict[name];
            }
            int result = 0;
            try
            {
                result = (int)(long)dict[name];
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.Message);
                result = val;
            }
            return result;
        }

        public static T GetItem<T>(string name, T val)
        {
            if (!dict.ContainsKey(name))
            {
                return val;
            }
            if (dict[name] is T)
            {
                return (T)dict[name];
            }
            // Enums are stored as integers; a number that is not a defined member returns val.
            if (typeof(T).IsEnum)
            {
                try
                {
                    int num = (int)(long)dict[name];
                    if (Enum.IsDefined(typeof(T), num))
                    {
                        return (T)Enum.ToObject(typeof(T), num);
                    }
                    return val;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception: {0}", ex.Message);
                    return val;
                }
            }
            if (typeof(T) == typeof(int))
            {
                return (T)(object)GetItem(name, (int)(object)val);
            }
            return val;
        }

        /// <summary>
        /// Each call rewrites the whole file.
        /// </summary>
        public static void SetItem<T>(string name, T val)
        {
            dict[name] = val;
            SaveUserConfig();
        }

        private static void LoadUserConfig()
        {
            string configFile = GetConfigFile();
            string json;
            try
            {
                using (StreamReader streamReader = File.OpenText(configFile))
                {
                    json = streamReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("UserConfig.LoadUserConfig: {0}", ex.Message);
                json = "";
            }
            // A missing, unreadable or empty file starts as an empty object.
            if (json == null || json == "")
            {
                json = "{}";
            }
            try
            {
                _dict = JsonConvert.DeserializeObject<Dictionary<string, object>>(json, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.Auto,
                    SerializationBinder = new ConfigTypeBinder()
                });
            }
            catch (Exception ex)
            {
                // A parse or binder failure discards every stored item, and the next SetItem
                // overwrites the file.
                Console.WriteLine("UserConfig.LoadUserConfig: {0}", ex.Message);
                _dict = new Dictionary<string, object>();
            }
        }

        private static void SaveUserConfig()
        {
            string configFile = GetConfigFile();
            using (StreamWriter streamWriter = File.CreateText(configFile))
            {
                // Auto emits $type only for values whose runtime type is not a plain JSON value,
                // and the binder checks those on the next load.
                string value = JsonConvert.SerializeObject(_dict, Formatting.Indented, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.Auto
                });
                streamWriter.WriteLine(value);
            }
        }

        private static string GetConfigFile()
        {
            return Environment.CurrentDirectory + "\\UserConfig.json";
        }
    }
}
