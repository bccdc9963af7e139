namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 기준정보>>생산>>작업자관리
    /// </summary>
    public class PPZ120
    {

        /// <summary>
        /// 작업장코드
        /// </summary>
        public string wc_cd { get; set; }

        /// <summary>
        /// 사원id
        /// </summary>
        public string reg_id { get; set; }

        /// <summary>
        /// 사원번호
        /// </summary>
        public string emp_no { get; set; }

        /// <summary>
        /// 사원명
        /// </summary>
        public string emp_nm { get; set; }
    }
}
