/*
 * A BoxNode places a grid of modules at (x, y). It stores the used columns and rows and the
 * maximum columns and rows. Its size, edges and tag are derived on read and skipped by JSON
 * serialization. realX and realY shift the origin back when the grid fills right to left or bottom
 * to top, so the full maxCol by maxRow area is covered. Hit and overlap tests use the used size w
 * by h.
 */
using Newtonsoft.Json;

namespace LorleDex
{
	public class ModuleNode
	{
		public int x;
		public int y;
		public int w;
		public int h;
	}

	public class BoxNode
	{
		public int x;
		public int y;
		public int moduleWidth;
		public int moduleHeight;
		public int moduleCol;
		public int moduleRow;

		public int maxCol;
		public int maxRow;
		public int groupNum;
		public int sectorNum;

		public int px;
		public int id;
		public string modulePath;
		public ModuleDirection moduleDirection;

		public string lastBdtTag;

		// Calculated fields
		[JsonIgnore] public int w { get { return moduleCol * moduleWidth;} }
		/// <summary>
		/// w and h cover only the used columns and rows. For example, moduleCol = 3 and moduleWidth
		/// = 64 give w = 192.
		/// </summary>
		[JsonIgnore] public int h { get { return moduleRow * moduleHeight;} }
		[JsonIgnore] public int right { get { return x + w; } }
		[JsonIgnore] public int bottom { get { return y + h; } }
		/// <summary>
		/// Joins the layout settings into one comma-separated string, in the same form as the
		/// lastBdtTag stored by Create.
		/// </summary>
		[JsonIgnore] public string bdtTag { get { return string.Format ("{0},{1},{2},{3},{4}", moduleWidth, moduleHeight, maxCol, maxRow, moduleDirection); } }

		[JsonIgnore]
		public int realX {
			get { 
				switch (moduleDirection) {
				case ModuleDirection.RightToLeft:
					// When the grid grows leftward, x is taken as the used area's left edge, so
					// the full area starts further left. For example, maxCol = 4, moduleCol = 3
					// and moduleWidth = 64 give realX = x - 64.
					return x - (maxCol - moduleCol) * moduleWidth;
				default:
					return x;
				}
			}
		}

		[JsonIgnore]
		public int realY {
			get { 
				switch (moduleDirection) {
				case ModuleDirection.BottomToUp:
					// This is the vertical counterpart of realX, used when rows are filled upward
					// from y.
					return y - (maxRow - moduleRow) * moduleHeight;
				default:
					return y;
				}
			}
		}

		/// <summary>
		/// These are the full-capacity sizes, in contrast to w and h, which cover only the used
		/// modules.
		/// </summary>
		[JsonIgnore] public int realW { get { return moduleWidth * maxCol;} }
		[JsonIgnore] public int realH { get { return moduleHeight * maxRow;} }

		public static BoxNode Create(
			int x, int y, int moduleWidth, int moduleHeight, 
			int moduleCol, int moduleRow,
			int px, int id, string modulePath,
			ModuleDirection moduleDirection, 
			int maxCol, int maxRow, int groupNum, int sectorNum,
			string tag = ""
		) {
			return new BoxNode {
				x = x,
				y = y,
				moduleWidth = moduleWidth,
				moduleHeight = moduleHeight,
				moduleCol = moduleCol,
				moduleRow = moduleRow,

				px = px,
				id = id,
				modulePath = modulePath,
				moduleDirection = moduleDirection,

				maxCol = maxCol,
				maxRow = maxRow,
				groupNum = groupNum,
				sectorNum = sectorNum,

				lastBdtTag = tag,
			};
		}

		/// <summary>
		/// The range is half-open: a point on the left or top edge is inside, but one on right or
		/// bottom is not.
		/// </summary>
		public bool IsUnderPos(int posX, int posY) {
			return (posX >= x) && (posX < x + w) && (posY >= y) && (posY < y + h);
		}

		/// <summary>
		/// This is an inclusive overlap test, so a box that only touches the rectangle's edge still
		/// counts as inside.
		/// </summary>
		public bool IsInsideRect(int x0, int y0, int x1, int y1) {
			bool horLine = right >= x0 && x <= x1;
			bool vertLine = bottom >= y0 && y <= y1;
			return horLine && vertLine;
		}

		public void MoveBy(int dx, int dy) {
			x += dx;
			y += dy;
		}

	}
}
