/*
 * These xUnit tests pin down the Utils helpers: reading the first positive number in a caption,
 * classifying COMExceptions by error code, skipping hidden and system file names, and waiting for
 * a file lock to clear. The lock test works on a temp file that it deletes at the end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace CameraConnect.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void SafeParsePosNumber_FirstPositiveNumberOfCaption()
        {
            Assert.Equal(10, Utils.SafeParsePosNumber("Keep 10 Images (400MB)"));
            Assert.Equal(30, Utils.SafeParsePosNumber("Keep 30 Images (1,2GB)"));
            // Zero is not positive and 99999999999 does not fit an int, so 7 is the first number
            // accepted.
            Assert.Equal(7, Utils.SafeParsePosNumber("0 or 99999999999 or 7"));
            // Both a caption with no digits and a null caption yield -1.
            Assert.Equal(-1, Utils.SafeParsePosNumber("No Caching"));
            Assert.Equal(-1, Utils.SafeParsePosNumber(null));
        }

        [Fact]
        public void HandleCOMException_TrueOnlyWhenCameraBusy()
        {
            Assert.True(Utils.HandleCOMException("t", new COMException("busy", unchecked((int)0x80210064))));
            Assert.False(Utils.HandleCOMException("t", new COMException("offline", unchecked((int)0x80210003))));
        }

        [Fact]
        public void IgnoreFile_HiddenAndSystemFilesOnly()
        {
            foreach (string name in new[] { null, "", ".hidden", "Thumbs.db", "THUMBS.DB", "Desktop.ini" })
                Assert.True(Utils.IgnoreFile(name), name);
            Assert.False(Utils.IgnoreFile("IMG_0001.JPG"));
            // Only whole names match, so a name merely ending in Thumbs.db is kept.
            Assert.False(Utils.IgnoreFile("my.Thumbs.db"));
        }

        [Fact]
        public void WaitForLockReleaseOnFile_WaitsForHolderUntilTimeout()
        {
            string file = Path.GetTempFileName();
            Stopwatch watch = Stopwatch.StartNew();
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Assert.False(Utils.WaitForLockReleaseOnFile(file, 500));
            // The lock is held for the whole wait, so the call gives up near 500 ms; the range
            // allows for scheduling slack.
            Assert.InRange(watch.ElapsedMilliseconds, 450, 3000);

            FileStream held = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            // The timer releases the lock after 300 ms, well inside the 5000 ms timeout, so the
            // wait should succeed.
            using (new Timer(s => held.Dispose(), null, 300, Timeout.Infinite))
                Assert.True(Utils.WaitForLockReleaseOnFile(file, 5000));
            File.Delete(file);
        }
    }
}
