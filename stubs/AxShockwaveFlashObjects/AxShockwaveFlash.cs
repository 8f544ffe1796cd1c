// Stand-in for AxShockwaveFlashObjects.AxShockwaveFlash, the ActiveX wrapper of the Flash player (Flash.ocx),
// which is end-of-life and served nowhere. A plain control with the members LedStudio's FlashPlayer and
// DisplayPanel call. It shows no movie content: it fills itself with the background colour and keeps the
// movie and play state. The movie's frame count and frame rate are read from the SWF header (FWS, or CWS
// zlib-compressed), and playback runs through the frames in real time, stopping at the last one as a movie
// that does not loop does. A file that cannot be read counts as a movie of no frames.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : Control
    {
        private string movie = "";
        private int backgroundColor = -1;
        private int frameCount;
        private float frameRate = 12;
        private int startFrame;
        private bool playing;
        private readonly Stopwatch clock = new Stopwatch();

        public bool EmbedMovie { get; set; }
        public int ScaleMode { get; set; }
        public int Quality { get; set; }

        /// <summary>Loading a movie rewinds to its first frame and starts playing, as Flash does.</summary>
        public string Movie
        {
            get { return movie; }
            set
            {
                movie = value ?? "";
                ReadHeader(movie, out frameCount, out frameRate);
                startFrame = 0;
                playing = frameCount > 0;
                clock.Restart();
            }
        }

        /// <summary>0xRRGGBB; -1 keeps the movie's own colour.</summary>
        public int BackgroundColor
        {
            get { return backgroundColor; }
            set
            {
                backgroundColor = value;
                if (value >= 0)
                    BackColor = Color.FromArgb((value >> 16) & 0xFF, (value >> 8) & 0xFF, value & 0xFF);
            }
        }

        private int CurrentFrame()
        {
            if (!playing)
                return startFrame;
            int frame = startFrame + (int)(clock.Elapsed.TotalSeconds * frameRate);
            if (frame >= frameCount - 1)
            {
                // The last frame is reached: the movie stops there.
                playing = false;
                startFrame = Math.Max(frameCount - 1, 0);
                return startFrame;
            }
            return frame;
        }

        public bool IsPlaying()
        {
            CurrentFrame();
            return playing;
        }

        public void Play()
        {
            if (IsPlaying() || startFrame >= frameCount - 1)
                return;
            playing = true;
            clock.Restart();
        }

        public void Stop()
        {
            startFrame = CurrentFrame();
            playing = false;
        }

        public void Rewind()
        {
            startFrame = 0;
            playing = false;
        }

        public void Forward()
        {
            int frame = CurrentFrame();
            if (!playing && frame < frameCount - 1)
                startFrame = frame + 1;
        }

        private static void ReadHeader(string file, out int frames, out float rate)
        {
            frames = 0;
            rate = 12;
            try
            {
                using (FileStream fs = File.OpenRead(file))
                {
                    byte[] head = new byte[8];
                    if (fs.Read(head, 0, 8) != 8 || head[1] != 'W' || head[2] != 'S')
                        return;
                    Stream body = fs;
                    if (head[0] == 'C')
                    {
                        fs.ReadByte();
                        fs.ReadByte();
                        body = new DeflateStream(fs, CompressionMode.Decompress);
                    }
                    else if (head[0] != 'F')
                        return;
                    // The frame size RECT: 5 bits give the field width, then four fields.
                    int first = body.ReadByte();
                    int rectBytes = (5 + 4 * (first >> 3) + 7) / 8;
                    for (int i = 1; i < rectBytes; i++)
                        body.ReadByte();
                    byte[] tail = new byte[4];
                    if (body.Read(tail, 0, 4) != 4)
                        return;
                    rate = tail[1] + tail[0] / 256f;
                    if (rate <= 0)
                        rate = 12;
                    frames = tail[2] | (tail[3] << 8);
                }
            }
            catch (Exception)
            {
                frames = 0;
            }
        }
    }
}
