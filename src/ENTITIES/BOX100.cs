using System;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 박스등록
    /// </summary>
    internal class BOX100
    {

        /// <summary>
        /// 수주번호
        /// </summary>
        public string so_no { get; set; }

        /// <summary>
        /// 수주순번
        /// </summary>
        public Nullable<int> so_sq { get; set; }

        /// <summary>
        /// 박스번호
        /// </summary>
        public string box_no { get; set; }

        /// <summary>
        /// 거래처코드
        /// </summary>
        public string cust_cd { get; set; }

        /// <summary>
        /// 품목id
        /// </summary>
        public Nullable<int> itm_id { get; set; }

        /// <summary>
        /// 작업일자
        /// </summary>
        public Nullable<DateTime> pack_dt { get; set; }

        /// <summary>
        /// 검사시수량
        /// </summary>
        public Nullable<int> insp_qty { get; set; }

        /// <summary>
        /// 포장수량
        /// </summary>
        public Nullable<int> pack_qty { get; set; }

        /// <summary>
        /// 포장 가능수
        /// </summary>
        public Nullable<int> pck_qty { get; set; }

        /// <summary>
        /// 작업자
        /// </summary>
        public Nullable<int> work_rid { get; set; }

        /// <summary>
        /// 시작시간
        /// </summary>
        public string fr_tm { get; set; }

        /// <summary>
        /// 종료시간
        /// </summary>
        public string to_tm { get; set; }

        /// <summary>
        /// 생성자
        /// </summary>
        public Nullable<int> cid { get; set; }

        /// <summary>
        /// 수정자
        /// </summary>
        public Nullable<int> mid { get; set; }
    }
}
