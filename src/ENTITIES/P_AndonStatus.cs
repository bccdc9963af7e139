namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 안돈상태
    /// </summary>
    public class P_AndonStatus
    {
        /// <summary>
        /// 유형
        /// </summary>
        public string category { get; set; }

        /// <summary>
        /// 사유
        /// </summary>
        public string reason { get; set; }

        /// <summary>
        /// 사유부서
        /// </summary>
        public string depart { get; set; }
    }


}
