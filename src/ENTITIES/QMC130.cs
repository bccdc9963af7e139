namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 관리상세
    /// </summary>
    public class QMC130
    {

        /// <summary>
        /// 작업지시번호
        /// </summary>
        public string wo_no { get; set; }

        /// <summary>
        /// 공정코드
        /// </summary>
        public string prc_cd { get; set; }

        /// <summary>
        /// 작업장
        /// </summary>
        public string wc_cd { get; set; }

        /// <summary>
        /// 설비코드
        /// </summary>
        public string mc_cd { get; set; }

        /// <summary>
        /// 품목 아이디
        /// </summary>
        public int itm_id { get; set; }

        /// <summary>
        /// 순번
        /// </summary>
        public string sq_no { get; set; }

        /// <summary>
        /// 검사구분
        /// </summary>
        public string insp_bc { get; set; }

        /// <summary>
        /// 검사구분명
        /// </summary>
        public string insp_bc_nm { get; set; }

        /// <summary>
        /// 항목구분
        /// </summary>
        public string item_bc { get; set; }

        /// <summary>
        /// 항목구분명
        /// </summary>
        public string item_bc_nm { get; set; }

        /// <summary>
        /// 규격기준
        /// </summary>
        public string spec_bc { get; set; }

        /// <summary>
        /// 규격기준명
        /// </summary>
        public string spec_bc_nm { get; set; }

        /// <summary>
        /// 방법
        /// </summary>
        public string tool_bc { get; set; }

        /// <summary>
        /// 방법명
        /// </summary>
        public string tool_bc_nm { get; set; }

        /// <summary>
        /// 주기
        /// </summary>
        public string term_bc { get; set; }

        /// <summary>
        /// 주기명
        /// </summary>
        public string term_bc_nm { get; set; }

        /// <summary>
        /// 측정기준
        /// </summary>
        public string insp_cnt { get; set; }

        /// <summary>
        /// 측정기준
        /// </summary>
        public double? msr_std { get; set; }

        /// <summary>
        /// 측정기준
        /// </summary>
        public double? msr_max { get; set; }

        /// <summary>
        /// 측정기준
        /// </summary>
        public double? msr_min { get; set; }

        /// <summary>
        /// 측정값1
        /// </summary>
        public double? val_01 { get; set; }

        /// <summary>
        /// 측정값2
        /// </summary>
        public double? val_02 { get; set; }

        /// <summary>
        /// 측정값3
        /// </summary>
        public double? val_03 { get; set; }

        /// <summary>
        /// 측정값4
        /// </summary>
        public double? val_04 { get; set; }

        /// <summary>
        /// 측정값5
        /// </summary>
        public double? val_05 { get; set; }

        /// <summary>
        /// 합격여부
        /// </summary>
        public char ok_01 { get; set; }

        /// <summary>
        /// 합격여부
        /// </summary>
        public char ok_02 { get; set; }

        /// <summary>
        /// 합격여부
        /// </summary>
        public char ok_03 { get; set; }

        /// <summary>
        /// 합격여부
        /// </summary>
        public char ok_04 { get; set; }

        /// <summary>
        /// 합격여부
        /// </summary>
        public char ok_05 { get; set; }

        /// <summary>
        /// 입력값 1
        /// </summary>
        public double? pval_01 { get; set; }

        /// <summary>
        /// 입력값 2
        /// </summary>
        public double? pval_02 { get; set; }

        /// <summary>
        /// 입력값 3
        /// </summary>
        public double? pval_03 { get; set; }

        /// <summary>
        /// 입력값4
        /// </summary>
        public double? pval_04 { get; set; }

        /// <summary>
        /// 입력값5
        /// </summary>
        public double? pval_05 { get; set; }

        /// <summary>
        /// 판정
        /// </summary>
        public char pok_01 { get; set; }
        
        /// <summary>
        /// 판정
        /// </summary>
        public char pok_02 { get; set; }
        
        /// <summary>
        /// 판정
        /// </summary>
        public char pok_03 { get; set; }
        
        /// <summary>
        /// 판정
        /// </summary>
        public char pok_04 { get; set; }
        
        /// <summary>
        /// 판정
        /// </summary>
        public char pok_05 { get; set; }

        /// <summary>
        /// 검사번호
        /// </summary>
        public string qc_no { get; set; }

    }
}
