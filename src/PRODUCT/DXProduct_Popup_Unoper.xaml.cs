/*
 * A touch-screen form that records a machine's downtime (non-operation) against a work centre,
 * machine and work order. The stop-reason combo box is filled from DXProc.Get, filtered by the
 * work-centre code. Start and end times are edited with up/down buttons or an on-screen number
 * pad, and the pad writes into whichever text box last had focus. Save turns both sets of fields
 * into DateTimes, works out the stop length in minutes and sends the record through DXProc.Set,
 * closing the window only when that call returns 1.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Popup_Unoper.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Popup_Unoper : UserControl
    {
        /// <summary>
        /// The text box the number pad writes into. It starts as the left-year box, is replaced in
        /// TextBox_GotFocus and is never cleared, so it always points at a box.
        /// </summary>
        private TextBox tBox = null;


        public DXProduct_Popup_Unoper(string wc_cd, string mc_cd, string wo_no)
        {
            InitializeComponent();

            // Only year, month, day and hour of both sides start at the current time; minute and
            // second keep whatever text the markup gives them.
            lbLeftYear.Text = DateTime.Now.Year.ToString();
            lbLeftMonth.Text = DateTime.Now.Month.ToString();
            lbLeftDay.Text = DateTime.Now.Day.ToString();
            lbLeftHour.Text = DateTime.Now.Hour.ToString();

            lbRightYear.Text = DateTime.Now.Year.ToString();
            lbRightMonth.Text = DateTime.Now.Month.ToString();
            lbRightDay.Text = DateTime.Now.Day.ToString();
            lbRightHour.Text = DateTime.Now.Hour.ToString();

            // 좌항 마우스 업/다운 설정
            btnLeftYearUp.MouseLeftButtonUp += (s, e) => { if (lbLeftYear.Text.ToString() == "9999") { lbLeftYear.Text = "0"; } else { lbLeftYear.Text = (Convert.ToInt32(lbLeftYear.Text) + 1).ToString(); } };
            // Each up button steps its field by one and wraps at the top of its range, e.g. month
            // "12" becomes "1" and hour "23" becomes "0". The wrap is a string comparison, so a
            // value typed as "012" is not matched and is simply incremented.
            btnLeftMonthUp.MouseLeftButtonUp += (s, e) => { if (lbLeftMonth.Text.ToString() == "12") { lbLeftMonth.Text = "1"; } else { lbLeftMonth.Text = (Convert.ToInt32(lbLeftMonth.Text) + 1).ToString(); } };
            btnLeftDayUp.MouseLeftButtonUp += (s, e) => { if (lbLeftDay.Text.ToString() == "31") { lbLeftDay.Text = "1"; } else { lbLeftDay.Text = (Convert.ToInt32(lbLeftDay.Text) + 1).ToString(); } };
            btnLeftHourUp.MouseLeftButtonUp += (s, e) => { if (lbLeftHour.Text.ToString() == "23") { lbLeftHour.Text = "0"; } else { lbLeftHour.Text = (Convert.ToInt32(lbLeftHour.Text) + 1).ToString(); } };
            btnLeftMinuteUp.MouseLeftButtonUp += (s, e) => { if (lbLeftMinute.Text.ToString() == "59") { lbLeftMinute.Text = "0"; } else { lbLeftMinute.Text = (Convert.ToInt32(lbLeftMinute.Text) + 1).ToString(); } };
            btnLeftSecondUp.MouseLeftButtonUp += (s, e) => { if (lbLeftSecond.Text.ToString() == "59") { lbLeftSecond.Text = "0"; } else { lbLeftSecond.Text = (Convert.ToInt32(lbLeftSecond.Text) + 1).ToString(); } };

            // Down buttons mirror the up buttons and wrap at the bottom, e.g. year "0" becomes
            // "9999" and month "1" becomes "12".
            btnLeftYearDown.MouseLeftButtonUp += (s, e) => { if (lbLeftYear.Text.ToString() == "0") { lbLeftYear.Text = "9999"; } else { lbLeftYear.Text = (Convert.ToInt32(lbLeftYear.Text) - 1).ToString(); } };
            btnLeftMonthDown.MouseLeftButtonUp += (s, e) => { if (lbLeftMonth.Text.ToString() == "1") { lbLeftMonth.Text = "12"; } else { lbLeftMonth.Text = (Convert.ToInt32(lbLeftMonth.Text) - 1).ToString(); } };
            // The day range is 1 to 31 for every month, so a date the calendar lacks is only
            // caught later, when StringToDateTime parses it during save.
            btnLeftDayDown.MouseLeftButtonUp += (s, e) => { if (lbLeftDay.Text.ToString() == "1") { lbLeftDay.Text = "31"; } else { lbLeftDay.Text = (Convert.ToInt32(lbLeftDay.Text) - 1).ToString(); } };
            btnLeftHourDown.MouseLeftButtonUp += (s, e) => { if (lbLeftHour.Text.ToString() == "0") { lbLeftHour.Text = "23"; } else { lbLeftHour.Text = (Convert.ToInt32(lbLeftHour.Text) - 1).ToString(); } };
            btnLeftMinuteDown.MouseLeftButtonUp += (s, e) => { if (lbLeftMinute.Text.ToString() == "0") { lbLeftMinute.Text = "59"; } else { lbLeftMinute.Text = (Convert.ToInt32(lbLeftMinute.Text) - 1).ToString(); } };
            btnLeftSecondDown.MouseLeftButtonUp += (s, e) => { if (lbLeftSecond.Text.ToString() == "0") { lbLeftSecond.Text = "59"; } else { lbLeftSecond.Text = (Convert.ToInt32(lbLeftSecond.Text) - 1).ToString(); } };

            // 우항 마우스 업/다운 설정
            btnRightYearUp.MouseLeftButtonUp += (s, e) => { if (lbRightYear.Text.ToString() == "9999") { lbRightYear.Text = "0"; } else { lbRightYear.Text = (Convert.ToInt32(lbRightYear.Text) + 1).ToString(); } };
            // The right-hand (end time) fields follow the same step and wrap rules as the
            // left-hand (start time) fields.
            btnRightMonthUp.MouseLeftButtonUp += (s, e) => { if (lbRightMonth.Text.ToString() == "12") { lbRightMonth.Text = "1"; } else { lbRightMonth.Text = (Convert.ToInt32(lbRightMonth.Text) + 1).ToString(); } };
            btnRightDayUp.MouseLeftButtonUp += (s, e) => { if (lbRightDay.Text.ToString() == "31") { lbRightDay.Text = "1"; } else { lbRightDay.Text = (Convert.ToInt32(lbRightDay.Text) + 1).ToString(); } };
            btnRightHourUp.MouseLeftButtonUp += (s, e) => { if (lbRightHour.Text.ToString() == "23") { lbRightHour.Text = "0"; } else { lbRightHour.Text = (Convert.ToInt32(lbRightHour.Text) + 1).ToString(); } };
            btnRightMinuteUp.MouseLeftButtonUp += (s, e) => { if (lbRightMinute.Text.ToString() == "59") { lbRightMinute.Text = "0"; } else { lbRightMinute.Text = (Convert.ToInt32(lbRightMinute.Text) + 1).ToString(); } };
            btnRightSecondUp.MouseLeftButtonUp += (s, e) => { if (lbRightSecond.Text.ToString() == "59") { lbRightSecond.Text = "0"; } else { lbRightSecond.Text = (Convert.ToInt32(lbRightSecond.Text) + 1).ToString(); } };

            btnRightYearDown.MouseLeftButtonUp += (s, e) => { if (lbRightYear.Text.ToString() == "0") { lbRightYear.Text = "9999"; } else { lbRightYear.Text = (Convert.ToInt32(lbRightYear.Text) - 1).ToString(); } };
            btnRightMonthDown.MouseLeftButtonUp += (s, e) => { if (lbRightMonth.Text.ToString() == "1") { lbRightMonth.Text = "12"; } else { lbRightMonth.Text = (Convert.ToInt32(lbRightMonth.Text) - 1).ToString(); } };
            btnRightDayDown.MouseLeftButtonUp += (s, e) => { if (lbRightDay.Text.ToString() == "1") { lbRightDay.Text = "31"; } else { lbRightDay.Text = (Convert.ToInt32(lbRightDay.Text) - 1).ToString(); } };
            btnRightHourDown.MouseLeftButtonUp += (s, e) => { if (lbRightHour.Text.ToString() == "0") { lbRightHour.Text = "23"; } else { lbRightHour.Text = (Convert.ToInt32(lbRightHour.Text) - 1).ToString(); } };
            btnRightMinuteDown.MouseLeftButtonUp += (s, e) => { if (lbRightMinute.Text.ToString() == "0") { lbRightMinute.Text = "59"; } else { lbRightMinute.Text = (Convert.ToInt32(lbRightMinute.Text) - 1).ToString(); } };
            btnRightSecondDown.MouseLeftButtonUp += (s, e) => { if (lbRightSecond.Text.ToString() == "0") { lbRightSecond.Text = "59"; } else { lbRightSecond.Text = (Convert.ToInt32(lbRightSecond.Text) - 1).ToString(); } };

            try
            {
                // Only wc_cd is set on the query object, so the stop reasons listed are those
                // returned for this work centre.
                PPZ110 ppz110 = new PPZ110();
                ppz110.wc_cd = wc_cd;
                
                List<PPZ110> ppz110s = DXProc.Get<PPZ110>(eDB.ERP, eSP.POP_GET_PPZ110, ppz110);
                // A null result is treated as an empty list, which leaves the combo box with no
                // items rather than throwing.
                if (ppz110s == null)
                {
                    ppz110s = new List<PPZ110>();
                }

                for (int i = 0; i < ppz110s.Count; i++)
                {
                    ComboBoxEditItem item = new ComboBoxEditItem();
                    // The code is kept in Tag and the name in Content; the save handler reads the
                    // code back from Tag.
                    item.Tag = ppz110s[i].stop_cd;
                    item.Content = ppz110s[i].stop_nm;
                    cbStop.Items.Add(item);
                }
            }
            catch (Exception e1)
            {
                // A load failure is reported, but construction continues, so the form still opens
                // with an empty or partly filled reason list.
                DXMessageBox.Show("ERROR: " + e1.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            btnSave.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    // Without a chosen reason nothing is built or sent.
                    if (cbStop.SelectedItem == null)
                    {
                        DXMessageBox.Show("비가동 사유가 선택되지 않았습니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    PPW100_SM ppw100sm = new PPW100_SM();
                    // stop_dt is the moment Save is pressed, separate from the user-chosen start
                    // and end times below.
                    ppw100sm.stop_dt = DateTime.Now;
                    ppw100sm.wc_cd = wc_cd;
                    ppw100sm.mc_cd = mc_cd;
                    ppw100sm.wo_no = wo_no;

                    ppw100sm.stop_cd = (cbStop.SelectedItem as ComboBoxEditItem).Tag.ToString();

                    // Start comes from the left fields and end from the right; a bad combination
                    // makes StringToDateTime throw, which lands in this handler's catch after
                    // StringToDateTime has already shown its own message.
                    ppw100sm.stop_stdt = StringToDateTime(lbLeftYear.Text.ToString(), lbLeftMonth.Text.ToString(), lbLeftDay.Text.ToString(), lbLeftHour.Text.ToString(), lbLeftMinute.Text.ToString(), lbLeftSecond.Text.ToString());
                    ppw100sm.stop_enddt = StringToDateTime(lbRightYear.Text.ToString(), lbRightMonth.Text.ToString(), lbRightDay.Text.ToString(), lbRightHour.Text.ToString(), lbRightMinute.Text.ToString(), lbRightSecond.Text.ToString());

                    DateTime Insert_dt = ppw100sm.stop_stdt;

                    DateTime Update_dt;
                    // The end time is formatted and parsed back; if TryParse failed, Update_dt
                    // would be DateTime.MinValue and the duration would be hugely negative.
                    DateTime.TryParse(ppw100sm.stop_enddt.ToString("yyyy-MM-dd HH:mm:ss"), out Update_dt);

                    TimeSpan val = Update_dt - Insert_dt;
                    double minute = val.TotalMinutes;
                    // Convert.ToInt32 rounds half to even: 2 min 30 s gives 2.5, stored as 2,
                    // while 3 min 30 s gives 3.5, stored as 4. An end before the start gives a
                    // negative value.
                    ppw100sm.stop_tm = Convert.ToInt32(minute);

                    int rst = DXProc.Set<PPW100_SM>(eDB.ERP, eSP.POP_SET_PPW100_SM, ppw100sm);

                    // Only a result of exactly 1 shows the success message and closes the window;
                    // any other result leaves the form open with no message.
                    if (rst == 1)
                    {
                        DXMessageBox.Show("정상적으로 등록되었습니다.", "저장", MessageBoxButton.OK, MessageBoxImage.Information);
                        Window.GetWindow(this).Close();
                    }
                    
                }
                catch (Exception e1)
                {
                    DXMessageBox.Show("ERROR: " + e1.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };

            btnClose.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    // The window closes only after the user answers Yes.
                    if (DXMessageBox.Show("창을 닫으시겠습니까?", "알림", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Window.GetWindow(this).Close();
                    }
                }
                catch (Exception e1)
                {
                    DXMessageBox.Show("ERROR: " + e1.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };

            // Focusing the left-year box fires TextBox_GotFocus, so the number pad targets it from
            // the start.
            this.tBox = this.lbLeftYear;
            this.tBox.Focus();
        }

        /// <summary>
        /// Joins the parts as "year-month-day hour:minute:second", so single-digit parts such as
        /// "3" or "7" need no padding before parsing.
        /// </summary>
        public DateTime StringToDateTime(string year, string month, string day, string hour, string minute, string second)
        {
            try
            {
                string dateTimeString = year + "-" + month + "-" + day + " " + hour + ":" + minute + ":" + second;
                // DateTime.Parse uses the current culture, so the accepted order of year, month
                // and day follows the machine's settings.
                DateTime dateTime = DateTime.Parse(dateTimeString);
                return dateTime;
            }
            catch (Exception e1)
            {
                DXMessageBox.Show("ERROR: " + e1.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                // The error is shown here and then rethrown, so the caller must still catch it.
                throw;
            }
        }

        /// <summary>
        /// Number-pad hover feedback: a hand cursor and a darker background while the pointer is
        /// over a key, restored on leave.
        /// </summary>
        private void btnNumPadMouseEnter(object sender, MouseEventArgs e)
        {
            Cursor = System.Windows.Input.Cursors.Hand;
            (sender as Border).Background = Brushes.Gray;
        }
        private void btnNumPadMouseLeave(object sender, MouseEventArgs e)
        {
            Cursor = System.Windows.Input.Cursors.Arrow;
            (sender as Border).Background = Brushes.DarkGray;
        }

        //BackSpace 색상 변경
        private void btnBackSpaceMouseEnter(object sender, MouseEventArgs e)
        {
            // Backspace and Clear keys use their own red and orange shades for the same hover
            // effect.
            Cursor = System.Windows.Input.Cursors.Hand;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(231, 31, 31));
        }
        private void btnBackSpaceMouseLeave(object sender, MouseEventArgs e)
        {
            Cursor = System.Windows.Input.Cursors.Arrow;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
        }

        //Clear 색상 변경
        private void btnClearMouseEnter(object sender, MouseEventArgs e)
        {
            Cursor = System.Windows.Input.Cursors.Hand;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(226, 122, 19));
        }
        private void btnClearMouseLeave(object sender, MouseEventArgs e)
        {
            Cursor = System.Windows.Input.Cursors.Arrow;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(254, 149, 44));
        }

        //숫자패드 텍스트 입력 이벤트
        private void btnNumPadClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //BackSpace 일때...
                if ((((sender as Border).Child as Label).Content).ToString() == "←")
                {
                    // The length check stops Substring from failing on an already empty box.
                    if (this.tBox.Text.Length > 0)
                    {
                        this.tBox.Text = this.tBox.Text.Substring(0, this.tBox.Text.Length - 1);
                    }
                }
                //Clear 일때...
                else if ((((sender as Border).Child as Label).Content).ToString() == "CLR")
                {
                    this.tBox.Text = "";
                }
                else if ((((sender as Border).Child as Label).Content).ToString() == ".")
                {
                    // A second decimal point is refused with a notice and the text is left
                    // unchanged.
                    if (tBox.Text.IndexOf(".") >= 0)
                    {
                        DXMessageBox.Show("소수점은 한번만 입력할 수 있습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    this.tBox.Text = tBox.Text + ".";
                }
                else
                {
                    this.tBox.Text += (((sender as Border).Child as Label).Content).ToString();

                    // Text longer than the box's MaxLength is cut back, e.g. with MaxLength 2,
                    // "123" becomes "12".
                    if (this.tBox.Text.Length > this.tBox.MaxLength)
                    {
                        this.tBox.Text = this.tBox.Text.Substring(0, this.tBox.MaxLength);
                    }

                    // The box's Tag holds its maximum value: with Tag "59", typing 7 then 8 gives
                    // "78", which is replaced by "59". Text holding a decimal point cannot be
                    // converted and ends in the catch below.
                    if (Convert.ToInt32(this.tBox.Tag) < Convert.ToInt32(this.tBox.Text))
                    {
                        this.tBox.Text = this.tBox.Tag.ToString();
                    }
                }
            }
            catch (Exception exceptionMessage)
            {
                // Conversion and cast errors from any key are shown here instead of escaping the
                // click handler.
                DXMessageBox.Show("ERROR: " + exceptionMessage.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        //텍스트박스 포커스 상태에 따라 색상 변경
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Whichever text box gains focus becomes the number pad's target and is highlighted.
            this.tBox = sender as TextBox;
            ((TextBox)sender).Background = Brushes.Yellow;
        }
        /// <summary>
        /// Losing focus only resets the colour; tBox still points at this box, so the pad keeps
        /// editing it until another box gains focus.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).Background = Brushes.White;
        }
    }
}
