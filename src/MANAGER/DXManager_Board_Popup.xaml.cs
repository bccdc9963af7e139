/*
 * Lists every device read from the ERP database; clicking one links it to the given board index,
 * saves it to the POP database and closes the hosting window.
 */
using DevExpress.Xpf.Core;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.MANAGER
{
    /// <summary>
    /// DXManager_Board_Popup.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXManager_Board_Popup : UserControl
    {
        public DXManager_Board_Popup(int PBD_Idx)
        {
            InitializeComponent();

            try
            {
                // An exception here leaves the panel holding only the items added before it.
                List<P_IotDevice> list = DXProc.Get<P_IotDevice>(eDB.ERP, eSP.POP_GET_Device, new P_IotDevice());
                foreach (P_IotDevice device in list)
                {
                    DXManager_Board_Popup_Items item = new DXManager_Board_Popup_Items(device);
                    // Each handler captures this iteration's device, so a click saves the device
                    // its item shows.
                    item.MouseLeftButtonUp += (s, e) =>
                    {
                        try
                        {
                            device.PBD_Idx = PBD_Idx;
                            // Only a result of 1 shows the saved message.
                            if (DXProc.Set(eDB.POP, eSP.PMatching_SET, device) == 1)
                            {
                                DXMessageBox.Show("저장 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                        }
                        catch { }
                        finally
                        {
                            // Runs whether the save succeeded, failed or threw.
                            Window.GetWindow(this).Close();
                        }
                    };
                    _sp.Children.Add(item);
                }
            }
            catch { }
        }
    }
}
