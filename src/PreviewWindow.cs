/*
 * Shows one image file from the folder that MainWindow.GetImagePath returns, chosen by the bare
 * file name in selectedImage, and keeps the title, cursor and info label in step while it loads.
 * LoadSelectedImage is the single load path: key and menu navigation ask MainWindow.GetNextImage
 * for a neighbouring name, the static transfer-complete event swaps in a newer name, and settings
 * changes empty imgCache and then reload. Images are rotated by their EXIF orientation before they
 * are cached, so cached entries already carry a rotation and must be dropped whenever that option
 * changes. In 1:1 mode the picture box is dragged inside panelPictureBox and kept in bounds by
 * AdjustBoundaries. The constructor subscribes to a static MainWindow event, and Form_Closed
 * removes that subscription so the static event no longer references a closed form.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using log4net;
using System.Reflection;
using System.IO;

namespace CameraConnect
{
    /// <summary>
    /// Summary description for PreviewWindow.
    /// </summary>
    public class PreviewWindow : System.Windows.Forms.Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(PreviewWindow));

        private MainWindow mainWindow = null;
        /// <summary>
        /// Bare file name that is joined to GetImagePath with Path.Combine. When it is empty,
        /// LoadSelectedImage does nothing.
        /// </summary>
        private string selectedImage = "";
        /// <summary>
        /// Sets the starting check of the Auto Show Newest item. At transfer time, that menu item's
        /// own Checked state decides what happens.
        /// </summary>
        private bool autoUpdateToNewest = false;
        /// <summary>
        /// Point in ImagePreview client coordinates where the left button was pressed. MouseMoveImg
        /// measures drag deltas from it.
        /// </summary>
        private System.Drawing.Point mouseDownLoc = new Point();
        /// <summary>
        /// Scratch point shared by AdjustImageLocation and MouseMoveImg. It is always passed
        /// through AdjustBoundaries before it becomes a location.
        /// </summary>
        private System.Drawing.Point newOffset = new System.Drawing.Point(0, 0);

        private ImageCache imgCache = new ImageCache();

        /// <summary>
        /// Cursor to restore after the wait cursor of a load or the closed-hand cursor of a drag.
        /// Both of those paths overwrite it.
        /// </summary>
        private Cursor prevCursor = Cursors.Default;
        /// <summary>
        /// Closed-hand cursor of a drag, loaded on the first mouse press and used for every press.
        /// </summary>
        private Cursor handCloseCursor = null;
        /// <summary>
        /// Stays false until the constructor finishes. The mouse, key and resize handlers return
        /// early while it is false.
        /// </summary>
        private bool initialized = false;

        private System.Windows.Forms.PictureBox ImagePreview;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem eXIFAutoRotateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomToFitToolStripMenuItem;
        private System.IO.FileSystemWatcher fileSystemWatcherImages;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Panel panelPictureBox;
        private System.Windows.Forms.ToolStripMenuItem moveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firstToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lastToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoShowNewestStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem imageCacheSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cache5ImagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cache10ImagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cache15ImagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cache30Images900MBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chacheNone;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.Label Label_InfoMessage;
        private System.Windows.Forms.Label label_Demo1;
        private System.Windows.Forms.Label label_Demo2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A null selectedImage keeps the empty default, so nothing is shown until navigation or a
        /// transfer supplies a name.
        /// </summary>
        public PreviewWindow(MainWindow m, string selectedImage, bool autoUpdateToNewest)
        {
            InitializeComponent();

            mainWindow = m;
            // Prepares the cache before the check-state changes below trigger the first load.
            imgCache.Initialize();
            // Checks the cache-size menu entry that matches the saved SizeImageCache setting.
            InitializeCheckedStatusCacheSizeMenuItem();

            // Form_Closed removes this handler with a new delegate for the same instance and
            // method, which delegate equality matches.
            MainWindow.transferCompleteEvent += new FileTransferCompleteEventHandler(OnFileTransferCompleted);

            if (selectedImage != null)
                this.selectedImage = selectedImage;

            // Auto show newest image
            this.autoUpdateToNewest = autoUpdateToNewest;

            // Setting CheckState raises CheckStateChanged. This line therefore runs
            // ClickEXIFAutoRotate, which empties the cache and performs the first load, and the
            // next line runs ClickZoomToFit. For that reason, mainWindow and selectedImage must
            // already be set here.
            eXIFAutoRotateToolStripMenuItem.CheckState = CheckState.Checked;
            zoomToFitToolStripMenuItem.CheckState = CheckState.Checked;
            // This item is wired to Click, not CheckStateChanged, so setting its state here
            // triggers no load.
            if (autoUpdateToNewest)
                autoShowNewestStripMenuItem.CheckState = CheckState.Checked;
            else
                autoShowNewestStripMenuItem.CheckState = CheckState.Unchecked;

            // The demo labels start visible and are hidden only when the license check passes.
            if (mainWindow.IsLicenseValid())
            {
                label_Demo1.Visible = false;
                label_Demo2.Visible = false;
            }

            initialized = true;
        }

        /// <summary>
        /// Non-empty error text wins over the file name. For example, "File not found X" gives
        /// "Preview - File not found X", while null gives "Preview - IMG_0001.JPG", or just
        /// "Preview" when nothing is selected.
        /// </summary>
        private void UpdateWindowTitle(string optionalErrorText)
        {
            if (!string.IsNullOrEmpty(optionalErrorText))
            {
                this.Text = "Preview - " + optionalErrorText;
            }
            else
            {
                if (string.IsNullOrEmpty(selectedImage))
                    this.Text = "Preview";
                else
                    this.Text = "Preview - " + selectedImage;
            }
        }

        ///<summary>
        /// An image was captured, download has been completed.
        /// Auto-show image in preview window, if option is enabled.
        ///</summary>
        public void OnFileTransferCompleted(Object o, FileTransferCompleteEventArgs e)
        {
            // Reads the menu item's current check, so toggling it at run time takes effect on the
            // next transfer.
            if (autoShowNewestStripMenuItem.Checked)
            {
                // Only load if the new image is alphabetically larger than the one currently being shown
                if (selectedImage.CompareTo(e.FileName) < 0)
                {
                    selectedImage = e.FileName;
                    LoadSelectedImage(false);
                }
            }
        }

        // Define the event handlers. 
        private void OnCreated(Object source, System.IO.FileSystemEventArgs e)
        {
            log.Debug("OnCreated: File:" + e.Name + "  full path:" + e.FullPath + " change type:" + e.ChangeType);

            // Unlike OnFileTransferCompleted, this replaces the selection unconditionally, without
            // any ordering check.
            selectedImage = e.Name;
            System.Threading.Thread.Sleep(500);  // Hack to make sure file is completely written, it will be locked if use is still write to it, causing image load and lock to fail
            LoadSelectedImage(false);
        }

        private void Form_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// With forceReload, the cached entry is removed and the file is decoded again. Otherwise a
        /// cache hit is shown directly, skipping EXIF work because cached images are already
        /// rotated. A miss shows a wait cursor and label, decodes the file, rotates it, then
        /// displays and caches it. Every exit path hides the label and restores prevCursor.
        /// </summary>
        private void LoadSelectedImage(bool forceReload)
        {
            if (string.IsNullOrEmpty(selectedImage))
                return;

            // Resets the title first so an earlier load error does not stay visible.
            UpdateWindowTitle(null);

            Image img = null;

            if (forceReload)
                imgCache.Remove(selectedImage);
            else
                img = imgCache.Get(selectedImage);

            if (img != null)
            {
                ImagePreview.Image = img;
                AdjustImageLocation();
            }
            else
            {
                // Saved before the wait cursor so that each return path below can restore it.
                prevCursor = Cursor;
                Cursor = Cursors.WaitCursor;
                // ShowInfoMessage calls Update so the label paints before the blocking decode
                // below starts.
                ShowInfoMessage("Loading Image " + selectedImage);
                string imgFilename = Path.Combine(mainWindow.GetImagePath(), selectedImage);

                // Default used when auto rotate is off. Only "6" and "8" cause a rotation below,
                // so this value leaves the image unchanged.
                string orientation = "1";
                try
                {
                    // Image.FromFile keeps the file open for as long as the Image lives. The
                    // second argument applies embedded colour management.
                    img = Image.FromFile(imgFilename, true);

                    if (eXIFAutoRotateToolStripMenuItem.Checked)
                    {
                        EXIFextractor exif = new EXIFextractor(img);
                        orientation = (string)exif["Orientation"];
                    }
                }
                catch (FileNotFoundException)
                {
                    // A missing file is reported only in the title and is not logged.
                    UpdateWindowTitle("File not found " + imgFilename);
                    HideInfoMessage();
                    Cursor = prevCursor;
                    return;
                }
                catch (Exception ex)
                {
                    // Any other failure is logged and shown in the title. This includes the
                    // OutOfMemoryException that Image.FromFile raises for data it cannot decode.
                    log.Warn("LoadSelectedImage: file could not be loaded, filename=" + imgFilename, ex);
                    UpdateWindowTitle("File could not be loaded " + imgFilename);
                    HideInfoMessage();
                    Cursor = prevCursor;
                    return;
                }

                if (img == null)
                {
                    HideInfoMessage();
                    Cursor = prevCursor;
                }
                else
                {
                    // A null orientation, meaning no value came back from the EXIF reader, skips
                    // rotation.
                    if (eXIFAutoRotateToolStripMenuItem.Checked && orientation != null)
                    {
                        // "8" rotates 270 degrees clockwise and "6" rotates 90 degrees clockwise.
                        // Every other value, including mirrored ones, leaves the pixels as stored.
                        if (orientation.Equals("8"))
                            img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        if (orientation.Equals("6"))
                            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }

                    ImagePreview.Image = img;
                    // The same rotated instance is both displayed and cached, which is why
                    // toggling auto rotate must empty the cache.
                    imgCache.Add(selectedImage, img);
                    img = null;
                    // In 1:1 mode a new image can be smaller than the old one, so its position is
                    // clamped again.
                    AdjustImageLocation();
                    HideInfoMessage();
                    Cursor = prevCursor;
                }
            }
        }

        /// <summary>
        /// Re-clamps the current location, for example after a resize or an image change. In zoom
        /// mode the box is docked, so its location is effectively fixed.
        /// </summary>
        private void AdjustImageLocation()
        {
            newOffset.X = ImagePreview.Location.X;
            newOffset.Y = ImagePreview.Location.Y;
            ImagePreview.Location = AdjustBoundaries(newOffset);
        }

        private void ShowInfoMessage(string msg)
        {
            Label_InfoMessage.Visible = true;
            Label_InfoMessage.Text = msg;
            Update();
        }

        private void HideInfoMessage()
        {
            Label_InfoMessage.Visible = false;
        }

        /// <summary>
        /// Rotates by angle degrees around offset onto a bitmap the same size as the source.
        /// Corners that turn outside it are clipped, and uncovered areas stay transparent. The
        /// caller owns the returned bitmap.
        /// </summary>
        public static Bitmap RotateImage(Image image, PointF offset, float angle)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            //create a new empty bitmap to hold rotated image
            Bitmap rotatedBmp = new Bitmap(image.Width, image.Height);
            // DrawImage with a point scales by resolution, so copying the DPI makes the source
            // draw at its pixel size.
            rotatedBmp.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            //make a graphics object from the empty bitmap
            Graphics g = Graphics.FromImage(rotatedBmp);

            //Put the rotation point in the center of the image
            g.TranslateTransform(offset.X, offset.Y);

            //rotate the image
            g.RotateTransform(angle);

            //move the image back
            g.TranslateTransform(-offset.X, -offset.Y);

            //draw passed in image onto graphics object
            g.DrawImage(image, new PointF(0, 0));
            g.Dispose();

            return rotatedBmp;
        }

        private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
        {

        }

        private void ClickAutoShowNewest(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Zoom mode docks the box to fill the panel and scales the image to fit, keeping its
        /// aspect ratio. 1:1 mode undocks the box and sizes it to the image so that its Location
        /// can be dragged.
        /// </summary>
        private void ClickZoomToFit(object sender, System.EventArgs e)
        {
            if (zoomToFitToolStripMenuItem.Checked)
            {
                ImagePreview.Cursor = Cursors.Default;
                // Matches the panel size before docking so the switch back from a large AutoSize
                // box takes effect at once.
                ImagePreview.Size = panelPictureBox.Size;
                ImagePreview.Dock = DockStyle.Fill;
                ImagePreview.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                // Loads the cursor from an embedded resource named relative to this form's type.
                ImagePreview.Cursor = new System.Windows.Forms.Cursor(this.GetType(), "HandOpen.cur");
                ImagePreview.Dock = DockStyle.None;
                ImagePreview.SizeMode = PictureBoxSizeMode.AutoSize;
            }
        }

        private void ClickEXIFAutoRotate(object sender, System.EventArgs e)
        {
            // Every cached image carries the old rotation choice, so the cache is emptied and the
            // current file is decoded again with the new setting.
            ImagePreview.Image = null;
            imgCache.Clear();
            LoadSelectedImage(false);
        }

        private void MenuClickClose(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Because the box moves with the drag, the pointer keeps the same client position relative
        /// to the box. Example: press at (100,100), move to (110,95), with the box at (-50,-20).
        /// The box moves to (-40,-25), putting the pointer back at (100,100) in box coordinates.
        /// </summary>
        private void MouseMoveImg(object sender, MouseEventArgs e)
        {
            if (!initialized || zoomToFitToolStripMenuItem.Checked)
                return;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                System.Drawing.Point mouseMoveLoc = e.Location;
                int deltaX = mouseMoveLoc.X - mouseDownLoc.X;
                int deltaY = mouseMoveLoc.Y - mouseDownLoc.Y;
                newOffset.X = ImagePreview.Location.X + deltaX;
                newOffset.Y = ImagePreview.Location.Y + deltaY;
                ImagePreview.Location = AdjustBoundaries(newOffset);
                // Refresh repaints at once so the drag tracks the pointer smoothly.
                ImagePreview.Refresh();
            }
        }

        /// <summary>
        /// Keeps the image covering the panel. Example: a 2000x1500 image in an 800x600 panel
        /// allows X from -1200 to 0 and Y from -900 to 0, so (-1500, 20) becomes (-1200, 0). This
        /// relies on the AutoSize box matching the image's pixel size.
        /// </summary>
        private System.Drawing.Point AdjustBoundaries(System.Drawing.Point offset)
        {
            if (ImagePreview.Image == null)
                return offset;

            if (offset.X > 0)
                offset.X = 0;
            if (offset.Y > 0)
                offset.Y = 0;

            // Don't move off screen from the right hand at all
            int minRight = panelPictureBox.Width - ImagePreview.Image.Width;
            int minBottom = panelPictureBox.Height - ImagePreview.Image.Height;
            if (offset.X < minRight)
                offset.X = minRight;
            if (offset.Y < minBottom)
                offset.Y = minBottom;

            //don't move at all in directions where window is bigger than image
            if (panelPictureBox.Width >= ImagePreview.Image.Width)
                offset.X = 0;
            if (panelPictureBox.Height >= ImagePreview.Image.Height)
                offset.Y = 0;

            return offset;
        }

        /// <summary>
        /// Only the left button records a start point, but every button switches to the closed-hand
        /// cursor.
        /// </summary>
        private void MouseDownImg(object sender, MouseEventArgs e)
        {
            if (!initialized || zoomToFitToolStripMenuItem.Checked)
                return;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                mouseDownLoc = e.Location;

            prevCursor = Cursor;
            if (handCloseCursor == null)
                handCloseCursor = new Cursor(this.GetType(), "HandClose.cur");
            Cursor = handCloseCursor;
        }

        private void MouseUpImg(object sender, MouseEventArgs e)
        {
            if (!initialized || zoomToFitToolStripMenuItem.Checked)
                return;

            Cursor = prevCursor;
        }

        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
            // Removing the handler stops the static event from calling, and keeping alive, this
            // closed form.
            MainWindow.transferCompleteEvent -= new FileTransferCompleteEventHandler(OnFileTransferCompleted);

            // Disposing the image releases the file that Image.FromFile kept open.
            if (ImagePreview.Image != null)
                ImagePreview.Image.Dispose();

            imgCache.Dispose();
        }

        // Keys are only captured in the image window since we don't have focus anywhere else
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // KEY_FIRST and KEY_LAST use the same int extremes that the First and Last menu items
            // pass to GetNextImage. This lets one direction argument express both single steps and
            // jumps to the ends.
            const int KEY_NONE = 0;
            const int KEY_PREV = -1;
            const int KEY_NEXT = 1;
            const int KEY_FIRST = int.MinValue;
            const int KEY_LAST = int.MaxValue;

            if (!initialized)
                return;

            int cmd = KEY_NONE;

            if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.PageUp))
            {
                log.Debug(MethodBase.GetCurrentMethod().Name + ": left-key pressed");
                cmd = KEY_PREV;
            }

            if ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.PageDown))
            {
                log.Debug(MethodBase.GetCurrentMethod().Name + ": right-key pressed");
                cmd = KEY_NEXT;
            }

            if (e.KeyCode == Keys.Home)
            {
                log.Debug(MethodBase.GetCurrentMethod().Name + ": home-key pressed");
                cmd = KEY_FIRST;
            }

            if (e.KeyCode == Keys.End)
            {
                log.Debug(MethodBase.GetCurrentMethod().Name + ": end-key pressed");
                cmd = KEY_LAST;
            }

            // Keys other than the eight listed fall through, so this handler leaves them
            // unhandled.
            if (cmd == KEY_NONE)
                return;

            GoToImage(cmd);
        }

        private void GoToImage(int direction)
        {
            // A null result leaves the current selection and display unchanged.
            string nextFile = mainWindow.GetNextImage(selectedImage, direction);
            if (nextFile != null)
            {
                log.Debug("move to file" + nextFile);
                selectedImage = nextFile;
                LoadSelectedImage(false);
            }
        }

        private void MenuClick_PreviousImage(System.Object sender,
                                 System.EventArgs e)
        {
            GoToImage(-1);
        }

        private void MenuClick_NextImage(System.Object sender,
                                 System.EventArgs e)
        {
            GoToImage(1);
        }

        private void MenuClick_FirstImage(System.Object sender,
                                 System.EventArgs e)
        {
            GoToImage(int.MinValue);
        }

        private void MenuClick_LastImage(System.Object sender,
                                 System.EventArgs e)
        {
            GoToImage(int.MaxValue);
        }

        /// <summary>
        /// The new size is parsed from the clicked item's caption, so a caption edit changes the
        /// stored size. A result of -1 ends the handler without changing anything.
        /// </summary>
        private void MenuItemClick_CacheSize(Object sender, System.EventArgs e)
        {
            ToolStripMenuItem s = sender as ToolStripMenuItem;
            int size = Utils.SafeParsePosNumber(s.Text);

            if (size == -1)
                return;

            if (CameraConnect.Properties.Settings.Default.SizeImageCache == size)
            {
                // CheckOnClick has just unchecked the entry, which stays the one in use.
                SetMenuItemCheckedState(sender);
                return;
            }

            log.Debug(MethodBase.GetCurrentMethod().Name + ": set cache size to " + size);

            // Otherwise it's a valid number from the Items collection, as long as the caption is correct
            CameraConnect.Properties.Settings.Default.SizeImageCache = size;

            // Redraw image currently being shown
            ImagePreview.Image = null;
            imgCache.Clear();
            // Loading again after the clear decodes the current image and places it into the
            // emptied cache.
            LoadSelectedImage(false);

            SetMenuItemCheckedState(sender);
        }

        private void MenuItemClick_NoCache(Object sender, System.EventArgs e)
        {
            // This handler writes 1 for No Caching, and InitializeCheckedStatusCacheSizeMenuItem
            // checks for that same value.
            if (CameraConnect.Properties.Settings.Default.SizeImageCache == 1)
            {
                SetMenuItemCheckedState(sender);
                return;
            }

            log.Debug(MethodBase.GetCurrentMethod().Name + ": turn cache off");
            CameraConnect.Properties.Settings.Default.SizeImageCache = 1;

            // Redraw image currently being shown
            ImagePreview.Image = null;
            imgCache.Clear();
            LoadSelectedImage(false);

            SetMenuItemCheckedState(sender);
        }

        // There seems to be no short-circuit way to make all entries in a ToolStripDropMenu into radio buttons that get unset
        // when another one is clicked. So just do it manually.
        private void SetMenuItemCheckedState(Object sender)
        {
            // Each drop-down entry is cast to ToolStripMenuItem, so this submenu must hold only
            // menu items. A separator added here would throw an InvalidCastException.
            foreach (ToolStripMenuItem item in imageCacheSizeToolStripMenuItem.DropDownItems)
            {
                item.Checked = false;
            }

            ToolStripMenuItem s = sender as ToolStripMenuItem;
            s.Checked = true;
        }

        /// <summary>
        /// If the setting is 1, No Caching is checked. Otherwise the first entry whose parsed
        /// caption equals the setting is checked. If no caption matches, no entry is checked.
        /// </summary>
        private void InitializeCheckedStatusCacheSizeMenuItem()
        {
            if (CameraConnect.Properties.Settings.Default.SizeImageCache == 1)
            {
                chacheNone.Checked = true;
                return;
            }

            foreach (ToolStripMenuItem item in imageCacheSizeToolStripMenuItem.DropDownItems)
            {
                int value = Utils.SafeParsePosNumber(item.Text);
                if (CameraConnect.Properties.Settings.Default.SizeImageCache == value)
                {
                    item.Checked = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Only 1:1 mode needs clamping on resize, because a larger panel may leave a gap at the
        /// right or bottom.
        /// </summary>
        private void Resize_Window(object sender, EventArgs e)
        {
            if (!initialized)
                return;

            if (zoomToFitToolStripMenuItem.Checked)
                return;

            AdjustImageLocation();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewWindow));
            this.ImagePreview = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eXIFAutoRotateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToFitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.firstToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoShowNewestStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageCacheSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chacheNone = new System.Windows.Forms.ToolStripMenuItem();
            this.cache5ImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cache10ImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cache15ImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.cache30Images900MBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSystemWatcherImages = new System.IO.FileSystemWatcher();
            this.panelPictureBox = new System.Windows.Forms.Panel();
            this.label_Demo1 = new System.Windows.Forms.Label();
            this.Label_InfoMessage = new System.Windows.Forms.Label();
            this.label_Demo2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ImagePreview)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherImages)).BeginInit();
            this.panelPictureBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ImagePreview
            // 
            this.ImagePreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImagePreview.Location = new System.Drawing.Point(0, 0);
            this.ImagePreview.Name = "ImagePreview";
            this.ImagePreview.Size = new System.Drawing.Size(807, 645);
            this.ImagePreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ImagePreview.TabIndex = 0;
            this.ImagePreview.TabStop = false;
            this.ImagePreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownImg);
            this.ImagePreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMoveImg);
            this.ImagePreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpImg);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.MenuBar;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.moveToolStripMenuItem,
            this.settingsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(807, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eXIFAutoRotateToolStripMenuItem,
            this.zoomToFitToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItem1.Text = "View";
            // 
            // eXIFAutoRotateToolStripMenuItem
            // 
            this.eXIFAutoRotateToolStripMenuItem.CheckOnClick = true;
            this.eXIFAutoRotateToolStripMenuItem.Name = "eXIFAutoRotateToolStripMenuItem";
            this.eXIFAutoRotateToolStripMenuItem.ShowShortcutKeys = false;
            this.eXIFAutoRotateToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.eXIFAutoRotateToolStripMenuItem.Text = "EXIF Auto Rotate";
            this.eXIFAutoRotateToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.ClickEXIFAutoRotate);
            // 
            // zoomToFitToolStripMenuItem
            // 
            this.zoomToFitToolStripMenuItem.AutoToolTip = true;
            this.zoomToFitToolStripMenuItem.CheckOnClick = true;
            this.zoomToFitToolStripMenuItem.Name = "zoomToFitToolStripMenuItem";
            this.zoomToFitToolStripMenuItem.ShowShortcutKeys = false;
            this.zoomToFitToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.zoomToFitToolStripMenuItem.Text = "Zoom to Fit";
            this.zoomToFitToolStripMenuItem.ToolTipText = "Disable to show image 1:1, then use left mouse button to pan. Enable to make image" +
    " fit to window size.";
            this.zoomToFitToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.ClickZoomToFit);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.ShowShortcutKeys = false;
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.MenuClickClose);
            // 
            // moveToolStripMenuItem
            // 
            this.moveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previousToolStripMenuItem,
            this.nextToolStripMenuItem,
            this.toolStripSeparator1,
            this.firstToolStripMenuItem,
            this.lastToolStripMenuItem});
            this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
            this.moveToolStripMenuItem.Size = new System.Drawing.Size(87, 20);
            this.moveToolStripMenuItem.Text = "Go To Image";
            // 
            // previousToolStripMenuItem
            // 
            this.previousToolStripMenuItem.Name = "previousToolStripMenuItem";
            this.previousToolStripMenuItem.ShowShortcutKeys = false;
            this.previousToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.previousToolStripMenuItem.Text = "Previous            Cur Left/Page Up";
            this.previousToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_PreviousImage);
            // 
            // nextToolStripMenuItem
            // 
            this.nextToolStripMenuItem.Name = "nextToolStripMenuItem";
            this.nextToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.nextToolStripMenuItem.Text = "Next           Cur Right/Page Down";
            this.nextToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_NextImage);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(246, 6);
            // 
            // firstToolStripMenuItem
            // 
            this.firstToolStripMenuItem.Name = "firstToolStripMenuItem";
            this.firstToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.firstToolStripMenuItem.Text = "First                              Pos1/Home";
            this.firstToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_FirstImage);
            // 
            // lastToolStripMenuItem
            // 
            this.lastToolStripMenuItem.Name = "lastToolStripMenuItem";
            this.lastToolStripMenuItem.ShowShortcutKeys = false;
            this.lastToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.lastToolStripMenuItem.Text = "Last                                            End";
            this.lastToolStripMenuItem.Click += new System.EventHandler(this.MenuClick_LastImage);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoShowNewestStripMenuItem,
            this.imageCacheSizeToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // autoShowNewestStripMenuItem
            // 
            this.autoShowNewestStripMenuItem.CheckOnClick = true;
            this.autoShowNewestStripMenuItem.Name = "autoShowNewestStripMenuItem";
            this.autoShowNewestStripMenuItem.ShowShortcutKeys = false;
            this.autoShowNewestStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.autoShowNewestStripMenuItem.Text = "Auto Show Newest";
            this.autoShowNewestStripMenuItem.Click += new System.EventHandler(this.ClickAutoShowNewest);
            // 
            // imageCacheSizeToolStripMenuItem
            // 
            this.imageCacheSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chacheNone,
            this.cache5ImagesToolStripMenuItem,
            this.cache10ImagesToolStripMenuItem,
            this.cache15ImagesToolStripMenuItem,
            this.toolStripMenuItem6,
            this.cache30Images900MBToolStripMenuItem});
            this.imageCacheSizeToolStripMenuItem.Name = "imageCacheSizeToolStripMenuItem";
            this.imageCacheSizeToolStripMenuItem.ShowShortcutKeys = false;
            this.imageCacheSizeToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.imageCacheSizeToolStripMenuItem.Text = "Image Cache Size";
            // 
            // chacheNone
            // 
            this.chacheNone.CheckOnClick = true;
            this.chacheNone.Name = "chacheNone";
            this.chacheNone.Size = new System.Drawing.Size(204, 22);
            this.chacheNone.Text = "No Caching";
            this.chacheNone.ToolTipText = "Turns off caching. Uses minimum RAM memory but causes delays since \r\nImages must " +
    "be loaded from disk and decoded every time.";
            this.chacheNone.Click += new System.EventHandler(this.MenuItemClick_NoCache);
            // 
            // cache5ImagesToolStripMenuItem
            // 
            this.cache5ImagesToolStripMenuItem.CheckOnClick = true;
            this.cache5ImagesToolStripMenuItem.Name = "cache5ImagesToolStripMenuItem";
            this.cache5ImagesToolStripMenuItem.ShowShortcutKeys = false;
            this.cache5ImagesToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.cache5ImagesToolStripMenuItem.Text = "Keep 5 Images in Memory";
            this.cache5ImagesToolStripMenuItem.ToolTipText = resources.GetString("cache5ImagesToolStripMenuItem.ToolTipText");
            this.cache5ImagesToolStripMenuItem.Click += new System.EventHandler(this.MenuItemClick_CacheSize);
            // 
            // cache10ImagesToolStripMenuItem
            // 
            this.cache10ImagesToolStripMenuItem.CheckOnClick = true;
            this.cache10ImagesToolStripMenuItem.Name = "cache10ImagesToolStripMenuItem";
            this.cache10ImagesToolStripMenuItem.ShowShortcutKeys = false;
            this.cache10ImagesToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.cache10ImagesToolStripMenuItem.Text = "Keep 10 Images (400MB)";
            this.cache10ImagesToolStripMenuItem.ToolTipText = resources.GetString("cache10ImagesToolStripMenuItem.ToolTipText");
            this.cache10ImagesToolStripMenuItem.Click += new System.EventHandler(this.MenuItemClick_CacheSize);
            // 
            // cache15ImagesToolStripMenuItem
            // 
            this.cache15ImagesToolStripMenuItem.CheckOnClick = true;
            this.cache15ImagesToolStripMenuItem.Name = "cache15ImagesToolStripMenuItem";
            this.cache15ImagesToolStripMenuItem.ShowShortcutKeys = false;
            this.cache15ImagesToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.cache15ImagesToolStripMenuItem.Text = "Keep 15 Images (600MB)";
            this.cache15ImagesToolStripMenuItem.ToolTipText = resources.GetString("cache15ImagesToolStripMenuItem.ToolTipText");
            this.cache15ImagesToolStripMenuItem.Click += new System.EventHandler(this.MenuItemClick_CacheSize);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.CheckOnClick = true;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.ShowShortcutKeys = false;
            this.toolStripMenuItem6.Size = new System.Drawing.Size(204, 22);
            this.toolStripMenuItem6.Text = "Keep 20 Images (800MB)";
            this.toolStripMenuItem6.ToolTipText = resources.GetString("toolStripMenuItem6.ToolTipText");
            this.toolStripMenuItem6.Click += new System.EventHandler(this.MenuItemClick_CacheSize);
            // 
            // cache30Images900MBToolStripMenuItem
            // 
            this.cache30Images900MBToolStripMenuItem.AutoToolTip = true;
            this.cache30Images900MBToolStripMenuItem.CheckOnClick = true;
            this.cache30Images900MBToolStripMenuItem.Name = "cache30Images900MBToolStripMenuItem";
            this.cache30Images900MBToolStripMenuItem.ShowShortcutKeys = false;
            this.cache30Images900MBToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.cache30Images900MBToolStripMenuItem.Text = "Keep 30 Images (1,2GB)";
            this.cache30Images900MBToolStripMenuItem.ToolTipText = resources.GetString("cache30Images900MBToolStripMenuItem.ToolTipText");
            this.cache30Images900MBToolStripMenuItem.Click += new System.EventHandler(this.MenuItemClick_CacheSize);
            // 
            // fileSystemWatcherImages
            // 
            this.fileSystemWatcherImages.EnableRaisingEvents = true;
            this.fileSystemWatcherImages.SynchronizingObject = this;
            // 
            // panelPictureBox
            // 
            this.panelPictureBox.Controls.Add(this.label_Demo2);
            this.panelPictureBox.Controls.Add(this.label_Demo1);
            this.panelPictureBox.Controls.Add(this.Label_InfoMessage);
            this.panelPictureBox.Controls.Add(this.ImagePreview);
            this.panelPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPictureBox.Location = new System.Drawing.Point(0, 24);
            this.panelPictureBox.Name = "panelPictureBox";
            this.panelPictureBox.Size = new System.Drawing.Size(807, 645);
            this.panelPictureBox.TabIndex = 2;
            // 
            // label_Demo1
            // 
            this.label_Demo1.AutoSize = true;
            this.label_Demo1.BackColor = System.Drawing.Color.Black;
            this.label_Demo1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Demo1.ForeColor = System.Drawing.Color.White;
            this.label_Demo1.Location = new System.Drawing.Point(3, 4);
            this.label_Demo1.Name = "label_Demo1";
            this.label_Demo1.Size = new System.Drawing.Size(121, 17);
            this.label_Demo1.TabIndex = 2;
            this.label_Demo1.Text = "DEMO VERSION";
            // 
            // Label_InfoMessage
            // 
            this.Label_InfoMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label_InfoMessage.AutoSize = true;
            this.Label_InfoMessage.BackColor = System.Drawing.Color.DarkGray;
            this.Label_InfoMessage.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_InfoMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label_InfoMessage.Location = new System.Drawing.Point(0, 629);
            this.Label_InfoMessage.Name = "Label_InfoMessage";
            this.Label_InfoMessage.Size = new System.Drawing.Size(76, 16);
            this.Label_InfoMessage.TabIndex = 1;
            this.Label_InfoMessage.Text = "Loading...";
            // 
            // label_Demo2
            // 
            this.label_Demo2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Demo2.AutoSize = true;
            this.label_Demo2.BackColor = System.Drawing.Color.Black;
            this.label_Demo2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Demo2.ForeColor = System.Drawing.Color.White;
            this.label_Demo2.Location = new System.Drawing.Point(682, 4);
            this.label_Demo2.Name = "label_Demo2";
            this.label_Demo2.Size = new System.Drawing.Size(121, 17);
            this.label_Demo2.TabIndex = 3;
            this.label_Demo2.Text = "DEMO VERSION";
            // 
            // PreviewWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.ClientSize = new System.Drawing.Size(807, 669);
            this.Controls.Add(this.panelPictureBox);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "PreviewWindow";
            this.Text = "Preview";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Window_KeyDown);
            this.Resize += new System.EventHandler(this.Resize_Window);
            ((System.ComponentModel.ISupportInitialize)(this.ImagePreview)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherImages)).EndInit();
            this.panelPictureBox.ResumeLayout(false);
            this.panelPictureBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
