/*
 * A popup lets the user pick a work center and a set of its machines, and keeps that choice in the
 * STARTUP section read and written through LIB.Env. The constructor wires the two buttons and
 * calls GetWarehouse, which fills the work-center combo, selects its first item and then calls
 * GetEnvr to reload the saved choice. cbWarehouse_EditValueChanged rebuilds one checkbox per
 * machine of the selected work center. Checkbox events keep select_machineList in step with what
 * is ticked. SetEnvr writes the work center and the ticked machines back as comma-terminated
 * lists.
 */
using System;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System.Collections.Generic;
using System.Windows.Controls;
using RENVILIO.LIB;

namespace RENVILIO.PRODUCT
{
    public partial class DXProduct_Popup_Setting : UserControl
    {
        /// <summary>
        /// Saved wc_cd from the STARTUP section; a saved machine selection is only restored while
        /// the combo shows this work center.
        /// </summary>
        private string warehouse_key = string.Empty;
        private string warehouse_name = string.Empty;

        /// <summary>
        /// Saved machine codes, filled by GetEnvr and only read elsewhere.
        /// </summary>
        List<string> mc_cd_list = new List<string>();
        /// <summary>
        /// Every checkbox shown for the current work center; select_machineList holds only the
        /// ticked ones, in the order they were ticked, which becomes the saved order.
        /// </summary>
        List<CheckEdit> machineList = new List<CheckEdit>();
        List<CheckEdit> select_machineList = new List<CheckEdit>();

