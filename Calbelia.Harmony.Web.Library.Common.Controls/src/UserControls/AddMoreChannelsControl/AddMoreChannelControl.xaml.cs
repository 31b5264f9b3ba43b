/*
 * A user control for adding a channel: it takes a channel name and number from its text boxes and
 * an icon image that the user picks from disk. Browse_Click accepts only a JPEG or PNG file that
 * is not too large. It records the file's type, reads the file into bytes and decodes those bytes
 * into a BitmapImage. The image goes through AddChannelImageSource to ChannelIcon, and callers can
 * read the bytes and type back through properties.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.AddMoreChannelsControl.Resources;
using Calbelia.Harmony.Web.Library.Core.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.AddMoreChannelsControl
{
    public partial class AddMoreChannelControl : UserControl
    {
        /// <summary>
        /// Set by Browse_Click from the picked file's extension; ".jpeg" files are also recorded as
        /// jpg.
        /// </summary>
        public enum ImageType { jpg, png };
        private byte[] m_AddChannelImageByteArray;
        private BitmapImage m_BitMapImage;

        #region Dependancy Declaration

        /// <summary>
        /// The registered name differs from this field's name, so a binding must use
        /// "AddChannelImageSource".
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
                DependencyProperty.Register("AddChannelImageSource", typeof(ImageSource), typeof(AddMoreChannelControl),
                new PropertyMetadata(null, OnImageSourceChanged));

        /// <summary>
        /// Runs whenever the dependency property changes, including through bindings that bypass
        /// the CLR setter, so ChannelIcon stays in sync.
        /// </summary>
        public static void OnImageSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            AddMoreChannelControl _shadow = sender as AddMoreChannelControl;
            // While ChannelIcon is null the new value is only stored and not shown.
            if (_shadow.ChannelIcon != null)
            {
                _shadow.ChannelIcon.Source = e.NewValue as ImageSource;
            }
        }

        public BitmapImage AddChannelImageSource
        {
            get
            {
                return (BitmapImage)GetValue(ImageSourceProperty);
            }
            set
            {
                // Setting Source here and again in OnImageSourceChanged is harmless, because both
                // assign the same value.
                this.ChannelIcon.Source = value;
                SetValue(ImageSourceProperty, value);
            }
        }

        #endregion Dependancy Declaration

        #region Constructor

        public AddMoreChannelControl()
        {
            InitializeComponent();
        }

        #endregion Constructor
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog _ofdImageBrowser = new OpenFileDialog();
            _ofdImageBrowser.Filter = string.Format("{0} (*.jpg, *.png)|*.jpeg;*.jpg;*.png", Calbelia.Harmony.Web.Library.Common.Controls.UserControls.AddMoreChannelsControl.Resources.AddMoreChannelControl.ImageFiles);            
            _ofdImageBrowser.Multiselect = false;
            if (_ofdImageBrowser.ShowDialog() == true)
            {
                // Contains on the lowercased extension matches ".JPG" and ".Png" too; any other
                // extension ends the handler silently.
                var ext = _ofdImageBrowser.File.Extension.ToLower();
                if (ext.Contains(".jpg") || ext.Contains(".jpeg"))
                {
                    this.AddChannelImageType = ImageType.jpg;
                }
                else if (ext.Contains(".png"))
                {
                    this.AddChannelImageType = ImageType.png;
                }
                else
                {
                    return;
                }
                // AddChannelImageType is already updated at this point, so a file rejected for
                // size still changes the recorded type.
                if (_ofdImageBrowser.File.Length > Convert.ToInt32("2097152"))
                {
                    MessageBox.Show(Calbelia.Harmony.Web.Library.Common.Controls.UserControls.AddMoreChannelsControl.Resources.AddMoreChannelControl.ImageMaxSizeError);
                    return;
                }
                // The file is decoded before AddChannelImageByteArray is assigned, so a decode
                // failure leaves the previous bytes in place.
                var stream = _ofdImageBrowser.File.OpenRead();
                var tempArray = StreamToByte(stream);
                this.AddChannelImageSource = ByteToBitmapImage(tempArray);
                this.AddChannelImageByteArray = tempArray;
            }
        }


        public ImageType AddChannelImageType { get; set; }

        public byte[] AddChannelImageByteArray
        {
            get { return m_AddChannelImageByteArray; }
            set { m_AddChannelImageByteArray = value; }
        }

        public string AddChannelChannelName
        {
            get { return this.ChannelName.Text; }
            set { this.ChannelName.Text = value; }
        }

        public string AddChannelChannelNumber
        {
            get { return this.ChannelNum.Text; }
            set { this.ChannelNum.Text = value; }
        }

        public BitmapImage BitMapImage
        {
            get { return m_BitMapImage; }
            set { m_BitMapImage = value; }
        }

        private BitmapImage ByteToBitmapImage(byte[] bytes)
        {
            // SetSource decodes the image from this stream; the same bytes are kept for
            // AddChannelImageByteArray.
            MemoryStream _MemoryStream = new MemoryStream(bytes);
            BitmapImage _BitmapImage = new BitmapImage();
            _BitmapImage.SetSource(_MemoryStream);
            return _BitmapImage;
        }

        private byte[] StreamToByte(System.IO.Stream stream)
        {
            BinaryReader _reader = new BinaryReader(stream);
            // ReadBytes reads up to the stream's length, cast to int; Browse_Click's size check
            // keeps that length small.
            byte[] _array = _reader.ReadBytes((int)stream.Length);
            // The stream is rewound to position 0 so it can be read again from the start.
            stream.Position = 0;
            return _array;
        }
    }
}
