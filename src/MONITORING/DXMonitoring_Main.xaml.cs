/*
 * Opens the press or barrel monitoring screen in a borderless, maximized DXWindow as a modal
 * dialog.
 */
using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.MONITORING
{
    /// <summary>
    /// DXMonitoring_Main.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXMonitoring_Main : UserControl
    {
        public DXMonitoring_Main()
        {
            InitializeComponent();

            // ShowDialog blocks until the window closes. Each click builds a fresh screen, so the
            // barrel view reloads its devices and starts new threads every time.
            btnShowPress.Click += (s, e) =>
            {
                new DevExpress.Xpf.Core.DXWindow()
                {
                    Content = new DXMonitoring_Press(),
                    WindowStyle = WindowStyle.None,
                    WindowState = WindowState.Maximized
                }.ShowDialog();
            };

            btnShowBarrel.Click += (s, e) =>
            {
                new DevExpress.Xpf.Core.DXWindow()
                {
                    Content = new DXMonitoring_Barrel(),
                    WindowStyle = WindowStyle.None,
                    WindowState = WindowState.Maximized
                }.ShowDialog();
            };
        }
    }
}
