/*
 * Plays one program's windows on an ICanvasControl and raises ProgramOver when the program is
 * done. Init must run first: it caches the program, its window count and the canvas, and for a
 * NormalProgram not played by length it subscribes OnSetRendererFlag to each window player's
 * PlayOver. Play fills flaglist with a done flag per window id, starts every window player, starts
 * the first track through the static Music class and, for programs played by length, a one-second
 * Windows Forms timer. The program ends either when OnSetRendererFlag finds every flag true or
 * when the timer's elapsed seconds reach TotalLength; Pause and Resume gate the timer through
 * btimerOff.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renriria.LedStudio
{

    class ControlProgramPlayer : IProgramPlayer
    {
        /// <summary>
        /// Timer period in milliseconds; OnTimerTick also divides offset by it to get elapsed whole
        /// seconds.
        /// </summary>
        private const int interval = 1000;
        private DateTime nowTime;
        private DateTime dtPause; 
        public int CanvasId { get; private set; }
        public int ProgramId { get; private set; }
        public bool IsPlaying { get; private set; }
        public bool IsPaused { get; private set; }
        private ProgramInfo programInfo;
        /// <summary>
        /// Maps each window id to a finished flag and is rebuilt by each Play; the program counts
        /// as over once every value is true.
        /// </summary>
        private Dictionary<int, bool> flaglist;

        private ICanvasControl ledCanvas;
        private int windowCount;
        //定时器相关
        private Timer timer;
        /// <summary>
        /// Milliseconds played so far, advanced only by ticks that arrive while btimerOff is true.
        /// </summary>
        private int offset;
        /// <summary>
        /// While true, timer ticks count. Pause sets it false so paused time is not added to
        /// offset; Init, Stop and Resume set it back.
        /// </summary>
        private bool btimerOff;

        public event Action<int,int> ProgramOver;

        private void OnProgramOver()
        {
            if (null != this.ProgramOver)
            {
                this.ProgramOver(CanvasId,ProgramId);
            }
        }

        public void Init(ICanvasControl canvas, ProgramInfo info)
        {
            IsPlaying = false;
            IsPaused = false;

            ProgramId = info.Id;
            programInfo = info;
            windowCount = info.GetWindowCount();
            flaglist = new Dictionary<int, bool>();

            ledCanvas = canvas;
            // Only a NormalProgram without PlayByLength ends on window completion, so only its
            // windows report to OnSetRendererFlag.
            if(programInfo is NormalProgram)
            {
                NormalProgram program = programInfo as NormalProgram;
                if(!program.PlayByLength)
                {
                    //一窗口播完，其他就停止
                    for (int i = 0; i < windowCount; ++i)
                    {
                        WindowInfo winInfo = programInfo.GetWindowByIndex(i);
                        IWindowPlayer player;
                        player = ledCanvas.GetWindowPlayer(ProgramId, winInfo.Id);
                        player.PlayOver += OnSetRendererFlag;
                    }
                }
            }
            btimerOff = true;//定时停止fasle 定时有效 true
            nowTime = DateTime.Now;
        }

        public void Play()
        {
            if (programInfo is NormalProgram)
            {
                flaglist.Clear();
                for (int i = 0; i < windowCount; ++i)
                {
                    WindowInfo winInfo = programInfo.GetWindowByIndex(i);
                    IWindowPlayer player;
                    player = ledCanvas.GetWindowPlayer(ProgramId, winInfo.Id);
                    if (!(programInfo as NormalProgram).PlayByLength)
                    {
                        // Removing before adding keeps one subscription per player, even though
                        // Init already subscribed and Play may be called again.
                        player.PlayOver -= OnSetRendererFlag;
                        player.PlayOver += OnSetRendererFlag;
                    }
                    // An infinite window never finishes on its own, so it starts marked done and
                    // cannot hold the program open: for finite windows A and B and infinite window
                    // C the flags start as false, false, true. Add throws if two windows share an
                    // id.
                    if (player.IsInfinite)
                    {
                        flaglist.Add(winInfo.Id, true);
                    }
                    else
                    {
                        flaglist.Add(winInfo.Id, false);
                    }
                }
            }
            else if (programInfo is GlobalProgram)
            {
                flaglist.Clear();
                for (int i = 0; i < windowCount; ++i)
                {
                    WindowInfo winInfo = programInfo.GetWindowByIndex(i);
                    IWindowPlayer player;
                    player = ledCanvas.GetWindowPlayer(ProgramId, winInfo.Id);
                    // Every window of a global program starts marked done; nothing here subscribes
                    // these windows or starts a timer for them.
                    flaglist.Add(winInfo.Id, true);

                }

            }

            for (int i = 0; i < windowCount; ++i)
            {
                WindowInfo winInfo = programInfo.GetWindowByIndex(i);
                IWindowPlayer player;
                player = ledCanvas.GetWindowPlayer(ProgramId, winInfo.Id);
                player.Play();

            }

            // 播放音乐 目前的想法是只播放列表中的第一个音乐
            //窗口播完循环播放当前音乐，播放完自动播放下一首。
            // 所有节目音乐播放完以后，重新开始播放
            if (programInfo is NormalProgram && (programInfo as NormalProgram).MusicList.Count > 0)
            {
                // Only the first track is started here; the whole list is then handed to Music,
                // which is static and so shared by every player.
                Music.PlayMusic((programInfo as NormalProgram).MusicList[0]);
                Music.MusicList = (programInfo as NormalProgram).MusicList;
            }
            IsPlaying = true;

            SetTimer();


        }

        public void Stop()
        {

            // Acts only after a start. It stops and unhooks the window players and drops the
            // timer, so the next Play builds a fresh one with offset 0. Music is left alone,
            // unlike Destroy, which stops it.
            if (IsPlaying || IsPaused)
            {
                for (int i = 0; i < windowCount; ++i)
                {
                    WindowInfo winInfo = programInfo.GetWindowByIndex(i);
                    IWindowPlayer player;
                    player = ledCanvas.GetWindowPlayer(ProgramId, winInfo.Id);
                    if (programInfo is NormalProgram)
                    {
                        NormalProgram program = programInfo as NormalProgram;
                        if (!program.PlayByLength)
                        {
                            //一窗口播完，其他就停止
                            player.PlayOver -= OnSetRendererFlag;
                        }
                    }
                    player.Stop();
                }

                IsPlaying = false;
                IsPaused = false;
                btimerOff = true;
                if (timer != null)
                {
                    timer.Stop();
                    timer = null;
                }


            }


        }

        public void Pause()
        {
            if (!IsPaused)
            {
                dtPause = DateTime.Now;
                for (int i = 0; i < windowCount; ++i)
                {
                    WindowInfo winInfo = programInfo.GetWindowByIndex(i);
                    IWindowPlayer player;
                    player = ledCanvas.GetWindowPlayer(ProgramId, winInfo.Id);
                    player.Pause();
                }
                if (programInfo is NormalProgram && (programInfo as NormalProgram).MusicList.Count > 0)
                {
                   Music.PauseMusic();
                }
                // Pause sets IsPaused, so later Pause calls do not reset dtPause until Resume.
                IsPaused = true;
                IsPlaying = false;

                // The timer keeps firing while paused; its ticks just return early until Resume
                // sets this back.
                btimerOff = false;
            }

        }

        public void Resume()
        {
            // There is no IsPaused check: each call resumes the window players and music and marks
            // the player as playing.
            for (int i = 0; i < windowCount; ++i)
            {
                WindowInfo winInfo = programInfo.GetWindowByIndex(i);
                IWindowPlayer player;
                player = ledCanvas.GetWindowPlayer(ProgramId, winInfo.Id);
                player.Resume();
            }
            
            if (programInfo is NormalProgram && (programInfo as NormalProgram).MusicList.Count > 0)
            {
                Music.ResumeMusic();
            }

            btimerOff = true;
            IsPaused = false;
            IsPlaying = true;
        }

        public void Destroy()
        {
            // Unlike Stop, this runs regardless of IsPlaying and IsPaused, and it also stops the
            // music.
            for (int i = 0; i < windowCount; ++i)
            {
                WindowInfo winInfo = programInfo.GetWindowByIndex(i);
                IWindowPlayer player;
                player = ledCanvas.GetWindowPlayer(ProgramId, winInfo.Id);
                if (programInfo is NormalProgram)
                {
                    NormalProgram program = programInfo as NormalProgram;
                    if (!program.PlayByLength)
                    {
                        //一窗口播完，其他就停止
                        player.PlayOver -= OnSetRendererFlag;
                    }
                }
                player.Stop();
            }

            if (programInfo is NormalProgram && (programInfo as NormalProgram).MusicList.Count > 0)
            {
                Music.StopMusic();
            }
            if (timer != null)
            {
                timer.Stop();
                timer = null;
            }
        }

        /// <summary>
        /// The ProgramId parameter hides the property of the same name, so the player is looked up
        /// with the ids the event passed in. With flags false, false, true, the first window's
        /// PlayOver gives true, false, true and nothing happens; the second window's makes all
        /// flags true and ProgramOver fires.
        /// </summary>
        public void OnSetRendererFlag(int canvasId, int ProgramId, int windId, object o)
        {
            IWindowPlayer player;
            player = ledCanvas.GetWindowPlayer(ProgramId, windId);
            if (player != null)
            {
                // The indexer adds the id if Play had not listed it, so a report from an unlisted
                // window does not throw.
                flaglist[windId] = true;
            }

            bool bflag = true;
            foreach (int key in flaglist.Keys)
            {
                if (!flaglist[key])
                {
                    bflag = false;
                    break;
                }
            }

            if (bflag)
            {
                OnProgramOver();
            }
        }


        //定时器相关
        private int TimeDiff(DateTime dt1, DateTime dt2, string flag)
        {
            // The difference is taken as an absolute span. Years and months are approximated as
            // 365 and 30 days and rounded by Convert.ToInt32, so 200 days gives 1 for "y". The
            // flags "h", "m", "s" and "ms" return only that component, not a total: 1 day 2 h 5
            // min gives 2 for "h". Unknown flags return 0.
            const Double dbDay = 365.0000;
            const Double dbMonth = 30.0000;
            TimeSpan ts1 = new TimeSpan(dt1.Ticks);
            TimeSpan ts2 = new TimeSpan(dt2.Ticks);
            TimeSpan tsDays = ts1.Subtract(ts2).Duration();

            switch (flag)
            {
                case "y":
                    return Convert.ToInt32(tsDays.Days / dbDay);
                case "M":
                    return Convert.ToInt32(tsDays.Days / dbMonth);
                case "d":
                    return tsDays.Days;
                case "h":
                    return tsDays.Hours;
                case "m":
                    return tsDays.Minutes;
                case "s":
                    return tsDays.Seconds;
                case "ms":
                    return tsDays.Milliseconds;
            }
            return 0;
        }
        private void SetTimer()
        {

            if (programInfo is NormalProgram)
            {
                NormalProgram program = programInfo as NormalProgram;
                if (program.PlayByLength)
                {
                    // The timer and the offset reset happen only on creation, so a repeated Play
                    // without Stop keeps counting from the old offset.
                    if (timer == null)
                    {
                        timer = new Timer();
                        timer.Interval = interval;
                        timer.Tick += OnTimerTick;
                        offset = 0;
                        timer.Start();
                    }
                    timer.Start();
                }
            }
        }
        private void OnTimerTick(object o, EventArgs e)
        {
            if (!btimerOff)
            {
                return;
            }
            offset += interval;     

            NormalProgram program = programInfo as NormalProgram;
            // offset / interval is the number of whole seconds elapsed: with TotalLength 10, the
            // tenth tick makes offset 10000 and ends the program.
            if (offset / interval >= program.TotalLength)
            {
                // Stop comes before the event, which may start this same program again (one
                // program on the canvas) and must not be stopped by it.
                timer.Stop();
                Stop();
                OnProgramOver();
            }



        }



    }




}
