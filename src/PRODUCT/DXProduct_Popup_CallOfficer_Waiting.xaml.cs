/*
 * Shows a waiting popup for a call identified by category, reason and department. When the popup
 * ends, it sends a PAS_DEL request for that entry to the POP database and closes the host window.
 */
using DevExpress.Xpf.Core;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Popup_CallOfficer_Waiting.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Popup_CallOfficer_Waiting : UserControl
    {
        private string _category = "";
        private string _reason = "";
        private string _depart = "";

        public DXProduct_Popup_CallOfficer_Waiting(string category, string reason, string depart)
        {
            InitializeComponent();

            _category = category;
            _reason = reason;
            _depart = depart;

            // For example, "A", "B" and "C" give “ A, B, C ”.
            lbTitle.Content = "“ " + _category + ", " + _reason + ", " + _depart  + " ”";
            // Both the stop button and unloading route to stopWating, so the delete request is
            // sent however the popup ends.
            this.btnStop.MouseLeftButtonUp += (s, e) => { stopWating(); };
            this.Unloaded += (s, e) => { stopWating(); };
        }

        private void stopWating()
        {
            try
            {
                P_AndonStatus Andon = new P_AndonStatus();
                Andon.category = _category;
                Andon.reason = _reason;
                Andon.depart = _depart;

                // A failed delete is ignored, and the finally block still closes the window.
                DXProc.Set<P_AndonStatus>(eDB.POP, eSP.PAS_DEL, Andon);
            }
            catch { }
            finally
            {
                Window.GetWindow(this).Close();
            }
        }
    }
}
