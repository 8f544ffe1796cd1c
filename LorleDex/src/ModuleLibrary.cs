using DevExpress.XtraEditors;
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LorleDex
{
    /// <summary>
    /// Static library of vendor/module entries backed by ModuleList.json and the ModuleFiles
    /// folder, both under the current directory. loadFailed stays set after a failed Load and
    /// blocks Save and folder cleanup, so an unreadable library file is never overwritten with an
    /// empty list.
    /// </summary>
    public abstract class ModuleLibrary
    {
        private const string LIBRARY_FILE = "ModuleList.json";
        private const string MODULE_FOLDER = "ModuleFiles";
        private static List<ModuleItem> moduleList = new List<ModuleItem>();
        private static bool loadFailed = false;

        /// <summary>
        /// Distinct vendor names in order of first appearance in moduleList.
        /// </summary>
        public static List<string> GetVendorList()
        {
            List<string> list = new List<string>();
            foreach (ModuleItem item in moduleList)
            {
                if (!list.Contains(item.VendorName))
                {
                    list.Add(item.VendorName);
                }
            }
            return list;
        }

        public static List<string> GetModuleList(string vendorName)
        {
            List<string> list = new List<string>();
            foreach (ModuleItem item in moduleList)
            {
                if (item.VendorName == vendorName)
                {
                    list.Add(item.ModuleName);
                }
            }
            return list;
        }

        public static string GetModuleFile(string vendorName, string moduleName)
        {
            ModuleItem item = FindModule(vendorName, moduleName);
            if (item == null)
            {
                return null;
            }
            return item.ModulePath;
        }

        public static string SaveToString()
        {
            // This rewrites the paths of the in-memory items too, not just the output. Relative
            // paths let ExtractZip join them to the unzip folder.
            ConvertToRelativePath();
            DeleteEmptyForder();
            string result = JsonConvert.SerializeObject(moduleList, Formatting.Indented, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto
            });
            return result;
        }

        /// <summary>
        /// With current directory C:\App, "C:\App\ModuleFiles\V\M.mdr" becomes
        /// "ModuleFiles\V\M.mdr". Paths outside that directory are left unchanged.
        /// </summary>
        private static void ConvertToRelativePath()
        {
            string prefix = Environment.CurrentDirectory + "\\";
            foreach (ModuleItem module in moduleList)
            {
                if (module.ModulePath.StartsWith(prefix))
                {
                    module.ModulePath = module.ModulePath.Substring(prefix.Length);
                }
            }
        }

        /// <summary>
        /// Every subfolder of ModuleFiles whose name is not a current vendor is deleted with all
        /// its files. This is how a vendor's folder goes away after its last module is removed.
        /// </summary>
        private static void DeleteEmptyForder()
        {
            // Skipped after a failed load, because the empty in-memory list would match no folder
            // and every vendor folder would be wiped.
            if (loadFailed)
            {
                return;
            }
            List<string> vendorList = GetVendorList();
            string path = Environment.CurrentDirectory + "\\" + MODULE_FOLDER;
            DirectoryInfo moduleFolder = new DirectoryInfo(path);
            DirectoryInfo[] directories = moduleFolder.GetDirectories();
            foreach (DirectoryInfo vendorFolder in directories)
            {
                if (vendorList.IndexOf(vendorFolder.Name) < 0)
                {
                    try
                    {
                        vendorFolder.Delete(recursive: true);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("ModuleLibrary.DeleteEmptyForder: {0}", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Empty or whitespace-only text is read as an empty list. A parse error returns null
        /// instead of throwing, so the caller can tell an empty library from a broken one.
        /// </summary>
        private static List<ModuleItem> LoadJson(string json)
        {
            List<ModuleItem> result = new List<ModuleItem>();
            if (json == null || json.Trim() == "")
            {
                json = "[]";
            }
            try
            {
                result = JsonConvert.DeserializeObject<List<ModuleItem>>(json, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.None
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine("ModuleLibrary.LoadJson: {0}", ex.Message);
                return null;
            }
            return result;
        }

        public static void Save()
        {
            if (loadFailed)
            {
                return;
            }
            string libaryFile = GetLibaryFile();
            using (StreamWriter streamWriter = File.CreateText(libaryFile))
            {
                streamWriter.WriteLine(SaveToString());
            }
        }

        public static void Load()
        {
            string libaryFile = GetLibaryFile();
            string json;
            try
            {
                using (StreamReader streamReader = File.OpenText(libaryFile))
                {
                    json = streamReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ModuleLibrary.Load: {0}", ex.Message);
                // A missing file yields "" and so an empty library that may be saved. A file that
                // exists but can't be read yields null, which marks the load as failed.
                json = File.Exists(libaryFile) ? null : "";
            }
            // A null from LoadJson, from a parse error or a file holding the JSON literal null,
            // also counts as a failed load.
            moduleList = (json == null) ? null : LoadJson(json);
            loadFailed = moduleList == null;
            if (loadFailed)
            {
                moduleList = new List<ModuleItem>();
            }
        }

        private static string GetLibaryFile()
        {
            return Environment.CurrentDirectory + "\\" + LIBRARY_FILE;
        }

        private static void CheckModuleFolder()
        {
            string moduleForder = Environment.CurrentDirectory + "\\" + MODULE_FOLDER;
            Directory.CreateDirectory(moduleForder);
        }

        private static string GetModulePath(string vendorName, string moduleName)
        {
            string vendorFolder = Environment.CurrentDirectory + "\\" + MODULE_FOLDER + "\\" + vendorName;
            Directory.CreateDirectory(vendorFolder);
            return vendorFolder + "\\" + moduleName + ".mdr";
        }

        private static bool IsValidName(string name)
        {
            // Also rejects "." and "..", which contain no invalid characters but would resolve to
            // the module folder itself or its parent.
            return name != null && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != "..";
        }

        private static ModuleItem FindModule(string vendorName, string moduleName)
        {
            return moduleList.Find((ModuleItem x) => x.VendorName == vendorName && x.ModuleName == moduleName);
        }

        public static bool ModuleExists(string vendorName, string moduleName)
        {
            return FindModule(vendorName, moduleName) != null;
        }

        /// <summary>
        /// Names must not be null. An existing entry keeps its stored path and only its file is
        /// replaced.
        /// </summary>
        public static void AddModule(string vendorName, string moduleName, string modulePath)
        {
            if (vendorName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new Exception("厂家名不能包含\\/:*?\"<>|");
            }
            if (moduleName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new Exception("模组名称不能包含\\/:*?\"<>|");
            }
            if (!File.Exists(modulePath))
            {
                throw new Exception("模组文件不存在");
            }
            // Creates the vendor folder as a side effect, before the copy is attempted.
            string libraryPath = GetModulePath(vendorName, moduleName);
            try
            {
                File.Copy(modulePath, libraryPath, overwrite: true);
            }
            catch (Exception ex)
            {
                Console.WriteLine("ModuleLibrary.AddModule: {0}", ex.Message);
                throw new Exception("无法复制模组文件");
            }
            if (FindModule(vendorName, moduleName) == null)
            {
                ModuleItem item = new ModuleItem(vendorName, moduleName, libraryPath);
                moduleList.Add(item);
            }
            Save();
        }

        public static void RemoveModule(string vendorName, string moduleName)
        {
            ModuleItem moduleItem = FindModule(vendorName, moduleName);
            if (moduleItem == null)
            {
                return;
            }
            // A failed delete is only logged. The entry is still removed, so the file may stay
            // behind on disk.
            try
            {
                File.Delete(moduleItem.ModulePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("ModuleLibrary.RemoveModule: {0}", ex.Message);
            }
            moduleList.Remove(moduleItem);
            Save();
        }

        public static void RemoveVendor(string vendorName)
        {
            // Matches are collected first because removing from moduleList while enumerating it
            // would throw InvalidOperationException.
            List<ModuleItem> list = new List<ModuleItem>();
            foreach (ModuleItem module in moduleList)
            {
                if (module.VendorName == vendorName)
                {
                    list.Add(module);
                }
            }
            foreach (ModuleItem item in list)
            {
                try
                {
                    File.Delete(item.ModulePath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("ModuleLibrary.RemoveModule: {0}", ex.Message);
                }
                moduleList.Remove(item);
            }
            Save();
        }

        public static void Export(string file)
        {
            UserWaitForm waitForm = new UserWaitForm();
            waitForm.SetDescription("正在导出模组库...");
            List<Task> tasks = new List<Task>
            {
                new Task(delegate (Callback cb)
                {
                    try
                    {
                        // This archives the library file on disk, not the in-memory list, so it
                        // reflects the last Save.
                        string path = Environment.CurrentDirectory + "\\" + LIBRARY_FILE;
                        string moduleFolder = Environment.CurrentDirectory + "\\" + MODULE_FOLDER;
                        // Encoding.Default for entry names must match the encoding ExtractZip
                        // uses, or non-ASCII vendor and module names will not round-trip.
                        using (ZipFile zipFile = new ZipFile(Encoding.Default))
                        {
                            zipFile.AddFile(path, ".");
                            zipFile.AddDirectory(moduleFolder, MODULE_FOLDER);
                            zipFile.Save(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(">>>> Exception: {0}", ex.Message);
                        cb(succ: false, "导出失败");
                        return;
                    }
                    cb(succ: true, "");
                })
            };
            Util.RunTasks(tasks, delegate (bool ret, object obj)
            {
                // RunTasks may finish on another thread, so closing the form and showing messages
                // are marshalled onto the form's thread.
                waitForm.BeginInvoke((Action)delegate
                {
                    waitForm.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as string);
                    }
                    else
                    {
                        Util.ShowInfoMessage("模组库已保存到" + file);
                    }
                });
            });
            waitForm.ShowDialog();
        }

        public static void Import(string file)
        {
            // Reloading first makes duplicate detection and the final Save work from the current
            // disk state.
            Load();
            List<ModuleItem> zipItem = ExtractZip(file);
            if (zipItem == null)
            {
                return;
            }
            List<ModuleItem> list = SelectIgnoreItems(zipItem);
            if (list == null)
            {
                return;
            }
            int imported = 0;
            foreach (ModuleItem item in list)
            {
                string modulePath = GetModulePath(item.VendorName, item.ModuleName);
                try
                {
                    File.Copy(item.ModulePath, modulePath, overwrite: true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(">>>> Exception: {0}", ex.Message);
                    // A failed copy skips the item without counting it or adding an entry.
                    continue;
                }
                imported++;
                // An existing entry is kept as is. Only its file was overwritten.
                if (FindModule(item.VendorName, item.ModuleName) == null)
                {
                    ModuleItem newItem = new ModuleItem(item.VendorName, item.ModuleName, modulePath);
                    moduleList.Add(newItem);
                }
            }
            Save();
            if (imported <= 0)
            {
                Util.ShowInfoMessage("未导入模组文件");
            }
            else
            {
                Util.ShowInfoMessage("成功导入" + imported + "个模组文件");
            }
        }

        /// <summary>
        /// Returns null on failure. The completion callback sets validItems to null before closing
        /// the form, and ShowDialog only returns after Close, so the return sees that value.
        /// </summary>
        private static List<ModuleItem> ExtractZip(string file)
        {
            UserWaitForm waitForm = new UserWaitForm();
            waitForm.SetDescription("正在分析模组库文件...");
            List<ModuleItem> validItems = new List<ModuleItem>();
            List<Task> tasks = new List<Task>
            {
                new Task(delegate (Callback cb)
                {
                    try
                    {
                        string tempFolder = Util.GetTempFile("__unzip__");
                        // The folder is cleared first so that files left by an earlier import
                        // can't satisfy the File.Exists check below.
                        if (Directory.Exists(tempFolder))
                        {
                            Directory.Delete(tempFolder, recursive: true);
                        }
                        Directory.CreateDirectory(tempFolder);
                        using (ZipFile zipFile = new ZipFile(file, Encoding.Default))
                        {
                            zipFile.ExtractAll(tempFolder);
                        }
                        string path = tempFolder + "\\" + LIBRARY_FILE;
                        string json = "";
                        if (!File.Exists(path))
                        {
                            cb(succ: false, "模组库文件无效");
                        }
                        else
                        {
                            using (StreamReader streamReader = File.OpenText(path))
                            {
                                json = streamReader.ReadToEnd();
                            }
                            List<ModuleItem> list = LoadJson(json) ?? new List<ModuleItem>();
                            foreach (ModuleItem item in list)
                            {
                                string extractedFile = tempFolder + "\\" + item.ModulePath;
                                // An entry is kept only if both names can serve as folder and file
                                // names and its file was actually in the archive. Its path is then
                                // made absolute to the extracted copy for Import to copy from.
                                if (IsValidName(item.VendorName) && IsValidName(item.ModuleName) && File.Exists(extractedFile))
                                {
                                    item.ModulePath = extractedFile;
                                    validItems.Add(item);
                                }
                            }
                            if (validItems.Count <= 0)
                            {
                                cb(succ: false, "模组库文件无效");
                            }
                            else
                            {
                                cb(succ: true, "");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(">>>> Exception: {0}", ex.Message);
                        cb(succ: false, "导入模组失败");
                    }
                })
            };
            Util.RunTasks(tasks, delegate (bool ret, object obj)
            {
                waitForm.BeginInvoke((Action)delegate
                {
                    waitForm.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as string);
                        validItems = null;
                    }
                });
            });
            waitForm.ShowDialog();
            return validItems;
        }

        private static List<ModuleItem> SelectIgnoreItems(List<ModuleItem> items)
        {
            List<int> existedItems = GetExistedItems(items);
            SelectModuleForm selectModuleForm = new SelectModuleForm(items, existedItems);
            DialogResult dialogResult = selectModuleForm.ShowDialog();
            if (dialogResult != DialogResult.OK)
            {
                return null;
            }
            return selectModuleForm.SelectedItems;
        }

        /// <summary>
        /// Returns indexes into items, not into moduleList, for entries already in the library.
        /// </summary>
        private static List<int> GetExistedItems(List<ModuleItem> items)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < items.Count; i++)
            {
                ModuleItem moduleItem = items[i];
                if (FindModule(moduleItem.VendorName, moduleItem.ModuleName) != null)
                {
                    list.Add(i);
                }
            }
            return list;
        }

        /// <summary>
        /// Vendors missing from vendorList get 100000 and sort after all listed ones. For example,
        /// with list [B, A], items with vendors A, C, B end up as B, A, C. List.Sort is not stable,
        /// so the order within one vendor may change.
        /// </summary>
        public static void SortByVendor(List<string> vendorList)
        {
            if (vendorList != null)
            {
                moduleList.Sort(delegate (ModuleItem a, ModuleItem b)
                {
                    int indexA = vendorList.IndexOf(a.VendorName);
                    int indexB = vendorList.IndexOf(b.VendorName);
                    if (indexA < 0)
                    {
                        indexA = 100000;
                    }
                    if (indexB < 0)
                    {
                        indexB = 100000;
                    }
                    return (indexA >= indexB) ? ((indexA <= indexB) ? 0 : 1) : (-1);
                });
                Save();
            }
        }
    }
}
