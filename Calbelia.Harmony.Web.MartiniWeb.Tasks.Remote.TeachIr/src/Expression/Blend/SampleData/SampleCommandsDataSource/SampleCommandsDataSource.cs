using System;
using System.ComponentModel;
using System.Windows;

namespace Expression.Blend.SampleData.SampleCommandsDataSource
{
    // To significantly reduce the sample data footprint in your production application, you can set
    // the DISABLE_SAMPLE_DATA conditional compilation constant and disable sample data at runtime.
    #if DISABLE_SAMPLE_DATA
    #else

    public class SampleCommandsDataSource : System.ComponentModel.INotifyPropertyChanged
    {

        // This event is only used in design and can be safely ignored.
        #pragma warning disable 67
        public event PropertyChangedEventHandler PropertyChanged;
        #pragma warning restore 67

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
		
        public SampleCommandsDataSource()
        {
            try
            {
                Uri resourceUri = new Uri("/Web.MartiniWeb.Tasks.Remote.TeachIr;component/SampleData/SampleCommandsDataSource/SampleCommandsDataSource.xaml", UriKind.Relative);
                if (System.Windows.Application.GetResourceStream(resourceUri) != null)
                {
                    System.Windows.Application.LoadComponent(this, resourceUri);
                }
            }
            catch (Exception)
            {
            }
        }

        private LanguageCommands _LanguageCommands = new LanguageCommands();
        public LanguageCommands LanguageCommands
        {
            get
            {
                return this._LanguageCommands;
            }
        }
    }

    public class LanguageCommandsItem : INotifyPropertyChanged
    {

        private string _Name = string.Empty;
        public string Name
        {
            get
            {
                return this._Name;
            }

            set
            {
                if (this._Name != value)
                {
                    this._Name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        private bool _IsSelected;
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #endif
}
