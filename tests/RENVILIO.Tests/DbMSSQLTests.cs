/*
 * These tests check DbMSSQL's mapping in both directions. setProcParam turns an entity plus a
 * Common into SqlParameter objects, and mDT2List fills typed objects from DataTable columns
 * matched by name. mProcDT is expected to report a failed connection through its ref error string
 * rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using RENVILIO.ENTITIES;
using RENVILIO.LIB;
using Xunit;

namespace RENVILIO.Tests
{
    // 모든 화면이 DXProc 를 거쳐 쓰는 DbMSSQL: 엔티티 → 프로시저 파라미터, 결과 표 → 엔티티
    public class DbMSSQLTests
    {
        [Fact]
        public void SetProcParam_TurnsNonNullPropertiesOfBothModelsIntoParameters()
        {
            var item = new P_AndonCategory { PAC_Code = "A01" };
            var common = new Common { sVal = "x" };

            List<SqlParameter> list = DbMSSQL.setProcParam(item, common);
            var names = list.Select(p => p.ParameterName).ToList();

            // The entity's parameters come first, then Common's input sVal, then two outputs:
            // TotalQuery and a second sVal. PAC_Idx is listed even though it was never assigned.
            Assert.Equal(new[] { "@PAC_Idx", "@PAC_Code", "@sVal", "@TotalQuery", "@sVal" }, names);
            Assert.Equal("A01", list[1].Value);
            Assert.Equal(ParameterDirection.Output, list[3].Direction);
            Assert.Equal(ParameterDirection.Output, list[4].Direction);
        }

        [Fact]
        public void MDT2List_FillsPropertiesOfTheSameName_IncludingNullable()
        {
            var dt = new DataTable();
            dt.Columns.Add("so_no", typeof(string));
            dt.Columns.Add("so_sq", typeof(long));
            dt.Columns.Add("itm_id", typeof(int));
            dt.Columns.Add("not_a_property", typeof(string));
            // DBNull becomes null on the nullable property, and the column with no matching
            // property is skipped.
            dt.Rows.Add("SO-1", 3L, DBNull.Value, "ignored");
            dt.Rows.Add("SO-2", DBNull.Value, 7, null);

            List<BOX120> list = DbMSSQL.mDT2List<BOX120>(dt);

            Assert.Equal(2, list.Count);
            Assert.Equal("SO-1", list[0].so_no);
            Assert.Equal(3, list[0].so_sq);
            Assert.Null(list[0].itm_id);
            Assert.Null(list[1].so_sq);
            Assert.Equal(7, list[1].itm_id);
            // work_rid has no column in the table, so it keeps its default null.
            Assert.Null(list[0].work_rid);
        }

        [Fact]
        public void MDT2List_ReturnsNullWithoutATableOrWhenAValueDoesNotConvert()
        {
            var dt = new DataTable();
            dt.Columns.Add("so_sq", typeof(string));
            dt.Rows.Add("not a number");

            Assert.Null(DbMSSQL.mDT2List<BOX120>(null));
            // One value that fails conversion makes the whole call return null, not a partial
            // list.
            Assert.Null(DbMSSQL.mDT2List<BOX120>(dt));
        }

        [Fact]
        public void MProcDT_AgainstAnUnreachableServer_ReturnsNullWithTheError()
        {
            DbMSSQL.setConString("pw", "user", "RENVILIO", "127.0.0.1");
            string strError = string.Empty;
            // Both values are passed by ref so mProcDT can write back the error text and the
            // total.
            int? total = 0;

            DataTable dt = DbMSSQL.mProcDT(eSP.PAC_GET, new P_AndonCategory(), new Common(), ref strError, ref total);

            Assert.Null(dt);
            Assert.StartsWith("Exception :", strError);
        }
    }
}
