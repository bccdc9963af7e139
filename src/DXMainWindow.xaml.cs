/*
 * Each button click builds a new DXWindow around a freshly created monitoring, production, packing
 * or manager view and shows it modally. ShowDialog blocks, so this window opens only one child at
 * a time. If an exception escapes a dialog, it is shown in an error box, and the main window stays
 * open. The exit button shows the closing time and then closes this window.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Core;


namespace RENVILIO
{
    public partial class DXMainWindow : DXWindow
    {
        /// <summary>
        /// Only the production and packing window titles include this value, through the {0} slot
        /// of string.Format. The board, andon and manager windows do not show it.
        /// </summary>
        string version = "v20.12.04"; // 빌드시 버전 기록
        public DXMainWindow()
        {
            // This must run before any handler is attached, because the btn fields are created
            // from the XAML here. Attaching earlier would throw a NullReferenceException.
            InitializeComponent();

            //모니터링-베드
            btnShowBoard.Click += delegate (object s, EventArgs e)
            {

                // A new view is created on every click, so nothing carries over from an earlier
                // opening of the board monitor.
                RENVILIO.MONITORING.DXMonitoring_Main win = new RENVILIO.MONITORING.DXMonitoring_Main();

                DXWindow mw = new DXWindow
                {
                    Content = win,
                    Title = "모니터링 라인 선택",
                    WindowState = WindowState.Maximized,
                };

                // ShowDialog does not return until the child window closes. Exceptions raised
                // while the dialog runs land in this catch, and afterwards the main window stays
                // usable.
                try
                {
                    mw.ShowDialog();
                }
                catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }

            };

            //모니터링-안돈
            btnShowMonitoring.Click += delegate (object s, EventArgs e)
            {

                RENVILIO.MONITORING.DXMonitoring_Andon win = new RENVILIO.MONITORING.DXMonitoring_Andon();

                // With no title bar or border and the window maximized, the andon view fills the
                // screen without window chrome.
                DXWindow mw = new DXWindow
                {
                    Content = win,
                    WindowStyle = WindowStyle.None,
                    WindowState = WindowState.Maximized,
                };

                try
                {
                    mw.ShowDialog();
                }
                catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }

            };

            btnShowProduct.Click += delegate (object s, EventArgs e)
            {

                // Because the window opens maximized, the 1280×1024 size and centered position
                // apply only after the user restores it.
                DXWindow mw = new DXWindow
                {
                    Content = new RENVILIO.PRODUCT.DXProduct(),
                    Width = 1280,
                    Height = 1024,
                    Title = string.Format("가온산업 생산반 실적관리 시스템 {0} Made By ㈜누리소프트",version),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowState = WindowState.Maximized,
                    WindowStyle = WindowStyle.ThreeDBorderWindow,
                };

                try
                {
                    mw.ShowDialog();
                }
                catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }

            };

            btnShowPojang.Click += delegate (object s, EventArgs e)
            {

                DXWindow mw = new DXWindow
                {
                    Content = new RENVILIO.POJANG.DXPojang(),
                    Width = 1280,
                    Height = 1024,
                    Title = string.Format("가온산업 포장반 실적관리 시스템 {0} Made By ㈜누리소프트",version),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowState = WindowState.Maximized,
                    WindowStyle = WindowStyle.ThreeDBorderWindow,
                };

                try
                {
                    mw.ShowDialog();
                }
                catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }

            };

            btnShowManager.Click += delegate (object s, EventArgs e)
            {

                DXWindow mw = new DXWindow
                {
                    Content = new RENVILIO.MANAGER.DXManager(),
                    Width = 1920,
                    Height = 1080,
                    Title = "관리자",
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.ThreeDBorderWindow,
                    WindowState = WindowState.Maximized
                };

                try
                {
                    mw.ShowDialog();
                }
                catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }

            };

            
            btnExit.Click += delegate (object s, EventArgs e)
            {
                // The message box is modal, so Close runs only after the user presses OK. The time
                // uses a 24-hour clock, because of the HH format.
                DXMessageBox.Show("종료시간: " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\n업무를 종료합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                this.Close();
            };

        }
    }
}
