/*
 * Draws a semi-transparent mask panel with a loading image and a line of status text over whatever
 * lies beneath it. The constructor fixes whether the image is animated. Show and Hide switch
 * visibility and z-order, and OnPaint paints the mask, image and text on each repaint. An animated
 * image is played by a child PictureBox, while a static image is drawn directly in OnPaint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PH
{
    public class OpaqueLayer : Panel
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams baseParam = base.CreateParams;
                // Adds the Win32 extended style WS_EX_TRANSPARENT so controls underneath are
                // painted first and show through the alpha-blended mask.
                baseParam.ExStyle = baseParam.ExStyle | 0x20;
                return baseParam;
            }
        }

        /// <summary>
        /// The mask colour's alpha is passed to Color.FromArgb, so it must lie between 0 and 255 or
        /// painting throws.
        /// </summary>
        private int _alpha = 125;
        public int Alpha
        {
            get { return _alpha; }
            set { _alpha = value; }
        }
        
        private Font _textFont = new Font(new FontFamily("宋体"), 9);
        public Font TextFont
        {
            get { return _textFont; }
            set { _textFont = value; }
        }

        private Color _textColor = Color.Black;
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        private string _loadingText = string.Empty;
        public string LoadingText
        {
            get { return _loadingText; }
            set { _loadingText = value; }
        }


        private Color _maskColor = SystemColors.Control;
        public Color MaskColor
        {
            get { return _maskColor; }
            set { _maskColor = value; }
        }

        private Image _loadingImage;
        public Image LoadingImage
        {
            get { return _loadingImage; }
            set { _loadingImage = value; }
        }

        private Point _loadingImageLocation = new Point(20, 20);
        public Point LoadingImageLocation
        {
            get { return _loadingImageLocation; }
            set { _loadingImageLocation = value; }
        }


        private bool _animated;
        public bool Animated
        {
            get { return _animated; }
        }
        private PictureBox picBox_Loading;
        
        /// <param name="animated">是否使用动画</param>
        /// <param name="targetImage">显示的图片，可以是静态的，也可以指向AnimatedGif对象</param>
        public OpaqueLayer(bool animated, Image targetImage)
        {
            // Opaque stops the base class from painting a background, so OnPaint's translucent
            // fill is the only background.
            this.SetStyle(ControlStyles.Opaque, true);
            _animated = animated;
            _loadingImage = targetImage;
        }

        public void Show()
        {
            if (_animated)
            {
                // The PictureBox is built only once, so later changes to LoadingImage or
                // LoadingImageLocation do not reach it.
                if (picBox_Loading == null)
                {
                    picBox_Loading = new PictureBox();
                    picBox_Loading.BackColor = Color.Transparent;
                    picBox_Loading.SizeMode = PictureBoxSizeMode.AutoSize;
                    picBox_Loading.Location = _loadingImageLocation;
                    picBox_Loading.Image = _loadingImage;
                    this.Controls.Add(picBox_Loading);
                }
            }
            // Raising the panel first lets it cover its sibling controls once it becomes visible.
            this.BringToFront();
            this.Visible = true;
        }
        public void Hide()
        {
            this.SendToBack();
            this.Visible = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
            using (Pen pen = new Pen(Color.FromArgb(_alpha, _maskColor), 0))
                e.Graphics.DrawRectangle(pen, rect);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(_alpha, _maskColor)))
                e.Graphics.FillRectangle(brush, rect);
            // Animated images are shown by the PictureBox instead, so drawing them here would show
            // them twice.
            if (!_animated)
            {
                //画静态图片
                e.Graphics.DrawImage(_loadingImage,_loadingImageLocation);
            }
            //写下加载状态文字
            int loadingTextLeft = _loadingImageLocation.X + _loadingImage.Width + 1;
            // Text sits one pixel right of the image and roughly centred on its height: a 32×32
            // image at (20,20) puts the text at (53,31). The image must be non-null here, because
            // its size is read even when animated.
            int loadingTextTop = _loadingImageLocation.Y + _loadingImage.Height / 2 - 5;
            using (SolidBrush textBrush = new SolidBrush(_textColor))
                e.Graphics.DrawString(_loadingText, _textFont, textBrush, new Point(loadingTextLeft,loadingTextTop));
        }
    }
}
