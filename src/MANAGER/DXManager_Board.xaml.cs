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
                GetDevice(((s as GridControl).SelectedItem as ENTITIES.P_Board).PBD_Idx);
            };
        }

        public void GetBoard()
        {
            _gridBoard.ItemsSource = null;
            ENTITIES.P_Board board = new P_Board();
            List<P_Board> list = RENVILIO.LIB.DXProc.Get<P_Board>(eDB.ERP, eSP.POP_GET_PBOARD, board);
            _gridBoard.ItemsSource = list;
        }

        public void GetDevice(int PBD_Idx)
        {
            _gridDevice.ItemsSource = null;
            ENTITIES.P_IotDevice device = new P_IotDevice();
            device.PBD_Idx= PBD_Idx;
            List<P_IotDevice> list = RENVILIO.LIB.DXProc.Get<P_IotDevice>(eDB.POP, eSP.PMatching_GET, device);
            _gridDevice.ItemsSource = list;
        }
    }
}
