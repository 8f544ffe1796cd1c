/*
 * Edits a resident GlobalProgram through the shared ProgramPropertyPanel form. Initialize keeps
 * the program and hands its stored values to ShowProgram. The Save overrides write each value they
 * receive straight back into that same object, so Initialize must run before any of them.
 */
using System.Drawing;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 常驻节目属性面板：名称、播放时长和背景。
    /// </summary>
    public class GlobalPropertyPanel : ProgramPropertyPanel, IGlobalProgramPropertyPanel
    {
        private GlobalProgram programInfo;

        public GlobalProgram GlobalProgramInfo { get { return programInfo; } }

        public GlobalPropertyPanel()
        {
            Name = "GlobalPropertyPanel";
        }

        public void Initialize(int canvasId, GlobalProgram programInfo)
        {
            this.programInfo = programInfo;
            // The last argument is null, where NormalPropertyPanel passes its program's MusicList.
            ShowProgram(canvasId, programInfo, programInfo.PlayByLength, programInfo.TotalLength,
                programInfo.UseBackImage, programInfo.BackColor, programInfo.BackImage, programInfo.BackImageLayout, null);
        }

        protected override void SavePlayByLength(bool playByLength)
        {
            programInfo.PlayByLength = playByLength;
        }

        protected override void SaveTotalLength(float totalLength)
        {
            programInfo.TotalLength = totalLength;
        }

        /// <summary>
        /// All four values are stored whatever useBackImage is, so the image path and layout are
        /// kept when the background is switched to a colour.
        /// </summary>
        protected override void SaveBackground(bool useBackImage, Color backColor, string backImage, string backImageLayout)
        {
            programInfo.UseBackImage = useBackImage;
            programInfo.BackColor = backColor;
            programInfo.BackImage = backImage;
            programInfo.BackImageLayout = backImageLayout;
        }
    }
}
