/*
 * Implements a touch keypad that builds a number as text in lbValue. Each key is a Border wrapping
 * a Label, and one handler reads the caption to append, delete, clear or accept. Pressing OK
 * copies the text into textValue and closes the host window.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Jaju_Calc.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Jaju_Calc : UserControl
    {
        /// <summary>
        /// Within this class it is set only when OK is pressed, so closing the window another way
        /// leaves it as it was.
        /// </summary>
        public string textValue = "";
        public DXProduct_Jaju_Calc()
        {
            InitializeComponent();
        }

        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string text = ((sender as Border).Child as Label).Content.ToString();
                // Backspace drops the last character, e.g. "12.5" becomes "12."; an empty display
                // is left alone.
                if (text == "←")
                {
                    if (this.lbValue.Content.ToString().Length == 0) return;

                    string val = this.lbValue.Content.ToString();
                    this.lbValue.Content = val.Substring(0, val.Length - 1);
                }
                else if (text == "C")
                {
                    this.lbValue.Content = "";
                }
                else if (text == "OK")
                {
                    textValue = this.lbValue.Content.ToString();
                    Window.GetWindow(this).Close();
                }
                else if (text == ".")
                {
                    // Only one decimal point is allowed: with "3.5" showing, IndexOf returns 1 and
                    // the key is ignored.
                    if (this.lbValue.Content.ToString().IndexOf(".") >= 0) return;

                    AddText(text);
                }
                else
                {
                    AddText(text);
                }
            }
            catch { }
        }

        public void AddText(string s)
        {
            this.lbValue.Content = this.lbValue.Content.ToString() + s;
        }
    }
}
