/*
 * Reads the record-condition worksheets of types 5 to 8 from a ClosedXML workbook into the value
 * objects passed in, and reads the pictures embedded in a type 5 workbook. The readers for types
 * 5, 6 and 7 first compare header cells with the expected layout constants. On the first mismatch
 * they show an error dialog and return false before storing any data; the type 8 reader reads
 * fixed cells with no check. Data rows are then scanned from top to bottom, and their values go to
 * the value object through its setters. GetConfType5Image works on records that
 * ReadRecSheetConfType5 has already stored, because it matches pictures by each record's
 * ModelOverviewFile text.
 */
using ClosedXML.Excel;
using Microsoft.VisualBasic;
using System;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Windows.Forms;
using System.Drawing;

namespace ZENVATRA
{
    /// <summary>
    /// 属性情報クラス
    /// </summary>
    public partial class ClsAttribInfo
    {
        /// <summary>
        /// 記録条件ファイルの記録条件型1チェックシート読取り
        /// </summary>
        /// <returns>読取り結果</returns>
        private bool ReadRecSheetConfType5(IXLWorksheet sheet, ClsConfType5ConfValue confType5ConfValue)
        {
            // ヘッダ項目位置の項目名をチェック
            for (int i = 0; i < INDEF_ST1_CONFTYPE5_ITEM.Count(); i++)
            {
                // Each expected label must sit in its own fixed cell, paired by index:
                // INDEF_ST1_CONFTYPE5_HEADER_POS[i] with INDEF_ST1_CONFTYPE5_ITEM[i]. The
                // comparison uses exact text, so a changed wording or an extra space in the sheet
                // fails the whole read.
                ClsPos pos = INDEF_ST1_CONFTYPE5_HEADER_POS[i];
                if (sheet.Cell(pos.Row, pos.Col).Value.ToString() != INDEF_ST1_CONFTYPE5_ITEM[i])
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[" + INDEF_ST1_CONFTYPE5_ITEM[i] + "]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // These variables collect one record while the rows are scanned. Each time a sheet-No
            // label row is met, they are flushed into a new ClsConfType5ConfValueData and reset. A
            // record therefore consists of the values found above its sheet-No row and below the
            // previous one.
            int sheetNo = 0;
            string target = "";                                 //対象構造物・図面名称
            string purpose = "";                                //目的･内容
            string name = "";                                   //モデル名称
            string createdDate = "";                            //作成年月日
            string workPeriodStart = "";                        //作業期間(年月日～年月日)
            string workPeriodEnd = "";                          //作業期間(年月日～年月日)
            string implementator = "";                          //作業実施者(会社名，担当部門，照査技術者名)
            string modelOverviewFile = "";                      //モデルの概要(画像ファイル)
            string requiredAccuracy = "";                       //モデルの精度値(構造物，構造図の照査要領やCIMモデルの作成要領)
            string algorithm = "";                              //モデルの作成手順
            string usedTool = "";                               //モデル作成に使用した計算機プログラム等，機能
            ClsConfType5Com.Processing processing = ClsConfType5Com.Processing.None;    //地形等の補正処理
            string retouchTool = "";                            //形状の修正等に使用した計算機プログラム等
            ClsConfType5Com.ModelType modelType = ClsConfType5Com.ModelType.None;       //モデルの種類
            string modelTypeOther = "";                         //モデルの種類(その他)
            string dataSizeFile = "";                           //データ容量(ファイル数)
            string dataSizePolygon = "";                        //データ容量(ポリゴン数)
            string dataFileName = "";                           //モデルのデータ形式とファイル名
            string modelLayerName = "";                         //モデルの表示レイヤ名
            string accuracyRecord = "";                         //モデルの精度値(計画上期待する精度の目安を記入)

            // Rows are scanned from 1 to the last used cell of the sheet-No column, so labels
            // below that row are never visited. Every row is tested against every label, which
            // lets the blocks for several models sit one under another at any row offset.
            int lastRowNumber = sheet.Column(INDEF_ST1_CONFTYPE5_HEADER_POS[18].Col).LastCellUsed().Address.RowNumber;
            for (int i = 1; i <= lastRowNumber; i++)
            {
                //シートNo列のヘッダ
                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[18].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[18])
                {
                    // The sheet number is the cell in the DATA18 column of the label row. Text
                    // that int.TryParse rejects, such as an empty cell or "No.1", ends the read
                    // with false. Records already stored for earlier blocks stay in
                    // confType5ConfValue.
                    if (int.TryParse(sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA18_POS.Col).Value.ToString(), out sheetNo) == false)
                    {
                        MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "シートNoが不正です。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // シートNoが0でないことをチェック
                    if (sheetNo == 0)
                    {
                        MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "シートNoが不正です。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    //同じシートNoが存在する場合はエラー
                    if (confType5ConfValue.IsExistSheetNo(sheetNo) == true)
                    {
                        MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "シートNoが重複しています。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    /// 属性情報クラス・記録条件値情報クラス(型5)のデータ保持
                    /// 属性情報クラス・記録条件値情報クラス(型5)に記録条件を保持
                    ClsConfType5ConfValueData confValueData = new ClsConfType5ConfValueData();
                    // The record gets the values collected since the previous sheet-No row. Any
                    // field whose label did not appear in that span keeps "" or the None enum
                    // value from the last reset.
                    confValueData.Target = target;                              //対象構造物・図面名称
                    confValueData.Purpose = purpose;                            //目的･内容
                    confValueData.Name = name;                                  //モデル名称
                    confValueData.CreatedDate = createdDate;                    //作成年月日
                    confValueData.WorkPeriodStart = workPeriodStart;            //作業期間(年月日～年月日)
                    confValueData.WorkPeriodEnd = workPeriodEnd;                //作業期間(年月日～年月日)
                    confValueData.Implementator = implementator;                //作業実施者(会社名，担当部門，照査技術者名)
                    confValueData.ModelOverviewFile = modelOverviewFile;        //モデルの概要(画像ファイル)
                    confValueData.RequiredAccuracy = requiredAccuracy;          //モデルの精度値(構造物，構造図の照査要領やCIMモデルの作成要領)
                    confValueData.Algorithm = algorithm;                        //モデルの作成手順
                    confValueData.UsedTool = usedTool;                          //モデル作成に使用した計算機プログラム等，機能
                    confValueData.Processing = processing;                      //地形等の補正処理
                    confValueData.RetouchTool = retouchTool;                    //形状の修正等に使用した計算機プログラム等
                    confValueData.ModelType = modelType;                        //モデルの種類
                    confValueData.ModelTypeOther = modelTypeOther;              //モデルの種類(その他)
                    confValueData.DataSizeFile = dataSizeFile;                  //データ容量(ファイル数)
                    confValueData.DataSizePolygon = dataSizePolygon;            //データ容量(ポリゴン数)
                    confValueData.DataFileName = dataFileName;                  //モデルのデータ形式とファイル名
                    confValueData.ModelLayerName = modelLayerName;              //モデルの表示レイヤ名
                    confValueData.AccuracyRecord = accuracyRecord;              //モデルの精度値(計画上期待する精度の目安を記入)
                    confValueData.SheetNo = sheetNo;                            //SheetNo

                    // The record is stored under its sheet number. The duplicate test above relies
                    // on IsExistSheetNo seeing the numbers stored here.
                    confType5ConfValue.SetConfValueData(sheetNo, confValueData);

                    // The reset starts the next record empty. This block runs before the label
                    // checks below, so a label placed on the sheet-No row itself is collected into
                    // the following record. Values read after the last sheet-No row are not
                    // stored.
                    sheetNo = 0;
                    target = "";                                        //対象構造物・図面名称
                    purpose = "";                                       //目的･内容
                    name = "";                                          //モデル名称
                    createdDate = "";                                   //作成年月日
                    workPeriodStart = "";                               //作業期間(年月日～年月日)
                    workPeriodEnd = "";                                 //作業期間(年月日～年月日)
                    implementator = "";                                 //作業実施者(会社名，担当部門，照査技術者名)
                    modelOverviewFile = "";                             //モデルの概要(画像ファイル)
                    requiredAccuracy = "";                              //モデルの精度値(構造物，構造図の照査要領やCIMモデルの作成要領)
                    algorithm = "";                                     //モデルの作成手順
                    usedTool = "";                                      //モデル作成に使用した計算機プログラム等，機能
                    processing = ClsConfType5Com.Processing.None;       //地形等の補正処理
                    retouchTool = "";                                   //形状の修正等に使用した計算機プログラム等
                    modelType = ClsConfType5Com.ModelType.None;         //モデルの種類
                    modelTypeOther = "";                                //モデルの種類(その他)
                    dataSizeFile = "";                                  //データ容量(ファイル数)
                    dataSizePolygon = "";                               //データ容量(ポリゴン数)
                    dataFileName = "";                                  //モデルのデータ形式とファイル名
                    modelLayerName = "";                                //モデルの表示レイヤ名
                    accuracyRecord = "";                                //モデルの精度値(計画上期待する精度の目安を記入)
                }

                // Each field label is looked for in its header column on the current row. Unless
                // noted otherwise, the value is taken from the field's data column on the same
                // row. If a label appears twice in one block, the later value overwrites the
                // earlier one.
                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[1].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[1])
                {
                    target = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA1_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[2].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[2])
                {
                    purpose = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA2_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[3].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[3])
                {
                    name = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA3_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[4].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[4])
                {
                    createdDate = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA4_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[5].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[5])
                {
                    // Both ends of the work period come from two data columns on the label row.
                    workPeriodStart = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA5_1_POS.Col).Value.ToString();
                    workPeriodEnd = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA5_2_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[6].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[6])
                {
                    implementator = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA6_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[7].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[7])
                {
                    // The overview image name is read two rows below its label, not from the label
                    // row. GetConfType5Image later uses this text as a file name inside the folder
                    // of extracted pictures.
                    modelOverviewFile = sheet.Cell(i + 2, INDEF_ST1_CONFTYPE5_DATA7_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[8].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[8])
                {
                    requiredAccuracy = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA8_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[9].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[9])
                {
                    algorithm = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA9_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[10].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[10])
                {
                    usedTool = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA10_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[11].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[11])
                {
                    // The two options are checkboxes: a cell equal to COM_DATATYPE_CHECK1_ITEM[1]
                    // counts as ticked. If both are ticked, the first option wins; if neither is
                    // ticked, the value falls back to None.
                    if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA11_1_POS.Col).Value.ToString() == ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
                    {
                        processing = ClsConfType5Com.Processing.NoProcessing;
                    }
                    else if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA11_2_POS.Col).Value.ToString() == ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
                    {
                        processing = ClsConfType5Com.Processing.WithProcessing;
                    }
                    else
                    {
                        processing = ClsConfType5Com.Processing.None;
                    }
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[12].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[12])
                {
                    retouchTool = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA12_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[13].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[13])
                {
                    // The options are tested in this order: mesh, grid, NURBS, other, then the
                    // older NURBS position. The first ticked one wins. The "other" tick and its
                    // free text sit one row below the label. If nothing is ticked, modelType and
                    // modelTypeOther keep their current values, which are the reset values unless
                    // the label appeared earlier in the same block.
                    if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA13_1_POS.Col).Value.ToString() == ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
                    {
                        modelType = ClsConfType5Com.ModelType.mesh;
                        modelTypeOther = "";
                    }
                    else if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA13_2_POS.Col).Value.ToString() == ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
                    {
                        modelType = ClsConfType5Com.ModelType.grid;
                        modelTypeOther = "";
                    }
                    else if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA13_3_POS.Col).Value.ToString() == ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
                    {
                        modelType = ClsConfType5Com.ModelType.NURBS;
                        modelTypeOther = "";
                    }
                    else if (sheet.Cell(i + 1, INDEF_ST1_CONFTYPE5_DATA13_4_POS.Col).Value.ToString() == ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
                    {
                        modelType = ClsConfType5Com.ModelType.other;
                        modelTypeOther = sheet.Cell(i + 1, INDEF_ST1_CONFTYPE5_DATA13_5_POS.Col).Value.ToString();
                    }
                    else if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA13_3_POS_OLD.Col).Value.ToString() == ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
                    {
                        modelType = ClsConfType5Com.ModelType.NURBS;
                        modelTypeOther = "";
                    }
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[14].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[14])
                {
                    // The file count and the polygon count are kept as raw text; no number check
                    // is done.
                    dataSizeFile = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA14_1_POS.Col).Value.ToString();
                    dataSizePolygon = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA14_2_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[15].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[15])
                {
                    dataFileName = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA15_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[16].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[16])
                {
                    modelLayerName = sheet.Cell(i, INDEF_ST1_CONFTYPE5_DATA16_POS.Col).Value.ToString();
                }

                if (sheet.Cell(i, INDEF_ST1_CONFTYPE5_HEADER_POS[17].Col).Value.ToString() == INDEF_ST1_CONFTYPE5_ITEM[17])
                {
                    // The value sits one row below its label. Line breaks are made uniform in two
                    // steps: CRLF first becomes LF, then every LF becomes Environment.NewLine. For
                    // example, "a\r\nb\nc" turns into "a\nb\nc" and then, where NewLine is CRLF,
                    // into "a\r\nb\r\nc".
                    accuracyRecord = sheet.Cell(i + 1, INDEF_ST1_CONFTYPE5_DATA17_POS.Col).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);
                }
            }

            // Returns true even when the sheet holds no sheet-No row, in which case nothing is
            // stored.
            return true;
        }

        /// <summary>
        /// 記録条件ファイル(地質情報単位)のモデルの概要画像読取り
        /// </summary>
        public void GetConfType5Image(string recSheetFile, ClsConfType5ConfValue confType5ConfValue)
        {
            // A .xlsx workbook is a zip archive that keeps its embedded pictures under xl/media/.
            // The pictures are extracted into a ModelOverview folder beside the executable, and
            // that folder is removed again at the end.
            string imgFolder = AppDomain.CurrentDomain.BaseDirectory + "ModelOverview";
            if (Directory.Exists(imgFolder) == false)
            {
                Directory.CreateDirectory(imgFolder);
            }

            using (var arc = ZipFile.OpenRead(recSheetFile))
            {
                // Entries are numbered in archive order starting at 1 and written as
                // ModelOverview_1.jpg, ModelOverview_2.jpg and so on, overwriting any file of the
                // same name. A record only gets a picture if its ModelOverviewFile text equals one
                // of these names; for example, "ModelOverview_2.jpg" selects the second media
                // entry.
                var imgEntries = arc.Entries.Where(e => e.FullName.StartsWith("xl/media/", StringComparison.InvariantCultureIgnoreCase));
                int imgNo = 0;
                foreach (var entry in imgEntries)
                {
                    imgNo++;
                    string outFilePath = Path.Combine(imgFolder, "ModelOverview_" + imgNo.ToString() + ".jpg");
                    entry.ExtractToFile(outFilePath, true);
                }
            }

            // Records are visited by position, from 0 to count - 1. The same index i is passed
            // both to GetConfValueData and to SetConfValueModelOverview.
            if (confType5ConfValue.GetConfValueSheetNoCount() > 0)
            {
                for (int i = 0; i < confType5ConfValue.GetConfValueSheetNoCount(); i++)
                {
                    if (confType5ConfValue.GetConfValueData(i).ModelOverviewFile != "")
                    {
                        string imgPath = Path.Combine(imgFolder, confType5ConfValue.GetConfValueData(i).ModelOverviewFile);
                        // If no extracted file matches the name, the record is skipped without a
                        // message and gets no image.
                        if (File.Exists(imgPath) == true)
                        {
                            //属性情報を上書きする時にロックエラーになるため書き換える
                            Bitmap img = new Bitmap(imgPath);
                            Bitmap imgCopy = new Bitmap(img.Width, img.Height);
                            using (Graphics g = Graphics.FromImage(imgCopy)) { g.DrawImage(img, 0, 0); }
                            img.Dispose();
                            confType5ConfValue.SetConfValueModelOverview(i, imgCopy);
                        }
                    }
                }
            }

            //処理が終わったので一時保存しているファイルを削除する
            if (Directory.Exists(imgFolder) == true)
            {
                // The recursive delete removes every extracted picture. After this method returns,
                // the pictures exist only as the Bitmap copies held by confType5ConfValue.
                Directory.Delete(imgFolder, true);
            }
        }

        /// <summary>
        /// 記録条件ファイルの記録条件型5チェックシート読取り
        /// </summary>
        /// <returns>読取り結果</returns>
        private bool ReadRecSheetConfType6(IXLWorksheet sheet, ClsConfType6ConfValue confType6ConfValue)
        {
            // ヘッダ項目位置の項目名をチェック
            for (int i = 0; i < OUTTMP_ST_CONFTYPE6_ITEM1.Count() - 1; i++)
            {
                // Within each header group, item i is expected i columns to the right of the
                // group's start cell, on the same row, with an exact text match.
                int col = OUTTMP_ST_CONFTYPE6_HEADER1_POS.Col + i;
                if (sheet.Cell(OUTTMP_ST_CONFTYPE6_HEADER1_POS.Row, col).Value.ToString() != OUTTMP_ST_CONFTYPE6_ITEM1[i].ItemName)
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[共通ID]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            for (int i = 0; i < OUTTMP_ST_CONFTYPE6_ITEM2.Count() - 1; i++)
            {
                int col = OUTTMP_ST_CONFTYPE6_HEADER2_POS.Col + i;
                if (sheet.Cell(OUTTMP_ST_CONFTYPE6_HEADER2_POS.Row, col).Value.ToString() != OUTTMP_ST_CONFTYPE6_ITEM2[i].ItemName)
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[名称]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            for (int i = 0; i < OUTTMP_ST_CONFTYPE6_ITEM3.Count() - 1; i++)
            {
                int col = OUTTMP_ST_CONFTYPE6_HEADER3_POS.Col + i;
                if (sheet.Cell(OUTTMP_ST_CONFTYPE6_HEADER3_POS.Row, col).Value.ToString() != OUTTMP_ST_CONFTYPE6_ITEM3[i].ItemName)
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[明細]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            /// 属性情報クラス・記録条件値情報クラス(型6)のデータ保持
            /// 属性情報クラス・記録条件値情報クラス(型6)に記録条件を保持
            int confTitleID = -1;
            // confTitleID starts at -1, so the first block header raises it to 0. confDataID holds
            // the most recent title text and is never cleared, so a block without its own title
            // row reuses the previous title.
            string confDataID = "";
            int headerNameCol = OUTTMP_ST_CONFTYPE6_HEADER1_POS.Col;
            int headerNameExplanCol = OUTTMP_ST_CONFTYPE6_HEADER3_POS.Col;
            int titleCol = OUTTMP_ST_CONFTYPE6_DATA2_POS.Col;
            int itemIDCol = OUTTMP_ST_CONFTYPE6_DATA3_POS.Col;
            // Item values are read two columns to the right of the item ID column.
            int itemVal = OUTTMP_ST_CONFTYPE6_DATA3_POS.Col + 2;
            // Rows are scanned from 1 to the last used cell of the item ID column.
            int lastRowNumber = sheet.Column(OUTTMP_ST_CONFTYPE6_DATA3_POS.Col).LastCellUsed().Address.RowNumber;

            for (int i = 1; i <= lastRowNumber; i++)
            {
                string headerName = sheet.Cell(i, headerNameCol).Value.ToString();
                string headerNameExp = sheet.Cell(i, headerNameExplanCol).Value.ToString();
                string itemID = sheet.Cell(i, itemIDCol).Value.ToString();
                string itemVal2 = sheet.Cell(i, itemVal).Value.ToString();

                // Each row is classified in this order. A title label row supplies the text for
                // the next block. A block header row opens a new block. Any other row with an item
                // ID adds an item to the current block. A title row therefore has to come before
                // its block header row.
                if (headerName == OUTTMP_ST_CONFTYPE6_ITEM1[0].ItemName)
                {
                    confDataID = sheet.Cell(i, titleCol).Value.ToString();
                }
                else if (headerNameExp == OUTTMP_ST_CONFTYPE6_ITEM3[0].ItemName)
                {
                    // Opening a block raises the index, appends an empty entry and gives it the
                    // remembered title. The index and the entry count advance together, by one for
                    // each block header row.
                    confTitleID++;
                    confType6ConfValue.AddConfValueData();
                    confType6ConfValue.SetConfValueTitle(confTitleID, confDataID);
                }
                else if (itemID != "")
                {
                    // IDs are compared in a normalized form. They are upper-cased, then StrConv
                    // narrows full-width characters to half-width, so "ａ１" and "A1" both become
                    // the key "A1". Only the first row with a given ID in a block is stored; later
                    // duplicates are ignored.
                    itemID = Strings.StrConv(itemID.ToUpper(), VbStrConv.Narrow, 0);
                    if (confType6ConfValue.IsExistItem(confTitleID, itemID) == false)
                    {
                        confType6ConfValue.SetItemConfValue(confTitleID, itemID, itemVal2);
                    }
                }
            }

            // Returns true once the header checks pass, even if no block was found.
            return true;
        }

        /// <summary>
        /// 記録条件ファイルの記録条件型7チェックシート読取り
        /// </summary>
        /// <returns>読取り結果</returns>
        private bool ReadRecSheetConfType7(IXLWorksheet sheet, ClsConfType7InDef confType7InDef, ClsConfType7ConfValue confType7ConfValue)
        {
            // ヘッダ項目位置の項目名をチェック
            for (int i = 0; i < INDEF_ST1_CONFTYPE7_ITEM1.Count(); i++)
            {
                // Type 7 header labels are checked in three places: the common-ID labels going
                // down one column, two rows of detail labels going across, and the reviewer row.
                // The detail and reviewer labels are not compared with the item names. They are
                // compared with the header text that confType7InDef.GetItemHeader returns for each
                // name.
                int row = INDEF_ST1_CONFTYPE7_HEADER1_POS.Row + i;
                if (sheet.Cell(row, INDEF_ST1_CONFTYPE7_HEADER1_POS.Col).Value.ToString() != INDEF_ST1_CONFTYPE7_ITEM1[i].ItemName)
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[共通ID]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            for (int i = 0; i < INDEF_ST1_CONFTYPE7_ITEM2_1.Count(); i++)
            {
                int col = INDEF_ST1_CONFTYPE7_HEADER2_1_POS.Col + i;
                // Line breaks in the cell are changed to Environment.NewLine before the
                // comparison. A cell that uses bare LF breaks therefore compares equal to the same
                // text written with Environment.NewLine.
                if (sheet.Cell(INDEF_ST1_CONFTYPE7_HEADER2_1_POS.Row, col).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine) != confType7InDef.GetItemHeader(INDEF_ST1_CONFTYPE7_ITEM2_1[i].ItemName))
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[明細1]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            for (int i = 0; i < INDEF_ST1_CONFTYPE7_ITEM2_2.Count(); i++)
            {
                int col = INDEF_ST1_CONFTYPE7_HEADER2_2_POS.Col + i;
                if (sheet.Cell(INDEF_ST1_CONFTYPE7_HEADER2_2_POS.Row, col).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine) != confType7InDef.GetItemHeader(INDEF_ST1_CONFTYPE7_ITEM2_2[i].ItemName))
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[明細2]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The reviewer row number comes from confType7InDef. The reviewer columns come from
            // INDEF_ST1_CONFTYPE7_HEADER3_POS and INDEF_ST1_CONFTYPE7_DATA3_POS.
            int row2 = confType7InDef.GetConfType7VerifyPersonRow();

            int col2 = INDEF_ST1_CONFTYPE7_HEADER3_POS.Col;
            if (sheet.Cell(row2, col2).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine) != confType7InDef.GetItemHeader(INDEF_ST1_CONFTYPE7_ITEM3[0].ItemName))
            {
                MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[照査担当]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The second reviewer label is checked two columns to the right and compared with the
            // header text for ITEM3[2].
            col2 = INDEF_ST1_CONFTYPE7_HEADER3_POS.Col + 2;
            if (sheet.Cell(row2, col2).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine) != confType7InDef.GetItemHeader(INDEF_ST1_CONFTYPE7_ITEM3[2].ItemName))
            {
                MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[照査担当]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The organization name and the reviewer name come from the data column and the column
            // two to its right on the reviewer row. They are stored before any detail row is read.
            string verifyOrgName = sheet.Cell(row2, INDEF_ST1_CONFTYPE7_DATA3_POS.Col).Value.ToString(); //照査担当の組織名称
            string verifyPersonName = sheet.Cell(row2, INDEF_ST1_CONFTYPE7_DATA3_POS.Col + 2).Value.ToString(); //照査担当の照査技術者
            confType7ConfValue.SetConfValueVerifyPerson(verifyOrgName, verifyPersonName);

            string mainItemName = "";
            // The detail columns are offsets from INDEF_ST1_CONFTYPE7_DATA2_POS.Col: name +0, main
            // ID +1, sub ID +2, target value +4, tolerance +5, rejection value +6, method +7.
            // Column +3 is not read.
            int itemNameCol = INDEF_ST1_CONFTYPE7_DATA2_POS.Col;
            int mainIdCol = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 1;
            int subIdCol = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 2;
            int specVal1Col = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 4;  //仕様値：設定目標値
            int specVal2Col = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 5;  //仕様値：許容差
            int tolerateCol = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 6; //棄却基準値
            int methodName = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 7;

            // Detail rows run from the first data row to the last used cell of the sub-ID column.
            int lastRowNumber = sheet.Column(subIdCol).LastCellUsed().Address.RowNumber;
            for (int row = INDEF_ST1_CONFTYPE7_DATA2_POS.Row; row <= lastRowNumber; row++)
            {
                string mainItemName2 = sheet.Cell(row, itemNameCol).Value.ToString();
                string mainID = sheet.Cell(row, mainIdCol).Value.ToString();
                string subID = sheet.Cell(row, subIdCol).Value.ToString();
                string specVal1 = sheet.Cell(row, specVal1Col).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);
                string specVal2 = sheet.Cell(row, specVal2Col).Value.ToString();
                string tolerateVal = sheet.Cell(row, tolerateCol).Value.ToString();
                string methodName2 = sheet.Cell(row, methodName).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);

                // A blank item name takes the last non-blank name above it, as in a merged cell:
                // rows holding "A", "", "" all use "A". A non-blank name becomes the new carried
                // value.
                string mainItemName3 = mainItemName2;
                if(mainItemName3 == "")
                {
                    mainItemName3 = mainItemName;
                }
                else
                {
                    mainItemName = mainItemName3;
                }
                
                // Only rows with a sub ID are stored. The key is built by
                // ClsConfType7Com.CreateConfType7Key from the carried name, the main ID and the
                // sub ID.
                if (subID != "")
                {
                    string infoID = ClsConfType7Com.CreateConfType7Key(mainItemName3, mainID, subID);
                    confType7ConfValue.SetConfValue(infoID, specVal1, specVal2, tolerateVal, methodName2);
                }
            }

            return true;
        }

        /// <summary>
        /// 記録条件ファイルの記録条件型8チェックシート読取り
        /// </summary>
        /// <returns>読取り結果</returns>
        private bool ReadRecSheetConfType8(IXLWorksheet sheet, ClsConfType8ConfValue confType8ConfValue)
        {
            // Type 8 has no header check. The common ID comes from one fixed cell. Every position
            // in INDEF_ST1_CONFTYPE8_DATA_POS is then read and stored under its array index, so
            // the sheet layout must match those positions.
            string commonId = sheet.Cell(INDEF_ST1_CONFTYPE8_DATA1_POS.Row, INDEF_ST1_CONFTYPE8_DATA1_POS.Col).Value.ToString();
            confType8ConfValue.SetCommonID(commonId);

            for (int i = 0; i < INDEF_ST1_CONFTYPE8_DATA_POS.Length; i++)
            {
                ClsPos pos = INDEF_ST1_CONFTYPE8_DATA_POS[i];
                string val = sheet.Cell(pos.Row, pos.Col).Value.ToString();
                confType8ConfValue.SetConfValue(i, val);
            }

            // Returns true whenever it finishes, since no step here fails the read.
            return true;
        }

    }
}
