/*
 * Describes one table layout: a table ID, a table info string, and two parallel lists that pair
 * each item header title with its output position. AddItemHeader fills both lists together, so
 * index i means the same item in both. Reads by index return "" or null when the index is at or
 * past the item count.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA
{
    /// <summary>
    /// 地下水情報データ
    /// クラスConfType8Indef型のデータ
    /// </summary>
    public class ClsConfType8InDef
    {
        /// <summary>
        /// 表ID
        /// </summary>
        string confId;

        /// <summary>
        /// 表情報
        /// </summary>
        /// 【規定数】規定によらない
        string confInfo;

        /// <summary>
        /// 項目表題リストの位置
        /// </summary>
        List<ClsPos> itemHeaderPosList;

        /// <summary>
        /// 項目表題リスト
        /// </summary>
        List<string> itemHeaderList;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType8InDef()
        {
            confId = "";
            confInfo = "";
            itemHeaderList = new List<string>();
            itemHeaderPosList = new List<ClsPos>();
        }


        /// <summary>
        /// 表IDと表情報を設定
        /// </summary>
        /// <param name="confId">表ID</param>
        /// <param name="confInfo">表情報</param>
        public void SetConfType8ConfInfo(string confId, string confInfo)
        {
            this.confId = confId;
            this.confInfo = confInfo;
        }

        /// <summary>
        /// Returns only the info text; the table ID stored alongside it is not returned.
        /// </summary>
        public string GetConfType8ConfInfo()
        {
            return this.confInfo;
        }

        /// <summary>
        /// Adding to both lists in one call keeps their counts equal, which GetItemHeaderPos relies
        /// on when it checks bounds against the title list.
        /// </summary>
        public void AddItemHeader(ClsPos pos, string title)
        {
            this.itemHeaderPosList.Add(pos);
            this.itemHeaderList.Add(title);
        }

        public int GetItemCount()
        {
            return this.itemHeaderList.Count;
        }

        /// <summary>
        /// 項目表題リストから項目表題を取得する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>項目表題</returns>
        public string GetItemHeader(int index)
        {
            string item = "";

            // An index at or past the count returns ""; a negative index throws.
            if (index < this.itemHeaderList.Count)
            {
                item = itemHeaderList[index];
            }
            return item;
        }

        /// <summary>
        /// 項目表題リストから出力位置を取得する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>出力位置</returns>
        public ClsPos GetItemHeaderPos(int index)
        {
            // Bounds are checked on the title list, which matches the position list while
            // AddItemHeader is the only way to add. Out of range gives null, so callers must check
            // before use.
            if (index < this.itemHeaderList.Count)
            {
                return itemHeaderPosList[index];
            }
            return null;
        }
    }
}
