using System;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 비가동메모리
    /// </summary>
    public class UNOPER
    {

        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }

        /// <summary>
        /// 시작시간
        /// </summary>
        public string fr_tm { get; set; }

        /// <summary>
        /// No
        /// </summary>
        public Nullable<int> No { get; set; }

        /// <summary>
        /// 비가동 코드
        /// </summary>
        public string stop_cd { get; set; }

        /// <summary>
        /// 비가동 명
        /// </summary>
        public string stop_nm { get; set; }

        /// <summary>
        /// PLC  I P 주소
        /// </summary>
        public string PRD_IP { get; set; }

        /// <summary>
        /// 설비번호
        /// </summary>
        public string PRD_Idx { get; set; }

        /// <summary>
        /// HIGH
        /// </summary>
        public string HIGH { get; set; }

        /// <summary>
        /// RED_START
        /// </summary>
        public string RED_START { get; set; }

        /// <summary>
        /// LOW
        /// </summary>
        public string LOW { get; set; }

        /// <summary>
        /// RED_END
        /// </summary>
        public string RED_END { get; set; }
    }
}
