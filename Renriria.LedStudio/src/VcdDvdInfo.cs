namespace Renriria.LedStudio
{
    public class VcdDvdInfo : WindowInfo
    {
        /// <summary>
        /// Drive root name, such as "D:\".
        /// </summary>
        public string Disk;

        /// <summary>
        /// 创建实例
        /// </summary>
        public static VcdDvdInfo Create()
        {
            var info = new VcdDvdInfo
            {
                Title = "VCD/DVD", Disk = ""
            };
            return info;
        }
    }
}
