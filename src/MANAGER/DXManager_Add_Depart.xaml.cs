/*
 * Form for adding a department: saving sends the two text boxes to the PAD_SET procedure on the
 * POP database, then closes the window.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using RENVILIO.LIB;
using RENVILIO.ENTITIES;

namespace RENVILIO.MANAGER
{
    /// <summary>
    /// DXManager_Add_Depart.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXManager_Add_Depart : UserControl
    {
        public DXManager_Add_Depart()
        {
            InitializeComponent();

            // Handled on MouseLeftButtonUp. The finally closes the host window after every
            // attempt, so a failed save, whose error DXProc.Set has already shown, also ends the
            // form. The confirmation appears only when Set returns 1.
            btnSave.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    P_AndonDepart depart = new P_AndonDepart();
                    depart.PAD_Code = PAD_Code.Text;
                    depart.PAD_Name = PAD_Name.Text;
                    int iRslt = DXProc.Set(eDB.POP, eSP.PAD_SET, depart);
                    if (iRslt == 1)
                    {
                        DXMessageBox.Show("저장 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                catch { }
                finally
                {
                    Window.GetWindow(this).Close();
                }
            };

        }
    }
}
