/*
 * A row control for entering one defect: it shows a row number, a defect-type combo box filled
 * from QM200 rows, and a count box with up and down buttons. The parameterless constructor only
 * loads the XAML and attaches no handlers or items. The two-argument constructor wires the buttons
 * first and then fills cbBadItems, so a missing list still leaves the counter working.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using DevExpress.Xpf.Editors;
using RENVILIO.ENTITIES;

namespace RENVILIO.POJANG
{
    public partial class DXPojang_Popup_Finish_BadItems : UserControl
    {
        public DXPojang_Popup_Finish_BadItems()
        {
            InitializeComponent();
        }

        public DXPojang_Popup_Finish_BadItems(int no, List<QM200> item)
        {
            InitializeComponent();

            lbNo.Content = no.ToString();

            #region ================================================== 버튼 MouseEvent ==============================================

            btnDown.MouseEnter += (s, e) => { (s as Border).Background = Brushes.Gray; };
            btnDown.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    // An empty count is treated as 0 before decrementing.
                    if (tbCount.Text == "")
                        tbCount.Text = "0";

                    // The count is clamped at 0, so from 0 the result -1 is replaced by 0. Text
                    // that is not a whole number makes Convert.ToInt32 throw, and the catch shows
                    // a message box and leaves the text unchanged.
                    int n = Convert.ToInt32(tbCount.Text) - 1;
                    if (n < 0)
                        tbCount.Text = "0";
                    else 
                        tbCount.Text = n.ToString();
                }
                catch (Exception ex)
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " +ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            btnDown.MouseLeave += (s, e) => { (s as Border).Background = Brushes.LightGray; };

            btnUp.MouseEnter += (s, e) => { (s as Border).Background = Brushes.Gray; };
            btnUp.MouseLeftButtonUp += (s, e) =>
                {
                    try
                    {
                        if (tbCount.Text == "")
                            tbCount.Text = "0";

                        // There is no upper limit here, so 4 simply becomes 5, and the same
                        // empty-as-0 and non-number rules as btnDown apply.
                        int n = Convert.ToInt32(tbCount.Text) + 1;
                        tbCount.Text = n.ToString();
                    }
                    catch (Exception ex)
                    {
                        DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                };
            btnUp.MouseLeave += (s, e) => { (s as Border).Background = Brushes.LightGray; };

            // Hover switches btnClear between a darker red and its normal red.
            btnClear.MouseEnter += (s, e) => { (s as Border).Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb( 234, 39, 40)); };
            btnClear.MouseLeave += (s, e) => { (s as Border).Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb( 253, 55, 56)); };

            #endregion ===============================================================================================================

            try
            {
                // A null list means the defect code lookup failed. The message box appears and the
                // combo box stays empty, while the button handlers attached above remain active.
                if (item == null)
                {
                    DevExpress.Xpf.Core.DXMessageBox.Show("불량코드 조회에 실패했습니다.\n창을 닫은 후 다시 시도해 주세요.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if( item.Count > 0)
                {
                    for(int i = 0; i < item.Count; i++)
                    {
                        // Each entry shows the row's title and carries base_cd in Tag, in list
                        // order, so the selected item's Tag gives the defect code.
                        ComboBoxEditItem _item = new ComboBoxEditItem();
                        _item.Content = item[i].title;
                        _item.Tag = item[i].base_cd;

                        cbBadItems.Items.Add( _item);
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
