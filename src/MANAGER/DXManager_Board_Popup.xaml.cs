using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.MANAGER
{
    /// <summary>
    /// DXManager_Board_Popup.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXManager_Board_Popup : UserControl
    {
        public DXManager_Board_Popup()
        {
            InitializeComponent();
        }
    }
}
