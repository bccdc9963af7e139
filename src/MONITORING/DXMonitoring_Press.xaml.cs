/*
 * A WPF user control that loads press devices from the database, lays them out as tiles in a wrap
 * panel and keeps them refreshed. The constructor wires the close button, fills the panel through
 * GetDevice on the UI thread, then starts two background threads. One calls each tile's Run in
 * turn with a 100 ms pause after each. The other updates the date and time labels every second
 * once GetDevice has set isStart. Both threads are aborted when the control unloads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;

namespace RENVILIO.MONITORING
{
    /// <summary>
    /// DXMonitoring_Press.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DXMonitoring_Press : UserControl
    {
        private DispatcherTimer t = new DispatcherTimer();

        /// <summary>
        /// Tiles built by GetDevice and read by the Run thread; the navigation tiles are added only
        /// to the panel, never to this list.
        /// </summary>
        private List<DXMonitoring_Items> itemSource = new List<DXMonitoring_Items>();

        /// <summary>
        /// Set only at the end of GetDevice, after both queries return lists; it gates the clock
        /// loop in StartM and is never reset.
        /// </summary>
        private bool isStart = false;


        public DXMonitoring_Press()
        {
            InitializeComponent();

            // Hover turns the close button red with white label text; MouseLeave restores the blue
            // background.
            this.btnClose.MouseEnter += (s, e) => {
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(253,55,56)); 
                (((s as Border).Child) as Label).Foreground = Brushes.White; 
            };

            // Stops the timer, if it is running, before closing the hosting window.
            this.btnClose.MouseLeftButtonUp += (s, e) => {
                if (t != null && t.IsEnabled)
                {
                    t.Stop();
                }
                Window.GetWindow(this).Close();
            };

            this.btnClose.MouseLeave += (s, e) => { 
                (s as Border).Background = new SolidColorBrush(Color.FromRgb(3,78,162)); 
                (((s as Border).Child) as Label).Foreground = new SolidColorBrush(Color.FromRgb(3, 78, 162)); 
            };

            // Runs before the threads start, so itemSource is already filled when the Run loop
            // first reads it.
            GetDevice();

            Thread th = new Thread(new ParameterizedThreadStart(StartM));
            Thread th1 = new Thread(new ThreadStart(Run));
            th.IsBackground = th1.IsBackground = true;

            th.Start();
            th1.Start();
            
            // Both threads loop forever, so they are aborted here when the control leaves the
            // visual tree.
            this.Unloaded += (s, e) => {
                th.Abort();
                th1.Abort();
            };
        }

        /// <summary>
        /// Each pass sleeps 100 ms after every tile, whether Run succeeds or throws, so six tiles
        /// take at least 600 ms per pass.
        /// </summary>
        void Run() 
        {
            while (true)
            {
                for (int i = 0; i < itemSource.Count; i++)
                {
                    try
                    {
                        itemSource[i].Run();
                    }
                    catch
                    { 
                    }
                    finally {
                        Thread.Sleep(100);
                    }
                }
            }
        }

        public void GetDevice()
        {
            try
            {
                ENTITIES.P_IotDevice model = new ENTITIES.P_IotDevice();

                List<ENTITIES.P_IotDevice> obj = LIB.DXProc.Get<ENTITIES.P_IotDevice>(eDB.ERP, eSP.POP_GET_Device, model);

                if (obj == null)
                    return;

                List<string> arr = new List<string>();
                List<string> arrname = new List<string>();

                int ii = 0;
                //Cnc ~ 상위 5문자 같을 때 분류
                //장비명
                for (int j = 0; j < obj.Count; j++)
                {
                    if (j == 0)
                    {
                        arr.Add(obj[j].mc_cd.Substring(0, 5));
                        arrname.Add(obj[j].PDV_Name);
                    }
                    else if (j > 0)
                    {
                        if (arr[ii] != obj[j].mc_cd.Substring(0, 5))
                        {
                            arr.Add(obj[j].mc_cd.Substring(0, 5));
                            ii += 1;
                        }
                        arrname.Add(obj[j].PDV_Name);
                    }
                }

                //프레스설비 정보
                for (bool Flag = true; Flag; Flag = false)
                {

                    // The enclosing loop body runs exactly once, and a null result returns from
                    // the whole method.
                    ENTITIES.P_IotDevice model1 = new ENTITIES.P_IotDevice();
                    List<ENTITIES.P_IotDevice> obj1 = LIB.DXProc.Get<ENTITIES.P_IotDevice>(eDB.ERP, eSP.POP_GET_Device_Press, model1);

                    if (obj1 == null)
                        return;

                    // A navigation tile opens each group of four rows. For six rows the panel gets
                    // nav, item0, item1, item2, item3, nav, item4, item5. Rows with j % 4 == 0 get
                    // no left margin and right-side rounded corners, so they sit flush against
                    // their navigation tile. The other rows get a 10-pixel left gap.
                    for (int j = 0; j < obj1.Count; j++)
                    {
                        //4개마다 갭 10 값 0을 자식요소에 추가해줌
                        if (j % 4 == 0)
                        {
                            DXMonitoring_Items_Navigation items = new DXMonitoring_Items_Navigation
                            {
                                Width = 240,
                                Height = 420,
                                Margin = new Thickness(0, 10, 0, 0),
                            };

                            this._wrapPanel.Children.Add(items);
                        }

                        //4개 중에 첫번째 item만 왼쪽 팝업 갭 작게 했고 그외 4개는 아이템 갭 10으로 값을 추가해줌
                        if (j % 4 > 0)
                        {
                            DXMonitoring_Items item = new DXMonitoring_Items(
                                obj1[j].mc_cd,
                                obj1[j].PDV_Name,
                                obj1[j].PDV_IP)
                            {
                                Width = 390,
                                Height = 420,
                                Margin = new Thickness(10, 10, 0, 0)
                            };
                            
                            this.itemSource.Add(item);
                            this._wrapPanel.Children.Add(item);
                        }
                        else
                        {
                            DXMonitoring_Items item = new DXMonitoring_Items(
                                obj1[j].mc_cd,
                                obj1[j].PDV_Name,
                                obj1[j].PDV_IP)
                            {
                                Width = 390,
                                Height = 420,
                                Margin = new Thickness(0, 10, 0, 0)
                            };
                            
                            item.panel.CornerRadius = new CornerRadius(0, 10, 10, 0); //.Corner 값 변경
                            this.itemSource.Add(item);
                            this._wrapPanel.Children.Add(item);
                        }
                    }

                }
                isStart = true;
            }
            catch(Exception e) { }
        }


        /// <summary>
        /// The parameter is unused. The loop polls isStart each second. Once it is true, the loop
        /// posts a date and time update every second through the Dispatcher, since the labels
        /// belong to the UI thread.
        /// </summary>
        public void StartM(object o)
        {
            while (true)
            {
                Thread.Sleep(1000);
                //현재실행
                while (isStart)
                {
                    try
                    {
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                        new Action(delegate ()
                        {
                            this.lbDate.Content = DateTime.Now.ToString("yyyy년 MM월 dd일");
                            this.lbTime.Content = DateTime.Now.ToString("HH:mm:ss");
                        }));
                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
        }
    }
}
