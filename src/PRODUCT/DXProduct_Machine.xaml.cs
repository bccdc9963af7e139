/*
 * Shows one machine's current work order, item, produced count and a coloured status lamp, keeping
 * them current with a background thread that polls the POP database every three seconds. Database
 * queries run on that thread, and the results go to the UI thread through the Dispatcher. The
 * three popup buttons record the operator's status change: SetLow first sends an "L" for the
 * status now shown, then the chosen signal is sent with "H", and the lamp changes only if that
 * write returns 1. Select and UnSelect colour the machine button, and the hover handlers leave a
 * selected button alone.
 */
using System;
using System.Collections.Generic; 
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using System.Threading;

using RENVILIO.LIB;

using RENVILIO.ENTITIES;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Machine.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Machine : UserControl
    {

        #region Memeber Variable
          
        public string wc_cd = "";
        public string wc_nm = "";
        /// <summary>
        /// Machine code sent with every status query and signal write. Run reads it on each pass,
        /// so a value assigned after construction is used from the next poll on.
        /// </summary>
        public string mc_cd = "";
        public string mc_nm = "";
        /// <summary>
        /// Read only by the Refresh loop, which polls while this is true.
        /// </summary>
        public bool isStart = false;

        /// <summary>
        /// Select assigns this same brush instance, so the hover handlers can test selection by
        /// comparing brush references.
        /// </summary>
        SolidColorBrush scbSelectedMachine = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(162, 0, 255));

        /// <summary>
        /// Background polling thread running Run, started at the end of the constructor.
        /// </summary>
        Thread th;
        #endregion

        #region Constructors
 
        public DXProduct_Machine()
        {
            InitializeComponent();

            btnMachine.MouseEnter += (s, e) =>
            {
                // Lighten the button on hover only while it is not selected, so the purple
                // selection colour is kept.
                if(btnMachine.Background != scbSelectedMachine)
                     (s as Border).Background =  new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(3, 3, 100));
             };

            btnMachine.MouseLeave += (s, e) =>
            {
                // Restore the same navy that UnSelect uses, again skipping a selected button.
                if (btnMachine.Background != scbSelectedMachine)
                    btnMachine.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 128));
            };
            
            // Clicking the status lamp toggles the status-change popup.
            bdOperStatus.MouseLeftButtonUp += (s, e) =>
            {
                if (gridStatusPopup.Visibility == System.Windows.Visibility.Visible)
                {
                    gridStatusPopup.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    gridStatusPopup.Visibility = System.Windows.Visibility.Visible;
                }
            };
            btnClosePopup.Click += (s, e) =>
            {
                gridStatusPopup.Visibility = System.Windows.Visibility.Hidden;
            };                     

            btnChangeOperRed.MouseLeftButtonUp += (s, e) =>
            {
                // Must run before the lamp changes, because SetLow picks which signal to lower
                // from the label text currently shown.
                SetLow();

                try
                {
                    PCOUNT item = new PCOUNT();

                    item.mc_cd = mc_cd;
                    item.PRD_Sig1 = 1;
                    item.PRD_SigActive1 = "H";

                    item.PRD_RecvDT = DateTime.Now;

                    // Signal 1 with "H" marks the red state. The lamp and popup change only when
                    // the call returns 1; any other result or an exception leaves the popup open
                    // and the lamp as it was.
                    int ret = DXProc.Set(eDB.POP, eSP.COUNT_SET2, item);

                    if (ret == 1)
                    {
                        LampRed();
                        gridStatusPopup.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                catch { }
            };
            btnChangeOperOrange.MouseLeftButtonUp += (s, e) =>
            {
                SetLow();

                try
                {
                    PCOUNT item = new PCOUNT();

                    item.mc_cd = mc_cd;
                    item.PRD_Sig2 = 1;
                    item.PRD_SigActive2 = "H";

                    item.PRD_RecvDT = DateTime.Now;

                    // Same pattern as the red button, using signal 2 for the yellow state.
                    int ret = DXProc.Set(eDB.POP, eSP.COUNT_SET2, item);

                    if (ret == 1)
                    {
                        LampYellow();
                        gridStatusPopup.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                catch { }
            };
            btnChangeOperGreen.MouseLeftButtonUp += (s, e) =>
            {
                SetLow();

                try
                {
                    PCOUNT item = new PCOUNT();

                    item.mc_cd = mc_cd;
                    item.PRD_Sig3 = 1;
                    item.PRD_SigActive3 = "H";

                    item.PRD_RecvDT = DateTime.Now;

                    // Same pattern using signal 3 for the green state.
                    int ret = DXProc.Set(eDB.POP, eSP.COUNT_SET2, item);

                    if (ret == 1)
                    {
                        LampGreen();
                        gridStatusPopup.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                catch { }
            };                    

            isStart = true;
            th = new Thread(Run);
            th.IsBackground = true;
            th.Start();
            // When the control is unloaded, Stop runs on a separate short-lived thread instead of
            // the UI thread.
            this.Unloaded += (s, e) => new Thread(Stop).Start();
        }

        private void Stop()
        {
            // Aborts the polling thread only if it is still running.
            if (th.IsAlive)
                th.Abort();
        }

        public void Select()
        {
            btnMachine.Background = scbSelectedMachine;
        }

        public void UnSelect()
        {
            btnMachine.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 128));
        }

        /// <summary>
        /// Waits 5 seconds, then while isStart is true posts a status and count refresh to the UI
        /// thread every 10 seconds. Unlike Run, its queries execute inside the Dispatcher callback.
        /// </summary>
        void Refresh(object o)
        {
            while (true)
            {
                Thread.Sleep(5000);//5초 대기

                while (isStart)
                {
                    try
                    {
                        try
                        {
                            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                            {
                                PPB200 param = new PPB200();

                                param.wo_dt = DateTime.Now;
                                // The range starts on the first day of the current month at
                                // midnight, whatever the current day is.
                                param.fr_tm = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                                param.mc_cd = mc_cd;

                                List<PPB200> item = DXProc.Get<PPB200>(eDB.POP, eSP.PPB200_GET_STATUS, param);

                                if (item == null)
                                    return;

                                if (item.Count == 0)
                                {
                                    Reset();
                                    return;
                                }

                                wo_no.Content = item[0].wo_no;
                                itm_cd.Content = item[0].itm_cd;

                                AUTOCOUNT _item = new AUTOCOUNT();

                                _item.mc_cd = mc_cd;
                                _item.fr_tm = item[0].fr_tm;

                                List<AUTOCOUNT> ret = DXProc.Get<AUTOCOUNT>(eDB.POP, eSP.COUNT_AUTOSUM_GET, _item);

                                if (ret == null || ret.Count == 0)
                                {
                                    Reset();
                                }

                                if (ret.Count > 0)
                                    cnt.Content = ret[0].T_COUNT.ToString();

                                if (ret[0].PRD_SigActive1 == "H" || ret[0].PRD_SigActive1 == "L")
                                {
                                    LampRed();
                                }
                                else if (ret[0].PRD_SigActive2 == "H" || ret[0].PRD_SigActive2 == "L")
                                {
                                    LampYellow();
                                }
                                else if (ret[0].PRD_SigActive3 == "H" || ret[0].PRD_SigActive3 == "L")
                                {
                                    LampGreen();
                                }

                            }));
                        }
                        catch { }
                    }
                    finally
                    {
                        Thread.Sleep(10000);//10초 대기
                    }
                }//while(isStart)
            }//while (true)
        }

        public void Run()
        {
            // The 1-second delay before the first poll gives the control time to finish loading.
            Thread.Sleep(1000);//최초 1초 대기
          
            while (true)
            {
                try
                {
                    
                        PPB200 param = new PPB200();

                        param.wo_dt = DateTime.Now;
                        param.fr_tm = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                        param.mc_cd = mc_cd;

                        // Runs on the background thread. A null result skips this pass, and the
                        // finally block still sleeps 3 seconds before the next try.
                        List<PPB200> ret = DXProc.Get<PPB200>(eDB.POP, eSP.PPB200_GET_STATUS, param);

                        if (ret == null)
                            continue;

                        // No active work for this machine clears the display and moves on to the
                        // next poll.
                        if (ret.Count == 0)
                        {
                            Reset();
                            continue;
                        }

                        AUTOCOUNT item = new AUTOCOUNT();
                        item.mc_cd = mc_cd;
                        // Counts are summed from the start time of the first status row.
                        item.fr_tm = ret[0].fr_tm;

                        List<AUTOCOUNT> ret2 = DXProc.Get<AUTOCOUNT>(eDB.POP, eSP.COUNT_AUTOSUM_GET, item);

                        if (ret2 == null)
                            continue;                                        

                        // Controls can only be updated on the UI thread, so the results are posted
                        // there. The lamp methods touch controls directly and rely on this.
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            wo_no.Content = ret[0].ref_wono;
                            itm_cd.Content = ret[0].itm_cd;

                            if (ret2.Count > 0)
                            {
                                // Formats with thousands separators, e.g. 12345 becomes "12,345".
                                cnt.Content = string.Format("{0:#,##0}", Convert.ToInt32(ret2[0].T_COUNT));
                                // "H" and "L" both select a lamp. Signal 1 is checked first, so
                                // red wins over yellow and green when several are set.
                                if (ret2[0].PRD_SigActive1 == "H" || ret2[0].PRD_SigActive1 == "L")
                                {
                                    LampRed();
                                }
                                else if (ret2[0].PRD_SigActive2 == "H" || ret2[0].PRD_SigActive2 == "L")
                                {
                                    LampYellow();
                                }
                                else if (ret2[0].PRD_SigActive3 == "H" || ret2[0].PRD_SigActive3 == "L")
                                {
                                    LampGreen();
                                }
                            }
                        }));
                    
                }
                catch { }
                finally
                {
                    // Sets the polling interval. Because it is in finally, the wait also happens
                    // after a continue or an exception.
                    Thread.Sleep(3000);
                }
            }
        }

        /// <summary>
        /// Sends "L" for the signal that matches the lamp label now shown: red for signal 1, yellow
        /// for signal 2, green for signal 3.
        /// </summary>
        public void SetLow()
        {
            try
            {
                PCOUNT item = new PCOUNT();

                item.mc_cd = mc_cd;

                if ((bdOperStatus.Child as Label).Content.ToString() == "비가동")
                {
                    item.PRD_Sig1 = 1;
                    item.PRD_SigActive1 = "L";
                }
                else if ((bdOperStatus.Child as Label).Content.ToString() == "대기")
                {
                    item.PRD_Sig2 = 1;
                    item.PRD_SigActive2 = "L";
                }
                else if ((bdOperStatus.Child as Label).Content.ToString() == "가동중")
                {
                    item.PRD_Sig3 = 1;
                    item.PRD_SigActive3 = "L";
                }
                else
                    return;

                item.PRD_RecvDT = DateTime.Now;

                // The result is ignored, and exceptions are swallowed, so the caller goes on to
                // send its new signal either way.
                DXProc.Set(eDB.POP, eSP.COUNT_SET2, item);
            }
            catch { }
        }

        public void Reset()
        {
            // Posted through the Dispatcher because Run calls this from the background thread.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                wo_no.Content = "";
                itm_cd.Content = "";
                cnt.Content = "0";
                // Dark grey together with the reset label is the no-work state, which SetLow does
                // not map to any signal.
                bdOperStatus.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(45, 45, 45));
                (bdOperStatus.Child as Label).Content = "작업대기";
            }));
        }

        public void LampRed()
        {
            // Red lamp. Its label text is the one SetLow maps back to signal 1.
            bdOperStatus.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(253, 55, 56)); 

            (bdOperStatus.Child as Label).Content = "비가동";
        }

        public void LampYellow()
        {
            // Orange lamp. Its label text maps back to signal 2 in SetLow.
            bdOperStatus.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 149, 44));
            (bdOperStatus.Child as Label).Content = "대기";
        }

        public void LampGreen()
        {
            // Green lamp. Its label text maps back to signal 3 in SetLow.
            bdOperStatus.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(22, 188, 0));
            (bdOperStatus.Child as Label).Content = "가동중";
        }
        #endregion
    }
}
