/*
 * Handles the keypad buttons, building the entry as text in lbValue and handing it back through
 * the control's Tag. Every button shares button_Click, which switches on the button's caption. "←"
 * removes the last character, "C" clears, "." is added only once, "ENT" commits, and any other
 * caption is appended as typed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace RENVILIO.LIB
{
    /// <summary>
    /// XTouchPad.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class XTouchPad : UserControl
    {
        public XTouchPad()
        {
            InitializeComponent();
        }

        // 버튼이벤트
        private void button_Click(object s, RoutedEventArgs e)
        {
            try
            {
                // Any exception in this handler, such as a sender that is not a SimpleButton, is
                // swallowed, so that key press does nothing.
                string strValue = (s as SimpleButton).Content.ToString();
                switch (strValue)
                {
                    case "←":
                        if (lbValue.Content.ToString().Length > 0)
                        {
                            lbValue.Content = lbValue.Content.ToString().Substring(0, lbValue.Content.ToString().Length - 1);
                        }
                        break;
                    case "C":
                        lbValue.Content = "";
                        break;
                    case "ENT":
                        // ENT with an empty entry does nothing and the window stays open.
                        // Otherwise the text, e.g. "12.5", is stored in Tag before the host window
                        // closes.
                        if (lbValue.Content != null)
                        {
                            if (lbValue.Content.ToString() != "")
                            {
                                this.Tag = lbValue.Content.ToString();
                                Window.GetWindow(this).Close();
                            }
                        }
                        break;
                    case ".":
                        // Blocks a second decimal point, e.g. "3.1" stays "3.1".
                        if (!lbValue.Content.ToString().Contains('.'))
                        {
                            lbValue.Content = lbValue.Content.ToString() + ".";
                        }
                        break;
                    default:
                        // Content is an object, so += concatenates text; a null Content yields
                        // just the pressed caption.
                        lbValue.Content += strValue;
                        break;
                }
            }
            catch
            {

            }
        }

    }
}
