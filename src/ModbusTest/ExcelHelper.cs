/*
 * Lets the user pick an Excel workbook through an open-file dialog and loads its worksheets into
 * ADO.NET tables through OLE DB. Each public reader builds a connection string from the file
 * extension, asks GetExcelFirstTableName or GetExcelAllTableName for sheet names from the
 * provider's schema table, then runs one SELECT * per sheet through an OleDbDataAdapter. The
 * readers differ in how results are kept: one sheet, all sheets merged into one table, or one
 * table per sheet in a DataSet. Failures are shown in a message box and an empty or partial result
 * is returned instead of an exception.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;

namespace ModbusTest
{
    public class ExcelHelper
    {
        /// <summary>
        /// 读取本地Excel文件到DataTable
        /// 功能：
        ///(1)未指定Excel工作表名称读取首个工作表，
        ///(2)指定Excel工作表名称读取对应工作表数据。
        /// </summary>
        /// <returns></returns>
        public static DataTable ReadExcelToDataTable()
        {
            DataTable tbContainer = new DataTable();
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so where the user browsed does not change later relative paths.
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "Excel Files|*.xls|Excel Files|*.xlsx", //可读取 .xls .xlsx 文件
                FilterIndex = 0,
                RestoreDirectory = true,
                Title = "读取Excel文件" //对话框标题
            };

            DataSet ds = new DataSet();

            // Cancelling the dialog skips everything and returns the new, empty DataTable.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(dialog.FileName))
                {
                    MessageBox.Show("请选择Excel文件！");
                    return tbContainer;
                }
                else
                {
                    try
                    {
                        #region 获取首个工作簿名称
                        #region 获取首个工作簿name，若无则读取出错，根据出错则提示不是工作表 防止用户系统级联操作以为登工作表文件

                        // A file name without a dot makes LastIndexOf return -1 and Substring
                        // throw; the catch below shows that as a message.
                        string strExtension = dialog.FileName.Substring(dialog.FileName.LastIndexOf('.'));

                        string strConn; //连接字符串
                        // Only .xlsx uses the ACE 12.0 provider; .xls and every other extension
                        // fall to Jet 4.0. HDR=Yes takes the first sheet row as column names and
                        // IMEX=1 has the driver read mixed-type columns as text.
                        switch (strExtension.ToLower())
                        {
                            case ".xls":
                                strConn = @"Provider=Microsoft.Jet.OLEDB.4.0;data source=" + dialog.FileName + "; Extended Properties='Excel 8.0;HDR=Yes;IMEX=1'"; //Office 03
                                break;
                            case ".xlsx":
                                strConn = @"Provider=Microsoft.Ace.OLEDB.12.0;data source=" + dialog.FileName + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1;'"; //Office 07
                                break;
                            default:
                                strConn = @"Provider=Microsoft.Jet.OLEDB.4.0;data source=" + dialog.FileName + "; Extended Properties='Excel 8.0;HDR=Yes;IMEX=1'"; //Office 03
                                break;
                        }

                        // GetExcelFirstTableName returns an empty list when the file is missing or
                        // its schema cannot be read, and indexing [0] then throws into the catch
                        // below; the brackets quote the name so ones with spaces or '$' work in
                        // the SQL.
                        string sql1 = "SELECT  * FROM [" + GetExcelFirstTableName(dialog.FileName, strConn)[0] + "]  ";
                        // A second connection is opened for the data, since the schema lookup
                        // opened and closed its own.
                        using (OleDbConnection conn = new OleDbConnection(strConn))
                        {
                            conn.Open();
                            OleDbDataAdapter odda = new OleDbDataAdapter(sql1, conn);
                            odda.Fill(ds);
                        }
                        #endregion

                        #endregion

                        #region 读取 指定的 工作表

                        // A sheet with only a header row still gives a table with columns but zero
                        // rows, which is reported as no data, and the empty table is returned
                        // instead.
                        if (ds.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show("选择的文件没数据！");
                            return tbContainer;
                        }
                        else
                        {
                            //读取指定 的 工作表
                            tbContainer = ds.Tables[0];

                            return tbContainer;
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Any failure from the provider, the query or the indexing above ends
                        // here; the user sees the exception text and gets the empty table.
                        MessageBox.Show(ex.Message);
                        return tbContainer;
                    }
                }
            }

            return tbContainer;
        }


        /// <summary>
        /// 读取本地Excel文件到DataTable
        /// 功能：
        ///多张表
        /// </summary>
        /// <returns></returns>
        public static DataTable ReadMoreExcelToDataTable()
        {
            DataTable tbContainer = new DataTable();
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "Excel Files|*.xls|Excel Files|*.xlsx", //可读取 .xls .xlsx 文件
                FilterIndex = 0,
                RestoreDirectory = true,
                Title = "读取Excel文件" //对话框标题
            };

            DataSet ds = new DataSet();

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(dialog.FileName))
                {
                    MessageBox.Show("请选择Excel文件！");
                    return tbContainer;
                }
                else
                {
                    try
                    {
                        #region 获取首个工作簿名称
                        #region 获取首个工作簿name，若无则读取出错，根据出错则提示不是工作表 防止用户系统级联操作以为登工作表文件

                        string strExtension = dialog.FileName.Substring(dialog.FileName.LastIndexOf('.'));

                        string strConn; //连接字符串
                        switch (strExtension.ToLower())
                        {
                            case ".xls":
                                strConn = @"Provider=Microsoft.Jet.OLEDB.4.0;data source=" + dialog.FileName + "; Extended Properties='Excel 8.0;HDR=Yes;IMEX=1'"; //Office 03
                                break;
                            case ".xlsx":
                                strConn = @"Provider=Microsoft.Ace.OLEDB.12.0;data source=" + dialog.FileName + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1;'"; //Office 07
                                break;
                            default:
                                strConn = @"Provider=Microsoft.Jet.OLEDB.4.0;data source=" + dialog.FileName + "; Extended Properties='Excel 8.0;HDR=Yes;IMEX=1'"; //Office 03
                                break;
                        }

                        ArrayList commandS = new ArrayList();
                        // Every name from the schema table is queried, which can include named
                        // ranges as well as sheets, since nothing here filters the rows.
                        ArrayList ListName = GetExcelAllTableName(dialog.FileName, strConn);
                        foreach (object tableName in ListName)
                        {
                            commandS.Add("SELECT  * FROM [" + tableName + "]");
                        }

                        using (OleDbConnection conn = new OleDbConnection(strConn))
                        {
                            conn.Open();
                            foreach (object command in commandS)
                            {
                                OleDbDataAdapter adapter = new OleDbDataAdapter(command.ToString(), conn);
                                // Fill without a table name always writes into the DataSet's
                                // default table "Table", so rows from every sheet are appended to
                                // the same DataTable and columns missing from earlier sheets are
                                // added, giving one merged table.
                                adapter.Fill(ds);
                            }
                        }
                        #endregion

                        #endregion

                        #region 读取 指定的 工作表

                        // With no sheet names nothing is filled, ds has no tables and Tables[0]
                        // throws into the catch; a merged table with no rows is reported as empty.
                        if (ds.Tables[0].Rows.Count == 0)
                        {
                            MessageBox.Show("选择的文件没数据！");
                            return tbContainer;
                        }
                        else
                        {
                            tbContainer = ds.Tables[0];
                            return tbContainer;
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return tbContainer;
                    }
                }
            }

            return tbContainer;
        }

        /// <summary>
        /// 读取本地Excel文件到DataSet
        /// 功能：
        ///多张表
        /// </summary>
        /// <returns></returns>
        public static DataSet ReadMoreNotSameExcelToDataTable()
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "Excel Files|*.xls|Excel Files|*.xlsx", //可读取 .xls .xlsx 文件
                FilterIndex = 0,
                RestoreDirectory = true,
                Title = "读取Excel文件" //对话框标题
            };

            DataSet ds = new DataSet();

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(dialog.FileName))
                {
                    MessageBox.Show("请选择Excel文件！");
                    return ds;
                }
                else
                {
                    try
                    {
                        #region 获取首个工作簿名称
                        #region 获取首个工作簿name，若无则读取出错，根据出错则提示不是工作表 防止用户系统级联操作以为登工作表文件

                        string strExtension = dialog.FileName.Substring(dialog.FileName.LastIndexOf('.'));

                        string strConn; //连接字符串
                        switch (strExtension.ToLower())
                        {
                            case ".xls":
                                strConn = @"Provider=Microsoft.Jet.OLEDB.4.0;data source=" + dialog.FileName + "; Extended Properties='Excel 8.0;HDR=Yes;IMEX=1'"; //Office 03
                                break;
                            case ".xlsx":
                                strConn = @"Provider=Microsoft.Ace.OLEDB.12.0;data source=" + dialog.FileName + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1;'"; //Office 07
                                break;
                            default:
                                strConn = @"Provider=Microsoft.Jet.OLEDB.4.0;data source=" + dialog.FileName + "; Extended Properties='Excel 8.0;HDR=Yes;IMEX=1'"; //Office 03
                                break;
                        }

                        ArrayList commandS = new ArrayList();
                        ArrayList ListName = GetExcelAllTableName(dialog.FileName, strConn);
                        foreach (object tableName in ListName)
                        {
                            commandS.Add("SELECT  * FROM [" + tableName + "]");
                        }

                        int i;
                        using (OleDbConnection conn = new OleDbConnection(strConn))
                        {
                            conn.Open();
                            for (i = 0; i < commandS.Count; i++)
                            {
                                OleDbDataAdapter odda = new OleDbDataAdapter(commandS[i].ToString(), conn);
                                // Naming each fill "Table" + i keeps sheets apart: a workbook with
                                // two sheets yields tables Table0 and Table1, each with its own
                                // columns.
                                odda.Fill(ds, "Table" + i);
                            }
                        }
                        #endregion

                        #endregion

                        #region 读取 指定的 工作表

                        // flag becomes true if any table has at least one row; the loop does not
                        // stop early, but the outcome is the same.
                        bool flag = false;
                        for (i = 0; i < ds.Tables.Count; i++)
                        {
                            if (ds.Tables[i].Rows.Count != 0)
                            {
                                flag = true;
                            }
                        }
                        // When every sheet is empty the message is shown, but the same DataSet,
                        // tables included, is still returned, so callers get empty tables rather
                        // than none.
                        if (!flag)
                        {
                            MessageBox.Show("选择的文件没数据！");
                            return ds;
                        }

                        return ds;
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Tables filled before the exception stay in the returned DataSet, so a
                        // failure part way can return a partial result.
                        MessageBox.Show(ex.Message);
                        return ds;
                    }
                }
            }

            return ds;
        }


        /// <summary>
        /// 获取第1个工作表的表名
        /// </summary>
        /// <param name="excelFileName"></param>
        /// <param name="strExtension">连接字符串</param>
        /// <returns></returns>
        private static ArrayList GetExcelFirstTableName(string excelFileName, string strExtension)
        {
            // The parameter named strExtension holds the full connection string built by the
            // caller, not an extension.
            ArrayList tabName = new ArrayList();
            try
            {
                //若指定Excel文件存在
                if (File.Exists(excelFileName))
                {
                    // A missing file returns the empty list without a message, leaving the
                    // caller's [0] lookup to fail.
                    using (OleDbConnection objConn = new OleDbConnection(strExtension))
                    {
                        objConn.Open();
                        // Null restrictions list every table the provider reports; column 2 of a
                        // schema row is TABLE_NAME, and a schema with no rows makes Rows[0] throw,
                        // which the catch reports while the empty list is still returned.
                        DataTable dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                        //获取第1个工作表的表名
                        if (dt != null) tabName.Add(dt.Rows[0][2].ToString().Trim());
                        return tabName;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed here, so a caller reading the first element may
                // then show a second message for the same failure.
                MessageBox.Show(ex.Message);
            }
            return tabName;
        }

        /// <summary>
        /// 获取所有工作表的表名
        /// </summary>
        /// <param name="excelFileName"></param>
        /// <param name="strExtension">连接字符串</param>
        /// <returns></returns>
        private static ArrayList GetExcelAllTableName(string excelFileName, string strExtension)
        {
            ArrayList tabName = new ArrayList();
            try
            {
                //若指定Excel文件存在
                if (File.Exists(excelFileName))
                {
                    using (OleDbConnection objConn = new OleDbConnection(strExtension))
                    {
                        objConn.Open();
                        // The TABLE_NAME column of every schema row is added in the order the
                        // provider returns them, and that order sets the order of the SELECT
                        // statements and of the tables the callers fill.
                        DataTable dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                        //获取所有工作表的表名
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            tabName.Add(dt.Rows[i][2].ToString().Trim());
                        }
                        return tabName;
                    }
                }
            }
            catch (Exception ex)
            {
                // As in GetExcelFirstTableName, the error is shown and whatever names were
                // collected before it are returned.
                MessageBox.Show(ex.Message);
            }
            return tabName;
        }
    }
}
