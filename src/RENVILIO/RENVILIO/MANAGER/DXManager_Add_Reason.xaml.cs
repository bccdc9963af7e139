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
            
            btnSave.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    P_AndonReason pc = new P_AndonReason();
                    pc.PAC_Idx = PAC_Idx;
                    pc.PAR_Code = PAR_Code.Text.ToString();
                    pc.PAR_Name = PAR_Name.Text.ToString();
                    int iRslt = DXProc.Set(eDB.POP, eSP.PAR_SET, pc);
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
