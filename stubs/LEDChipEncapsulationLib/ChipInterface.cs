// Stand-in for LEDChipEncapsulationLib.ChipInterface, the LED chip vendor's COM component
// (CLSID DAB1B2BB-783A-44E6-92AE-4A2FE05FA7A8) that reads module (.mdr) and box (.bdt) files.
// Mono has no COM, so LorleDex creates this class directly. It holds only the three members
// LorleDex calls, and works on plain XML files:
//   .mdr  <Doc><Model><width/><height/><drive_type/><scan_num/><group_num/><group_type/>
//              <dat_vaildity/><oe_vaildity/></Model></Doc>
//   .bdt  <Doc><Model>the module's fields</Model><Box>size and wiring</Box>
//              <Display>display effect fields</Display></Doc>
//         written by LorleDex.Util.CreateBDT and turned into card data by Util.ExtractBDT.
// Results come back as <Doc><Result>1</Result></Doc>, or Result 0 with a Message.
using System;
using System.IO;
using System.Xml;

namespace LEDChipEncapsulationLib
{
    public class ChipInterface
    {
        /// <summary>
        /// Returns Doc/Model/* of a module file (type 1), or of a box file (type 0) followed by
        /// its Display fields. An unreadable file gives "".
        /// </summary>
        public string GetModelTemplateInfo(string file, int type)
        {
            try
            {
                XmlDocument src = Load(file);
                XmlDocument doc = new XmlDocument();
                XmlNode model = doc.AppendChild(doc.CreateElement("Doc")).AppendChild(doc.CreateElement("Model"));
                string[] parts = type == 1 ? new[] { "Model" } : new[] { "Model", "Display" };
                foreach (string part in parts)
                {
                    XmlNode node = src.SelectSingleNode("Doc/" + part);
                    if (node == null)
                    {
                        continue;
                    }
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        if (child is XmlElement)
                        {
                            model.AppendChild(doc.ImportNode(child, true));
                        }
                    }
                }
                return doc.OuterXml;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ChipInterface.GetModelTemplateInfo: {0}", ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Writes src to dst with the Doc/Display fields of xml set in its Display part. Every value
        /// must be an integer; on any failure dst is not written.
        /// </summary>
        public void UpdateBDT(string xml, string src, string dst, out string result)
        {
            try
            {
                XmlDocument effect = new XmlDocument();
                effect.XmlResolver = null;
                effect.LoadXml(xml);
                XmlNode fields = effect.SelectSingleNode("Doc/Display");
                if (fields == null)
                {
                    throw new InvalidDataException("no Doc/Display in the effect");
                }
                XmlDocument box = Load(src);
                if (box.SelectSingleNode("Doc/Box") == null)
                {
                    throw new InvalidDataException(src + " is not a box file");
                }
                XmlNode display = box.SelectSingleNode("Doc/Display");
                if (display == null)
                {
                    display = box.DocumentElement.AppendChild(box.CreateElement("Display"));
                }
                foreach (XmlNode field in fields.ChildNodes)
                {
                    if (!(field is XmlElement))
                    {
                        continue;
                    }
                    int.Parse(field.InnerText);
                    XmlNode node = box.ImportNode(field, true);
                    XmlNode old = display[field.Name];
                    if (old != null)
                    {
                        display.ReplaceChild(node, old);
                    }
                    else
                    {
                        display.AppendChild(node);
                    }
                }
                box.Save(dst);
                result = Result(true, "");
            }
            catch (Exception ex)
            {
                result = Result(false, ex.Message);
            }
        }

        /// <summary>
        /// The vendor component sends a box file to the cards over its own link. This stand-in has
        /// no such link: it checks the file and reports that nothing was sent. LorleDex sends box
        /// files itself through SendCardController.SendBDTParam.
        /// </summary>
        public void SendBDTParam(int px, int vcs, string file, int index, out string result)
        {
            try
            {
                Load(file);
                result = Result(false, "no device link in the chip library stand-in");
            }
            catch (Exception ex)
            {
                result = Result(false, ex.Message);
            }
        }

        private static XmlDocument Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "Doc")
            {
                throw new InvalidDataException(file + " is not a module or box file");
            }
            return doc;
        }

        private static string Result(bool ok, string message)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.AppendChild(doc.CreateElement("Doc"));
            root.AppendChild(doc.CreateElement("Result")).InnerText = ok ? "1" : "0";
            if (!ok)
            {
                root.AppendChild(doc.CreateElement("Message")).InnerText = message;
            }
            return doc.OuterXml;
        }
    }
}
