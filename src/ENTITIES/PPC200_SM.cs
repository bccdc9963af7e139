namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 원자재
    /// </summary>
    public class PPC200_SM
    {

        /// <summary>
        /// 입고번호
        /// </summary>
        public string in_reno { get; set; }

        /// <summary>
        /// 작업지시번호
        /// </summary>
        public string wo_no { get; set; }

        /// <summary>
        /// 품목 아이디
        /// </summary>
        public int itm_id { get; set; }

        /// <summary>
        /// 작업장
        /// </summary>
        public string wc_cd { get; set; }

        /// <summary>
        /// 공정코드
        /// </summary>
        public string prc_cd { get; set; }

        /// <summary>
        /// 사업장코드
        /// </summary>
        public string br_cd { get; set; }

        /// <summary>
        /// 초기재고
        /// </summary>
        public double ini_qty { get; set; }

        /// <summary>
        /// 사용수량
        /// </summary>
        public double usg_qty { get; set; }

        /// <summary>
        /// 잔량
        /// </summary>
        public double rem_qty { get; set; }

        /// <summary>
        /// 진행상태
        /// </summary>
        public string stat_bc { get; set; }

    }
}
