/*
 * A DevExpress ToggleSwitch subclass and a painter that sets the caption area and centres its
 * text. The static constructor registers the repository item before any instance is built. The
 * painter checks which side of the glyph the switch sits on, then gives the caption the remaining
 * width.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;

namespace TestDataGrid {
	[ToolboxItem(true)]
	public class CustomToggle : ToggleSwitch {
		static CustomToggle() {
			RepositoryItemCustomToggle.RegisterCustomToggle();
		}
		public CustomToggle() { }
		/// <summary>
		/// This name identifies the editor to DevExpress, which uses it to match the control with
		/// its registered repository item.
		/// </summary>
		public override string EditorTypeName { get { return "CustomToggle"; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCustomToggle Properties { get { return base.Properties as RepositoryItemCustomToggle; } }
	}

	class CustomToggleSwitchPainter : ToggleSwitchPainter {
		public CustomToggleSwitchPainter() { }
		protected override void DrawContent(ControlGraphicsInfoArgs info) {
			BaseCheckEditViewInfo vi = info.ViewInfo as BaseCheckEditViewInfo;
			vi.CheckInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			var i = vi.CheckInfo as DevExpress.Utils.Drawing.ToggleObjectInfoArgs;
			Rectangle rect = i.GlyphRect;
			// The switch sits at the glyph's left, so the caption spans from the switch's right
			// edge to the glyph's right edge.
			if (rect.X == i.SwitchRect.X) {
				vi.CheckInfo.CaptionRect = new Rectangle(i.SwitchRect.Right, i.SwitchRect.Y, 
					i.GlyphRect.Right - i.SwitchRect.Right, i.SwitchRect.Height);
			}
			else if (i.GlyphRect.Right == i.SwitchRect.Right) {
				// The switch sits at the glyph's right, so the caption fills the space from the
				// glyph's left edge up to the switch.
				vi.CheckInfo.CaptionRect = new Rectangle(i.GlyphRect.X, i.GlyphRect.Y, 
					i.SwitchRect.X - i.GlyphRect.X, i.SwitchRect.Height);
			}
			// The base painter runs last, so it draws using the caption rectangle and alignment
			// set above.
			base.DrawContent(info);
		}
	}
	
}
