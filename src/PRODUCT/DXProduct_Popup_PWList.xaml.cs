/*
 * Lists the production result records of a work order and lets the user pick one before opening
 * the process-move print view. The constructor wires the buttons first, then fetches rows for the
 * work order and adds one row control per record to _sp, or a red notice when nothing comes back.
 * Clicking a row greys it, whitens the others, and stores its pw_no and ok_qty in fields that the
 * first print button requires. The second print button ignores the selection and passes empty
 * strings instead. Each print button shows the print view modally and closes this popup once it
 * returns.
 */
using DevExpress.Xpf.Core;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RENVILIO.PRODUCT
{
    public partial class DXProduct_Popup_PWList : UserControl
    {
        /// <summary>
        /// Every row control, kept so that a click can reset the other rows' backgrounds.
        /// </summary>
        List<DXProduct_Popup_PWList_Items> itemsList = new List<DXProduct_Popup_PWList_Items>(); 
        /// <summary>
        /// Stays empty until a row is clicked, and the empty string is what the first print button
        /// tests for.
        /// </summary>
        string pw_no = "";
        /// <summary>
        /// Set together with pw_no from the clicked row's ok_qty label text.
        /// </summary>
        string ok_qty = "";

        public DXProduct_Popup_PWList(string wo_no, string prc_cd, string itm_nm, string mc_cd, string ref_wono)
        {
            InitializeComponent();

            this.btnShowPrintGongjung.MouseLeftButtonUp += (s, e) =>
            {
                // pw_no 선택여부
                if (pw_no == "")
                {
                    DXMessageBox.Show("실적번호를 선택하세요.", "알림", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Passes the selected result number and quantity, and is 620 high against 720 for
                // the second button.
                DXWindow Win = new DXWindow()
                {
                    Width = 1024,
                    Height = 620,
                    Title = "공정이동표 출력",
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    Content = new DXProduct_PrintGongjung(wo_no, pw_no, mc_cd, itm_nm, ok_qty, ref_wono)
                };
                Win.ShowDialog();

                // ShowDialog blocks, so this popup closes only after the print window has been
                // closed.
                Window.GetWindow(this).Close();

            };

            this.btnShowPrintGongjung2.MouseLeftButtonUp += (s, e) =>
            {
                DXWindow Win = new DXWindow()
                {
                    Width = 1024,
                    Height = 720,
                    Title = "공정이동표 출력",
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    Content = new DXProduct_PrintGongjung(wo_no, "", mc_cd, itm_nm, "", ref_wono)
                };
                Win.ShowDialog();

                Window.GetWindow(this).Close();

            };

            this.btnClose.MouseLeftButtonUp += (s, e) =>
            {
                Window.GetWindow(this).Close();

            };

            try
            {
                PPC100_SM _args = new PPC100_SM();
                _args.wo_no = wo_no;
                _args.start_dt = DateTime.Now;
                _args.end_dt = DateTime.Now;

                List<PPC100_SM> List = DXProc.Get<PPC100_SM>(eDB.ERP, eSP.POP_GET_PPC100_SM, _args);
                // With no records, a notice replaces the list and no rows can be clicked, so the
                // first print button can only warn.
                if (List == null || List.Count == 0)
                {
                    Label label = new Label()
                    {
                        Content = "해당 작업지시의 생산실적번호가 존재하지 않습니다.",
                        Foreground = Brushes.Red,
                        FontSize = 15,
                        HorizontalAlignment = HorizontalAlignment.Center,
                    };
                    _sp.Children.Add(label);
                    return;
                }
                
                for (int i = 0; i < List.Count; i++)
                {
                    DXProduct_Popup_PWList_Items _items = new DXProduct_Popup_PWList_Items();

                    _items.pw_no.Content = List[i].pw_no;
                    _items.work_dt.Content = List[i].work_dt;
                    _items.fr_tm.Content = List[i].fr_tm;
                    _items.to_tm.Content = List[i].to_tm;
                    _items.ok_qty.Content = List[i].ok_qty;

                    // Each row gets its own handler, and the sender is the clicked row.
                    _items.MouseLeftButtonUp += (s, e) =>
                    {
                        
                        for (int j = 0; j < itemsList.Count; j++)
                        {
                            // Every row, the clicked one included, is reset to white, and then
                            // only the clicked row is set to Gray, the marker the row's hover
                            // handlers check.
                            itemsList[j].gridBackground.Background = Brushes.White;
                            
                        }
                        (s as DXProduct_Popup_PWList_Items).gridBackground.Background = Brushes.Gray;
                        pw_no= (s as DXProduct_Popup_PWList_Items).pw_no.Content.ToString();
                        // Reads the label text as it was set from the record, so the print view
                        // receives the same string shown in the row.
                        ok_qty= (s as DXProduct_Popup_PWList_Items).ok_qty.Content.ToString();
                    };

                    itemsList.Add(_items);
                    _sp.Children.Add(_items);
                    
                    
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
        }
    }

    public partial class DXProduct_Popup_PWList_Items : UserControl
    {
        public DXProduct_Popup_PWList_Items()
        {
            InitializeComponent();

            this.MouseEnter += (s, e) => {
                // Compared by reference with the Gray brush set on click, so a selected row keeps
                // its grey while hovered while other rows darken to DarkGray.
                if(gridBackground.Background != Brushes.Gray)
                gridBackground.Background = Brushes.DarkGray;
            };

            this.MouseLeave += (s, e) => {
                if(gridBackground.Background != Brushes.Gray)
                { 
                // Only unselected rows return to white on leave, so the selection highlight
                // survives the mouse moving away.
                gridBackground.Background = Brushes.White;
                }
                
            };

        }
    }

    /// <summary>
    /// Plain holder pairing a check flag with a display name.
    /// </summary>
    class combobox
    {
        public bool IsChecked { get; set; }
        public string Name { get; set; }
    }

}
