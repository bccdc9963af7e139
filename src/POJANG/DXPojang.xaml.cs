/*
 * Runs a packing-work screen. A grid lists orders read from the ERP database for the chosen start
 * date and customer, and a stack panel shows a card for each POP record whose status is "포장중". A
 * search goes through a BackgroundWorker that waits 500 ms and then, back on the UI thread, calls
 * trySearch; trySearch fills the grid and then calls searchPojang to rebuild the cards. A
 * one-second DispatcherTimer keeps the clock labels current and also calls searchPojang when the
 * second is zero. Starting, finishing or cancelling packing writes through DXProc and then reloads
 * both views.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace RENVILIO.POJANG
{
    /// <summary>
    /// DXPojang.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXPojang : UserControl
    {
        /// <summary>
        /// The three sort buttons (all, in progress, finished) in that order; resetBorder repaints
        /// every entry, and index 0 is the default "all" choice.
        /// </summary>
        Border[] bd;

        /// <summary>
        /// Used only as a delay: DoWork sleeps and RunWorkerCompleted does the real query on the UI
        /// thread, so the loading panel shows before the synchronous database calls run.
        /// </summary>
        BackgroundWorker bw = new BackgroundWorker();

        /// <summary>
        /// Shared brush that marks the selected sort button; btnSort_MouseEnter and
        /// btnSort_MouseLeave compare against this exact instance by reference, so only buttons
        /// painted with it count as selected.
        /// </summary>
        SolidColorBrush scbColor = new SolidColorBrush(Color.FromRgb(254, 149, 44));

        /// <summary>
        /// Clock timer started in the constructor and stopped when the control unloads.
        /// </summary>
        DispatcherTimer t = new DispatcherTimer();

        public DXPojang()
        {
            InitializeComponent();

            startTimer();

            // bd must be filled before any handler calls resetBorder, which loops over it.
            bd = new[] { btnSortAll, btnSortDoing, btnSortFinish };
            bd[0].Background = scbColor;
            
            // The start date is the first day of the current month: on day 17 of a month, the
            // format gives day 01 of that same month and year, which is parsed back into a
            // DateTime.
            standardDate.DateTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01"));
            standardDate.Text = DateTime.Now.ToString("yyyy-MM-01");

            // Runs off the UI thread and touches no controls; the 500 ms pause is all it does.
            bw.DoWork += (s, e) =>
            {
                System.Threading.Thread.Sleep(500);
            };
            // Raised on the UI thread, so trySearch can set grid and panel contents directly; the
            // loading panel is hidden only after trySearch returns.
            bw.RunWorkerCompleted += (s, e) =>
            {
                trySearch();
                _grid.ShowLoadingPanel = false;
            };

            // Typing in the search box resets the sort highlight to "all" and applies the typed
            // text as the grid view's full-text search string.
            _searchBox.EditValueChanged += (s, e) =>
            {
                try
                {
                    resetBorder();
                    btnSortAll.Background = scbColor;
                    (btnSortAll.Child as Label).Foreground = Brushes.White;
                    _tv.SearchString = _searchBox.Text;
                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };

            btnShowCompany.MouseEnter += (s, e) => 
            {
                this.Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(6, 60, 120));
            };
            btnShowCompany.MouseLeftButtonUp += (s, e) => 
            {
                DXWindow window = new DXWindow();

                DXPojang_Popup_Company dp = new DXPojang_Popup_Company();
                // The popup is shown as the content of a modal window, so this Unloaded handler
                // runs when that window closes and copies the chosen customer code and name from
                // the popup's labels.
                dp.Unloaded += (ss, ee) =>
                {
                    try
                    {
                        // The code goes into Tag because trySearch sends teCompany.Tag as cust_cd;
                        // Text only shows the name.
                        teCompany.Tag = (ss as DXPojang_Popup_Company).cust_cd.Content.ToString();
                        teCompany.Text = (ss as DXPojang_Popup_Company).cust_nm.Content.ToString();
                    }
                    catch (Exception ex)
                    {
                        DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                };

                window.Width = 1024;
                window.Height = 520;
                window.Title = "고객사 선택 화면";
                window.Content = dp;
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                window.ShowDialog();
            };
            btnShowCompany.MouseLeave += (s, e) => 
            {
                this.Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(3, 78, 162));
            };

            btnShowNumpad.MouseEnter += (s, e) =>
            {
                this.Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(6, 60, 120));
            };
            // Toggles the on-screen numpad that types into _searchBox through
            // btnNumpad_MouseLeftButtonUp.
            btnShowNumpad.MouseLeftButtonUp += (s, e) =>
            {
                if (NumPad.Visibility == Visibility.Visible) NumPad.Visibility = Visibility.Hidden;
                else NumPad.Visibility = Visibility.Visible;
            };
            btnShowNumpad.MouseLeave += (s, e) =>
            {
                this.Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(3, 78, 162));
            };

            btnSearch.MouseEnter += (s, e) =>
            {
                this.Cursor = Cursors.Hand;
                (s as Border).Background = Brushes.Gray;
            };
            // Resets the filters to "all", hides the numpad, clears the search text and starts the
            // delayed reload.
            btnSearch.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    resetBorder();
                    bd[0].Background = scbColor;
                    (bd[0].Child as Label).Foreground = Brushes.White;
                    _tv.SearchString = "";

                    NumPad.Visibility = Visibility.Hidden;
                    _searchBox.Text = "";
                    _grid.ShowLoadingPanel = true;
                    // RunWorkerAsync throws if the worker is still running, for example on a
                    // second click within the 500 ms delay; the empty catch below swallows that,
                    // so the click has no effect.
                    bw.RunWorkerAsync();
                }
                catch { }
            };
            btnSearch.MouseLeave += (s, e) =>
            {
                this.Cursor = Cursors.Arrow;
                (s as Border).Background = Brushes.LightGray;
            };

            // Each sort button highlights itself and filters the grid by putting a status word
            // into the view's SearchString; "all" uses an empty string, which shows every row.
            btnSortAll.MouseLeftButtonUp += (s, e) =>
            {
                resetBorder();
                (s as Border).Background = scbColor;
                ((s as Border).Child as Label).Foreground = Brushes.White;
                _tv.SearchString = "";
                _searchBox.Text = "";
            };
            btnSortDoing.MouseLeftButtonUp += (s, e) =>
            {
                resetBorder();
                (s as Border).Background = scbColor;
                ((s as Border).Child as Label).Foreground = Brushes.White;
                _tv.SearchString = "포장중";
                _searchBox.Text = "";
            };
            btnSortFinish.MouseLeftButtonUp += (s, e) =>
            {
                resetBorder();
                (s as Border).Background = scbColor;
                ((s as Border).Child as Label).Foreground = Brushes.White;
                _tv.SearchString = "포장완료";
                _searchBox.Text = "";
            };
                        
            btnStartPojang.MouseEnter += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(20, 162, 0));
            };
            btnStartPojang.MouseLeave += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(22, 188, 0));
            };

            btnNumpad_Backspace.MouseEnter += (s, e) =>
            {
                this.Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(211, 59, 54));
            };
            btnNumpad_Backspace.MouseLeave += (s, e) =>
            {
                this.Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(242, 67, 61));
            };
            btnNumpad_Clear.MouseEnter += (s, e) =>
            {
                this.Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(226, 128, 31));
            };
            btnNumpad_Clear.MouseLeave += (s, e) =>
            {
                this.Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(254, 149, 44));
            };
            btnNumpad_Enter.MouseEnter += (s, e) =>
            {
                this.Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(60, 141, 87));
            };
            btnNumpad_Enter.MouseLeave += (s, e) =>
            {
                this.Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(80, 172, 88));
            };
            btnNumpad2_Enter.MouseEnter += (s, e) =>
            {
                this.Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(60, 141, 87));
            };
            btnNumpad2_Enter.MouseLeave += (s, e) =>
            {
                this.Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(80, 172, 88));
            };
            btnClose.MouseEnter += (s, e) =>
            {
                this.Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(193, 59, 48));
            };
            // Asks for confirmation and then closes whatever window hosts this control.
            btnClose.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    if (DXMessageBox.Show("종료하시겠습니까?", "알림", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Window.GetWindow(this).Close();
                    }
                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            btnClose.MouseLeave += (s, e) =>
            {
                this.Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(219, 75, 63));
            };

            // Stops the clock when the control leaves the visual tree, so its Tick handler no
            // longer runs searchPojang.
            this.Unloaded += (s, e) =>
            {
                if (t.IsEnabled) t.Stop();
            };
        }

        /// <summary>
        /// Ticks once per second. Each tick refreshes the date and time labels, and on the tick
        /// whose second is 0 it rebuilds the packing card panel, which gives about one card refresh
        /// per minute.
        /// </summary>
        private void startTimer()
        {
            t.Interval = new TimeSpan(0, 0, 1);
            t.Tick += (s, e) =>
            {
                try
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        //작업 정보
                        lbDate.Content = DateTime.Now.ToString("yyyy년 MM월 dd일");
                        lbTime.Content = DateTime.Now.ToString("HH:mm:ss");
                    }), System.Windows.Threading.DispatcherPriority.Normal);

                    // Only the cards are refreshed here; the grid is reloaded only through
                    // trySearch.
                    if (DateTime.Now.Second == 0)
                    {
                        searchPojang();
                    }
                }
                catch 
                {
                    // On any error in the tick, the timer is stopped and started again, which
                    // restarts its interval rather than leaving it stopped.
                    t.Stop();
                    t.Start();
                }
            };

            t.Start();
        }

        /// <summary>
        /// Reloads the order grid and then the packing cards. Both views are cleared first, so a
        /// failed query leaves them empty, and any exception ends in an error box. The grid gets a
        /// source only when rows come back; otherwise it stays null.
        /// </summary>
        private void trySearch()
        {
            try
            {
                _grid.ItemsSource = null;
                _spPojangList.Children.Clear();

                SDB150 arg = new SDB150();
                arg.so_dt = standardDate.DateTime;
                // teCompany.Tag holds the code set by the company popup; if it is null, ToString
                // throws and the catch below reports the error.
                arg.cust_cd = teCompany.Tag.ToString();
                arg.dlv_dt = DateTime.Now;
                arg.cdt = DateTime.Now;
                arg.mdt = DateTime.Now;

                // Gives each row a one-based display number in result order: three rows get "1",
                // "2" and "3".
                int rows = 1;
                List<SDB150> res = DXProc.Get<SDB150>(eDB.ERP, eSP.POP_GET_SDB150, arg);
                if (res.Count > 0)
                {
                    for (int k = 0; k < res.Count; k++)
                    {
                        int no = rows++;
                        res[k].no = no.ToString();
                    }

                    _grid.ItemsSource = res;
                    _grid.UnselectAll();
                }
                // Shows the count even when it is zero.
                lbRowCount.Content = "조회: " + res.Count + " 건";

                // The card panel is rebuilt after every successful grid load, so the two views
                // reflect the same reload.
                searchPojang();
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Rebuilds the card panel from the POP records for the start date. Only records with
        /// status "포장중" get a DXPojang_Items card, and each card gets its own finish and cancel
        /// handlers. Any exception shows a generic failure message, and a null result just leaves
        /// the panel empty.
        /// </summary>
        private void searchPojang()
        {
            try
            {
                _spPojangList.Children.Clear();

                SDB150 ritem = new SDB150();
                ritem.so_dt = standardDate.DateTime;
                List<SDB150> lst = DXProc.Get<SDB150>(eDB.POP, eSP.SDB150_GET, ritem);
                if (lst == null) return;

                if (lst.Count > 0)
                {
                    for (int k = 0; k < lst.Count; k++)
                    {
                        if (lst[k].so_st == "포장중")
                        {
                            DXPojang_Items item = new DXPojang_Items(lst[k]);
                            
                            item.btnFinishPojang.MouseLeftButtonUp += (s, e) =>
                            {
                                // Reaches the card's record by walking up from the clicked Border
                                // through StackPanel, Grid, Grid to DXPojang_Items; this chain
                                // depends on the card's layout, and any change there makes one
                                // cast return null and the access throw.
                                SDB150 r = (((((s as Border).Parent as StackPanel).Parent as Grid).Parent as Grid).Parent as DXPojang_Items).sdb150;

                                DXWindow window = new DXWindow();

                                DXPojang_Popup_Finish dp = new DXPojang_Popup_Finish(r);
                                dp.Unloaded += (ss, ee) =>
                                {
                                    // The finish popup signals a saved result by setting its Tag
                                    // to "1"; only then are the grid and cards reloaded. A null
                                    // Tag would make ToString throw here.
                                    if ((ss as DXPojang_Popup_Finish).Tag.ToString() == "1")
                                    {
                                        trySearch();
                                    }
                                };

                                window.Width = 1020;
                                window.Height = 500;
                                window.Title = "포장완료 내역 등록";
                                window.Content = dp;
                                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                window.ShowDialog();
                            };

                            item.btnCanclePojang.MouseLeftButtonUp += (s, e) =>
                            {
                                // Uses the same parent chain as the finish handler to find the
                                // card's record.
                                SDB150 r = (((((s as Border).Parent as StackPanel).Parent as Grid).Parent as Grid).Parent as DXPojang_Items).sdb150;
                                r.so_st = "포장취소";

                                if (DXMessageBox.Show("포장을 취소하면 복구할 수 없습니다.\n계속하시겠습니까?", "경고", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                                {
                                    // The status set above is sent with the record to the
                                    // SDB150_SET procedure through DXProc.Del; a return value of 1
                                    // counts as success and triggers a full reload, and any other
                                    // value shows a retry message.
                                    int _res = DXProc.Del<SDB150>(eDB.POP, eSP.SDB150_SET, r);

                                    if (_res == 1)
                                    {
                                        DXMessageBox.Show("정상적으로 취소 처리 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                                        trySearch();
                                    }
                                    else
                                    {
                                        DXMessageBox.Show("포장 취소 요청에 실패하였습니다.\n다시 시도하세요.", "알림", MessageBoxButton.OK, MessageBoxImage.Error);
                                    }
                                }
                            };

                            _spPojangList.Children.Add(item);
                        }
                    }
                }
            }
            catch {
                DXMessageBox.Show("조회 실패. 다시 시도해 주세요.", "알림", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Starts packing for the selected grid row. It needs a selected row and a packing unit
        /// (pck_qty) on it. It stamps the start time as hours and minutes, clears the status and
        /// saves through DXProc.Set. Whatever the save returns, it then reloads through the worker.
        /// </summary>
        private void btnStartPojang_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_grid.SelectedItem == null)
                {
                    DXMessageBox.Show("먼저 작업대상을 선택해야 합니다.", "경고", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                SDB150 item = _grid.SelectedItem as SDB150;
                // A missing pck_qty blocks the start before anything is written.
                if (!item.pck_qty.HasValue)
                {
                    DXMessageBox.Show("포장단위가 존재하지 않아서 포장지시를 시작할 수 없습니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // The start time is stored as text in hours and minutes only, for example "14:05".
                item.fr_tm = DateTime.Now.ToString("HH:mm");
                item.so_st = "";
                int res = DXProc.Set<SDB150>(eDB.POP, eSP.SDB150_SET, item);
                if (res == 1)
                {
                    DXMessageBox.Show("선택한 포장지시를 시작합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                }

                // The reload runs even when the save did not return 1; only the success message
                // depends on it.
                _grid.ShowLoadingPanel = true;
                bw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Paints every sort button back to the unselected light grey with black text; callers then
        /// paint the chosen one with scbColor. Each call creates new brushes, so none of them equal
        /// scbColor by reference.
        /// </summary>
        private void resetBorder()
        {
            for (int k = 0; k < bd.Length; k++)
            {
                bd[k].Background = new SolidColorBrush(Color.FromRgb(241,241,241));
                (bd[k].Child as Label).Foreground = Brushes.Black;
            }
        }

        private void btnSort_MouseEnter(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
            // Hover greying is skipped for the selected button, so it keeps its highlight.
            if ((s as Border).Background != scbColor)
            {
                (s as Border).Background = Brushes.LightGray;
            }
        }

        private void btnSort_MouseLeave(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            if ((s as Border).Background != scbColor)
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(241,241,241));
            }
        }

        private void btnNumpad_MouseEnter(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(6, 60, 120));
        }

        /// <summary>
        /// Reads the tapped key's label text and applies it to the search box. Each change to the
        /// box's text fires the EditValueChanged handler, which updates the grid search.
        /// </summary>
        private void btnNumpad_MouseLeftButtonUp(object s, MouseButtonEventArgs e)
        {
            try
            {
                string input = ((s as Border).Child as Label).Content.ToString();
                switch (input)
                {
                    // Backspace removes the last character ("123" becomes "12") and does nothing
                    // on an empty box.
                    case "←":
                        if (_searchBox.Text.Length > 0)
                        {
                            _searchBox.Text = _searchBox.Text.Substring(0, _searchBox.Text.Length - 1);
                        }
                        break;
                    case "CLR":
                        _searchBox.Text = "";
                        break;
                    case "ENT":
                        NumPad.Visibility = Visibility.Hidden;
                        break;
                    case "ENTER":
                        NumPad.Visibility = Visibility.Hidden;
                        break;
                    // Any other label text, such as a digit, is appended: "12" plus the "3" key
                    // gives "123".
                    default:
                        _searchBox.Text += input;
                        break;
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnNumpad_MouseLeave(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(3, 78, 162));
        }

        /// <summary>
        /// Paging the grid view up and down; errors from either call are ignored.
        /// </summary>
        private void btnScrollUp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _tv.MovePrevPage();
            }
            catch { }
        }

        private void btnScrollDown_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _tv.MoveNextPage();
            }
            catch { }
        }
    }
}
