/*
 * Hosts the manager screen. Each menu button replaces the contents of _gridControl with a new
 * instance of its page, so the previous page and its state are dropped.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using RENVILIO.LIB;

namespace RENVILIO.MANAGER
{
    /// <summary>
    /// DXManager.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXManager : UserControl
    {
        public DXManager()
        {
            InitializeComponent();

            btnAndonCategory.Click += (s, e) => 
            {
                // Clearing first keeps only one page in the panel at a time.
                _gridControl.Children.Clear();
                _gridControl.Children.Add(new DXManager_AndonCategory());
            };
            btnBoard.Click += (s, e) =>
            {
                _gridControl.Children.Clear();
                _gridControl.Children.Add(new DXManager_Board());
            };
        }

    }
   
}
