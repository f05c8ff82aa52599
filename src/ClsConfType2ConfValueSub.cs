/*
 * Holds one type-2 sub-record: an ordered list of data entries, each with a title and an
 * item-ID-to-value dictionary, plus a flag for type 5 use. Entries are created only by
 * AddConfValueData and are then addressed by position. Every indexed setter and getter ignores an
 * out-of-range index, returning "" or false instead of throwing. ClearConfValueData drops all
 * entries and resets the flag together. GetConfValueDataCount is what the owning
 * ClsConfType2ConfValue reads to decide whether the sub-record is configured.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZENVATRA
{

    /// <summary>
    /// 設定シートデータサブクラス（種類2用）
    /// </summary>
    public class ClsConfType2ConfValueSub
    {
        private string recSheetFile;
        private List<ClsConfType2ConfValueData> confType2ConfValueDataList;
        /// <summary>
        /// Set by SetUsedConfType5 and reset only by ClearConfValueData. The owner's
        /// IsUsedConfType5 reads it through GetUsedConfType5.
        /// </summary>
        private bool isUsedConfType5;

        /// <summary>
        /// 設定シートデータ_記録シートファイル格納用（種類2用）
        /// </summary>
        public string RecSheetFile { set { recSheetFile = value; } get { return recSheetFile; } }

        /// <summary>
        /// 設定シートデータクラスコンストラクタ（種類2用）
        /// </summary>
        public ClsConfType2ConfValueSub()
        {
            confType2ConfValueDataList = new List<ClsConfType2ConfValueData>();
            isUsedConfType5 = false;
        }

        /// <summary>
        /// 設定シートデータ_設定情報データ追加メソッド（種類2用）
        /// </summary>
        public void AddConfValueData()
        {
            // Appends one entry with title "" and an empty dictionary. Its index equals the count
            // before the call, so the first call creates index 0.
            ClsConfType2ConfValueData confValueData = new ClsConfType2ConfValueData();
            confType2ConfValueDataList.Add(confValueData);
        }

        /// <summary>
        /// 設定シートデータ_設定情報データクリアメソッド（種類2用）
        /// </summary>
        public void ClearConfValueData()
        {
            // Entries and the type 5 flag are reset together, so a cleared sub-record reports a
            // count of 0 and no type 5 use.
            confType2ConfValueDataList = new List<ClsConfType2ConfValueData>();
            isUsedConfType5 = false;
        }

        /// <summary>
        /// 設定シートデータ_設定情報データ数取得メソッド（種類2用）
        /// </summary>
        /// <returns></returns>
        public int GetConfValueDataCount()
        {
            return confType2ConfValueDataList.Count();
        }

        /// <summary>
        /// 設定シートデータ_種類5_使用フラグ設定メソッド（種類2用）
        /// </summary>
        public void SetUsedConfType5()
        {
            isUsedConfType5 = true;
        }

        /// <summary>
        /// 設定シートデータ_種類5_使用フラグ取得メソッド（種類2用）
        /// </summary>
        /// <returns></returns>
        public bool GetUsedConfType5()
        {
            return isUsedConfType5;
        }

        /// <summary>
        /// 設定シートデータ_設定情報データ設定シートタイトル設定メソッド（種類2用）
        /// </summary>
        /// <param name="dataIndex"></param>
        /// <param name="title"></param>
        public void SetConfValueTitle(int dataIndex, string title)
        {
            // A title for an index that AddConfValueData has not yet created is silently dropped.
            if (0 <= dataIndex && dataIndex < confType2ConfValueDataList.Count)
            {
                confType2ConfValueDataList[dataIndex].Title = title;
            }
        }

        /// <summary>
        /// 設定シートデータ_設定情報データシートタイトル取得メソッド（種類2用）
        /// </summary>
        /// <param name="dataIndex"></param>
        /// <returns></returns>
        public string GetConfValueTitle(int dataIndex)
        {
            // "" for an index that does not exist.
            string title = "";
            if (0 <= dataIndex && dataIndex < confType2ConfValueDataList.Count)
            {
                title = confType2ConfValueDataList[dataIndex].Title;
            }
            return title;
        }

        /// <summary>
        /// 項目用キー存在チェックメソッド（種類2用）
        /// </summary>
        /// <param name="dataIndex"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public bool IsExistItem(int dataIndex, string itemId)
        {
            // False when either the index or the key is missing.
            bool ret = false;
            if (0 <= dataIndex && dataIndex < confType2ConfValueDataList.Count)
            {
                ret = confType2ConfValueDataList[dataIndex].ConfValueDic.ContainsKey(itemId);
            }
            return ret;
        }

        /// <summary>
        /// 設定シートデータ_設定辞書項目ID_値辞書設定メソッド（種類2用）
        /// </summary>
        /// <param name="dataIndex"></param>
        /// <param name="itemId"></param>
        /// <param name="value"></param>
        public void SetItemConfValue(int dataIndex, string itemId, string value)
        {
            // Upserts within the addressed entry. An out-of-range index discards the value without
            // error, so AddConfValueData must have created the entry first.
            if (0 <= dataIndex && dataIndex < confType2ConfValueDataList.Count)
            {
                if (confType2ConfValueDataList[dataIndex].ConfValueDic.ContainsKey(itemId))
                {
                    confType2ConfValueDataList[dataIndex].ConfValueDic[itemId] = value;
                }
                else
                {
                    confType2ConfValueDataList[dataIndex].ConfValueDic.Add(itemId, value);
                }
            }
        }

        /// <summary>
        /// 設定シートデータ_設定辞書項目ID_値辞書取得メソッド（種類2用）
        /// </summary>
        /// <param name="dataIndex"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetItemConfValue(int dataIndex, string itemId)
        {
            // "" for a missing index or key, so an absent value and a stored "" look the same.
            string value = "";
            if (0 <= dataIndex && dataIndex < confType2ConfValueDataList.Count)
            {
                if (confType2ConfValueDataList[dataIndex].ConfValueDic.ContainsKey(itemId))
                {
                    value = confType2ConfValueDataList[dataIndex].ConfValueDic[itemId];
                }
            }
            return value;
        }
    }

    /// <summary>
    /// 設定シートデーター設定情報データクラス（種類2用）
    /// </summary>
    public class ClsConfType2ConfValueData
    {
        /// <summary>
        /// One data entry: a title plus item-ID-to-value pairs, both reached through the properties
        /// below.
        /// </summary>
        private string title;
        private Dictionary<string, string> confValueDic;

        /// <summary>
        /// 設定シートデーター設定情報データ_設定情報項目ID_値辞書_タイトルプロパティ（種類2用）
        /// </summary>
        public string Title { set { title = value; } get { return title; } }

        /// <summary>
        /// 設定シートデータ_設定情報データ_設定情報項目ID_値辞書プロパティ（種類2用）
        /// </summary>
        public Dictionary<string, string> ConfValueDic { set { confValueDic = value; } get { return confValueDic; } }

        /// <summary>
        /// 設定シートデータ_設定情報データコンストラクタ（種類2用）
        /// </summary>
        public ClsConfType2ConfValueData()
        {
            title = "";
            // Set through the property. The setter lets callers swap in another dictionary, and
            // the sub-record methods always go through ConfValueDic, so they use the replacement.
            ConfValueDic = new Dictionary<string, string>();
        }
    }
}
