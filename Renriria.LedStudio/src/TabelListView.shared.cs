/*
 * A right-click menu for editing a table, with items for table properties and for inserting and
 * deleting rows and columns. Each item's click raises its own matching event, and a click with no
 * subscriber does nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Renriria.LedStudio
{
	public class TableMenu : ContextMenuStrip
	{
		public event Action OnConfigTable;
		public event Action OnAddRow;
		public event Action OnAddColumn;
		public event Action OnRemoveRow;
		public event Action OnRemoveColumn;

        public TableMenu() : base()
        {
    		// Each handler checks for subscribers before invoking, so clicking an item nobody
    		// listens to is harmless.
    		this.menuConfigTable = new ToolStripMenuItem("表格属性", null, new EventHandler((o, e) => { if (OnConfigTable != null) OnConfigTable(); }));
            this.menuAddRow = new ToolStripMenuItem      ("插入行",  null, new EventHandler((o, e) => { if (OnAddRow != null) OnAddRow(); }));
            this.menuAddColumn = new ToolStripMenuItem   ("插入列",  null, new EventHandler((o, e) => { if (OnAddColumn != null) OnAddColumn(); }));
            this.menuRemoveRow = new ToolStripMenuItem   ("删除行",  null, new EventHandler((o, e) => { if (OnRemoveRow != null) OnRemoveRow(); }));
            this.menuRemoveColumn = new ToolStripMenuItem("删除列",  null, new EventHandler((o, e) => { if (OnRemoveColumn != null) OnRemoveColumn(); }));
            // The menu lists its items top to bottom in the order they are added here.
            this.Items.Add(menuConfigTable);
            this.Items.Add(menuAddRow);
            this.Items.Add(menuAddColumn);
            this.Items.Add(menuRemoveRow);
            this.Items.Add(menuRemoveColumn);
        }
        
		private ToolStripMenuItem menuConfigTable;
		private ToolStripMenuItem menuAddRow;
		private ToolStripMenuItem menuAddColumn;
		private ToolStripMenuItem menuRemoveRow;
		private ToolStripMenuItem menuRemoveColumn;
	}
}
