using System.Windows;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 보드카운트
    /// </summary>
    public class BOARD_COUNT
    {

        /// <summary>
        /// PLC IP 주소
        /// </summary>

        public string PRD_IP { get; set; }
        
        /// <summary>
        /// PRD_SigActive1
        /// </summary>
        public string PRD_SigActive1 { get; set; }

        /// <summary>
        /// PRD_SigActive2
        /// </summary>
        public string PRD_SigActive2 { get; set; }

        /// <summary>
        /// PRD_SigActive3
        /// </summary>
        public string PRD_SigActive3 { get; set; }

        /// <summary>
        /// COUNT()
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }

        /// <summary>
        /// 작업량
        /// </summary>
        public int wo_qty { get; set; }

        /// <summary>
        /// 품명
        /// </summary>
        public string itm_nm { get; set; }

        /// <summary>
        /// 자동작업 - 시작시간
        /// </summary>
        public string fr_tm { get; set; }

        /// <summary>
        /// Filled by name from a result column "ct". Property names in this class must match the
        /// procedure's column names, and a NULL column leaves 0.
        /// </summary>
        public double ct { get; set; }
    }
}
