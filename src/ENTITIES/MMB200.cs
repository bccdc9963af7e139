using System;
using System.Windows;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 품목기준
    /// </summary>
    public class MMB200
    {

        /// <summary>
        /// 사업장코드
        /// </summary>
        public string br_cd { get; set; }

        /// <summary>
        /// 품목id
        /// </summary>
        public string itm_id { get; set; }

        /// <summary>
        /// 도면번호
        /// </summary>
        public string hds { get; set; }

        /// <summary>
        /// 품목코드
        /// </summary>
        public string itm_cd { get; set; }

        /// <summary>
        /// 품목명
        /// </summary>
        public string itm_nm { get; set; }

        /// <summary>
        /// 규격
        /// </summary>
        public string spec { get; set; }

        /// <summary>
        /// 기준중량
        /// </summary>
        public Nullable<int> bas_wgt { get; set; }

        /// <summary>
        /// 사용중량
        /// </summary>
        public Nullable<int> usg_wgt { get; set; }

        /// <summary>
        /// 재고중량
        /// </summary>
        public Nullable<int> stock_wgt { get; set; }

    }
}
