/*
 * Swaps a button's background image to follow the mouse. Each image is loaded once, when its
 * source property is set, and copied into a bitmap held in memory. The mouse handlers then choose
 * among the three cached images. The up image is shown as soon as its source is set, while the hot
 * and down images wait for their mouse events. A missing image leaves the current one in place, so
 * a button with only an up image never changes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Button that draws images embedded in the program (manifest names such as
    /// "org.fentetix.client.gui.images.home_128.png"): ButtonUpSource normally, ButtonHotSource
    /// under the mouse when HotTracking, ButtonDownSource while pressed. Without images it is a plain button.
    /// </summary>
    public class GraphicalButton : GlassButton.GlassButton
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Image myUpImage;
        private Image myHotImage;
        private Image myDownImage;
        private string myButtonUpSource;
        private string myButtonHotSource;
        private string myButtonDownSource;
        /// <summary>
        /// True by default; when false, ShowFocusCues always returns false, so no focus cue is
        /// requested.
        /// </summary>
        private bool myShowFocusRect = true;

        public GraphicalButton()
        {
            // Zoom scales each image to fit the button and keeps its aspect ratio.
            BackgroundImageLayout = ImageLayout.Zoom;
        }

        public string ButtonUpSource
        {
            get { return myButtonUpSource; }
            set
            {
                myButtonUpSource = value;
                myUpImage = LoadImage(value);
                // Shown at once, so the button has its resting image before any mouse event. A
                // null, empty or missing source clears the image.
                BackgroundImage = myUpImage;
            }
        }

        public string ButtonHotSource
        {
            get { return myButtonHotSource; }
            set { myButtonHotSource = value; myHotImage = LoadImage(value); }
        }

        public string ButtonDownSource
        {
            get { return myButtonDownSource; }
            set { myButtonDownSource = value; myDownImage = LoadImage(value); }
        }

        public bool HotTracking { get; set; }

        public bool ShowFocusRect
        {
            get { return myShowFocusRect; }
            set { myShowFocusRect = value; }
        }

        // Designer settings kept as given.
        public Color AlertColor { get; set; }
        public bool AutoClearError { get; set; }
        public bool FlashAlert { get; set; }
        public bool FullImageButton { get; set; }

        protected override bool ShowFocusCues
        {
            get { return myShowFocusRect && base.ShowFocusCues; }
        }

        private static Image LoadImage(string resourceName)
        {
            if (string.IsNullOrEmpty(resourceName))
            {
                return null;
            }
            // Resources are looked up by their full manifest name in the assembly that contains
            // this class.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    myLog.Error("No embedded image " + resourceName);
                    return null;
                }
                using (Image image = Image.FromStream(stream))
                {
                    // An Image read from a stream needs that stream to stay open, so the pixels
                    // are copied into a new Bitmap. This lets both the stream and the temporary
                    // image be disposed here.
                    return new Bitmap(image);
                }
            }
        }

        private void ShowImage(Image image)
        {
            // Null images are ignored, so an unset hot or down source keeps the current image
            // instead of blanking the button.
            if (image != null)
            {
                BackgroundImage = image;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (HotTracking)
            {
                ShowImage(myHotImage);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ShowImage(myUpImage);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            ShowImage(myDownImage);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            // On release the hot image is shown only if hot tracking is on, the pointer is still
            // inside the button and a hot image exists. Otherwise the ?? falls back to the up
            // image.
            ShowImage((HotTracking && ClientRectangle.Contains(mevent.Location) ? myHotImage : null) ?? myUpImage);
        }
    }
}
