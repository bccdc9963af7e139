namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 불량수량
    /// </summary>
    public class QMP100_SM
    {
        /// <summary>
        /// 생산실적번호
        /// </summary>
        public string pw_no { get; set; }

        /// <summary>
        /// 불량코드
        /// </summary>
        public string bad_bc { get; set; }

        /// <summary>
        /// 작업지시번호
        /// </summary>
        public string wo_no { get; set; }

        /// <summary>
        /// 불량수량
        /// </summary>
        public int bad_qty { get; set; }

        /// <summary>
        /// 작업자id
        /// </summary> 
        public int reg_id { get; set; }
    }
}
