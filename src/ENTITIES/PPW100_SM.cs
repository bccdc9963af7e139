using System;
using System.Windows;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 비가동
    /// </summary>
    public class PPW100_SM
    {

        /// <summary>
        /// No
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 일자
        /// </summary>
        public DateTime stop_dt { get; set; }

        /// <summary>
        /// 작업장
        /// </summary>
        public string wc_cd { get; set; }

        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }

        /// <summary>
        /// 작업지시번호
        /// </summary>
        public string wo_no { get; set; }

        /// <summary>
        /// 비가동 코드
        /// </summary>
        public string stop_cd { get; set; }

        /// <summary>
        /// 비가동 시간
        /// </summary>
        public int stop_tm { get; set; }

        /// <summary>
        /// 비가동명
        /// </summary>
        public string stop_nm { get; set; }

        /// <summary>
        /// 시작시간
        /// </summary>
        public DateTime stop_stdt { get; set; }

        /// <summary>
        /// 종료시간
        /// </summary>
        public DateTime stop_enddt { get; set; }

        /// <summary>
        /// 작업자id
        /// </summary>
        public int reg_id { get; set; }

        /// <summary>
        /// 실적번호
        /// </summary>
        public string pw_no { get; set; }

    }
}
