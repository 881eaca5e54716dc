/*
 * Checks the preview window opened from the main window's file list: EXIF orientation, zoom and
 * panning, and moving between images by key and menu. It also covers the cache size menu and
 * following newly transferred images, and tests ImageCache and EXIFextractor on their own. Test
 * pictures are JPEGs built in memory, red on the left half and blue on the right, so one pixel's
 * color shows whether a picture was turned. Private handlers are called by reflection through Call
 * and Drag, and menu items are read from private fields through Item.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CameraConnect.Tests
{
    public class PreviewTests
    {
        [Fact]
        public void Preview_ShowsSelectedUpright_Moves_Zooms_Pans_FollowsNewest()
        {
            Ui.Run((images, camera) =>
            {
                File.WriteAllBytes(Path.Combine(images, "tall.JPG"), Jpeg(2000, 1600, true));
                Save(images, "b.JPG", "c.JPG");
                MainWindow main = Ui.Start();
                Ui.Find<Button>(main, "previewButton").PerformClick();
                // With nothing selected in the file list, the preview button only shows a message.
                Assert.Contains(Ui.Messages(), m => m.StartsWith("No image file selected."));

                PreviewWindow p = Open(main, "tall.JPG");
                PictureBox box = Ui.Find<PictureBox>(p, "ImagePreview");
                Size panel = Ui.Find<Panel>(p, "panelPictureBox").ClientSize;
                Assert.Equal("Preview - tall.JPG", p.Text);
                Assert.True(Ui.Find<Label>(p, "label_Demo1").Visible && Ui.Find<Label>(p, "label_Demo2").Visible);
                // The stored picture is 2000 wide and 1600 tall with red on its left. Orientation
                // 6 turns it clockwise to 1600 by 2000 with red on top, so (800, 100) is red and
                // (800, 1900) is not.
                Assert.True(IsRed(box.Image, 800, 100) && !IsRed(box.Image, 800, 1900), "turned clockwise");
                Assert.Equal(PictureBoxSizeMode.Zoom, box.SizeMode);
                // By default the box fills the panel and scales the image into it.
                Assert.Equal(panel, box.Size);

                // After zoomToFit the box takes the image's own 1600 by 2000 size, larger than the
                // panel, so it can be panned.
                Item(p, "zoomToFit").PerformClick();
                Assert.Equal(new Size(1600, 2000), box.Size);
                // Dragging 5000 right and down stops at the top-left corner. Dragging back stops
                // where the image's bottom-right corner meets the panel's, so the location stays
                // between panel size minus image size and zero.
                Drag(p, 5000);
                Assert.Equal(Point.Empty, box.Location);
                Drag(p, -5000);
                Assert.Equal(new Point(panel.Width - 1600, panel.Height - 2000), box.Location);

                // With auto rotate off the picture shows as stored, 2000 wide with red on the
                // left.
                Item(p, "eXIFAutoRotate").PerformClick();
                Assert.True(IsRed(box.Image, 100, 800) && !IsRed(box.Image, 1900, 800), "as stored");
                Assert.Equal(new Point(panel.Width - 1600, panel.Height - 1600), box.Location);

                string[] names = Ui.Find<ListBox>(main, "imageFiles").Items.Cast<string>().ToArray();
                // Each step names a key or menu item, then the index in the file list the title
                // must show afterwards; Right at the last entry stays at index 2.
                foreach (string step in new[] { "Home 0", "Right 1", "PageDown 2", "Right 2", "PageUp 1", "End 2",
                    "first 0", "next 1", "last 2", "previous 1" })
                {
                    Keys key;
                    // Enum.TryParse is case-sensitive here, so the lower-case names, next
                    // included, go to menu items, while Home or PageDown parse as keys.
                    if (Enum.TryParse(step.Split(' ')[0], out key))
                        Call(p, "Window_KeyDown", new KeyEventArgs(key));
                    else
                        Item(p, step.Split(' ')[0]).PerformClick();
                    Assert.Equal("Preview - " + names[int.Parse(step.Split(' ')[1])], p.Text);
                }

                // The drop-down entries follow the order of sizes. Clicking them out of order must
                // check only the clicked entry and store its size in the settings.
                var cache = Item(p, "imageCacheSize").DropDownItems.Cast<ToolStripMenuItem>().ToList();
                int[] sizes = { 1, 5, 10, 15, 20, 30 };
                foreach (int i in new[] { 0, 2, 3, 4, 5, 1 })
                {
                    cache[i].PerformClick();
                    Assert.Equal(new[] { cache[i] }, cache.Where(c => c.Checked));
                    Assert.Equal(sizes[i], Properties.Settings.Default.SizeImageCache);
                }

                // With auto show newest on, a completed transfer of z.JPG replaces the shown
                // image.
                Ui.Field<ToolStripMenuItem>(p, "autoShowNewestStripMenuItem").PerformClick();
                Save(images, "z.JPG");
                main.FireTransferCompleteEvent("z.JPG");
                Assert.Equal("Preview - z.JPG", p.Text);
                p.Close();
            });
        }

        [Fact]
        public void Preview_FileThatIsNoImage_ShowsErrorInTitle()
        {
            Ui.Run((images, camera) =>
            {
                File.WriteAllText(Path.Combine(images, "broken.JPG"), "no image");
                MainWindow main = Ui.Start();
                PreviewWindow p = Open(main, "broken.JPG");
                // A file that is no image puts the error and the file's full path into the title.
                Assert.Equal("Preview - File could not be loaded " + Path.Combine(images, "broken.JPG"), p.Text);
                Assert.False(Ui.Find<Label>(p, "Label_InfoMessage").Visible);
                p.Close();
            });
        }

        [Fact]
        public void SettingsMenu_CacheEntryClickedAgainStays_AutoShowOnlyNewerWhileOnAndOpen()
        {
            Ui.Run((images, camera) =>
            {
                Save(images, "b.JPG");
                MainWindow main = Ui.Start();
                PreviewWindow p = Open(main, "b.JPG");
                foreach (ToolStripMenuItem entry in new[] { Ui.Field<ToolStripMenuItem>(p, "chacheNone"), Item(p, "cache15Images") })
                {
                    // Clicking a checked cache entry a second time leaves it checked instead of
                    // clearing it.
                    entry.PerformClick();
                    entry.PerformClick();
                    Assert.True(entry.Checked, entry.Text);
                }
                // Auto show is off after the settings reset, so a transfer event leaves the shown
                // image as it is.
                main.FireTransferCompleteEvent("c.JPG");
                Assert.Equal("Preview - b.JPG", p.Text);
                Ui.Field<ToolStripMenuItem>(p, "autoShowNewestStripMenuItem").PerformClick();
                // Even with auto show on, the event for a.JPG leaves b.JPG shown.
                main.FireTransferCompleteEvent("a.JPG");
                Assert.Equal("Preview - b.JPG", p.Text);
                p.Close();
                // Once the window is closed, later events no longer change it.
                main.FireTransferCompleteEvent("c.JPG");
                Assert.Equal("Preview - b.JPG", p.Text);
                p = Open(main, "b.JPG");
                // The cache size choice carries over into a newly opened window.
                Assert.True(Item(p, "cache15Images").Checked, "kept cache size checked");
                p.Close();
            });
        }

        [Fact]
        public void ImageCache_KeepsSettingSize_DisposesLeastRecentlyUsed()
        {
            // This test runs without Ui.Run, so the size is set directly and Reload at the end
            // drops the change.
            Properties.Settings.Default.SizeImageCache = 2;
            ImageCache cache = new ImageCache();
            Bitmap[] bmp = Enumerable.Range(0, 5).Select(i => new Bitmap(2, 2)).ToArray();
            cache.Add("a", bmp[0]);
            cache.Add("b", bmp[1]);
            // Get marks a as recently used, so adding c evicts b rather than a and disposes b's
            // bitmap; a disposed Bitmap throws ArgumentException on Width.
            Assert.Same(bmp[0], cache.Get("a"));
            cache.Add("c", bmp[2]);
            Assert.Null(cache.Get("b"));
            Assert.Throws<ArgumentException>(() => bmp[1].Width);
            // Adding under an existing key disposes the bitmap it replaces.
            cache.Add("a", bmp[3]);
            Assert.Throws<ArgumentException>(() => bmp[0].Width);
            // Remove drops the entry without disposing its bitmap, which stays readable.
            cache.Remove("c");
            Assert.Equal(2, bmp[2].Width);
            // The size is read again on each Add: with only 1 allowed, adding d evicts a.
            Properties.Settings.Default.SizeImageCache = 1;
            cache.Add("d", bmp[4]);
            Assert.Null(cache.Get("a"));
            Properties.Settings.Default.Reload();
        }

        [Fact]
        public void EXIFextractor_NullWhenImageHasNoSuchTag()
        {
            Ui.Run((images, camera) =>
            {
                string file = images + "/t.JPG";
                File.WriteAllBytes(file, Jpeg(8, 8, true));
                Image tagged = Image.FromFile(file);
                // The indexer gives tag values as strings, and null for a tag the image lacks or
                // for an image with no EXIF data.
                Assert.Equal("6", new EXIFextractor(tagged)["Orientation"]);
                Assert.Null(new EXIFextractor(tagged)["Model"]);
                Assert.Null(new EXIFextractor(new Bitmap(8, 8))["Orientation"]);
                tagged.Dispose();
            });
        }

        // Red on the left half, blue on the right; optionally tagged EXIF orientation 6.
        private static byte[] Jpeg(int width, int height, bool orientation6)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                // The picture is cleared to blue, then red is painted over its left half.
                g.Clear(Color.Blue);
                g.FillRectangle(Brushes.Red, 0, 0, width / 2, height);
                bmp.Save(ms, ImageFormat.Jpeg);
                byte[] data = ms.ToArray();
                byte[] app1 = { 0xFF, 0xE1, 0, 34, 69, 120, 105, 102, 0, 0, 73, 73, 42, 0, 8, 0, 0, 0, 1, 0, 0x12, 1, 3, 0, 1, 0, 0, 0, 6, 0, 0, 0, 0, 0, 0, 0 };
                // The prepared segment goes right after the first two bytes, the JPEG
                // start-of-image marker, ahead of the encoder's own segments.
                return data.Take(2).Concat(orientation6 ? app1 : new byte[0]).Concat(data.Skip(2)).ToArray();
            }
        }

        private static void Save(string folder, params string[] names)
        {
            foreach (string name in names)
                File.WriteAllBytes(Path.Combine(folder, name), Jpeg(60, 40, false));
        }

        /// <summary>
        /// Thresholds rather than exact colors allow for JPEG compression noise; the image must be
        /// a Bitmap.
        /// </summary>
        private static bool IsRed(Image img, int x, int y) => ((Bitmap)img).GetPixel(x, y).R > 180 && ((Bitmap)img).GetPixel(x, y).B < 80;

        private static ToolStripMenuItem Item(PreviewWindow p, string name) => Ui.Field<ToolStripMenuItem>(p, name + "ToolStripMenuItem");

        private static PreviewWindow Open(MainWindow main, string name)
        {
            // Selecting by name and clicking preview opens a PreviewWindow. Single fails if an
            // earlier one is still open, so tests close each before opening another.
            Ui.Find<ListBox>(main, "imageFiles").SelectedItem = name;
            Ui.Find<Button>(main, "previewButton").PerformClick();
            return Application.OpenForms.OfType<PreviewWindow>().Single();
        }

        /// <summary>
        /// Invokes a private instance handler with the window itself as sender.
        /// </summary>
        private static void Call(object target, string method, EventArgs e) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { target, e });

        private static void Drag(PreviewWindow p, int by)
        {
            foreach (string m in new[] { "MouseDownImg", "MouseMoveImg", "MouseUpImg" })
            {
                // Mouse down at (0, 0), then move and up at (by, by), pans by the same amount on
                // both axes.
                int at = m == "MouseDownImg" ? 0 : by;
                Call(p, m, new MouseEventArgs(MouseButtons.Left, 1, at, at, 0));
            }
        }
    }
}
