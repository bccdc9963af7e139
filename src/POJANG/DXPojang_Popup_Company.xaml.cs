/*
 * Builds a customer picker. On construction it loads customer rows through DXProc.Get, adds one
 * DXPojang_Popup_CompanyList tile per row to _wrapPanel, and keeps the same tiles in dxCompanyList
 * for filtering. Typing in _searchBox, or clicking a button that appends its label text, filters
 * the tiles by initial consonants, and an empty box shows all tiles again. Clicking a tile copies
 * its code and name into the cust_cd and cust_nm labels and closes the host window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;

namespace RENVILIO.POJANG
{
    public partial class DXPojang_Popup_Company : UserControl
    {
        /// <summary>
        /// Holds every tile created in mGetBCV190, in load order, and the search handler walks this
        /// list rather than _wrapPanel.Children.
        /// </summary>
        readonly List<DXPojang_Popup_CompanyList> dxCompanyList = new List<DXPojang_Popup_CompanyList>();

        public DXPojang_Popup_Company()
        {
            InitializeComponent();

            // Empty text resets every tile to Visible, because searchWord ignores an empty word
            // and would otherwise leave tiles hidden by the previous filter.
            _searchBox.EditValueChanged += (s, e) =>
                {
                    try
                    {
                        if ((s as DevExpress.Xpf.Editors.TextEdit).Text == "")
                        {
                            for (int i = 0; i < dxCompanyList.Count; i++)
                            {
                                dxCompanyList[i].Visibility = Visibility.Visible;
                            }
                        }
                        else
                        {
                            // Each tile sets its own visibility, so typing ㄱ keeps only tiles
                            // whose name has a syllable starting with ㄱ.
                            for (int i = 0; i < dxCompanyList.Count; i++)
                            {
                                dxCompanyList[i].searchWord((s as DevExpress.Xpf.Editors.TextEdit).Text);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                };
            
            btnClear.MouseEnter += (s, e) => { this.Cursor = Cursors.Hand; (s as Border).Background = new SolidColorBrush(Color.FromRgb( 219, 75, 63)); };
            // Setting Text to empty raises EditValueChanged, which makes every tile visible again.
            btnClear.MouseLeftButtonUp += (s, e) => { _searchBox.Text = ""; };
            btnClear.MouseLeave += (s, e) => { this.Cursor = Cursors.Arrow; (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56)); };

            btnSelectAll.MouseEnter += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(230, 230, 230)); };
            // Closes the window without writing cust_cd or cust_nm, so those labels keep what they
            // held before.
            btnSelectAll.MouseLeftButtonUp += (s, e) => { Window.GetWindow(this).Close(); };
            btnSelectAll.MouseLeave += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(241, 241, 241)); };

            btnClose.MouseEnter += (s, e) => { (s as Border).Background = Brushes.Gray; };
            btnClose.MouseLeftButtonUp += (s, e) => { Window.GetWindow(this).Close(); };
            btnClose.MouseLeave += (s, e) => { (s as Border).Background = Brushes.DarkGray; };

            // Loading runs last, so if it fails a message box appears but the buttons and search
            // box are already wired.
            mGetBCV190();
        }

        private void mGetBCV190()
        {
            try
            {
                BCV190 _entity = new BCV190();
                List<BCV190> _item = DXProc.Get<BCV190>(eDB.ERP, eSP.POP_GET_BCV190, _entity);

                // 거래처
                foreach (BCV190 item in _item)
                {
                    DXPojang_Popup_CompanyList dxCompany = new DXPojang_Popup_CompanyList();
                    // The customer code is kept in Tag, and panel_MouseLeftButtonUp reads it back
                    // from there on click.
                    dxCompany.Tag = item.cust_cd;
                    dxCompany.lbCompanyName.Content = item.cust_nm;
                    dxCompany.MouseLeftButtonUp += new MouseButtonEventHandler(panel_MouseLeftButtonUp);
                    dxCompany.Margin = new Thickness(5, 0, 5, 10);

                    _wrapPanel.Children.Add(dxCompany);

                    // If an exception stops this loop midway, the tiles added so far stay both on
                    // screen and in this list.
                    dxCompanyList.Add(dxCompany);
                }
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Shared click handler for all tiles: copies the clicked tile's Tag and label text into
        /// cust_cd and cust_nm, then closes the window, leaving the chosen customer in those
        /// labels.
        /// </summary>
        private void panel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            cust_cd.Content = (sender as DXPojang_Popup_CompanyList).Tag.ToString();
            cust_nm.Content = (sender as DXPojang_Popup_CompanyList).lbCompanyName.Content.ToString();

            Window.GetWindow(this).Close();
        }

        private void btnChosung_MouseEnter(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand; 
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(6, 60, 120));
        }

        private void btnChosung_MouseLeftButtonUp(object s, MouseButtonEventArgs e)
        {
            // Appends the clicked button's label text to the search box, which raises
            // EditValueChanged and filters the tiles again with the longer word.
            _searchBox.Text += ((s as Border).Child as Label).Content;
        }

        private void btnChosung_MouseLeave(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow; 
            (s as Border).Background = new SolidColorBrush(Color.FromRgb( 3, 78, 162));
        }
    }
}
