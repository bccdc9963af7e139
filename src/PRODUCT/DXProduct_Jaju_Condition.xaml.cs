/*
 * Records inspection measurements for one work order. The constructor keeps the given PPB200 and
 * fills cbProcess with QMZ800 processes for its item and process codes. Choosing a process loads
 * QMZ810 rows into _gridQMZ810, and choosing a row shows its title and value and reloads the
 * stored QMC300 rows into _tvQMC300. Each touch pad entry adds one node judged OK or NG against
 * the row's limits, and the complete button tries to save every node before closing.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace RENVILIO.PRODUCT
{
    /// <summary>
    /// DXProduct_Jaju_Condition.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXProduct_Jaju_Condition : UserControl
    {
        private PPB200 _ppb200;
        public DXProduct_Jaju_Condition(PPB200 ppb200)
        {
            InitializeComponent();
            // Closing discards unsaved nodes, so the close button asks for confirmation and closes
            // the host window only on Yes.
            this.btnClose.MouseLeftButtonUp += (s, e) =>
            {
                if (DXMessageBox.Show("작업중인 정보를 모두 잃게 됩니다.\n이 창을 닫으시겠습니까?", "경고", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    Window.GetWindow(this).Close();
                }
            };

            _gridQMC300.ItemsSource = new List<QMC300>();

            _ppb200 = ppb200;

            SetProcess();
        }

        private void SetProcess()
        {
            try
            {
                QMZ800 ppb200 = new QMZ800();
                ppb200.itm_id = _ppb200.itm_id;
                ppb200.prc_cd = _ppb200.prc_cd;

                List<QMZ800> list = DXProc.Get<QMZ800>(eDB.ERP, eSP.POP_GET_QMZ800, ppb200);
                if (list == null) return;

                // The combo box is filled through the dispatcher queue. Each entry shows the title
                // and carries dtl_prc in Tag, which cbProcess_EditValueChanged reads back.
                // Selecting index 0 makes the first process current.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    List<ComboBoxEditItem> items = new List<ComboBoxEditItem>();
                    for(int i = 0; i < list.Count; i++)
                    {
                        ComboBoxEditItem item = new ComboBoxEditItem();
                        item.Tag = list[i].dtl_prc;
                        item.Content = list[i].title;
                        items.Add(item);
                    }
                    cbProcess.ItemsSource = items;
                    cbProcess.SelectedIndex = 0;
                }));
            }
            catch (Exception e)
            {
                DXMessageBox.Show("ERROR: " + e.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void cbProcess_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            try
            {
                QMZ810 param = new QMZ810();
                // Reads the dtl_prc that SetProcess stored in Tag. With no selection the cast
                // gives null, the Tag access throws, and the error box is shown.
                param.dtl_prc = (cbProcess.SelectedItem as ComboBoxEditItem).Tag.ToString();

                List<QMZ810> list = DXProc.Get<QMZ810>(eDB.ERP, eSP.POP_GET_QMZ810, param);
                if (list == null) return;

                _gridQMZ810.ItemsSource = list;
            }
            catch(Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void _gridQMZ810_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // With no selected row q is null, so reading title throws and the silent catch
                // leaves the labels and tree as they were.
                QMZ810 q = _gridQMZ810.SelectedItem as QMZ810;

                insp_bc_nm.Content = q.title;
                val.Content = q.val;

                // The tree is cleared before the query, so a null result leaves it empty instead
                // of showing the previous row's entries.
                _tvQMC300.Nodes.Clear();

                QMC300 qmc300 = new QMC300();
                qmc300.wo_no = _ppb200.wo_no;
                qmc300.work_std = q.work_std;

                List<QMC300> list = DXProc.Get<QMC300>(eDB.ERP, eSP.POP_GET_QMC300, qmc300);
                if (list == null) return;

                // Loaded rows are numbered from 1 in load order.
                for(int i = 0; i < list.Count;i++)
                {
                    list[i].no = (i+1).ToString();
                    _tvQMC300.Nodes.Add(new TreeListNode(list[i]));
                }
            }
            catch { }
            
        }

        private void btnCallNumPad_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string cal = TouchPadControl.GetValue().ToString();

                QMZ810 q = _gridQMZ810.SelectedItem as QMZ810;

                QMC300 itm = new QMC300();
                // Numbering continues after the existing nodes: with three rows loaded, this one
                // gets "4".
                itm.no = (_tvQMC300.Nodes.Count + 1).ToString();
                itm.itm_id = q.itm_id;
                itm.prc_cd = q.prc_cd;
                itm.dtl_prc = q.dtl_prc;
                itm.rout_cd = q.rout_cd;
                itm.sq_no = q.sq_no;
                itm.work_std = q.work_std;
                itm.wo_no = _ppb200.wo_no;
                itm.std_max = q.std_max;
                itm.std_min = q.std_min;
                itm.val = cal;

                if (Convert.ToDouble(itm.std_max) >= Convert.ToDouble(cal) && Convert.ToDouble(itm.std_min) <= Convert.ToDouble(cal))
                {
                    itm.isok = "OK";
                }
                else
                {
                    itm.isok = "NG";

                    DXMessageBox.Show("입력하신 값은 NG로 등록됩니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }

                _tvQMC300.Nodes.Add(new TreeListNode(itm));
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnComplete_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Nodes are saved one at a time in tree order. The first save returning 0 shows an
                // error and returns, so later nodes are not sent and the window stays open. With
                // no nodes, the success message shows and the window closes at once.
                for(int i = 0; i < _tvQMC300.Nodes.Count; i++)
                {
                    QMC300 itm = _tvQMC300.Nodes[i].Content as QMC300;

                    int result = DXProc.Set<QMC300>(eDB.ERP, eSP.POP_SET_QMC300, itm);
                    if(result == 0)
                    {
                        DXMessageBox.Show("데이터를 저장하는 중에 오류가 발생했습니다.\n 다시 시도하세요", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }

                DXMessageBox.Show("정상적으로 저장되었습니다!", "알림", MessageBoxButton.OK, MessageBoxImage.Information);

                Window.GetWindow(this).Close();
            }
            catch (Exception ex)
            {
                DXMessageBox.Show("ERROR: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
