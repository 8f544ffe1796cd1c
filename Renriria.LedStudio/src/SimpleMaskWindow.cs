namespace Renriria.LedStudio
{
    /// <summary>
    /// 简易模式画布锁定时的遮罩窗口。
    /// The mask of MaskForm laid over a locked simple canvas; drag and drop events are raised on
    /// it, and the canvas subscribes to them to handle drops as its own.
    /// </summary>
    public class SimpleMaskWindow : MaskForm
    {
        public SimpleMaskWindow()
        {
            this.Name = "SimpleMaskWindow";
            this.Text = "SimpleMaskWindow";
        }
    }
}
