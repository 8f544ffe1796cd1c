/*
 * Plain data holders for a rectangle and for per-port card counts. VCSInfo starts with PORT_NUM
 * zero counts and MvcPort = -1, which means no MVC. Its totals are recomputed on every read by
 * scanning CardNumByPort.
 */
using System.Collections.Generic;
using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LorleDex
{
	public class Rect {
		public int x;
		public int y;
		public int cx;
		public int cy;

		public int x0 { get { return x; } }
		public int y0 { get { return y; } }
		/// <summary>
		/// The right and bottom edges are x + cx and y + cy, so they sit one past the last cell.
		/// For example, x = 10 and cx = 5 give x1 = 15.
		/// </summary>
		public int x1 { get { return x + cx; } }
		public int y1 { get { return y + cy; } }

		public static Rect Create(int x, int y, int cx, int cy) {
			return new Rect {
				x = x,
				y = y,
				cx = cx,
				cy = cy,
			};
		}
	}

	public class VCSInfo {
		public const int PORT_NUM = 4;
		public List<int> CardNumByPort;
		public int MvcPort;

		public int TotalCards {
			get {
				int result = 0;
				foreach (int cardNum in CardNumByPort) {
					result += cardNum;
				}
				return result;
			}
		}

		public int ActivePorts {
			get {
				int result = 0;
				foreach(int cardNum in CardNumByPort) {
					if (cardNum > 0) {
						result++;
					}
				}
				return result;
			}
		}
		/// <summary>
		/// An MvcPort outside 0..PORT_NUM-1 counts as no MVC, including the constructor's -1.
		/// </summary>
		public bool HasMVC { get { return MvcPort >= 0 && MvcPort < PORT_NUM; } }

		public VCSInfo() {
			CardNumByPort = new List<int>();
			for (int i = 0; i < PORT_NUM; ++i) {
				CardNumByPort.Add(0);
			}
			MvcPort = -1;
		}

		/// <summary>
		/// The list is copied, so changing counts on the clone leaves this instance unchanged.
		/// </summary>
		public VCSInfo Clone() {
			return new VCSInfo {
				CardNumByPort = new List<int>(CardNumByPort),
				MvcPort = MvcPort,
			};
		}

		public void ResetCardNum() {
			for (int i = 0; i < CardNumByPort.Count; ++i) {
				CardNumByPort[i] = 0;
			}
		}
	}


}
