using System;
using System.Windows;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 생산실적2
    /// </summary>
    public class PPC100_SM
    {

        /// <summary>
        /// 실적번호
        /// </summary>
        public string pw_no { get; set; }

        /// <summary>
        /// 작업장
        /// </summary>
        public string wc_cd { get; set; }

        /// <summary>
        /// 주하야
        /// </summary>
        public string dn_bc { get; set; }

        /// <summary>
        /// 작업지시번호
        /// </summary>
        public string wo_no { get; set; }

        /// <summary>
        /// 작업지시순번
        /// </summary>
        public string wo_sq { get; set; }

        /// <summary>
        /// 품목 아이디
        /// </summary>
        public int itm_id { get; set; }

        /// <summary>
        /// 양품 입고수량
        /// </summary>
        public int ok_qty { get; set; }

        /// <summary>
        /// 불량 입고수량
        /// </summary>
        public int bad_qty { get; set; }

        /// <summary>
        /// 포장가능수
        /// </summary>
        public int pop_qty { get; set; }

        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }

        /// <summary>
        /// 작업공
        /// </summary>
        public double pw_man { get; set; }

        /// <summary>
        /// 시작시간
        /// </summary>
        public string fr_tm { get; set; }

        /// <summary>
        /// 종료시간
        /// </summary>
        public string to_tm { get; set; }

        /// <summary>
        /// 작업시간
        /// </summary>
        public int pw_tm { get; set; }

        /// <summary>
        /// 모델코드
        /// </summary>
        public string md_id { get; set; }

        /// <summary>
        /// 작업자ID
        /// </summary>
        public int reg_id { get; set; }

        /// <summary>
        /// 작업자명
        /// </summary>
        public string reg_nm { get; set; }

        /// <summary>
        /// 종료여부
        /// </summary>
        public string so_st { get; set; }

        /// <summary>
        /// 작업일자
        /// </summary>
        public string work_dt { get; set; }

        /// <summary>
        /// 시작시분초
        /// </summary>
        public DateTime start_dt { get; set; }

        /// <summary>
        /// 종료시분초
        /// </summary>
        public DateTime end_dt {get;set;}
    }
}
