/*
 * Form for adding a reason under a given PAC_Idx: saving sends that index and the two text boxes
 * to the PAR_SET procedure on the POP database, then closes the window.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using RENVILIO.LIB;
using RENVILIO.ENTITIES;

namespace RENVILIO.MANAGER
{
    /// <summary>
    /// DXManager_Add_Reason.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXManager_Add_Reason : UserControl
    {
        public DXManager_Add_Reason(int PAC_Idx)
        {
            InitializeComponent();
            
            // The handler captures the PAC_Idx passed to the constructor, so every save from this
            // form uses it. The finally closes the window whether the save succeeded, failed with
            // a message from DXProc.Set, or threw; the confirmation appears only on a result of 1.
            btnSave.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    P_AndonReason reason = new P_AndonReason();
                    reason.PAC_Idx = PAC_Idx;
                    reason.PAR_Code = PAR_Code.Text;
                    reason.PAR_Name = PAR_Name.Text;
                    int iRslt = DXProc.Set(eDB.POP, eSP.PAR_SET, reason);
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
