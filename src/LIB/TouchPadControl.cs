/*
 * Opens the XTouchPad keypad in a modal window and returns the number the user entered. The pad
 * stores its text in its Tag before it closes the window, and that value is read once ShowDialog
 * returns.
 */
using DevExpress.Xpf.Core;
using System;
using System.Windows;

namespace RENVILIO.LIB
{
    class TouchPadControl
    {
        public static double GetValue()
        {
            try
            {
                double ScreenWidth = SystemParameters.PrimaryScreenWidth;
                double ScreenHeight = SystemParameters.PrimaryScreenHeight;

                XTouchPad ctrVP = new XTouchPad();
                DXWindow wd = new DXWindow()
                {
                    Title = "값 입력 터치패드",
                    WindowStyle = WindowStyle.SingleBorderWindow,
                    WindowStartupLocation = WindowStartupLocation.Manual,
                    Left = ScreenWidth / 2,
                    Top = ScreenHeight / 3,
                    Width = 420,
                    Height = 600,
                    Content = ctrVP,
                };

                wd.ShowDialog();

                return Convert.ToDouble(ctrVP.Tag);
            }
            catch
            {
                return 0;
            }
        }

    }
}
