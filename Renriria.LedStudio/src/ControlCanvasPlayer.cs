/*
 * Drives playback of one canvas. Init wraps each program of a CanvasInfo in a
 * ControlProgramPlayer, keeping one global player and a list of normal players. Play shows the
 * global program and the current normal program on the ICanvasControl and starts them. When a
 * normal player raises ProgramOver, the index advances round a ring and the next program is shown
 * and played. Pause, Resume and Stop act on the global player and on the normal player at the
 * current index. Destroy stops, then destroys every player. Init must come first, because every
 * other call uses the canvas and players it sets up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 硬件画布解码层，即分配给一个具体的屏的播放逻辑
    /// </summary>
    class ControlCanvasPlayer : ICanvasPlayer
    {
        private ICanvasControl curLedCanvas; //当前的画布播放控件

        private CanvasInfo canvasInfo;
        public int CanvasId { get; private set; }

        public bool IsPlaying { get; private set; }
        public bool IsPaused { get; private set; }

        //第一步：初始化播放基础信息,屏上显示逻辑在播放等操作时做处理
        public void Init(ICanvasControl canvas, CanvasInfo info)
        {
            CanvasId = info.Id;
            IsPlaying = false;
            IsPaused = false;
            curLedCanvas = canvas;
            canvasInfo = info;

            for (int i = 0; i < info.GetProgramCount(); i++)
            {
                ProgramInfo progInfo = info.GetProgramByIndex(i);

                IProgramPlayer programPlayer = new ControlProgramPlayer();
                programPlayer.Init(canvas, progInfo);

                // A later GlobalProgram overwrites globalPlayer, so only the last one is kept; a
                // program of neither type is initialised but never stored.
                if (progInfo is GlobalProgram)
                {
                    //全局节目使用单独的播放器
                    globalPlayer = programPlayer;
                }
                else if (progInfo is NormalProgram)
                {
                    // The handler is attached at creation, so it is already on before the first
                    // Play.
                    programPlayer.ProgramOver += GetProgramState;
                    normalPlayers.Add(programPlayer);
                    currentProgramIndex = 0;
                }
            }
        }

        //第二步：播放。启动节目背景，播放当前节目
        public void Play()
        {
            // Guarded so that a repeated Play does not restart players that are already running.
            if (!IsPlaying)
            {
                // 启动背景
                if (globalPlayer != null)
                {
                    curLedCanvas.ShowGlobalProgram(globalPlayer.ProgramId);
                    globalPlayer.Play();
                }

                // 启动普通节目
                if (normalPlayers.Count() > 0)
                {
                    IProgramPlayer programPlayer = GetCurProgramPlayer(currentProgramIndex);
                    if (programPlayer == null) return;
                    NormalProgram prog = canvasInfo.GetProgramById(programPlayer.ProgramId) as NormalProgram;
                    // UseBackImage chooses between an image with its layout and a plain colour as
                    // the program's background.
                    if (prog.UseBackImage)
                        curLedCanvas.ShowNormalProgram(programPlayer.ProgramId, prog.BackImage, prog.BackImageLayout);
                    else
                        curLedCanvas.ShowNormalProgram(programPlayer.ProgramId, prog.BackColor);
                    // Removing before adding leaves exactly one handler attached, whether Init
                    // left one on or Stop took it off. One program ending therefore never advances
                    // the ring twice.
                    programPlayer.ProgramOver -= GetProgramState;
                    programPlayer.ProgramOver += GetProgramState;
                    programPlayer.Play();
                }
            }
            IsPlaying = true;
        }

        public void Stop()
        {
            if (IsPlaying) //当画布正在播放时，才能执行停止
            {
                //停止全局节目
                if (globalPlayer != null)
                {
                    globalPlayer.Stop();
                }

                // 逐个停止节目
                if (normalPlayers.Count() > 0)
                {
                    IProgramPlayer programPlayer = GetCurProgramPlayer(currentProgramIndex);
                    if (programPlayer == null) return;
                    // Only the current player is unsubscribed and stopped here; Play subscribes it
                    // again before playing it.
                    programPlayer.ProgramOver -= GetProgramState;
                    programPlayer.Stop();
                }
            }
            IsPlaying = false;
            IsPaused = false;
        }

        public void Pause()
        {
            // Pausing touches only the global player and the normal player at currentProgramIndex.
            if (!IsPaused)
            {
                // 暂停背景
                if (globalPlayer != null)
                {
                    globalPlayer.Pause();
                }

                // 暂停普通节目
                if (normalPlayers.Count() > 0)
                {
                    IProgramPlayer programPlayer = GetCurProgramPlayer(currentProgramIndex);
                    if (programPlayer == null) return;
                    programPlayer.Pause();
                }
            }
            IsPaused = true;
        }

        public void Resume()
        {
            if (IsPaused)
            {
                // 恢复背景
                if (globalPlayer != null)
                {
                    globalPlayer.Resume();
                }

                // 恢复普通节目
                if (normalPlayers.Count() > 0)
                {
                    IProgramPlayer programPlayer = GetCurProgramPlayer(currentProgramIndex);
                    if (programPlayer == null) return;
                    programPlayer.Resume();
                }
            }
            IsPaused = false;
        }

        public void Destroy()
        {
            // Stop runs first so the running players are halted before anything is destroyed. The
            // loop then detaches the handler from every normal player and destroys it.
            Stop();
            if (globalPlayer != null)
            {
                globalPlayer.Destroy();
            }
            for (int i = 0; i < normalPlayers.Count(); i++)
            {
                IProgramPlayer p = normalPlayers[i];
                p.ProgramOver -= GetProgramState;
                p.Destroy();
            }
        }

        #region Pravite

        /// <summary>
        /// 处理节目播放完的事件通知
        /// </summary>
        /// <param name="CanvasId"></param>
        /// <param name="ProgramId"></param>
        private void GetProgramState(int CanvasId, int ProgramId)
        {
            // Called through a normal player's ProgramOver; the arguments are not used. With three
            // normal players and the index at 2, the index becomes 3, wraps to 0, and the first
            // program plays again.
            currentProgramIndex++;

            //如果播放到最后一个，循环
            if (currentProgramIndex >= normalPlayers.Count())
            {
                currentProgramIndex = 0;
            }

            NextNormalPlay();
        }

        /// <summary>
        /// 播放下一个节目
        /// </summary>
        private void NextNormalPlay()
        {
            //基于环形队列的播放方式，找下一个节目

            if (normalPlayers.Count() > 0)
            {
                // Shows and starts the program at currentProgramIndex, relying on GetProgramState
                // having already advanced and wrapped the index.
                IProgramPlayer programPlayer = GetCurProgramPlayer(currentProgramIndex);
                if (programPlayer == null) return;
                NormalProgram prog = canvasInfo.GetProgramById(programPlayer.ProgramId) as NormalProgram;
                if (prog.UseBackImage)
                    curLedCanvas.ShowNormalProgram(programPlayer.ProgramId, prog.BackImage, prog.BackImageLayout);
                else
                    curLedCanvas.ShowNormalProgram(programPlayer.ProgramId, prog.BackColor);
                programPlayer.Play();
            }
        }

        /// <summary>
        /// The argument is used as a position in normalPlayers, not matched against program ids.
        /// Callers pass currentProgramIndex after checking that the list is not empty.
        /// </summary>
        private IProgramPlayer GetCurProgramPlayer(int programId)
        {
            IProgramPlayer programPlayer = normalPlayers[programId];
            return programPlayer;
        }

        /// <summary>
        /// Player of the last GlobalProgram seen by Init, or null when the canvas has none.
        /// </summary>
        private IProgramPlayer globalPlayer = null; //全局节目的唯一性

        /// <summary>
        /// Position in normalPlayers of the program now showing; it stays -1 until Init adds a
        /// normal program.
        /// </summary>
        private int currentProgramIndex = -1; //当前播放的节目标识
        private List<IProgramPlayer> normalPlayers = new List<IProgramPlayer>();

        #endregion Pravite
    }
}
