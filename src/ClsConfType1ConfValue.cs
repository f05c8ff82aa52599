/*
 * Holds the values entered for one type-1 settings sheet: a record sheet file, a set flag, two
 * selection indices and a dictionary that maps item IDs to string values. Callers mark the sheet
 * as set with ConfSetStatus. They write and read items through SetItemConfValue and
 * GetItemConfValue, which add missing keys on write and return "" for absent keys on read. The
 * copy constructor builds its own dictionary, so entries added or changed in the copy do not reach
 * the source. GetConfValueDic, however, hands out the live dictionary.
 */
using System.Collections.Generic;

namespace ZENVATRA
{
    /// <summary>
    /// 設定シートデータクラス（種類1用）
    /// </summary>
    public class ClsConfType1ConfValue
    {
        private string recSheetFile;
        private bool setStatus;
        /// <summary>
        /// Selection index for definition list 1. It starts at -1, the same value
        /// GetInDefDataSelIndex returns for an unknown list number.
        /// </summary>
        private int inDefDataSelIndex1;
        private int inDefDataSelIndex2;
        private Dictionary<string, string> confValueDic;

        /// <summary>
        /// 設定シートデータ_記録シートファイル格納先プロパティ
        /// </summary>
        public string RecSheetFile { set { recSheetFile = value; } get { return recSheetFile; } }

        /// <summary>
        /// 設定シートデータクラスコンストラクタ（種類1用）
        /// </summary>
        public ClsConfType1ConfValue()
        {
            // setStatus stays false until ConfSetStatus is called. recSheetFile is left null here.
            setStatus = false;
            inDefDataSelIndex1 = -1;
            inDefDataSelIndex2 = -1;
            confValueDic = new Dictionary<string, string>();
        }

        /// <summary>
        /// 設定シートデータクラスコンストラクタ（コピーコンストラクタ）（種類1用）
        /// </summary>
        /// <param name="copyBase"></param>
        public ClsConfType1ConfValue(ClsConfType1ConfValue copyBase)
        {
            recSheetFile = copyBase.RecSheetFile;
            setStatus = copyBase.GetSetStatus();
            inDefDataSelIndex1 = copyBase.GetInDefDataSelIndex(1);
            inDefDataSelIndex2 = copyBase.GetInDefDataSelIndex(2);
            // Filled entry by entry into a new dictionary, so later edits to either object's items
            // do not show in the other.
            confValueDic = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> keyValue in copyBase.GetConfValueDic())
            {
                confValueDic.Add(keyValue.Key, keyValue.Value);
            }
        }

        /// <summary>
        /// 設定シートデータ設定ステータス設定メソッド（種類1用）
        /// </summary>
        public void ConfSetStatus()
        {
            setStatus = true;
        }

        /// <summary>
        /// 設定シートデータ設定ステータス取得メソッド（種類1用）
        /// </summary>
        /// <returns></returns>
        public bool GetSetStatus()
        {
            return setStatus;
        }

        /// <summary>
        /// 設定シートデータ_設定シート_種類1_項目定義シートタイトル設定メソッド（種類1用）
        /// </summary>
        /// <param name="inDefDataNo"></param>
        /// <param name="inDefDataSelIndex"></param>
        public void SetInDefDataSelIndex(int inDefDataNo, int inDefDataSelIndex)
        {
            // Only list numbers 1 and 2 are stored. Any other number is silently ignored.
            if (inDefDataNo == 1)
            {
                inDefDataSelIndex1 = inDefDataSelIndex;
            }
            else if (inDefDataNo == 2)
            {
                inDefDataSelIndex2 = inDefDataSelIndex;
            }
        }

        /// <summary>
        /// 設定シートデータ_設定シート_種類1_項目定義シートタイトル取得メソッド（種類1用）
        /// </summary>
        /// <param name="inDefDataNo"></param>
        /// <returns></returns>
        public int GetInDefDataSelIndex(int inDefDataNo)
        {
            // Any list number other than 1 or 2 yields -1.
            int confSelIndex = -1;
            if (inDefDataNo == 1)
            {
                confSelIndex = inDefDataSelIndex1;
            }
            else if (inDefDataNo == 2)
            {
                confSelIndex = inDefDataSelIndex2;
            }
            return confSelIndex;
        }

        /// <summary>
        /// 設定シートデータ_設定用辞書取得メソッド（種類1用）
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetConfValueDic()
        {
            // Returns the internal dictionary itself, not a copy, so changes made by the caller
            // alter this object.
            return confValueDic;
        }

        /// <summary>
        /// 項目用キー存在チェック（種類1用）
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public bool IsExistItem(string itemId)
        {
            return confValueDic.ContainsKey(itemId);
        }

        /// <summary>
        /// 設定シートデータ_設定辞書項目ID_値辞書設定メソッド（種類1用）
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="value"></param>
        public void SetItemConfValue(string itemId, string value)
        {
            // Upserts: an existing key is overwritten and a new key is added, so repeated calls
            // with one ID keep a single entry. A null itemId throws from Dictionary.
            if (confValueDic.ContainsKey(itemId))
            {
                confValueDic[itemId] = value;
            }
            else
            {
                confValueDic.Add(itemId, value);
            }
        }

        /// <summary>
        /// 設定シートデータ_設定辞書項目ID_値辞書取得メソッド（種類1用）
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetItemConfValue(string itemId)
        {
            // A missing item yields "", so callers cannot tell an absent item from one stored as
            // "".
            string confValue = "";
            if (confValueDic.ContainsKey(itemId))
            {
                confValue = confValueDic[itemId];
            }
            return confValue;
        }
    }
}
