/*
 * Describes another conf sheet kind. ClsConfType4Com builds a composite text key from four column
 * values. ClsConfType4InDef collects the definition rows and item header titles for the sheet.
 * ClsConfType4ConfValue keeps the entered values as a list of data sets, each a title plus a
 * dictionary from conf key to value. Data sets are addressed by list position, so AddConfValueData
 * must be called before an index can take a title or values; the indexed methods ignore an
 * out-of-range index or return "" for it instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZENVATRA
{
    #region ClsConfType4Comクラス
    public class ClsConfType4Com
    {
        /// <summary>
        /// Confの内部キーを生成する
        /// </summary>
        /// <param name="dataKind1">成果物データ</param>
        /// <param name="dataKind2">情報種別</param>
        /// <param name="checkTarget">チェック対象</param>
        /// <param name="remarks">備考</param>
        /// <returns>ConfType4Key</returns>
        public static string CreateConfType4Key(string dataKind1, string dataKind2, string checkTarget, string remarks)
        {
            // Joins the four parts with " / " in a fixed order; for example ("A", "B", "C", "D")
            // gives "A / B / C / D". The Check column is not part of the key. A null part
            // concatenates as an empty string. Distinct part tuples give distinct keys only while
            // no part itself contains " / ".
            string confType4Key = dataKind1 + " / " + dataKind2 + " / " + checkTarget + " / " + remarks;
            return confType4Key;
        }
    }
    #endregion ClsConfType4Comクラス

    #region ConfType4InDefクラス
    public class ClsConfType4InDef
    {
        #region メンバー変数
        private string confId = "";
        private string confInfo = "";

        /// <summary>
        /// Definition rows in the order they were added; GetConfType4InDef hands out this same list
        /// object, so changes made through it are seen here.
        /// </summary>
        private List<ClsConfType4InDefData> confType4InDefDataList;
        /// <summary>
        /// Maps an item key to its header title; filled by SetItemHeader and read by GetItemHeader.
        /// </summary>
        private Dictionary<string, string> itemHeaderDic;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType4InDef()
        {
            confId = "";
            confInfo = "";
            confType4InDefDataList = new List<ClsConfType4InDefData>();
            itemHeaderDic = new Dictionary<string, string>();
        }
        #endregion

        #region 外部利用メソッド
        /// <summary>
        /// ConfType4ConfInfoを登録する
        /// </summary>
        /// <param name="confInfo">ConfInfo</param>
        public void SetConfType4ConfInfo(string confId, string confInfo)
        {
            this.confId = confId;
            this.confInfo = confInfo;
        }

        /// <summary>
        /// ConfType4ConfInfoを取得する
        /// </summary>
        /// <returns>ConfInfo</returns>
        public string GetConfType4ConfInfo()
        {
            return confInfo;
        }

        /// <summary>
        /// ConfType4InDefを設定する
        /// </summary>
        /// <param name="confType4InDefData">書込データ</param>
        public void SetConfType4InDef(ClsConfType4InDefData confType4InDefData)
        {
            // Appends without checking for an existing row with the same key, so duplicates are
            // kept in arrival order.
            confType4InDefDataList.Add(confType4InDefData);
        }

        /// <summary>
        /// ConfType4InDefを取得する
        /// </summary>
        /// <returns>Conf</returns>
        public List<ClsConfType4InDefData> GetConfType4InDef()
        {
            return confType4InDefDataList;
        }
        
        /// <summary>
        /// 項目ヘッダを登録する
        /// </summary>
        /// <param name="item">項目キー（No)</param>
        /// <param name="title">項目タイトル</param>
        public void SetItemHeader(string item, string title)
        {
            // Dictionary.Add throws ArgumentException if the item key is already registered, so
            // each header key can be set only once per instance.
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
    #endregion ConfType4InDefクラス

    #region ConfType4InDefDataクラス
    /// <summary>
    /// ConfType4InDefDataクラス
    /// </summary>
    public class ClsConfType4InDefData
    {
        #region メンバー変数
        private string confType4Key = "";
        private string dataKind1 = "";
        private string dataKind2 = "";
        private string checkTarget = "";
        private string check = "";
        private string remarks = "";
        #endregion

        #region プロパティ
        /// <summary>
        /// Confのキー
        /// </summary>
        public string ConfType4Key
        {
            get { return this.confType4Key; }
            set { confType4Key = value; }
        }
        /// <summary>
        /// 成果物データ
        /// </summary>
        public string DataKind1
        {
            get { return this.dataKind1; }
            set { dataKind1 = value; }
        }
        /// <summary>
        /// 情報種別
        /// </summary>
        public string DataKind2
        {
            get { return this.dataKind2; }
            set { dataKind2 = value; }
        }
        /// <summary>
        /// チェック対象
        /// </summary>
        public string CheckTarget
        {
            get { return this.checkTarget; }
            set { checkTarget = value; }
        }
        /// <summary>
        /// チェック
        /// </summary>
        public string Check
        {
            get { return this.check; }
            set { check = value; }
        }
        /// <summary>
        /// 備考
        /// </summary>
        public string Remarks
        {
            get { return this.remarks; }
            set { remarks = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType4InDefData()
        {
            confType4Key = "";
            dataKind1 = "";
            dataKind1 = "";
            dataKind2 = "";
            checkTarget = "";
            check = "";
            remarks = "";
        }
        #endregion
    }
    #endregion ConfType4InDefDataクラス

    #region ConfType4ConfValueクラス
    public class ClsConfType4ConfValue
    {
        #region メンバー変数
        /// <summary>
        /// One entry per data set, in the order of AddConfValueData calls; after n calls the valid
        /// indexes are 0 to n-1.
        /// </summary>
        private List<ClsConfType4ConfValueData> confType4ConfValueDataList;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType4ConfValue()
        {
            //クラス内変数の初期化
            confType4ConfValueDataList = new List<ClsConfType4ConfValueData>();
        }
        #endregion

        #region 外部利用メソッド
        /// <summary>
        /// Confデータ格納クラスを追加する
        /// </summary>
        public void AddConfValueData()
        {
            // Each new data set starts with an empty title and an empty dictionary and becomes the
            // last index, GetConfValueDataCount() - 1.
            ClsConfType4ConfValueData confType4ConfValueData = new ClsConfType4ConfValueData();
            confType4ConfValueDataList.Add(confType4ConfValueData);
        }

        /// <summary>
        /// Confデータ格納クラスをクリアする
        /// </summary>
        public void ClearConfValueData()
        {
            // Replaces the list instead of clearing it, which drops every data set; indexes used
            // before this call hit nothing until new sets are added.
            confType4ConfValueDataList = new List<ClsConfType4ConfValueData>();
        }

        /// <summary>
        /// Confデータ格納クラスの個数を取得する
        /// </summary>
        /// <returns></returns>
        public int GetConfValueDataCount()
        {
            return confType4ConfValueDataList.Count();
        }

        /// <summary>
        /// ConfデータをDataListから取得する
        /// </summary>
        /// <param name="dataIndex">ConfデータのList番号</param>
        /// <param name="confType4Key">Confデータのキー</param>
        /// <returns>Confデータ</returns>
        /// <remarks>Confデータが取得できない場合は、空文字を返す。</remarks>
        public string GetConfValue(int dataIndex, string confType4Key)
        {
            // A bad index and a missing key both leave "". Example: with two data sets, index 2 or
            // -1 returns "" without touching the list.
            string retVal = "";
            //指定したIndexにデータが存在するか
            if(0 <= dataIndex && dataIndex < confType4ConfValueDataList.Count)
            {
                //取得データにキー対象のConfが登録されているか
                if(confType4ConfValueDataList[dataIndex].ConfValueDic.ContainsKey(confType4Key))
                {
                    retVal = confType4ConfValueDataList[dataIndex].ConfValueDic[confType4Key];
                }
            }
            return retVal;
        }

        /// <summary>
        /// ConfデータにTitleをセットする。
        /// </summary>
        /// <param name="dataIndex">ConfデータのList番号</param>
        /// <param name="title">Title</param>
        public void SetConfValueTitle(int dataIndex, string title)
        {
            //指定したIndexにデータが存在するか
            if (0 <= dataIndex && dataIndex < confType4ConfValueDataList.Count)
            {
                // An out-of-range index is silently ignored, so a title set before the matching
                // AddConfValueData call is lost.
                confType4ConfValueDataList[dataIndex].Title = title;
            }
        }

        /// <summary>
        /// ConfデータのTitleを取得する
        /// </summary>
        /// <param name="dataIndex">ConfデータのList番号</param>
        /// <returns>Title</returns>
        public string GetConfValueTitle(int dataIndex)
        {
            // Returns "" for an index outside the list.
            string retVal = "";
            //指定したIndexにデータが存在するか
            if (0 <= dataIndex && dataIndex < confType4ConfValueDataList.Count)
            {
                retVal = confType4ConfValueDataList[dataIndex].Title;
            }
            return retVal;
        }

        /// <summary>
        /// Confを登録する
        /// 登録しているConfデータ格納クラスへの登録
        /// </summary>
        /// <param name="dataIndex"></param>
        /// <param name="confType4Key"></param>
        /// <param name="value"></param>
        public void SetConfValue(int dataIndex, string confType4Key, string value)
        {
            //指定したIndexにデータが存在するか
            if (0 <= dataIndex && dataIndex < confType4ConfValueDataList.Count)
            {
                //Confが存在するか確認をとる。
                if(confType4ConfValueDataList[dataIndex].ConfValueDic.ContainsKey(confType4Key))
                {
                    //存在含めるなら置き換え
                    confType4ConfValueDataList[dataIndex].ConfValueDic[confType4Key] = value;
                }
                else
                {
                    //存在しないなら新規追加
                    confType4ConfValueDataList[dataIndex].ConfValueDic.Add(confType4Key, value);
                }
            }
        }
        #endregion
    }
    #endregion ConfType4ConfValueクラス

    #region ConfType4ConfValueDataクラス
    /// <summary>
    /// One data set: a title and the conf values keyed by conf key. ConfValueDic has a public
    /// setter, so a caller can swap the dictionary instance.
    /// </summary>
    public class ClsConfType4ConfValueData
    {
        #region メンバー変数
        private string title = "";
        private Dictionary<string, string> confValueDic;
        #endregion

        #region プロパティ
        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set { title = value; }
        }
        /// <summary>
        ///ConfValue
        /// </summary>
        public Dictionary<string, string> ConfValueDic
        {
            get { return this.confValueDic; }
            set { confValueDic = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType4ConfValueData()
        {
            // The dictionary is created here so that ClsConfType4ConfValue can index into
            // ConfValueDic right after AddConfValueData without a null check.
            title = "";
            //辞書配列クラスの初期化
            this.ConfValueDic = new Dictionary<string, string>();
        }
        #endregion
    }
    #endregion ConfType4ConfValueDataクラス
}
