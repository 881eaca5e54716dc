using System;
using System.Collections.Generic;
using System.Drawing;
using log4net;

namespace CameraConnect
{
    /// <summary>
    /// Keeps the decoded images of the preview by file name, at most Settings SizeImageCache of them
    /// (1: only the one shown). The image used longest ago is dropped first, and dropped images are
    /// disposed.
    /// </summary>
    public class ImageCache : IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ImageCache));
        private Dictionary<string, Image> images = new Dictionary<string, Image>();
        /// <summary>File names, the one used longest ago first.</summary>
        private List<string> names = new List<string>();

        public void Initialize()
        {
            Clear();
        }

        /// <summary>The cached image, or null.</summary>
        public Image Get(string name)
        {
            Image img;
            if (!images.TryGetValue(name, out img))
                return null;
            names.Remove(name);
            names.Add(name);
            return img;
        }

        public void Add(string name, Image img)
        {
            Image old;
            if (images.TryGetValue(name, out old) && old != img)
                old.Dispose();
            names.Remove(name);
            names.Add(name);
            images[name] = img;

            int size = Math.Max(1, Properties.Settings.Default.SizeImageCache);
            while (names.Count > size)
            {
                log.Debug("Add: drop " + names[0]);
                images[names[0]].Dispose();
                images.Remove(names[0]);
                names.RemoveAt(0);
            }
        }

        /// <summary>
        /// Drops the image without disposing it, since the caller may still show it.
        /// </summary>
        public void Remove(string name)
        {
            images.Remove(name);
            names.Remove(name);
        }

        public void Clear()
        {
            foreach (Image img in images.Values)
                img.Dispose();
            images.Clear();
            names.Clear();
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
