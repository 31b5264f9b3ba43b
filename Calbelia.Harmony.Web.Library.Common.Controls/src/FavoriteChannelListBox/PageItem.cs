/*
 * Holds the data for one page: its header text, number, size, background image, margin and
 * position. Only the height, width and background image setters call OnPropertyChanged, so only
 * changes to those three reach listeners on PropertyChanged; changes to the other properties are
 * stored without notice.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Common.Controls.FavoriteChannelListBox
{
    public class PageItem : INotifyPropertyChanged
    {
        public PageItem()
        {
        }

        #region Properties

        public String HeaderText
        {
            get;
            set;
        }

        public int PageNumber
        {
            get;
            set;
        }

        private double m_pageHeight;
        public double PageHeight
        {
            // Raises PropertyChanged on every assignment, even when the new value equals the old
            // one.
            set
            {
                m_pageHeight = value;
                OnPropertyChanged("PageHeight");
            }
            get
            {
                return m_pageHeight;
            }
        }

        private double m_PageWidth;
        public double PageWidth
        {
            set
            {
                m_PageWidth = value;
                OnPropertyChanged("PageWidth");
            }
            get{ return m_PageWidth;}
        }

        private string m_BackgroundPageBackgroundImage;
        public string BackgroundPageBackgroundImage
        {
            set
            {
                m_BackgroundPageBackgroundImage = value;
                OnPropertyChanged("BackgroundPageBackgroundImage");
            }
            get { return m_BackgroundPageBackgroundImage; }
        }
                
        public int PageMargin
        {
            get;
            set;
        }

        /// <summary>
        /// Auto-property with no notification, so a bound view does not see later changes to it.
        /// </summary>
        public double XPosition
        {
            get;
            set;
        }

        public double YPosition
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Listeners tell properties apart by this string, so each setter must pass its property's
        /// exact name. With no handler attached, nothing happens.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }       
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
