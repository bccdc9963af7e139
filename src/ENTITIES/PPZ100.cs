namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 설비정보
    /// </summary>
    public class PPZ100
    {

        /// <summary>
        /// 작업장 코드
        /// </summary>
        public string wc_cd { get; set; }

        /// <summary>
        /// 작업장 명
        /// </summary>
        public string wc_nm { get; set; }

        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }

        /// <summary>
        /// 설비명칭
        /// </summary>
        public string mc_nm { get; set; }


    }
}
