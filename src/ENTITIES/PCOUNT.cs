using System;
using System.Windows.Controls;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 공정카운트
    /// </summary>
    public class PCOUNT
    {

        /// <summary>
        /// 인덱스
        /// </summary>
        public int PRD_Idx { get; set; }

        /// <summary>
        /// PLC  I P 주소
        /// </summary>
        public string PRD_IP { get; set; }

        /// <summary>
        /// 통신포트
        /// </summary>
        public string PRD_Port { get; set; }

        /// <summary>
        /// 무슨 명령어인지 
        /// </summary>
        public string PRD_Command { get; set; }
        
        /// <summary>
        /// 무슨 명령어 인지2
        /// </summary>
        public int PRD_Sig1 { get; set; }


        /// <summary>
        /// = 실시간 모니터링(알람) 시작시간
        /// </summary>
        public string PRD_SigActive1 { get; set; }

        /// <summary>
        /// 무슨 명령어 인지3
        /// </summary>
        public int PRD_Sig2 { get; set; }

        /// <summary>
        /// PRD_SigActive2
        /// </summary>
        public string PRD_SigActive2 { get; set; }

        /// <summary>
        /// signal3
        /// </summary>
        public int PRD_Sig3 { get; set; }

        /// <summary>
        /// PRD_SigActive3
        /// </summary>
        public string PRD_SigActive3 { get; set; }

        /// <summary>
        /// 여기에 카운트가 쌓임
        /// </summary>
        public int PRD_Sig4 { get; set; }
        
        /// <summary>
        /// PRD_SigActive4
        /// </summary>
        public string PRD_SigActive4 { get; set; }

        /// <summary>
        /// PRD_Sig4Count
        /// </summary>
        public int  PRD_Sig4Count { get; set; }

        /// <summary>
        /// IoT IP
        /// </summary>
        public string PRD_IPNum { get; set; }
        
        /// <summary>
        /// PRD_RecvDT
        /// </summary>
        public DateTime PRD_RecvDT { get; set; }
        
        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }
    }
}
