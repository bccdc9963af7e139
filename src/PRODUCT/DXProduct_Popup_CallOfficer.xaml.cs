/*
 * Shows a call popup in which the user picks a category, a reason and a department, then submits
 * them as an andon status record. The constructor stores the machine name in sCategory, wires the
 * hover and click handlers, and fills the category and department panels with button items loaded
 * from the POP database. Clicking a category loads that category's reasons into the reason panel.
 * Clicking a reason or a department stores its label text and highlights the clicked item. The
 * call button sends sCategory, sReason and sDepart through PAS_SET, and on a result of 1 it swaps
 * this window for a waiting window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Popup_CallOfficer.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Popup_CallOfficer : UserControl
    {
        #region 필드

        // 분류 리스트
        private List<DXProduct_Popup_CallOfficer_Items> categoryList =
            new List<DXProduct_Popup_CallOfficer_Items>();

        // 유형 리스트
        private List<DXProduct_Popup_CallOfficer_Items> reasonList =
            new List<DXProduct_Popup_CallOfficer_Items>();

        // 부서 리스트
        private List<DXProduct_Popup_CallOfficer_Items> departList =
            new List<DXProduct_Popup_CallOfficer_Items>();

        // 선택한 분류
        private string sCategory = "";

        // 선택한 유형
        private string sReason = "";

        // 선택한 부서
        private string sDepart = "";

        #endregion

        #region 생성자

        /// <summary>
        /// 기본 생성자
        /// </summary>
        /// <param name="mc_nm"> 설비 </param>
        public DXProduct_Popup_CallOfficer(string mc_nm)
        {
            InitializeComponent();

            // The machine name passed in is what is later sent as the category value; clicking a
            // category item only loads reasons and never changes it.
            sCategory = mc_nm;

            // 호출 이벤트
            btnCall.MouseEnter += (s, e) => ((Border) s).Background =
                new SolidColorBrush(Color.FromRgb(20, 162, 0));
            // On hover the call button turns a darker green, and it returns to the lighter green
            // when the mouse leaves.
            btnCall.MouseLeftButtonUp += btnCallClick;
            btnCall.MouseLeave += (s, e) => ((Border) s).Background =
                new SolidColorBrush(Color.FromRgb(22, 188, 0));

            // 닫기 이벤트
            btnClose.MouseEnter += (s, e) => ((Border) s).Background
                = Brushes.Gray;
            btnClose.MouseLeftButtonUp += (s, e) =>
            {
                // The hosting window closes only after the user answers Yes.
                if (DevExpress.Xpf.Core.DXMessageBox.Show(
                    "창을 닫으시겠습니까?",
                    "알림",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question)
                    == MessageBoxResult.Yes)
                {
                    Window.GetWindow(this).Close();
                }
            };
            btnClose.MouseLeave += (s, e) => ((Border) s).Background = Brushes.DarkGray;


            #region === 콤보 박스 데이터 가져오기 ====

            // 상황표지 분류
            try
            {
                P_AndonCategory PAC = new P_AndonCategory();
                List<P_AndonCategory> PAC_list = DXProc.Get<P_AndonCategory>(
                    eDB.POP, eSP.PAC_GET, PAC);

                // A null result is treated as an empty list, so the category panel simply stays
                // empty.
                if (PAC_list == null)
                    PAC_list = new List<P_AndonCategory>();

                // One item is prepared ahead of the loop. Each pass fills and adds the current
                // item, then creates the next one with a left margin of 10. For example, three
                // categories give margins of 0, 10 and 10, plus a fourth item that is never added.
                DXProduct_Popup_CallOfficer_Items items = new DXProduct_Popup_CallOfficer_Items();

                for (int i = 0; i < PAC_list.Count; i++)
                {
                    items.btnItem.MouseLeftButtonUp += CategoryClick;
                    // The Tag holds the category index, which CategoryClick converts back to an
                    // int.
                    items.btnItem.Tag = PAC_list[i].PAC_Idx;
                    items.lbItem.Content = PAC_list[i].PAC_Name;

                    spCategory.Children.Add(items);
                    categoryList.Add(items);

                    items = new DXProduct_Popup_CallOfficer_Items()
                    {
                        Margin = new Thickness(10, 0, 0, 0)
                    };
                }
            }
            catch {}

            // 상황표지 부서
            try
            {
                P_AndonDepart PAD = new P_AndonDepart();
                List<P_AndonDepart> PAD_list = DXProc.Get<P_AndonDepart>(
                    eDB.POP, eSP.PAD_GET, PAD);

                // Unlike the category step, a null result here returns from the constructor.
                // Because this is the last step, nothing else is skipped.
                if (PAD_list == null)
                    return;

                DXProduct_Popup_CallOfficer_Items items = new DXProduct_Popup_CallOfficer_Items();

                for (int i = 0; i < PAD_list.Count; i++)
                {
                    items.btnItem.MouseLeftButtonUp += DepartClick;
                    // The Tag holds the department code, but DepartClick reads the label text
                    // instead.
                    items.btnItem.Tag = PAD_list[i].PAD_Code;
                    items.lbItem.Content = PAD_list[i].PAD_Name;

                    spDepart.Children.Add(items);
                    departList.Add(items);

                    items = new DXProduct_Popup_CallOfficer_Items()
                    {
                        Margin = new Thickness(10, 0, 0, 0)
                    };
                }
            }
            catch {}

            #endregion
        }

        #endregion

        #region 콤보 박스 선택

        /// <summary>
        /// 분류 선택 이벤트
        /// </summary>
        private void CategoryClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                #region ==== UI 설정 ====

                // Clearing both the panel and the list first drops the previous category's
                // reasons, so reasonList holds only the items on screen. sReason still keeps the
                // last text chosen.
                spReason.Children.Clear();
                reasonList.Clear();

                // Every category item is reset to dark blue, and then only the clicked border is
                // set to orange.
                for (int i = 0; i < categoryList.Count; i++)
                {
                    categoryList[i].btnItem.Background =
                        new SolidColorBrush(Color.FromRgb(1, 50, 82));
                }

                ((Border) sender).Background =
                    new SolidColorBrush(Color.FromRgb(254, 149, 44));

                #endregion


                #region === 상황표지 유형 GET ====

                P_AndonReason PAR = new P_AndonReason();

                // A Tag that cannot convert to an int throws, and the empty catch swallows the
                // error, leaving the reason panel empty.
                PAR.PAC_Idx = Convert.ToInt32(
                    ((Border)sender).Tag);

                List<P_AndonReason> PAR_list = DXProc.Get<P_AndonReason>(
                    eDB.POP, eSP.PAR_GET, PAR);

                // A null reason list leaves the reason panel empty.
                if (PAR_list == null)
                    return;

                DXProduct_Popup_CallOfficer_Items items =
                    new DXProduct_Popup_CallOfficer_Items();

                for (int i = 0; i < PAR_list.Count; i++)
                {
                    // Reason items get no Tag, because ReasonClick takes the label text.
                    items.btnItem.MouseLeftButtonUp += ReasonClick;
                    items.lbItem.Content = PAR_list[i].PAR_Name;

                    spReason.Children.Add(items);
                    reasonList.Add(items);

                    items = new DXProduct_Popup_CallOfficer_Items()
                    {
                        Margin = new Thickness(10, 0, 0, 0)
                    };
                }

                #endregion
            }
            catch {}
        }

        /// <summary>
        /// 유형 선택 이벤트
        /// </summary>
        private void ReasonClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // UI 설정
                sReason = (((Border) sender).Child as Label).Content.ToString();

                for (int i = 0; i < reasonList.Count; i++)
                {
                    reasonList[i].btnItem.Background =
                        new SolidColorBrush(Color.FromRgb(1, 50, 82));
                }

                ((Border)sender).Background =
                    new SolidColorBrush(Color.FromRgb(254, 149, 44));
            }
            catch {}
        }

        /// <summary>
        /// 부서 선택 이벤트
        /// </summary>
        private void DepartClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The department is sent by its displayed name, not by the code stored in the Tag.
                sDepart = (((Border) sender).Child as Label).Content.ToString();

                for (int i = 0; i < departList.Count; i++)
                {
                    departList[i].btnItem.Background =
                        new SolidColorBrush(Color.FromRgb(1, 50, 82));
                }

                ((Border)sender).Background =
                    new SolidColorBrush(Color.FromRgb(254, 149, 44));
            }
            catch {}
        }
        #endregion

        #region 호출

        /// <summary>
        /// 호출 버튼 이벤트
        /// </summary>
        private void btnCallClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                P_AndonStatus PAS = new P_AndonStatus();
                PAS.category    = sCategory;
                PAS.reason      = sReason;
                PAS.depart      = sDepart;

                // Any selection the user never made is sent as an empty string. Only a result of 1
                // continues; any other value does nothing and shows no message.
                int result = DXProc.Set<P_AndonStatus>(
                    eDB.POP, eSP.PAS_SET, PAS);

                // 정상 실행
                if (result == 1)
                {
                    // The waiting window is a borderless 600 by 350 window centred on the screen,
                    // and it shows the three selected values.
                    DevExpress.Xpf.Core.DXWindow win = new DevExpress.Xpf.Core.DXWindow();
                    DXProduct_Popup_CallOfficer_Waiting content =
                        new DXProduct_Popup_CallOfficer_Waiting(
                            sCategory, sReason, sDepart);

                    win.Width               = 600;
                    win.Height              = 350;
                    win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    win.WindowStyle         = WindowStyle.None;
                    win.Content             = content;

                    // This popup's window closes first, and then ShowDialog blocks until the
                    // waiting window is closed.
                    Window.GetWindow(this).Close();
                    win.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the stored procedure call or from building the window are
                // reported in an error box. This differs from the selection handlers, which ignore
                // errors silently.
                DevExpress.Xpf.Core.DXMessageBox.Show(
                    "ERROR: " + ex.Message,
                    "ERROR",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        #endregion
    }
}
