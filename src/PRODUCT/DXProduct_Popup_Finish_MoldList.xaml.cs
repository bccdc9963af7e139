/*
 * Shows a popup for picking a mold for an item. The constructor takes an item id and queries the
 * ERP stored procedure with the first five characters of that id. It adds one clickable tile per
 * returned row to a wrap panel and also keeps the tiles in a list for filtering. Typing in the
 * search box, or pressing the initial-consonant buttons that append their label text to it, leaves
 * visible only the tiles whose mold id contains that text. Clicking a tile copies its id and name
 * into this control's own md_id and md_nm labels and closes the host window.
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
    public partial class DXProduct_Popup_Finish_MoldList : UserControl
    {
        public string _itm_id = "";

        /// <summary>
        /// Holds the same tiles that are added to _wrapPanel, so the search handler can walk them
        /// directly; it is filled only by mGetMMS100.
        /// </summary>
        List<DXProduct_Popup_Finish_MoldList_Items> dxMoldList = new List<DXProduct_Popup_Finish_MoldList_Items>();

        public DXProduct_Popup_Finish_MoldList(string itm_id)
        {
            InitializeComponent();

            _itm_id = itm_id;

            // Runs before the search handler is attached, so all loaded tiles start visible and
            // unfiltered.
            mGetMMS100();

            //닫기
            this.btnClose.MouseEnter += new MouseEventHandler((s, e) =>
            {
                (s as Border).Background = Brushes.Gray;

            });
            btnClose.MouseLeftButtonUp += (s, e) =>
            {
                // Closing here picks nothing, so md_id and md_nm keep whatever they already held.
                Window.GetWindow(this).Close();

            };
            this.btnClose.MouseLeave += new MouseEventHandler((s, e) =>
            {
                (s as Border).Background = Brushes.DarkGray;

            });

            //검색단어 있을 경우
            this._searchBox.EditValueChanged += (s, e) =>
            {
                try
                {
                    // Empty text shows every tile again; searchWord("") would give the same
                    // result, since every string contains the empty string.
                    if ((s as TextEdit).Text == "")
                    {
                        for (int i = 0; i < dxMoldList.Count; i++)
                        {
                            dxMoldList[i].Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < dxMoldList.Count; i++)
                        {
                          // The filter is a case-sensitive substring test on the mold id only,
                          // never the name; e.g. typing "12" keeps "A123" visible and collapses
                          // "B45".
                          dxMoldList[i].searchWord((s as TextEdit).Text);
                        }

                    }

                }
                catch (Exception ex)
                {
                    DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            };

            //검색지우기
            this.btnClear.MouseEnter += new MouseEventHandler((s, e) =>
            {
                this.Cursor = Cursors.Hand;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(219, 75, 63));

            });
            btnClear.MouseLeftButtonUp += (s, e) =>
            {
                // Setting Text raises EditValueChanged, which takes the empty-text branch and
                // makes all tiles visible again.
                _searchBox.Text = "";
            };
            this.btnClear.MouseLeave += new MouseEventHandler((s, e) =>
            {
                this.Cursor = Cursors.Arrow;
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(253, 55, 56));

            });

        }

        void mGetMMS100()
        {
            try
            {
                MMS100 _args = new MMS100();
                // An id of "ABCDE-01" queries with "ABCDE"; an id shorter than five characters
                // makes Substring throw, which the catch below reports, and no tiles are added.
                _args.itm_id = _itm_id.Substring(0, 5);

                List<MMS100> List = DXProc.Get<MMS100>(eDB.ERP, eSP.POP_GET_MMS100, _args);
                foreach (MMS100 MMS in List)
                {
                    DXProduct_Popup_Finish_MoldList_Items panel = new DXProduct_Popup_Finish_MoldList_Items();

                    panel.md_id.Content = MMS.md_id;
                    panel.md_nm.Content = MMS.md_nm;

                    // Each tile shares the same click handler, which receives the tile itself as
                    // sender.
                    panel.MouseLeftButtonUp += panel_MouseLeftButtonUp;
                    panel.Margin = new Thickness(5, 0, 5, 10);
                    _wrapPanel.Children.Add(panel);
                    dxMoldList.Add(panel);

                }

            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

        }

        void panel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The choice is left in this control's labels rather than returned, so it is still
            // readable after the host window closes.
            this.md_id.Content = (sender as DXProduct_Popup_Finish_MoldList_Items).md_id.Content;
            this.md_nm.Content = (sender as DXProduct_Popup_Finish_MoldList_Items).md_nm.Content;
            Window.GetWindow(this).Close();
        }

        /// <summary>
        /// Shared by every initial-consonant button; the sender must be a Border, and the leave
        /// handler restores the lighter blue.
        /// </summary>
        private void btnChosung_MouseEnter(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(6, 60, 120));
        }


        // 초성자음버튼 왼쪽마우스 업
        private void btnChosung_MouseLeftButtonUp(object s, MouseButtonEventArgs e)
        {
            // Appends the button's label text, which re-runs the filter through EditValueChanged;
            // e.g. "A" followed by a button labelled "1" gives "A1".
            this._searchBox.Text += ((s as Border).Child as Label).Content;
        }

        // 초성자음버튼 마우스 리브
        private void btnChosung_MouseLeave(object s, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            (s as Border).Background = new SolidColorBrush(Color.FromRgb(3, 78, 162));
        }
    }

    public partial class DXProduct_Popup_Finish_MoldList_Items : UserControl
    {

        public DXProduct_Popup_Finish_MoldList_Items()
        {
            InitializeComponent();

            // Hover darkens the tile and leave restores its light colour; btnMold must be a Border
            // for the casts.
            this.btnMold.MouseEnter += new MouseEventHandler((s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(165, 215, 222));

            });
            this.btnMold.MouseLeave += new MouseEventHandler((s, e) =>
            {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(200, 241, 247));

            });

        }

        /// <summary>
        /// Collapses this tile unless its md_id text contains word; any exception, such as
        /// md_id.Content being null, is shown in a message box and leaves the visibility unchanged.
        /// </summary>
        public void searchWord(string word)
        {
            try
            {
                if ( this.md_id.Content.ToString().Contains(word))
                {
                    this.Visibility= System.Windows.Visibility.Visible;
                }
                else
                {
                    this.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

        }
    }
}
