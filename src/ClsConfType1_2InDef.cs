/*
 * Builds and queries a two-level item definition used by type-1 and type-2 settings sheets.
 * SetConfType1_2InDef is called once per definition row. It groups rows by their Level1 value,
 * keeping the Level1 values in first-seen order in level1List and each group's rows in
 * inDefDataListDic. Each call also overwrites the stored conf ID and info with that row's values.
 * The getters address a group either by its Level1 string or by its position in level1List, plus a
 * position within the group. They return "", null or an empty list instead of throwing when
 * nothing matches. GetConfType1InDefSheetTitleList pairs the rows of the first two groups into
 * sheet titles. The comparer orders items by their definition row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA
{
    /// <summary>
    /// 設定シート_種類1_種類2_項目定義クラス
    /// </summary>
    public class ClsConfType1_2InDef
    {
        private string confId;
        private string confInfo;
        /// <summary>
        /// Level1 values in the order they were first added. A value's position here is the
        /// level1Index that the index-based getters take.
        /// </summary>
        private List<string> level1List;
        /// <summary>
        /// Rows grouped by Level1. Keys here and entries in level1List are only ever added together
        /// in SetConfType1_2InDef, so both hold the same set of values.
        /// </summary>
        private Dictionary<string, List<ClsConfType1_2InDefData>> inDefDataListDic;

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義クラスコンストラクタ
        /// </summary>
        public ClsConfType1_2InDef()
        {
            confId = "";
            confInfo = "";
            level1List = new List<string>();
            inDefDataListDic = new Dictionary<string, List<ClsConfType1_2InDefData>>();
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義設定メソッド
        /// </summary>
        /// <param name="confType1_2InDefData"></param>
        public void SetConfType1_2InDef(ClsConfType1_2InDefData confType1_2InDefData)
        {
            // Conf ID and info are copied from every added row, so after several calls they
            // reflect the last row added.
            confId = confType1_2InDefData.ConfId;
            confInfo = confType1_2InDefData.ConfInfo;
            string level1 = confType1_2InDefData.Level1;
            List<ClsConfType1_2InDefData> inDefDataList;
            // The existing group list is removed and re-added under the same key. It is the same
            // list object, so its earlier rows keep their order and the key's position in
            // level1List does not change. New rows go to the end of the group.
            if (inDefDataListDic.ContainsKey(level1))
            {
                inDefDataList = inDefDataListDic[level1];
                inDefDataListDic.Remove(level1);
            }
            else
            {
                // Only an unseen Level1 is appended, so level1List holds no duplicates. Example:
                // rows with Level1 A, B, A give level1List [A, B], with group A holding two rows
                // and group B one.
                level1List.Add(level1);
                inDefDataList = new List<ClsConfType1_2InDefData>();
            }
            inDefDataList.Add(confType1_2InDefData);
            inDefDataListDic.Add(level1, inDefDataList);
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義_レベル1数取得メソッド
        /// </summary>
        /// <returns></returns>
        public int GetConfType1_2InDefCount()
        {
            // Counts distinct Level1 values, not rows.
            return level1List.Count;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義_レベル1別リスト数取得メソッド
        /// </summary>
        /// <param name="level1Index"></param>
        /// <returns></returns>
        public int GetConfType1_2InDefListCount(int level1Index)
        {
            // An out-of-range index resolves to Level1 "". That gives 0 unless a row with Level1
            // "" was added, in which case it counts that group.
            return GetConfType1_2InDefList(level1Index).Count();
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義_設定ID取得メソッド
        /// </summary>
        /// <returns></returns>
        public string GetConfId()
        {
            return confId;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義_設定情報取得メソッド
        /// </summary>
        /// <returns></returns>
        public string GetConfInfo()
        {
            return confInfo;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義_レベル1取得メソッド
        /// </summary>
        /// <param name="level1Index"></param>
        /// <returns></returns>
        public string GetLevel1(int level1Index)
        {
            string level1 = "";
            // An out-of-range index gives "" rather than throwing.
            if (0 <= level1Index && level1Index < level1List.Count())
            {
                level1 = level1List[level1Index];
            }
            return level1;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義_レベル1リスト取得メソッド
        /// </summary>
        /// <returns></returns>
        public List<string> GetLevel1List()
        {
            // Returns the internal list itself, so a caller that changes it also changes the
            // Level1 order and count seen by the other getters.
            return level1List;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義_レベル2リスト取得メソッド
        /// </summary>
        /// <param name="level1Index"></param>
        /// <returns></returns>
        public List<string> GetLevel2List(int level1Index)
        {
            // Level2 values are collected in the order rows were added and may repeat. An unknown
            // index yields an empty list.
            List<string> level2List = new List<string>();
            foreach (ClsConfType1_2InDefData inDefData in GetConfType1_2InDefList(level1Index))
            {
                level2List.Add(inDefData.Level2);
            }
            return level2List;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義リスト取得メソッド
        /// </summary>
        /// <param name="level1"></param>
        /// <returns></returns>
        public List<ClsConfType1_2InDefData> GetConfType1_2InDefList(string level1)
        {
            // For an unknown level1 a fresh empty list is returned, so adding to it does not touch
            // the definition. For a known level1 the stored list itself is returned.
            List<ClsConfType1_2InDefData> inDefDataList = new List<ClsConfType1_2InDefData>();
            if (inDefDataListDic.ContainsKey(level1))
            {
                inDefDataList = inDefDataListDic[level1];
            }
            return inDefDataList;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義リスト取得メソッド
        /// </summary>
        /// <param name="level1Index"></param>
        /// <returns></returns>
        public List<ClsConfType1_2InDefData> GetConfType1_2InDefList(int level1Index)
        {
            // The index is resolved through GetLevel1. An out-of-range index becomes "" and
            // matches a group keyed "" if one exists.
            return GetConfType1_2InDefList(GetLevel1(level1Index));
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義取得メソッド
        /// </summary>
        /// <param name="level1"></param>
        /// <param name="listIndex"></param>
        /// <returns></returns>
        public ClsConfType1_2InDefData GetConfType1_2InDef(string level1, int listIndex)
        {
            // Returns null for an unknown Level1 or an out-of-range position, so callers must
            // check for null.
            ClsConfType1_2InDefData inDefData = null;
            if (inDefDataListDic.ContainsKey(level1))
            {
                List<ClsConfType1_2InDefData> inDefDataList = inDefDataListDic[level1];
                if (0 <= listIndex && listIndex < inDefDataList.Count())
                {
                    inDefData = inDefDataList[listIndex];
                }
            }
            return inDefData;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義取得メソッド
        /// </summary>
        /// <param name="level1Index"></param>
        /// <param name="listIndex"></param>
        /// <returns></returns>
        public ClsConfType1_2InDefData GetConfType1_2InDef(int level1Index, int listIndex)
        {
            // Same bounds rule as the string overload, but the group is first resolved from its
            // index.
            ClsConfType1_2InDefData inDefData = null;
            List<ClsConfType1_2InDefData> inDefDataList = GetConfType1_2InDefList(level1Index);
            if (0 <= listIndex && listIndex < inDefDataList.Count())
            {
                inDefData = inDefDataList[listIndex];
            }
            return inDefData;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義_レベル2取得メソッド
        /// </summary>
        /// <param name="level1Index"></param>
        /// <param name="listIndex"></param>
        /// <returns></returns>
        public string GetLevel2(int level1Index, int listIndex)
        {
            // "" when the group or the position is not found.
            string level2 = "";
            List<ClsConfType1_2InDefData> inDefDataList = GetConfType1_2InDefList(level1Index);
            if (0 <= listIndex && listIndex < inDefDataList.Count())
            {
                level2 = inDefDataList[listIndex].Level2;
            }
            return level2;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義_シートタイトル取得メソッド
        /// </summary>
        /// <param name="level1Index"></param>
        /// <param name="listIndex"></param>
        /// <returns></returns>
        public string GetSheetTitle(int level1Index, int listIndex)
        {
            // "" when the group or the position is not found.
            string sheetTitle = "";
            List<ClsConfType1_2InDefData> inDefDataList = GetConfType1_2InDefList(level1Index);
            if (0 <= listIndex && listIndex < inDefDataList.Count())
            {
                sheetTitle = inDefDataList[listIndex].SheetTitle;
            }
            return sheetTitle;
        }

        /// <summary>
        /// 設定シート_種類1_項目定義シートタイトルリスト取得メソッド
        /// ※レベル1先頭リストと2番目リストの全組合せでシートタイトルを作成する
        /// </summary>
        /// <param name="recSheetId"></param>
        /// <returns></returns>
        public List<ClsConfType1InDefSheetTitle> GetConfType1InDefSheetTitleList(string recSheetId)
        {
            // Builds the cross product of the first two Level1 groups and ignores any further
            // groups. Example: group 0 titles [X, Y], group 1 titles [P] and recSheetId R give
            // R_X_P with indices (0,0) and R_Y_P with (1,0). The result is empty if either group
            // is missing or empty.
            List<ClsConfType1InDefSheetTitle> sheetTitleList = new List<ClsConfType1InDefSheetTitle>();
            List<ClsConfType1_2InDefData> firstList = GetConfType1_2InDefList(0);
            List<ClsConfType1_2InDefData> secondList = GetConfType1_2InDefList(1);
            for (int firstIndex = 0; firstIndex < firstList.Count(); firstIndex++)
            {
                string firstTitle = firstList[firstIndex].SheetTitle;
                for (int secondIndex = 0; secondIndex < secondList.Count(); secondIndex++)
                {
                    ClsConfType1InDefSheetTitle sheetTitle = new ClsConfType1InDefSheetTitle();
                    // These indices are positions within group 0 and group 1. They match
                    // GetConfType1_2InDef(0, firstIndex) and GetConfType1_2InDef(1, secondIndex).
                    sheetTitle.InDefDataIndex1 = firstIndex;
                    sheetTitle.InDefDataIndex2 = secondIndex;
                    sheetTitle.SheetTitle = recSheetId + "_" + firstTitle + "_" + secondList[secondIndex].SheetTitle;
                    sheetTitleList.Add(sheetTitle);
                }
            }
            return sheetTitleList;
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義_SSS_NO項目ID取得メソッド
        /// </summary>
        /// <param name="level1Index"></param>
        /// <returns></returns>
        public string GetItemId_SSS_NO(int level1Index)
        {
            string itemId = "";
            // Walks the group's rows in add order and each row's items in list order. It returns
            // the ID of the first item typed SSS_NO, or "" if there is none or the index is out of
            // range.
            foreach (ClsConfType1_2InDefData inDefData in GetConfType1_2InDefList(GetLevel1(level1Index)))
            {
                foreach (ClsConfType1_2InDefItemData itemData in inDefData.ItemList)
                {
                    if (itemData.ItemDataType == ClsComLib.ItemDataType.SSS_NO)
                    {
                        itemId = itemData.ItemId;
                        return itemId;
                    }
                }
            }
            return itemId;
        }
    }

    /// <summary>
    /// 設定シート_種類1_種類2_項目定義データクラス
    /// ※Level1IndexとLevel2Indexとで選定した項目情報（PropertyForm_設定_種類1_種類2画面でコンボボックスに展開する一行情報）
    /// </summary>
    public class ClsConfType1_2InDefData
    {
        private string confId;
        private string confInfo;
        private string level1;
        private string level2;
        private string sheetTitle;
        /// <summary>
        /// Starts empty in the constructor. The setter replaces the reference, so assigning null
        /// would break the item loop in GetItemId_SSS_NO.
        /// </summary>
        private List<ClsConfType1_2InDefItemData> itemList; //項目情報List行リンク

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_設定IDプロパティ
        /// </summary>
        public string ConfId
        {
            set { confId = value; }
            get { return confId; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_設定情報プロパティ
        /// </summary>
        public string ConfInfo
        {
            set { confInfo = value; }
            get { return confInfo; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_レベル1プロパティ
        /// </summary>
        public string Level1
        {
            set { level1 = value; }
            get { return level1; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_レベル2プロパティ
        /// </summary>
        public string Level2
        {
            set { level2 = value; }
            get { return level2; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_シートタイトルプロパティ
        /// </summary>
        public string SheetTitle
        {
            set { sheetTitle = value; }
            get { return sheetTitle; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_項目リストプロパティ
        /// </summary>
        public List<ClsConfType1_2InDefItemData> ItemList
        {
            set { itemList = value; }
            get { return itemList; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報クラスコンストラクタ
        /// </summary>
        public ClsConfType1_2InDefData()
        {
            // Strings start as "" and the item list empty. A row added without setting them
            // therefore contributes "" titles and no items.
            confId = "";
            confInfo = "";
            level1 = "";
            level2 = "";
            sheetTitle = "";
            itemList = new List<ClsConfType1_2InDefItemData>();
        }
    }

    /// <summary>
    /// 設定シート_種類1_種類2_項目定義情報データクラス
    /// </summary>
    public class ClsConfType1_2InDefItemData
    {
        /// <summary>
        /// Row number of the item in its definition. The comparer sorts items by this value.
        /// </summary>
        private int inDefRow;
        private string category;
        private string item;
        private string itemId;
        private string basic_meas;
        private string analysisInfo;
        private string qualityInfo;
        private string attribTarget;
        private ClsComLib.ItemDataType itemDataType;
        private string reference;
        private ClsComLib.ItemInputClass itemInputClass;

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_行番号プロパティ
        /// </summary>
        public int InDefRow
        {
            set { inDefRow = value; }
            get { return inDefRow; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_分類プロパティ
        /// </summary>
        public string Category
        {
            set { category = value; }
            get { return category; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_項目プロパティ
        /// </summary>
        public string Item
        {
            set { item = value; }
            get { return item; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_項目IDプロパティ
        /// </summary>
        public string ItemId
        {
            set { itemId = value; }
            get { return itemId; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_基本・物理測定分類プロパティ
        /// </summary>
        public string Basic_Meas
        {
            set { basic_meas = value; }
            get { return basic_meas; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_解析情報区分プロパティ
        /// </summary>
        public string AnalysisInfo
        {
            set { analysisInfo = value; }
            get { return analysisInfo; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_取得品質情報区分プロパティ
        /// </summary>
        public string QualityInfo
        {
            set { qualityInfo = value; }
            get { return qualityInfo; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_活用先プロパティ
        /// </summary>
        public string AttribTarget
        {
            set { attribTarget = value; }
            get { return attribTarget; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_データ型区分プロパティ
        /// </summary>
        public ClsComLib.ItemDataType ItemDataType
        {
            set { itemDataType = value; }
            get { return itemDataType; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_参照プロパティ
        /// </summary>
        public string Reference
        {
            set { reference = value; }
            get { return reference; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報_入力クラスプロパティ
        /// </summary>
        public ClsComLib.ItemInputClass ItemInputClass
        {
            set { itemInputClass = value; }
            get { return itemInputClass; }
        }

        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報クラスコンストラクタ
        /// </summary>
        public ClsConfType1_2InDefItemData()
        {
            // Both enum fields start at None, and every string starts as "".
            inDefRow = 0;
            category = "";
            item = "";
            itemId = "";
            basic_meas = "";
            analysisInfo = "";
            qualityInfo = "";
            attribTarget = "";
            itemDataType = ClsComLib.ItemDataType.None;
            itemInputClass = ClsComLib.ItemInputClass.None;
            reference = "";
        }
    }

    /// <summary>
    /// 設定シート_種類1_種類2_項目定義情報比較クラス
    /// </summary>
    public class ClsConfType1_2InDefItemDataComparer : IComparer<ClsConfType1_2InDefItemData>
    {
        /// <summary>
        /// 設定シート_種類1_種類2_項目定義情報比較メソッド
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(ClsConfType1_2InDefItemData x, ClsConfType1_2InDefItemData y)
        {
            // Ascending by InDefRow. Equal rows compare as 0, and List.Sort does not preserve
            // their relative order. A null x or y throws NullReferenceException.
            return x.InDefRow.CompareTo(y.InDefRow); //項目情報行項目
        }
    }

    /// <summary>
    /// 設定シート_種類1_項目定義シートタイトルデータクラス
    /// </summary>
    public class ClsConfType1InDefSheetTitle
    {
        /// <summary>
        /// Positions within Level1 group 0 and group 1, as filled by
        /// GetConfType1InDefSheetTitleList. Both are -1 until set.
        /// </summary>
        private int inDefDataIndex1;
        private int inDefDataIndex2;
        private string sheetTitle;

        /// <summary>
        /// 設定シート_種類1_項目定義シートタイトル_項目定義データ1インデックスプロパティ
        /// </summary>
        public int InDefDataIndex1
        {
            set { inDefDataIndex1 = value; }
            get { return inDefDataIndex1; }
        }

        /// <summary>
        /// 設定シート_種類1_項目定義シートタイトル_項目定義データ2インデックスプロパティ
        /// </summary>
        public int InDefDataIndex2
        {
            set { inDefDataIndex2 = value; }
            get { return inDefDataIndex2; }
        }

        /// <summary>
        /// 設定シート_種類1_項目定義シートタイトル_シートタイトルプロパティ
        /// </summary>
        public string SheetTitle
        {
            set { sheetTitle = value; }
            get { return sheetTitle; }
        }

        /// <summary>
        /// 設定シート_種類1_項目定義シートタイトルクラスコンストラクタ
        /// </summary>
        public ClsConfType1InDefSheetTitle()
        {
            // The first index is set through its property and the second through its field. Both
            // end at -1.
            InDefDataIndex1 = -1;
            inDefDataIndex2 = -1;
            sheetTitle = "";
        }
    }
}
