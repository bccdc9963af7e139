namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 거래처기준
    /// </summary>
    internal class BCV190
    {

        /// <summary>
        /// 거래처코드
        /// </summary>
        public string cust_cd { get; set; }

        /// <summary>
        /// 거래처명
        /// </summary>
        public string cust_nm { get; set; }
    }
}
