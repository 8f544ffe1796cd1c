using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 窗口特技目录：特技名称与特技类的对应关系。
    /// The panels list GetEffectNames() after their own "无" and "随机"; the players turn the stored
    /// name back into an effect with CreateEffect.
    /// </summary>
    public static class WindowEffectManager
    {
        public const string NoneEffectName = "无";
        public const string RandomEffectName = "随机";

        private static readonly Random random = new Random();

        /// <summary>
        /// Display order of the effect combo boxes. A name stored in an item is looked up here, so
        /// renaming an entry breaks saved projects that use it.
        /// </summary>
        private static readonly KeyValuePair<string, Func<IWindowEffect>>[] effects = new KeyValuePair<string, Func<IWindowEffect>>[]
        {
            Entry("左入", () => new LeftMoveEffect()),
            Entry("右入", () => new RightMoveEffect()),
            Entry("上入", () => new TopMoveEffect()),
            Entry("下入", () => new BottomMoveEffect()),
            Entry("左上入", () => new TopLeftMoveEffect()),
            Entry("右上入", () => new TopRightMoveEffect()),
            Entry("左下入", () => new BottomLeftMoveEffect()),
            Entry("右下入", () => new BottomRightMoveEffect()),
            Entry("左覆盖", () => new LeftCoverEffect()),
            Entry("右覆盖", () => new RightCoverEffect()),
            Entry("上覆盖", () => new TopCoverEffect()),
            Entry("下覆盖", () => new BottomCoverEffect()),
            Entry("左上覆盖", () => new TopLeftStraightCoverEffect()),
            Entry("右上覆盖", () => new TopRightStraightCoverEffect()),
            Entry("左下覆盖", () => new BottomLeftStraightCoverEffect()),
            Entry("右下覆盖", () => new BottomRightStraightCoverEffect()),
            Entry("左上斜线覆盖", () => new TopLeftObliqueCoverEffect()),
            Entry("右上斜线覆盖", () => new TopRightObliqueCoverEffect()),
            Entry("左下斜线覆盖", () => new BottomLeftObliqueCoverEffect()),
            Entry("右下斜线覆盖", () => new BottomRightObliqueCoverEffect()),
            Entry("左右展开", () => new FoliaLeftRight()),
            Entry("上下展开", () => new FoliaUpDown()),
            Entry("左右闭合", () => new CloseLeftRight()),
            Entry("上下闭合", () => new CloseUpDown()),
            Entry("矩形扩展", () => new Center2BorderRect()),
            Entry("菱形扩展", () => new Center2BorderDiamond()),
            Entry("十字扩展", () => new Center2BorderCross()),
            Entry("圆形扩展", () => new Center2BorderCircle()),
            Entry("矩形收缩", () => new Border2CenterRect()),
            Entry("菱形收缩", () => new Border2CenterDiamond()),
            Entry("十字收缩", () => new Border2CenterCross()),
            Entry("圆形收缩", () => new Border2CenterCircle()),
            Entry("圆点覆盖", () => new MaskEffect1()),
            Entry("圆点消隐", () => new MaskEffect2()),
            Entry("水平百叶窗", () => new ShutterHorizontal()),
            Entry("垂直百叶窗", () => new ShutterVertical()),
            Entry("顺时针90度", () => new clockwise90()),
            Entry("逆时针90度", () => new counterclockwise90()),
            Entry("顺时针180度", () => new clockwise180()),
            Entry("逆时针180度", () => new counterclockwise180()),
            Entry("顺时针360度", () => new clockwise360()),
            Entry("逆时针360度", () => new counterclockwise360()),
            Entry("中心放大", () => new Small2BigCenter()),
            Entry("左上放大", () => new Small2BigTL()),
            Entry("右上放大", () => new Small2BigTR()),
            Entry("左下放大", () => new Small2BigBL()),
            Entry("右下放大", () => new Small2BigBR()),
            Entry("淡入淡出", () => new AlphaEffect()),
        };

        private static KeyValuePair<string, Func<IWindowEffect>> Entry(string name, Func<IWindowEffect> create)
        {
            return new KeyValuePair<string, Func<IWindowEffect>>(name, create);
        }

        /// <summary>
        /// 所有特技名称（不含"无"和"随机"）
        /// </summary>
        public static string[] GetEffectNames()
        {
            string[] names = new string[effects.Length];
            for (int i = 0; i < effects.Length; i++)
            {
                names[i] = effects[i].Key;
            }
            return names;
        }

        /// <summary>
        /// "随机" picks one of the listed effects on every call; "无", null and any name not in the
        /// list give a NoneEffect, the same fallback the panels apply to unknown names.
        /// </summary>
        public static IWindowEffect CreateEffect(string name)
        {
            if (name == RandomEffectName)
            {
                lock (random)
                {
                    return effects[random.Next(effects.Length)].Value();
                }
            }
            foreach (var effect in effects)
            {
                if (effect.Key == name)
                {
                    return effect.Value();
                }
            }
            return new NoneEffect();
        }

        /// <summary>
        /// Returns a new bitmap of the given size with the whole image stretched into it; the caller
        /// owns it. Sizes below one pixel are raised to one.
        /// </summary>
        public static Bitmap ResizeImage(Bitmap bmp, int width, int height)
        {
            Bitmap result = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            using (Graphics g = Graphics.FromImage(result))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                // Mirrored edges keep the interpolation from blending the border with transparency.
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(bmp, new Rectangle(0, 0, result.Width, result.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }
    }
}
