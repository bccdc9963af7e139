/*
 * Shows one SDB150 item as a card. The constructor copies its packing quantity, customer,
 * remaining order quantity, item code and name into labels, then wires click and hover handlers.
 * The isOpen flag is shared between the control's own click handler, which reveals gridView, and
 * borderView_MouseLeftButtonUp, which collapses it while isOpen is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using RENVILIO.ENTITIES;
namespace RENVILIO.POJANG
{
    /// <summary>
    /// DXPojang_Items.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXPojang_Items : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Flips on every left-button release over the control; gridView is only made visible when
        /// it was false.
        /// </summary>
        bool isOpen = false;
        public SDB150 sdb150 = null;
        public DXPojang_Items() { InitializeComponent(); }
        public DXPojang_Items(SDB150 item)
        {
            this.InitializeComponent();
            try
            {
                // Writes 0 back into the passed item itself, so the subtraction below and later
                // readers of sdb150 see a value.
                if(!item._total_qty.HasValue) item._total_qty = 0;
                sdb150 = item;
                pck_qty.Content = string.Format("{0:#,##0}", item.pck_qty); 
                cust_nm.Content = item.cust_nm;
                // Shows what is left to pack: so_qty 100 and _total_qty 30 display as 70, and a
                // larger total gives a negative figure.
                so_qty.Content = string.Format("{0:#,##0}", item.so_qty - item._total_qty);
                itm_cd.Content = item.itm_cd;
                itm_nm.Content = item.itm_nm;
                this.MouseLeftButtonUp += (s, e) =>
                {
                    if (!isOpen)
                    {
                        gridView.Visibility = Visibility.Visible;
                        isOpen = !isOpen;
                    }
                    else { isOpen = !isOpen; }
                };
                // Hover shows a darker shade and hand cursor; leaving restores the base colour and
                // arrow.
                this.btnFinishPojang.MouseEnter += (s, e) =>
                {
                    this.Cursor = System.Windows.Input.Cursors.Hand;
                    (s as Border).Background = new SolidColorBrush(Color.FromRgb(20, 162, 0));
                };
                this.btnFinishPojang.MouseLeave += (s, e) =>
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    (s as Border).Background = new SolidColorBrush(Color.FromRgb(22, 188, 0));
                };
                this.btnCanclePojang.MouseEnter += (s, e) =>
                {
                    this.Cursor = System.Windows.Input.Cursors.Hand;
                    (s as Border).Background = new SolidColorBrush(Color.FromRgb(234, 39, 40));
                };
                this.btnCanclePojang.MouseLeave += (s, e) =>
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));
                };
            }
            catch (System.Exception ex)
            {
                // Setup failures are shown here instead of thrown, so the control still exists
                // with whatever was set.
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void borderView_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (isOpen) { gridView.Visibility = System.Windows.Visibility.Collapsed; }
        }
    }
}
