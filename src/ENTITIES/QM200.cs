namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 검사제목
    /// </summary>
    public class QM200
    {

        /// <summary>
        /// 검사기준번호
        /// </summary>
        public string base_cd { get; set; }

        /// <summary>
        /// 검사데이터
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 대분류코드
        /// </summary>
        public string main_cd { get; set; }

        /// <summary>
        /// 소분류코드
        /// </summary>
        public string sub_cd { get; set; }

    }
}
