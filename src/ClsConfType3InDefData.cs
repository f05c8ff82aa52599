/*
 * Defines the data for one kind of conf sheet: rank and standard-definition texts, definition rows
 * with geology and survey pairs, choice key and content pairs, legend entries with an optional
 * rank, and a string dictionary of entered values keyed by conf key. ClsConfType3InDefData extends
 * ClsConfType3RankData, so each definition row carries the four rank texts and the standard
 * definition alongside its own key and columns. Every string field starts as an empty string. The
 * value store treats an empty string as not set in every status check, so an entry can exist and
 * still count as unfilled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZENVATRA
{
    #region ConfType3InDefクラス
    /// <summary>
    /// ConfType3InDefデータクラス
    /// </summary>
    public class ClsConfType3InDefData : ClsConfType3RankData
    {
        #region メンバー変数
        /// <summary>
        /// Each field starts as an empty string rather than null, so readers can compare against ""
        /// without a null test unless a caller assigns null through a property.
        /// </summary>
        private string confType3Key = "";
        private string geologyNo = "";
        private string geology = "";
        private string survey1No = "";
        private string survey1 = "";
        private string survey2No = "";
        private string survey2 = "";
        #endregion

        #region プロパティ
        /// <summary>
        /// Confのキー
        /// </summary>
        public string ConfType3Key
        {
            get { return this.confType3Key; }
            set { confType3Key = value; }
        }
        /// <summary>
        /// 地形No
        /// </summary>
        public string GeologyNo
        {
            get { return this.geologyNo; }
            set { geologyNo = value; }
        }
        /// <summary>
        /// 地形
        /// </summary>
        public string Geology
        {
            get { return this.geology; }
            set { geology = value; }
        }
        /// <summary>
        /// 測量1No
        /// </summary>
        public string Survey1No
        {
            get { return this.survey1No; }
            set { survey1No = value; }
        }
        /// <summary>
        /// 測量1
        /// </summary>
        public string Survey1
        {
            get { return this.survey1; }
            set { survey1 = value; }
        }
        /// <summary>
        /// 測量2No
        /// </summary>
        public string Survey2No
        {
            get { return this.survey2No; }
            set { survey2No = value; }
        }
        /// <summary>
        /// 測量2
        /// </summary>
        public string Survey2
        {
            get { return this.survey2; }
            set { survey2 = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType3InDefData()
        {
            // The ClsConfType3RankData constructor has already run and emptied the rank texts and
            // standard definition before this body executes, so only this class's own fields are
            // reset here.
            confType3Key = "";
            geologyNo = "";
            geology = "";
            survey1No = "";
            survey1 = "";
            survey2No = "";
            survey2 = "";
        }
        #endregion
    }
    #endregion ConfType3InDefクラス

    #region ConfType3RankDataクラス
    /// <summary>
    /// ランクA～Dと基準定義
    /// </summary>
    public class ClsConfType3RankData
    {
        #region メンバー変数
        /// <summary>
        /// Texts for ranks A to D and the standard definition, which every ClsConfType3InDefData
        /// instance inherits.
        /// </summary>
        private string rankA = "";
        private string rankB = "";
        private string rankC = "";
        private string rankD = "";
        private string standardDef = "";
        #endregion

        #region プロパティ
        public string RankA
        {
            get { return this.rankA; }
            set { rankA = value; }
        }
        public string RankB
        {
            get { return this.rankB; }
            set { rankB = value; }
        }
        public string RankC
        {
            get { return this.rankC; }
            set { rankC = value; }
        }
        public string RankD
        {
            get { return this.rankD; }
            set { rankD = value; }
        }
        public string StandardDef
        {
            get { return this.standardDef; }
            set { standardDef = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType3RankData()
        {
            rankA = "";
            rankB = "";
            rankC = "";
            rankD = "";
            standardDef = "";
        }
        #endregion
    }
    #endregion ConfType3RankDataクラス

    #region ConfType3ChoiceDataクラス
    /// <summary>
    /// Pairs a choice key with its contents; both start empty.
    /// </summary>
    public class ClsConfType3ChoiceData
    {
        #region メンバー変数
        private string key = "";
        private string contents = "";
        #endregion

        #region プロパティ
        public string Key
        {
            get { return this.key; }
            set { key = value; }
        }
        public string Contents
        {
            get { return this.contents; }
            set { contents = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType3ChoiceData()
        {
            key = "";
            contents = "";
        }
        #endregion
    }
    #endregion ConfType3ChoiceDataクラス

    #region ConfType3LegendDataクラス
    public class ClsConfType3LegendData
    {
        /// <summary>
        /// Nullable so a legend entry can exist with no rank assigned; the constructor sets it to
        /// null rather than to any member of the Rank enum.
        /// </summary>
        private ClsConfType3Com.Rank? rank;
        private string guideline = "";
        private string description = "";

        #region プロパティ
        public ClsConfType3Com.Rank? Rank
        {
            get { return this.rank; }
            set { rank = value; }
        }
        public string Guideline
        {
            get { return this.guideline; }
            set { guideline = value; }
        }
        public string Description
        {
            get { return this.description; }
            set { description = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType3LegendData()
        {
            rank = null;
            guideline = "";
            description = "";
        }
        #endregion
    }
    #endregion ConfType3LegendDataクラス

    #region ConfType3ConfValueクラス
    /// <summary>
    /// ConfType3ConfValueクラス
    /// </summary>
    public class ClsConfType3ConfValue
    {
        #region メンバー変数
        /// <summary>
        /// Maps each conf key to its entered text. A key can be present with an empty string, and
        /// the status methods below count such an entry as not set, so "present" and "set" are
        /// separate questions.
        /// </summary>
        private Dictionary<string, string> confValueDic;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType3ConfValue()
        {
            //クラス内変数の初期化
            confValueDic = new Dictionary<string, string>();
        }
        #endregion

        #region 内部利用メソッド
        /// <summary>
        /// Confデータを登録する
        /// </summary>
        /// <param name="confType3key">Confデータを設定するキー</param>
        /// <param name="addFlag">状態より、Key追加可：true</param>
        /// <returns>処理状態　成功：true、失敗：false</returns>
        public bool SetConfValue(string confType3key, string value, bool addFlag = true)
        {
            // An existing key is always overwritten whatever addFlag is; the flag only decides
            // whether an unknown key may be added. Example: with addFlag false, an existing key
            // "A" is updated and true is returned, while a new key "B" leaves the dictionary
            // unchanged and false is returned.
            if (confValueDic.ContainsKey(confType3key))
            {
                confValueDic[confType3key] = value;
            }
            else if(addFlag == true)
            {
                confValueDic.Add(confType3key, value);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Confデータを取得する
        /// </summary>
        /// <param name="confType3key">Confデータを取得するキー</param>
        /// <returns>Confデータ</returns>
        /// <remarks>
        /// Confデータが取得できない場合は、空文字を返す。
        /// </remarks>
        public string GetConfValue(string confType3key)
        {
            // Returns "" both for a missing key and for a key stored with "", so
            // IsExistConfType3Key is needed when the two must be told apart.
            string retVal = "";
            if (confValueDic.ContainsKey(confType3key))
            {
                retVal = confValueDic[confType3key];
            }
            return retVal;
        }

        /// <summary>
        /// Confデータの数を取得する
        /// </summary>
        /// <returns>Confデータ数</returns>
        public int GetConfType3KeyCount()
        {
            return confValueDic.Count();
        }

        /// <summary>
        /// 指定したKeyの存在確認
        /// </summary>
        /// <param name="confType3key">Confデータのキー</param>
        /// <returns>確認結果</returns>
        public bool IsExistConfType3Key(string confType3key)
        {
            return confValueDic.ContainsKey(confType3key);
        }

        /// <summary>
        /// 設定状態を取得する
        /// </summary>
        /// <returns>処理状態　設定済：true、未設定：false</returns>
        public bool GetSetStatus()
        {
            // Stops at the first value that is not the empty string. An empty dictionary, or one
            // whose values are all "", yields false. A null value counts as set, because only ""
            // is compared.
            bool retVal = false;
            foreach(KeyValuePair<string, string> kvp in confValueDic)
            {
                if(kvp.Value != "")
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 指定したConfType3Keyの設定状態を取得する
        /// </summary>
        /// <param name="confType3key">Confデータを設定するキー</param>
        /// <returns>処理状態　設定済：true、未設定：false</returns>
        public bool GetSetStatus(string confType3key)
        {
            // True only when the key exists and its value is not ""; a missing key and an empty
            // value both give false.
            bool retVal = false;
            if (confValueDic.ContainsKey(confType3key))
            {
                if (confValueDic[confType3key] != "")
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 下位階層（上位階層のとき）の設定状態を取得する
        /// </summary>
        /// <param name="confType3No">Confのキーの番号部分</param>
        /// <returns>下位階層の設定状態　設定済：true、未設定：false</returns>
        public bool GetExistLowerLevelSet(string confType3No)
        {
            bool retVal = false;
            foreach (KeyValuePair<string, string> kvp in confValueDic)
            {
                string key = kvp.Key;
                string value = kvp.Value;
                //"１－２をセットされたとき、"１－２－１"などのKeyの設定状態を確認している。
                if (key.Length >= confType3No.Length)
                {
                    // The length test runs first so that Substring never reads past a shorter key.
                    // The match is a plain character prefix, so a key equal to confType3No itself
                    // also counts: with confType3No "1-2", a non-empty value under "1-2" or
                    // "1-2-1" returns true, while "1-3" is skipped. An empty confType3No matches
                    // every key, which makes this behave like GetSetStatus().
                    if (key.Substring(0, confType3No.Length) != confType3No)
                    {
                        continue;
                    }
                    // Matching keys with an empty value are skipped, so only a filled-in entry
                    // ends the search with true.
                    if (value == "")
                    {
                        continue;
                    }
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }
        #endregion
    }
    #endregion ConfTYpe3ConfValueクラス
}
