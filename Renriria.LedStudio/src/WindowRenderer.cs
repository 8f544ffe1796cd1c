/*
 * Abstract base for a renderer that plays content into one display window, with playback, state
 * and the simple UI actions left to derived classes. The base keeps a single window link:
 * AttachToWindow stores it and registers the renderer with that window, and DetachFromWindow
 * undoes both. While the renderer is attached, the id properties and events take their values from
 * the window. While it is detached, the ids read -1 and the event helpers return without raising
 * anything.
 */
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public abstract class WindowRenderer : IWindowPlayer
    {
        #region Define Player Interface
        public abstract bool IsPlaying
        {
            get;
        }
        public abstract bool IsPaused
        {
            get;
        }
        public abstract bool IsInfinite
        {
            get;
        }
        public abstract WindowInfo CurrentInfo
        {
            get;
        }
        public abstract void Play();
        public abstract void Stop();
        public abstract void Pause();
        public abstract void Resume();
        public abstract void Init();
        public abstract void Clean();
        public abstract void Destroy();
        public abstract void LoadInfo(WindowInfo info);
        public abstract void UpdateInfo();
        public event CanvasEventHandler RendererEvent;
        public event CanvasEventHandler PlayOver;
        public abstract void OnCommand(object o);
        #endregion


        /// <summary>
        /// Null means detached, which sends the id properties to -1 and makes OnRendererEvent and
        /// OnPlayOver return at once.
        /// </summary>
        protected IDisplayWindow window = null;

        protected bool isAttached
        {
            get
            {
                return window != null;
            }
        }

        public int CanvasId
        {
            get
            {
                if (window != null)
                {
                    return window.Canvas.Id;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// This is the window's Group value, the same value passed as the second argument of both
        /// events.
        /// </summary>
        public int ProgramId
        {
            get
            {
                if (window != null)
                {
                    return window.Group;
                }
                else
                {
                    return -1;
                }
            }
        }

        public int WindowId
        {
            get
            {
                if (window != null)
                {
                    return window.Id;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// The field is set before registering, so both sides refer to each other afterwards; a
        /// null window throws at the SetWindowRenderer call.
        /// </summary>
        public virtual void AttachToWindow(IDisplayWindow window)
        {
            this.window = window;
            window.SetWindowRenderer(this);
        }

        /// <summary>
        /// The renderer must be attached here, since the window is dereferenced before the field is
        /// cleared.
        /// </summary>
        public virtual void DetachFromWindow()
        {
            window.SetWindowRenderer(null);
            window = null;
        }

        /// <summary>
        /// Handlers receive the canvas id, group and window id, followed by the payload e.
        /// </summary>
        protected void OnRendererEvent(object e)
        {
            if (!isAttached)
            {
                return;
            }
            if (RendererEvent != null)
            {
                RendererEvent(window.Canvas.Id, window.Group, window.Id, e);
            }
        }

        /// <summary>
        /// Clears the panel image and hides the window before raising PlayOver with a null payload,
        /// so handlers see the window already blanked.
        /// </summary>
        protected void OnPlayOver()
        {
            if (!isAttached)
            {
                return;
            }
            window.Panel.SetImage(null);
            window.Hide();
            if (PlayOver != null)
            {
                PlayOver(window.Canvas.Id, window.Group, window.Id, null);
            }
        }
        #region Simple UI
        //预览当前窗口
        public abstract void SimplePreview();
        //播放当前窗口
        public abstract void SimplePlay();
        //停止当前窗口
        public abstract void SimpleStop();
        //暂停当前窗口
        public abstract void SimplePause();
        //继续当前窗口
        public abstract void SimpleResume();
        //重绘当前窗口
        public abstract void SimpleResize();
        #endregion
    }
}
