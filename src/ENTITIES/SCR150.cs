namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 사원정보
    /// </summary>
    public class SCR150
    {

        /// <summary>
        /// 사원id
        /// </summary>
        public string reg_id { get; set; }

        /// <summary>
        /// 성명
        /// </summary>
        public string nm { get; set; }

    }
}
