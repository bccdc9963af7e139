/*
 * Runs a touch-style popup that records the end of a packing job for one SDB150 order line: the
 * worker, the inspected and packed quantities, and a list of defect rows. The item constructor
 * stores the SDB150 in Tag, fills the labels, loads the worker and defect-reason lists, and wires
 * every button. An on-screen number pad types into whichever TextBox is held in tBox, and the
 * focus and click handlers highlight that box in yellow. Finishing runs checkNull, then dbSet1
 * (one BOX100 record), then dbSet2 (one BOX120 record per defect row), then dbSet3 or dbSet4,
 * which write the SDB150 back and close the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using RENVILIO.ENTITIES;
using DevExpress.Xpf.Core;
using System.Windows.Media.Animation;
using System.Threading;
using RENVILIO.LIB;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;

namespace RENVILIO.POJANG
{
    /// <summary>
    /// DXPojang_Popup_Finish.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXPojang_Popup_Finish : UserControl
    {
        /// <summary>
        /// Target of the number pad and the one box shown in yellow. Each highlight handler first
        /// resets the previous box to white, so only one box is highlighted at a time. It stays
        /// null until a box is focused or clicked.
        /// </summary>
        TextBox tBox;
        /// <summary>
        /// Defect rows in on-screen order. checkNull validates them, dbSet2 saves them, the Enter
        /// key walks them, and btnClear renumbers them.
        /// </summary>
        List<DXPojang_Popup_Finish_BadItems> listBadItems = new List<DXPojang_Popup_Finish_BadItems>();
        /// <summary>
        /// Running row number passed to each new defect row. btnClear decrements it so the next row
        /// continues after the remaining count.
        /// </summary>
        int n = 0;
        /// <summary>
        /// Defect-reason list loaded once by GetBadList and handed to every new defect row. If that
        /// load failed, it stays null.
        /// </summary>
        List<QM200> qm200;

        public DXPojang_Popup_Finish()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects the SDB150 being finished. Only this constructor wires handlers and sets Tag,
        /// and every dbSet method reads the item back from Tag.
        /// </summary>
        public DXPojang_Popup_Finish(SDB150 item)
        {
            InitializeComponent();

            // Returns before any handler is attached, so with no packing unit the control shows
            // but none of its buttons respond.
            if (item.pck_qty == null)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("포장단위가 존재하지 않아서 포장지시를 시작할 수 없습니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            #region MouseEvent
            btnAddBadList.MouseEnter += (s, e) => 
            { 
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(231, 31, 31));
            };
            btnAddBadList.MouseLeftButtonUp += (s, e) => 
            {
                try
                {
                    // Pre-increments n, so the first row gets 1. The qm200 list loaded during
                    // construction is passed in as the row's reason source.
                    DXPojang_Popup_Finish_BadItems badItem = new DXPojang_Popup_Finish_BadItems(++n, qm200) { Margin = new Thickness(0, 5, 0, 0) };
                    // Clicking the count border makes its inner TextBox the number-pad target
                    // without giving it keyboard focus. The same white/yellow swap is used as in
                    // TextBox_GotFocus.
                    badItem.bdCount.MouseLeftButtonUp += (ss, ee) => {
                        if (tBox != null)
                        {
                            tBox.Background = Brushes.White;
                            (tBox.Parent as Border).Background = Brushes.White;
                        }
                        tBox = (ss as Border).Child as TextBox;
                        tBox.Background = Brushes.Yellow;
                        (ss as Border).Background = Brushes.Yellow;
                    };
                    badItem.tbCount.GotFocus += (ss, ee) =>
                    {
                        if (tBox != null)
                        {
                            tBox.Background = Brushes.White;
                            (tBox.Parent as Border).Background = Brushes.White;
                        }
                        tBox = ss as TextBox;
                        tBox.Background = Brushes.Yellow;
                        (tBox.Parent as Border).Background = Brushes.Yellow;
                    };
                    badItem.btnClear.MouseLeftButtonUp += btnClear_MouseLeftButtonUp;
                    spBadList.Children.Add(badItem);
                    svBadList.ScrollToBottom();
                    // Focusing the new count box fires the GotFocus handler above, so the new row
                    // becomes the highlighted number-pad target right away.
                    badItem.tbCount.Focus();
                    listBadItems.Add(badItem);
                }
                catch (Exception ex)
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            btnAddBadList.MouseLeave += (s, e) => 
            { 
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
            };
            btnPostFinish2.Click += (s, e) => 
            {
                // Both finish buttons validate first. dbSet1 must succeed before any defect rows
                // or the SDB150 are written. dbSet2 returns nothing, so the final step runs
                // whatever its outcome.
                if (checkNull())
                {
                    // This path ends with dbSet4, which writes the order with its fixed status
                    // string regardless of the quantities.
                    if (!dbSet1()) return;
                    dbSet2();
                    dbSet4();
                }
            }; // 강제완료
            btnPostFinish.Click += (s, e) => 
            {
                if (checkNull())
                {
                    if (!dbSet1()) return;
                    dbSet2();
                    // dbSet3 changes so_st only when the packed quantity equals the remaining
                    // quantity.
                    dbSet3();
                }
            };

            btnClose.MouseEnter += (s, e) => 
            { 
                (s as Border).Background = Brushes.Gray; 
            };
            btnClose.MouseLeftButtonUp += (s, e) => 
            {
                if (DevExpress.Xpf.Core.DXMessageBox.Show("작업중인 정보를 모두 잃게 됩니다.\n이 창을 닫으시겠습니까?", "경고", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    Window.GetWindow(this).Close();
                }
            };
            btnClose.MouseLeave += (s, e) => 
            { 
                (s as Border).Background = Brushes.DarkGray;
            };

            btnPrev.MouseEnter += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(10, 118, 225)); };
            btnPrev.MouseLeftButtonUp += (s, e) => 
            {
                if (pv.SelectedIndex > 0)
                {
                    pv.SelectedIndex--;
                }
            };
            btnPrev.MouseLeave += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(0, 128, 255)); };
            btnNext.MouseEnter += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(10, 118, 225)); };
            btnNext.MouseLeftButtonUp += (s, e) => 
            {
                // Pages run from index 0 to 3. pv_SelectionChanged hides this button on page 2.
                if (pv.SelectedIndex < 3)
                {
                    pv.SelectedIndex++;
                }
            };
            btnNext.MouseLeave += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(0, 128, 255)); };

            // The Enter key steps through the form. It moves from the inspected quantity to the
            // packed quantity, then to page 1. On page 1 it moves through the defect rows, then to
            // page 2. On page 2 it runs the normal finish sequence.
            btnEnter.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    if (insp_qty.IsFocused)
                    {
                        pack_qty.Focus();
                    }
                    else if (pack_qty.IsFocused)
                    {
                        pv.SelectedIndex = 1;
                    }
                    else if (pv.SelectedIndex == 1)
                    {
                        // Yellow marks the box that currently has the highlight. With no rows, or
                        // with the last row's count highlighted, Enter moves on to page 2.
                        if (listBadItems.Count == 0 || listBadItems[listBadItems.Count - 1].tbCount.Background == Brushes.Yellow)
                        {
                            pv.SelectedIndex = 2;
                        }
                        else
                        {
                            // Finds the highlighted row and focuses the row after it. Example:
                            // with three rows and row 1 highlighted, i = 1 matches and row 2's box
                            // takes focus. If no row is highlighted, nothing moves.
                            for (int i = 0; i < listBadItems.Count; i++)
                            {
                                if (i > 0)
                                {
                                    if (listBadItems[i - 1].tbCount.Background == Brushes.Yellow)
                                    {
                                        listBadItems[i].tbCount.Focus();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (pv.SelectedIndex == 2)
                    {
                        if (checkNull())
                        {
                            if (!dbSet1()) return;
                            dbSet2();
                            dbSet3();
                        }
                    }
                }
                catch (Exception ex)
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            #endregion

            try
            {
                // Holds the SDB150 that dbSet1 to dbSet4 read back with Tag as SDB150.
                Tag = item;

                so_no.Content = item.so_no;
                itm_cd.Content = item.itm_cd;
                itm_nm.Content = item.itm_nm;
                // Shows the quantity still open. Example: so_qty 500 with _total_qty 300 displays
                // "200", and checkNull compares the inspected quantity against this figure.
                so_qty.Content = (item.so_qty - item._total_qty).ToString();

                if (item.pck_qty == null)
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: 포장단위가 등록되어 있지 않습니다. 관리자에게 문의하세요.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    lbpck_qty.Content = item.pck_qty.ToString();
                    pck_qty.Text = item.pck_qty.ToString();
                }

                // Loads the worker combo and the defect reasons before any row can be added. qm200
                // is read only when a row is created.
                GetWorker();
                GetBadList();

                pv.SelectionChanged += pv_SelectionChanged;

                // Retry buttons re-run a single save step without validation. dbSet1 and dbSet2
                // show them again after a failed write.
                btnFinishSt1.Click += (s, e) => 
                {
                    dbSet1();
                };
                btnFinishSt3.Click += (s, e) =>
                {
                    dbSet2();
                };
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns true only when every check passes. Checks run in order: worker, inspected
        /// quantity, packed quantity, numeric limits, then each defect row. On the first failure it
        /// shows a message, moves to the page holding that field, and returns false.
        /// </summary>
        bool checkNull()
        {
            if (reg_id.Text == "")
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("작업자를 선택해야 합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                reg_id.Focus();
                pv.SelectedIndex = 0;
                return false;
            }
            if (insp_qty.Text == "")
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("검사수량을 입력해야 합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                insp_qty.Focus();
                pv.SelectedIndex = 0;
                return false;
            }
            if (pack_qty.Text == "")
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("포장단위수량을 입력해야 합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                pack_qty.Focus();
                pv.SelectedIndex = 0;
                return false;
            }
            try
            {
                // Example: 200 remaining with 250 inspected is rejected. Text that isn't a whole
                // number, such as "12.5" typed with the pad's decimal key, makes Convert.ToInt32
                // throw, and the catch below returns false.
                if (Convert.ToInt32(so_qty.Content) < Convert.ToInt32(insp_qty.Text))
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("검사수량은 잔여지시수량을 넘을 수 없습니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    insp_qty.Focus();
                    pv.SelectedIndex = 0;
                    return false;
                }
                // Example: 100 inspected with 120 packed is rejected. Equal values pass.
                if (Convert.ToInt32(insp_qty.Text) < Convert.ToInt32(pack_qty.Text))
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("포장수량은 검사수량을 넘을 수 없습니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    pack_qty.Focus();
                    pv.SelectedIndex = 0;
                    return false;
                }
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                pv.SelectedIndex = 0;
                return false;
            }
            // Checks text only. An empty list passes, and quantities are not compared with the
            // inspected count.
            foreach (DXPojang_Popup_Finish_BadItems badItem in listBadItems)
            {
                if (badItem.cbBadItems.Text == "")
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("불량사유는 반드시 선택해야 합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    pv.SelectedIndex = 1;
                    return false;
                }
                if (badItem.tbCount.Text == "")
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("불량사유에 대한 수량을 입력해야 합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    pv.SelectedIndex = 1;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds one BOX100 record from the Tag item and the page-0 inputs, and sends it with
        /// POP_SET_BOX100. It returns true only when DXProc.Set returns exactly 1. Any exception,
        /// such as an empty worker selection making the cast null, shows a message and returns
        /// false.
        /// </summary>
        bool dbSet1()
        {
            try
            {
                SDB150 item = Tag as SDB150;

                BOX100 box100 = new BOX100();
                box100.so_no = item.so_no;
                box100.so_sq = item.so_sq;
                // box_no is left empty in the record being sent.
                box100.box_no = "";
                box100.cust_cd = item.cust_cd;
                box100.itm_id = item.itm_id;
                box100.pack_dt = DateTime.Now;
                box100.insp_qty = Convert.ToInt32(insp_qty.Text);
                box100.pack_qty = Convert.ToInt32(pack_qty.Text);
                box100.pck_qty = Convert.ToInt32(pck_qty.Text);
                // The selected worker's Tag, filled by GetWorker from reg_id, supplies work_rid,
                // cid and mid.
                box100.work_rid = Convert.ToInt32((reg_id.SelectedItem as ComboBoxEditItem).Tag);
                box100.fr_tm = item.fr_tm;
                // Only the hour and minute are stored, for example "14:05". fr_tm is copied from
                // the order item.
                box100.to_tm = DateTime.Now.ToString("HH:mm");
                box100.cid = Convert.ToInt32((reg_id.SelectedItem as ComboBoxEditItem).Tag);
                box100.mid = Convert.ToInt32((reg_id.SelectedItem as ComboBoxEditItem).Tag);

                int ret = DXProc.Set(eDB.ERP, eSP.POP_SET_BOX100, box100);

                if (ret == 1)
                {
                    // On success, the progress labels are set to "1 / 1" with 200 ms pauses of the
                    // calling thread between updates.
                    lbFinish1.Content = "1 / 1";
                    Thread.Sleep(200);
                    lbFinish2.Content = "1 / 1";

                    lbFinishSt1.Content = "완료";
                    lbFinishSt1.Foreground = new SolidColorBrush(Color.FromRgb(22, 188, 0));

                    btnFinishSt1.Visibility = Visibility.Hidden;
                    Thread.Sleep(200);
                }
                else
                {
                    lbFinishSt1.Content = "실패";
                    lbFinishSt1.Foreground = new SolidColorBrush(Color.FromRgb(253, 55, 56));

                    // A failed write shows the retry button, which runs only this step again.
                    btnFinishSt1.Visibility = Visibility.Visible;
                }
                return ret == 1;
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Sends one BOX120 record with POP_SET_BOX120 for each defect row, in list order, taking
        /// the reason code from the selected combo item's Tag and the count as raw text. lbFinish3
        /// advances only on successful rows, and the completed status is set only at the last row
        /// when no earlier row failed. Example with three rows where row 2 fails: labels read "1 /
        /// 3", then "3 / 3", and the status stays failed.
        /// </summary>
        void dbSet2()
        {
            try
            {
                if (listBadItems.Count > 0)
                {
                    bool failed = false;
                    for (int i = 0; i < listBadItems.Count; i++)
                    {
                        BOX120 box120 = new BOX120();
                        SDB150 item = Tag as SDB150;

                        box120.so_no = item.so_no;
                        box120.so_sq = item.so_sq;
                        box120.itm_id = item.itm_id;
                        // pack_dt is sent here as a "yyyy-MM-dd" string, while BOX100 takes a
                        // DateTime. Time and date are re-read for every row.
                        box120.pack_dt = DateTime.Now.ToString("yyyy-MM-dd");
                        box120.work_rid = Convert.ToInt32((reg_id.SelectedItem as ComboBoxEditItem).Tag);
                        box120.fr_tm = item.fr_tm;
                        box120.to_tm = DateTime.Now.ToString("HH:mm");
                        box120.bad_cd = (listBadItems[i].cbBadItems.SelectedItem as ComboBoxEditItem).Tag.ToString();
                        box120.bad_qty = listBadItems[i].tbCount.Text.ToString();

                        int ret = DXProc.Set(eDB.ERP, eSP.POP_SET_BOX120, box120);

                        if (ret == 1)
                        {
                            lbFinish3.Content = (i + 1) + " / " + listBadItems.Count;
                            Thread.Sleep(100);
                            lbFinish2.Content = "1 / 1";
                            // failed carries across iterations, so one failed row keeps the status
                            // at failure even if later rows succeed.
                            if (i == listBadItems.Count - 1 && !failed)
                            {
                                lbFinishSt3.Content = "완료";
                                lbFinishSt3.Foreground = new SolidColorBrush(Color.FromRgb(22, 188, 0));

                                btnFinishSt3.Visibility = Visibility.Hidden;
                            }
                            Thread.Sleep(200);
                        }
                        else
                        {
                            failed = true;
                            lbFinishSt3.Content = "실패";
                            lbFinishSt3.Foreground = new SolidColorBrush(Color.FromRgb(253, 55, 56));

                            btnFinishSt3.Visibility = Visibility.Visible;
                        }
                        // An exception on any row stops the loop there. Rows already sent are not
                        // rolled back.
                        Thread.Sleep(200);
                    }
                }
                else 
                {
                    // With no defect rows nothing is sent, and the step is marked complete at
                    // once.
                    lbFinish3.Content = "0 / 0";
                    lbFinishSt3.Content = "완료";
                    lbFinishSt3.Foreground = new SolidColorBrush(Color.FromRgb(22, 188, 0));
                }
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Copies the current time and the three quantities onto the Tag SDB150 and saves it with
        /// SDB150_SET. It shows a notice and closes the host window only when the call returns 1.
        /// On any other result nothing is shown and the window stays open.
        /// </summary>
        void dbSet3()
        {
            try
            {
                SDB150 item = Tag as SDB150;
                item.to_tm = DateTime.Now.ToString("HH:mm");
                item._insp_qty = Convert.ToInt32(insp_qty.Text);
                item._pack_qty = Convert.ToInt32(pack_qty.Text);
                item._pck_qty = Convert.ToInt32(pck_qty.Text);
                // String comparison of the displayed remaining quantity with the typed packed
                // quantity. "200" equals "200", but "0200" does not match. When they differ, so_st
                // keeps the value the item arrived with.
                if (so_qty.Content.ToString() == pack_qty.Text.ToString())
                {
                    item.so_st = "포장완료";
                }

                int ret = DXProc.Set(eDB.POP, eSP.SDB150_SET, item);

                if (ret == 1)
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("포장완료 처리가 정상적으로 처리되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    // After success Tag no longer holds the SDB150, so a later dbSet call would
                    // get null from the cast and end in the exception message.
                    Tag = "1";
                    Window.GetWindow(this).Close();
                }
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same write as dbSet3, except so_st is always set to its fixed status string, whatever
        /// the quantities.
        /// </summary>
        void dbSet4()
        {
            try
            {
                SDB150 item = Tag as SDB150;
                item.to_tm = DateTime.Now.ToString("HH:mm");
                item._insp_qty = Convert.ToInt32(insp_qty.Text);
                item._pack_qty = Convert.ToInt32(pack_qty.Text);
                item._pck_qty = Convert.ToInt32(pck_qty.Text);
                item.so_st = "강제완료";

                int ret = DXProc.Set(eDB.POP, eSP.SDB150_SET, item);

                if (ret == 1)
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("포장완료 처리가 정상적으로 처리되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    Tag = "1";
                    Window.GetWindow(this).Close();
                }
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Walks up from the clear button's Border through its Grid to the owning row. It hides
        /// that row, removes it from listBadItems, and renumbers the remaining rows from 1 in list
        /// order.
        /// </summary>
        void btnClear_MouseLeftButtonUp(object s, MouseButtonEventArgs e)
        {
            try
            {
                DXPojang_Popup_Finish_BadItems badItem = ((s as Border).Parent as Grid).Parent as DXPojang_Popup_Finish_BadItems;
                // The row is hidden, not removed from spBadList, so it still occupies its place in
                // the panel.
                badItem.Visibility = System.Windows.Visibility.Hidden;
                listBadItems.Remove(badItem);
                int cnt = 0;
                foreach (DXPojang_Popup_Finish_BadItems item in listBadItems)
                {
                    item.lbNo.Content = (++cnt).ToString();
                }
                // Example: with rows 1 to 3, clearing row 2 relabels the others 1 and 2, and n
                // drops to 2, so the next row added gets 3.
                n--;
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        void pv_SelectionChanged(object s, SelectionChangedEventArgs e)
        {
            // On page 2 the Next button is hidden and the defect progress label resets to "0 / "
            // plus the current row count before dbSet2 updates it.
            if (pv.SelectedIndex == 2)
            {
                btnNext.Visibility = Visibility.Hidden;
                lbFinish3.Content = ("0 / " + listBadItems.Count.ToString());
            }
            else 
            {
                btnNext.Visibility = Visibility.Visible;
            }
        }

        #region 조회
        /// <summary>
        /// Fills reg_id with one item per worker returned by POP_GET_SCR150. Each item's Tag is the
        /// worker id later sent as work_rid, and its Content is the name. The existing items are
        /// cleared only when the query returns at least one row.
        /// </summary>
        void GetWorker()
        {
            try
            {
                SCR150 param = new SCR150();
                List<SCR150> ret = DXProc.Get(eDB.ERP, eSP.POP_GET_SCR150, param);

                if (ret.Count > 0)
                {
                    reg_id.Items.Clear();
                    for (int i = 0; i < ret.Count; i++)
                    {
                        reg_id.Items.Add(new ComboBoxEditItem()
                        {
                            Tag = ret[i].reg_id,
                            Content = ret[i].nm
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Stores the defect-reason list in qm200 for new rows. A failed query shows the error and
        /// leaves qm200 unchanged.
        /// </summary>
        void GetBadList()
        {
            try
            {
                QM200 param = new QM200();
                qm200 = DXProc.Get(eDB.QMS, eSP.POP_GET_QM200, param);
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region NumPad EventHandler
        /// <summary>
        /// Acts on the pad key's Label content. "←" drops the last character, "C" empties the box,
        /// "." is appended only if none is present, and any other key appends its label text. While
        /// tBox is null, any key throws, and the catch shows the message.
        /// </summary>
        void btnNumPadClick(object s, MouseButtonEventArgs e)
        {
            try
            {
                if (((s as Border).Child as Label).Content.ToString() == "←")
                {
                    if (tBox.Text.Length > 0)
                    {
                        tBox.Text = tBox.Text.Substring(0, tBox.Text.Length - 1);
                    }
                }
                else if (((s as Border).Child as Label).Content.ToString() == "C")
                {
                    tBox.Text = "";
                }
                else if (((s as Border).Child as Label).Content.ToString() == ".")
                {
                    if (tBox.Text.IndexOf(".") >= 0)
                    {
                        DevExpress.Xpf.Core.DXMessageBox.Show("소수점은 한번만 입력할 수 있습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        tBox.Text += ".";
                    }
                }
                else
                {
                    tBox.Text += ((s as Border).Child as Label).Content;
                }
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Shared focus handler for the page-0 boxes. It assumes each TextBox sits directly inside
        /// a Border, whose background is recoloured along with the box.
        /// </summary>
        void TextBox_GotFocus(object s, RoutedEventArgs e)
        {
            try
            {
                if (tBox != null)
                {
                    tBox.Background = Brushes.White;
                    (tBox.Parent as Border).Background = Brushes.White;
                }
                tBox = s as TextBox;
                tBox.Background = Brushes.Yellow;
                (tBox.Parent as Border).Background = Brushes.Yellow;
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        void btnNumPadMouseEnter(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
            (s as Border).Background = Brushes.Gray;
        }

        void btnNumPadMouseLeave(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            (s as Border).Background = Brushes.DarkGray;
        }

        void btnBackSpaceMouseEnter(object s, MouseEventArgs e)
        {
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(231, 31, 31));
        }

        void btnBackSpaceMouseLeave(object s, MouseEventArgs e)
        {
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
        }

        void btnEnterMouseEnter(object s, MouseEventArgs e)
        {
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(20, 162, 0));
        }

        void btnEnterMouseLeave(object s, MouseEventArgs e)
        {
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(22, 188, 0));
        }

        void btnClearMouseEnter(object s, MouseEventArgs e)
        {
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(226, 122, 19));
        }

        void btnClearMouseLeave(object s, MouseEventArgs e)
        {
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(254, 149, 44));
        }
        #endregion

        /// <summary>
        /// Rebuilds the summary label from the raw text of both quantity boxes on every change,
        /// with no parsing, so partial input shows as typed.
        /// </summary>
        private void countValue_Changed(object sender, TextChangedEventArgs e)
        {
            FinCount.Content = "검사수량 / 포장수량 (" + insp_qty.Text + "/" + pack_qty.Text + ")";
        }

        
    }
}
