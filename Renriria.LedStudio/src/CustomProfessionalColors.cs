/*
 * Supplies a ProfessionalColorTable whose tool strip and menu strip gradient colors all return the
 * same gray, RGB 96,96,96, so those gradients draw as one flat fill. Only these five colors are
 * overridden; every other color comes from the base table unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class CustomProfessionalColors : ProfessionalColorTable
    {
        public override Color ToolStripGradientBegin
        {
            get
            {
                return Color.FromArgb(96, 96, 96);
            }
        }

        public override Color ToolStripGradientMiddle
        {
            get
            {
                return Color.FromArgb(96, 96, 96);
            }
        }

        public override Color ToolStripGradientEnd
        {
            get
            {
                return Color.FromArgb(96, 96, 96);
            }
        }

        public override Color MenuStripGradientBegin
        {
            get
            {
                return Color.FromArgb(96, 96, 96);
            }
        }

        public override Color MenuStripGradientEnd
        {
            get
            {
                return Color.FromArgb(96, 96, 96);
            }
        }
    }
}
