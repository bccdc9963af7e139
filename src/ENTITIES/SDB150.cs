using System;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 수주
    /// </summary>
    public class SDB150
    {

        /// <summary>
        /// 순번
        /// </summary>
        public string no { get; set; }

        /// <summary>
        /// 수주일
        /// </summary>
        public Nullable<DateTime> so_dt { get; set; }

        /// <summary>
        /// 납기일자
        /// </summary>
        public Nullable<DateTime> dlv_dt { get; set; }

        /// <summary>
        /// 거래처코드
        /// </summary>
        public string cust_cd { get; set; }

        /// <summary>
        /// 거래처명
        /// </summary>
        public string cust_nm { get; set; }

        /// <summary>
        /// 수주번호
        /// </summary>
        public string so_no { get; set; }

        /// <summary>
        /// 수주순번
        /// </summary>
        public Nullable<int> so_sq { get; set; }

        /// <summary>
        /// 사업장
        /// </summary>
        public string so_bs { get; set; }

        /// <summary>
        /// 공장
        /// </summary>
        public string so_fac { get; set; }

        /// <summary>
        /// 외수출구분
        /// </summary>
        public string de_bc { get; set; }

        /// <summary>
        /// 영업부서
        /// </summary>
        public string so_dept { get; set; }

        /// <summary>
        /// 영업부서 명
        /// </summary>
        public string dept_nm { get; set; }

        /// <summary>
        /// 품목 ID
        /// </summary>
        public Nullable<int> itm_id { get; set; }

        /// <summary>
        /// 품번
        /// </summary>
        public string itm_cd { get; set; }

        /// <summary>
        /// 품명
        /// </summary>
        public string itm_nm { get; set; }

        /// <summary>
        /// 규격
        /// </summary>
        public string spec { get; set; }

        /// <summary>
        /// 계정구분
        /// </summary>
        public string itm_bc { get; set; }

        /// <summary>
        /// 모델
        /// </summary>
        public string model_cd { get; set; }

        /// <summary>
        /// 단위
        /// </summary>
        public string um_bc { get; set; }

        /// <summary>
        /// 수주량
        /// </summary>
        public  Nullable<int> so_qty { get; set; }

        /// <summary>
        /// 포장 가능량
        /// </summary>
        public Nullable<int> pck_qty { get; set; }

        /// <summary>
        /// 수주단가
        /// </summary>
        public Nullable<int> so_up { get; set; }

        /// <summary>
        /// 수주부가세
        /// </summary>
        public Nullable<int> so_vat { get; set; }

        /// <summary>
        /// 출고수량
        /// </summary>
        public Nullable<int> out_qty { get; set; }

        /// <summary>
        /// 진행상태
        /// </summary>
        public string stat_bc { get; set; }

        /// <summary>
        /// 비고
        /// </summary>
        public string rmks { get; set; }

        /// <summary>
        /// 특이사항
        /// </summary>
        public string so_nm { get; set; }


        /// <summary>
        /// 입력
        /// </summary>
        public string ent_bc { get; set; }

        /// <summary>
        /// 계정구분코드/차종
        /// </summary>
        public string spec4 { get; set; }

        /// <summary>
        /// 생성자
        /// </summary>
        public Nullable<int> cid { get; set; }

        /// <summary>
        /// 생성일시
        /// </summary>
        public Nullable<DateTime> cdt { get; set; }


        /// <summary>
        /// 수정자
        /// </summary>
        public Nullable<int> mid { get; set; }

        /// <summary>
        /// 수정일시
        /// </summary>
        public Nullable<DateTime> mdt { get; set; }

        /// <summary>
        /// 수주종료여부
        /// </summary>
        public string so_st { get; set; }

        /// <summary>
        /// 시작시간
        /// </summary>
        public string fr_tm { get; set; }

        /// <summary>
        /// 종료시간
        /// </summary>
        public string to_tm { get; set; }

        /// <summary>
        /// 검사시 수량
        /// </summary>
        public Nullable<int> _insp_qty { get; set; }

        /// <summary>
        /// 포장수량
        /// </summary>
        public Nullable<int> _pack_qty { get; set; }

        /// <summary>
        /// 포장가능 수량
        /// </summary>
        public Nullable<int> _pck_qty { get; set; }

        /// <summary>
        /// 수주완료체크
        /// </summary>
        public Nullable<int> _is_finish { get; set; }

        /// <summary>
        /// 수주완료 후 총작업수량
        /// </summary>
        public Nullable<int> _total_qty { get; set; }

    }
}
