/*
 * Manages three lookup lists for andon calls (categories, call reasons and departments), each
 * shown in its own grid and loaded from the POP database through DXProc.Get. Each list has add,
 * save and delete buttons. Add opens a modal popup and reloads the grid when that popup unloads,
 * save writes every grid row through DXProc.Set, and delete sends the selected row. Reasons belong
 * to a category: selecting a category reloads the reason grid filtered by that category's PAC_Idx,
 * and adding a reason needs a selected category. Each operation picks its database and procedure
 * through eDB and eSP values.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RENVILIO.MANAGER
{
    /// <summary>
    /// DXManager_AndonCategory.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXManager_AndonCategory : UserControl
    {
        public DXManager_AndonCategory()
        {
            InitializeComponent();

            // Categories and departments load at construction, while reasons are loaded only
            // through the category selection handler attached at the end of the constructor.
            GetCategory();
            GetDepart();

            BtnCategoryAdd.MouseLeftButtonUp += (s, e) =>
            {
                // Each click builds a new window and popup, so no state carries over between adds.
                DXWindow dw = new DXWindow();
                DXManager_Add_Category c = new DXManager_Add_Category();
                // The popup is the dialog's content, so it unloads when the dialog closes, and
                // reloading here picks up whatever it added.
                c.Unloaded += (ss, ee) => {
                    GetCategory();
                };

                dw.Width = 350;
                dw.Height = 360;
                dw.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                dw.Content = c;
                dw.Title = "카테고리 추가";
                // ShowDialog blocks this handler until the popup window is closed.
                dw.ShowDialog();
            };

            BtnCategorySave.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    // ItemsSource is the list assigned in GetCategory, so edits made in the grid
                    // are already in these objects and each row is sent back whole.
                    List<ENTITIES.P_AndonCategory> list = gridCategory.ItemsSource as List<ENTITIES.P_AndonCategory>;
                    for (int i = 0; i < list.Count; i++)
                    {
                        int cnt = RENVILIO.LIB.DXProc.Set<ENTITIES.P_AndonCategory>(eDB.POP, eSP.PAC_SET, list[i]);
                        // The loop stops at the first row whose call does not report exactly one
                        // affected row: earlier rows stay written, no message shows and the grid
                        // is not reloaded. For example, with three rows where the second returns
                        // 0, only the first row is saved.
                        if (cnt != 1) return;
                    }

                    DXMessageBox.Show("저장 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    GetCategory();
                }
                catch { }
            };

            BtnCategoryDelete.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    ENTITIES.P_AndonCategory category = gridCategory.SelectedItem as ENTITIES.P_AndonCategory;
                    // Only a result of 1 counts as success; any other result leaves the category
                    // grid unchanged and shows nothing.
                    int cnt = RENVILIO.LIB.DXProc.Set<ENTITIES.P_AndonCategory>(eDB.POP, eSP.PAC_DEL, category);

                    if (cnt == 1)
                    {
                        DXMessageBox.Show("삭제 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                        GetCategory();
                    }
                }
                catch { }
            };

            BtnReasonAdd.MouseLeftButtonUp += (s, e) =>
            {
                // Reasons are tied to a category, so no popup opens unless a category is selected.
                ENTITIES.P_AndonCategory category = gridCategory.SelectedItem as ENTITIES.P_AndonCategory;
                if (category == null)
                {
                    return;
                }

                DXWindow dw = new DXWindow();
                // The popup receives the selected category's key so the new reason is created
                // under it.
                DXManager_Add_Reason c = new DXManager_Add_Reason(category.PAC_Idx);
                c.Unloaded += (ss, ee) => {
                    GetReason();
                };

                dw.Width = 350;
                dw.Height = 360;
                dw.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                dw.Content = c;
                dw.Title = "호출사유 추가";
                dw.ShowDialog();
            };

            BtnReasonSave.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    // Follows the same save rule as categories: the loop stops at the first row
                    // that does not return 1.
                    List<ENTITIES.P_AndonReason> list = gridReason.ItemsSource as List<ENTITIES.P_AndonReason>;
                    for (int i = 0; i < list.Count; i++)
                    {
                        int cnt = RENVILIO.LIB.DXProc.Set<ENTITIES.P_AndonReason>(eDB.POP, eSP.PAR_SET, list[i]);
                        if (cnt != 1) return;
                    }

                    DXMessageBox.Show("저장 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    GetReason();
                }
                catch { }
            };

            BtnReasonDelete.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    ENTITIES.P_AndonReason reason = gridReason.SelectedItem as ENTITIES.P_AndonReason;
                    int cnt = RENVILIO.LIB.DXProc.Set<ENTITIES.P_AndonReason>(eDB.POP, eSP.PAR_DEL, reason);

                    if (cnt == 1)
                    {
                        DXMessageBox.Show("삭제 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    // Unlike the category delete, the reason grid reloads whether or not the
                    // delete succeeded.
                    GetReason();
                }
                catch { }
            };

            BtnDepartAdd.MouseLeftButtonUp += (s, e) =>
            {
                DXWindow dw = new DXWindow();
                DXManager_Add_Depart c = new DXManager_Add_Depart();
                c.Unloaded += (ss, ee) => {
                    GetDepart();
                };

                dw.Width = 350;
                dw.Height = 360;
                dw.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                dw.Content = c;
                dw.Title = "부서 추가";
                dw.ShowDialog();
            };

            BtnDepartSave.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    List<ENTITIES.P_AndonDepart> list = gridDepart.ItemsSource as List<ENTITIES.P_AndonDepart>;
                    for (int i = 0; i < list.Count; i++)
                    {
                        int cnt = RENVILIO.LIB.DXProc.Set<ENTITIES.P_AndonDepart>(eDB.POP, eSP.PAD_SET, list[i]);
                        // Uses the same partial-save rule as categories and reasons.
                        if (cnt != 1) return;
                    }

                    DXMessageBox.Show("저장 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    GetDepart();
                }
                catch { }
            };

            BtnDepartDelete.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    ENTITIES.P_AndonDepart depart = gridDepart.SelectedItem as ENTITIES.P_AndonDepart;
                    int cnt = RENVILIO.LIB.DXProc.Set<ENTITIES.P_AndonDepart>(eDB.POP, eSP.PAD_DEL, depart);

                    if (cnt == 1)
                    {
                        DXMessageBox.Show("삭제 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    // Reloads regardless of the delete result, as for reasons.
                    GetDepart();
                }
                catch { }
            };

            gridCategory.SelectedItemChanged += gridCategory_SelectedItemChanged;
        }

        private void gridCategory_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            GetReason();
        }

        /// <summary>
        /// Replaces the category grid's rows with a fresh, unfiltered query; an empty
        /// P_AndonCategory serves as the parameter object.
        /// </summary>
        public void GetCategory()
        {
            try
            {
                ENTITIES.P_AndonCategory category = new P_AndonCategory();
                // The grid is cleared first, so a null or empty result leaves it empty rather than
                // showing stale rows.
                gridCategory.ItemsSource = null;
                List<ENTITIES.P_AndonCategory> list = DXProc.Get<ENTITIES.P_AndonCategory>(eDB.POP, eSP.PAC_GET, category);

                if (list == null || list.Count == 0)
                {
                    return;
                }

                gridCategory.ItemsSource = list;
            }
            catch { }
        }

        /// <summary>
        /// Loads reasons for the currently selected category only. A category must be selected,
        /// since the filter key is read from gridCategory.SelectedItem.
        /// </summary>
        public void GetReason()
        {
            try
            {
                ENTITIES.P_AndonReason reason = new P_AndonReason();
                gridReason.ItemsSource = null;
                reason.PAC_Idx = (gridCategory.SelectedItem as ENTITIES.P_AndonCategory).PAC_Idx;
                List<ENTITIES.P_AndonReason> list = DXProc.Get<ENTITIES.P_AndonReason>(eDB.POP, eSP.PAR_GET, reason);

                if (list == null || list.Count == 0)
                {
                    return;
                }

                gridReason.ItemsSource = list;
            }
            catch { }
        }

        /// <summary>
        /// Follows the same pattern as GetCategory for departments, with no filter set on the
        /// parameter object.
        /// </summary>
        public void GetDepart()
        {
            try
            {
                ENTITIES.P_AndonDepart depart = new P_AndonDepart();
                gridDepart.ItemsSource = null;
                List<ENTITIES.P_AndonDepart> list = DXProc.Get<ENTITIES.P_AndonDepart>(eDB.POP, eSP.PAD_GET, depart);

                if (list == null || list.Count == 0)
                {
                    return;
                }

                gridDepart.ItemsSource = list;
            }
            catch { }
        }
    }
}
