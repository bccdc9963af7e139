/*
 * Displays a live date and clock, updated every second by a DispatcherTimer on the UI thread, with
 * a close button that stops the timer before closing the host window.
 */
using RENVILIO.ENTITIES;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace RENVILIO.MONITORING
{
    /// <summary>
    /// DXMonitoring.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXMonitoring : UserControl
    {
        DispatcherTimer t = new DispatcherTimer();
        public DXMonitoring()
        {
            InitializeComponent();
            btnClose.MouseEnter += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
                ((s as Border).Child as Label).Foreground = Brushes.White;
            };

            btnClose.MouseLeftButtonUp += (s, e) =>
            {
                 // The timer is stopped before closing so that no further ticks update labels of a
                 // closed view.
                 if(t.IsEnabled)
                {
                    t.Stop();
                }
                Window.GetWindow(this).Close();
            };

            btnClose.MouseLeave += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(3, 78, 162));
                ((s as Border).Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
            };


            t = new DispatcherTimer();
            t.Interval = new TimeSpan(0, 0, 1);
            t.Tick += (s, e) =>
            {
                try
                {
                    // The date uses year, month, day order and the time uses a 24-hour HH:mm:ss
                    // format.
                    lbDate.Content = DateTime.Now.ToString("yyyy년 MM월 dd일");
                    lbTime.Content = DateTime.Now.ToString("HH:mm:ss");
                }
                catch
                {
                    // On failure the timer is stopped and restarted, which resets its one-second
                    // interval and keeps the clock running.
                    t.Stop();
                    t.Start();
                }
            };
            t.Start();
        }
    }
}
