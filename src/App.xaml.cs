using System.Windows;

namespace RENVILIO
{
    public partial class App : Application
    {
    }
}
