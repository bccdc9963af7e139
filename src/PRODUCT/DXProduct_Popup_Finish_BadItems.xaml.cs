/*
 * Builds one numbered bad-item row: a combo box of bad codes and a count box with down and up
 * buttons. The parameterized constructor shows the row number and wires hover colors and count
 * changes. It then lists each QMB300 entry in cbBadItems, with bad_nm as the text and bad_cd in
 * Tag.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Popup_Finish_BadItems.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Popup_Finish_BadItems : UserControl
    {
        /// <summary>
        /// Only loads the XAML; no handlers or items are set up.
        /// </summary>
        public DXProduct_Popup_Finish_BadItems()
        {
            InitializeComponent();
        }

        public DXProduct_Popup_Finish_BadItems(int no, List<QMB300> item)
        {
            InitializeComponent();

            lbNo.Content = no.ToString();

            btnDown.MouseEnter += (s, e) => { (s as Border).Background = Brushes.Gray; };
            btnDown.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    // An empty count is treated as 0; non-numeric text makes Convert.ToInt32 throw
                    // and shows the error box.
                    if (tbCount.Text == "") tbCount.Text = "0";

                    int num = Convert.ToInt32(tbCount.Text) - 1;

                    // The count never goes below zero: "3" becomes "2", but "0" stays "0".
                    if (num < 0)
                    {
                        tbCount.Text = "0";
                    }
                    else
                    {
                        tbCount.Text = num.ToString();
                    }

                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            btnDown.MouseLeave += (s, e) => { (s as Border).Background = Brushes.LightGray; };

            btnUp.MouseEnter += (s, e) => { (s as Border).Background = Brushes.Gray; };
            btnUp.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    // Up has no upper limit; empty text starts from 0, so the first press gives
                    // "1".
                    if (tbCount.Text == "") tbCount.Text = "0";

                    int num = Convert.ToInt32(tbCount.Text) + 1;

                    tbCount.Text = num.ToString();

                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            btnUp.MouseLeave += (s, e) => { (s as Border).Background = Brushes.LightGray; };

            // Here the clear button gets only hover colors: a darker red while the pointer is over
            // it, and a brighter red after it leaves.
            btnClear.MouseEnter += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(234, 39, 40)); };
            btnClear.MouseLeave += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56)); };

            try
            {
                // The handlers above are already attached, so with a null list the row still works
                // but the combo box stays empty after the error message.
                if (item == null)
                {
                    DXMessageBox.Show("불량코드 조회에 실패했습니다.\n창을 닫은 후 다시 시도해 주세요.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                if (item.Count > 0)
                {
                    // Entries are appended to any items already in cbBadItems; an empty list adds
                    // none.
                    for (int i = 0; i < item.Count; i++)
                    {
                        ComboBoxEditItem cbi = new ComboBoxEditItem();
                        cbi.Tag = item[i].bad_cd;
                        cbi.Content = item[i].bad_nm;
                        cbBadItems.Items.Add(cbi);
                    }
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
