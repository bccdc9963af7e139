namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 생산작업신호
    /// </summary>
    internal class PPC100_Work_V2
    {

        /// <summary>
        /// 작업일자
        /// </summary>
        public string work_dt { get; set; }

        /// <summary>
        /// 작업지시아이디
        /// </summary>
        public int wo_id { get; set; }

        /// <summary>
        /// 실적번호
        /// </summary>
        public string pw_no { get; set; }

        /// <summary>
        /// 순번
        /// </summary>
        public int pw_sq { get; set; }

        /// <summary>
        /// LOT NO
        /// </summary>
        public string lot_no { get; set; }

        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }

        /// <summary>
        /// 투입수량
        /// </summary>
        public double wrk_in_qty { get; set; }


        /// <summary>
        /// 외관양품 수량
        /// </summary>
        public double ok_in_qty { get; set; }

        /// <summary>
        /// 양품 재생처리수량
        /// </summary>
        public double ok_rep_qty { get; set; }

        /// <summary>
        /// 불량품 수량
        /// </summary>
        public double bad_in_qty { get; set; }

        /// <summary>
        /// 양품 분리수량
        /// </summary>
        public double ok_brk_qty { get; set; }

        /// <summary>
        /// 외관양품 출고수량
        /// </summary>
        public double ok_out_qty { get; set; }

        /// <summary>
        /// 외관 비중량
        /// </summary>
        public double ok_out_bc { get; set; }

        /// <summary>
        /// 시리얼 시작
        /// </summary>
        public string serial_fr_no { get; set; }

        /// <summary>
        /// 시리얼 끝
        /// </summary>
        public string serial_to_no { get; set; }

        /// <summary>
        /// 작업자 아이디
        /// </summary>
        public int pw_rid { get; set; }

        /// <summary>
        /// 포장인원
        /// </summary>
        public double pw_man { get; set; }

        /// <summary>
        /// 작업시간
        /// </summary>
        public double pw_tm { get; set; }

        /// <summary>
        /// 시작일자
        /// </summary>
        public string fr_dt { get; set; }

        /// <summary>
        /// 시작시간
        /// </summary>
        public string fr_tm { get; set; }

        /// <summary>
        /// 종료 시간
        /// </summary>
        public string to_tm { get; set; }

        /// <summary>
        /// 비가동 시간
        /// </summary>
        public double stop_tm { get; set; }

        /// <summary>
        /// 실제 작업시간
        /// </summary>
        public double real_tm { get; set; }

        /// <summary>
        /// 주야간구분
        /// </summary>
        public string dn_bc { get; set; }

        /// <summary>
        /// 작업중비고
        /// </summary>
        public string ent_bc { get; set; }

        /// <summary>
        /// 작업자id
        /// </summary>
        public int uid { get; set; }

        /// <summary>
        /// 작업구분
        /// </summary>
        public char work_ty { get; set; }

        /// <summary>
        /// 외관원자재LOT
        /// </summary>
        public string raw_lotno { get; set; }

        /// <summary>
        /// 박스수
        /// </summary>
        public int box_per_qty { get; set; }

        /// <summary>
        /// 출고체크
        /// </summary>
        public char seq_itm_chk { get; set; }

        /// <summary>
        /// ref_pwno
        /// </summary>
        public string ref_pwno { get; set; }
    }


}
