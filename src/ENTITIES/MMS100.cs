namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 모델유형정보
    /// </summary>
    public class MMS100
    {

        /// <summary>
        /// 품목id
        /// </summary>
        public string itm_id { get; set; }

        /// <summary>
        /// 모델id
        /// </summary>
        public string md_id { get; set; }

        /// <summary>
        /// 모델명
        /// </summary>
        public string md_nm { get; set; }
    }
}
