using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Torvoza.Eip
{
    public class LanguageManager
    {
        /// <summary>
        /// 連線字串PathAndFile
        /// </summary>
        private static readonly string ConnectionString = string.Format("data source={0};version=3", Application.StartupPath + @"\MyRegent.db3");

        /// <summary>
        /// 查詢語系
        /// </summary>
        private const string LANGUAGESQL = @"SELECT ID, A, B, C FROM LanguageOld WHERE ModuleID = @ModuleID";

        /// <summary>
        /// 語系資料
        /// </summary>
        private static DataSet languageData = new DataSet();

        #region 取得語系資料 GetLanguage()
        /// <summary>
        /// 取得語系資料
        /// </summary>
        /// <param name="moduleID">模組名稱(通常為檔案名稱)</param>
        /// <returns>語系資料</returns>
        public static DataTable GetLanguage(string moduleID)
        {
            // The ID is lower-cased so that the table name and the query parameter match whatever
            // case callers pass.
            moduleID = moduleID.ToLower();

            LoadLanguageData(moduleID);

            return languageData.Tables[moduleID];
        } // public static DataTable GetLanguage(string moduleID)

        /// <summary>
        /// 取得語系資料
        /// </summary>
        /// <param name="moduleID">模組名稱(通常為檔案名稱)</param>
        /// <param name="id">項次ID(通常為欄名)</param>
        /// <returns>如果找到項次ID的內容就回傳，否則傳回項次ID。</returns>
        public static string GetLanguage(string moduleID, string id)
        {
            // 未指定模組ID    
            if (string.IsNullOrWhiteSpace(moduleID))
                return id;

            moduleID = moduleID.ToLower();

            LoadLanguageData(moduleID);

            // 尋找項次ID
            DataRow dr = languageData.Tables[moduleID].Rows.Find(id);
            // 未找到項次ID
            if (dr == null)
                return id;

            // Column A of the query holds the translated text. A database null converts to an
            // empty string here rather than falling back to the ID.
            return dr["a"].ToString();
        } // public static string GetLanguage(string moduleID, string id)

        /// <summary>
        /// 取得語系資料，若找不到回傳預設文字資料。
        /// </summary>
        /// <param name="moduleID">模組名稱(通常為檔案名稱)</param>
        /// <param name="id">項次ID(通常為欄名)</param>
        /// <param name="defaultText">若找不到回傳的預設文字資料</param>
        /// <returns>如果找到項次ID的內容就回傳，否則傳回預設文字資料。</returns>
        public static string GetLanguage(string moduleID, string id, string defaultText)
        {
            // 未指定模組ID    
            if (string.IsNullOrEmpty(moduleID) || string.IsNullOrEmpty(id))
                return defaultText;

            string language = GetLanguage(moduleID, id);

            // The two-argument overload returns the ID itself when no row is found. A result equal
            // to the ID (ignoring case), or one that is blank, is therefore treated as missing and
            // the default text is returned.
            if (!string.IsNullOrWhiteSpace(language) && !language.Equals(id, StringComparison.OrdinalIgnoreCase))
                return language;

            return defaultText;
        } // public static string GetLanguage(string moduleID, string id, string defaultText)
        #endregion public static DataTable GetLanguage(string moduleID)

        #region 載入語系檔案
        /// <summary>
        /// 載入語系檔案
        /// </summary>
        /// <param name="moduleID"></param>
        private static void LoadLanguageData(string moduleID)
        {
            moduleID = moduleID.ToLower();

            // 判斷有無語系資料
            if (languageData.Tables.Contains(moduleID))
                return;

            // A new connection is opened only for modules not yet cached. The database file is
            // read from the application's startup folder.
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();

                using (SQLiteCommand Sqlstmt = new SQLiteCommand(LANGUAGESQL, conn))
                {
                    Sqlstmt.Parameters.Add(new SQLiteParameter("@ModuleID", moduleID));
                    SQLiteDataAdapter adp = new SQLiteDataAdapter(Sqlstmt);

                    // Fill creates a table named after the module even when the query returns no
                    // rows. An unknown module is therefore cached as an empty table and not
                    // queried again.
                    adp.Fill(languageData, moduleID);

                    adp.Dispose();
                } // using (SQLiteCommand Sqlstmt = new SQLiteCommand(LANGUAGESQL, conn))
                // The primary key on "id" is what lets Rows.Find work in the lookups. DataTable
                // column lookup ignores case, so it matches the ID column of the query. Duplicate
                // IDs within a module would make setting the key throw.
                languageData.Tables[moduleID].PrimaryKey = new DataColumn[] { languageData.Tables[moduleID].Columns["id"] };
            } // using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
        } 
        #endregion

        #region 將「欄位」的 Caption 設定為找到的語系後的資料。 GridViewSetCaption()
        /// <summary>
        /// 將「欄位」的 Caption 設定為找到的語系後的資料。
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="moduleID"></param>
        /// <param name="fieldList"></param>
        /// <param name="fieldCaptionList"></param>
        public static void GridViewSetCaption(GridView gridView, string moduleID, string[] fieldList, string[] fieldCaptionList)
        {
            if (fieldList == null || fieldCaptionList == null)
                return;

            // Update is batched so the grid does not repaint for each caption change.
            gridView.BeginUpdate();

            string FieldName;
            string Caption = "";
            for (int i = 0; i < fieldList.Length; i++)
            {
                FieldName = fieldList[i].Trim();
                // 該欄位存在網格檢視中
                if (gridView.Columns[FieldName] != null)
                {
                    // A field past the end of the caption list keeps its own caption.
                    Caption = "";
                    if (i < fieldCaptionList.Length)
                    {
                        Caption = fieldCaptionList[i];
                    }

                    if (!string.IsNullOrEmpty(Caption))
                    {
                        gridView.Columns[FieldName].Caption = Caption;
                    }
                }
            }

            gridView.EndUpdate();
        }

        /// <summary>
        /// 將「欄位」的 Caption 設定為使用者指定的值。隱藏「欄位的 Caption 沒有設定」的欄位。
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="moduleID"></param>
        /// <param name="captions"></param>
        /// <param name="inVisibleNoCaptionField"></param>
        public static void GridViewSetCaption(GridView gridView, string moduleID, Dictionary<string, string> captions, bool inVisibleNoCaptionField)
        {
            if (captions == null || captions.Count == 0)
                return;

            foreach (GridColumn column in gridView.Columns)
            {
                // The keys are matched using the dictionary's own comparer. Columns without a key
                // keep their caption, and are hidden only when the flag is set.
                if (captions.ContainsKey(column.FieldName))
                {
                    column.Caption = captions[column.FieldName];
                }
                else if (inVisibleNoCaptionField)
                {
                    column.Visible = false;
                }
            }
        }

        public static void GridViewSetCaption(AdvBandedGridView advBandedGridView, string languageModleID, string[] fieldList, string[] fieldCaptionList)
        {
            if (fieldList == null || fieldCaptionList == null)
                return;

            string Caption = "";
            string FieldName = "";
            for (int i = 0; i < fieldList.Length; i++)
            {
                FieldName = fieldList[i].Trim();
                // A field past the end of the caption list keeps its own caption.
                Caption = "";
                if (i < fieldCaptionList.Length)
                    Caption = fieldCaptionList[i];

                GridColumn tmpColumn = advBandedGridView.Columns[FieldName];
                if (tmpColumn != null)
                {
                    if (!string.IsNullOrEmpty(Caption))
                        tmpColumn.Caption = Caption;

                    // When a column and a band share a name, only the column gets the caption.
                    continue;
                } // if (tmpColumn != null)

                // This line is only reached when no column has this name, so the name is then
                // tried as a band.
                GridBand tmpBand = GetBandedGridViewBand(advBandedGridView.Bands, FieldName);
                if (tmpBand != null)
                {
                    if (!string.IsNullOrEmpty(Caption))
                        tmpBand.Caption = Caption;

                    continue;
                } // if (tmpBand != null)
            } // for (int i = 0; i < fieldList.Length; i++)
        } // public static void GridViewSetCaption(AdvBandedGridView advBandedGridView, string languageModleID, string[] fieldList, string[] fieldCaptionList)

        private static GridBand GetBandedGridViewBand(GridBandCollection gridBandCollection, string name)
        {
            GridBand Result = null;

            // Bands at this level are matched by name before their children are searched. The
            // search goes depth-first, and the first match wins.
            if (gridBandCollection[name] != null)
                Result = gridBandCollection[name];
            else
                foreach (GridBand gridBand in gridBandCollection)
                {
                    Result = GetBandedGridViewBand(gridBand.Children, name);
                    if (Result != null)
                        break;
                }

            return Result;
        }
        #endregion

        #region 將「欄位」的 Caption 設定為找到的語系後的資料。
        /// <summary>
        /// 將「欄位」的 Caption 設定為找到的語系後的資料。
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="languageModleID"></param>
        public static void GridViewSetCaption(GridView gridView, string languageModleID)
        {
            foreach (GridColumn column in gridView.Columns)
            {
                // The field name doubles as the lookup ID and as the fallback caption. A column
                // with no translation therefore shows its field name.
                column.Caption = GetLanguage(languageModleID, column.FieldName, column.FieldName);
            }
        } 
        #endregion
    } // public class LanguageManager
} // namespace Torvoza.Eip
