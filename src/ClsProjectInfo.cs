/*
 * Loads the lines of a Shift_JIS text file into a list and returns single lines by position. The
 * calls must come in order: SetProjectInfoLink stores the path and raises the link flag,
 * ReadProjectInfoLinkFile creates and fills the list, and only then may either
 * GetProjectInfoLinkValue overload be called, because the list is null until the read. One
 * overload maps three fixed item IDs to 1-based line numbers; the other takes a 0-based index. A
 * line past the end of the file comes back as "".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
//2015.09.25
using System.IO;

namespace ZENVATRA
{
    /// <summary>
    /// プロジェクト情報の連携
    /// </summary>
    public class ClsProjectInfo
    {
        /// <summary>
        /// 使用測地系
        /// </summary>
        public const string COM_ITEM_ID_GEODETIC = "CM0000010";

        /// <summary>
        /// 使用座標系
        /// </summary>
        public const string COM_ITEM_ID_COORDINATE = "CM0000011";

        /// <summary>
        /// 標高系
        /// </summary>
        public const string COM_ITEM_ID_ELEVATION = "CM0000012";


        /// <summary>
        /// 使用測地系(行番号)
        /// </summary>
        private const int COM_REC_NO_GEODETIC = 11;

        /// <summary>
        /// 使用座標系(行番号)
        /// </summary>
        private const int COM_REC_NO_COORDINATE = 12;

        /// <summary>
        /// 標高系(行番号)
        /// </summary>
        private const int COM_REC_NO_ELEVATION = 13;


        /// <summary>
        /// テスト用(確認情報を更新するか)
        /// </summary>
        private const bool UPDATE_CONF = false;


        /// <summary>
        /// プロジェクト連携リンクフラグ
        /// </summary>
        private bool projectInfoLink;

        /// <summary>
        /// GEOCOM-XJ(HRS)連携フォルダ＋"\\201CommonProperty.txt"
        /// </summary>
        private string projectInfoLinkFile;
        


        /// <summary>
        /// プロジェクト情報のリストと格納バッファ
        /// 
        /// 0：調査名（連携非対象）
        /// 1：地質調査業者リソース申請番号（連携非対象）
        /// 2：地質調査業者名（連携非対象）
        /// 3：調査管理番号（連携非対象）
        /// 4：コンソーシアム名（連携非対象）
        /// 5：投影法              ← 1.1.0.0への変更で連携対象になりました
        /// 6：UTMゾーン           ← 1.1.0.0への変更で連携対象になりました
        /// 7：契約完了年月日（連携非対象）
        /// 8：国番開始            ← 1.1.0.0への変更で連携対象になりました
        /// 9：国番終了            ← 1.1.0.0への変更で連携対象になりました
        /// 10：使用測地系（連携対象）
        /// 11：使用座標系（連携対象）
        /// 12：標高系（連携対象）
        ///    ：
        ///    不明
        /// 
        /// 
        /// </summary>
        private List<string> projectInfoList;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsProjectInfo()
        {
            // projectInfoList is left null here; only ReadProjectInfoLinkFile creates it.
            projectInfoLink = false;
            projectInfoLinkFile = "";
        }


        /// <summary>
        /// プロジェクト連携リンクとその値をセット
        /// </summary>
        /// <param name="file">プロジェクト連携のファイル</param>
        public void SetProjectInfoLink(string file)
        {
            // The flag is raised before any read, so IsProjectInfoLink returns true even if the
            // file later fails to load.
            projectInfoLink = true;
            projectInfoLinkFile = file;
        }

        /// <summary>
        /// プロジェクト情報連携ファイルを取り込む
        /// </summary>
        /// <returns>結果</returns>
        public bool ReadProjectInfoLinkFile()
        {
            string buff = "";

            // A new list on each call means a reread replaces the old lines rather than adding to
            // them. If reading fails partway, the lines read before the error stay in the list.
            projectInfoList = new List<string>();

            try
            {
                //201CommonProperty.txtを読み込み
                using (StreamReader sr = new StreamReader(projectInfoLinkFile, Encoding.GetEncoding("Shift_JIS")))
                {
                    // Each line, without its line ending, becomes one entry, so entry index = line
                    // number − 1.
                    while ((buff = sr.ReadLine()) != null)
                    {
                        projectInfoList.Add(buff);
                    }
                }
            }
            catch (Exception)
            {
                // Any read error, such as a missing file or bad path, is shown to the user and
                // reported as false; no exception leaves this method.
                MessageBox.Show("プロジェクト情報連携ファイル(" + projectInfoLinkFile +  ")の入力に失敗しました。", ClsComLib.COM_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// プロジェクト情報連携リンクフラグの状態を取得
        /// </summary>
        /// <returns>リンクフラグの状態</returns>
        public bool IsProjectInfoLink()
        {
            // Reflects only whether SetProjectInfoLink was called, not whether the file was read.
            return projectInfoLink;
        }


        /// <summary>
        /// 確認情報のアップデートをするかどうか
        /// </summary>
        /// <returns>結果</returns>
        public bool IsUpdateConf()
        {
            //テストの場合は確認情報もアップデートして確認とかできたほうが便利かとおもった・・_・；
            return UPDATE_CONF;
        }


        /// <summary>
        /// プロジェクト情報連携リンクから、項目IDをもとに値を取り出す
        /// </summary>
        /// <param name="item_id">項目ID</param>
        /// <returns>項目値</returns>
        public string GetProjectInfoLinkValue(string item_id)
        {
            string value = "";

            switch (item_id)
            {
                case COM_ITEM_ID_GEODETIC:
                    // Count >= 11 guarantees index 10 exists. With exactly 11 lines, the 11th line
                    // (index 10) is returned. An ID that matches none of the three cases returns
                    // "".
                    if(projectInfoList.Count >= COM_REC_NO_GEODETIC)
                        value = projectInfoList[COM_REC_NO_GEODETIC - 1];
                    break;
                case COM_ITEM_ID_COORDINATE:
                    if (projectInfoList.Count >= COM_REC_NO_COORDINATE)
                        value = projectInfoList[COM_REC_NO_COORDINATE - 1];
                    break;
                case COM_ITEM_ID_ELEVATION:
                    if (projectInfoList.Count >= COM_REC_NO_ELEVATION)
                        value = projectInfoList[COM_REC_NO_ELEVATION - 1];
                    break;
            }
            return value;
        }


        /// <summary>
        /// プロジェクト情報連携リストから、リスト内のインデックスから値を取り出す
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>項目値</returns>
        /// 2015.09.25
        public string GetProjectInfoLinkValue(int index)
        {
            string value = "";

            // Count > index is required, so index 13 needs at least 14 lines; with fewer lines ""
            // is returned, while a negative index throws.
            if (projectInfoList.Count > index)
            {
                value = projectInfoList[index];
            }

            return value;
        }


    }
}
