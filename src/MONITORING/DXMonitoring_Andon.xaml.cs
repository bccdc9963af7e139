/*
 * Builds an andon dashboard from a device query and then keeps it live with three background
 * loops. GetDevice runs in the constructor before any loop starts: it lays the devices out as
 * pages of tiles in pv and fills itemSource. One thread calls Run on every tile in turn, a second
 * refreshes the date and time labels once a second after isStart is set, and a pool thread flips
 * pages every 30 ticks and polls andon calls every 3 ticks. The loops share itemSource, isStart,
 * canSlide and isUnloaded, and Unloaded ends them.
 */
using DevExpress.Xpf.Core;
using RENVILIO.LIB;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Color = System.Windows.Media.Color;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Media.Animation;

namespace RENVILIO.MONITORING
{
    public partial class DXMonitoring_Andon : UserControl
    {
        List<string> andon = new List<string>();
        DispatcherTimer timer = new DispatcherTimer();

        /// <summary>
        /// Device tiles created by GetDevice, in layout order; the Run thread walks this list.
        /// </summary>
        List<DXMonitoring_Items> itemSource = new List<DXMonitoring_Items>();

        /// <summary>
        /// Tick counter for the andon poll in Slide; it starts at 1, so the first poll happens on
        /// the third tick.
        /// </summary>
        int nMsg = 1;
        /// <summary>
        /// Set only when GetDevice finishes without throwing; until then StartM does not touch the
        /// clock labels.
        /// </summary>
        bool isStart = false;

        public DXMonitoring_Andon()
        {
            InitializeComponent();

            btnClose.MouseEnter += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
                ((s as Border).Child as Label).Foreground = System.Windows.Media.Brushes.White;
            };

            // Closes the whole host window, not just this control.
            btnClose.MouseLeftButtonUp += (s, e) => { Window.GetWindow(this).Close(); };

            btnClose.MouseLeave += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(3, 78, 162));
                ((s as Border).Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
            };

            // Must run before the threads below start, so itemSource is already filled when Run
            // first reads it.
            GetDevice();

            btnPrev.MouseEnter += (s, e) =>
            {
                (btnPrev.Child as Label).Foreground = System.Windows.Media.Brushes.Yellow;
                (btnNext.Child as Label).Foreground = System.Windows.Media.Brushes.Yellow;
            };

