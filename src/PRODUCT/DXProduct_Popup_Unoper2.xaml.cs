/*
 * A WPF popup control for recording one stop (non-operation) entry for the given work center,
 * machine and work order. The constructor first fills the start and end date fields with the
 * current year, month, day and hour. It then wires up/down buttons that step each field with
 * wrap-around, loads stop reasons from the ERP database into cbStop, and attaches the save and
 * close handlers. Save builds a PPW100_SM from the selected reason and the two time field sets,
 * stores it in Tag, and closes the hosting window. The numeric keypad handlers edit whichever
 * TextBox last received focus, tracked in tBox, and clamp each value to that box's MaxLength and
 * to the maximum held in its Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Popup_Unoper2.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Popup_Unoper2 : UserControl
    {
        #region <<< CLASS DECLARATION >>>
        /// <summary>
        /// The TextBox the numeric keypad writes into. The constructor points it at lbLeftYear, and
        /// TextBox_GotFocus replaces it whenever another box gains focus, so it is never null once
        /// construction finishes.
        /// </summary>
        private TextBox tBox;
        public string stop_nm = string.Empty;
        #endregion

        #region <<< FUNCTIONS >>>
        public DXProduct_Popup_Unoper2(string wc_cd, string mc_cd, string wo_no)
        {
            InitializeComponent();

            // Only year, month, day and hour are seeded on both sides; the minute and second
            // fields are left with their existing text.
            lbLeftYear.Text = DateTime.Now.Year.ToString();
            lbLeftMonth.Text = DateTime.Now.Month.ToString();
            lbLeftDay.Text = DateTime.Now.Day.ToString();
            lbLeftHour.Text = DateTime.Now.Hour.ToString();
            lbRightYear.Text = DateTime.Now.Year.ToString();
            lbRightMonth.Text = DateTime.Now.Month.ToString();
            lbRightDay.Text = DateTime.Now.Day.ToString();
            lbRightHour.Text = DateTime.Now.Hour.ToString();

            #region 시간설정
            // Each up handler compares the exact text with the field's maximum, wraps to the
            // minimum on a match, and otherwise adds one. For example, month "12" becomes "1" and
            // hour "23" becomes "0".
            btnLeftYearUp.MouseLeftButtonUp += delegate
            {
                if (lbLeftYear.Text.ToString() == "9999")
                {
                    lbLeftYear.Text = "0";
                }
                else
                {
                    lbLeftYear.Text = (Convert.ToInt32(lbLeftYear.Text) + 1).ToString();
                }
            };
            btnLeftMonthUp.MouseLeftButtonUp += delegate
            {
                if (lbLeftMonth.Text.ToString() == "12")
                {
                    lbLeftMonth.Text = "1";
                }
                else
                {
                    lbLeftMonth.Text = (Convert.ToInt32(lbLeftMonth.Text) + 1).ToString();
                }
            };
            // The day wraps at 31 for every month, so a day such as 31 in a 30-day month can be
            // selected. It is only rejected when StringToDateTime parses the fields on save.
            btnLeftDayUp.MouseLeftButtonUp += delegate
            {
                if (lbLeftDay.Text.ToString() == "31")
                {
                    lbLeftDay.Text = "1";
                }
                else
                {
                    lbLeftDay.Text = (Convert.ToInt32(lbLeftDay.Text) + 1).ToString();
                }
            };
            btnLeftHourUp.MouseLeftButtonUp += delegate
            {
                if (lbLeftHour.Text.ToString() == "23")
                {
                    lbLeftHour.Text = "0";
                }
                else
                {
                    lbLeftHour.Text = (Convert.ToInt32(lbLeftHour.Text) + 1).ToString();
                }
            };
            btnLeftMinuteUp.MouseLeftButtonUp += delegate
            {
                if (lbLeftMinute.Text.ToString() == "59")
                {
                    lbLeftMinute.Text = "0";
                }
                else
                {
                    lbLeftMinute.Text = (Convert.ToInt32(lbLeftMinute.Text) + 1).ToString();
                }
            };
            btnLeftSecondUp.MouseLeftButtonUp += delegate
            {
                if (lbLeftSecond.Text.ToString() == "59")
                {
                    lbLeftSecond.Text = "0";
                }
                else
                {
                    lbLeftSecond.Text = (Convert.ToInt32(lbLeftSecond.Text) + 1).ToString();
                }
            };

            // The down handlers mirror the up handlers: at the minimum they wrap to the maximum
            // (year "0" to "9999", month "1" to "12"), and otherwise they subtract one.
            btnLeftYearDown.MouseLeftButtonUp += delegate
            {
                if (lbLeftYear.Text.ToString() == "0")
                {
                    lbLeftYear.Text = "9999";
                }
                else
                {
                    lbLeftYear.Text = (Convert.ToInt32(lbLeftYear.Text) - 1).ToString();
                }
            };
            btnLeftMonthDown.MouseLeftButtonUp += delegate
            {
                if (lbLeftMonth.Text.ToString() == "1")
                {
                    lbLeftMonth.Text = "12";
                }
                else
                {
                    lbLeftMonth.Text = (Convert.ToInt32(lbLeftMonth.Text) - 1).ToString();
                }
            };
            btnLeftDayDown.MouseLeftButtonUp += delegate
            {
                if (lbLeftDay.Text.ToString() == "1")
                {
                    lbLeftDay.Text = "31";
                }
                else
                {
                    lbLeftDay.Text = (Convert.ToInt32(lbLeftDay.Text) - 1).ToString();
                }
            };
            btnLeftHourDown.MouseLeftButtonUp += delegate
            {
                if (lbLeftHour.Text.ToString() == "0")
                {
                    lbLeftHour.Text = "23";
                }
                else
                {
                    lbLeftHour.Text = (Convert.ToInt32(lbLeftHour.Text) - 1).ToString();
                }
            };
            btnLeftMinuteDown.MouseLeftButtonUp += delegate
            {
                if (lbLeftMinute.Text.ToString() == "0")
                {
                    lbLeftMinute.Text = "59";
                }
                else
                {
                    lbLeftMinute.Text = (Convert.ToInt32(lbLeftMinute.Text) - 1).ToString();
                }
            };
            btnLeftSecondDown.MouseLeftButtonUp += delegate
            {
                if (lbLeftSecond.Text.ToString() == "0")
                {
                    lbLeftSecond.Text = "59";
                }
                else
                {
                    lbLeftSecond.Text = (Convert.ToInt32(lbLeftSecond.Text) - 1).ToString();
                }
            };

            // The right-hand set repeats the same wrap rules for the end time that save reads into
            // stop_enddt.
            btnRightYearUp.MouseLeftButtonUp += delegate
            {
                if (lbRightYear.Text.ToString() == "9999")
                {
                    lbRightYear.Text = "0";
                }
                else
                {
                    lbRightYear.Text = (Convert.ToInt32(lbRightYear.Text) + 1).ToString();
                }
            };
            btnRightMonthUp.MouseLeftButtonUp += delegate
            {
                if (lbRightMonth.Text.ToString() == "12")
                {
                    lbRightMonth.Text = "1";
                }
                else
                {
                    lbRightMonth.Text = (Convert.ToInt32(lbRightMonth.Text) + 1).ToString();
                }
            };
            btnRightDayUp.MouseLeftButtonUp += delegate
            {
                if (lbRightDay.Text.ToString() == "31")
                {
                    lbRightDay.Text = "1";
                }
                else
                {
                    lbRightDay.Text = (Convert.ToInt32(lbRightDay.Text) + 1).ToString();
                }
            };
            btnRightHourUp.MouseLeftButtonUp += delegate
            {
                if (lbRightHour.Text.ToString() == "23")
                {
                    lbRightHour.Text = "0";
                }
                else
                {
                    lbRightHour.Text = (Convert.ToInt32(lbRightHour.Text) + 1).ToString();
                }
            };
            btnRightMinuteUp.MouseLeftButtonUp += delegate
            {
                if (lbRightMinute.Text.ToString() == "59")
                {
                    lbRightMinute.Text = "0";
                }
                else
                {
                    lbRightMinute.Text = (Convert.ToInt32(lbRightMinute.Text) + 1).ToString();
                }
            };
            btnRightSecondUp.MouseLeftButtonUp += delegate
            {
                if (lbRightSecond.Text.ToString() == "59")
                {
                    lbRightSecond.Text = "0";
                }
                else
                {
                    lbRightSecond.Text = (Convert.ToInt32(lbRightSecond.Text) + 1).ToString();
                }
            };

            btnRightYearDown.MouseLeftButtonUp += delegate
            {
                if (lbRightYear.Text.ToString() == "0")
                {
                    lbRightYear.Text = "9999";
                }
                else
                {
                    lbRightYear.Text = (Convert.ToInt32(lbRightYear.Text) - 1).ToString();
                }
            };
            btnRightMonthDown.MouseLeftButtonUp += delegate
            {
                if (lbRightMonth.Text.ToString() == "1")
                {
                    lbRightMonth.Text = "12";
                }
                else
                {
                    lbRightMonth.Text = (Convert.ToInt32(lbRightMonth.Text) - 1).ToString();
                }
            };
            btnRightDayDown.MouseLeftButtonUp += delegate
            {
                if (lbRightDay.Text.ToString() == "1")
                {
                    lbRightDay.Text = "31";
                }
                else
                {
                    lbRightDay.Text = (Convert.ToInt32(lbRightDay.Text) - 1).ToString();
                }
            };
            btnRightHourDown.MouseLeftButtonUp += delegate
            {
                if (lbRightHour.Text.ToString() == "0")
                {
                    lbRightHour.Text = "23";
                }
                else
                {
                    lbRightHour.Text = (Convert.ToInt32(lbRightHour.Text) - 1).ToString();
                }
            };
            btnRightMinuteDown.MouseLeftButtonUp += delegate
            {
                if (lbRightMinute.Text.ToString() == "0")
                {
                    lbRightMinute.Text = "59";
                }
                else
                {
                    lbRightMinute.Text = (Convert.ToInt32(lbRightMinute.Text) - 1).ToString();
                }
            };
            btnRightSecondDown.MouseLeftButtonUp += delegate
            {
                if (lbRightSecond.Text.ToString() == "0")
                {
                    lbRightSecond.Text = "59";
                }
                else
                {
                    lbRightSecond.Text = (Convert.ToInt32(lbRightSecond.Text) - 1).ToString();
                }
            };
            #endregion

            #region 비가동사유
            try
            {
                // Stop reasons are requested only for this work center, because wc_cd is the
                // single filter set on the query object.
                PPZ110 ppz110 = new PPZ110();
                ppz110.wc_cd = wc_cd;
                List<PPZ110> ppz110List = DXProc.Get<PPZ110>(eDB.ERP, eSP.POP_GET_PPZ110, ppz110);

                // A null result leaves cbStop empty. With nothing to select, the save handler
                // always stops at its "no reason selected" check.
                if (ppz110List == null)
                {
                    ppz110List = new List<PPZ110>();
                }
                else
                {
                    for (int i = 0; i < ppz110List.Count; i++)
                    {
                        // Each reason becomes an item whose Tag holds stop_cd and whose Content
                        // holds stop_nm. Save reads the code back from Tag and the name from the
                        // combo text.
                        DevExpress.Xpf.Editors.ComboBoxEditItem item = new DevExpress.Xpf.Editors.ComboBoxEditItem();
                        item.Tag = ppz110List[i].stop_cd;
                        item.Content = ppz110List[i].stop_nm;

                        cbStop.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // A load failure is reported but not rethrown, so the popup still opens, just
                // without any reasons to choose.
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            btnSave.MouseLeftButtonUp += delegate
            {
                try
                {
                    // Saving needs a selected reason. Without one, the user is told and the window
                    // stays open with nothing stored in Tag.
                    if (cbStop.SelectedItem == null)
                    {
                        DXMessageBox.Show("비가동 사유가 선택되지 않았습니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else
                    {
                        PPW100_SM ppw100_sm = new PPW100_SM();
                        // stop_dt records the moment of saving. The stop interval itself comes
                        // from the start and end fields below.
                        ppw100_sm.stop_dt = DateTime.Now;
                        ppw100_sm.wc_cd = wc_cd; 
                        ppw100_sm.mc_cd = mc_cd;
                        ppw100_sm.wo_no = wo_no;
                        ppw100_sm.stop_cd = ((cbStop.SelectedItem as DevExpress.Xpf.Editors.ComboBoxEditItem).Tag).ToString();
                        // Both ends are built from the six text fields. If a field combination is
                        // not a valid date, StringToDateTime shows its own error and rethrows, and
                        // the catch below shows a second message.
                        ppw100_sm.stop_stdt = StringToDateTime(lbLeftYear.Text.ToString(), lbLeftMonth.Text.ToString(), lbLeftDay.Text.ToString(), lbLeftHour.Text.ToString(), lbLeftMinute.Text.ToString(), lbLeftSecond.Text.ToString());
                        ppw100_sm.stop_enddt = StringToDateTime(lbRightYear.Text.ToString(), lbRightMonth.Text.ToString(), lbRightDay.Text.ToString(), lbRightHour.Text.ToString(), lbRightMinute.Text.ToString(), lbRightSecond.Text.ToString());

                        DateTime starttime = ppw100_sm.stop_stdt;
                        DateTime endtime;
                        // The end time is formatted to whole seconds and parsed back into endtime.
                        // The difference is then taken against the start time exactly as parsed.
                        DateTime.TryParse(ppw100_sm.stop_enddt.ToString("yyyy-MM-dd HH:mm:ss"), out endtime);
                        TimeSpan diff_time = endtime - starttime;

                        // For example, a start of 10:15:00 and an end of 11:00:30 give 45.5
                        // minutes. Convert.ToInt32 rounds halves to the nearest even number, so
                        // stop_tm becomes 46. An end before the start gives a negative value, and
                        // nothing here rejects it.
                        double total_time = diff_time.TotalMinutes;

                        ppw100_sm.stop_tm = Convert.ToInt32(total_time);
                        // stop_nm is taken from the combo's displayed text, not from the selected
                        // item's Content.
                        ppw100_sm.stop_nm = (cbStop as DevExpress.Xpf.Editors.ComboBoxEdit).Text.ToString();

                        // The result is handed out through this control's Tag. Reading Tag after
                        // the window closes is the only way this code exposes the saved entry.
                        this.Tag = ppw100_sm;
                        // Closing the window that hosts this control ends the popup.
                        // Window.GetWindow finds that window by walking up from this control.
                        Window.GetWindow(this).Close();
                    }
                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };

            // Closing asks for confirmation and never touches Tag, so a cancelled popup leaves no
            // PPW100_SM behind.
            btnClose.MouseLeftButtonUp += delegate
            {
                try
                {
                    if (DXMessageBox.Show("창을 닫으시겠습니까?", "알림", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Window.GetWindow(this).Close();
                    }
                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            #endregion

            // The keypad targets the start year box first, before the user has focused anything.
            tBox = this.lbLeftYear;
            tBox.Focus();
        }

        /// <summary>
        /// stirng을 날짜로
        /// </summary>
        public DateTime StringToDateTime(string year, string month, string day, string hour, string minute, string second)
        {
            try
            {
                // The parts are joined unpadded into a "year-month-day hour:minute:second" string.
                // DateTime.Parse reads it with the current culture, so a part like month "3" is
                // accepted as it stands.
                string date = year + "-" + month + "-" + day + " " + hour + ":" + minute + ":" + second;
                return DateTime.Parse(date);
            }
            catch (Exception ex)
            {
                // The error is shown here and then rethrown, so the caller's own catch also runs.
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                throw;
            }
        }

        /// <summary>
        /// 숫자패드 돋보기
        /// </summary>
        private void btnNumPadMouseEnter(object sender, MouseEventArgs e)
        {
            // Hover feedback for the digit keys: the cursor becomes a hand and the key turns gray.
            // The leave handler restores the arrow and dark gray.
            this.Cursor = System.Windows.Input.Cursors.Hand;
            (sender as Border).Background = Brushes.Gray;
        }

        /// <summary>
        /// 숫자패드 돋보기 해제
        /// </summary>
        private void btnNumPadMouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            (sender as Border).Background = Brushes.DarkGray;
        }

        /// <summary>
        /// 숫자패드 Clear버튼 돋보기
        /// </summary>
        private void btnBackSpaceMouseEnter(object sender, MouseEventArgs e)
        {
            // The Clear key uses a darker red while hovered. The leave handler restores the
            // lighter red.
            this.Cursor = System.Windows.Input.Cursors.Hand;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(231, 31, 31));
        }

        /// <summary>
        /// 숫자패드 Clear버튼 돋보기 해제
        /// </summary>
        private void btnBackSpaceMouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
        }

        /// <summary>
        /// 숫자패드 CE버튼 돋보기
        /// </summary>
        private void btnClearMouseEnter(object sender, MouseEventArgs e)
        {
            // The CE key uses a darker orange while hovered. The leave handler restores the
            // lighter orange.
            this.Cursor = System.Windows.Input.Cursors.Hand;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(226, 122, 19));
        }

        /// <summary>
        /// 숫자패드 CE버튼 돋보기 해제
        /// </summary>
        private void btnClearMouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            (sender as Border).Background = new SolidColorBrush(Color.FromRgb(254, 149, 44));
        }
        /// <summary>
        /// 숫자패드
        /// </summary>
        private void btnNumPadClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The clicked key is identified by its Label's content. "←" removes the last
                // character and does nothing on an empty box.
                if (((sender as Border).Child as Label).Content.ToString() == "←")
                {
                    if (tBox.Text.Length > 0)
                    {
                        tBox.Text = tBox.Text.Substring(0, tBox.Text.Length - 1);
                    }
                }
                else if (((sender as Border).Child as Label).Content.ToString() == "CLR")
                {
                    // CLR empties the box. The digit branch below is the only one that converts
                    // the text, so an empty box stays empty until a digit is pressed.
                    tBox.Text = "";
                }
                else if (((sender as Border).Child as Label).Content.ToString() == ".")
                {
                    // A decimal point is appended only if the text has none yet; a second one only
                    // shows a warning.
                    if (tBox.Text.IndexOf(".") >= 0)
                    {
                        DXMessageBox.Show("소수점은 한번만 입력할 수 있습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        tBox.Text = tBox.Text + ".";
                    }
                }
                else
                {
                    // Any other key appends its label text. The result is first cut to the box's
                    // MaxLength and then capped at the maximum stored in the box's Tag.
                    tBox.Text = tBox.Text + ((sender as Border).Child as Label).Content;

                    if (tBox.Text.Length > (tBox).MaxLength)
                    {
                        tBox.Text = tBox.Text.Substring(0, tBox.MaxLength);
                    }
                    // For example, with Tag 12 and text "1", pressing 3 gives "13". Since 12 is
                    // less than 13, the text is replaced by "12".
                    if (Convert.ToInt32(tBox.Tag) < Convert.ToInt32(tBox.Text))
                    {
                        tBox.Text = tBox.Tag.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focusing a box makes it the keypad's target and highlights it in yellow.
            tBox = (sender as TextBox);
            tBox.Background = Brushes.Yellow;
        }

        /// <summary>
        /// Only the highlight is reset here. tBox keeps pointing at this box, so the keypad goes on
        /// editing it until another box gains focus.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).Background = Brushes.White;
        }
        #endregion
    }
}
