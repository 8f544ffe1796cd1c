/*
 * A window effect that shows the target image at full opacity from the start, with no transition.
 */
using System.Drawing;

namespace Renriria.LedStudio
{
    public class NoneEffect : IWindowEffect
    {
        private Bitmap bmp;

        public void Init(Bitmap source, Bitmap target, Size size)
        {
            // The source bitmap is ignored; only the target, scaled to the given size, is kept
            // until Destroy.
            bmp = WindowEffectManager.ResizeImage(target, size.Width, size.Height);
        }

        public Bitmap GetImage(float progress)
        {
            // Returns a fresh copy on each call, whatever the progress, so a caller can dispose it
            // without touching the cached bitmap.
            return new Bitmap(bmp);
        }

        public float GetAlpha(float progress)
        {
            return 1.0F;
        }

        public void Destroy()
        {
            bmp.Dispose();
        }
    }
}