        public DXProduct_Popup_Setting()
        {
            InitializeComponent();

            this.btnSave.MouseEnter += (s, e) => { ((Border)s).Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(10, 118, 225)); };
            // SetEnvr returns 1 when every write succeeded and 0 when any step threw, so only a
            // full save closes the window.
            this.btnSave.MouseLeftButtonUp += (s, e) => { 
                int result = SetEnvr();
                if(result == 1)
                {
                    DXMessageBox.Show("설정이 저장되었습니다.\n변경된 사항은 재시작후 적용됩니다.", "알림", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    System.Windows.Window.GetWindow(this).Close();
                }
                else
                {
                    DXMessageBox.Show("저장에 실패하였습니다. 다시 시도하세요.", "ERROR", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
            };
            this.btnSave.MouseLeave += (s, e) => { ((Border)s).Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 128, 225)); };

            this.btnClose.MouseEnter += (s, e) => { ((Border)s).Background = System.Windows.Media.Brushes.Gray; };
            this.btnClose.MouseLeftButtonUp += (s, e) => { 
                if(DXMessageBox.Show("창을 닫으시겠습니까?", "알림", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes) {
                    System.Windows.Window.GetWindow(this).Close();
                }
            };
            this.btnClose.MouseLeave += (s, e) => { ((Border)s).Background = System.Windows.Media.Brushes.DarkGray; };

            GetWarehouse();
        }


        private void GetWarehouse()
        {
            try
            {
                ENTITIES.PPZ100 sendData = new ENTITIES.PPZ100();
                // With no wc_cd set on the request, each returned row is treated as a work center
                // (wc_cd, wc_nm).
                List<ENTITIES.PPZ100> data = LIB.DXProc.Get<ENTITIES.PPZ100>(eDB.ERP, eSP.POP_GET_PPZ100, sendData);
                if (data != null)
                {
                    foreach (ENTITIES.PPZ100 d in data)
                    {
                        ComboBoxEditItem item = new ComboBoxEditItem();
                        item.Tag = d.wc_cd;
                        item.Content = d.wc_nm;
                        item.Padding = new System.Windows.Thickness(0);

                        cbWarehouse.Items.Add(item);
                    }
                    // First item is the default when nothing is saved; GetEnvr may replace it.
                    cbWarehouse.SelectedIndex = 0;

                    GetEnvr();
                }
            }
            catch(Exception err)
            {
                DXMessageBox.Show("ERROR: " + err.Message, "ERROR", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }


        private void cbWarehouse_EditValueChanged(object s, EditValueChangedEventArgs e)
        {
            try
            {
                if(cbWarehouse.SelectedItem == null)
                {
                    return;
                }

                // All three collections are reset together so checkboxes from the previously shown
                // work center can neither stay visible nor be saved.
                _wrapPanel.Children.Clear();
                this.select_machineList.Clear();
                this.machineList.Clear();

                ENTITIES.PPZ100 sendData = new ENTITIES.PPZ100();
                sendData.wc_cd = (cbWarehouse.SelectedItem as ComboBoxEditItem).Tag.ToString();
                List<ENTITIES.PPZ100> data = LIB.DXProc.Get<ENTITIES.PPZ100>(eDB.ERP, eSP.POP_GET_PPZ100, sendData);

                if (data != null)
                {
                    if(data.Count == 0)
                    {
                        DXMessageBox.Show("해당 작업장에 등록된 설비가 존재하지 않습니다.", "ERROR", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                        return;
                    }

                    foreach (ENTITIES.PPZ100 d in data)
                    {
                        CheckEdit item = new CheckEdit();
                        item.Tag = d.mc_cd;
                        item.Content = d.mc_nm;
                        item.Margin = new System.Windows.Thickness(0, 0, 10, 0);
                        item.FontWeight = System.Windows.FontWeights.Bold;
                        // Setting IsChecked in code also raises these events, so restored machines
                        // enter select_machineList just as clicked ones do.
                        item.Checked += (ss, ee) => { this.select_machineList.Add(ss as CheckEdit); };
                        item.Unchecked += (ss, ee) => { this.select_machineList.Remove(ss as CheckEdit); };

                        _wrapPanel.Children.Add(item);

                        this.machineList.Add(item);
                    }


                    // Restore ticks only for the saved work center, e.g. saved wc_cd "A" with
                    // mc_cd "M1,M3," ticks the boxes tagged M1 and M3 when "A" is shown.
                    if(warehouse_key == (cbWarehouse.SelectedItem as ComboBoxEditItem).Tag.ToString())
                    {
                        for (int m = 0; m < this.machineList.Count; m++)
                        {
                            for (int k = 0; k < mc_cd_list.Count; k++)
                            {
                                if (machineList[m].Tag.ToString() == mc_cd_list[k].ToString())
                                {
                                    machineList[m].IsChecked = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                DXMessageBox.Show("ERROR: " + err.Message, "ERROR", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        public void GetEnvr()
        {
            try
            {
                // One builder with capacity 255 is reused for all three reads.
                var env = new System.Text.StringBuilder(255);
                LIB.Env.GetEnv("STARTUP", "wc_cd", env);
                warehouse_key = env.ToString();
                LIB.Env.GetEnv("STARTUP", "wc_nm", env);
                warehouse_name = env.ToString();
                LIB.Env.GetEnv("STARTUP", "mc_cd", env);
                // SetEnvr ends every code with a comma, so Split leaves an empty last element that
                // the loop's Length - 1 bound drops: "M1,M3," gives ["M1","M3",""] and adds M1 and
                // M3; an empty value gives [""] and adds nothing.
                string[] mc_cd = env.ToString().Split(',');

                for(int t = 0; t < mc_cd.Length - 1; t++)
                {
                    this.mc_cd_list.Add(mc_cd[t]);
                }

                // An empty saved name means no prior save, so the first work center stays
                // selected.
                if (warehouse_name == "")
                {
                    return;
                }

                // If no item matches the saved key, the current selection is kept.
                foreach (ComboBoxEditItem item in cbWarehouse.Items)
                {
                    if (item.Tag.ToString() == warehouse_key) { cbWarehouse.SelectedItem = item; }
                }

                // Ticks again here for checkboxes already built for the saved work center; a null
                // selection throws and is reported by the catch below.
                if (warehouse_key == (cbWarehouse.SelectedItem as ComboBoxEditItem).Tag.ToString())
                {
                    for(int m = 0; m < this.machineList.Count; m++)
                    {
                        for(int k = 0; k < mc_cd_list.Count; k++)
                        {
                            if(machineList[m].Tag.ToString() == mc_cd_list[k].ToString())
                            {
                                machineList[m].IsChecked = true;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                DXMessageBox.Show("DXProduct_Popup_Setting > GetEnver() ERROR: \n" + err.Message, "ERROR", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        private int SetEnvr()
        {
            try
            {
                // Both the code (Tag) and the display name (Content) of the selected work center
                // are stored.
                LIB.Env.SetEnv("STARTUP", "wc_cd", (cbWarehouse.SelectedItem as ComboBoxEditItem).Tag.ToString());
                LIB.Env.SetEnv("STARTUP", "wc_nm", (cbWarehouse.SelectedItem as ComboBoxEditItem).Content.ToString());

                string mc_cd = string.Empty;
                string mc_nm = string.Empty;

                // Each value gets a trailing comma, e.g. ticked M1 then M3 gives "M1,M3,"; with
                // nothing ticked both strings stay empty.
                for (int m = 0; m < this.select_machineList.Count; m++)
                {
                    mc_cd += select_machineList[m].Tag.ToString() + ",";
                    mc_nm += select_machineList[m].Content.ToString() + ",";
                }

                LIB.Env.SetEnv("STARTUP", "mc_cd", mc_cd);
                LIB.Env.SetEnv("STARTUP", "mc_nm", mc_nm);

                return 1;
            }
            catch
            {
                return 0;
            }
        }
    }
}
