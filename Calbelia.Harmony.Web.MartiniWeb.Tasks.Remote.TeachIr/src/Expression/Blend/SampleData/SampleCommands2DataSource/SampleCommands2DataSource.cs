using System;
using System.ComponentModel;
using System.Windows;

namespace Expression.Blend.SampleData.SampleCommands2DataSource
{
    // To significantly reduce the sample data footprint in your production application, you can set
    // the DISABLE_SAMPLE_DATA conditional compilation constant and disable sample data at runtime.
    #if DISABLE_SAMPLE_DATA
    #else

    public class SampleCommands2DataSource : System.ComponentModel.INotifyPropertyChanged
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
		
        public SampleCommands2DataSource()
        {
            try
            {
                Uri resourceUri = new Uri("/Web.MartiniWeb.Tasks.Remote.TeachIr;component/SampleData/SampleCommands2DataSource/SampleCommands2DataSource.xaml", UriKind.Relative);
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

        private LanguageCommand _LanguageCommand = new LanguageCommand();
        public LanguageCommand LanguageCommand
        {
            get
            {
                return this._LanguageCommand;
            }

            set
            {
                if (this._LanguageCommand != value)
                {
                    this._LanguageCommand = value;
                    this.OnPropertyChanged("LanguageCommand");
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

    public class LanguageCommand : INotifyPropertyChanged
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
