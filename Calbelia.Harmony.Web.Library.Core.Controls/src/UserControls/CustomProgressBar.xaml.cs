namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// custom progress bar control
    /// </summary>
    public partial class CustomProgressBar : UserControl
    {
        /// <summary>
        /// identifies progress bar value dependency property
        /// </summary>
        public static readonly DependencyProperty ProgressBarValueProperty =
             DependencyProperty.Register("ProgressBarValue", typeof(int), typeof(CustomProgressBar), new System.Windows.PropertyMetadata(0,
                 (DependencyObject o, DependencyPropertyChangedEventArgs e) =>
                 {
                     (o as CustomProgressBar).ChangeProgressValue((o as CustomProgressBar).ProgressBarValue);
                 }));

        /// <summary>
        /// identifies is indeterminate dependency property
        /// </summary>
        public static readonly DependencyProperty IsIndeterminateProperty =
             DependencyProperty.Register("IsIndeterminate", typeof(bool), typeof(CustomProgressBar), new System.Windows.PropertyMetadata(false,
                 (DependencyObject o, DependencyPropertyChangedEventArgs e) =>
                 {
                     (o as CustomProgressBar).ChangeIsIndeterminate((o as CustomProgressBar).IsIndeterminate);
                 }));

        /// <summary>
        /// identifies is gradual dependency property
        /// </summary>
        public static readonly DependencyProperty IsGradualProperty =
             DependencyProperty.Register("IsGradual", typeof(bool), typeof(CustomProgressBar), new System.Windows.PropertyMetadata(true,
                 (DependencyObject o, DependencyPropertyChangedEventArgs e) =>
                 {
                     (o as CustomProgressBar).ChangeIsGradual((o as CustomProgressBar).IsGradual);
                 }));

        /// <summary>
        /// StartPoint stays 0.001 ahead of EndPoint, because every shift below moves both points by
        /// the same amount.
        /// </summary>
        private System.Windows.Point m_InitialStartPoint = new System.Windows.Point(0.001, 0);
        private System.Windows.Point m_InitialEndPoint = new System.Windows.Point(0, 0);
        /// <summary>
        /// Progress from 0 to 100 maps onto 0 to this length. For example, a value of 40 gives
        /// start (0.401, 0) and end (0.4, 0).
        /// </summary>
        private double m_MaxProgressLength = 1;

        /// <summary>
        /// displayed gradual value
        /// </summary>
        private double m_displayedGradualValue = 0;

        /// <summary>
        /// used for gradual, created once and reused
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_Timer;

        /// <summary>
        /// Initializes a new instance of the CustomProgressBar class.
        /// </summary>
        public CustomProgressBar()
        {
            this.InitializeComponent();
            this.ColorLoop1.Begin();
        }

        /// <summary>
        /// Gets or sets progress bar value, dependency property
        /// </summary>
        public int ProgressBarValue
        {
            get { return (int)GetValue(ProgressBarValueProperty); }
            set { SetValue(ProgressBarValueProperty, value); }
        }

        /// <summary>
        /// helper method to change progress value
        /// </summary>
        /// <param name="value">value to change to parameterized dependency property change callback</param>
        private void ChangeProgressValue(double value)
        {
            if (this.IsGradual)
            {
                // The timer is made once and reused, and each change simply restarts it. Ticks
                // therefore always walk toward the latest ProgressBarValue.
                if (m_Timer == null)
                {
                    m_Timer = new System.Windows.Threading.DispatcherTimer();
                    // Each 10 ms tick moves one unit, so going from 0 to 100 takes at least about
                    // one second.
                    m_Timer.Interval = new TimeSpan(0, 0, 0, 0, 10);
                    m_Timer.Tick += new EventHandler(Gradual_Tick);
                }

                m_Timer.Start();
            }
            else
            {
                // An immediate jump leaves m_displayedGradualValue unchanged, so a later gradual
                // change starts stepping from the old displayed value.
                SetProgressValue(value);
            }
        }

        /// <summary>
        /// helper method to set progress value
        /// </summary>
        /// <param name="value">value to change to parameterized dependency property change callback</param>
        private void SetProgressValue(double value)
        {
            // Input is clamped to the range 0 to 100.
            if (value > 100)
            {
                value = 100;
            }

            if (value < 0)
            {
                value = 0;
            }

            // At 100 the bar turns solid, and both ColorLoop1 and the gradual timer stop. This
            // class never restarts ColorLoop1 or restores the background afterwards.
            if (value == 100)
            {
                this.border.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 22, 180, 239));
                this.ColorLoop1.Stop();

                if (m_Timer != null)
                {
                    m_Timer.Stop();
                }
            }

            value = (value / 100) * m_MaxProgressLength;
            this.progressbar.StartPoint = new System.Windows.Point(m_InitialStartPoint.X + value, 0);
            this.progressbar.EndPoint = new System.Windows.Point(m_InitialEndPoint.X + value, 0);
        }

        /// <summary>
        /// Gets or sets a value indicating whether is indeterminate, dependency property
        /// </summary>
        public bool IsIndeterminate
        {
            get { return (bool)GetValue(IsIndeterminateProperty); }
            set { SetValue(IsIndeterminateProperty, value); }
        }

        /// <summary>
        /// helper method to change is indeterminate
        /// </summary>
        /// <param name="value">value to change to parameterized dependency property change callback</param>
        private void ChangeIsIndeterminate(bool value)
        {
            if (value)
            {
                // Indeterminate shifts the points by 1, the same as full progress. Setting it back
                // to false leaves them where they are.
                this.progressbar.StartPoint = new System.Windows.Point(m_InitialStartPoint.X + 1, 0);
                this.progressbar.EndPoint = new System.Windows.Point(m_InitialEndPoint.X + 1, 0);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is gradual, dependency property
        /// </summary>
        public bool IsGradual
        {
            get { return (bool)GetValue(IsGradualProperty); }
            set { SetValue(IsGradualProperty, value); }
        }

        /// <summary>
        /// helper method to change is gradual
        /// </summary>
        /// <param name="value">value to change to parameterized dependency property change callback</param>
        private void ChangeIsGradual(bool value)
        {
        }

        /// <summary>
        /// timer tick is intended to gradual increment progress value
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void Gradual_Tick(object sender, EventArgs e)
        {
            // Each tick moves one unit toward the target and stops within 1 of it. Going from 0 to
            // 50 takes 50 ticks.
            double difference = this.ProgressBarValue - m_displayedGradualValue;

            // done if less than 1
            if (Math.Abs(difference) < 1)
            {
                m_Timer.Stop();
                return;
            }

            // determine next increment direction
            difference = difference > 0 ? 1 : -1;

            // change progress value
            this.SetProgressValue(difference + m_displayedGradualValue);
            m_displayedGradualValue += difference;
        }
    }
}
