// Stand-in for LEDChipControl\Startup.exe, the LED chip vendor's module tool that LedStudioConfig's
// wizard starts from its 智能设置 button. The real tool drives the attached module to find its
// chip, size and scan, and writes a module file (.mdr) for it. Neither it nor the module hardware
// can be had here: this program writes the module file it is asked for, in the format of the chip
// library stand-in (stubs/LEDChipEncapsulationLib):
//   <Doc><Model><width/><height/><drive_type/><scan_num/><group_num/><group_type/>
//        <dat_vaildity/><oe_vaildity/></Model></Doc>
// The module is a common P4 one (64x32, 16 scan, 常规 driver, 2 groups); any field may be given
// as name=value after the file.
//
// Usage: Startup.exe -r -p='<module file>' [name=value ...]
using System;
using System.Collections.Generic;
using System.Xml;

namespace LEDChipControl
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var fields = new Dictionary<string, string> {
                { "width", "64" }, { "height", "32" }, { "drive_type", "常规" }, { "scan_num", "16" },
                { "group_num", "2" }, { "group_type", "1" }, { "dat_vaildity", "0" }, { "oe_vaildity", "1" },
            };
            string file = null;
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (arg.StartsWith("-p="))
                {
                    // The caller quotes the path twice, -p="'<file>'"; either quote may remain.
                    file = arg.Substring(3).Trim('"', '\'');
                }
                else if (eq > 0 && fields.ContainsKey(arg.Substring(0, eq)))
                {
                    fields[arg.Substring(0, eq)] = arg.Substring(eq + 1);
                }
            }
            if (file == null || file == "")
            {
                Console.Error.WriteLine("usage: Startup.exe -r -p='<module file>' [name=value ...]");
                return 2;
            }

            XmlDocument doc = new XmlDocument();
            XmlNode model = doc.AppendChild(doc.CreateElement("Doc")).AppendChild(doc.CreateElement("Model"));
            foreach (var it in fields)
            {
                model.AppendChild(doc.CreateElement(it.Key)).InnerText = it.Value;
            }
            try
            {
                doc.Save(file);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Startup: cannot write {0}: {1}", file, ex.Message);
                return 1;
            }
            return 0;
        }
    }
}