            // Manual paging stops at the first page, while Slide wraps from the last page back to
            // 0.
            btnPrev.MouseLeftButtonUp += (s, e) =>
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    if (pv.SelectedIndex > 0)
                        pv.SelectedIndex--;
                }));
            };

            btnPrev.MouseLeave += (s, e) =>
            {
                (btnPrev.Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
                (btnNext.Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
            };

            btnNext.MouseEnter += (s, e) =>
            {
                (btnPrev.Child as Label).Foreground = System.Windows.Media.Brushes.Yellow;
                (btnNext.Child as Label).Foreground = System.Windows.Media.Brushes.Yellow;
            };

            btnNext.MouseLeftButtonUp += (s, e) =>
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    // Stops at the last page instead of wrapping.
                    if (pv.SelectedIndex < pv.Items.Count - 1)
                        pv.SelectedIndex++;
                }));
            };

            btnNext.MouseLeave += (s, e) =>
            {
                (btnPrev.Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
                (btnNext.Child as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162));
            };

            Thread th = new Thread(new ParameterizedThreadStart(StartM));

            Thread th1 = new Thread(new ThreadStart(Run));
            th.IsBackground = th1.IsBackground = true;

            // The three loops run off the UI thread, so every control update inside them goes
            // through the Dispatcher.
            ThreadPool.QueueUserWorkItem(new WaitCallback(Slide));
            th.Start();
            th1.Start();

            // isUnloaded is what ends the Slide loop.
            this.Unloaded += (s, e) => { th.Abort(); th1.Abort(); isUnloaded = true; };

            // Without focus the control would not receive the KeyUp below.
            Focusable = true;
            this.Loaded += (s, e) => Focus();

            this.KeyUp += (s, e) =>
            {
                // An F10 press arrives as Key.System with the real key in SystemKey; it pauses or
                // resumes both the page flip and the andon poll.
                if (e.Key == Key.System && e.SystemKey == Key.F10)
                {
                    canSlide = !canSlide;
                }
            };
        }

        void Run()
        {
            while (true)
            {
                // Each tile's Run is isolated by the empty catch, so one failing device does not
                // stop the others; the 10 ms sleep follows every tile.
                for (int i = 0; i < itemSource.Count; i++)
                {
                    try
                    {
                        itemSource[i].Run();
                    }
                    catch { }
                    finally
                    {
                        Thread.Sleep(10);
                    }
                }
            }
        }

        public void GetDevice()
        {
            try
            {
                ENTITIES.P_IotDevice item = new ENTITIES.P_IotDevice();

                // If the query returns null, no pages are built and isStart stays false, so the
                // clock labels never update.
                List<ENTITIES.P_IotDevice> ret = DXProc.Get<ENTITIES.P_IotDevice>(eDB.ERP, eSP.POP_GET_Device, item);
                if (ret == null) { return; }

                List<string> group = new List<string>();
                List<string> dvs = new List<string>();

                int i1 = 0;
                for (int i = 0; i < ret.Count; i++)
                {
                    if (i == 0)
                    {
                        group.Add(ret[i].mc_cd.Substring(0, 5));
                        dvs.Add(ret[i].PDV_Name);
                    }
                    else
                    if (i > 0)
                    {
                        if (group[i1] != ret[i].mc_cd.Substring(0, 5))
                        {
                            group.Add(ret[i].mc_cd.Substring(0, 5));
                            i1++;
                        }

                        dvs.Add(ret[i].PDV_Name);
                    }

                }

                bool bIsBreak = true;
                while (bIsBreak)
                {
                    WrapPanel pl = null;
                    // Eight devices go on each WrapPanel page and four on each row, each row led
                    // by a navigation tile. For example, 10 devices give page 1 with p 0 to 7
                    // (nav, 0-3, nav, 4-7) and page 2 with p 8 and 9 behind one nav tile.
                    for (int p = 0; p < dvs.Count; p++)
                    {

                        if (p % 8 == 0)
                        {
                            pl = new WrapPanel()
                            {
                                Margin = new Thickness(15, 0, 10, 10)
                            };
                            pv.Items.Add(pl);
                        }

                        if (p % 4 == 0)
                        {
                            DXMonitoring_Items_Navigation dxms = new DXMonitoring_Items_Navigation()
                            {
                                Width = 240,
                                Height = 420,
                                Margin = new Thickness(0, 10, 0, 0)
                            };

                            pl.Children.Add(dxms);
                        }

                        // Tiles after the first in a row get a 10 px left gap.
                        if (p % 4 > 0)
                        {
                            DXMonitoring_Items dxm = new DXMonitoring_Items(ret[p].mc_cd, ret[p].PDV_Name, ret[p].PDV_IP)
                            {
                                Width = 390,
                                Height = 420,
                                Margin = new Thickness(10, 10, 0, 0)
                            };
                            itemSource.Add(dxm);

                            pl.Children.Add(dxm);
                        }
                        else
                        {
                            DXMonitoring_Items dxm = new DXMonitoring_Items(ret[p].mc_cd, ret[p].PDV_Name, ret[p].PDV_IP)
                            {
                                Width = 390,
                                Height = 420,
                                Margin = new Thickness(0, 10, 0, 0),
                            };

                            // The first tile of a row sits flush against the navigation tile with
                            // no left margin and gets rounded right corners only.
                            dxm.panel.CornerRadius = new CornerRadius(0, 10, 10, 0);

                            itemSource.Add(dxm);

                            pl.Children.Add(dxm);
                        }
                    }

                    bIsBreak = false;
                }

                isStart = true;
            }
            catch (Exception)
            {

            }
        }

        public void StartM(object o)
        {
            while (true)
            {
                Thread.Sleep(1000);

                // Once isStart is true this inner loop never exits, so the outer one-second wait
                // only covers the time before startup.
                while (isStart)
                {
                    try
                    {

                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                        {
                            // The date string is formatted as year, month and day with Korean unit
                            // suffixes.
                            lbDate.Content = DateTime.Now.ToString("yyyy년 MM월 dd일");
                            lbTime.Content = DateTime.Now.ToString("HH:mm:ss");
                        }));

                    }
                    catch { }
                    finally
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
        }

        /// <summary>
        /// Toggled by the F10 handler; while false, Slide neither flips pages nor polls, but its
        /// counters keep climbing.
        /// </summary>
        bool canSlide = true;
        volatile bool isUnloaded = false;
        /// <summary>
        /// Ticks since the last page flip; it is reset to 0 and then incremented in finally, so a
        /// flip happens every 30 ticks.
        /// </summary>
        int slide = 1;
        public void Slide(object o)
        {
            while (!isUnloaded)
            {
                try
                {
                    if (canSlide)
                    {
                        // With slide starting at 1, the first flip happens on the 30th tick and
                        // the next one 30 ticks later. If canSlide was off and the count passed
                        // 30, the next flip waits for 60.
                        if (slide % 30 == 0)
                        {
                            //Next
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                            {
                                // The automatic flip wraps from the last page back to the first.
                                if (pv.SelectedIndex == pv.Items.Count - 1)
                                {//Start
                                    pv.SelectedIndex = 0;
                                }
                                else
                                {
                                    pv.SelectedIndex += 1;
                                }
                            }));

                            slide = 0;
                        }

                        if (nMsg % 3 == 0)
                        {

                            nMsg = 0;

                            ENTITIES.P_AndonStatus item = new ENTITIES.P_AndonStatus();

                            // The query runs on the pool thread and only the popup update is
                            // marshalled; the lambda captures ret.
                            List<ENTITIES.P_AndonStatus> ret = DXProc.Get<ENTITIES.P_AndonStatus>(eDB.POP, eSP.PAS_GET, item);
                            // When there are no calls, the popup is hidden rather than left
                            // showing stale entries.
                            if (ret == null || ret.Count == 0)
                            {
                                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                                {
                                    callPopup.Visibility = Visibility.Hidden;
                                }));
                            }
                            else
                            {
                                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                                {
                                    for (int i = 0; i < ret.Count; i++)
                                    {
                                        // The popup is cleared once before the new rows are added,
                                        // so it shows exactly the latest result.
                                        if (i == 0)
                                            callPopup.Clear();

                                        callPopup.Add(ret[i].category, ret[i].depart, ret[i].reason);
                                    }

                                    callPopup.Visibility = Visibility.Visible;
                                }));
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Invoke waits for the delegate, so the loop does not go on until the message
                    // box call returns.
                    this.Dispatcher.Invoke(new Action(() => DXMessageBox.Show(e.Message)));
                }
                finally
                {
                    slide++;
                    nMsg++;

                    // Each pass takes at least one second plus query time, which is what the 30
                    // and 3 tick counts measure.
                    Thread.Sleep(1000);
                }
            }
        }

    }
}
