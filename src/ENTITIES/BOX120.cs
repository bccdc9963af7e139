namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 박스에 연속박스
    /// </summary>
    public class BOX120
    {

        /// <summary>
        /// 수주번호
        /// </summary>
        public string so_no { get; set; }

        /// <summary>
        /// 수주순번
        /// </summary>
        public int? so_sq { get; set; }

        /// <summary>
        /// 박스번호
        /// </summary>
        public string box_no { get; set; }

        /// <summary>
        /// 품목아이디
        /// </summary>
        public int? itm_id { get; set; }

        /// <summary>
        /// 포장일자
        /// </summary>
        public string pack_dt { get; set; }

        /// <summary>
        /// 작업자id
        /// </summary>
        public int? work_rid { get; set; }

        /// <summary>
        /// 시작시간
        /// </summary>
        public string fr_tm { get; set; }

        /// <summary>
        /// 종료시간
        /// </summary>
        public string to_tm { get; set; }

        /// <summary>
        /// 설비코드
        /// </summary>
        public string fac_cd { get; set; }

        /// <summary>
        /// 불량코드
        /// </summary>
        public string bad_cd { get; set; }

        /// <summary>
        /// 수량
        /// </summary>
        public string bad_qty { get; set; }
    }
}
