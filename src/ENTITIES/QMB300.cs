namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 불량유형기준
    /// </summary>
    public class QMB300
    {

        /// <summary>
        /// 불량코드
        /// </summary>
        public string bad_cd { get; set; }

        /// <summary>
        /// 불량명
        /// </summary>
        public string bad_nm { get; set; }

        /// <summary>
        /// 작업장코드
        /// </summary>
        public string wc_cd { get; set; }

    }
}
