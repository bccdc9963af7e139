/*
 * Code-behind for the loading animation control; the constructor only loads the XAML, and nothing
 * here starts or stops animation.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace RENVILIO.PRODUCT.Controller
{
    /// <summary>
    /// LoadingAnimation.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LoadingAnimation : UserControl
    {
        public LoadingAnimation()
        {
            InitializeComponent();
        }
    }
}
