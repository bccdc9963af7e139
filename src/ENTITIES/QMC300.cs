namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 품목별관리항목
    /// </summary>
    public class QMC300
    {

        /// <summary>
        /// 순번
        /// </summary>
        public string no { get; set; }

        /// <summary>
        /// 관리번호
        /// </summary>
        public string wrk_std_no { get; set; }

        /// <summary>
        /// 품목 아이디
        /// </summary>
        public int itm_id { get; set; }

        /// <summary>
        /// 공정코드
        /// </summary>
        public string prc_cd { get; set; }

        /// <summary>
        /// 상세공정
        /// </summary>
        public string dtl_prc { get; set; }

        /// <summary>
        /// 라우팅코드
        /// </summary>
        public string rout_cd { get; set; }
        
        /// <summary>
        /// 순번
        /// </summary>
        public string sq_no { get; set; }

        /// <summary>
        /// 작업순서
        /// </summary>
        public string work_std { get; set; }

        /// <summary>
        /// 측정값
        /// </summary>
        public string val { get; set; }

        /// <summary>
        /// 생성자
        /// </summary>
        public int cid { get; set; }

        /// <summary>
        /// 작업지시번호
        /// </summary>
        public string wo_no { get; set; }

        /// <summary>
        /// 실적번호
        /// </summary>
        public string pw_no { get; set; }
        
        /// <summary>
        /// 제목
        /// </summary>
        public string title { get; set; }
        
        /// <summary>
        /// 합불
        /// </summary>
        public string isok { get; set; }

        /// <summary>
        /// 규격상한
        /// </summary>
        public string std_max { get; set; }

        /// <summary>
        /// 규격하한
        /// </summary>
        public string std_min { get; set; }
    }
}
