/*
 * Pairs boards with IoT devices: the board grid is filled from the ERP database, and selecting a
 * board loads its matched devices from the POP database by PBD_Idx. Add opens a modal popup for
 * the selected board and reloads its devices when the popup unloads. Save writes every device row
 * and delete removes the selected one, and each is followed by a reload of the selected board's
 * devices.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RENVILIO.MANAGER
{
    /// <summary>
    /// DXManager_Board.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXManager_Board : UserControl
    {
        public DXManager_Board()
        {
            InitializeComponent();
            GetBoard();

            _gridBoard.SelectedItemChanged += (s, e) =>
            {
                // Reads PBD_Idx from the newly selected board, so a board must be selected
                // whenever this fires.
                GetDevice(((s as GridControl).SelectedItem as ENTITIES.P_Board).PBD_Idx);
            };

            btnAdd.MouseLeftButtonUp += (s, e) =>
            {
                ENTITIES.P_Board board = _gridBoard.SelectedItem as ENTITIES.P_Board;
                if (board == null)
                {
                    return;
                }

                DXWindow dw = new DXWindow();
                DXManager_Board_Popup c = new DXManager_Board_Popup(board.PBD_Idx);
                c.Unloaded += (ss, ee) => {
                    // board is captured at click time, so the reload targets the board that was
                    // selected when the popup opened.
                    GetDevice(board.PBD_Idx);
                };

                dw.Width = 560;
                dw.Height = 500;
                dw.WindowStartupLocation = WindowStartupLocation.CenterScreen;

                dw.Content = c;
                dw.Title = "장비 추가";
                dw.ShowDialog();
            };

            btnSave.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    List<ENTITIES.P_IotDevice> list = _gridDevice.ItemsSource as List<ENTITIES.P_IotDevice>;
                    for (int i = 0; i < list.Count; i++)
                    {
                        int cnt = RENVILIO.LIB.DXProc.Set<ENTITIES.P_IotDevice>(eDB.POP, eSP.PMatching_SET, list[i]);
                        // Stops at the first row that does not return exactly 1, leaving earlier
                        // rows written and skipping both the message and the reload.
                        if (cnt != 1) return;
                    }

                    DXMessageBox.Show("저장 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    GetDevice((_gridBoard.SelectedItem as ENTITIES.P_Board).PBD_Idx);
                }
                catch { }
            };

            btnDel.MouseLeftButtonUp += (s, e) =>
            {
                try
                {
                    ENTITIES.P_IotDevice device = _gridDevice.SelectedItem as ENTITIES.P_IotDevice;
                    int cnt = RENVILIO.LIB.DXProc.Set<ENTITIES.P_IotDevice>(eDB.POP, eSP.PMatching_DEL, device);

                    if (cnt == 1)
                    {
                        DXMessageBox.Show("삭제 되었습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    // The reload runs whatever the delete result is, using the board that is still
                    // selected.
                    GetDevice((_gridBoard.SelectedItem as ENTITIES.P_Board).PBD_Idx);
                }
                catch { }
            };
        }

        public void GetBoard()
        {
            _gridBoard.ItemsSource = null;
            ENTITIES.P_Board board = new P_Board();
            List<P_Board> list = RENVILIO.LIB.DXProc.Get<P_Board>(eDB.ERP, eSP.POP_GET_PBOARD, board);
            // The list is assigned as returned, so a null result leaves the grid empty without the
            // early return used in the category manager.
            _gridBoard.ItemsSource = list;
        }

        public void GetDevice(int PBD_Idx)
        {
            _gridDevice.ItemsSource = null;
            ENTITIES.P_IotDevice device = new P_IotDevice();
            // The parameter carries only the board key, which filters the matching query.
            device.PBD_Idx= PBD_Idx;
            List<P_IotDevice> list = RENVILIO.LIB.DXProc.Get<P_IotDevice>(eDB.POP, eSP.PMatching_GET, device);
            _gridDevice.ItemsSource = list;
        }
    }
}
