/*
 * Holds one background image's key, position, path, type and bitmap, and raises PropertyChanged so
 * bound views can refresh. Setting ImageSource decides whether the image counts as a web download:
 * a null bitmap, or one whose UriSource lacks "amazon", is treated as local with Progress at 100;
 * otherwise IsWebUrl becomes true and Progress drops to 0. While IsWebUrl is true, each read of
 * ImageSource builds a fresh BitmapImage from ImagePath and hooks its download events, which push
 * Progress up until the download finishes or fails.
 */
namespace Calbelia.Harmony.Web.Data.Web.RemoteManager
{
  using System.Windows.Media.Imaging;
  using System;
  using Calbelia.Harmony.Web.Data.Web.Attributes;
using System.ComponentModel;

  public class BackgroundImage : object, INotifyPropertyChanged
  {
    private string m_ImageKey;
    private int m_ImagePosition;
    private bool m_isWebUrl;
    private int m_Progress;
    private string m_ImagePath;
    private BitmapImage image;
    private BitmapImage m_ImageSource;
    private BackgroundImageType m_ImageType;

    public string ImageKey
    {
      get { return m_ImageKey; }
      set
      {
        // Notifies only on a real change; string != compares by value, so reassigning equal text
        // raises nothing.
        if ((value != ImageKey))
        {
          m_ImageKey = value;
          this.RaisePropertyChanged("ImageKey");
        }

      }
    }

    public int ImagePosition
    {
      get { return m_ImagePosition; }
      set
      {
          if ((value != ImagePosition))
        {
          m_ImagePosition = value;
          this.RaisePropertyChanged("ImagePosition");
        }
      }
    }
    [NonWebConvertable]
    public bool IsWebUrl
    {
        get { return m_isWebUrl; }
        // Unlike the keyed properties, this setter raises PropertyChanged on every assignment,
        // even with the same value.
        set  
	    {
            m_isWebUrl = value;
            this.RaisePropertyChanged("IsWebUrl");
	    }
    }
      [NonWebConvertable]
    public int Progress
    {
        get { return m_Progress; }
        set
        {
            m_Progress = value;
            this.RaisePropertyChanged("Progress");
        }
      }

      public string ImagePath
      {
          get { return m_ImagePath; }
          set
          {
              if ((object.Equals(m_ImagePath,value) != true))
              {
                  m_ImagePath = value;
                  this.RaisePropertyChanged("ImagePath");
              }
          }
      }
      [NonWebConvertable]
      public BitmapImage ImageSource
      {
          get 
	      {
              if (m_isWebUrl)
              {
                  // A new bitmap is created on every read while IsWebUrl is true, and the field
                  // keeps only the latest one, which the download handlers later unsubscribe from.
                  // ImagePath must be non-null here, since the Uri constructor throws on null.
                  image = new BitmapImage(new System.Uri(m_ImagePath, UriKind.RelativeOrAbsolute));
                  image.DownloadProgress += image_DownloadProgress;
                  return image;
              }
              else
              {
                  return m_ImageSource;
              }
	      }
          set
          {
              // The setter writes the backing fields for IsWebUrl and Progress directly, so only
              // "ImageSource" is announced, not those two.
              m_ImageSource = value;
              if (m_ImageSource == null)
              {
                  m_isWebUrl = false;
                  m_Progress = 100;
              }
              else if(m_ImageSource.UriSource != null && m_ImageSource.UriSource.OriginalString.Contains("amazon"))
              {
                  // For example, a bitmap whose original URI text contains "amazon" (a
                  // case-sensitive match) is marked as a web image and restarts at 0 percent.
                  m_isWebUrl = true;
                  m_Progress = 0;
              }
              else
              {
                  m_isWebUrl = false;
                  m_Progress = 100;
              }
              this.RaisePropertyChanged("ImageSource");
          }
      }

      void image_DownloadProgress(object sender, DownloadProgressEventArgs e)
      {
          // Goes through the Progress setter so each step notifies listeners. At 100 the progress
          // handler is detached and a failure handler takes its place.
          Progress = e.Progress;
          if (e.Progress == 100)
          {
              image.DownloadProgress -= image_DownloadProgress;
              image.ImageFailed += image_ImageFailed;
          }
      }

      void image_ImageFailed(object sender, System.Windows.ExceptionRoutedEventArgs e)
      {
          // On failure both handlers are removed, and Progress keeps the last value reported.
          image.DownloadProgress -= image_DownloadProgress;
          image.ImageFailed -= image_ImageFailed;
      }

      public BackgroundImageType ImageType
      {
          get
          {
              return m_ImageType;
          }
          set
          {
              if ((value != ImageType))
              {
                  m_ImageType = value;
                  this.RaisePropertyChanged("ImageType");
              }
          }
      }

      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// Raises the PropertyChanged
      /// </summary>
      /// <param name="propertyName"> Name of the property  </param>

      protected virtual void RaisePropertyChanged(string propertyName)
      {
          // Copying the delegate first means a handler removed after the null check cannot leave a
          // null to invoke.
          PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
          if ((propertyChanged != null))
          {
              propertyChanged(this, new PropertyChangedEventArgs(propertyName));
          }
      }
  }
}
