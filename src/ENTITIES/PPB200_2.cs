namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 작업지시 쿼리
    /// </summary>
    public class PPB200_2
    {
        /// <summary>
        /// 작업지시번호
        /// </summary>
        public string wo_no { get; set; }

        /// <summary>
        /// 작업지시순번
        /// </summary>
        public string wo_sq { get; set; }

        /// <summary>
        /// 수주 나중 연결
        /// </summary>
        public string qc_no { get; set; }

    }


}
