using System;
using System.Windows;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 작업지시
    /// </summary>
    public class PPB200
    {
        /// <summary>
        /// 작업지시번호
        /// </summary>
        public string wo_no { get; set; }

        /// <summary>
        /// 작업지시순번
        /// </summary>
        public string wo_sq { get; set; }

        /// <summary>
        /// 작업일자
        /// </summary>
        public DateTime wo_dt { get; set; }

        /// <summary>
        /// 작업장
        /// </summary>
        public string wc_cd { get; set; }

        /// <summary>
        /// 설비 코드
        /// </summary>
        public string mc_cd { get; set; }

        /// <summary>
        /// 설비명
        /// </summary>
        public string mc_nm { get; set; }

        /// <summary>
        /// 품목 아이디
        /// </summary>
        public int itm_id { get; set; }

        /// <summary>
        /// 품목코드
        /// </summary>
        public string itm_cd { get; set; }

        /// <summary>
        /// 품목명
        /// </summary>
        public string itm_nm { get; set; }

        /// <summary>
        /// 작업수량
        /// </summary>
        public int wo_qty { get; set; }

        /// <summary>
        /// 전체 작업수량
        /// </summary>
        public int wo_total { get; set; }

        /// <summary>
        /// 작업 수량
        /// </summary>
        public int _wo_qty { get; set; }

        /// <summary>
        /// 시작시간
        /// </summary>
        public string fr_tm { get; set; }

        /// <summary>
        /// 종료시간
        /// </summary>
        public string to_tm { get; set; }

        /// <summary>
        /// 상태
        /// </summary>
        public string so_st { get; set; }
        
        /// <summary>
        /// 소량생산(10분 쉬는시간)
        /// </summary>
        public string pw_tm { get; set; }
        
        /// <summary>
        /// 생산계획에 있는 주간/야간
        /// </summary>
        public string dn_bc { get; set; }

        /// <summary>
        /// WINFORM에서 저장 시간
        /// </summary>
        public Nullable<DateTime> udt { get; set; }

        /// <summary>
        /// 공정코드
        /// </summary>
        public string prc_cd { get; set; }

        /// <summary>
        /// 공정명
        /// </summary>
        public string prc_nm { get; set; }

        /// <summary>
        /// 작업지시아이디
        /// </summary>
        public Nullable<int> wo_id { get; set; }

        /// <summary>
        /// qc_no 임시
        /// </summary>
        public string qc_no { get; set; }

        /// <summary>
        /// 참조번호
        /// </summary>
        public string ref_wono { get; set; }
    }


}
