/*
 * Holds type-2 settings values as a list of sub-records, addressed by position, for each Level1
 * string. SetConfValueSub creates a sub-record at a position or replaces the one there. The check
 * methods report whether sub-records hold data entries and whether any of them uses type 5. These
 * getters and checks index the dictionary and list directly. An unknown Level1 throws
 * KeyNotFoundException, and a bad position throws ArgumentOutOfRangeException.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZENVATRA
{
    /// <summary>
    /// 設定シートデータクラス_種類2用
    /// </summary>
    public class ClsConfType2ConfValue
    {
        private string recSheetFile;
        private Dictionary<string, List<ClsConfType2ConfValueSub>> confType2ConfValueSubListDic;

        /// <summary>
        /// 設定シートデータ_記録シートファイル格納用（種類2用）
        /// </summary>
        public string RecSheetFile { set { recSheetFile = value; } get { return recSheetFile; } }

        /// <summary>
        /// 設定シートデータクラスコンストラクタ（種類2用）
        /// </summary>
        public ClsConfType2ConfValue()
        {
            confType2ConfValueSubListDic = new Dictionary<string, List<ClsConfType2ConfValueSub>>();
        }

        /// <summary>
        /// 設定シートデータ_設定情報リスト行設定メソッド（種類2用）
        /// </summary>
        /// <param name="level1"></param>
        /// <param name="listIndex"></param>
        public void SetConfValueSub(string level1, int listIndex)
        {
            // The list is removed and re-added under the same key. It stays the same object, so
            // existing sub-records keep their positions.
            List<ClsConfType2ConfValueSub> list;
            if (confType2ConfValueSubListDic.ContainsKey(level1))
            {
                list = confType2ConfValueSubListDic[level1];
                confType2ConfValueSubListDic.Remove(level1);
            }
            else
            {
                list = new List<ClsConfType2ConfValueSub>();
            }
            // A fresh, empty sub-record always goes in. An in-range index replaces the existing
            // sub-record and discards its data; any other index, including a negative one,
            // appends. Example: with two entries, listIndex 1 replaces the second, while listIndex
            // 5 or -1 adds a third at position 2.
            ClsConfType2ConfValueSub confType2ConfValueSub = new ClsConfType2ConfValueSub();
            if (0 <= listIndex && listIndex < list.Count())
            {
                list[listIndex] = confType2ConfValueSub;
            }
            else
            {
                list.Add(confType2ConfValueSub);
            }
            confType2ConfValueSubListDic.Add(level1, list);
        }

        /// <summary>
        /// 設定シートデータ_設定情報リスト行取得メソッド（種類2用）
        /// </summary>
        /// <param name="level1"></param>
        /// <param name="listIndex"></param>
        /// <returns></returns>
        public ClsConfType2ConfValueSub GetConfValueSub(string level1, int listIndex)
        {
            // Returns the stored object, so changes made through it persist in this record.
            return (confType2ConfValueSubListDic[level1])[listIndex];
        }

        /// <summary>
        /// 設定シートデータ_レベル1リスト設定チェックメソッド（種類2用）
        /// </summary>
        /// <param name="level1"></param>
        /// <returns></returns>
        public bool IsLevel1Configured(string level1)
        {
            bool flg = false;
            // True as soon as any sub-record under level1 has at least one data entry. False for
            // an empty list.
            foreach (ClsConfType2ConfValueSub confType2ConfValueSub in confType2ConfValueSubListDic[level1])
            {
                if (confType2ConfValueSub.GetConfValueDataCount() != 0)
                {
                    flg = true;
                    break;
                }
            }
            return flg;
        }

        /// <summary>
        /// 設定シートデータ_レベル2リスト設定チェックメソッド（種類2用）
        /// </summary>
        /// <param name="level1"></param>
        /// <param name="listIndex"></param>
        /// <returns></returns>
        public bool IsLevel2Configured(string level1, int listIndex)
        {
            bool flg = false;
            // True only when the addressed sub-record has one or more data entries.
            if (0 < (confType2ConfValueSubListDic[level1])[listIndex].GetConfValueDataCount())
            {
                flg = true;
            }
            return flg;
        }

        /// <summary>
        ///設定シートデータ_種類5_使用チェックメソッド（種類2用）
        /// </summary>
        /// <returns></returns>
        public bool IsUsedConfType5()
        {
            // Searches every Level1 group. Returns true if any sub-record has had SetUsedConfType5
            // called since it was last cleared.
            foreach (KeyValuePair<string, List<ClsConfType2ConfValueSub>> keyValue in confType2ConfValueSubListDic)
            {
                foreach (ClsConfType2ConfValueSub confType2ConfValueSub in keyValue.Value)
                {
                    if (confType2ConfValueSub.GetUsedConfType5())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
