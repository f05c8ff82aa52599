/*
 * Defines a conf sheet made of free items. ClsConfType6InDef keeps the conf info text and an
 * ordered list of item definitions, each with an id, caption, data type, input class, commentary
 * and remarks. ClsConfType6ConfValue keeps the entered values as a list of data sets, each a title
 * plus a dictionary from item id to text, together with a record sheet file path. Data sets are
 * addressed by the list position that AddConfValueData creates; for an index outside the list,
 * setters do nothing and getters return "" or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZENVATRA
{
    #region ConfType6InDefクラス
    public class ClsConfType6InDef
    {
        #region メンバー変数
        private string confId = "";
        private string confInfo = "";

        /// <summary>
        /// Item definitions in the order added; GetConfType6InDef returns this very list and
        /// GetConfType6InDefCount its size.
        /// </summary>
        private List<ClsConfType6InDefData> confType6InDefDataList;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType6InDef()
        {
            confId = "";
            confInfo = "";
            confType6InDefDataList = new List<ClsConfType6InDefData>();
        }
        #endregion

        #region 外部利用メソッド
        /// <summary>
        /// ConfType6ConfInfoを登録する
        /// </summary>
        /// <param name="confId">ConfId</param>
        /// <param name="confInfo">ConfInfo</param>
        public void SetConfType6ConfInfo(string confId, string confInfo)
        {
            this.confId = confId;
            this.confInfo = confInfo;
        }

        /// <summary>
        /// ConfType6ConfInfoを取得する
        /// </summary>
        /// <returns>ConfInfo</returns>
        public string GetConfType6ConfInfo()
        {
            return confInfo;
        }

        /// <summary>
        /// ConfType6InDefを設定する
        /// </summary>
        /// <param name="confType6InDefData">ConfType6InDef</param>
        public void SetConfType6InDef(ClsConfType6InDefData confType6InDefData)
        {
            // Appends without checking ItemId, so two definitions may share an id.
            confType6InDefDataList.Add(confType6InDefData);
        }

        /// <summary>
        /// ConfType6InDefの個数を取得する
        /// </summary>
        /// <returns></returns>
        public int GetConfType6InDefCount()
        {
            return confType6InDefDataList.Count;
        }

        /// <summary>
        /// ConfType6InDefを取得する
        /// </summary>
        /// <returns>ConfType6InDefのリスト</returns>
        public List<ClsConfType6InDefData> GetConfType6InDef()
        {
            return confType6InDefDataList;
        }
        #endregion
    }
    #endregion ConfType6InDefクラス

    #region ConfType6InDefDataクラス
    /// <summary>
    /// ConfType6InDefDataクラス
    /// </summary>
    public class ClsConfType6InDefData
    {
        #region メンバー変数
        private string itemId = "";
        private string item = "";
        /// <summary>
        /// Both ClsComLib enums start at None until assigned.
        /// </summary>
        private ClsComLib.ItemDataType itemDataType = ClsComLib.ItemDataType.None;
        private ClsComLib.ItemInputClass itemInputClass = ClsComLib.ItemInputClass.None;
        private string commentary = "";
        private string remarks = "";
        #endregion

        #region プロパティ
        /// <summary>
        /// Itemキー
        /// </summary>
        public string ItemId
        {
            get { return this.itemId; }
            set { itemId = value; }
        }

        /// <summary>
        /// Item
        /// </summary>
        public string Item
        {
            get { return this.item; }
            set { item = value; }
        }
        /// <summary>
        /// 項目データタイプ
        /// </summary>
        public ClsComLib.ItemDataType ItemDataType
        {
            get { return this.itemDataType; }
            set { itemDataType = value; }
        }
        /// <summary>
        /// 項目入力区分
        /// </summary>
        public ClsComLib.ItemInputClass ItemInputClass
        {
            get { return this.itemInputClass; }
            set { itemInputClass = value; }
        }
        /// <summary>
        /// 解説
        /// </summary>
        public string Commentary
        {
            get { return this.commentary; }
            set { commentary = value; }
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
        public ClsConfType6InDefData()
        {
            itemId = "";
            item = "";
            itemDataType = ClsComLib.ItemDataType.None;
            itemInputClass = ClsComLib.ItemInputClass.None;
            commentary = "";
            remarks = "";
        }
        #endregion
    }
    #endregion 

    #region ConfType6ConfValueクラス
    public class ClsConfType6ConfValue
    {
        #region メンバー変数
        //保存先フォルダ
        private string recSheetFile = "";
        /// <summary>
        /// One entry per data set; after n calls to AddConfValueData the valid indexes are 0 to
        /// n-1. RecSheetFile is kept separately and ClearConfValueData does not touch it.
        /// </summary>
        private List<ClsConfType6ConfValueData> confType6ConfValueDataList;
        #endregion

        #region プロパティ
        /// <summary>
        /// 記録シートファイル
        /// </summary>
        public string RecSheetFile
        {
            get { return this.recSheetFile; }
            set { recSheetFile = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType6ConfValue()
        {
            //クラス内変数の初期化
            confType6ConfValueDataList = new List<ClsConfType6ConfValueData>();
        }
        #endregion

        #region 外部利用メソッド
        /// <summary>
        /// Confデータ格納クラスを追加する
        /// </summary>
        public void AddConfValueData()
        {
            // A new data set has an empty title and an empty dictionary and takes the next index,
            // equal to the previous count.
            ClsConfType6ConfValueData confType6ConfValueData = new ClsConfType6ConfValueData();
            confType6ConfValueDataList.Add(confType6ConfValueData);
        }

        /// <summary>
        /// Confデータ格納クラスをクリアする
        /// </summary>
        public void ClearConfValueData()
        {
            // Drops every data set by replacing the list; RecSheetFile keeps its value.
            confType6ConfValueDataList = new List<ClsConfType6ConfValueData>();
        }

        /// <summary>
        /// Confデータ格納クラスの個数を取得する
        /// </summary>
        /// <returns></returns>
        public int GetConfValueDataCount()
        {
            return confType6ConfValueDataList.Count();
        }

        /// <summary>
        /// ConfデータにTitleをセットする。
        /// </summary>
        /// <param name="dataIndex">ConfデータのList番号</param>
        /// <param name="title">Title</param>
        public void SetConfValueTitle(int dataIndex, string title)
        {
            //指定したIndexにデータが存在するか
            if (0 <= dataIndex && dataIndex < confType6ConfValueDataList.Count)
            {
                // An out-of-range index is silently ignored, so a title set before the matching
                // AddConfValueData call is lost.
                confType6ConfValueDataList[dataIndex].Title = title;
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
            if (0 <= dataIndex && dataIndex < confType6ConfValueDataList.Count)
            {
                retVal = confType6ConfValueDataList[dataIndex].Title;
            }
            return retVal;
        }

        /// <summary>
        /// 指定したItemのキーが存在するか
        /// </summary>
        /// <param name="dataIndex">ConfデータのList番号</param>
        /// <param name="itemId">Itemキー</param>
        /// <returns>true:存在、false:存在しない</returns>
        public bool IsExistItem(int dataIndex, string itemId)
        {
            bool retVal = false;
            //指定したIndexにデータが存在するか
            if (0 <= dataIndex && dataIndex < confType6ConfValueDataList.Count)
            {
                // Tells a missing item apart from one stored as "", which GetItemConfValue cannot
                // do; an out-of-range index gives false.
                retVal = confType6ConfValueDataList[dataIndex].ConfValueDic.ContainsKey(itemId);
            }
            return retVal;
        }

        /// <summary>
        /// Confを登録する
        /// </summary>
        /// <param name="dataIndex">ConfデータのList番号</param>
        /// <param name="itemId">Itemキー</param>
        /// <param name="value">値</param>
        public void SetItemConfValue(int dataIndex, string itemId, string value)
        {
            //指定したIndexにデータが存在するか
            if (0 <= dataIndex && dataIndex < confType6ConfValueDataList.Count)
            {
                //Confが存在するか確認をとる。
                if (confType6ConfValueDataList[dataIndex].ConfValueDic.ContainsKey(itemId))
                {
                    //存在含めるなら置き換え
                    confType6ConfValueDataList[dataIndex].ConfValueDic[itemId] = value;
                }
                else
                {
                    //存在しないなら新規追加
                    confType6ConfValueDataList[dataIndex].ConfValueDic.Add(itemId, value);
                }
            }
        }

        /// <summary>
        /// ConfデータをDataListから取得する
        /// </summary>
        /// <param name="dataIndex">ConfデータのList番号</param>
        /// <param name="itemId">Itemキー</param>
        /// <returns>Confデータ</returns>
        /// <remarks>Confデータが取得できない場合は、空文字を返す。</remarks>
        public string GetItemConfValue(int dataIndex, string itemId)
        {
            // A bad index, a missing item id and a stored empty value all give "". Example: with
            // one data set, GetItemConfValue(1, id) returns "" without touching the list.
            string retVal = "";
            //指定したIndexにデータが存在するか
            if (0 <= dataIndex && dataIndex < confType6ConfValueDataList.Count)
            {
                //取得データにキー対象のConfが登録されているか
                if (confType6ConfValueDataList[dataIndex].ConfValueDic.ContainsKey(itemId))
                {
                    retVal = confType6ConfValueDataList[dataIndex].ConfValueDic[itemId];
                }
            }
            return retVal;
        }
        #endregion
    }
    #endregion ConfType6ConfValueクラス

    #region ConfType6ConfValueDataクラス
    /// <summary>
    /// One data set: a title plus item values keyed by item id.
    /// </summary>
    public class ClsConfType6ConfValueData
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
            // The setter lets a caller replace the dictionary instance; the ClsConfType6ConfValue
            // methods then work on whichever dictionary is current.
            get { return this.confValueDic; }
            set { confValueDic = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType6ConfValueData()
        {
            // The dictionary is created here so that ClsConfType6ConfValue can use ConfValueDic
            // right after AddConfValueData without a null check.
            title = "";
            //辞書配列クラスの初期化
            this.ConfValueDic = new Dictionary<string, string>();
        }
        #endregion
    }
    #endregion ConfType6ConfValueDataクラス
}
