/*
 * Keeps a fixed-length array of strings that is read and written by slot number, and copies some
 * slots to and from linked project data and a ClsConfType1ConfValue. The array length comes from
 * ClsAttribInfo.INDEF_ST1_CONFTYPE8_DATA_POS at construction and never changes. Assigning
 * ProjectInfo fills slots from the project link file, but only when SetOldFormat(true) and a
 * non-empty SetCommonID have not been called before. The two Link methods move the shared items by
 * item ID, joining and splitting the work period on " ～ ".
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA
{
    /// <summary>
    /// 地下水位情報確認情報の値を管理
    /// </summary>
    public class ClsConfType8ConfValue
    {
        /// <summary>
        /// 確認情報値リスト
        /// </summary>
        string[] confValueList;

        /// <summary>
        /// When true, assigning ProjectInfo leaves the slots untouched.
        /// </summary>
        bool oldFormat;

        /// <summary>
        /// A non-empty value also stops the ProjectInfo setter from filling defaults.
        /// </summary>
        string commonID;

        /// <summary>
        /// 連携が取れない場合だけデフォルトの情報をセットするように変更
        /// </summary>
        ClsProjectInfo projectInfo;
        public ClsProjectInfo ProjectInfo
        {
            set
            {
                projectInfo = value;
                // Both flags are checked at assignment time, so setting them after ProjectInfo has
                // been assigned does not undo slots already filled.
                if (oldFormat == false && commonID == "")
                {
                    SetDefault();
                }
            }
        }

        /// <summary>
        /// Paired by position with LINK_PROJ_VALUE_INDEX, so slot 11 gets project line index 13 and
        /// slot 23 gets index 25; the two arrays must keep the same length and order.
        /// </summary>
        public readonly int[] LINK_CONF_VALUE_INDEX = new int[] { 11, 12, 13, 14, 15, 17, 18, 19, 21, 22, 23 };
        public readonly int[] LINK_PROJ_VALUE_INDEX = new int[] { 13, 14, 15, 16, 17, 19, 20, 21, 23, 24, 25 };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType8ConfValue()
        {
            confValueList = new string[ClsAttribInfo.INDEF_ST1_CONFTYPE8_DATA_POS.Length];
            oldFormat = false;
            commonID = "";
            ClearConfValue();
        }

        public void SetDefault()
        {
            // Without a link nothing is written. With a link, each paired slot is overwritten,
            // with "" when the file has too few lines. Slot 23 is written, so the array must have
            // at least 24 entries or this throws.
            if (projectInfo.IsProjectInfoLink())
            {
                //確認情報の連携
                for (int i = 0; i < LINK_CONF_VALUE_INDEX.Length; i++)
                {
                    confValueList[LINK_CONF_VALUE_INDEX[i]] = projectInfo.GetProjectInfoLinkValue(LINK_PROJ_VALUE_INDEX[i]);
                }

            }
        }


        /// <summary>
        /// 値リストからアイテムの数を取得する
        /// </summary>
        /// <returns>アイテムの数</returns>
        public int GetConfValueDataCount()
        {
            // This is the fixed array length from the constructor, not the number of slots holding
            // values.
            return confValueList.Count();
        }

        /// <summary>
        /// 値リストの値を設定する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="value">値</param>
        public void SetConfValue(int index, string value)
        {
            // Only the upper bound is checked, so an index at or past the end is ignored, while a
            // negative index throws.
            if (index < confValueList.Length)
            {
                confValueList[index] = value;
            }
        }

        public void SetCommonID(string value)
        {
            commonID = value;
        }

        public void SetOldFormat(bool value)
        {
            oldFormat = value;
        }


        /// <summary>
        /// 値リストから値を取得する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>値</returns>
        public string GetConfValue(int index)
        {
            // An index at or past the end returns "", the same as an empty slot.
            string item = "";

            if (index < confValueList.Length)
            {
                item = confValueList[index];
            }

            return item;
        }

        /// <summary>
        /// 値リストをクリアする
        /// </summary>
        public void ClearConfValue()
        {
            for (int i = 0; i < confValueList.Length; i++)
            {
                confValueList[i] = "";
            }
        }


        public void LinkFromType1Value(ClsConfType1ConfValue type1Value)
        {
            //空配列で初期化されているので。こんなに使ってない。

            //再掲
            confValueList[1] = type1Value.GetItemConfValue("CM0000003");
            // Start and end are joined with " ～ ", so "A" and "B" become "A ～ B"; LinkToType1Value
            // splits on that same separator.
            confValueList[2] = type1Value.GetItemConfValue("CM0000008") + " ～ " + type1Value.GetItemConfValue("CM0000009");
            confValueList[5] = type1Value.GetItemConfValue("CM0000005");
            confValueList[6] = type1Value.GetItemConfValue("CM0000006");
            // Geodetic and coordinate system are stored together, separated by a single space.
            confValueList[7] = type1Value.GetItemConfValue(ClsProjectInfo.COM_ITEM_ID_GEODETIC) + " " + type1Value.GetItemConfValue(ClsProjectInfo.COM_ITEM_ID_COORDINATE);
            confValueList[8] = type1Value.GetItemConfValue(ClsProjectInfo.COM_ITEM_ID_ELEVATION);
            confValueList[9] = type1Value.GetItemConfValue("CM0000013");
        }

        public void LinkToType1Value(ClsConfType1ConfValue type1Value)
        {
            type1Value.SetItemConfValue("CM0000003", confValueList[1]);
            // Splits on the full separator string, so a plain "～" without the spaces does not
            // split.
            string[] workPeriod = confValueList[2].Split(new[] { " ～ " }, StringSplitOptions.None);

            // Start and end are written back only when exactly two parts come out. An empty slot
            // gives one part and is skipped, while " ～ " gives two empty strings and writes both
            // as "".
            if (workPeriod.Length == 2)
            {
                type1Value.SetItemConfValue("CM0000008", workPeriod[0]);
                type1Value.SetItemConfValue("CM0000009", workPeriod[1]);
            }

            // Slots 7 and 8, filled from the coordinate and elevation items by LinkFromType1Value,
            // are not written back here.
            type1Value.SetItemConfValue("CM0000005", confValueList[5]);
            type1Value.SetItemConfValue("CM0000006", confValueList[6]);

            type1Value.SetItemConfValue("CM0000013", confValueList[9]);
        }
    }
}
