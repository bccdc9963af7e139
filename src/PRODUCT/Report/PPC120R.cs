/*
 * Constructing the object does the whole job. It lays out a title and label-value lines from the
 * work record and the passed quantity. It then sends them straight to print without showing a
 * dialog.
 */
using RENVILIO.ENTITIES;
using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.PRODUCT.Report
{
    /// <summary>
    /// 공정이동표: 만들면 바로 기본 프린터로 한 장 출력
    /// </summary>
    public class PPC120R
    {
        public PPC120R(PPC100_SM_Report_Work pp, string ok_qty)
        {
            StackPanel page = new StackPanel() { Margin = new Thickness(40) };
            page.Children.Add(new TextBlock() { Text = "공정이동표", FontSize = 28, Margin = new Thickness(0, 0, 0, 20) });
            // Each row pairs a label with its value, and the loop below joins each pair as "label
            // : value".
            string[,] rows =
            {
                { "작업지시번호", pp.wo_no },
                { "실적번호", pp.pw_no },
                { "공정", pp.prc_cd },
                { "양품수량", ok_qty },
                { "박스 수량", pp.prt_qty.ToString() },
                { "출력 번호", pp.prt_no },
            };
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                page.Children.Add(new TextBlock() { Text = rows[i, 0] + " : " + rows[i, 1], FontSize = 18, Margin = new Thickness(0, 4, 0, 4) });
            }

            PrintDialog dialog = new PrintDialog();
            Size size = new Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight);
            // The panel is never placed in a window, so it has no layout to print until it is
            // measured and arranged against the printable area.
            page.Measure(size);
            page.Arrange(new Rect(size));
            dialog.PrintVisual(page, "공정이동표 " + pp.wo_no);
        }
    }
}
