namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 안돈사유 기준
    /// </summary>
    public class P_AndonReason
    {

        /// <summary>
        /// 인덱스
        /// </summary>
        public int PAR_Idx { get; set; }

        /// <summary>
        /// 안돈유형 P_AndonCategory
        /// </summary>
        public int PAC_Idx { get; set; }

        /// <summary>
        /// 사유코드
        /// </summary>
        public string   PAR_Code { get; set; }

        /// <summary>
        /// 사유명
        /// </summary>
        public string   PAR_Name { get; set; }

        


    }
}
