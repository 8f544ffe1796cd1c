/*
 * A window entry for a stream URL, whose factory sets a default title and an empty URL.
 */
namespace Renriria.LedStudio
{
    public class StreamMediaInfo : WindowInfo
    {
        public string Url;

        /// <summary>
        /// 创建实例
        /// </summary>
        public static StreamMediaInfo Create()
        {
            var info = new StreamMediaInfo
            {
                Title = "流媒体", Url = ""
            };
            return info;
        }
    }
}
