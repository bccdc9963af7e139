/*
 * A WPF popup that reads barcodes from a serial scanner, looks up the scanned material and saves
 * it against a work order in two steps. The constructor copies the work-order keys into the shared
 * ppc200_sm record and opens the first serial port, if there is one. Incoming bytes are buffered
 * until a line feed, and each completed barcode is passed to GetMaterials, which queries MMB200
 * and fills the labels through the dispatcher. The input button saves the record with status
 * PP310100 and shows the control panel, then the start button saves it again with PP310200, sets
 * Tag to "1" and closes the window.
 */
using DevExpress.Xpf.Core;
using RENVILIO.LIB;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

namespace RENVILIO.PRODUCT
{
	public partial class DXProduct_Popup_InputMaterials : UserControl
	{
		/// <summary>
		/// Its DataReceived handler runs on a serial-port thread, not on the UI thread.
		/// </summary>
		private SerialPort serial = new SerialPort();

		/// <summary>
		/// One record is shared by the constructor and both buttons, so each save sends every field
		/// set by the earlier steps.
		/// </summary>
		private ENTITIES.PPC200_SM ppc200_sm = new ENTITIES.PPC200_SM();

		/// <summary>
		/// Holds the bytes of the current barcode line, and nBuffCnt counts them, across several
		/// DataReceived calls.
		/// </summary>
		private byte[] result = new byte[1024];

		private int nBuffCnt;

		private byte[] rByte;

		/// <summary>
		/// Stays null until the first scan, and btnInputMaterials does nothing while it is null.
		/// </summary>
		private ENTITIES.MMB200 item;

		public DXProduct_Popup_InputMaterials(string wo_no, int itm_id, string wc_cd, string prc_cd)
		{
			this.InitializeComponent();
			this.ppc200_sm.wo_no = wo_no;
			this.ppc200_sm.itm_id = itm_id;
			this.ppc200_sm.wc_cd = wc_cd;
			this.ppc200_sm.prc_cd = prc_cd;
			// Tag stays "0" when the window closes any way other than a successful start.
			this.Tag = "0";
			if (SerialPort.GetPortNames().Length > 0)
			{
				this.serial.BaudRate = 9600;
				this.serial.DataBits = 8;
				this.serial.Parity = Parity.None;
				this.serial.StopBits = StopBits.One;
				this.serial.PortName = SerialPort.GetPortNames()[0];
				this.serial.DataReceived += new SerialDataReceivedEventHandler(this.serial_DataReceived);
				this.serial.Open();
			}
			else
			{
				DXMessageBox.Show("바코드 스캐너 연결이 필요합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			this.Unloaded += delegate(object s, RoutedEventArgs e)
			{
				this.serial.Close();
			};
			this.btnInputMaterials.MouseLeftButtonUp += new MouseButtonEventHandler(this.btnInputMaterials_MouseLeftButtonUp);
			this.btnStart.MouseLeftButtonUp += new MouseButtonEventHandler(this.btnStart_MouseLeftButtonUp);
			this.btnCancle.MouseLeftButtonUp += new MouseButtonEventHandler(this.btnCancle_MouseLeftButtonUp);
		}

		private void btnStart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// Takes the weight from the looked-up entity, while the input step parses the
				// label text instead.
				this.ppc200_sm.ini_qty = Convert.ToDouble(this.item.stock_wgt);
				this.ppc200_sm.stat_bc = "PP310200";
				// Only a return of 1 counts as success. Any other value leaves the window open
				// without a message.
				int num = DXProc.Set<ENTITIES.PPC200_SM>(eDB.ERP, eSP.POP_SET_PPC200_SM, this.ppc200_sm);
				if (num == 1)
				{
					this.Tag = "1";
					Window.GetWindow(this).Close();
				}
			}
			catch (Exception ex)
			{
				DXMessageBox.Show("EXCEPTION: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		private void btnCancle_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			Window.GetWindow(this).Close();
		}

		private void btnInputMaterials_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (this.item == null)
			{
				return;
			}
			try
			{
				// Parses the label text, so "12.5" becomes 12.5, and an empty label throws into
				// the catch below.
				this.ppc200_sm.ini_qty = Convert.ToDouble(this.stock_wgt.Content);
				this.ppc200_sm.stat_bc = "PP310100";
				this.ppc200_sm.br_cd = this.br_cd.Text.ToString();
				int num = DXProc.Set<ENTITIES.PPC200_SM>(eDB.ERP, eSP.POP_SET_PPC200_SM, this.ppc200_sm);
				if (num == 1)
				{
					this.controlPanel.Visibility = Visibility.Visible;
				}
			}
			catch (Exception ex)
			{
				DXMessageBox.Show("EXCEPTION: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		private void serial_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				// Reads only the bytes available now, so a barcode can span several events.
				int bytesToRead = this.serial.BytesToRead;
				this.rByte = new byte[bytesToRead];
				for (int i = 0; i < bytesToRead; i++)
				{
					this.rByte[i] = (byte)this.serial.ReadByte();
					// A line feed ends a barcode and is not stored. For example, the bytes
					// "AB12\r\n" leave "AB12\r" in the buffer, and splitting on '\r' yields
					// "AB12".
					if (this.rByte[i] == 10)
					{
						string str = Encoding.Default.GetString(this.result, 0, this.nBuffCnt);
						string barcode = str.Split(new char[]
						{
							'\r'
						})[0];
						// Resets the buffer before the lookup so the next scan starts empty.
						this.result = new byte[1024];
						this.nBuffCnt = 0;
						this.GetMaterials(barcode);
					}
					else
					{
						this.result[this.nBuffCnt] = this.rByte[i];
						this.nBuffCnt++;
					}
				}
			}
			catch
			{
			}
		}

		private void GetMaterials(string barcode)
		{
			try
			{
				// Label updates are marshalled to the UI thread, while the database lookup below
				// runs on the serial thread.
				base.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate
				{
					this.br_cd.Text = barcode;
				}));
				// When no row matches, item stays as this entity holding only br_cd.
				this.item = new ENTITIES.MMB200();
				this.item.br_cd = barcode;
				List<ENTITIES.MMB200> ret = DXProc.Get<ENTITIES.MMB200>(eDB.ERP, eSP.POP_GET_MMB200, this.item);
				if (ret == null || ret.Count == 0)
				{
					base.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate
					{
						this.itm_cd.Content = "";
						this.spec.Content = "";
						this.stock_wgt.Content = "";
						this.hds.Content = "";
						DXMessageBox.Show("해당 바코드의 정보가 등록되어 있지 않습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Exclamation);
					}));
				}
				else
				{
					// Start later reads stock_wgt from this row.
					this.item = ret[0];
					this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate
					{
						this.itm_cd.Content = ret[0].itm_cd;
						this.spec.Content = ret[0].spec;
						this.stock_wgt.Content = ret[0].stock_wgt.ToString();
						this.hds.Content = ret[0].hds;
					}));
				}
			}
            catch (Exception e)
            {
                base.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(delegate
                {
                    DXMessageBox.Show("EXCEPTION: " + e.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                }));
            }
        }
	}
}
