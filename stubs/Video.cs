// Stand-in for XNA's video playback, which MonoGame DesktopGL lacks. A Video holds the clip's size
// and duration, read from its .xnb by VideoReader; VideoPlayer counts the duration from Play and
// then reports Stopped. Its frame is a blank texture of the video's size.
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public TimeSpan Duration { get; internal set; }
        internal Texture2D Frame;
    }

    public sealed class VideoPlayer
    {
        Video video;
        readonly Stopwatch clock = new Stopwatch();

        public void Play(Video video)
        {
            this.video = video;
            clock.Restart();
        }

        public MediaState State
        {
            get
            {
                if (video == null || clock.Elapsed >= video.Duration)
                    return MediaState.Stopped;
                return MediaState.Playing;
            }
        }

        public Texture2D GetTexture()
        {
            return video.Frame;
        }
    }

    /// <summary>
    /// Reads a video .xnb: the width, the height and the duration in milliseconds, as three Int32.
    /// </summary>
    public sealed class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            Video video = new Video();
            video.Width = input.ReadInt32();
            video.Height = input.ReadInt32();
            video.Duration = TimeSpan.FromMilliseconds(input.ReadInt32());
            IGraphicsDeviceService graphics = (IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            video.Frame = new Texture2D(graphics.GraphicsDevice, video.Width, video.Height);
            return video;
        }
    }
}
