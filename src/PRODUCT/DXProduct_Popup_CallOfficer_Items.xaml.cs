using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Popup_CallOfficer_Items.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Popup_CallOfficer_Items : UserControl
    {
        /// <summary>
        /// Has no logic beyond loading its layout.
        /// </summary>
        public DXProduct_Popup_CallOfficer_Items()
        {
            InitializeComponent();
        }
    }
}
