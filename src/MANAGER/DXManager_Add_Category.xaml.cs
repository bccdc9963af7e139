/*
 * Form for adding a category: saving sends the two text boxes to the PAC_SET procedure on the POP
 * database, then closes the window.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using RENVILIO.LIB;
using RENVILIO.ENTITIES;

namespace RENVILIO.MANAGER
{
    /// <summary>
    /// DXManager_Add_Category.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXManager_Add_Category : UserControl
    {
        public DXManager_Add_Category()
        {
            InitializeComponent();

            // Handled on MouseLeftButtonUp rather than Click. The finally closes the host window
            // whatever the outcome: success, a failure already shown by DXProc.Set, or a swallowed
            // exception. The confirmation appears only when Set returns 1, so on failure the
            // window closes after the error box.
            btnSave.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    P_AndonCategory category = new P_AndonCategory();
                    category.PAC_Code = PAC_Code.Text;
                    category.PAC_Name = PAC_Name.Text;
                    int iRslt = DXProc.Set(eDB.POP, eSP.PAC_SET, category);
                    if (iRslt == 1)
                    {
                        DXMessageBox.Show("저장 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                catch {}
                finally
                {
                    Window.GetWindow(this).Close();
                }
            };

        }
    }
}
