using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.MONITORING
{
    /// <summary>
    /// DXMonitoring_Andon_Call_Items.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXMonitoring_Andon_Call_Items : UserControl
    {
        public DXMonitoring_Andon_Call_Items()
        {
            InitializeComponent();
        }
    }
}
