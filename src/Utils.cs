using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using log4net;

namespace CameraConnect
{
    /// <summary>
    /// Message boxes and small helpers that the windows share.
    /// </summary>
    public static class Utils
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Utils));
        private const string CAPTION = "cameraCONNECT";
        /// <summary>WIA_ERROR_BUSY: the device is busy and can't process the request at the moment.</summary>
        private const int WIA_ERROR_BUSY = unchecked((int)0x80210064);

        public static void ErrorMessageBox(string message)
        {
            log.Error("ErrorMessageBox: " + message);
            MessageBox.Show(message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void WarningMessageBox(string message)
        {
            log.Warn("WarningMessageBox: " + message);
            MessageBox.Show(message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void InfoMessageBox(string message)
        {
            log.Info("InfoMessageBox: " + message);
            MessageBox.Show(message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Files of the image folder that are no images: system files and hidden files.
        /// </summary>
        public static bool IgnoreFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
                return true;
            return fileName.StartsWith(".")
                || fileName.Equals("Thumbs.db", StringComparison.InvariantCultureIgnoreCase)
                || fileName.Equals("desktop.ini", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Logs the exception. Returns true when the camera was only busy, so that the caller retries.
        /// </summary>
        public static bool HandleCOMException(string context, Exception ex)
        {
            if (ex.HResult == WIA_ERROR_BUSY)
            {
                log.Warn(context + ": camera busy", ex);
                return true;
            }
            log.Error(context, ex);
            return false;
        }

        /// <summary>
        /// Waits until the file can be opened exclusively, at most timeoutMs milliseconds.
        /// </summary>
        public static bool WaitForLockReleaseOnFile(string fileName, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (true)
            {
                try
                {
                    using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                        return true;
                }
                catch (IOException ex)
                {
                    if (DateTime.Now >= end)
                    {
                        log.Debug("WaitForLockReleaseOnFile: " + fileName, ex);
                        return false;
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    log.Debug("WaitForLockReleaseOnFile: " + fileName, ex);
                    return false;
                }
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The first positive whole number in a text such as "Keep 10 Images (400MB)", or -1.
        /// </summary>
        public static int SafeParsePosNumber(string text)
        {
            if (text == null)
                return -1;
            foreach (Match m in Regex.Matches(text, "[0-9]+"))
            {
                int number;
                if (Int32.TryParse(m.Value, out number) && number > 0)
                    return number;
            }
            return -1;
        }
    }
}
