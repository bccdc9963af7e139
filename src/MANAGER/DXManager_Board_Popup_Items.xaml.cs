/*
 * Shows one IoT device's name, IP and mc_cd in three labels, copied once from the device passed to
 * the constructor.
 */
using RENVILIO.ENTITIES;
using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.MANAGER
{
    /// <summary>
    /// DXManager_Board_Popup_Items.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXManager_Board_Popup_Items : UserControl
    {
        public DXManager_Board_Popup_Items(P_IotDevice device)
        {
            InitializeComponent();
            PDV_Name.Content = device.PDV_Name;
            PDV_IP.Content = device.PDV_IP;
            mc_cd.Content = device.mc_cd;
        }
    }
}
