namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 비가동관리
    /// </summary>
    public class PPZ110
    {

        /// <summary>
        /// 작업장코드
        /// </summary>
        public string wc_cd { get; set; }

        /// <summary>
        /// 비가동코드
        /// </summary>
        public string stop_cd { get; set; }
        
        /// <summary>
        /// 비가동 명
        /// </summary>
        public string stop_nm { get; set; }

    }
}
