namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 장비정보
    /// </summary>
    internal class P_Device
    {
        /// <summary>
        /// 라인명
        /// </summary>
        public string PDV_Name { get; set; }

        /// <summary>
        /// IOT IP
        /// </summary>
        public string PDV_IP { get; set; }

        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }

        /// <summary>
        /// 품목id
        /// </summary>
        public int itm_id { get; set; }
    }
}
