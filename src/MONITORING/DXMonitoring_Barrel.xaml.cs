/*
 * Shows a full-screen slideshow of barrel devices. GetDevice loads the device list, builds pages
 * of WrapPanels into the pv control, and collects one DXMonitoring_Items per device into
 * itemSource. The constructor then starts two background threads. Run polls each item's production
 * counts in turn. StartM updates the clock every second and, once GetDevice has set isStart,
 * advances pv every 20 ticks. The Prev and Next buttons move pages by hand and reset the shared
 * slide counter, so the automatic advance waits a full cycle again. Each item pushes its own label
 * and status-colour updates to the UI thread through its Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;
using DevExpress.Xpf;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Core;
using System.Windows.Media.Animation;
using RENVILIO.LIB;
using P = RENVILIO.ENTITIES;


namespace RENVILIO.MONITORING
{
    /// <summary>
    /// DXMonitoring_Barrel.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXMonitoring_Barrel : UserControl
    {
        /// <summary>
        /// Tick counter shared by StartM and the Prev/Next handlers. StartM advances the page when
        /// it reaches a multiple of 20, and the buttons set it to 0 to restart that wait.
        /// </summary>
        private int slide = 0;
        /// <summary>
        /// Set only at the end of GetDevice, after layout finishes without an exception. Until then
        /// StartM keeps sleeping in its outer loop.
        /// </summary>
        private bool isStart = false;
        /// <summary>
        /// The close handler stops this timer, if it is enabled, before closing the window.
        /// </summary>
        System.Windows.Threading.DispatcherTimer t = new System.Windows.Threading.DispatcherTimer();
        #region 생성자
        /// <summary>
        /// Every device control built by GetDevice, in page order. Run walks this list to refresh
        /// them.
        /// </summary>
        List<DXMonitoring_Items> itemSource = new List<DXMonitoring_Items>();

        public DXMonitoring_Barrel()
        {
            InitializeComponent();
            // Hover turns the close button red with white text, and MouseLeave restores the blue
            // background.
            btnClose.MouseEnter += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
                ((s as Border).Child as Label).Foreground = Brushes.White;
            };

            // Closes the hosting window, such as the DXWindow opened by DXMonitoring_Main.
            btnClose.MouseLeftButtonUp += (s, e) =>
            {
                if (t != null)
                {
                    if (t.IsEnabled)
                    {
                        t.Stop();
                    }
                }
                Window.GetWindow(this).Close();
            };

            btnClose.MouseLeave += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(3, 78, 162));
                ((s as Border).Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
            };

            // Runs synchronously before the threads start. So itemSource is fully built before Run
            // begins iterating it, and isStart is already set when StartM first checks it, unless
            // GetDevice hit an exception.
            GetDevice();

            // th handles the clock and page rotation, and th1 polls the device items. Both are
            // background threads, so they do not keep the process alive after the UI exits.
            Thread th = new Thread(new ParameterizedThreadStart(StartM));
            Thread th1 = new Thread(new ThreadStart(Run));
            th.IsBackground = th1.IsBackground = true;
            th.Start();
            th1.Start();
            // Abort ends both infinite loops when the control is unloaded.
            Unloaded += (s, e) =>
            {
                th.Abort();
                th1.Abort();
            };

            btnPrev.MouseEnter += (s, e) =>
            {
                (btnPrev.Child as Label).Foreground = Brushes.Yellow;
                (btnNext.Child as Label).Foreground = Brushes.Yellow;
            };
            // Manual step back, stopping at the first page without wrapping. Resetting slide gives
            // the user a full 20 ticks before the automatic advance.
            btnPrev.MouseLeftButtonUp += (s, e) =>
            {
                slide = 0;
                if (pv.SelectedIndex > 0)
                {
                    pv.SelectedIndex = pv.SelectedIndex - 1;
                }
            };
            btnPrev.MouseLeave += (s, e) =>
            {
                (btnPrev.Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
                (btnNext.Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
            };

            btnNext.MouseEnter += (s, e) =>
            {
                (btnPrev.Child as Label).Foreground = Brushes.Yellow;
                (btnNext.Child as Label).Foreground = Brushes.Yellow;
            };
            // Manual step forward, stopping at the last page; unlike StartM, it does not wrap to
            // page 0.
            btnNext.MouseLeftButtonUp += (s, e) =>
            {
                slide = 0;
                if (pv.SelectedIndex < pv.Items.Count - 1)
                {
                    pv.SelectedIndex = pv.SelectedIndex + 1;
                }
            };
            btnNext.MouseLeave += (s, e) =>
            {
                (btnPrev.Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
                (btnNext.Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
            };
        }
        #endregion

        /// <summary>
        /// Polls every device item in turn forever, pausing 100 ms after each one whether or not it
        /// threw. With 12 devices, one full pass takes at least 1.2 s. Exceptions from an item are
        /// discarded, so one failing device does not stop the others.
        /// </summary>
        private void Run()
        {
            while (true)
            {

                for (int i = 0; i < itemSource.Count; i++)
                {
                    try
                    {
                        itemSource[i].Run();
                    }
                    catch
                    {

                    }
                    finally
                    {
                        Thread.Sleep(100);
                    }
                }

            }
        }

        /// <summary>
        /// Loads the barrel device rows and lays them out as pages. It returns without building
        /// anything when the query returns null. Any exception is swallowed and leaves isStart
        /// false.
        /// </summary>
        public void GetDevice()
        {
            try
            {
                P.P_IotDevice d = new P.P_IotDevice();
                List<P.P_IotDevice> li = DXProc.Get<P.P_IotDevice>(eDB.ERP, eSP.POP_GET_Device_Barrel, d);

                if (li == null)
                {
                    return;
                }

                // mc_cd collects the first five characters of each machine code, adding a new
                // entry only when the prefix differs from the last one added; pdvcnt indexes that
                // last entry. mc_nm gets one name per row, so its count equals li.Count.
                List<string> mc_cd = new List<string>();
                List<string> mc_nm = new List<string>();


                int pdvcnt = 0;
                for (int i = 0; i < li.Count; i++)
                {
                    if (i == 0)
                    {
                        // Substring(0, 5) throws when a code is shorter than five characters, and
                        // the catch below then ends the layout.
                        mc_cd.Add(li[i].mc_cd.Substring(0, 5));
                        mc_nm.Add(li[i].PDV_Name);
                        continue;
                    }
                    if (i > 0)
                    {
                        if (mc_cd[pdvcnt] != li[i].mc_cd.Substring(0, 5))
                        {
                            mc_cd.Add(li[i].mc_cd.Substring(0, 5));
                            pdvcnt = pdvcnt + 1;
                        }

                        mc_nm.Add(li[i].PDV_Name);
                    }
                }

                bool chk = true;

                // The loop body runs once, since chk is cleared at its end.
                while (chk)
                {
                    #region
                    WrapPanel wp = null;
                    // Layout trace: i = 0 opens a page, adds a navigation control and then item 0.
                    // i = 1 to 3 add items. i = 4 adds another navigation control and item 4. i =
                    // 8 opens the next page. So each page holds up to eight items, and each group
                    // of four is preceded by one navigation control.
                    for (int i = 0; i < mc_nm.Count; i++)
                    {
                        if (i % 8 == 0)
                        {
                            wp = new WrapPanel();
                            wp.Margin = new Thickness(15, 0, 10, 10);
                            pv.Items.Add(wp);
                        }
                        if (i % 4 == 0)
                        {
                            DXMonitoring_Items_Navigation pdvNavBinder = new DXMonitoring_Items_Navigation();
                            pdvNavBinder.Width = 240;
                            pdvNavBinder.Height = 420;
                            pdvNavBinder.Margin = new Thickness(0, 10, 0, 0);
                            wp.Children.Add(pdvNavBinder);
                        }
                        // Items after the first in a group get a 10-unit left margin. The first
                        // item sits flush against the navigation control, with only its right
                        // corners rounded.
                        if ((i) % 4 > 0)
                        {
                            // Items index li directly, which lines up because mc_nm has exactly
                            // one entry per row of li.
                            DXMonitoring_Items pdvBinder = new DXMonitoring_Items(li[i].mc_cd, li[i].PDV_Name, li[i].PDV_IP);
                            pdvBinder.Width = 390;
                            pdvBinder.Height = 420;
                            pdvBinder.Margin = new Thickness(10, 10, 0, 0);

                            itemSource.Add(pdvBinder);

                            wp.Children.Add(pdvBinder);
                        }
                        else
                        {
                            DXMonitoring_Items pdvBinder = new DXMonitoring_Items(li[i].mc_cd, li[i].PDV_Name, li[i].PDV_IP);
                            pdvBinder.Width = 390;
                            pdvBinder.Height = 420;
                            pdvBinder.Margin = new Thickness(0, 10, 0, 0);
                            pdvBinder.panel.CornerRadius = new System.Windows.CornerRadius(0, 10, 10, 0);

                            itemSource.Add(pdvBinder);

                            wp.Children.Add(pdvBinder);
                        }
                    }

                    chk = false;
                    #endregion
                }

                // Releases StartM's inner loop.
                isStart = true;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs forever. It waits one second, then, while isStart is true, ticks once a second and
        /// updates the date and time labels on the UI thread. On every 20th tick it advances pv,
        /// wrapping from the last page to page 0, and resets slide to 1. So the next automatic
        /// advance comes 19 ticks later, while a Prev/Next click (slide = 0) makes it 20.
        /// </summary>
        public void StartM(object o)
        {
            while (true)
            {
                Thread.Sleep(1000);
                while (isStart)
                {
                    try
                    {
                        slide = slide + 1;

                        // BeginInvoke queues the update without waiting, so this thread's
                        // one-second rhythm is not held up by the UI.
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                        new Action(() =>
                        {
                            lbDate.Content = DateTime.Now.ToString("yyyy년 MM월 dd일");
                            lbTime.Content = DateTime.Now.ToString("HH:mm:ss");
                        }));
                        if (slide % 20 == 0)
                        {
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                            {
                                if (pv.SelectedIndex == pv.Items.Count - 1)
                                {
                                    pv.SelectedIndex = 0;
                                    return;
                                }
                                pv.SelectedIndex = pv.SelectedIndex + 1;
                            }));
                            slide = 1;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
        }

    }

    public partial class DXMonitoring_Items : UserControl
    {
        string _mc_cd = "";
        string _mc_nm = "";
        string _ip = "";
        Thread th;

        public DXMonitoring_Items()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the machine code, name and IP used by Run, and shows the name in one of two
        /// labels. Names longer than eight characters use mc_name and shorter ones use mc_name1,
        /// with the other label collapsed.
        /// </summary>
        public DXMonitoring_Items(string mc_cd, string mc_nm, string device_ip)
        {
            InitializeComponent();
            _mc_cd = mc_cd;
            _mc_nm = mc_nm;
            _ip = device_ip;

            mc_name.Content = mc_nm;
            mc_name1.Content = mc_nm;

            if (mc_nm.Length > 8)
            {
                mc_name1.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                mc_name.Visibility = System.Windows.Visibility.Collapsed;
            }

        }

        /// <summary>
        /// The start-time label wo_dt is visible only while the pointer is over the item.
        /// </summary>
        private void bdItem_MouseEnter(object sender, MouseEventArgs e)
        {
            wo_dt.Visibility = System.Windows.Visibility.Visible;
        }

        private void bdItem_MouseLeave(object sender, MouseEventArgs e)
        {
            wo_dt.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void Stop()
        {
            if (th.IsAlive)
            {
                th.Abort();
            }
        }

        /// <summary>
        /// Each Set helper paints bdStatus synchronously through Dispatcher.Invoke. When called
        /// from inside Run's UI-thread delegate, the call runs directly on that thread.
        /// </summary>
        private void SetRed()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                bdStatus.Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
            }));
        }

        private void SetYellow()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                bdStatus.Background = new SolidColorBrush(Color.FromRgb(254, 149, 44));
            }));
        }

        private void SetGreen()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                bdStatus.Background = new SolidColorBrush(Color.FromRgb(22, 188, 0));
            }));
        }

        /// <summary>
        /// Clears every figure and paints the status dark grey; Run uses this when the query
        /// returns nothing usable.
        /// </summary>
        private void ResetAll()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                itm_nm.Content = "";
                lbMokpyoUPH.Content = "";
                lbSiljukUPH.Content = "";
                lbSiljuk.Content = "";
                lbDalsung.Content = "";
                lbHyoYul.Content = "";
                bdStatus.Background = new SolidColorBrush(Color.FromRgb(45, 45, 54));
            }));
        }

        /// <summary>
        /// Queries the board count for this machine and refreshes the figures on the UI thread,
        /// blocking the calling thread until that is done. Exceptions are swallowed, so one thrown
        /// during the query leaves the previous display in place.
        /// </summary>
        public void Run()
        {
            try
            {
                P.BOARD_COUNT d = new P.BOARD_COUNT();
                d.mc_cd = _mc_cd;

                List<P.BOARD_COUNT> ret = DXProc.Get<P.BOARD_COUNT>(eDB.POP, eSP.COUNT_BOARD_GET, d);

                if (ret == null)
                {
                    ResetAll();
                }
                else if (ret.Count == 0 || ret[0].itm_nm == "" || ret[0].fr_tm == "")
                {
                    ResetAll();
                }
                else
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        itm_nm.Content = ret[0].itm_nm;
                        // Target per hour comes from cycle time ct: ct = 30 gives 3600 / 30 = 120.
                        lbMokpyoUPH.Content = string.Format("{0:#,##0}", (3600d / ret[0].ct));
                        DateTime d_from = DateTime.Parse(ret[0].fr_tm);
                        TimeSpan elaps = DateTime.Now - d_from;

                        // Actual per hour is the count over whole elapsed seconds: a count of 50
                        // after 1800 s gives 50 / 1800 * 3600 = 100.
                        lbSiljukUPH.Content = string.Format("{0:#,##0}",
                            Convert.ToDouble(ret[0].count)
                            /
                            Convert.ToDouble((int)elaps.TotalSeconds)
                            * 3600);

                        lbSiljuk.Content = string.Format("{0:#,##0}", ret[0].count);
                        wo_dt.Content = ret[0].fr_tm.ToString();
                        // A zero count, a zero cycle time, or a target that formats as "0" forces
                        // target and achievement to zero, so the division by the target below is
                        // skipped.
                        if (ret[0].count == 0 || lbMokpyoUPH.Content.ToString() == "0" || ret[0].ct == 0)
                        {
                            lbMokpyoUPH.Content = "0";
                            lbDalsung.Content = "0 %";
                        }
                        else
                        {
                            // Achievement divides the two formatted figures: 100 / 120 * 100 =
                            // 83.33 %.
                            lbDalsung.Content = Math.Round(Convert.ToDouble(lbSiljukUPH.Content) / Convert.ToDouble(lbMokpyoUPH.Content) * 100, 2) + " %";
                        }
                        // Efficiency is produced time (count × ct) over elapsed time: 50 × 30 /
                        // 1800 * 100 = 83.33 %.
                        lbHyoYul.Content = Math.Round(Convert.ToDouble(lbSiljuk.Content) * ret[0].ct / elaps.TotalSeconds * 100, 2) + " %";

                        // Signal 1 takes priority over 2, and 2 over 3. The first one reading "H"
                        // or "L" sets the colour, and if none does, the colour from the previous
                        // poll stays.
                        if (ret[0].PRD_SigActive1 == "H" || ret[0].PRD_SigActive1 == "L")
                        {
                            SetRed();
                            return;
                        }

                        if (ret[0].PRD_SigActive2 == "H" || ret[0].PRD_SigActive2 == "L")
                        {
                            SetYellow();
                            return;
                        }

                        if (ret[0].PRD_SigActive3 == "H" || ret[0].PRD_SigActive3 == "L")
                        {
                            SetGreen();
                            return;
                        }
                    }));
                }

            }
            catch
            {

            }


        }



    }

    public partial class DXMonitoring_Items_Navigation : UserControl
    {
        /// <summary>
        /// GetDevice places one of these, sized 240 by 420, before every group of four items.
        /// </summary>
        public DXMonitoring_Items_Navigation()
        {
            InitializeComponent();
        }
    }
}
