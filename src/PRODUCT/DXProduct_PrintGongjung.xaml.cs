/*
 * Print dialog content for a work order: it shows the reference work order and item name, and lets
 * the operator fill two count labels with an on-screen numpad before printing. The numpad handlers
 * write into whichever label lbTarget points at. lbTarget starts at prt_qty and is switched by
 * clicking bdBoxCount or bdPrintCount. Printing copies the entered values into a
 * PPC100_SM_Report_Work and passes it, with ok_qty, to PPC120R.
 */
using DevExpress.Xpf.Core;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using RENVILIO.PRODUCT.Report;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace RENVILIO.PRODUCT
{
	public partial class DXProduct_PrintGongjung : UserControl
	{
		/// <summary>
		/// The label that numpad presses edit. btnNumpad_Click refuses input while this is null.
		/// </summary>
		private Label lbTarget;

		public DXProduct_PrintGongjung(string wo_no, string pw_no, string prc_cd, string itm_nm, string ok_qty, string ref_wono)
		{
			this.InitializeComponent();
			this.wono.Content = ref_wono;
			this.itmnm.Content = itm_nm;
			this.btnPrint.MouseEnter += delegate(object s, MouseEventArgs e)
			{
				(s as Border).Background = new SolidColorBrush(Color.FromRgb(20, 162, 0));
			};
			this.btnPrint.MouseLeftButtonUp += delegate(object s, MouseButtonEventArgs e)
			{
				try
				{
					PPC100_SM_Report_Work pp = new PPC100_SM_Report_Work();
					pp.wo_no = wo_no;
					pp.pw_no = pw_no;
					pp.prc_cd = prc_cd;
					pp.emp_nm = "";
					// Convert.ToInt32 turns a null Content into 0, but throws on "" or non-digits.
					// That exception is caught below and shown as a message.
					pp.prt_qty = Convert.ToInt32(this.prt_qty.Content);
					// Unlike prt_qty, a null print number falls back to "0". An empty string left
					// by "C" is passed through as it is.
					if (this.prt_no.Content != null)
					{
						pp.prt_no = this.prt_no.Content.ToString();
					}
					else
					{
						pp.prt_no = "0";
					}
					new PPC120R(pp, ok_qty);
				}
				catch (Exception ex)
				{
					DXMessageBox.Show("Exception: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
				}
			};
			this.btnPrint.MouseLeave += delegate(object s, MouseEventArgs e)
			{
				(s as Border).Background = new SolidColorBrush(Color.FromRgb(22, 188, 0));
			};
			this.btnClose.MouseEnter += delegate(object s, MouseEventArgs e)
			{
				(s as Border).Background = Brushes.Gray;
			};
			this.btnClose.MouseLeftButtonUp += delegate(object s, MouseButtonEventArgs e)
			{
				Window.GetWindow(this).Close();
			};
			this.btnClose.MouseLeave += delegate(object s, MouseEventArgs e)
			{
				(s as Border).Background = Brushes.DarkGray;
			};
			this.bdBoxCount.MouseLeftButtonUp += delegate(object s, MouseButtonEventArgs e)
			{
				// Whichever border was clicked becomes the input target and turns yellow, and the
				// other one turns white, so only one highlight shows at a time.
				this.lbTarget = ((s as Border).Child as Label);
				(s as Border).Background = Brushes.Yellow;
				this.bdPrintCount.Background = Brushes.White;
			};
			this.bdPrintCount.MouseLeftButtonUp += delegate(object s, MouseButtonEventArgs e)
			{
				this.lbTarget = ((s as Border).Child as Label);
				(s as Border).Background = Brushes.Yellow;
				this.bdBoxCount.Background = Brushes.White;
			};
			this.btnNumpadClear.MouseEnter += delegate(object s, MouseEventArgs e)
			{
				(s as Border).Background = new SolidColorBrush(Color.FromRgb(226, 128, 31));
			};
			this.btnNumpadClear.MouseLeave += delegate(object s, MouseEventArgs e)
			{
				(s as Border).Background = new SolidColorBrush(Color.FromRgb(254, 149, 44));
			};
			// The default target and the yellow highlight are set together, so typing works
			// without clicking a border first.
			this.lbTarget = this.prt_qty;
			this.bdBoxCount.Background = Brushes.Yellow;
			// A null pw_no also passes this test. Only an exact empty string leaves the border's
			// visibility as the markup set it.
			if (pw_no != "")
			{
				this.bdHidePrintCount.Visibility = Visibility.Visible;
			}
			try
			{
				PPB200D pB200D = new PPB200D();
				pB200D.wo_no = wo_no;
				List<PPB200D> list = DXProc.Get<PPB200D>(eDB.ERP, eSP.POP_GET_PPB200D, pB200D);
				if (list == null)
				{
					return;
				}
				// A null result returns early. An empty list makes list[0] throw, and that
				// exception lands in the catch below.
				this.prt_qty.Content = list[0].pack_qty.ToString();
			}
            catch (Exception e)
            {
                DXMessageBox.Show("Exception: " + e.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void btnNumpad_MouseEnter(object s, MouseEventArgs e)
		{
			(s as Border).Background = Brushes.Gray;
		}

		private void btnNumpad_Click(object s, MouseButtonEventArgs e)
		{
			if (this.lbTarget == null)
			{
				DXMessageBox.Show("입력대상을 먼저 선택해야합니다.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			string content = ((s as Border).Child as Label).Content.ToString();
			string a;
			// "C" clears the target; any other key label is appended as text. For example, "12"
			// followed by "3" gives "123".
			if ((a = content) == null || a != "C")
			{
				this.lbTarget.Content = this.lbTarget.Content + content;
				return;
			}
			this.lbTarget.Content = "";
		}

		private void btnNumpad_MouseLeave(object s, MouseEventArgs e)
		{
			(s as Border).Background = Brushes.DarkGray;
		}
	}
}
