using System.Windows;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 생산작업신호 2
    /// </summary>
    public class PPC100_SM_Report_Work
    {

        /// <summary>
        /// 작업지시번호
        /// </summary>
        public string wo_no { get; set; }

        /// <summary>
        /// 실적번호
        /// </summary>
        public string pw_no { get; set; }

        /// <summary>
        /// 공정코드
        /// </summary>
        public string prc_cd { get; set; }

        /// <summary>
        /// 출력수량
        /// </summary>
        public int prt_qty { get; set; }

        /// <summary>
        /// 출력셋
        /// </summary>
        public string prt_no { get; set; }

        /// <summary>
        /// 사원명
        /// </summary>
        public string emp_nm { get; set; }
    }
}
