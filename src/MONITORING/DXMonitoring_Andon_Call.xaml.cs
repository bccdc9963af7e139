/*
 * A paging display that rotates through andon call entries, advancing one entry every ten seconds
 * and showing a one-based current position beside the total count. Add builds an entry with
 * machine name, calling department and quoted reason and appends it; the timer tick moves the
 * selection forward and wraps to the first entry; Clear empties the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.MONITORING
{
    /// <summary>
    /// DXMonitoring_Andon_Call.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXMonitoring_Andon_Call : UserControl
    {
        System.Windows.Threading.DispatcherTimer t;

        public DXMonitoring_Andon_Call()
        {
            InitializeComponent();

            t = new System.Windows.Threading.DispatcherTimer();
            t.Interval = new TimeSpan(0, 0, 10);
            t.Tick += t_Tick;
            t.Start();
        }

        void t_Tick(object s, EventArgs e)
        {
            try
            {
                // With zero or one entry nothing rotates and the selection stays as it is.
                if (pv.Items.Count > 1)
                {
                    // With three entries, index 2 wraps to 0 and the label resets to "1".
                    if (pv.SelectedIndex == pv.Items.Count - 1)
                    {
                        pv.SelectedIndex = 0;
                        nowIndex.Content = "1";
                    }
                    else
                    {
                        pv.SelectedIndex += 1;
                        // The label is one-based, so index 1 shows "2".
                        nowIndex.Content = (pv.SelectedIndex + 1).ToString();
                    }
                }
            }
            catch { t.Stop(); t.Start(); }


        }

        public void Add(string mc_nm, string depart, string reason)
        {
            try
            {
                DXMonitoring_Andon_Call_Items item = new DXMonitoring_Andon_Call_Items();

                item.mc_nm.Content = mc_nm;
                item.depart.Content = depart + " 부서 호출";
                item.reason.Content = "'" + reason + "'";

                pv.Items.Add(item);

                // The total label follows the item count after each add.
                totalIndex.Content = pv.Items.Count;
            }
            catch { }
        }

        public void Clear()
        {
            pv.Items.Clear();
        }
    }
}
