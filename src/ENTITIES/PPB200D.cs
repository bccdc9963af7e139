using System.Windows;

namespace RENVILIO.ENTITIES
{
    /// <summary>
    /// 작업지시 추가
    /// </summary>
    public class PPB200D
    {
        /// <summary>
        /// 작업지시번호
        /// </summary>
        public string wo_no { get; set; }

        /// <summary>
        /// 포장가능수
        /// </summary>
        public int pack_qty { get; set; }

    }


}
