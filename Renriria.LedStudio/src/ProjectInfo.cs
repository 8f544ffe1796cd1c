/*
 * Holds a whole project: one notice object and a list of canvases, each with an integer Id and a
 * rectangle set through SetRect. The factories build a project with a given number of canvases,
 * placed either in a two-column grid or at rectangles the caller supplies. They go through
 * AddCanvas, so every Id comes from GetNextAvailableId. The project round-trips through Json.NET
 * with TypeNameHandling.Auto. On load, every $type name passes through ProjectTypeBinder, which
 * resolves the name and accepts only the type families checked in IsAllowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Drawing;
namespace Renriria.LedStudio
{
    public class ProjectInfo
    {   
        public NoticeInfo Noticeinfo = NoticeInfo.Create();

        public List<CanvasInfo> CanvasInfos = new List<CanvasInfo>();

        /// 往canvas列表中添加一个canvas，返回该canvas  
        public CanvasInfo AddCanvas(string title)
        {
            CanvasInfo canvasInfo = new CanvasInfo();
            // An Id is the highest existing Id plus 1, so removing the highest canvas frees its Id
            // for reuse. With Ids 1, 2 and 3, removing 3 makes the next Id 3, while removing 2
            // makes it 4.
            canvasInfo.Id = GetNextAvailableId();
            canvasInfo.Title = title;
            CanvasInfos.Add(canvasInfo);
            return canvasInfo;
        }
        /// 删除某id的canvas  
        public void RemoveCanvas(int id)
        {
            // An unknown Id throws here, whereas List.Remove on its own would just return false.
            CanvasInfo canvasInfo = CanvasInfos.Find(x => x.Id == id);
            if (canvasInfo == null)
            {
                throw new Exception("Cannot find canvas: " + id);
            }
            CanvasInfos.Remove(canvasInfo);
        }
        /// 得到canvas的总数  
        public int GetCanvasCount()
        {
            return CanvasInfos.Count;
        }
        /// 根据canvas的索引得到canvas对象  
        public CanvasInfo GetCanvasByIndex(int index)
        {
            if (index < 0 || index >= CanvasInfos.Count)
            {
                throw new Exception("Index is out of range");
            }
            return CanvasInfos[index];
        }
        /// 根据canvas的id得到canvas对象  
        public CanvasInfo GetCanvasById(int id)
        {
            CanvasInfo canvasInfo = CanvasInfos.Find(x => x.Id == id);
            if (canvasInfo == null)
            {
                throw new Exception("Cannot find canvas: " + id);
            }
            return canvasInfo;
        }
        /// 获取下一个可用的canvas id  
        private int GetNextAvailableId()
        {
            // Starting from 0 makes an empty list yield Id 1, and Ids of 0 or below never raise
            // the result.
            int maxId = 0;
            foreach (CanvasInfo info in CanvasInfos)
            {
                if (maxId < info.Id)
                {
                    maxId = info.Id;
                }
            }
            return (maxId + 1);
        }

        #region 创建工程
        /// 初始化 project 并往其中添加一个canvas  
        public static ProjectInfo Create()
        {
            return Create(1);
        }

        /// <summary>
        /// Gives the grid slot the next canvas would take, using the same two-column layout as
        /// Create(int). A count of 3 gives column 1, row 1, so x = CANVAS_WIDTH + 10 and y =
        /// CANVAS_HEIGHT + 10. The slot depends only on the canvas count, not on rectangles already
        /// in use.
        /// </summary>
        public Rectangle GetFreeRect()
        {
            int w = Constants.CANVAS_WIDTH;
            int h = Constants.CANVAS_HEIGHT;
            int dx = 10;  // deltaX
            int dy = 10;  // deltaY
            int cols = 2;  // 改了这个值 可以控制自动添加新屏时是按列排列还是按行排列
            int index = GetCanvasCount();
            // 设置虚拟窗口位置、尺寸
            int x = (index % cols) * (w + dx);
            int y = (index / cols) * (h + dy);
            Rectangle rect = new Rectangle(x, y, w, h);
            return rect;
        }

        public static ProjectInfo Create(int num)
        {
            // The count must lie between CANVAS_MIN_COUNT and CANVAS_MAX_COUNT, inclusive at both
            // ends.
            if (num < Constants.CANVAS_MIN_COUNT || num > Constants.CANVAS_MAX_COUNT)
            {
                throw new Exception("Invlid canvas num: " + num);
            }
            ProjectInfo project = new ProjectInfo();
            int w = Constants.CANVAS_WIDTH;
            int h = Constants.CANVAS_HEIGHT;
            int dx = 10;  // deltaX
            int dy = 10;  // deltaY
            int cols = 2;  // 改了这个值 可以控制自动添加新屏时是按列排列还是按行排列
            for (int i = 0; i < num; ++i)
            {
                // Titles carry a 1-based number. Because the project starts empty, the Ids from
                // AddCanvas also run 1, 2, 3 in step with the titles.
                CanvasInfo canvas = project.AddCanvas("LED屏" + (i + 1));

                // 设置虚拟窗口位置、尺寸
                int x = (i % cols) * (w + dx);
                int y = (i / cols) * (h + dy);
                canvas.SetRect(x, y, w, h);
            }
            return project;
        }
        /// 初始化 project 并往其中添加若干个canvas  新建工程时能够创建多屏多窗口
        public static ProjectInfo Create(List<GlobalCanvasInfos> CanvasList)
        {
            // A null list throws NullReferenceException here, before the range check.
            if (CanvasList.Count < Constants.CANVAS_MIN_COUNT || CanvasList.Count > Constants.CANVAS_MAX_COUNT)
            {
                throw new Exception("Invlid canvas num: " + CanvasList.Count);
            }
            ProjectInfo project = new ProjectInfo();

            for (int i = 0; i < CanvasList.Count; i++)
            {
                CanvasInfo canvas = project.AddCanvas("LED屏" + (i+1));

                // 设置虚拟窗口位置、尺寸
                canvas.SetRect(CanvasList[i].x, CanvasList[i].y, CanvasList[i].Width, CanvasList[i].Height);
            }
            return project;
        }
        #endregion
        #region 工程支持JSON解析 

        public string SaveToString()
        {
            // TypeNameHandling.Auto writes a $type entry only where an object's runtime type
            // differs from its declared type. LoadFromString needs those entries to rebuild the
            // same subclasses.
            var data = JsonConvert.SerializeObject(this, new JsonSerializerSettings()
            {
                Formatting = Newtonsoft.Json.Formatting.Indented,
                TypeNameHandling = TypeNameHandling.Auto,
            });
            return data;
        }
        public static ProjectInfo LoadFromString(string json)
        {
            // Loading uses Auto as well, so the $type entries are read back, and the binder checks
            // each one.
            var project = JsonConvert.DeserializeObject<ProjectInfo>(json, new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Auto,
                Binder = new ProjectTypeBinder(),
            });
            return project;
        }

        // 只允许工程自身的类型和基础集合类型
        private class ProjectTypeBinder : DefaultSerializationBinder
        {
            /// <summary>
            /// The base binder resolves the name first, and only a type that passes IsAllowed is
            /// returned. Any other type stops the load with a JsonSerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (IsAllowed(type))
                {
                    return type;
                }
                throw new JsonSerializationException("Type is not allowed: " + typeName);
            }

            /// <summary>
            /// Checks recursively: an array by its element type, and a closed generic by its
            /// definition and each type argument. List&lt;CanvasInfo&gt; passes because
            /// List&lt;&gt; is in System.Collections.Generic and CanvasInfo is in this assembly.
            /// Dictionary&lt;string, object&gt; fails on object, which is neither string nor a
            /// System value type.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type == null)
                {
                    return false;
                }
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                {
                    if (!IsAllowed(type.GetGenericTypeDefinition()))
                    {
                        return false;
                    }
                    foreach (Type arg in type.GetGenericArguments())
                    {
                        if (!IsAllowed(arg))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                if (type.Assembly == typeof(ProjectInfo).Assembly)
                {
                    return true;
                }
                if (type.Namespace == "System.Collections.Generic")
                {
                    return true;
                }
                if (type == typeof(string) || (type.Namespace == "System" && type.IsValueType))
                {
                    return true;
                }
                // Value types from the assembly that defines Color, such as Color itself, are
                // accepted, but reference types from that assembly are not.
                return type.Assembly == typeof(Color).Assembly && type.IsValueType;
            }
        }
        #endregion
    }

}
