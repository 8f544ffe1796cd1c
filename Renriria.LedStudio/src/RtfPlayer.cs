namespace Renriria.LedStudio
{
    /// <summary>
    /// RTF文档播放器：RichTextRenderer renders each text item into panel-sized pages and hands them
    /// here; PagePlayer shows them one by one with the item's enter effect.
    /// </summary>
    public class RtfPlayer : PagePlayer, IRtfPlayer
    {
    }
}
