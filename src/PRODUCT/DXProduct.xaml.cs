/*
 * A work-order screen for a production terminal: a grid of work orders for one workplace, a row of
 * machine tiles and buttons that start, finish, cancel or annotate the selected order. GetMachine
 * reads the workplace and machine lists from the "STARTUP" settings, and clicking a tile stores
 * that machine's code in mc_cd, which later calls depend on. The two BackgroundWorkers are only
 * delays in front of GetWorkList or GetWorkList2, which load orders from the ERP database and then
 * call searchWork to copy status, start time and totals from the POP database onto the same rows.
 * Most actions write the selected PPB200 row through DXProc.Set and then refresh the list through
 * bw. A thread-pool loop started from the constructor updates the date and time labels once a
 * second.
 */
using DevExpress.Xpf.Core;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Threading;
using DevExpress.Xpf.Grid;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct : UserControl
    {
        #region Properties
        /// <summary>
        /// Drives the date-based refresh: its work step only waits, and its completion runs
        /// GetWorkList, so every start, finish or cancel reloads through it.
        /// </summary>
        BackgroundWorker bw = new BackgroundWorker();
        /// <summary>
        /// Same pattern as bw, but its completion runs GetWorkList2, the machine-wait query behind
        /// btnSearch_Wait.
        /// </summary>
        BackgroundWorker bw1 = new BackgroundWorker();
        /// <summary>
        /// Workplace code read once in GetMachine; it is sent with the work-order queries and
        /// handed to the popups.
        /// </summary>
        string wc_cd;
        string wc_nm;
        /// <summary>
        /// Holds the same tile controls that GetMachine adds to _spMachine, so a machine click can
        /// clear the highlight on every tile.
        /// </summary>
        List<DXProduct_Machine> machineList = new List<DXProduct_Machine>();
        /// <summary>
        /// Code of the clicked machine tile; it stays empty until a tile is clicked, and
        /// btnStartWork refuses to start while it is empty.
        /// </summary>
        string mc_cd = string.Empty;
        #endregion

        #region 생성자
        /// <summary>
        /// Wires every handler, then loads the machine tiles and starts the clock loop; the
        /// handlers are attached before GetMachine runs.
        /// </summary>
        public DXProduct()
        {
            InitializeComponent();

            #region 작업지시 조회
            // DoWork runs on a pool thread and only sleeps for 500 ms, so the loading panel stays
            // visible for at least that long before the query.
            bw.DoWork += (s, e) =>
            {
                Thread.Sleep(500);
            };
            // RunWorkerCompleted is raised on the thread that started the worker, which here is
            // the UI thread, so GetWorkList can touch the grid directly and then hide the loading
            // panel.
            bw.RunWorkerCompleted += (s, e) =>
            {
                GetWorkList();
                _grid.ShowLoadingPanel = false;
            };
            bw1.DoWork += (s, e) =>
            {
                Thread.Sleep(500);
            };
            bw1.RunWorkerCompleted += (s, e) =>
            {
                GetWorkList2();
                _grid.ShowLoadingPanel = false;
            };
            #endregion

            #region 작업 시작 버튼
            // Hover feedback: entering the border sets a darker shade and leaving restores the
            // base colour, e.g. (20,162,0) on enter and (22,188,0) on leave; the other buttons
            // below follow the same pattern.
            btnStartWork.MouseEnter += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(20, 162, 0));
            };
            // Start is a named method rather than a lambda; see btnStartWork_MouseLeftButtonUp
            // below.
            btnStartWork.MouseLeftButtonUp += btnStartWork_MouseLeftButtonUp;
            btnStartWork.MouseLeave += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(22, 188, 0));
            };
            #endregion

            #region 작업 종료 버튼
            btnFinishWork.MouseEnter += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(234, 39, 40));
            };
            // Finishing needs a selected row whose so_st is "작업중"; any other status is rejected
            // before the finish popup opens.
            btnFinishWork.MouseLeftButtonUp += (s, e) =>
            {
                if (_grid.SelectedItem == null)
                {
                    DXMessageBox.Show("작업 종료 대상을 먼저 선택해야 합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                else
                {
                    if ((_grid.SelectedItem as PPB200).so_st != "작업중")
                    {
                        DXMessageBox.Show("작업중이 아닙니다. 작업 시작 후 다시 시도하세요.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                // The wait cursor covers only building the popup; it is set back to the arrow
                // before the modal dialog blocks.
                this.Cursor = Cursors.Wait;
                DXWindow window = new DXWindow();
                window.Width = 1230;
                window.Height = 570;
                DXProduct_Popup_Finish df = new DXProduct_Popup_Finish(_grid.SelectedItem as PPB200);
                // The popup reports its outcome through its Tag when it is unloaded, which happens
                // when the dialog window closes; only a Tag of "1" reloads the list, and a null or
                // any other Tag leaves the grid as it was.
                df.Unloaded += (ss, ee) =>
                {
                    if ((ss as DXProduct_Popup_Finish).Tag == null)
                    {
                        return;
                    }
                    if ((ss as DXProduct_Popup_Finish).Tag.ToString() == "1")
                    {// 현재 작업목록을 자동으로 새로고침 시킴.
                        _grid.ShowLoadingPanel = true;
                        // RunWorkerAsync throws if bw is still busy, and nothing here catches
                        // that.
                        bw.RunWorkerAsync();
                    }
                };
                window.Content = df;
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                window.Title = "작업 종료 - 실적 및 비가동 내역 등록";
                this.Cursor = Cursors.Arrow;
                window.ShowDialog();
            };
            btnFinishWork.MouseLeave += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
            };
            #endregion

            #region 설비 선택 후 대기중 작업지시 조회 버튼
            // A second click while bw1 is still running makes RunWorkerAsync throw; the empty
            // catch ignores the click, and the loading panel is hidden when the first run
            // completes.
            btnSearch_Wait.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    _grid.ShowLoadingPanel = true;
                    bw1.RunWorkerAsync();
                }
                catch { }
            };
            #endregion

            #region 일자 선택된 날로 작업지시 조회
            // Reloads the orders for the date in standardDate through bw; repeated clicks while
            // busy are ignored in the same way as above.
            btnSearch.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    _grid.ShowLoadingPanel = true;
                    bw.RunWorkerAsync();
                }
                catch { }
            };
            #endregion

            #region 그리드 빠른작업 검색
            _searchBox.EditValueChanged += (s, e) =>
            {
                try
                {
                    // Setting the view's SearchString filters the grid's rows by text, so typing
                    // or numpad input narrows the rows without reloading.
                    _tv.SearchString = _searchBox.Text;
                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            #endregion

            #region 작업지시 검색 숫자패드 보이기/숨기기
            // The numpad toggles between Visible and Hidden; Hidden keeps its layout space
            // reserved.
            btnShowNumpad.MouseLeftButtonUp += (s, e) =>
            {
                if (NumPad.Visibility == Visibility.Visible)
                {
                    NumPad.Visibility = Visibility.Hidden;
                }
                else
                {
                    NumPad.Visibility = Visibility.Visible;
                }
            };
            #endregion

            #region 작업취소
            // Cancelling follows the same rule as finishing: there must be a selection, and its
            // status must be "작업중".
            btnWorkCancle.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    if (_grid.SelectedItem == null)
                    {
                        DXMessageBox.Show("먼저 대상을 선택해야 합니다.", "경고", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    else
                    {
                        if ((_grid.SelectedItem as PPB200).so_st != "작업중")
                        {
                            DXMessageBox.Show("작업중이 아니라서 취소할 수 없습니다.", "경고", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
                    PPB200 target = _grid.SelectedItem as PPB200;
                    // The status is changed on the bound row object itself before it is sent, so
                    // the grid row shows "작업취소" even before the reload.
                    target.so_st = "작업취소";
                    int execResult = DXProc.Set(eDB.POP, eSP.PPB200_SET, target);

                    // Only a result of 1 shows the confirmation; any other result shows nothing,
                    // but the list is still reloaded below.
                    if (execResult == 1)
                    {
                        DXMessageBox.Show("작업이 취소되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    _grid.ShowLoadingPanel = true;
                    bw.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            #endregion

            #region 원소재 투입 버튼
            btnCallInput.MouseEnter += (s, e) =>
            {
                (s as Border).Background = Brushes.Gray;
            };
            // Opening the material-input popup needs only a selection; unlike finish and cancel,
            // no status check is made.
            btnCallInput.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    if (_grid.SelectedItem == null)
                    {
                        DXMessageBox.Show("작업지시를 먼저 선택해야합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    PPB200 source = _grid.SelectedItem as PPB200;
                    DXWindow window = new DXWindow();
                    window.Width = 600;
                    window.Height = 450;
                    // Order number, item id, workplace code and process code are taken from the
                    // selected row, not from the screen fields.
                    DXProduct_Popup_InputMaterials dxp = new DXProduct_Popup_InputMaterials(source.wo_no, source.itm_id, source.wc_cd, source.prc_cd);
                    window.Content = dxp;
                    window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    window.Title = "원소재 투입";
                    window.ShowDialog();
                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("EXCEPTION: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            btnCallInput.MouseLeave += (s, e) =>
            {
                (s as Border).Background = Brushes.DarkGray;
            };
            #endregion

            #region 비가동 입력 버튼
            btnCallUnoper.MouseEnter += (s, e) =>
            {
                (s as Border).Background = Brushes.Gray;
            };
            // The downtime popup gets this screen's wc_cd and mc_cd plus the selected order
            // number; mc_cd is passed as it is, which is an empty string if no tile has been
            // clicked yet.
            btnCallUnoper.MouseLeftButtonUp += (s, e) =>
            {
                if (_grid.SelectedItem == null)
                {
                    DXMessageBox.Show("비가동을 등록할 작업지시를 선택해야합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                DXWindow window = new DXWindow();
                window.SizeToContent = SizeToContent.WidthAndHeight;
                DXProduct_Popup_Unoper df = new DXProduct_Popup_Unoper(this.wc_cd, this.mc_cd, (_grid.SelectedItem as PPB200).wo_no);
                window.Content = df;
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                window.Title = "비가동 내역 수동 등록";
                window.ShowDialog();
            };
            btnCallUnoper.MouseLeave += (s, e) =>
            {
                (s as Border).Background = Brushes.DarkGray;
            };
            #endregion

            #region 자주검사 관리 버튼
            btnCallJaju.MouseEnter += (s, e) =>
            {
                (s as Border).Background = Brushes.Gray;
            };
            // The inspection popup accepts only a selected row with so_st "작업중"; any exception
            // while opening it is swallowed.
            btnCallJaju.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    PPB200 target = _grid.SelectedItem as PPB200;
                    if (target == null)
                    {
                        DXMessageBox.Show("먼저 대상을 선택해야 합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    else
                    {
                        if (target.so_st != "작업중")
                        {
                            DXMessageBox.Show("작업중인 작업지시만 자주검사 내역을 등록할 수 있습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }

                    DXProduct_Jaju content = new DXProduct_Jaju(target.itm_id, target.wo_no, target.prc_cd, target.wc_cd, target.mc_cd, target.itm_cd);
                    // When the inspection view unloads with Tag "1", its qc_no is stored against
                    // the order's wo_no and wo_sq through PPB200_SET2; a null Tag means the window
                    // was closed without completing.
                    content.Unloaded += (ss, ee) =>
                    {
                        try
                        {
                            if ((ss as DXProduct_Jaju).Tag == null)
                            {// 창을 닫을 때 비정상 종료의 경우
                                return;
                            }
                            else
                            {
                                if ((ss as DXProduct_Jaju).Tag.ToString() == "1")
                                {// 창을 닫을 때 정상 종료의 경우
                                    PPB200_2 pp = new PPB200_2();
                                    pp.wo_no = target.wo_no;
                                    pp.wo_sq = target.wo_sq;
                                    pp.qc_no = (ss as DXProduct_Jaju).qc_no;
                                    // The result of this write is not checked, and any exception
                                    // is swallowed by the surrounding catch, so a failed link
                                    // gives no message.
                                    int execResult = DXProc.Set(eDB.POP, eSP.PPB200_SET2, pp);
                                }
                            }
                        }
                        catch { }
                    };
                    DXWindow window = new DXWindow()
                    {
                        Width = 1024,
                        Height = 768,
                        Title = "자주검사 현황",
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        Content = content
                    };
                    window.ShowDialog();
                }
                catch { }
            };
            btnCallJaju.MouseLeave += (s, e) =>
            {
                (s as Border).Background = Brushes.DarkGray;
            };
            #endregion

            #region 작업조건 관리 버튼
            btnCallCondition.MouseEnter += (s, e) =>
            {
                (s as Border).Background = Brushes.Gray;
            };
            // Work-condition entry uses the same selection and "작업중" checks as the inspection
            // button, then passes the whole row to the popup.
            btnCallCondition.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    PPB200 target = _grid.SelectedItem as PPB200;
                    if (target == null)
                    {
                        DXMessageBox.Show("먼저 대상을 선택해야 합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    else
                    {
                        if (target.so_st != "작업중")
                        {
                            DXMessageBox.Show("작업중인 작업지시만 자주검사 내역을 등록할 수 있습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }

                    DXProduct_Jaju_Condition content = new DXProduct_Jaju_Condition(target);
                    content.Unloaded += (ss, ee) =>
                    {
                    };
                    DXWindow window = new DXWindow()
                    {
                        Width = 1000,
                        Height = 700,
                        Title = "작업조건 현황",
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        Content = content
                    };
                    window.ShowDialog();
                }
                catch { }
            };
            btnCallCondition.MouseLeave += (s, e) =>
            {
                (s as Border).Background = Brushes.DarkGray;
            };
            #endregion

            #region 공정불량 출력 버튼
            btnCallPrintGongjung.MouseEnter += (s, e) =>
            {
                (s as Border).Background = Brushes.Gray;
            };
            // The process-sheet print popup needs the wo_no label to be non-empty and a row
            // selected; the label is filled from the row in SelectedItemChanged.
            btnCallPrintGongjung.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    // If the label's Content is null, ToString throws and the empty catch means
                    // nothing opens and no message is shown.
                    if (wo_no.Content.ToString().Length > 0 && _grid.SelectedItem != null)
                    {
                        DXWindow wd = new DXWindow();
                        DXProduct_Popup_PWList ddd = new DXProduct_Popup_PWList(wo_no.Content.ToString(), wc_cd, (_grid.SelectedItem as PPB200).itm_cd.ToString(), (_grid.SelectedItem as PPB200).prc_cd, (_grid.SelectedItem as PPB200).ref_wono);
                        wd.Width = 680;
                        wd.Height = 555;
                        wd.Title = "공정이동표 출력 - 실적 선택";
                        wd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        wd.WindowStyle = WindowStyle.None;
                        wd.Content = ddd;
                        wd.ShowDialog();
                    }
                    else
                    {
                        DXMessageBox.Show("작업지시를 먼저 선택해야 합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                catch { }
            };
            btnCallPrintGongjung.MouseLeave += (s, e) =>
            {
                (s as Border).Background = Brushes.DarkGray;
            };
            #endregion

            #region 호출 버튼 클릭
            btnCallOfficer.MouseEnter += (s, e) =>
            {
                (s as Border).Background = Brushes.Gray;
            };
            // The call popup is keyed by the machine name shown in lbEquipName, so a machine tile
            // must be clicked first; a null or empty label is rejected.
            btnCallOfficer.MouseLeftButtonUp += (s, e) =>
            {
                if (lbEquipName.Content == null || lbEquipName.Content.ToString() == "")
                {
                    DXMessageBox.Show("설비를 먼저 선택해야합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                DXWindow window = new DXWindow();
                window.Width = 860;
                window.Height = 460;
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                window.WindowStyle = WindowStyle.None;
                window.Content = new DXProduct_Popup_CallOfficer(lbEquipName.Content.ToString());
                window.ShowDialog();
            };
            btnCallOfficer.MouseLeave += (s, e) =>
            {
                (s as Border).Background = Brushes.DarkGray;
            };
            #endregion

            #region 설정 버튼 클릭
            btnSetting.MouseEnter += (s, e) =>
            {
                (s as Border).Background = Brushes.Gray;
            };
            // Opens the settings popup with no inputs and no follow-up action after it closes.
            btnSetting.MouseLeftButtonUp += (s, e) =>
            {
                DXWindow window = new DXWindow();
                window.Width = 600;
                window.Height = 520;
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                window.WindowStyle = WindowStyle.None;
                window.Content = new DXProduct_Popup_Setting();
                window.ShowDialog();
            };
            btnSetting.MouseLeave += (s, e) =>
            {
                (s as Border).Background = Brushes.DarkGray;
            };
            #endregion

            #region 닫기 버튼
            btnClose.MouseEnter += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(193, 59, 48));
            };
            // After a Yes, the window that hosts this control is closed, not only the control.
            btnClose.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    if (DXMessageBox.Show("종료하시겠습니까?", "알림", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Window.GetWindow(this).Close();
                    }
                }
                catch { }
            };
            btnClose.MouseLeave += (s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(219, 75, 63));
            };
            #endregion

            #region 그리드 행 선택 시
            // Copies the order number and item fields of the new selection into the header labels;
            // when the selection is cleared, the labels keep their previous values.
            _grid.SelectedItemChanged += (s, e) =>
            {
                if (_grid.SelectedItem == null)
                {
                    return;
                }
                PPB200 target = _grid.SelectedItem as PPB200;
                wo_no.Content = target.wo_no;
                itm_cd.Content = target.itm_cd;
                itm_nm.Content = target.itm_nm;
            };
            #endregion

            #region NumPad
            // Hover handlers for the numpad's special keys also switch the cursor to a hand while
            // the pointer is over them.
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
            #endregion

            // The date picker starts at today, so the first search loads today's orders.
            standardDate.DateTime = DateTime.Now;
            // Builds the machine tiles from the settings before any machine can be chosen.
            GetMachine();
            isStart = true;
            // isStart is set before the loop is queued so the clock starts on its first pass; the
            // loop never returns, so it keeps one pool thread busy.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.StartM));
        }

        bool isStart = false;

        /// <summary>
        /// Starts the selected order on the chosen machine after several checks, writes it through
        /// PPB200_SET and reloads the list.
        /// </summary>
        private void btnStartWork_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_grid.SelectedItem == null)
                {
                    DXMessageBox.Show("먼저 작업대상을 선택해야 합니다.", "경고", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // mc_cd is empty until a machine tile is clicked, so this refuses to start until a
                // machine has been chosen.
                if (mc_cd == "")
                {
                    DXMessageBox.Show("작업할 설비가 선택되지 않았습니다.", "경고", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // If ItemsSource is not a List<PPB200>, list is null and the loop below throws;
                // the catch then shows the error.
                List<PPB200> list = _grid.ItemsSource as List<PPB200>;
                PPB200 target = _grid.SelectedItem as PPB200;
                target.mc_cd = mc_cd;
                if (target.so_st == "작업중")
                {
                    DXMessageBox.Show("선택한 설비는 이미 작업중입니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (target.so_st == "작업완료")
                {
                    DXMessageBox.Show("작업완료한 지시는 시작할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Rejects the start when any loaded row on the same machine is "작업중"; the target
                // itself also matches mc_cd by now, but it passed the status check above, so it
                // never triggers this.
                for (int ii = 0; ii < list.Count; ii++)
                {
                    if (list[ii].mc_cd == mc_cd)
                    {
                        if (list[ii].so_st == "작업중")
                        {
                            DXMessageBox.Show("선택한 설비는 이미 작업중입니다." + "\n" + "기존 작업을 완료 후 시도하세요.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                            return;
                        }
                    }
                }
                // The start time is stamped locally in "yyyy-MM-dd HH:mm:ss" form, and the end
                // time is cleared.
                target.fr_tm = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                target.to_tm = "";
                // The status is sent empty rather than as a named status; the row's status after
                // the reload comes from what searchWork reads back.
                target.so_st = "";
                target.mc_cd = mc_cd;
                int execResult = DXProc.Set(eDB.POP, eSP.PPB200_SET, target);
                if (execResult == 1)
                {
                    DXMessageBox.Show("선택한 작업지시를 시작합니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                // The reload runs whatever the result was, so a failed write still refreshes the
                // grid.
                _grid.ShowLoadingPanel = true;
                bw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region Method
        /// <summary>
        /// 설정된 작업장 및 설비 정보 조회
        /// </summary>
        private void GetMachine()
        {
            try
            {
                StringBuilder sb = new StringBuilder(255);
                // Env.GetEnv fills the shared StringBuilder with the requested key from the
                // "STARTUP" section, and each value is read out with ToString straight away.
                Env.GetEnv("STARTUP", "wc_cd", sb);
                wc_cd = sb.ToString();
                btnCallJaju.Visibility = Visibility.Visible;
                btnCallInput.Visibility = Visibility.Visible;

                Env.GetEnv("STARTUP", "wc_nm", sb);
                wc_nm = sb.ToString();
                _wc_nm.Content = wc_nm;

                Env.GetEnv("STARTUP", "mc_cd", sb);
                // Machine codes and names are parallel comma-separated lists, matched by position.
                string[] mcList = sb.ToString().Split(',');
                Env.GetEnv("STARTUP", "mc_nm", sb);
                string[] mcnmList = sb.ToString().Split(',');

                // The loop stops one short of the split length, so the last entry gets no tile;
                // for "M1,M2," the split gives three entries, and tiles are made for M1 and M2. If
                // the name list is shorter, indexing throws and the catch shows the error, and
                // tiles already added stay.
                for (int ii = 0; ii < mcList.Length - 1; ii++)
                {
                    DXProduct_Machine dxProdMc = new DXProduct_Machine();
                    dxProdMc.Width = 149;
                    // Every tile after the first gets a 5-pixel left margin, so the tiles sit
                    // spaced in a row.
                    if (ii > 0)
                    {
                        dxProdMc.Margin = new Thickness(5, 0, 0, 0);
                    }
                    dxProdMc.wc_cd = wc_cd;
                    dxProdMc.wc_nm = wc_nm;
                    dxProdMc.mc_cd = mcList[ii];
                    dxProdMc.mc_nm = mcnmList[ii];
                    dxProdMc.lbMachineName.Content = mcnmList[ii];
                    // The button's Tag holds the machine code; btnMachine_MouseLeftButtonUp reads
                    // it back from there.
                    dxProdMc.btnMachine.Tag = mcList[ii];
                    dxProdMc.btnMachine.MouseLeftButtonUp += new MouseButtonEventHandler(btnMachine_MouseLeftButtonUp);
                    _spMachine.Children.Add(dxProdMc);
                    machineList.Add(dxProdMc);
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnMachine_MouseLeftButtonUp(object s, MouseButtonEventArgs e)
        {
            // The sender is the tile's inner Border, whose Tag is the machine code and whose child
            // Label holds the name shown in both header labels.
            mc_cd = (s as Border).Tag.ToString();
            lbEquipName.Content = ((s as Border).Child as Label).Content;
            mc_nm.Content = ((s as Border).Child as Label).Content;
            // Every tile is unselected before the clicked one is selected, so exactly one tile is
            // highlighted; the clicked tile is found by walking up Border, Grid, Border to the
            // DXProduct_Machine, and a different layout would make that cast null and throw.
            foreach (DXProduct_Machine item in machineList)
            {
                item.UnSelect();
            }
            (((((s as Border).Parent as Grid).Parent as Border).Parent) as DXProduct_Machine).Select();
        }

        /// <summary>
        /// Loads the orders for the chosen date from the ERP database, binds them, clears the
        /// selection and then overlays POP status through searchWork.
        /// </summary>
        private void GetWorkList()
        {
            try
            {
                // The grid is cleared first, so after a failed or null query it stays empty rather
                // than showing the old rows.
                _grid.ItemsSource = null;
                PPB200 param = new PPB200();
                param.wo_dt = standardDate.DateTime;
                param.mc_cd = wc_cd;
                List<PPB200> list = DXProc.Get(eDB.ERP, eSP.POP_GET_PPB200, param);
                // Only null is treated as no data; an empty list is bound and shows an empty grid
                // without a message.
                if (list == null)
                {
                    DXMessageBox.Show("선택한 날짜의 작업지시가 존재하지 않습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                _grid.ItemsSource = list;
                _grid.UnselectAll();
                // The overlay runs after the new list is bound, because searchWork reads the rows
                // back from ItemsSource.
                searchWork();
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void GetWorkList2()
        {
            try
            {
                // Same flow as GetWorkList using POP_GET_PPB200_2, but null and an empty list each
                // show their own message, and in both cases the grid stays cleared.
                _grid.ItemsSource = null;
                PPB200 param = new PPB200();
                param.wo_dt = standardDate.DateTime;
                param.mc_cd = wc_cd;
                List<PPB200> list = DXProc.Get(eDB.ERP, eSP.POP_GET_PPB200_2, param);
                if (list == null)
                {
                    DXMessageBox.Show("조회 실패. 다시 시도하세요.", "알림", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                else if (list.Count == 0)
                {
                    DXMessageBox.Show("조회 정보가 존재하지 않습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                _grid.ItemsSource = list;
                _grid.UnselectAll();
                searchWork();
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Copies wo_total, fr_tm and so_st from the POP records onto the bound rows whose wo_no
        /// matches, changing the same row objects the grid shows.
        /// </summary>
        public void searchWork()
        {
            try
            {
                PPB200 param = new PPB200();
                param.wo_dt = standardDate.DateTime;
                param.mc_cd = mc_cd;
                param.wc_cd = wc_cd;
                // The POP query is filtered by the selected machine as well as the workplace and
                // date; a null result leaves the ERP values unchanged.
                List<PPB200> list = DXProc.Get(eDB.POP, eSP.PPB200_GET, param);
                if (list == null)
                {
                    return;
                }
                List<PPB200> oriList = _grid.ItemsSource as List<PPB200>;
                // Nested scan with a cost of rows times records; if several POP records share a
                // wo_no, the last one wins. A null ItemsSource throws here and the empty catch
                // skips the overlay.
                for (int ii = 0; ii < oriList.Count; ii++)
                {
                    for (int jj = 0; jj < list.Count; jj++)
                    {
                        if (oriList[ii].wo_no == list[jj].wo_no)
                        {
                            oriList[ii].wo_total = list[jj].wo_total;
                            oriList[ii].fr_tm = list[jj].fr_tm;
                            oriList[ii].so_st = list[jj].so_st;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs on a pool thread for the life of the process: it waits one second, then, while
        /// isStart is true, posts a clock update to the UI thread every second.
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
                        try
                        {
                            // The labels belong to the UI thread, so the update is queued through
                            // the Dispatcher; BeginInvoke returns without waiting, so a slow UI
                            // cannot hold up this loop.
                            Dispatcher.BeginInvoke((Action)(() =>
                            {
                                lbDate.Content = DateTime.Now.ToString("yyyy년 MM월 dd일");
                                lbTime.Content = DateTime.Now.ToString("HH:mm:ss");
                            }), System.Windows.Threading.DispatcherPriority.Normal);
                        }
                        catch { }
                    }
                    finally
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
        }

        /// <summary>
        /// Pages the grid view back one page; any exception, such as already being at the top, is
        /// ignored.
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

        private void btnNumpad_MouseEnter(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(6, 60, 120));
        }

        /// <summary>
        /// Numpad keys are told apart by their label text: "←" removes the last character, "CLR"
        /// empties the box, "ENT" and "ENTER" both hide the pad, and any other key appends its
        /// text.
        /// </summary>
        private void btnNumpad_MouseLeftButtonUp(object s, MouseButtonEventArgs e)
        {
            try
            {
                string tag = ((s as Border).Child as Label).Content.ToString();
                switch (tag)
                {
                    case "←":
                        // The length check keeps Substring from throwing on an empty box; for
                        // "123" the result is "12".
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
                    // Digit keys append their label text, e.g. "12" and "3" give "123", and the
                    // box's EditValueChanged handler then applies it as the grid search string.
                    default:
                        _searchBox.Text = _searchBox.Text + tag;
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
        #endregion
    }
}
