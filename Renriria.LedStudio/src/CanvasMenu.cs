using System;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class CanvasMenu : ContextMenuStrip
    {
        /// <summary>
        /// Canvas that receives every menu command; stays null until Initialize runs, so any item
        /// clicked before then throws a NullReferenceException in its handler.
        /// </summary>
        private LedCanvas canvas;
        /// <summary>
        /// Display window passed as the argument to each canvas command, naming which window the
        /// layer, location or size change applies to; Initialize can be called again to point the
        /// same menu at another window.
        /// </summary>
        private DisplayWindow window;

        /// <summary>
        /// Parent "层次" (layer) item; it has no click handler of its own and only opens the four
        /// layer-order sub-items.
        /// </summary>
        private ToolStripMenuItem menuLayer;
        private ToolStripMenuItem menuLayerUp;
        private ToolStripMenuItem menuLayerDown;
        private ToolStripMenuItem menuLayerTop;
        private ToolStripMenuItem menuLayerBottom;

        /// <summary>
        /// Parent "位置" (location) item whose drop-down holds the seven placement commands.
        /// </summary>
        private ToolStripMenuItem menuLocation;
        private ToolStripMenuItem menuLocationCenter;
        private ToolStripMenuItem menuLocationHCenter;
        private ToolStripMenuItem menuLocationVCenter;
        private ToolStripMenuItem menuLocationLeft;
        private ToolStripMenuItem menuLocationRight;
        private ToolStripMenuItem menuLocationTop;
        private ToolStripMenuItem menuLocationBottom;

        /// <summary>
        /// Parent "大小" (size) item whose drop-down holds one full-screen command plus four
        /// horizontal and four vertical size commands.
        /// </summary>
        private ToolStripMenuItem menuSize;
        private ToolStripMenuItem menuSizeFull;
        private ToolStripMenuItem menuSizeH1;
        private ToolStripMenuItem menuSizeH2;
        private ToolStripMenuItem menuSizeH3;
        private ToolStripMenuItem menuSizeH4;
        private ToolStripMenuItem menuSizeV1;
        private ToolStripMenuItem menuSizeV2;
        private ToolStripMenuItem menuSizeV3;
        private ToolStripMenuItem menuSizeV4;
        /// <summary>
        /// Builds all items when the menu is constructed, but clicks stay unusable until Initialize
        /// supplies the canvas and window.
        /// </summary>
        public CanvasMenu() : base()
        {
            // Items.Add appends, so this call order fixes the top-level order the user sees: size
            // first, then location, then layer.
            AddSizeMenu();
            AddLocationMenu();
            AddLayerMenu();
        }

        /// <summary>
        /// Stores the targets used by every handler; it does no validation, so passing null defers
        /// the failure to the first click.
        /// </summary>
        public void Initialize(LedCanvas canvas, DisplayWindow window)
        {
            this.canvas = canvas;
            this.window = window;
        }

        private void AddDivider()
        {
            Items.Add(new ToolStripSeparator());
        }

        private void AddLayerMenu()
        {
            // Each item is created with the text, image and click-handler constructor; no image is
            // set, and the handler is bound here, so the handler method must exist before the item
            // is built.
            menuLayerUp = new ToolStripMenuItem("上移一层", null, OnMenuLayerUp);
            menuLayerDown = new ToolStripMenuItem("下移一层", null, OnMenuLayerDown);
            menuLayerTop = new ToolStripMenuItem("置于顶层", null, OnMenuLayerTop);
            menuLayerBottom = new ToolStripMenuItem("置于底层", null, OnMenuLayerBottom);
            // The constructor that takes a ToolStripItem array puts the items into this item's
            // drop-down in array order, so reordering the array reorders the submenu.
            menuLayer = new ToolStripMenuItem("层次", null, new ToolStripItem[] {
                menuLayerUp, menuLayerDown, menuLayerTop, menuLayerBottom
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
            menuLocation = new ToolStripMenuItem("位置", null, new ToolStripItem[] {
                menuLocationCenter, menuLocationHCenter, menuLocationVCenter, menuLocationLeft,
                menuLocationRight, menuLocationTop, menuLocationBottom
            });
            Items.Add(menuLocation);
        }

        private void AddSizeMenu()
        {
            // In the size submenu the number in each field name matches its label: 1 is full width
            // or height, and 2, 3 and 4 are 1/2, 1/3 and 1/4, so H3 is "水平1/3" (horizontal one
            // third).
            menuSizeFull = new ToolStripMenuItem("全屏", null, OnMenuSizeFull);
            menuSizeH1 = new ToolStripMenuItem("水平全屏", null, OnMenuSizeH1);
            menuSizeH2 = new ToolStripMenuItem("水平1/2", null, OnMenuSizeH2);
            menuSizeH3 = new ToolStripMenuItem("水平1/3", null, OnMenuSizeH3);
            menuSizeH4 = new ToolStripMenuItem("水平1/4", null, OnMenuSizeH4);
            menuSizeV1 = new ToolStripMenuItem("垂直全屏", null, OnMenuSizeV1);
            menuSizeV2 = new ToolStripMenuItem("垂直1/2", null, OnMenuSizeV2);
            menuSizeV3 = new ToolStripMenuItem("垂直1/3", null, OnMenuSizeV3);
            menuSizeV4 = new ToolStripMenuItem("垂直1/4", null, OnMenuSizeV4);
            menuSize = new ToolStripMenuItem("大小", null, new ToolStripItem[] {
                menuSizeFull, menuSizeH1, menuSizeH2, menuSizeH3, menuSizeH4,
                menuSizeV1, menuSizeV2, menuSizeV3, menuSizeV4
            });
            Items.Add(menuSize);
        }

        /// <summary>
        /// Every handler ignores sender and e and forwards to the canvas method with the same name,
        /// passing the stored window; the canvas does all the work.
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

        /// <summary>
        /// The three centering commands differ by axis: center on both axes, horizontal only
        /// (HCenter) and vertical only (VCenter).
        /// </summary>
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

        /// <summary>
        /// Full-screen size command on both axes; H1 and V1 below cover only the width or the
        /// height.
        /// </summary>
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
        /// <summary>
        /// Last size handler, the vertical one-quarter command; to add a size option, create its
        /// item in AddSizeMenu, list it in the submenu array and add a matching forwarding handler
        /// here.
        /// </summary>
        private void OnMenuSizeV4(object sender, EventArgs e)
        {
            canvas.OnMenuSizeV4(window);
        }
    }
}
