/*
 * A WPF control for entering in-process inspection results for one work order. The constructor
 * loads the order's QMC130 rows into the grid through DXProc.Get. Picking a row makes
 * _grid_SelectedItemChanged clear the detail panel and refill it from that row. Each value slot
 * opens a modal keypad, and CalcOKNG judges the entered number and writes it back into the
 * selected row object. The complete button then re-judges every row that holds any value against
 * its own limits and saves it through DXProc.Set, closing the window once every save returns 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using RENVILIO.LIB;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Jaju.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Jaju : UserControl
    {


        /// <summary>
        /// Holds the qc_no of the last row whose save returned 1. It stays empty until the complete
        /// button saves at least one row.
        /// </summary>
        public string qc_no = "";

        /// <summary>
        /// The work order number from the constructor, kept so the complete handler can stamp it
        /// onto every row it saves.
        /// </summary>
        public string _wo_no = "";

        /// <summary>
        /// itm_id and wo_no select the rows to load. itm_id, prc_cd, wc_cd and mc_cd are captured
        /// by the complete handler and copied onto each saved row. itm_cd is only shown in a label.
        /// </summary>
        public DXProduct_Jaju(int itm_id, string wo_no, string prc_cd, string wc_cd, string mc_cd, string itm_cd)
        {
            InitializeComponent();


            btnClose.MouseEnter += (s, e) => { (s as Border).Background = Brushes.Gray; };
            // Closing asks for Yes/No confirmation first and closes the hosting window only on
            // Yes, so nothing entered is saved on this path.
            btnClose.MouseLeftButtonUp += (s, e) =>
            {
                var result = DevExpress.Xpf.Core.DXMessageBox.Show("창을 닫으시겠습니까?", "알림", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    Window.GetWindow(this).Close();
                }
            };
            btnClose.MouseLeave += (s, e) => { (s as Border).Background = Brushes.DarkGray; };


            // Each radio button sets the table view's search text: rb1 clears it and shows every
            // row, and the others filter by a fixed word. The IsChecked test keeps the handler to
            // the button that became checked.
            rb1.Checked += (s, e) => { if (rb1.IsChecked == true) { _tv.SearchString = string.Empty; } };
            rb2.Checked += (s, e) => { if (rb2.IsChecked == true) { _tv.SearchString = "초품"; } };
            rb3.Checked += (s, e) => { if (rb3.IsChecked == true) { _tv.SearchString = "중품"; } };
            rb4.Checked += (s, e) => { if (rb4.IsChecked == true) { _tv.SearchString = "종품"; } };


            lbwo_no.Content = wo_no;
            lbitm_id.Content = itm_cd;

            this._wo_no = wo_no;

            // The handler is attached before ItemsSource is set, so the UnselectAll call below
            // also goes through it. Its null check makes it return at once when nothing is
            // selected.
            _grid.SelectedItemChanged += _grid_SelectedItemChanged;

            try
            {
                // The grid is emptied first, so a failed or empty load leaves no rows from an
                // earlier state.
                _grid.ItemsSource = null;

                var u130 = new ENTITIES.QMC130();
                u130.itm_id = itm_id;
                u130.wo_no = wo_no;

                var iu130 = DXProc.Get<ENTITIES.QMC130>(eDB.ERP, eSP.POP_GET_QMC130, u130);
                // The early return also skips wiring btnComplete below. With no rows loaded, the
                // complete button gets no hover or click handlers.
                if (iu130 == null) { DXMessageBox.Show("해당 작업지시의 자주검사내역이 존재하지 않습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Error); return; }

                _grid.ItemsSource = iu130;
                // Starts with no row selected, so the detail panel is filled only after the user
                // picks a row.
                _grid.UnselectAll();
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }



            btnComplete.MouseEnter += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(0x14, 0xa2, 0x00)); };
            // The cast needs ItemsSource to be a List of QMC130. That list holds the same row
            // objects CalcOKNG edits, so values typed on the keypad are what get saved here.
            btnComplete.MouseLeftButtonUp += (s, e) =>
            {
                var il = _grid.ItemsSource as System.Collections.Generic.List<ENTITIES.QMC130>;
                if (il == null) { return; }

                // Rows are saved one at a time in grid order. The first save that does not return
                // 1 ends the handler with no message, leaving earlier rows saved and the window
                // open.
                for (var i = 0; i < il.Count; i++)
                {
                    // 데이터가 없으면 저장 X
                    if (il[i].val_01 == null && il[i].val_02 == null && il[i].val_03 == null &&
                        il[i].val_04 == null && il[i].val_05 == null && il[i].pval_01 == null &&
                        il[i].pval_02 == null && il[i].pval_03 == null && il[i].pval_04 == null &&
                        il[i].pval_05 == null) { continue; }

                    // Context fields are copied from the constructor arguments onto each row just
                    // before its save, so they don't depend on what the load returned.
                    il[i].itm_id = itm_id;
                    il[i].wc_cd = wc_cd;
                    il[i].mc_cd = mc_cd;
                    il[i].prc_cd = prc_cd;
                    il[i].wo_no = _wo_no;

                    // Flags are set from each row's own limits, not from the labels on screen, so
                    // rows that were never selected are still judged. A null value compares false
                    // under lifted operators and gets '0'.
                    il[i].ok_01 = CheckValue(il[i].val_01, il[i]) ? '1' : '0';
                    il[i].ok_02 = CheckValue(il[i].val_02, il[i]) ? '1' : '0';
                    il[i].ok_03 = CheckValue(il[i].val_03, il[i]) ? '1' : '0';
                    il[i].ok_04 = CheckValue(il[i].val_04, il[i]) ? '1' : '0';
                    il[i].ok_05 = CheckValue(il[i].val_05, il[i]) ? '1' : '0';

                    il[i].pok_01 = CheckValue(il[i].pval_01, il[i]) ? '1' : '0';
                    il[i].pok_02 = CheckValue(il[i].pval_02, il[i]) ? '1' : '0';
                    il[i].pok_03 = CheckValue(il[i].pval_03, il[i]) ? '1' : '0';
                    il[i].pok_04 = CheckValue(il[i].pval_04, il[i]) ? '1' : '0';
                    il[i].pok_05 = CheckValue(il[i].pval_05, il[i]) ? '1' : '0';

                    // A result of 1 counts as success. Only then are Tag and qc_no updated, so
                    // both reflect the last row actually saved.
                    var value = DXProc.Set<ENTITIES.QMC130>(eDB.ERP, eSP.POP_SET_QMC100, il[i]);
                    if (value == 1) { Tag = "1"; qc_no = il[i].qc_no; }
                    else { return; }
                }

                // Reached only when every non-empty row saved successfully. The message is shown
                // even if every row was skipped as empty.
                DXMessageBox.Show("검사내용이 저장되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                Window.GetWindow(this).Close();
            };
            btnComplete.MouseLeave += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(0x16, 0xbc, 0x00)); };
        }

        /// <summary>
        /// Shared click handler for all ten value slots. The clicked Border's Tag, such as "Value3"
        /// or "pValue2", tells CalcOKNG which slot to fill.
        /// </summary>
        private void btnValue_Click(object s, MouseButtonEventArgs e)
        {
            try
            {
                var calc = new DXProduct_Jaju_Calc();
                // The keypad's Unloaded event fires when its dialog closes and its content is torn
                // down. The handler reads the typed text at that moment and passes it on with the
                // slot tag.
                calc.Unloaded += (ss, ee) => { CalcOKNG((s as Border).Tag.ToString(), (ss as DXProduct_Jaju_Calc).textValue); };

                var window = new DXWindow
                {
                    Title = "값 입력 패드", Width = 620, Height = 820,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,

                    Content = calc,
                };
                // ShowDialog blocks until the keypad window closes, so only one entry is in
                // progress at a time.
                window.ShowDialog();
            }
            catch { }
        }

        /// <summary>
        /// Each case judges the value against the limits currently shown in the msr labels, updates
        /// the slot's OK/NG badge and text, and stores the number in the selected row. An empty
        /// value shows NG, because CheckValue cannot convert it, and leaves the row field
        /// untouched.
        /// </summary>
        private void CalcOKNG(string tag, string value)
        {
            try
            {
                // Tags with a "p" prefix go to the pval_ fields and the bdp/lbp controls. Tags
                // without it go to the val_ fields and the bd/lb controls. An unknown tag matches
                // no case and changes nothing.
                switch (tag)
                {
                    case "Value1":
                        {
                            if (CheckValue(value)) { SetOKNG(bdValue1, lbValue1, true); }
                            else { SetOKNG(bdValue1, lbValue1, false); }

                            lbVal1.Content = value;
                            // If no row is selected, the cast gives null and the assignment
                            // throws. The catch below swallows it after the label has already been
                            // updated.
                            if (value != "") { (_grid.SelectedItem as ENTITIES.QMC130).val_01 = Convert.ToDouble(value); }
                            break;
                        }
                    case "Value2":
                        {
                            if (CheckValue(value)) { SetOKNG(bdValue2, lbValue2, true); }
                            else { SetOKNG(bdValue2, lbValue2, false); }

                            lbVal2.Content = value;
                            if (value != "") { (_grid.SelectedItem as ENTITIES.QMC130).val_02 = Convert.ToDouble(value); }
                            break;
                        }
                    case "Value3":
                        {
                            if (CheckValue(value)) { SetOKNG(bdValue3, lbValue3, true); }
                            else { SetOKNG(bdValue3, lbValue3, false); }

                            lbVal3.Content = value;
                            if (value != "") { (_grid.SelectedItem as ENTITIES.QMC130).val_03 = Convert.ToDouble(value); }
                            break;
                        }
                    case "Value4":
                        {
                            if (CheckValue(value)) { SetOKNG(bdValue4, lbValue4, true); }
                            else { SetOKNG(bdValue4, lbValue4, false); }

                            lbVal4.Content = value;
                            if (value != "") { (_grid.SelectedItem as ENTITIES.QMC130).val_04 = Convert.ToDouble(value); }
                            break;
                        }
                    case "Value5":
                        {
                            if (CheckValue(value)) { SetOKNG(bdValue5, lbValue5, true); }
                            else { SetOKNG(bdValue5, lbValue5, false); }

                            lbVal5.Content = value;
                            if (value != "") { (_grid.SelectedItem as ENTITIES.QMC130).val_05 = Convert.ToDouble(value); }
                            break;
                        }

                    case "pValue1":
                        {
                            if (CheckValue(value)) { SetOKNG(bdpValue1, lbpValue1, true); }
                            else { SetOKNG(bdpValue1, lbpValue1, false); }

                            lbpVal1.Content = value;
                            if (value != "") { (_grid.SelectedItem as ENTITIES.QMC130).pval_01 = Convert.ToDouble(value); }
                            break;
                        }
                    case "pValue2":
                        {
                            if (CheckValue(value)) { SetOKNG(bdpValue2, lbpValue2, true); }
                            else { SetOKNG(bdpValue2, lbpValue2, false); }

                            lbpVal2.Content = value;
                            if (value != "") { (_grid.SelectedItem as ENTITIES.QMC130).pval_02 = Convert.ToDouble(value); }
                            break;
                        }
                    case "pValue3":
                        {
                            if (CheckValue(value)) { SetOKNG(bdpValue3, lbpValue3, true); }
                            else { SetOKNG(bdpValue3, lbpValue3, false); }

                            lbpVal3.Content = value;
                            if (value != "") { (_grid.SelectedItem as ENTITIES.QMC130).pval_03 = Convert.ToDouble(value); }
                            break;
                        }
                    case "pValue4":
                        {
                            if (CheckValue(value)) { SetOKNG(bdpValue4, lbpValue4, true); }
                            else { SetOKNG(bdpValue4, lbpValue4, false); }

                            lbpVal4.Content = value;
                            if (value != "") { (_grid.SelectedItem as ENTITIES.QMC130).pval_04 = Convert.ToDouble(value); }
                            break;
                        }
                    case "pValue5":
                        {
                            if (CheckValue(value)) { SetOKNG(bdpValue5, lbpValue5, true); }
                            else { SetOKNG(bdpValue5, lbpValue5, false); }

                            lbpVal5.Content = value;
                            if (value != "") { (_grid.SelectedItem as ENTITIES.QMC130).pval_05 = Convert.ToDouble(value); }
                            break;
                        }
                }
            }
            catch { }
        }

        // 합, 불 체크
        private bool CheckValue(string value)
        {
            // Reads the limits from the detail labels, so it is only meaningful after
            // _grid_SelectedItemChanged has filled them. Any text that fails to convert, including
            // an empty slot, yields false.
            try
            {
                var qc = Convert.ToDouble(value);
                var std = Convert.ToDouble(msr_std.Content);
                var max = Convert.ToDouble(msr_max.Content);
                var min = Convert.ToDouble(msr_min.Content);
                // The pass band is lower-exclusive and upper-inclusive around std. With std 10,
                // min -0.5 and max 0.5, the band is 9.5 < qc <= 10.5, so 9.5 is NG and 10.5 is OK.
                if (((min + std) < qc) && (qc <= (max + std))) { return true; }
                else { return false; }
            }
            catch { return false; }
        }

        // 행마다 그 행의 기준값으로 합, 불 체크
        private bool CheckValue(double? qc, ENTITIES.QMC130 row)
        {
            // Same band as the label-based overload, but taken from the row's own nullable fields.
            // If qc or any limit is null, the comparisons are false and the row is judged NG.
            return ((row.msr_min + row.msr_std) < qc) && (qc <= (row.msr_max + row.msr_std));
        }

        /// <summary>
        /// Sets both the badge colour and its text together, so the two always agree.
        /// </summary>
        private void SetOKNG(Border bd, Label lb, bool isOK)
        {
            try
            {
                if (isOK) { bd.Background = new SolidColorBrush(Color.FromRgb(0x00, 0x80, 0xFF)); lb.Content = "O K"; }
                else { bd.Background = new SolidColorBrush(Color.FromRgb(0xFD, 0x37, 0x38)); lb.Content = "N G"; }
            }
            catch { }
        }

        /// <summary>
        /// Refreshes the detail panel for the newly selected row. resetAll runs first, so slots
        /// beyond this row's insp_cnt go back to waiting and covered, instead of showing the
        /// previous row's results.
        /// </summary>
        private void _grid_SelectedItemChanged(object sender, DevExpress.Xpf.Grid.SelectedItemChangedEventArgs e)
        {
            try
            {
                if (_grid.SelectedItem == null) { return; }
                resetAll();

                var qmc = _grid.SelectedItem as ENTITIES.QMC130;
                insp_bc_nm.Content = qmc.insp_bc_nm;
                item_bc_nm.Content = qmc.item_bc_nm;
                spec_bc_nm.Content = qmc.spec_bc_nm;
                tool_bc_nm.Content = qmc.tool_bc_nm;
                term_bc_nm.Content = qmc.term_bc_nm;
                this.insp_cnt.Content = qmc.insp_cnt;

                // The limit labels must be filled before the checks below, because the string
                // overload of CheckValue reads them.
                msr_std.Content = qmc.msr_std.ToString();
                msr_max.Content = qmc.msr_max.ToString();
                msr_min.Content = qmc.msr_min.ToString();

                // A null nullable double formats as an empty string. That empty text is what the
                // checks below use to skip slots with no recorded value.
                lbVal1.Content = qmc.val_01.ToString();
                lbVal2.Content = qmc.val_02.ToString();
                lbVal3.Content = qmc.val_03.ToString();
                lbVal4.Content = qmc.val_04.ToString();
                lbVal5.Content = qmc.val_05.ToString();

                lbpVal1.Content = qmc.pval_01.ToString();
                lbpVal2.Content = qmc.pval_02.ToString();
                lbpVal3.Content = qmc.pval_03.ToString();
                lbpVal4.Content = qmc.pval_04.ToString();
                lbpVal5.Content = qmc.pval_05.ToString();

                // insp_cnt sets how many slots are active, from 1 to 5. With a value of 3, slots
                // 1–3 get badges and are uncovered, and slots 4–5 stay hidden. If the conversion
                // throws, the catch skips everything after it and all slots stay covered.
                var insp_cnt = Convert.ToInt32(qmc.insp_cnt);

                // Slots are judged only when both within insp_cnt and non-empty. Empty slots
                // inside the range keep the waiting badge from resetAll.
                if (insp_cnt >= 1)
                {
                    if (lbVal1.Content.ToString() != "")
                    {
                        if (CheckValue(lbVal1.Content.ToString())) { SetOKNG(bdValue1, lbValue1, true); }
                        else { SetOKNG(bdValue1, lbValue1, false); }
                    }

                    if (lbpVal1.Content.ToString() != "")
                    {
                        if (CheckValue(lbpVal1.Content.ToString())) { SetOKNG(bdpValue1, lbpValue1, true); }
                        else { SetOKNG(bdpValue1, lbpValue1, false); }
                    }
                }

                if (insp_cnt >= 2)
                {
                    if (lbVal2.Content.ToString() != "")
                    {
                        if (CheckValue(lbVal2.Content.ToString())) { SetOKNG(bdValue2, lbValue2, true); }
                        else { SetOKNG(bdValue2, lbValue2, false); }
                    }

                    if (lbpVal2.Content.ToString() != "")
                    {
                        if (CheckValue(lbpVal2.Content.ToString())) { SetOKNG(bdpValue2, lbpValue2, true); }
                        else { SetOKNG(bdpValue2, lbpValue2, false); }
                    }
                }

                if (insp_cnt >= 3)
                {
                    if (lbVal3.Content.ToString() != "")
                    {
                        if (CheckValue(lbVal3.Content.ToString())) { SetOKNG(bdValue3, lbValue3, true); }
                        else { SetOKNG(bdValue3, lbValue3, false); }
                    }

                    if (lbpVal3.Content.ToString() != "")
                    {
                        if (CheckValue(lbpVal3.Content.ToString())) { SetOKNG(bdpValue3, lbpValue3, true); }
                        else { SetOKNG(bdpValue3, lbpValue3, false); }
                    }
                }

                if (insp_cnt >= 4)
                {
                    if (lbVal4.Content.ToString() != "")
                    {
                        if (CheckValue(lbVal4.Content.ToString())) { SetOKNG(bdValue4, lbValue4, true); }
                        else { SetOKNG(bdValue4, lbValue4, false); }
                    }

                    if (lbpVal4.Content.ToString() != "")
                    {
                        if (CheckValue(lbpVal4.Content.ToString())) { SetOKNG(bdpValue4, lbpValue4, true); }
                        else { SetOKNG(bdpValue4, lbpValue4, false); }
                    }
                }

                if (insp_cnt >= 5)
                {
                    if (lbVal5.Content.ToString() != "")
                    {
                        if (CheckValue(lbVal5.Content.ToString())) { SetOKNG(bdValue5, lbValue5, true); }
                        else { SetOKNG(bdValue5, lbValue5, false); }
                    }

                    if (lbpVal5.Content.ToString() != "")
                    {
                        if (CheckValue(lbpVal5.Content.ToString())) { SetOKNG(bdpValue5, lbpValue5, true); }
                        else { SetOKNG(bdpValue5, lbpValue5, false); }
                    }
                }

                // The bdHide borders cover unused slots. Hiding them for the first insp_cnt slots
                // lets the user reach those slots' input controls.
                if (Convert.ToInt32(qmc.insp_cnt) >= 1) { bdHide1.Visibility = Visibility.Hidden; bdpHide1.Visibility = Visibility.Hidden; }
                if (Convert.ToInt32(qmc.insp_cnt) >= 2) { bdHide2.Visibility = Visibility.Hidden; bdpHide2.Visibility = Visibility.Hidden; }
                if (Convert.ToInt32(qmc.insp_cnt) >= 3) { bdHide3.Visibility = Visibility.Hidden; bdpHide3.Visibility = Visibility.Hidden; }
                if (Convert.ToInt32(qmc.insp_cnt) >= 4) { bdHide4.Visibility = Visibility.Hidden; bdpHide4.Visibility = Visibility.Hidden; }
                if (Convert.ToInt32(qmc.insp_cnt) >= 5) { bdHide5.Visibility = Visibility.Hidden; bdpHide5.Visibility = Visibility.Hidden; }
            }
            catch { }
        }

        /// <summary>
        /// Returns every detail label, badge and cover to its initial state. All ten covers are
        /// made visible, so only the next row's insp_cnt decides which ones open.
        /// </summary>
        private void resetAll()
        {
            try
            {
                insp_bc_nm.Content = "";
                item_bc_nm.Content = "";
                spec_bc_nm.Content = "";
                tool_bc_nm.Content = "";
                term_bc_nm.Content = "";
                insp_cnt.Content = "";

                msr_std.Content = "";
                msr_max.Content = "";
                msr_min.Content = "";

                lbVal1.Content = "";
                lbVal2.Content = "";
                lbVal3.Content = "";
                lbVal4.Content = "";
                lbVal5.Content = "";

                bdValue1.Background = Brushes.Gray;
                bdValue2.Background = Brushes.Gray;
                bdValue3.Background = Brushes.Gray;
                bdValue4.Background = Brushes.Gray;
                bdValue5.Background = Brushes.Gray;

                lbValue1.Content = "값 입력 대기";
                lbValue2.Content = "값 입력 대기";
                lbValue3.Content = "값 입력 대기";
                lbValue4.Content = "값 입력 대기";
                lbValue5.Content = "값 입력 대기";

                // The value and pvalue badges share their reset colour and placeholder text.
                bdpValue1.Background = bdpValue2.Background = bdpValue3.Background = bdpValue4.Background = bdpValue5.Background = Brushes.Gray;
                lbpValue1.Content = lbpValue2.Content = lbpValue3.Content = lbpValue4.Content = lbpValue5.Content = "값 입력 대기";

                bdHide1.Visibility = bdHide2.Visibility = bdHide3.Visibility = bdHide4.Visibility = bdHide5.Visibility = Visibility.Visible;
                bdpHide1.Visibility = bdpHide2.Visibility = bdpHide3.Visibility = bdpHide4.Visibility = bdpHide5.Visibility = Visibility.Visible;
            }
            catch { }
        }

        /// <summary>
        /// Page up and page down move through the grid rows by whole pages of the table view.
        /// </summary>
        private void btnScrollUp_Click(object sender, MouseButtonEventArgs e) { _tv.MovePrevPage(); }
        private void btnScrollDown_Click(object sender, MouseButtonEventArgs e) { _tv.MoveNextPage(); }
    }
}
