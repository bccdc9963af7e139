namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 안돈유형 기준
    /// </summary>
    public class P_AndonCategory
    {
        /// <summary>
        /// 인덱스
        /// </summary>
        public int PAC_Idx { get; set; }

        /// <summary>
        /// 유형코드
        /// </summary>
        public string   PAC_Code { get; set; }

        /// <summary>
        /// 유형명
        /// </summary>
        public string PAC_Name { get; set; }

    }
}
