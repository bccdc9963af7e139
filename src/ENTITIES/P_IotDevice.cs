namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 장비 설정
    /// </summary>
    public class P_IotDevice
    {

        /// <summary>
        /// 보드인덱스
        /// </summary>
        public int PMC_Idx { get; set; }

        /// <summary>
        /// PLC 인덱스
        /// </summary>
        public int PBD_Idx { get; set; }


        /// <summary>
        /// 설비 인덱스
        /// </summary>
        public int PDV_Idx { get; set; }

        /// <summary>
        /// 설비명칭
        /// </summary>
        public string PDV_Name { get; set; }

        /// <summary>
        /// IoT IP
        /// </summary>
        public string PDV_IP { get; set; }

        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }
    }


}
