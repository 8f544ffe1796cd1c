/*
 * Edits a NormalProgram through the shared ProgramPropertyPanel form. Initialize keeps the program
 * and hands its stored values to ShowProgram, music list included. The Save overrides write each
 * value they receive back into that same object, so Initialize must run before any of them.
 */
using System.Drawing;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 普通节目属性面板：名称、播放时长、背景和背景音乐。
    /// </summary>
    public class NormalPropertyPanel : ProgramPropertyPanel, INormalProgramPropertyPanel
    {
        private NormalProgram programInfo;

        public NormalProgram Info { get { return programInfo; } }

        public NormalPropertyPanel()
        {
            Name = "NormalPropertyPanel";
        }

        public void Initialize(int canvasId, NormalProgram programInfo)
        {
            this.programInfo = programInfo;
            // MusicList goes in the last argument, where GlobalPropertyPanel passes null.
            ShowProgram(canvasId, programInfo, programInfo.PlayByLength, programInfo.TotalLength,
                programInfo.UseBackImage, programInfo.BackColor, programInfo.BackImage, programInfo.BackImageLayout, programInfo.MusicList);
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
