namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 안돈부서 기준
    /// </summary>
    public class P_AndonDepart
    {

        /// <summary>
        /// 인덱스
        /// </summary>
        public int PAD_Idx { get; set; }

        /// <summary>
        /// 부서코드
        /// </summary>
        public string   PAD_Code { get; set; }

        /// <summary>
        /// 부서명
        /// </summary>
        public string PAD_Name { get; set; }


    }
}
