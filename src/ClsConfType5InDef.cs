/*
 * Models a conf sheet of modelling result information. ClsConfType5Com supplies the ModelType and
 * Processing enums, each with None meaning "not chosen". ClsConfType5InDef holds the sheet's item
 * header titles and legend rows. ClsConfType5ConfValue stores one ClsConfType5ConfValueData per
 * sheet number, keeping an ordered list of sheet numbers beside a dictionary keyed by the same
 * numbers. Callers pick a sheet by its position in that list or by the label text that
 * GetConfValueSheetNoList produces, and GetConfValue turns an item number ① to ⑰ into the display
 * text for that item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZENVATRA
{
    #region ConfType5Comクラス
    public class ClsConfType5Com
    {
        #region 列挙定数
        //モデルタイプ
        public enum ModelType
        {
            /// <summary>
            /// None is the value ClsConfType5ConfValueData holds until a type is chosen;
            /// GetConfValue turns it into "".
            /// </summary>
            None,
            mesh,
            grid,
            NURBS,
            other
        }
        //間引き処理
        public enum Processing
        {
            /// <summary>
            /// None means neither choice was made; GetConfValue maps NoProcessing and
            /// WithProcessing to their texts and None to "".
            /// </summary>
            None,
            NoProcessing,
            WithProcessing
        }
        #endregion

    }
    #endregion ClsConfType5Comクラス

    #region ConfType5InDefクラス
    public class ClsConfType5InDef
    {
        #region メンバー変数
        private string confId = "";
        private string confInfo = "";
        /// <summary>
        /// Item key to header title; Add in SetItemHeader throws on a repeated key.
        /// </summary>
        private Dictionary<string, string> itemHeaderDic;
        /// <summary>
        /// Legend rows in insertion order; GetLegendList returns this same list object.
        /// </summary>
        private List<ClsConfType5LegendData> legendList;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType5InDef()
        {
            confId = "";
            confInfo = "";
            itemHeaderDic = new Dictionary<string, string>();
            legendList = new List<ClsConfType5LegendData>();
        }
        #endregion

        #region 外部利用メソッド
        /// <summary>
        /// ConfType5ConfInfoを登録する
        /// </summary>
        /// <param name="confInfo">ConfInfo</param>
        public void SetConfType5ConfInfo(string confId, string confInfo)
        {
            this.confId = confId;
            this.confInfo = confInfo;
        }

        /// <summary>
        /// ConfType5ConfInfoを取得する
        /// </summary>
        /// <returns>ConfInfo</returns>
        public string GetConfType5ConfInfo()
        {
            return confInfo;
        }

        /// <summary>
        /// 項目ヘッダを登録する
        /// </summary>
        /// <param name="no">項目キー（No)</param>
        /// <param name="title">項目タイトル</param>
        public void SetItemHeader(string no, string title)
        {
            // Dictionary.Add throws ArgumentException when the key is already present, so each
            // header number can be registered once.
            itemHeaderDic.Add(no, title);
        }

        /// <summary>
        /// 項目ヘッダを取得する
        /// </summary>
        /// <param name="no">項目キー（No)</param>
        /// <returns>項目タイトル</returns>
        /// <remarks>
        /// 項目ヘッダが取得できない場合は、空文字を返す。
        /// </remarks>
        public string GetItemHeader(string no)
        {
            // A missing number gives "" rather than an exception.
            string retVal = "";
            if (itemHeaderDic.ContainsKey(no))
            {
                retVal = itemHeaderDic[no];
            }
            return retVal;
        }
        
        /// <summary>
        /// 凡例を追加する
        /// </summary>
        /// <param name="confType5LegendData"></param>
        public void SetLegend(ClsConfType5LegendData confType5LegendData)
        {
            // Appends without checking No, so rows with the same number are all kept.
            legendList.Add(confType5LegendData);
        }

        /// <summary>
        /// 凡例リストを取得する
        /// </summary>
        /// <returns></returns>
        public List<ClsConfType5LegendData> GetLegendList()
        {
            return legendList;
        }
        #endregion
    }
    #endregion 　ConfType5InDefクラス

    #region ConfType5ConfValueクラス
    public class ClsConfType5ConfValue
    {
        #region メンバー変数
        /// <summary>
        /// Sheet numbers in registration order; position i in this list is the sheetNoIndex that
        /// the index-based methods take.
        /// </summary>
        private List<int> sheetNoList;
        /// <summary>
        /// Holds the same sheet numbers as sheetNoList, mapped to their data; SetConfValueData and
        /// ClearConfValue update both together to keep them in step.
        /// </summary>
        private Dictionary<int, ClsConfType5ConfValueData> confValueDic;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType5ConfValue()
        {
            //クラス内変数の初期化
            sheetNoList = new List<int>();
            confValueDic = new Dictionary<int, ClsConfType5ConfValueData>();
        }
        #endregion

        #region 外部利用メソッド
        public int GetConfValueSheetNoCount()
        {
            return sheetNoList.Count();
        }

        /// <summary>
        /// シートNoを取得する
        /// </summary>
        /// <param name="sheetNoIndex"></param>
        /// <returns></returns>
        public int GetConfValueSheetNo(int sheetNoIndex)
        {
            // Falls back to 0 for an index outside the list, so callers that pass the result on
            // look up sheet 0, which matches only if a sheet numbered 0 was registered.
            int retVal = 0;
            //指定したIndexにデータが存在するか
            if (0 <= sheetNoIndex && sheetNoIndex < sheetNoList.Count)
            {
                retVal = sheetNoList[sheetNoIndex];
            }
            return retVal;
        }

        /// <summary>
        /// シートNoリストを取得する
        /// </summary>
        /// <returns></returns>
        public List<string> GetConfValueSheetNoList()
        {
            List<string> retVal = new List<string>();
            for (int i = 0; i < this.GetConfValueSheetNoCount(); i++)
            {
                // Builds one label per sheet in list order; sheet 3, for example, becomes "シートNo :
                // 3". GetConfValue(string, string) strips exactly this prefix, so the text must
                // stay the same in both places.
                retVal.Add("シートNo : " + this.GetConfValueSheetNo(i).ToString());
            }
            return retVal;
        }

        /// <summary>
        /// 指定したシートNoデータが登録済みか確認する
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public bool IsExistSheetNo(int sheetNo)
        {
            bool retVal = false;
            // Checks the dictionary, not the list; the two hold the same numbers as long as
            // entries are added only through SetConfValueData.
            if (confValueDic.ContainsKey(sheetNo) == true)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Confデータ格納クラスを追加する(データ)
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="confType5ConfValueData"></param>
        public void SetConfValueData(int sheetNo, ClsConfType5ConfValueData confType5ConfValueData)
        {
            // The number is appended to the list before Dictionary.Add, which throws on a sheet
            // number that is already present; IsExistSheetNo lets a caller test first.
            sheetNoList.Add(sheetNo);
            confValueDic.Add(sheetNo, confType5ConfValueData);
        }

        /// <summary>
        /// Resolves the list position to a sheet number and attaches the image to that sheet's data
        /// object; an unknown sheet leaves everything unchanged.
        /// </summary>
        public void SetConfValueModelOverview(int sheetNoIndex, Bitmap image)
        {
            //該当シートNoのConfValueを登録する
            int sheetNo = this.GetConfValueSheetNo(sheetNoIndex);
            if (confValueDic.ContainsKey(sheetNo))
            {
                confValueDic[sheetNo].ModelOverview = image;
            }
        }

        public ClsConfType5ConfValueData GetConfValueData(int sheetNoIndex)
        {
            // Starts from a fresh empty data object, so the method never returns null. When the
            // sheet is found, the stored object itself is returned. When it is not, the caller
            // gets a detached object whose changes are not stored.
            ClsConfType5ConfValueData retVal = new ClsConfType5ConfValueData();
            //コンボボックスで選択している
            int sheetNo = this.GetConfValueSheetNo(sheetNoIndex);
            if (confValueDic.ContainsKey(sheetNo))
            {
                retVal = confValueDic[sheetNo];
            }
            return retVal;
        }

        public string GetConfValue(string sheetNoName, string itemNo)
        {
            // Strips the label prefix and parses the rest, so "シートNo : 12" becomes 12 and is
            // looked up like a direct sheet number. Text that does not parse returns "" at once.
            int retSheetNo;
            //変換できないときは空文字を返す
            if (int.TryParse(sheetNoName.Replace("シートNo : ", ""), out retSheetNo) == false)
            {
                return "";
            }
            return GetConfValue(retSheetNo, itemNo);
        }

        public string GetConfValue(int sheetNo, string itemNo)
        {
            string confData = "";

            //該当シートNoを取得する
            if (confValueDic.ContainsKey(sheetNo))
            {
                ClsConfType5ConfValueData confValueData = confValueDic[sheetNo];
                // Each circled number selects one field. An unknown item number, or a sheet not in
                // the dictionary, leaves the result as "".
                switch (itemNo)
                {
                    //実施地域
                    case "①":
                        confData = confValueData.Target;
                        break;
                    //利用目的
                    case "②":
                        confData = confValueData.Purpose;
                        break;
                    //成果物名称
                    case "③":
                        confData = confValueData.Name;
                        break;
                    //制作年月日
                    case "④":
                        confData = confValueData.CreatedDate;
                        break;
                    //作業期間
                    case "⑤":
                        // The period is shown when at least one end is filled, so a missing end
                        // stays blank beside the separator: start "A" and end "" give "A ～ ".
                        if ((confValueData.WorkPeriodStart != "") || (confValueData.WorkPeriodEnd != ""))
                        {
                            confData = confValueData.WorkPeriodStart + " ～ " + confValueData.WorkPeriodEnd;
                        }
                        break;
                    //実施者
                    case "⑥":
                        confData = confValueData.Implementator;
                        break;
                    //モデル概観図
                    case "⑦":
                        // The model overview is an image held in ModelOverview, so this item has
                        // no text and yields "".
                        break;
                    //要求精度
                    case "⑧":
                        confData = confValueData.RequiredAccuracy;
                        break;
                    //利用アルゴリズム
                    case "⑨":
                        confData = confValueData.Algorithm;
                        break;
                    //モデリング作成に利用したソフト
                    case "⑩":
                        confData = confValueData.UsedTool;
                        break;
                    //間引き処理
                    case "⑪":
                        // Processing.None matches neither branch and leaves "".
                        if (confValueData.Processing == ClsConfType5Com.Processing.NoProcessing)
                        {
                            //間引き処理:無
                            confData = "無";
                        }
                        else if (confValueData.Processing == ClsConfType5Com.Processing.WithProcessing)
                        {
                            //間引き処理:有
                            confData = "有";
                        }
                        break;
                    //修正ツール
                    case "⑫":
                        confData = confValueData.RetouchTool;
                        break;
                    //モデルタイプ
                    case "⑬":
                        // ModelType.None matches no branch and yields "". For other, the free text
                        // in ModelTypeOther is wrapped, so "abc" gives "その他（abc）".
                        if (confValueData.ModelType == ClsConfType5Com.ModelType.mesh)
                        {
                            confData = "mesh";
                        }
                        else if (confValueData.ModelType == ClsConfType5Com.ModelType.grid)
                        {
                            confData = "grid";
                        }
                        else if (confValueData.ModelType == ClsConfType5Com.ModelType.NURBS)
                        {
                            confData = "NURBS（B-Rep）";
                        }
                        else if (confValueData.ModelType == ClsConfType5Com.ModelType.other)
                        {
                            confData = "その他（" + confValueData.ModelTypeOther + "）";
                        }
                        break;
                    //データサイズ
                    case "⑭":
                        //ファイルサイズだけ
                        if (confValueData.DataSizeFile != "")
                        {
                            // File size and polygon count are each added only when filled, and " /
                            // " goes between them only when both are. File "120" with polygon
                            // "5000" gives "ファイルサイズ：120 KB / ポリゴン数：5000"; polygon alone gives
                            // "ポリゴン数：5000".
                            confData = "ファイルサイズ：" + confValueData.DataSizeFile + " KB";
                        }
                        //ポリゴン数だけ
                        if (confValueData.DataSizePolygon != "")
                        {
                            if (confData != "")
                            {
                                confData = confData + " / ";
                            }
                            confData = confData + "ポリゴン数：" + confValueData.DataSizePolygon;
                        }
                        break;
                    //データファイル名ログ
                    case "⑮":
                        confData = confValueData.DataFileName;
                        break;
                    //モデルレイヤパス
                    case "⑯":
                        confData = confValueData.ModelLayerName;
                        break;
                    //精度記録ファイル
                    case "⑰":
                        confData = confValueData.AccuracyRecord;
                        break;
                    default:
                        break;
                }
            }
            return confData;
        }

        /// <summary>
        /// Confデータ格納クラスをクリアする
        /// </summary>
        public void ClearConfValue()
        {
            // Replaces both collections together so the list and dictionary stay in step; sheet
            // indexes used before this call no longer apply.
            sheetNoList = new List<int>();
            confValueDic = new Dictionary<int, ClsConfType5ConfValueData>();
        }
        #endregion
    }
    #endregion ConfType5ConfValueクラス

    #region ConfType5ConfValueDataクラス
    /// <summary>
    /// Conf値格納クラス(モデリング成果情報)
    /// </summary>
    public class ClsConfType5ConfValueData
    {
        #region メンバー変数
        /// <summary>
        /// Text fields start as "" and both enums as None, which GetConfValue reads as unset;
        /// modelOverview stays null until an image is assigned.
        /// </summary>
        private string target = "";
        private string purpose = "";
        private string name = "";
        private string createdDate = "";
        private string workPeriodStart = "";
        private string workPeriodEnd = "";
        private string implementator = "";
        private string modelOverviewFile = "";
        private Bitmap modelOverview = null;
        private string requiredAccuracy = "";
        private string algorithm = "";
        private string usedTool = "";
        private ClsConfType5Com.Processing processing = ClsConfType5Com.Processing.None;
        private string retouchTool = "";
        private ClsConfType5Com.ModelType modelType = ClsConfType5Com.ModelType.None;
        /// <summary>
        /// Read by GetConfValue only when ModelType is other.
        /// </summary>
        private string modelTypeOther = "";
        /// <summary>
        /// GetConfValue appends " KB" to this text as stored.
        /// </summary>
        private string dataSizeFile = "";
        private string dataSizePolygon = "";
        private string dataFileName = "";
        private string modelLayerName = "";
        private string accuracyRecord = "";
        /// <summary>
        /// ClsConfType5ConfValue keys its dictionary by the sheetNo argument of SetConfValueData,
        /// not by this property, so the two can differ.
        /// </summary>
        private int sheetNo = 0;
        #endregion

        #region プロパティ
        public string Target
        {
            get { return this.target; }
            set { target = value; }
        }
        public string Purpose
        {
            get { return this.purpose; }
            set { purpose = value; }
        }
        public string Name
        {
            get { return this.name; }
            set { name = value; }
        }
        public string CreatedDate
        {
            get { return this.createdDate; }
            set { createdDate = value; }
        }
        public string WorkPeriodStart
        {
            get { return this.workPeriodStart; }
            set { workPeriodStart = value; }
        }
        public string WorkPeriodEnd
        {
            get { return this.workPeriodEnd; }
            set { workPeriodEnd = value; }
        }
        public string Implementator
        {
            get { return this.implementator; }
            set { implementator = value; }
        }
        public string ModelOverviewFile
        {
            get { return this.modelOverviewFile; }
            set { modelOverviewFile = value; }
        }
        public Bitmap ModelOverview
        {
            get { return this.modelOverview; }
            set { modelOverview = value; }
        }
        public string RequiredAccuracy
        {
            get { return this.requiredAccuracy; }
            set { requiredAccuracy = value; }
        }
        public string Algorithm
        {
            get { return this.algorithm; }
            set { algorithm = value; }
        }
        public string UsedTool
        {
            get { return this.usedTool; }
            set { usedTool = value; }
        }
        public ClsConfType5Com.Processing Processing
        {
            get { return this.processing; }
            set { processing = value; }
        }
        public string RetouchTool
        {
            get { return this.retouchTool; }
            set { retouchTool = value; }
        }
        public ClsConfType5Com.ModelType ModelType
        {
            get { return this.modelType; }
            set { modelType = value; }
        }
        public string ModelTypeOther
        {
            get { return this.modelTypeOther; }
            set { modelTypeOther = value; }
        }
        public string DataSizeFile
        {
            get { return this.dataSizeFile; }
            set { dataSizeFile = value; }
        }
        public string DataSizePolygon
        {
            get { return this.dataSizePolygon; }
            set { dataSizePolygon = value; }
        }
        public string DataFileName
        {
            get { return this.dataFileName; }
            set { dataFileName = value; }
        }
        public string ModelLayerName
        {
            get { return this.modelLayerName; }
            set { modelLayerName = value; }
        }
        public string AccuracyRecord
        {
            get { return this.accuracyRecord; }
            set { accuracyRecord = value; }
        }
        public int SheetNo
        {
            get { return this.sheetNo; }
            set { sheetNo = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType5ConfValueData()
        {
            target = "";
            purpose = "";
            name = "";
            createdDate = "";
            workPeriodStart = "";
            workPeriodEnd = "";
            implementator = "";
            modelOverview = null;
            requiredAccuracy = "";
            algorithm = "";
            usedTool = "";
            processing = ClsConfType5Com.Processing.None;
            retouchTool = "";
            modelType = ClsConfType5Com.ModelType.None;
            modelTypeOther = "";
            dataSizeFile = "";
            dataSizePolygon = "";
            dataFileName = "";
            modelLayerName = "";
            accuracyRecord = "";
            sheetNo = 0;
        }
        #endregion
    }
    #endregion 

    #region ConfType5LegendDataクラス
    /// <summary>
    /// A legend row: an item number and its explanatory text, both starting empty.
    /// </summary>
    public class ClsConfType5LegendData
    {
        private string no = "";
        private string commentary = "";

        #region プロパティ
        public string No
        {
            get { return this.no; }
            set { no = value; }
        }
        public string Commentary
        {
            get { return this.commentary; }
            set { commentary = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType5LegendData()
        {
            no = "";
            commentary = "";
        }
        #endregion
    }
    #endregion ConfType5LegendDataクラス
}
