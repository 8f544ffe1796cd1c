namespace Renriria.LedStudio
{
    /// <summary>
    /// 电子表格播放器：TableRenderer draws each table item into pages with the title repeated on
    /// every page; PagePlayer shows them one by one with the item's enter effect.
    /// </summary>
    public class TablePlayer : PagePlayer, ITablePlayer
    {
    }
}
