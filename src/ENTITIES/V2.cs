namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// WORK(V2)검사번호
    /// </summary>
    internal class V2
    {

        /// <summary>
        /// 참조번호
        /// </summary>
        public string ref_pwno { get; set; }
    }
}
