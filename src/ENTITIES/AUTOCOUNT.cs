
namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 포장카운트
    /// </summary>
    public class AUTOCOUNT
    {

        /// <summary>
        /// PLC IP 주소
        /// </summary>
        public string PRD_IP { get; set; }
        
        /// <summary>
        /// PRD_SigActive1
        /// </summary>
        public string PRD_SigActive1 { get; set; }

        /// <summary>
        /// PRD_SigActive2
        /// </summary>
        public string PRD_SigActive2 { get; set; }

        /// <summary>
        /// PRD_SigActive3
        /// </summary>
        public string PRD_SigActive3 { get; set; }

        /// <summary>
        /// T_COUNT
        /// </summary>
        public string T_COUNT { get; set; }

        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }

        /// <summary>
        /// 자동작업 - 시작시간
        /// </summary>
        public string fr_tm { get; set; }
    }
}
