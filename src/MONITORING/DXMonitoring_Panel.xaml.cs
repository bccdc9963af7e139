using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.MONITORING
{
    /// <summary>
    /// DXMonitoring_Panel.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXMonitoring_Panel : UserControl
    {
        public DXMonitoring_Panel()
        {
            // Loads the XAML, so named elements stay null until this runs.
            InitializeComponent();
        }

    }
}
