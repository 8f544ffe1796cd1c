/*
 * A right-click menu for the LED canvas in which each item forwards to a handler of the same name
 * on SimpleLedCanvas, passing the display window the menu was opened for. The constructor builds
 * the item tree once. Initialize must then be called with the canvas and the target window before
 * the menu is shown, because the click handlers read those two fields. A null window disables the
 * window-specific groups, while the canvas-level items stay enabled. Initialize also rebuilds the
 * window-selection submenu from the canvas's current window list and sets both lock check marks
 * from the stored state.
 */
using System;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Derives from ContextMenuStrip so it can be used wherever a context menu is expected; every
    /// item goes into the inherited Items collection.
    /// </summary>
    public class SimpleCanvasMenu : ContextMenuStrip
    {
        /// <summary>
        /// Target of every action; set by Initialize.
        /// </summary>
        SimpleLedCanvas canvas;
        /// <summary>
        /// Window the menu acts on, or null when there is none; passed as the target of the
        /// window-specific actions.
        /// </summary>
        SimpleDisplayWindow window;

        /// <summary>
        /// Group parents are kept as fields so Initialize can enable or disable a whole group
        /// through one item.
        /// </summary>
        ToolStripMenuItem menuLayer;
        ToolStripMenuItem menuLayerUp;
        ToolStripMenuItem menuLayerDown;
        ToolStripMenuItem menuLayerTop;
        ToolStripMenuItem menuLayerBottom;

        ToolStripMenuItem menuLocation;
        ToolStripMenuItem menuLocationCenter;
        ToolStripMenuItem menuLocationHCenter;
        ToolStripMenuItem menuLocationVCenter;
        ToolStripMenuItem menuLocationLeft;
        ToolStripMenuItem menuLocationRight;
        ToolStripMenuItem menuLocationTop;
        ToolStripMenuItem menuLocationBottom;

        ToolStripMenuItem menuSize;
        ToolStripMenuItem menuSizeFull;
        ToolStripMenuItem menuSizeH1;
        ToolStripMenuItem menuSizeH2;
        ToolStripMenuItem menuSizeH3;
        ToolStripMenuItem menuSizeH4;
        ToolStripMenuItem menuSizeV1;
        ToolStripMenuItem menuSizeV2;
        ToolStripMenuItem menuSizeV3;
        ToolStripMenuItem menuSizeV4;

        /// <summary>
        /// Its dropdown is left empty here and filled by UpdateSelectMenu on each Initialize.
        /// </summary>
        ToolStripMenuItem menuSelect;

        ToolStripMenuItem menuDelete;
        ToolStripMenuItem menuDeleteAll;

        ToolStripMenuItem menuWindowSetting;
        ToolStripMenuItem menuCanvasSetting;

        /// <summary>
        /// These act as toggles: Initialize sets their Checked state from the model, and a click
        /// flips it.
        /// </summary>
        ToolStripMenuItem menuLockWindow;
        ToolStripMenuItem menuLockCanvas;

        /// <summary>
        /// The top-level order follows these calls: select, size, location, layer, delete, locks,
        /// settings, with separators between groups. No canvas or window is attached yet, so the
        /// menu must not be shown before Initialize.
        /// </summary>
        public SimpleCanvasMenu()
        {
            AddSelectMenu();
            AddDivider();
            AddSizeMenu();
            AddLocationMenu();
            AddLayerMenu();
            AddDivider();
            AddDeleteMenu();
            AddDivider();
            AddLockWindowMenu();
            AddLockCanvasMenu();
            AddDivider();
            AddWindowSettingMenu();
            AddCanvasSettingMenu();
        }

        /// <summary>
        /// Can be called again with another window, so it sets every flag both ways; this
        /// re-enables groups that an earlier call with a null window disabled.
        /// </summary>
        public void Initialize(SimpleLedCanvas canvas, SimpleDisplayWindow window)
        {
            this.canvas = canvas;
            this.window = window;

            // With no window, the layer, location, size, delete-one, window-setting and
            // window-lock items are turned off, and the lock check is cleared. Delete-all, select,
            // lock-canvas and canvas-setting stay usable.
            if (window == null)
            {
                menuLayer.Enabled = false;
                menuLocation.Enabled = false;
                menuSize.Enabled = false;
                menuDelete.Enabled = false;
                menuWindowSetting.Enabled = false;
                menuLockWindow.Enabled = false;
                menuLockWindow.Checked = false;
            }
            else
            {
                menuLayer.Enabled = true;
                menuLocation.Enabled = true;
                menuSize.Enabled = true;
                menuDelete.Enabled = true;
                menuWindowSetting.Enabled = true;
                menuLockWindow.Enabled = true;
                menuLockWindow.Checked = window.IsLocked;
            }

            // Runs on both branches, so canvas must be non-null here.
            menuLockCanvas.Checked = canvas.IsLocked;

            // Runs last so the check mark in the select list matches the window just stored.
            UpdateSelectMenu();
        }

        private void AddDivider()
        {
            Items.Add(new ToolStripSeparator());
        }

        private void AddLayerMenu()
        {

            // Each item is built with its click handler, so no separate event wiring is needed.
            menuLayerUp = new ToolStripMenuItem("上移一层", null, OnMenuLayerUp);
            menuLayerDown = new ToolStripMenuItem("下移一层", null, OnMenuLayerDown);
            menuLayerTop = new ToolStripMenuItem("置于顶层", null, OnMenuLayerTop);
            menuLayerBottom = new ToolStripMenuItem("置于底层", null, OnMenuLayerBottom);

            // The overload that takes an item array makes these items the dropdown children of the
            // group item.
            menuLayer = new ToolStripMenuItem("窗口层次", null, new ToolStripMenuItem[]{
                menuLayerUp,
                menuLayerDown,
                menuLayerTop,
                menuLayerBottom,
            });

            Items.Add(menuLayer);
        }

        private void AddLocationMenu()
        {
            menuLocationCenter = new ToolStripMenuItem("居中放置", null, OnMenuLocationCenter);
            menuLocationHCenter = new ToolStripMenuItem("水平居中", null, OnMenuLocationHCenter);
            menuLocationVCenter = new ToolStripMenuItem("垂直居中", null, OnMenuLocationVCenter);
            menuLocationLeft = new ToolStripMenuItem("靠左放置", null, OnMenuLocationLeft);
            menuLocationRight = new ToolStripMenuItem("靠右放置", null, OnMenuLocationRight);
            menuLocationTop = new ToolStripMenuItem("靠上放置", null, OnMenuLocationTop);
            menuLocationBottom = new ToolStripMenuItem("靠下放置", null, OnMenuLocationBottom);

            menuLocation = new ToolStripMenuItem("窗口位置", null, new ToolStripMenuItem[]{
                menuLocationCenter,
                menuLocationHCenter,
                menuLocationVCenter,
                menuLocationLeft,
                menuLocationRight,
                menuLocationTop,
                menuLocationBottom,
            });

            Items.Add(menuLocation);
        }

        private void AddSizeMenu()
        {
            menuSizeFull = new ToolStripMenuItem("全屏", null, OnMenuSizeFull);
            menuSizeH1 = new ToolStripMenuItem("水平全屏", null, OnMenuSizeH1);
            menuSizeH2 = new ToolStripMenuItem("水平1/2", null, OnMenuSizeH2);
            menuSizeH3 = new ToolStripMenuItem("水平1/3", null, OnMenuSizeH3);
            menuSizeH4 = new ToolStripMenuItem("水平1/4", null, OnMenuSizeH4);
            menuSizeV1 = new ToolStripMenuItem("垂直全屏", null, OnMenuSizeV1);
            menuSizeV2 = new ToolStripMenuItem("垂直1/2", null, OnMenuSizeV2);
            menuSizeV3 = new ToolStripMenuItem("垂直1/3", null, OnMenuSizeV3);
            menuSizeV4 = new ToolStripMenuItem("垂直1/4", null, OnMenuSizeV4);

            menuSize = new ToolStripMenuItem("窗口大小", null, new ToolStripMenuItem[]{
                menuSizeFull,
                menuSizeH1,
                menuSizeH2,
                menuSizeH3,
                menuSizeH4,
                menuSizeV1,
                menuSizeV2,
                menuSizeV3,
                menuSizeV4,
            });

            Items.Add(menuSize);
        }

        private void AddSelectMenu()
        {
            menuSelect = new ToolStripMenuItem("选择窗口", null, new ToolStripMenuItem[]{

            });

            Items.Add(menuSelect);
        }

        private void AddDeleteMenu()
        {
            // The & marks the next letter as the item's keyboard access key.
            menuDelete = new ToolStripMenuItem("删除窗口(&D)", null, OnDeleteWindow);
            Items.Add(menuDelete);

            menuDeleteAll = new ToolStripMenuItem("删除所有窗口(&A)", null, OnDeleteAllWindows);
            Items.Add(menuDeleteAll);
        }

        private void AddWindowSettingMenu()
        {
            menuWindowSetting = new ToolStripMenuItem("窗口设置(&W)", null, OnMenuWindowSetting);
            Items.Add(menuWindowSetting);
        }

        private void AddCanvasSettingMenu()
        {
            menuCanvasSetting = new ToolStripMenuItem("画布设置(&C)", null, OnMenuCanvasSetting);
            Items.Add(menuCanvasSetting);
        }

        private void AddLockWindowMenu()
        {
            menuLockWindow = new ToolStripMenuItem("锁定窗口(&L)", null, OnMenuLockWindow);
            Items.Add(menuLockWindow);
        }

        private void AddLockCanvasMenu()
        {
            menuLockCanvas = new ToolStripMenuItem("锁定画布(&K)", null, OnMenuLockCanvas);
            Items.Add(menuLockCanvas);
        }

        /// <summary>
        /// Rebuilds the select list from scratch; clearing first keeps items from an earlier
        /// Initialize from piling up. Does nothing when no canvas is set.
        /// </summary>
        private void UpdateSelectMenu()
        {
            if (canvas == null)
            {
                return;
            }

            menuSelect.DropDownItems.Clear();

            // Windows are listed in the canvas's index order, 0 to count-1; with zero windows the
            // submenu stays empty.
            int count = canvas.GetWindowCount();

            for (int i = 0; i < count; i++)
            {
                SimpleDisplayWindow currentWindow = canvas.GetWindowByIndex(i);
                string title = currentWindow.Title;

                // The handler reads the id from the clicked item's Tag, not from the loop
                // variable, so each item selects its own window; an item whose Tag is 7 calls
                // OnMenuSelectWindow(7).
                EventHandler eventClick = (o, e) =>
                {
                    ToolStripMenuItem item = o as ToolStripMenuItem;
                    if (item != null)
                    {
                        // The unboxing cast relies on Tag having been set to the int Id further
                        // below.
                        int id = (int)item.Tag;
                        OnMenuSelectWindow(id);
                    }
                };

                ToolStripMenuItem windowMenu = new ToolStripMenuItem(title, null, eventClick);
                windowMenu.Tag = currentWindow.Id;
                menuSelect.DropDownItems.Add(windowMenu);

                // Compared by reference, so only the window this menu was opened for gets a check
                // mark.
                if (currentWindow == window)
                {
                    windowMenu.Checked = true;
                }
            }
        }

        #region Action
        /// <summary>
        /// Each handler in this region passes the stored window to the canvas; the window-specific
        /// items are disabled when window is null.
        /// </summary>
        private void OnMenuLayerUp(object sender, EventArgs e)
        {
            canvas.OnMenuLayerUp(window);
        }

        private void OnMenuLayerDown(object sender, EventArgs e)
        {
            canvas.OnMenuLayerDown(window);
        }

        private void OnMenuLayerTop(object sender, EventArgs e)
        {
            canvas.OnMenuLayerTop(window);
        }

        private void OnMenuLayerBottom(object sender, EventArgs e)
        {
            canvas.OnMenuLayerBottom(window);
        }


        private void OnMenuLocationCenter(object sender, EventArgs e)
        {
            canvas.OnMenuLocationCenter(window);
        }

        private void OnMenuLocationHCenter(object sender, EventArgs e)
        {
            canvas.OnMenuLocationHCenter(window);
        }

        private void OnMenuLocationVCenter(object sender, EventArgs e)
        {
            canvas.OnMenuLocationVCenter(window);
        }

        private void OnMenuLocationLeft(object sender, EventArgs e)
        {
            canvas.OnMenuLocationLeft(window);
        }

        private void OnMenuLocationRight(object sender, EventArgs e)
        {
            canvas.OnMenuLocationRight(window);
        }

        private void OnMenuLocationTop(object sender, EventArgs e)
        {
            canvas.OnMenuLocationTop(window);
        }

        private void OnMenuLocationBottom(object sender, EventArgs e)
        {
            canvas.OnMenuLocationBottom(window);
        }


        private void OnMenuSizeFull(object sender, EventArgs e)
        {
            canvas.OnMenuSizeFull(window);
        }

        private void OnMenuSizeH1(object sender, EventArgs e)
        {
            canvas.OnMenuSizeH1(window);
        }

        private void OnMenuSizeH2(object sender, EventArgs e)
        {
            canvas.OnMenuSizeH2(window);
        }

        private void OnMenuSizeH3(object sender, EventArgs e)
        {
            canvas.OnMenuSizeH3(window);
        }

        private void OnMenuSizeH4(object sender, EventArgs e)
        {
            canvas.OnMenuSizeH4(window);
        }

        private void OnMenuSizeV1(object sender, EventArgs e)
        {
            canvas.OnMenuSizeV1(window);
        }

        private void OnMenuSizeV2(object sender, EventArgs e)
        {
            canvas.OnMenuSizeV2(window);
        }

        private void OnMenuSizeV3(object sender, EventArgs e)
        {
            canvas.OnMenuSizeV3(window);
        }

        private void OnMenuSizeV4(object sender, EventArgs e)
        {
            canvas.OnMenuSizeV4(window);
        }

        private void OnDeleteWindow(object sender, EventArgs e)
        {
            canvas.OnMenuDeleteWindow(window);
        }

        private void OnDeleteAllWindows(object sender, EventArgs e)
        {
            // Not tied to a window, so no window is passed.
            canvas.OnMenuDeleteAllWindows();
        }

        private void OnMenuWindowSetting(object sender, EventArgs e)
        {
            canvas.OnMenuWindowSetting(window);
        }

        private void OnMenuCanvasSetting(object sender, EventArgs e)
        {
            // This item stays enabled without a window, so window may be null here.
            canvas.OnMenuCanvasSetting(window);
        }

        private void OnMenuSelectWindow(int id)
        {
            // Selection goes by window id rather than by reference.
            canvas.OnMenuSelectWindow(id);
        }

        private void OnMenuLockWindow(object sender, EventArgs e)
        {
            // CheckOnClick is not set on this item, so the check is flipped by hand first; the
            // canvas then gets the new state the user now sees.
            menuLockWindow.Checked = !menuLockWindow.Checked;
            canvas.OnMenuLockWindow(window, menuLockWindow.Checked);
        }

        private void OnMenuLockCanvas(object sender, EventArgs e)
        {
            menuLockCanvas.Checked = !menuLockCanvas.Checked;
            canvas.OnMenuLockCanvas(menuLockCanvas.Checked);
        }

        #endregion
    }
}
