namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 보드
    /// </summary>
    public class P_Board
    {

        /// <summary>
        /// 인덱스
        /// </summary>
        public int PBD_Idx { get; set; }

        /// <summary>
        /// PLC이름
        /// </summary>
        public string PBD_Name { get; set; }

        /// <summary>
        /// I P OF PLC
        /// </summary>
        public string PBD_IP { get; set; }

    }


}
