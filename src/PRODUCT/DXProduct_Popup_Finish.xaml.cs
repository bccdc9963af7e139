/*
 * Drives a touch-screen popup that records the finish of one production order: it shows the order
 * passed in, collects a worker, a good quantity, bad-item rows, downtime rows and (for work center
 * SM100) a mold, then saves them through a chain of DXProc.Set calls. The constructor fills
 * ppc100_sm from the order, wires every button handler and starts six threads that load lookup
 * lists and the automatic count, each handing results back to the UI through
 * Dispatcher.BeginInvoke. Both finish buttons run CheckNull, complete ppc100_sm and then call the
 * DbSet steps in a fixed order. DbSet3 leaves the summed downtime in _ppw100_sm.stop_tm for
 * DbSetV2 to read, so DbSet3 must run before DbSetV2. The numeric keypad always edits whichever
 * text box tBox currently points to.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Popup_Finish.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Popup_Finish : UserControl
    {
        /// <summary>
        /// Running number given to the next bad-item row; it is incremented when a row is added and
        /// decremented when one is cleared, so after clearing, the next row continues from the
        /// remaining count.
        /// </summary>
        int n = 0;
        /// <summary>
        /// Text box the numeric keypad writes into; the constructor points it at pw_man, and focus
        /// or click handlers move it. Every box that becomes tBox must sit directly inside a
        /// Border, because the highlight code casts Parent to Border.
        /// </summary>
        TextBox tBox = new TextBox();
        /// <summary>
        /// Bad-item rows still counted and saved; cleared rows are removed from this list even
        /// though their controls stay in spBadList.
        /// </summary>
        List<DXProduct_Popup_Finish_BadItems> badItems = new List<DXProduct_Popup_Finish_BadItems>();
        /// <summary>
        /// Bad-reason list handed to each new bad-item row; GetBadList replaces this reference when
        /// its background load finishes.
        /// </summary>
        List<QMB300> qmb300 = new List<QMB300>();
        /// <summary>
        /// Production record built in the constructor and completed by the finish handlers; DbSet1
        /// saves it, and the later steps read pw_no, reg_id and the quantities from it.
        /// </summary>
        PPC100_SM ppc100_sm = new PPC100_SM();
        /// <summary>
        /// Carries the summed downtime minutes from DbSet3 to DbSetV2 in stop_tm.
        /// </summary>
        PPW100_SM _ppw100_sm = new PPW100_SM();
        /// <summary>
        /// Order passed to the constructor; it is null if the argument was not a PPB200, and every
        /// loader and finish step then fails inside its own catch.
        /// </summary>
        PPB200 items;
        /// <summary>
        /// Last record returned by the manual downtime popup before it is wrapped in a tree node.
        /// </summary>
        PPW100_SM ppw100_sm2;

        /// <summary>
        /// Only builds the XAML tree: none of the handlers wired in the other constructor are
        /// attached, and no loading threads start.
        /// </summary>
        public DXProduct_Popup_Finish()
        {
            InitializeComponent();
        }
        public DXProduct_Popup_Finish(object objPPB200)
        {
            InitializeComponent();

            // The workstation's wc_cd setting is read via Env.GetEnv into a buffer with a capacity
            // of 255; when it equals SM100 the mold panel is shown.
            StringBuilder sb = new StringBuilder(255);
            Env.GetEnv("STARTUP", "wc_cd", sb);
            string wcCd = sb.ToString();

            if (wcCd == "SM100")
            { spMold.Visibility = System.Windows.Visibility.Visible; }

            try
            {
                // If objPPB200 is not a PPB200, items becomes null, the next line throws, and the
                // catch below shows the error; the handlers and threads are still set up
                // afterwards.
                items = objPPB200 as PPB200;
                // The labour-hours box starts as the keypad target until another box takes focus.
                tBox = pw_man;

                wo_no.Content = items.wo_no;
                itm_cd.Content = items.itm_cd;
                itm_nm.Content = items.itm_nm;
                // Shows the quantity still open on the order, for example wo_qty 500 minus
                // wo_total 320 gives 180; DbSet4 compares the entered good quantity against this
                // label.
                wo_total.Content = items.wo_qty - items.wo_total;

                // Work date rule: before 07:51 the record counts for the previous day. For
                // example, 06:10 and 07:50 give yesterday's date, while 07:51 and 14:00 give
                // today's date.
                if(DateTime.Now.Hour <= 7)
                {
                    if (DateTime.Now.Hour < 7 || DateTime.Now.Minute <= 50)
                    {
                        ppc100_sm.work_dt = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        ppc100_sm.work_dt = DateTime.Now.ToString("yyyy-MM-dd");
                    }
                }
                else
                {
                    ppc100_sm.work_dt = DateTime.Now.ToString("yyyy-MM-dd");
                }



                // Copies the order's keys into the record; fr_tm stays as the order's full start
                // string until a finish handler reformats it.
                ppc100_sm.wc_cd = items.wc_cd;
                ppc100_sm.dn_bc = items.dn_bc;
                ppc100_sm.wo_no = items.wo_no;
                ppc100_sm.itm_id = items.itm_id;
                ppc100_sm.mc_cd = items.mc_cd;
                ppc100_sm.fr_tm = items.fr_tm;
                ppc100_sm.wo_sq = items.wo_sq;

                // After this check, the mold panel is collapsed whenever the order's wc_cd is not
                // SM100, whatever the station setting is; CheckNull and the finish handlers
                // require a mold only for SM100 orders.
                if (items.wc_cd != "SM100")
                { spMold.Visibility = Visibility.Collapsed; }
            }
            catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }

            // Opens the mold list for this item code as a modal window of 1024 by 520, centered on
            // the screen.
            btnShowMoldList.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    DXWindow win = new DXWindow();
                    DXProduct_Popup_Finish_MoldList md = new DXProduct_Popup_Finish_MoldList((objPPB200 as PPB200).itm_cd);
                    // When the list closes, its md_id label becomes lbMold.Tag (later saved as
                    // md_id) and its md_nm label becomes the visible mold name; any failure while
                    // reading them is shown in a message box.
                    md.Unloaded += (ss, ee) =>
                    {
                        try
                        {
                            lbMold.Tag = ((ss as DXProduct_Popup_Finish_MoldList).md_id.Content).ToString();
                            lbMold.Content = ((ss as DXProduct_Popup_Finish_MoldList).md_nm.Content).ToString();
                        }
                        catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }
                    };
                    win.Width = 1024;
                    win.Height = 520;
                    win.Title = "금형 선택 화면";
                    win.Content = md;
                    win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                    win.ShowDialog();
                }
                catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }


            };

            // Hover feedback for the add-bad-row button: hand cursor and a darker red; MouseLeave
            // restores the arrow and the resting red.
            btnAddBadList.MouseEnter += (s, e) =>
            {
                Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(231, 31, 31));
            };
            btnAddBadList.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    // The new row receives the next running number and whatever list qmb300 refers
                    // to at this moment; the top margin of 5 spaces the rows apart.
                    var lst = new DXProduct_Popup_Finish_BadItems(++n, qmb300) { Margin = new Thickness(0, 5, 0, 0) };
                    // Clicking the row's count border makes its text box the keypad target: the
                    // previous target and its Border go back to white, and the new box and its
                    // Border turn yellow.
                    lst.bdCount.MouseLeftButtonUp += (ss, ee) =>
                    {
                        if (tBox != null)
                        {
                            tBox.Background = Brushes.White;
                            Border oldParent = ((Border)tBox.Parent);
                            oldParent.Background = Brushes.White;
                        }
                        tBox = (TextBox)(ss as Border).Child;
                        tBox.Background = Brushes.Yellow;
                        ((Border)ss).Background = Brushes.Yellow;
                    }; lst.tbCount.GotFocus += (ss, ee) =>
                    {
                        if (tBox != null)
                        {
                            tBox.Background = Brushes.White;
                            Border oldParent = ((Border)tBox.Parent);
                            oldParent.Background = Brushes.White;
                        }
                        tBox = ss as TextBox;
                        tBox.Background = Brushes.Yellow;
                        Border bd = ((Border)tBox.Parent);
                        bd.Background = Brushes.Yellow;
                    };
                    // All rows share one clear handler, which finds its row by walking up from the
                    // clicked Border.
                    lst.btnClear.MouseLeftButtonUp += new MouseButtonEventHandler(btnClear_MouseLeftButtonUp);
                    spBadList.Children.Add(lst);
                    svBadList.ScrollToBottom();
                    // Focusing the new count box fires its GotFocus handler, so the new row
                    // immediately becomes the keypad target.
                    lst.tbCount.Focus();
                    badItems.Add(lst);
                    // The label shows the running number and the count of live rows, for example
                    // "(3/3)" after three additions.
                    lbBadList.Content = "불량 내역 (" + n.ToString() + "/" + badItems.Count + ")";
                }
                catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }
            };
            btnAddBadList.MouseLeave += (s, e) =>
            {
                Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
            };

            // Page index on pv: 0 holds worker, quantity and mold, 1 holds the bad rows, 2 the
            // downtime list, and 3 the final page; the add and delete downtime buttons are shown
            // only on page 2.
            pv.SelectionChanged += (s, e) =>
            {
                if (pv.SelectedIndex == 2)
                {
                    btnAddUnOper.Visibility = Visibility.Visible;
                    btnDeleteUnOper.Visibility = Visibility.Visible;
                }else if (pv.SelectedIndex ==3){
                    tvUnOper.MovePrevCell();
                    btnAddUnOper.Visibility = Visibility.Collapsed;
                    btnDeleteUnOper.Visibility = Visibility.Collapsed;
                }
                else
                {
                    btnAddUnOper.Visibility = Visibility.Collapsed;
                    btnDeleteUnOper.Visibility = Visibility.Collapsed;
                }
            };

            btnEnter.MouseLeftButtonUp += (s, e) =>
            {
            };
            btnClose.MouseEnter += (s, e) =>
            {
                Cursor = Cursors.Hand;
                (s as Border).Background = Brushes.Gray;
            };
            // Closing asks for confirmation first; answering No keeps the popup open with all
            // entered data.
            btnClose.MouseLeftButtonUp += (s, e) =>
            {
                if (DXMessageBox.Show("작업중인 정보를 모두 잃게 됩니다.\n이 창을 닫으시겠습니까?", "경고", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    Window.GetWindow(this).Close();
                }
            };
            btnClose.MouseLeave += (s, e) =>
            {
                Cursor = Cursors.Arrow;
                (s as Border).Background = Brushes.DarkGray;
            };

            btnAddUnOper.MouseEnter += (s, e) =>
            {
                Cursor = Cursors.Hand;
                (s as Border).Background = Brushes.Gray;
            };
            // Opens the manual downtime popup for this order's wc_cd, mc_cd and wo_no, sized to
            // its content.
            btnAddUnOper.MouseLeftButtonUp += (s, e) =>
            {
                // Failures while opening the popup are swallowed silently by the empty catch.
                try
                {
                    DXWindow win = new DXWindow() { SizeToContent = SizeToContent.WidthAndHeight };
                    var wc = new DXProduct_Popup_Unoper2(items.wc_cd, items.mc_cd, items.wo_no);
                    wc.Unloaded += (ss, ee) =>
                    {
                        try
                        {
                            // A null Tag means the popup closed without producing a record, so no
                            // node is added.
                            if ((ss as DXProduct_Popup_Unoper2).Tag == null)
                                return;
                            ppw100_sm2 = (ss as DXProduct_Popup_Unoper2).Tag as PPW100_SM;

                            // The new record is numbered one past the current node count, for
                            // example "4" when three nodes exist.
                            ppw100_sm2.No = Convert.ToInt32(tvUnOper.Nodes.Count + 1).ToString();
                            var newNode = new DevExpress.Xpf.Grid.TreeListNode(ppw100_sm2) { IsCheckBoxEnabled = false };
                            lbUnOperList.Content = "비가동 내역 (0/" + tvUnOper.Nodes.Count + ")";
                            tvUnOper.Nodes.Add(newNode);

                        }
                        catch (Exception ex) { System.Windows.MessageBox.Show(ex.Message); }
                    };

                    win.Content = wc;
                    win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                    win.Title = "비가동 내역 수동 등록";
                    win.ShowDialog();
                }
                catch { }
            };
            btnAddUnOper.MouseLeave += (s, e) =>
            {
                Cursor = Cursors.Arrow;
                (s as Border).Background = Brushes.DarkGray;
            };
            btnDeleteUnOper.MouseEnter += (s, e) =>
            {
                Cursor = Cursors.Hand;
                (s as Border).Background = Brushes.Gray;
            };
            btnDeleteUnOper.MouseLeave += (s, e) =>
            {
                Cursor = Cursors.Arrow;
                (s as Border).Background = Brushes.DarkGray;
            };
            btnPrev.MouseEnter += (s, e) =>
            {
                Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(10, 118, 225));
            };
            // Steps back one page, down to a minimum of 0; reaching page 0 hides Prev, and any
            // step back shows Next again.
            btnPrev.MouseLeftButtonUp += (s, e) =>
            {
                if (pv.SelectedIndex > 0)
                {
                    pv.SelectedIndex = pv.SelectedIndex - 1;
                    btnNext.Visibility = Visibility.Visible;
                }

                if (pv.SelectedIndex == 0)
                {
                    btnPrev.Visibility = Visibility.Collapsed;
                }
            };
            btnPrev.MouseLeave += (s, e) =>
            {
                Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(0, 128, 255));
            };

            btnNext.MouseEnter += (s, e) =>
            {
                Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(10, 118, 225));
            };
            // Steps forward up to page 3; for example, pressing Next on page 2 selects page 3 and
            // hides Next.
            btnNext.MouseLeftButtonUp += (s, e) =>
            {
                if (pv.SelectedIndex < 3)
                {
                    pv.SelectedIndex = pv.SelectedIndex + 1;
                    btnPrev.Visibility = Visibility.Visible;
                }

                if (pv.SelectedIndex == 3)
                {
                    btnNext.Visibility = Visibility.Collapsed;
                }
            };
            btnNext.MouseLeave += (s, e) =>
            {
                Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(0, 128, 255));
            };

            // This finish path runs DbSet5, which always sets the order status to the completion
            // value; btnPostFinish below runs DbSet4 instead.
            btnPostFin.Click += (s, e) =>
            {
                try
                {
                    // Nothing is written unless CheckNull passes; it selects the page holding the
                    // first missing input.
                    if (this.CheckNull())
                    {
                        DateTime d = Convert.ToDateTime(items.fr_tm);
                        DateTime now;
                        // Formatting and reparsing drops the fractional seconds, for example
                        // 10:30:15.789 becomes 10:30:15, before the elapsed time is measured from
                        // the order's fr_tm.
                        DateTime.TryParse((DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"), out now);
                        TimeSpan span = now - d;
                        double minutes = span.TotalMinutes;
                        // ok_qty, the bad-row counts and tbAutoCount must hold whole numbers, and
                        // pw_man a number; otherwise Convert throws and the catch reports it
                        // before anything is saved.
                        ppc100_sm.ok_qty = Convert.ToInt32(ok_qty.Text);
                        ppc100_sm.bad_qty = GetBadQty();
                        ppc100_sm.pop_qty = Convert.ToInt32(tbAutoCount.Text);
                        ppc100_sm.pw_man = Convert.ToDouble(pw_man.Text);
                        // fr_tm is reduced to "HH:mm"; start_dt is parsed from items.fr_tm
                        // instead, so it keeps the full original value.
                        ppc100_sm.fr_tm = Convert.ToDateTime(ppc100_sm.fr_tm).ToString("HH:mm");
                        ppc100_sm.to_tm = DateTime.Now.ToString("HH:mm");
                        // Elapsed minutes are rounded to the nearest whole minute, for example
                        // 08:00:00 to 10:30:15 is 150.25, which gives 150.
                        ppc100_sm.pw_tm = Convert.ToInt32(minutes);
                        ppc100_sm.start_dt = DateTime.Parse(items.fr_tm);
                        // Parsing the "HH:mm" string gives today's date at that time.
                        ppc100_sm.end_dt = DateTime.Parse(ppc100_sm.to_tm);
                        if (ppc100_sm.wc_cd == "SM100")
                        {
                            ppc100_sm.md_id = lbMold.Tag.ToString();
                        }
                        // A selected worker entry without a Tag stops the finish with an
                        // information message, after the fields above have already been set.
                        if((reg_id.SelectedItem as ComboBoxEditItem).Tag == null)
                        {
                            DXMessageBox.Show("사용 등록이 필요합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        ppc100_sm.reg_id = Convert.ToInt32((reg_id.SelectedItem as ComboBoxEditItem).Tag.ToString());
                        ppc100_sm.reg_nm = reg_id.Text;

                        // The order of these steps matters: a failed DbSet1 stops the chain,
                        // DbSet2 and DbSet3 reuse ppc100_sm.pw_no, and DbSet3 must precede
                        // DbSetV2, which reads the downtime total. The remaining steps run even if
                        // an earlier one reports failure.
                        if (!DbSet1()) return;
                        DbSet2();
                        DbSet3();
                        DbSet5();
                        DbSet6();
                        DbSetV2();
                    }
                }
                catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }
            };
            // Same checks and record filling as btnPostFin, but DbSet4 marks the order complete
            // only when the good quantity covers the open quantity.
            btnPostFinish.Click += (s, e) =>
            {
                try
                {
                    if (this.CheckNull())
                    {
                        DateTime d = Convert.ToDateTime(items.fr_tm);
                        DateTime now;
                        DateTime.TryParse((DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss"), out now);
                        TimeSpan span = now - d;
                        double minutes = span.TotalMinutes;
                        ppc100_sm.ok_qty = Convert.ToInt32(ok_qty.Text);
                        ppc100_sm.pop_qty = Convert.ToInt32(tbAutoCount.Text);
                        ppc100_sm.bad_qty = GetBadQty();
                        ppc100_sm.pw_man = Convert.ToDouble(pw_man.Text);
                        ppc100_sm.fr_tm = Convert.ToDateTime(ppc100_sm.fr_tm).ToString("HH:mm");
                        ppc100_sm.to_tm = DateTime.Now.ToString("HH:mm");
                        ppc100_sm.pw_tm = Convert.ToInt32(minutes);
                        ppc100_sm.start_dt = DateTime.Parse(items.fr_tm);
                        ppc100_sm.end_dt = DateTime.Parse(ppc100_sm.to_tm);
                        if (ppc100_sm.wc_cd == "SM100")
                        {
                            ppc100_sm.md_id = lbMold.Tag.ToString();
                        }
                        if ((reg_id.SelectedItem as ComboBoxEditItem).Tag == null)
                        {
                            DXMessageBox.Show("사용 등록이 필요합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        ppc100_sm.reg_id = Convert.ToInt32((reg_id.SelectedItem as ComboBoxEditItem).Tag.ToString());
                        ppc100_sm.reg_nm = reg_id.Text;

                        if (!DbSet1()) return;
                        DbSet2();
                        DbSet3();
                        DbSet4();
                        DbSet6();
                        DbSetV2();
                    }
                }
                catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }
            };
           
            // Retry buttons for steps 1 to 3; each step makes its own button visible only after a
            // failed write.
            btnFinishSt1.Click += (s, e) =>
            {
                DbSet1();
            };
            btnFinishSt2.Click += (s, e) =>
            {
                DbSet2();
            };
            btnFinishSt3.Click += (s, e) =>
            {
                DbSet3();
            };

            // Each loader runs on its own thread, calls DXProc.Get off the UI thread and updates
            // controls only through Dispatcher.BeginInvoke. All of them read items, so a null
            // order makes every one of them report an error.
            Thread workerthd = new Thread(GetWorker);
            workerthd.Start();
            Thread badthd = new Thread(GetBadList);
            badthd.Start();
            Thread unoperthd = new Thread(GetUnOperList);
            unoperthd.Start();
            Thread uothd = new Thread(GetUnOper);
            uothd.Start();
            Thread ct = new Thread(GetAutoCount);
            ct.Start();
            Thread qmc300thd = new Thread(GetQMC300);
            qmc300thd.Start();

        }

        /// <summary>
        /// Loads the QMC300 rows for a work order, then on the UI thread numbers them from 1 and
        /// marks each row OK or NG; any failure is ignored silently.
        /// </summary>
        private void GetQMC300()
        {
            try
            {
                QMC300 items = new QMC300();
                items.wo_no = _ppw100_sm.wo_no;
                var ret = DXProc.Get<QMC300>(eDB.ERP, eSP.POP_GET_QMC300, items);
                if (ret == null) { return; }
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(delegate
                {
                    for (int i = 0; i < ret.Count; i++)
                    {
                        ret[i].no = (i + 1).ToString();
                        // Bounds are inclusive: with std_min 10 and std_max 20, a val of 20 is OK
                        // and a val of 20.5 is NG.
                        if (Convert.ToDouble(ret[i].std_max) >= Convert.ToDouble(ret[i].val) &&
                            Convert.ToDouble(ret[i].std_min) <= Convert.ToDouble(ret[i].val))
                        { ret[i].isok = "OK"; }
                        else { ret[i].isok = "NG"; };
                    }
                }));
            }
            catch { }
        }
        /// <summary>
        /// Loads the workers for the order's work center into the reg_id combo box on the UI
        /// thread.
        /// </summary>
        public void GetWorker()
        {
            try
            {
                var inst = new PPZ120();
                inst.wc_cd = items.wc_cd;
                List<PPZ120> ret = DXProc.Get<PPZ120>(eDB.ERP, eSP.POP_GET_PPZ120, inst);

                if (ret == null) { return; }
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(delegate
            {
                List<ComboBoxEditItem> item = new List<ComboBoxEditItem>();
                for (int i = 0; i < ret.Count; i++)
                {
                    // The Tag holds reg_id, which the finish handlers convert to an int; the
                    // visible text is the employee name.
                    ComboBoxEditItem a = new ComboBoxEditItem() { Tag = ret[i].reg_id, Content = ret[i].emp_nm };
                    item.Add(a);
                }
                reg_id.ItemsSource = item;
            }));
            }
            catch (Exception ex) { this.Dispatcher.BeginInvoke((Action)(() => DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error))); }
        }
        /// <summary>
        /// Loads the bad-reason list for the work center; rows added before this finishes still
        /// hold the earlier list.
        /// </summary>
        public void GetBadList()
        {
            try
            {
                var inst = new QMB300();
                inst.wc_cd = items.wc_cd;
                qmb300 = DXProc.Get<QMB300>(eDB.ERP, eSP.POP_GET_QMB300, inst);
            }
            catch (Exception ex) { this.Dispatcher.BeginInvoke((Action)(() => DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error))); }
        }
        /// <summary>
        /// Turns the machine's signal rows since the order start into downtime intervals. An "H"
        /// row opens an interval and an "L" row closes it. Intervals that are unclosed or last 5
        /// minutes or less are dropped, and the rest are bound to gridUnOper.
        /// </summary>
        public void GetUnOperList()
        {
            try
            {
                var inst = new UNOPER();
                inst.mc_cd = items.mc_cd;
                inst.fr_tm = items.fr_tm;
                var ret = DXProc.Get<UNOPER>(eDB.POP, eSP.UNOPERLIST_GET, inst);

                if (ret == null) { return; }

                List<UNOPER> list = new List<UNOPER>();
                bool FirstRow = true;
                // This local n counts closed intervals and indexes list; it is separate from the
                // field n used for bad rows.
                int n = 0;
                foreach (var item in ret)
                {
                    // Only the first "H" row while no interval is open starts one; further "H"
                    // rows are ignored until an "L" row closes it. For example, H 08:00, H 08:01,
                    // L 08:10 gives a single interval from 08:00 to 08:10.
                    if (item.HIGH == "H")
                    {
                        if (FirstRow)
                        {
                            list.Add(new UNOPER() { No = n, RED_START = item.RED_START });
                            FirstRow = !FirstRow;
                        }

                    }
                    else
                    {
                        // Rows with LOW "L" are used only while an interval is open; their RED_END
                        // closes list[n], and the next "H" row opens interval n+1.
                        if (item.LOW == "L")
                        {
                            if (!FirstRow)
                            {
                                list[n].RED_END = item.RED_END;
                                FirstRow = !FirstRow;
                                n = n + 1;
                            }
                        }
                    }
                }

                // Drops the trailing interval that never closed, and any interval whose row lacked
                // a start time.
                list.RemoveAll(x => x.RED_START == null || x.RED_END == null);
                // Keeps only intervals longer than 300 seconds: 08:00 to 08:10 (600 s) stays,
                // 09:00 to 09:03 (180 s) is removed.
                list.RemoveAll(x => (DateTime.Parse(x.RED_END) - DateTime.Parse(x.RED_START)).TotalSeconds <= 300);


                List<PPW100_SM> p = new List<PPW100_SM>();

                for (int i = 0; i < list.Count; i++)
                {
                    PPW100_SM a = new PPW100_SM();
                    // No keeps the zero-based pairing index, so numbers can skip where short
                    // intervals were removed.
                    a.No = list[i].No.ToString();
                    a.stop_stdt = DateTime.Parse(list[i].RED_START);
                    a.stop_enddt = DateTime.Parse(list[i].RED_END);
                    p.Add(a);
                }

                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(delegate
                {
                    gridUnOper.ItemsSource = p;
                }));

            }
            catch (Exception ex) { this.Dispatcher.BeginInvoke((Action)(() => DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error))); }
        }
        //stop_nm,stop_cd
        public void GetUnOper()
        {
            // Fills the cbstop combo box with the work center's stop reasons on the UI thread,
            // adding to any items already there.
            try
            {
                var inst = new PPZ110();
                inst.wc_cd = items.wc_cd;
                List<PPZ110> ret = DXProc.Get<PPZ110>(eDB.ERP, eSP.POP_GET_PPZ110, inst);

                if (ret == null) { return; }
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(delegate
                {
                    for (int i = 0; i < ret.Count; i++)
                    {
                        ComboBoxEditItem item = new ComboBoxEditItem() { Content = ret[i].stop_nm, Tag = ret[i].stop_cd };
                        cbstop.Items.Add(item);
                    }
                }));
            }
            catch (Exception ex) { this.Dispatcher.BeginInvoke((Action)(() => DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error))); }
        }
        /// <summary>
        /// Fetches the machine's automatic count since the order start; only the first row's
        /// T_COUNT is shown.
        /// </summary>
        public void GetAutoCount()
        {
            try
            {
                var inst = new AUTOCOUNT();
                inst.mc_cd = items.mc_cd;
                inst.fr_tm = items.fr_tm;
                var ret = DXProc.Get<AUTOCOUNT>(eDB.POP, eSP.COUNT_AUTOSUM_GET, inst);
                if (ret == null) { return; }
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(delegate
                {
                    // With no rows, tbAutoCount keeps its current text, which the finish handlers
                    // must still be able to convert to an int.
                    if (ret.Count > 0)
                    {
                        tbAutoCount.Text = ret[0].T_COUNT.ToString();
                    }
                }));
            }
            catch (Exception ex) { this.Dispatcher.BeginInvoke((Action)(() => DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error))); }
        }

        /// <summary>
        /// Sums the count boxes of the live bad rows, for example "2", "5" and "1" give 8; cleared
        /// rows are not included, and a decimal count makes Convert.ToInt32 throw.
        /// </summary>
        private int GetBadQty()
        {
            int val = 0;
            for (int i = 0; i < badItems.Count; i++)
            {
                val = val + Convert.ToInt32(badItems[i].tbCount.Text);
            }
            return val;
        }

        /// <summary>
        /// Checks the inputs in order: worker, good quantity, mold for SM100 orders, then each bad
        /// row's reason and count. It stops at the first gap, shows a message and selects its page;
        /// an exception also returns false.
        /// </summary>
        private bool CheckNull()
        {
            try
            {
                if (reg_id.Text == "")
                {
                    DXMessageBox.Show("작업자를 선택하세요.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                    pv.SelectedIndex = 0;
                    return false;
                }
                if (ok_qty.Text == "")
                {
                    DXMessageBox.Show("생산수량을 입력하세요.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                    pv.SelectedIndex = 0;
                    ok_qty.Focus();
                    return false;
                }
                // The mold is required based on the order's wc_cd, not on the station setting read
                // in the constructor.
                if (items.wc_cd == "SM100")
                {
                    if (lbMold.Content == null || lbMold.Content.ToString() == "")
                    {
                        DXMessageBox.Show("금형을 선택해야 합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                        pv.SelectedIndex = 0;
                        return false;
                    }
                }

                // Each bad row needs both a reason and a count; only emptiness is checked here,
                // not whether the count is numeric.
                foreach (var item in badItems)
                {
                    if (item.cbBadItems.Text == "")
                    {
                        DXMessageBox.Show("불량사유는 반드시 선택해야 합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Error);
                        pv.SelectedIndex = 1;
                        return false;
                    }
                    if (item.tbCount.Text == "")
                    {
                        DXMessageBox.Show("불량사유에 대한 수량을 입력해야 합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Error);
                        pv.SelectedIndex = 1;
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); return false; }

        }

        /// <summary>
        /// Saves ppc100_sm, treats a return value of exactly 1 as success, updates status row 1 and
        /// shows the retry button on failure; the return value lets the finish handlers stop the
        /// chain.
        /// </summary>
        private bool DbSet1()
        {
            try
            {
                var rst = DXProc.Set<PPC100_SM>(eDB.ERP, eSP.POP_SET_PPC100_SM, ppc100_sm);
                if (rst == 1)
                {
                    lbFinish1.Content = "1 / 1";
                    Thread.Sleep(200);
                    lbFinishSt1.Content = "완료";
                    lbFinishSt1.Foreground = new SolidColorBrush(Color.FromRgb(22, 188, 0));
                    btnFinishSt1.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    lbFinishSt1.Content = "실패";
                    lbFinishSt1.Foreground = new SolidColorBrush(Color.FromRgb(253, 55, 56));
                    btnFinishSt1.Visibility = System.Windows.Visibility.Visible;
                }
                // Any return value other than 1, including 0 or a higher count, is reported as a
                // failure.
                return rst == 1;
            }
            catch (Exception ex) { DXMessageBox.Show("'POP_SET_PPC100_SM' SP Error: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); return false; }
        }

        /// <summary>
        /// Writes one QMP100_SM record per live bad row, linked to the production record by pw_no;
        /// with no rows nothing is written and status row 2 stays unchanged.
        /// </summary>
        private void DbSet2()
        {
            try
            {
                for (int i = 0; i < badItems.Count; i++)
                {
                    QMP100_SM instQmp = new QMP100_SM();
                    instQmp.pw_no = ppc100_sm.pw_no;
                    // The bad code is the Tag of the item selected in the row's combo box.
                    instQmp.bad_bc = (badItems[i].cbBadItems.SelectedItem as ComboBoxEditItem).Tag.ToString();
                    instQmp.bad_qty = Convert.ToInt32(badItems[i].tbCount.Text);
                    instQmp.reg_id = ppc100_sm.reg_id;
                    instQmp.wo_no = wo_no.Content.ToString();
                    var rst = DXProc.Set<QMP100_SM>(eDB.ERP, eSP.POP_SET_QMP100_SM, instQmp);
                    if (rst == 1)
                    {
                        lbFinish2.Content = (i + 1) + "/" + badItems.Count;
                        Thread.Sleep(100);
                        lbFinishSt2.Content = "완료";
                        lbFinishSt2.Foreground = new SolidColorBrush(Color.FromRgb(22, 188, 0));
                        btnFinishSt2.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        lbFinishSt2.Content = "실패";
                        lbFinishSt2.Foreground = new SolidColorBrush(Color.FromRgb(253, 55, 56));
                        btnFinishSt2.Visibility = System.Windows.Visibility.Visible;
                        // Stops at the first row that does not return 1, leaving the progress
                        // label at the last row saved.
                        break;
                    }
                }
            }
            catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Writes one PPW100_SM record per node in tvUnOper, adds up their minutes into
        /// _ppw100_sm.stop_tm for DbSetV2, and reports progress on status row 3; exceptions are
        /// swallowed silently.
        /// </summary>
        private void DbSet3()
        {
            try
            {

                var now = DateTime.Now;
                // stop_dt is today's date at midnight, built by formatting and reparsing the
                // current time.
                string str = now.ToString("yyyy-MM-dd 00:00:00");
                DateTime dt = Convert.ToDateTime(str);
                // The total is reset first, so a retry through btnFinishSt3 recomputes it from
                // zero.
                _ppw100_sm.stop_tm = 0;

                for (int i = 0; i < tvUnOper.Nodes.Count; i++)
                {
                    PPW100_SM ins = new PPW100_SM();
                    ins.pw_no = ppc100_sm.pw_no;
                    ins.stop_dt = dt;
                    ins.wc_cd = ppc100_sm.wc_cd;
                    ins.mc_cd = ppc100_sm.mc_cd;
                    ins.wo_no = ppc100_sm.wo_no;
                    ins.reg_id = ppc100_sm.reg_id;
                    ins.stop_cd = (tvUnOper.Nodes[i].Content as PPW100_SM).stop_cd;
                    ins.stop_stdt = (tvUnOper.Nodes[i].Content as PPW100_SM).stop_stdt;
                    ins.stop_enddt = (tvUnOper.Nodes[i].Content as PPW100_SM).stop_enddt;
                    var d = ins.stop_stdt;
                    DateTime dt2;
                    // The end time is truncated to whole seconds and the duration rounded to
                    // minutes, for example 10:00:00 to 10:12:40 is 12.67, which gives 13.
                    DateTime.TryParse(ins.stop_enddt.ToString("yyyy-MM-dd HH:mm:ss"), out dt2);
                    TimeSpan span = dt2 - d;
                    double minutes = span.TotalMinutes;
                    ins.stop_tm = Convert.ToInt32(minutes);
                    // Each node's minutes are added to the total before its write result is known.
                    _ppw100_sm.stop_tm += ins.stop_tm;

                    var rst = DXProc.Set<PPW100_SM>(eDB.ERP, eSP.POP_SET_PPW100_SM, ins);
                    if (rst == 1)
                    {
                        lbFinish3.Content = (i + 1) + " / " + tvUnOper.Nodes.Count;
                        Thread.Sleep(100);
                        lbFinishSt3.Content = "완료";
                        lbFinishSt3.Foreground = new SolidColorBrush(Color.FromRgb(22, 188, 0));
                        btnFinishSt3.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        lbFinishSt3.Content = "실패";
                        lbFinishSt3.Foreground = new SolidColorBrush(Color.FromRgb(253, 55, 56));
                        btnFinishSt3.Visibility = System.Windows.Visibility.Visible;
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Updates the order with the entered good quantity and the end time; the status stays the
        /// order's own so_st unless the good quantity reaches the open quantity. Errors are ignored
        /// silently.
        /// </summary>
        private void DbSet4()
        {
            try
            {
                var inst = new PPB200();
                inst.wo_no = ppc100_sm.wo_no;
                inst.wo_sq = ppc100_sm.wo_sq;
                inst.wo_qty = Convert.ToInt32(ok_qty.Text);
                inst.to_tm = DateTime.Now.ToString("HH:mm");
                inst.wo_dt = DateTime.Now;
                inst.so_st = items.so_st;
                inst.mc_cd = ppc100_sm.mc_cd;
                // For example, with 180 open and 200 entered the status becomes the completion
                // value, but with 150 entered it stays as it was.
                if (Convert.ToInt32(ok_qty.Text.ToString()) >= Convert.ToInt32(wo_total.Content.ToString()))
                {
                    inst.so_st = "작업완료";
                }
                DXProc.Set<PPB200>(eDB.POP, eSP.PPB200_SET, inst);
            }
            catch
            { }
        }

        /// <summary>
        /// Same order update as DbSet4, except that the status is always set to the completion
        /// value and mc_cd is not sent; errors are ignored silently.
        /// </summary>
        private void DbSet5()
        {
            try
            {
                var inst = new PPB200();
                inst.wo_no = ppc100_sm.wo_no;
                inst.wo_sq = ppc100_sm.wo_sq;
                inst.wo_qty = Convert.ToInt32(ok_qty.Text);
                inst.to_tm = DateTime.Now.ToString("HH:mm");
                inst.wo_dt = DateTime.Now;
                inst.so_st = items.so_st;
                // This overrides the previous line, so the order's own status is never sent.
                inst.so_st = "작업완료";
                DXProc.Set<PPB200>(eDB.POP, eSP.PPB200_SET, inst);
            }
            catch { }
        }

        private void DbSet6()
        {
            try
            {
                var inst = new QMC300();
                int rst = 0;
                lbUnWorkCon.Content = "작업 조건 내역 (1/" + rst.ToString() + ")";

                lbFinish4.Content = rst.ToString() + " / " + rst.ToString();
                Thread.Sleep(200);
                lbFinishSt4.Content = "완료";
                lbFinishSt4.Foreground = new SolidColorBrush(Color.FromRgb(22, 188, 0));
                btnFinishSt4.Visibility = System.Windows.Visibility.Collapsed;
            }
            catch { }
        }

        /// <summary>
        /// Builds and saves the summary work record, then runs three transfer calls keyed by pw_no.
        /// Only the last transfer's result decides success, which shows a message, sets Tag to "1"
        /// and closes the window.
        /// </summary>
        private void DbSetV2()
        {
            try
            {
                V2 inst1 = new V2();
                inst1.ref_pwno = ppc100_sm.pw_no;

                PPC100_Work_V2 inst = new PPC100_Work_V2();
                // Uses a 07:40 cutoff against the order's wo_dt, not against today: run at 07:35
                // it gives the day before wo_dt, and at 07:41 it gives wo_dt itself.
                if (DateTime.Now.Hour <= 7)
                {
                    if (DateTime.Now.Hour < 7 || DateTime.Now.Minute <= 40)
                    {
                        inst.work_dt = items.wo_dt.AddDays(-1).ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        inst.work_dt = items.wo_dt.ToString("yyyy-MM-dd");
                    }
                }
                else
                {
                    inst.work_dt = items.wo_dt.ToString("yyyy-MM-dd");
                }


                // A missing wo_id is sent as 0.
                if (items.wo_id == null) { inst.wo_id = 0; }
                else
                { inst.wo_id = Convert.ToInt32(items.wo_id); }

                inst.pw_sq = 1;
                inst.lot_no = items.wo_no;
                inst.mc_cd = ppc100_sm.mc_cd;
                // Input quantity is good plus bad, for example 200 good and 8 bad give 208.
                inst.wrk_in_qty = ppc100_sm.ok_qty + ppc100_sm.bad_qty;
                inst.ok_in_qty = ppc100_sm.ok_qty;

                double badinqty = 0;
                for (int i = 0; i < badItems.Count; i++)
                { badinqty = badinqty + Convert.ToDouble(badItems[i].tbCount.Text); }

                inst.bad_in_qty = badinqty;
                inst.pw_rid = ppc100_sm.reg_id;
                inst.pw_man = ppc100_sm.pw_man;
                inst.pw_tm = ppc100_sm.pw_tm;
                inst.fr_dt = items.wo_dt.ToString("yyyy-MM-dd");
                inst.fr_tm = ppc100_sm.fr_tm;
                inst.to_tm = ppc100_sm.to_tm;
                inst.stop_tm = _ppw100_sm.stop_tm;

                // Real running time is the minutes since the order start minus the downtime total
                // from DbSet3, for example 150 minus 13 gives 137.
                DateTime dt = Convert.ToDateTime(items.fr_tm);
                TimeSpan span = (DateTime.Now) - dt;
                inst.real_tm = span.TotalMinutes - _ppw100_sm.stop_tm;// 설비 실가동 시간

                if (ppc100_sm.dn_bc == null)
                { inst.dn_bc = ""; }
                else
                { inst.dn_bc = ppc100_sm.dn_bc; }

                inst.ent_bc = "PP270100";
                inst.uid = ppc100_sm.reg_id;
                inst.work_ty = '2';
                inst.ref_pwno = ppc100_sm.pw_no;
                inst.pw_no = ppc100_sm.pw_no;
                inst.ok_rep_qty = 0;
                inst.ok_brk_qty = 0;
                inst.ok_out_qty = 0;
                inst.ok_out_bc = 0;
                inst.box_per_qty = 0;
                inst.raw_lotno = "";
                inst.seq_itm_chk = '0';
                inst.serial_fr_no = "";
                inst.serial_to_no = "";

                // The result of the first three calls is not checked; only rsts from the last call
                // is.
                var rst = DXProc.Set<PPC100_Work_V2>(eDB.ERP, eSP.POP_SET_V2_PPC100_Work, inst);
                DXProc.Set<V2>(eDB.ERP, eSP.POP_SET_V2_PPC110SM_2_PPC110, inst1);
                DXProc.Set<V2>(eDB.ERP, eSP.POP_SET_V2_PPW100SSM_2_PPW100, inst1);
                int rsts = DXProc.Set<V2>(eDB.ERP, eSP.POP_SET_V2_QMP100SM_2_QMP100, inst1);

                // Any value other than 1 leaves the popup open with no message.
                if (rsts == 1)
                {
                    DXMessageBox.Show("정상적으로 생산완료 처리되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    this.Tag = "1";
                    Window.GetWindow(this).Close();
                }
            }
            catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Removes a bad row from counting and saving, renumbers the rest from 1 and lowers the
        /// running number.
        /// </summary>
        private void btnClear_MouseLeftButtonUp(object s, MouseButtonEventArgs e)
        {
            try
            {
                // The clear button's Border must sit inside a Grid whose parent is the row
                // control; otherwise the cast yields null and the catch reports the error.
                DXProduct_Popup_Finish_BadItems badlist = (((s as Border).Parent as Grid).Parent as DXProduct_Popup_Finish_BadItems);
                // The row is only collapsed and stays in spBadList; removing it from badItems is
                // what excludes it from GetBadQty, CheckNull and DbSet2.
                badlist.Visibility = Visibility.Collapsed;
                badItems.Remove(badlist);

                // For example, with rows 1, 2 and 3, clearing row 2 relabels the remaining rows 1
                // and 2 and sets n to 2, so the next added row becomes 3.
                int z = 0;
                foreach (var item in badItems)
                {
                    item.lbNo.Content = (z += 1).ToString();
                }

                n = n - 1;

                lbBadList.Content = "불량 내역 (" + n.ToString() + "/" + badItems.Count + ")";
            }
            catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Keypad hover feedback: hand cursor and gray on enter, arrow and dark gray on leave; the
        /// sender must be a Border.
        /// </summary>
        private void btnNumPadMouseEnter(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
            (sender as Border).Background = Brushes.Gray;
        }
        private void btnNumPadMouseLeave(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Arrow;
            (sender as Border).Background = Brushes.DarkGray;
        }
        private void btnBackSpaceMouseEnter(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(231, 31, 31));
        }
        private void btnBackSpaceMouseLeave(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Arrow;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
        }
        private void btnClearMouseEnter(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(226, 122, 19));
        }
        private void btnClearMouseLeave(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Arrow;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(254, 149, 44));
        }
        /// <summary>
        /// Keypad keys are Borders whose Label content picks the action: "←" deletes the last
        /// character, "CLR" empties the box, "." adds a decimal point once, and any other content
        /// is appended to tBox.
        /// </summary>
        private void btnNumPadClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (((sender as Border).Child as Label).Content.ToString() == "←")
                {
                    if (tBox.Text.Length > 0)
                    {
                        tBox.Text = tBox.Text.Substring(0, tBox.Text.Length - 1);
                    }
                }
                else if (((sender as Border).Child as Label).Content.ToString() == "CLR")
                {
                    tBox.Text = "";
                }
                else if (((sender as Border).Child as Label).Content.ToString() == ".")
                {
                    // For example, "12." followed by "." shows a notice and leaves the text as
                    // "12.".
                    if (tBox.Text.IndexOf(".") >= 0)
                    {
                        DXMessageBox.Show("소수점은 한번만 입력할 수 있습니다.", "알림");
                    }
                    else
                    {
                        tBox.Text = tBox.Text + ".";
                    }
                }
                else
                {
                    // The label content is appended as text, so a key labelled "7" turns "12" into
                    // "127".
                    tBox.Text = tBox.Text + ((sender as Border).Child as Label).Content;
                }
            }
            catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }
        }
        /// <summary>
        /// Makes the focused box the keypad target with the same white and yellow highlight swap
        /// used by the bad rows.
        /// </summary>
        private void TextBox_GotFocus(object s, RoutedEventArgs e)
        {
            try
            {
                if (tBox != null)
                {
                    tBox.Background = Brushes.White;
                    Border oldParent = ((Border)tBox.Parent);
                    oldParent.Background = Brushes.White;
                }
                tBox = s as TextBox;
                tBox.Background = Brushes.Yellow;
                Border bd = ((Border)tBox.Parent);
                bd.Background = Brushes.Yellow;
            }
            catch (Exception ex) { DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error); }
        }

        /// <summary>
        /// Requires at least one selected row, asks for confirmation, then deletes the focused node
        /// and refreshes the count label.
        /// </summary>
        private void btnDeleteUnOper_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (tvUnOper.SelectedRows.Count == 0)
            {
                DXMessageBox.Show("선택 된 비가동 내역이 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (DXMessageBox.Show("선택한 비가동 내역을 삭제합니다. 계속하시겠습니까?", "알림", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                var fNode = tvUnOper.FocusedNode;
                tvUnOper.DeleteNode(fNode);

                lbUnOperList.Content = "비가동 내역 (0/" + tvUnOper.Nodes.Count + ")";
            }
        }

        /// <summary>
        /// Mirrors the typed good quantity into the lbCountList heading, including empty text.
        /// </summary>
        private void ok_qty_TextChanged(object sender, TextChangedEventArgs e)
        {
            lbCountList.Content = "생산실적 (" + ((TextBox)sender).Text + ")";
        }


    }
}
