/*
 * Wraps stored procedure calls behind three generic entry points. Get reads the result rows into a
 * typed list. Set saves an item and may copy a key returned by the procedure back into it. Del
 * reports only success or failure. Each call first points the shared static connection string at
 * the chosen database through setSqlConnString. It then runs the procedure named by the eSP value,
 * using the item's non-null properties as parameters. Because that connection string is shared,
 * every method sets the target right before its call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace RENVILIO.LIB
{
    public static class DXProc
    {
        public static List<T> Get<T>(eDB target, eSP esp, T item)
        {
            try
            {
                Int32? TotalQuery = 0;
                string strError = string.Empty;
                Common cm = new Common();

                setSqlConnString(target);
                DataTable dt = DbMSSQL.mProcDT(esp, item, cm, ref strError, ref TotalQuery);

                return DbMSSQL.mDT2List<T>(dt);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static int Set<T>(eDB target, eSP esp, T item)
        {
            try
            {
                Int32? TotalQuery = 0;
                string strError = string.Empty;
                Common cm = new Common();

                setSqlConnString(target);
                DbMSSQL.mProcDT(esp, item, cm, ref strError, ref TotalQuery);
                if (strError != "")
                {
                    // Prefixes are checked in this order. "RET:" copies the next 15 characters
                    // into pw_no of a PPC100_SM. "qc_no" copies the next 10 into qc_no of a
                    // QMC130. "in_reno" copies the next 10 into in_reno of a PPC200_SM. Each of
                    // these counts as success, so the item must be of the matching type and the
                    // text long enough.
                    if (strError.StartsWith("RET:", StringComparison.Ordinal))
                    {
                        (item as RENVILIO.ENTITIES.PPC100_SM).pw_no = strError.Substring(4, 15);
                        return 1;
                    }
                    else if (strError.StartsWith("qc_no", StringComparison.Ordinal))
                    {
                        (item as RENVILIO.ENTITIES.QMC130).qc_no = strError.Substring(5, 10);
                        return 1;
                    }
                    else if (strError.StartsWith("in_reno", StringComparison.Ordinal))
                    {
                        (item as RENVILIO.ENTITIES.PPC200_SM).in_reno = strError.Substring(7, 10);
                        return 1;
                    }
                    else
                    {
                        // Any other non-empty value is shown to the user, including the "Exception
                        // :" text that mProcDS sets on failure.
                        DevExpress.Xpf.Core.DXMessageBox.Show(strError, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                        return 0;
                    }
                }
                return 1;
            }
            catch (Exception e)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("Exception: "+e.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return 0;
            }
        }

        public static int Del<T>(eDB target, eSP esp, T item)
        {
            try
            {
                Int32? TotalQuery = 0;
                string strError = string.Empty;
                Common cm = new Common();

                setSqlConnString(target);
                DbMSSQL.mProcDT(esp, item, cm, ref strError, ref TotalQuery);

                if (strError != "")
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("Exception :" + e.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return 0;
            }
        }

        /// <summary>
        /// Overwrites the static connection string used by the next DbMSSQL call. An unlisted
        /// target leaves the string that was set last.
        /// </summary>
        public static void setSqlConnString(eDB target)
        {
            switch (target)
            {
                case eDB.ERP:
                    DbMSSQL.setConString("<password>", "caldavio_qms", "SSMERP", "203.0.113.10");
                    break;
                case eDB.QMS:
                    DbMSSQL.setConString("<password>", "caldavio_qms", "QMS", "203.0.113.10");
                    break;
                case eDB.POP:
                    // This server value carries a port number after the comma.
                    DbMSSQL.setConString("<password>", "caldavio_qms", "RENVILIO", "203.0.113.11,52433");
                    break;
                default:
                    break;
            }
        }

    }


}
