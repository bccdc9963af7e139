namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 작업표준
    /// </summary>
    public class QMZ800
    {
        /// <summary>
        /// 품목id
        /// </summary>
        public int itm_id { get; set; }

        /// <summary>
        /// 공정코드
        /// </summary>
        public string prc_cd { get; set; }

        /// <summary>
        /// 상세공정
        /// </summary>
        public string dtl_prc { get; set; }

        /// <summary>
        /// 제목
        /// </summary>
        public string title { get; set; }
    }
}
