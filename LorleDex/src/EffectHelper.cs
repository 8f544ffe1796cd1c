/*
 * Reads model and box template settings through ChipInterface as XML and flattens them into
 * name/value pairs, and rewrites a box (bdt) file with display-effect settings. Every write goes
 * through UpdateBDT: CreateEffectXml serializes a DisplayEffect into a Doc/Display XML,
 * ChipInterface writes the updated box to a temp file, and that file is copied over the original
 * only when the result parses as success and the file exists. OptimizeBDT reads drive_type first
 * and, for one value only, tries a fixed list of presets until one is accepted.
 */
using LEDChipEncapsulationLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;
using System.Xml;

namespace LorleDex
{
    public abstract class EffectHelper
    {
        #region GetModuleInfo

        public static Dictionary<string, string> GetModuleInfo(string file)
        {
            ChipInterface ci = new ChipInterface();
            // Differs from GetBoxInfo only in the second argument: 1 here, 0 there.
            var xml = ci.GetModelTemplateInfo(file, 1);

            return ParseChipXml(xml);
        }

        public static Dictionary<string, string> GetBoxInfo(string file)
        {
            ChipInterface ci = new ChipInterface();
            var xml = ci.GetModelTemplateInfo(file, 0);

            return ParseChipXml(xml);
        }

        public static Dictionary<string, string> ParseChipXml(string xml)
        {
            var info = new Dictionary<string, string>();

            var xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the returned XML are not
            // fetched while loading.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.LoadXml(xml);
                // Only direct children of Model under the root Doc are read; if two share a name,
                // the later one's text wins.
                var nodes = xmlDoc.SelectNodes("Doc/Model/*");
                foreach (var it in nodes)
                {
                    var ele = it as XmlElement;
                    info[ele.Name] = ele.InnerText;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(">>>> ParseChipXml error: " + ex.Message);
            }

            return info;
        }

        #endregion

        public static bool OptimizeBDT(string bdt)
        {
            var info = GetBoxInfo(bdt);
            string drive_type = "";
            // A missing key leaves drive_type empty, which falls through to return false without
            // touching the file.
            if (info.ContainsKey("drive_type"))
            {
                drive_type = info["drive_type"];
            }
            if (drive_type == "常规")
            {
                return OptimizeForCommon(bdt);
            }
            return false;
        }

        private static bool OptimizeForCommon(string bdt)
        {
            // Each preset is cloned from the previous one, so changes accumulate: the fifth is
            // DisplayModel 0, SclkLen 8, DBCount 16, OELen 16, Grey 11.
            var list = new List<DisplayEffect>();
            var temp = DisplayEffect.CreateEmpty();
            temp.DisplayModel = 0;
            temp.SclkLen = 8;
            temp.Grey = 13;
            temp.DBCount = 16;
            temp.OELen = 32;
            list.Add(temp);

            temp = temp.Clone();
            temp.Grey = 12;
            list.Add(temp);

            temp = temp.Clone();
            temp.OELen = 24;
            list.Add(temp);

            temp = temp.Clone();
            temp.OELen = 16;
            list.Add(temp);

            temp = temp.Clone();
            temp.Grey = 11;
            list.Add(temp);

            // Stops at the first preset UpdateBDT accepts; rejected presets leave the bdt file
            // unchanged because the copy only happens on success.
            foreach (var it in list)
            {
                if (UpdateBDT(bdt, it))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool UpdateBDT(string bdt, DisplayEffect effect)
        {
            var xml = CreateEffectXml(effect);
            string result = "";
            var file2 = Util.GetTempBoxFile();
            // Removes any temp file from an earlier call so the File.Exists check below reflects
            // only this call's output.
            File.Delete(file2);

            ChipInterface ci = new ChipInterface();
            ci.UpdateBDT(xml, bdt, file2, out result);
            if (!Util.ParseComResult(result))
            {
                return false;
            }
            if (!File.Exists(file2))
            {
                return false;
            }

            bool success = false;
            try
            {
                // Overwrites the original bdt; a copy failure is logged and reported as false.
                File.Copy(file2, bdt, true);
                success = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.Message);
            }
            return success;
        }

        private static string CreateEffectXml(DisplayEffect effect)
        {
            var doc = new XmlDocument();
            var elemDoc = doc.CreateNode(XmlNodeType.Element, "Doc", "");
            doc.AppendChild(elemDoc);
            var elemEnvir = doc.CreateNode(XmlNodeType.Element, "Display", "") as XmlElement;
            elemDoc.AppendChild(elemEnvir);
            var list = new Dictionary<string, int>()
            {
                {"Display_model", effect.DisplayModel },
                { "sclk_len", effect.SclkLen },
                { "dat_clk_offset", effect.SclkPhase },
                { "grey_sclk_len",  effect.GreySclkLen},
                { "oe_len", effect.OELen},
                { "grey", effect.Grey},
                { "row_time",  effect.RowTime},
                { "row_pos",  effect.RowPos},
                { "close_en_vaildity", effect.CloseEnValidity },
                { "close_en_time", effect.CloseEnTime},
                { "RefreshFrequency", effect.RefreshFrequency},
                { "DutyRatio", effect.DutyRatio },
                { "DB_Count", effect.DBCount },
                {"ReflashRatio", effect.ReflashRatio },
            };

            // Runs before the filter below, so entries it adds or changes are subject to the same
            // non-negative check.
            Util.AddFrameTime(list);

            foreach (var it in list)
            {
                // Negative values are left out of the XML entirely; zero and positive values are
                // written as decimal text.
                if (it.Value >= 0)
                {
                    var ele = doc.CreateNode(XmlNodeType.Element, it.Key, "") as XmlElement;
                    ele.InnerText = it.Value.ToString();
                    elemEnvir.AppendChild(ele);
                }
            }

            return Util.XmlToString(doc);
        }

        public static bool SetSclkFreq(string bdt, int val)
        {
            // Only SclkLen is set explicitly; every other field keeps its CreateEmpty value and
            // passes the same non-negative filter.
            DisplayEffect info = DisplayEffect.CreateEmpty();
            info.SclkLen = val;
            return UpdateBDT(bdt, info);
        }

        public static bool SetReflashRatio(string bdt, int val)
        {
            DisplayEffect info = DisplayEffect.CreateEmpty();
            info.ReflashRatio = val;
            return UpdateBDT(bdt, info);
        }
    }
}
