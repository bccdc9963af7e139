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
                (s as System.Windows.Controls.Border).Background = new SolidColorBrush(Color.FromRgb((byte)253, (byte)55, (byte)56));
                ((((s as System.Windows.Controls.Border).Child) as System.Windows.Controls.Label)).Foreground = Brushes.White;
            };

            btnClose.MouseLeftButtonUp += (s, e) =>
            {
                 if(t.IsEnabled)
                {
                    t.Stop();
                }
                Window.GetWindow(this).Close();
            };

            btnClose.MouseLeave += (s, e) =>
            {
                (s as System.Windows.Controls.Border).Background = new SolidColorBrush(Color.FromRgb((byte)3, (byte)78, (byte)162));
                ((((s as System.Windows.Controls.Border).Child) as System.Windows.Controls.Label)).Foreground = new SolidColorBrush(Color.FromRgb((byte)3, (byte)78, (byte)162));
            };


            t = new DispatcherTimer();
            t.Interval = new TimeSpan(0, 0, 1);
            t.Tick += (s, e) =>
            {
                try
                {
                    lbDate.Content = DateTime.Now.ToString("yyyy년 MM월 dd일");
                    lbTime.Content = DateTime.Now.ToString("HH:mm:ss");
                }
                catch
                {
                    t.Stop();
                    t.Start();
                }
            };
            t.Start();
        }
    }
}
