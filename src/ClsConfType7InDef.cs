/*
 * Describes a verification conf sheet. ClsConfType7Com builds a key from two verification items
 * and the verification contents. ClsConfType7InDef keeps the conf info, the definition rows, the
 * item header titles and a row number for the verifier entry. ClsConfType7ConfValue keeps one
 * ClsConfType7ConfValueData per key, plus a single verifier name and date for the whole sheet.
 * Values are stored and replaced whole by key, and a lookup of an unknown key returns an empty
 * data object instead of null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZENVATRA
{
    #region ClsConfType7Comクラス
    public class ClsConfType7Com
    {
        public static string CreateConfType7Key(string verifyItem1, string verifyItem2, string verifyContents)
        {
            // Joins the three parts with " / ", so ("X", "Y", "Z") gives "X / Y / Z". VerifyTarget
            // and VerifyCheck are not part of the key, and the result is unique only while no part
            // contains " / ".
            string confType7Key = verifyItem1 + " / " + verifyItem2 + " / " + verifyContents;
            return confType7Key;
        }

        /// <summary>
        /// Empty constructor; CreateConfType7Key is static and needs no instance.
        /// </summary>
        public ClsConfType7Com()
        {
        }
    }
    #endregion ClsConfType7Comクラス

    #region ConfType7InDefクラス
    public class ClsConfType7InDef
    {
        #region メンバー変数
        private string confId = "";
        private string confInfo = "";

        //独自用
        private int verifyPersonRow = 0;

        /// <summary>
        /// Definition rows in the order added; GetConfType7InDef returns this same list object and
        /// GetConfType7InDefCount its size.
        /// </summary>
        private List<ClsConfType7InDefData> confType7InDefDataList;
        private Dictionary<string, string> itemHeaderDic;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType7InDef()
        {
            //クラス内変数の初期化
            confId = "";
            confInfo = "";
            // The verifier row starts at 0 until SetConfType7VerifyPersonRow stores a value; no
            // range check is made on that value.
            verifyPersonRow = 0;
            confType7InDefDataList = new List<ClsConfType7InDefData>();
            itemHeaderDic = new Dictionary<string, string>();
        }
        #endregion

        #region 外部利用メソッド
        /// <summary>
        /// ConfType7ConfInfoを登録する
        /// </summary>
        /// <param name="confInfo">ConfInfo</param>
        public void SetConfType7ConfInfo(string confId, string confInfo)
        {
            this.confId = confId;
            this.confInfo = confInfo;
        }

        /// <summary>
        /// ConfType7ConfInfoを取得する
        /// </summary>
        /// <returns>ConfInfo</returns>
        public string GetConfType7ConfInfo()
        {
            return confInfo;
        }

        /// <summary>
        /// 独自：検査実施者記載行を登録する
        /// </summary>
        /// <param name="verifyPersonRow">検査実施者記載行</param>
        public void SetConfType7VerifyPersonRow(int verifyPersonRow)
        {
            this.verifyPersonRow = verifyPersonRow;
        }

        /// <summary>
        /// 独自：検査実施者記載行を取得する
        /// </summary>
        /// <returns>検査実施者記載行</returns>
        public int GetConfType7VerifyPersonRow()
        {
            return verifyPersonRow;
        }

        /// <summary>
        /// ConfType7InDefを設定する
        /// </summary>
        /// <param name="confType7InDefData">書込データ</param>
        public void SetConfType7InDef(ClsConfType7InDefData confType7InDefData)
        {
            // Appends without checking ConfType7Key, so rows with the same key are all kept.
            confType7InDefDataList.Add(confType7InDefData);
        }

        /// <summary>
        /// ConfType7InDefの個数を取得する
        /// </summary>
        /// <returns></returns>
        public int GetConfType7InDefCount()
        {
            return confType7InDefDataList.Count;
        }

        /// <summary>
        /// ConfType7InDefを取得する
        /// </summary>
        /// <returns>Confデータ</returns>
        public List<ClsConfType7InDefData> GetConfType7InDef()
        {
            return confType7InDefDataList;
        }

        /// <summary>
        /// 項目ヘッダを登録する
        /// </summary>
        /// <param name="item">項目キー（No)</param>
        /// <param name="title">項目タイトル</param>
        public void SetItemHeader(string item, string title)
        {
            // Dictionary.Add throws ArgumentException on a repeated item key, so each header can
            // be registered once per instance.
            itemHeaderDic.Add(item, title);
        }

        /// <summary>
        /// 項目ヘッダを取得する
        /// </summary>
        /// <param name="item">項目キー（No)</param>
        /// <returns>項目タイトル</returns>
        /// <remarks>
        /// 項目ヘッダが取得できない場合は、空文字を返す。
        /// </remarks>
        public string GetItemHeader(string item)
        {
            // An unknown item key gives "" rather than an exception.
            string retVal = "";
            if (itemHeaderDic.ContainsKey(item))
            {
                retVal = itemHeaderDic[item];
            }
            return retVal;
        }
        #endregion
    }
    #endregion ConfType7InDefクラス

    #region ConfType7InDefDataクラス
    /// <summary>
    /// ConfType7InDefDataクラス
    /// </summary>
    public class ClsConfType7InDefData
    {
        #region メンバー変数
        private string confType7Key = "";
        private string verifyItem1 = "";
        private string verifyItem2 = "";
        private string verifyContents = "";
        private string verifyTarget = "";
        private string verifyCheck = "";
        #endregion

        #region プロパティ
        /// <summary>
        /// Confのキー
        /// </summary>
        public string ConfType7Key
        {
            get { return this.confType7Key; }
            set { confType7Key = value; }
        }
        /// <summary>
        /// 検証項目1
        /// </summary>
        public string VerifyItem1
        {
            get { return this.verifyItem1; }
            set { verifyItem1 = value; }
        }
        /// <summary>
        /// 検証項目2
        /// </summary>
        public string VerifyItem2
        {
            get { return this.verifyItem2; }
            set { verifyItem2 = value; }
        }
        /// <summary>
        /// 検証内容
        /// </summary>
        public string VerifyContents
        {
            get { return this.verifyContents; }
            set { verifyContents = value; }
        }
        /// <summary>
        /// 検証対象
        /// </summary>
        public string VerifyTarget
        {
            get { return this.verifyTarget; }
            set { verifyTarget = value; }
        }
        /// <summary>
        /// 検証確認欄
        /// </summary>
        public string VerifyCheck
        {
            get { return this.verifyCheck; }
            set { verifyCheck = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType7InDefData()
        {
            confType7Key = "";
            verifyItem1 = "";
            verifyItem2 = "";
            verifyContents = "";
            verifyTarget = "";
            verifyCheck = "";
        }
        #endregion
    }
    #endregion 

    #region ConfType7ConfValueクラス
    public class ClsConfType7ConfValue
    {
        #region メンバー変数
        /// <summary>
        /// The verifier name and date belong to the whole value set rather than to any one key;
        /// ClearConfValue leaves them as they are.
        /// </summary>
        private string verifyPerson = "";
        private string verifyPersonDate = "";

        /// <summary>
        /// One data object per key; SetConfValue replaces an existing object whole.
        /// </summary>
        private Dictionary<string, ClsConfType7ConfValueData> confValueDic;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType7ConfValue()
        {
            //クラス内変数の初期化
            verifyPerson = "";
            verifyPersonDate = "";
            confValueDic = new Dictionary<string, ClsConfType7ConfValueData>();
        }
        #endregion

        #region 内部利用メソッド
        /// <summary>
        /// Confデータの数を取得する
        /// </summary>
        /// <returns>Confデータ数</returns>
        public int GetConfValueDataCount()
        {
            // Counts distinct keys only; the verifier name and date are not included.
            return confValueDic.Count();
        }

        /// <summary>
        /// 独自：検査者と実施日を登録する
        /// </summary>
        public void SetConfValueVerifyPerson(string verifyPerson, string verifyPersonDate)
        {
            // Both values are replaced together, so passing "" for one clears it even when only
            // the other is meant to change.
            this.verifyPerson = verifyPerson;
            this.verifyPersonDate = verifyPersonDate;
        }

        /// <summary>
        /// 独自：検査者を取得する。
        /// </summary>
        /// <returns></returns>
        public string GetConfValueVerifyPerson()
        {
            return verifyPerson;
        }

        /// <summary>
        /// 独自：検査実施日を取得する。
        /// </summary>
        /// <returns></returns>
        public string GetConfValueVerifyPersonDate()
        {
            return verifyPersonDate;
        }

        /// <summary>
        /// Confデータを登録する
        /// </summary>
        /// <param name="confType7Key">ConfType7Key</param>
        /// <param name="confSource">confSource</param>
        /// <param name="verifyCheck">verifyCheck</param>
        /// <param name="confDate">confDate</param>
        /// <param name="remarks">remarks</param>
        public void SetConfValue(string confType7Key, string confSource, string verifyCheck, string confDate, string remarks)
        {
            // Every call builds a fresh object that replaces any earlier one under the same key,
            // so fields are not merged: calling twice with remarks "a" and then "" leaves remarks
            // "". The key is also copied into the object.
            ClsConfType7ConfValueData conf = new ClsConfType7ConfValueData();
            conf.ConfType7Key = confType7Key;
            conf.ConfSource = confSource;
            conf.VerifyCheck = verifyCheck;
            conf.ConfDate = confDate;
            conf.Remarks = remarks;
            if (confValueDic.ContainsKey(confType7Key))
            {
                confValueDic[confType7Key] = conf;
            }
            else
            {
                confValueDic.Add(confType7Key, conf);
            }
            return;
        }

        /// <summary>
        /// Confデータを取得する
        /// </summary>
        /// <param name="confType7Key">ConfType7Key</param>
        /// <returns>Confデータ</returns>
        /// <remarks>
        /// Confデータが取得できない場合は、空データを返す。
        /// </remarks>
        public ClsConfType7ConfValueData GetConfValue(string confType7Key)
        {
            // When the key exists, the stored object itself is returned, so changes to its
            // properties affect the stored data. An unknown key gives a new empty object that is
            // not stored.
            ClsConfType7ConfValueData retVal = new ClsConfType7ConfValueData();
            if (confValueDic.ContainsKey(confType7Key))
            {
                retVal = confValueDic[confType7Key];
            }
            return retVal;
        }

        /// <summary>
        /// Confデータ格納クラスをクリアする
        /// </summary>
        public void ClearConfValue()
        {
            // Replaces only the dictionary; the verifier name and date are kept.
            confValueDic = new Dictionary<string, ClsConfType7ConfValueData>();
        }
        #endregion
    }
    #endregion ConfType7ConfValueクラス
}
