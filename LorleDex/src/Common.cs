/*
 * Small value types and holders shared across the app. Brightness and Contrast compare their three
 * channels field by field. Task pairs an action that takes a Callback with an option string.
 * ModuleItem records a module's vendor, name and path.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

namespace LorleDex
{
    public struct Resolution
    {
        public UInt16 width;
        public UInt16 height;
        public Resolution(UInt16 width, UInt16 height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public struct Brightness
    {
        public byte r;
        public byte g;
        public byte b;

        public static bool operator ==(Brightness a, Brightness b)
        {
            // Two values are equal only when all three channels match exactly.
            return a.r == b.r && a.g == b.g && a.b == b.b;
        }

        public static bool operator !=(Brightness a, Brightness b)
        {
            return !(a == b);
        }

        public override bool Equals(object a)
        {
            return this == (Brightness)a;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps equal values hashing alike, but every value falls into the
            // same hash bucket.
            return 0;
        }
    }

    public struct Contrast
    {
        public byte r;
        public byte g;
        public byte b;

        public static bool operator ==(Contrast a, Contrast b)
        {
            return a.r == b.r && a.g == b.g && a.b == b.b;
        }

        public static bool operator !=(Contrast a, Contrast b)
        {
            return !(a == b);
        }

        public override bool Equals(object a)
        {
            return this == (Contrast)a;
        }

        public override int GetHashCode()
        {
            return 0;
        }
    }

    /// <summary>
    /// Inside namespace LorleDex, this type is chosen over System.Threading.Tasks.Task for the bare
    /// name Task.
    /// </summary>
    public class Task
    {
        public Action<Callback> Entry;
        /// <summary>
        /// Defaults to an empty string when the constructor gets no option.
        /// </summary>
        public string Option;

        public Task(Action<Callback> entry, string option = "")
        {
            Entry = entry;
            Option = option;
        }
    }

    public class ModuleItem
    {
        public string VendorName;
        public string ModuleName;
        public string ModulePath;

        public ModuleItem (string vendorName, string moduleName, string modulePath)
        {
            VendorName = vendorName;
            ModuleName = moduleName;
            ModulePath = modulePath;
        }
    }
}
