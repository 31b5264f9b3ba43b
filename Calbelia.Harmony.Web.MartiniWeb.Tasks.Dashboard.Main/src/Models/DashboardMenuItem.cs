/*
 * Describes one dashboard menu entry: its tab name, target uri, display text and layout values
 * stored as strings. Only IsAvailable, RowHeight and ImageUri raise PropertyChanged when they
 * change, so a view bound to any other property does not see later updates. The full constructor
 * fills every field and supplies display defaults.
 */
using System.ComponentModel;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models
{
    public class DashboardMenuItem : INotifyPropertyChanged
    {
        public DashboardTabName Name { get; set; }

        public string Uri { get; set; }

        public string TabText { get; set; }

        public string HeaderText { get; set; }

        public bool IsSubmenu { get; set; }

        public bool IsImageVisible { get; set; }

        public int SurfaceSkinId { get; set; }

        public string Fontsize { get; set; }

        public string ForegroundColor { get; set; }

        public string TextMargin { get; set; }

        /// <summary>
        /// Backing field for IsAvailable. The full constructor sets it to true, while the uri-only
        /// constructor leaves it false.
        /// </summary>
        private bool m_IsAvailable;
        public bool IsAvailable
        {
            get { return m_IsAvailable; }
            set { m_IsAvailable = value; RaisePropertyChanged("IsAvailable"); }
        }

        private string m_RowHeight;
        public string RowHeight
        {
            get { return m_RowHeight; }
            set { m_RowHeight = value; RaisePropertyChanged("RowHeight"); }
        }

        private string m_ImageUri;
        public string ImageUri
        {
            get { return m_ImageUri; }
            set { m_ImageUri = value; RaisePropertyChanged("ImageUri"); }
        }

        public string UpgradeImageMargin { get; set; }

        /// <summary>
        /// Optional parameters supply the layout defaults: image margin "0,0,0,0", row height "30",
        /// text margin "30,0,0,0", font size "13" and foreground "white". A call that passes only
        /// the first five arguments therefore gets a hidden image with no image uri.
        /// </summary>
        public DashboardMenuItem(DashboardTabName name, string uri, string tabText, string headerText, bool isSubmenu, string image = null, string imageMargin = "0,0,0,0", bool isImageVisible = false, string rowheight = "30", string margin = "30,0,0,0", string fontsize = "13", string foregroundcolor = "white")
        {
            Name = name;
            Uri = uri;
            TabText = tabText;
            HeaderText = headerText;
            // Setting properties here goes through RaisePropertyChanged, but no handler can be
            // attached yet, so no event fires during construction.
            IsAvailable = true;
            IsSubmenu = isSubmenu;
            ImageUri = image;
            UpgradeImageMargin = imageMargin;
            IsImageVisible = isImageVisible;
            RowHeight = rowheight;
            TextMargin = margin;
            Fontsize = fontsize;
            ForegroundColor = foregroundcolor;
        }
        /// <summary>
        /// Sets only Uri. Name keeps the enum default, the strings stay null and IsAvailable stays
        /// false.
        /// </summary>
        public DashboardMenuItem(string uri)
        {
            Uri = uri;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Checks for subscribers before raising the event, so a change with no listeners does
        /// nothing. Because the method is virtual, a subclass can change how notifications are
        /// sent.
        /// </summary>
        public virtual void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
