/*
 * Fills the worksheets of a record workbook with confirmation values for four record types, and
 * offers lookups over the class's confInfoDataList. The type 5 writer copies a template block at
 * the top of the sheet once per sheet number and fills each copy. It pastes model overview images
 * by way of JPEG files in a working folder next to the executable, then deletes the template rows.
 * The type 6 writer builds blocks the same way from three template rows, while the type 7 writer
 * fills a fixed layout in place by matching rows on a key built from three columns. The type 8
 * writer copies values into a fixed list of cells, and each writer hides gridlines at the end.
 */
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENVATRA
{
    public partial class ClsAttribInfo
    {
        /// <summary>
        /// 記録シート（属性確認情報）を書き込む
        /// ConfType5
        /// </summary>
        /// <param name="book">出力先の記録シートのオブジェクト</param>
        /// <param name="sheetName">出力先のシート名</param>
        /// <param name="comId">レコードID</param>
        /// <param name="confType5ConfValue">出力対象のConfType5_確認値</param>
        private void WriteRecSheetConfType5(XLWorkbook book, string sheetName, string comId, ClsConfType5ConfValue confType5ConfValue)
        {
            // 出力先のシートを取得
            IXLWorksheet wsFrom = book.Worksheet(sheetName);

            // 作業用の画像ディレクトリの作成
            string imageDir = AppDomain.CurrentDomain.BaseDirectory + "ModelOverview";
            // Images are saved as files in this folder and read back before being pasted, so the
            // folder must exist first; file names restart at ModelOverview_1 on every call, so an
            // earlier call's files are written over.
            if (System.IO.Directory.Exists(imageDir) == false)
            {
                System.IO.Directory.CreateDirectory(imageDir);
            }

            // インデックス1記載要領_シートの値部分の行挿入
            int rowPos = INDEF_ST1_CONFTYPE5_ROW_COUNT + 1;
            // rowPos starts just below the template block in rows 1 to
            // INDEF_ST1_CONFTYPE5_ROW_COUNT, so copies never land on the rows they are copied
            // from; the image counter advances only for entries that carry an image, keeping file
            // numbers contiguous.
            int modelOverviewCounter = 0;
            
            // One block is produced per sheet number. With a template of 40 rows, entry 0 is
            // copied to rows 41 to 80 and entry 1 to rows 81 to 120, and a field whose template
            // position is row 3 is written at copyStart + 3 - 1, that is row 43 or row 83.
            for (int i = 0; i < confType5ConfValue.GetConfValueSheetNoCount(); i++)
            {
                // インデックス1_記載要領 全体のコピー
                int copyStart = rowPos;
                for (int j = 1; j <= INDEF_ST1_CONFTYPE5_ROW_COUNT; j++)
                {
                    IXLRow row = wsFrom.Row(j);
                    // Template row j is copied whole to the next free row; when the inner loop
                    // ends, rowPos sits one past the block, ready for the next entry.
                    row.CopyTo(wsFrom.Row(rowPos));
                    rowPos++;
                }

                // 確認値値の取得
                ClsConfType5ConfValueData confValue5Data = confType5ConfValue.GetConfValueData(i);

                // コピーしたインデックス1_記載要領_値部分の記入
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA_POS.Col).SetValue(comId);
                // All positions are 1-based rows within the template, hence the -1 when offsetting
                // them by copyStart.
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA1_POS.Row- 1, INDEF_ST1_CONFTYPE5_DATA1_POS.Col).SetValue(confValue5Data.Target);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA2_POS.Col).SetValue(confValue5Data.Purpose);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA3_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA3_POS.Col).SetValue(confValue5Data.Name);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA4_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA4_POS.Col).SetValue(confValue5Data.CreatedDate);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA5_1_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA5_1_POS.Col).SetValue(confValue5Data.WorkPeriodStart);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA5_2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA5_2_POS.Col).SetValue(confValue5Data.WorkPeriodEnd);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA6_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA6_POS.Col).SetValue(confValue5Data.Implementator);

                // モデル概観の扱いは、図の貼りこみ
                if (confValue5Data.ModelOverview != null)
                {
                    // Entries without an image skip this whole part, and their image cell keeps
                    // whatever the template copy held.
                    modelOverviewCounter++;
                    string modelOverviewFileName = "ModelOverview_" + modelOverviewCounter.ToString() + ".jpg";
                    string modelOverview = System.IO.Path.Combine(imageDir, modelOverviewFileName);

                    // Sizes are compared in pixels. An image within the DATA7 limits is pasted at
                    // its own size. One within 794 by 520 is pasted and then scaled by 0.85, and a
                    // larger one is first resampled to fit 794 by 520 and then scaled by 0.855.
                    if (confValue5Data.ModelOverview.Width <= INDEF_ST1_CONFTYPE5_DATA7_WIDTH &&
                        confValue5Data.ModelOverview.Height <= INDEF_ST1_CONFTYPE5_DATA7_HEIGHT)
                    {
                        // そのまま図を貼る
                        System.Drawing.Bitmap bmpCopy = new System.Drawing.Bitmap(confValue5Data.ModelOverview, confValue5Data.ModelOverview.Width, confValue5Data.ModelOverview.Height);
                        bmpCopy.Save(modelOverview, System.Drawing.Imaging.ImageFormat.Jpeg);
                        bmpCopy.Dispose();

                        // The file name is written into the same cell the picture is anchored to.
                        wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA7_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA7_POS.Col).SetValue(modelOverviewFileName);

                        // The picture is built from the saved file, not from the source image, so
                        // the pasted image carries JPEG encoding.
                        System.Drawing.Bitmap bmp_cpy = new System.Drawing.Bitmap(modelOverview);
                        wsFrom.AddPicture(bmp_cpy).MoveTo(wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA7_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA7_POS.Col));
                        bmp_cpy.Dispose();
                    }
                    else if (confValue5Data.ModelOverview.Width <= 794 &&
                        confValue5Data.ModelOverview.Height <= 520)
                    {
                        // 大きさを調整(85%)して図を貼る
                        System.Drawing.Bitmap bmpCopy = new System.Drawing.Bitmap(confValue5Data.ModelOverview, confValue5Data.ModelOverview.Width, confValue5Data.ModelOverview.Height);
                        bmpCopy.Save(modelOverview, System.Drawing.Imaging.ImageFormat.Jpeg);
                        bmpCopy.Dispose();

                        wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA7_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA7_POS.Col).SetValue(modelOverviewFileName);
                        
                        System.Drawing.Bitmap bmp_cpy = new System.Drawing.Bitmap(modelOverview);
                        IXLPicture pictureCpy = wsFrom.AddPicture(bmp_cpy);
                        bmp_cpy.Dispose();
                        pictureCpy.MoveTo(wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA7_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA7_POS.Col));
                        // The scale is applied after MoveTo, so the anchor cell stays the same and
                        // only the displayed size shrinks.
                        pictureCpy.Scale(0.85, false);
                    }
                    else
                    {
                        // 大きさを調整して図を貼る
                        double sizeRatioW = confValue5Data.ModelOverview.Width / 794d;
                        double sizeRatioH = confValue5Data.ModelOverview.Height / 520d;
                        // The larger ratio decides, so both sides end up within 794 by 520 with
                        // the aspect ratio kept. For 1588 by 780 the ratios are 2.0 and 1.5, 2.0
                        // is used, and the copy becomes 794 by 390.
                        double sizeRatio = (sizeRatioW > sizeRatioH) ? sizeRatioW : sizeRatioH;

                        // The int casts truncate, so a side can come out a pixel short, never over
                        // the limit.
                        System.Drawing.Bitmap bmpCopy = new System.Drawing.Bitmap(confValue5Data.ModelOverview, (int)(confValue5Data.ModelOverview.Width / sizeRatio), (int)(confValue5Data.ModelOverview.Height / sizeRatio));
                        bmpCopy.Save(modelOverview, System.Drawing.Imaging.ImageFormat.Jpeg);
                        bmpCopy.Dispose();

                        wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA7_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA7_POS.Col).SetValue(modelOverviewFileName);
                        
                        System.Drawing.Bitmap bmp_cpy = new System.Drawing.Bitmap(modelOverview);
                        IXLPicture pictureCpy = wsFrom.AddPicture(bmp_cpy);
                        bmp_cpy.Dispose();
                        pictureCpy.MoveTo(wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA7_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA7_POS.Col));
                        pictureCpy.Scale(0.855, false);
                    }
                }

                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA8_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA8_POS.Col).SetValue(confValue5Data.RequiredAccuracy);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA9_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA9_POS.Col).SetValue(confValue5Data.Algorithm);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA10_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA10_POS.Col).SetValue(confValue5Data.UsedTool);

                // Processing is shown across two check cells: the chosen one gets
                // COM_DATATYPE_CHECK1_ITEM[1] and the other gets ITEM[0]; any other value puts
                // ITEM[0] in both.
                if (confValue5Data.Processing == ClsConfType5Com.Processing.NoProcessing)
                {
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA11_1_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA11_1_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[1]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA11_2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA11_2_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                }
                else if (confValue5Data.Processing == ClsConfType5Com.Processing.WithProcessing)
                {
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA11_1_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA11_1_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA11_2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA11_2_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[1]);
                }
                else
                {
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA11_1_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA11_1_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA11_2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA11_2_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                }

                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA12_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA12_POS.Col).SetValue(confValue5Data.RetouchTool);

                // Merges, on the two rows at relative rows Row-1 and Row of header 13, the header
                // column alone and columns Col+1 to Col+4; Merge(false) skips ClosedXML's check
                // for overlap with existing merged ranges.
                wsFrom.Range(copyStart + INDEF_ST1_CONFTYPE5_HEADER_POS[13].Row - 1, INDEF_ST1_CONFTYPE5_HEADER_POS[13].Col,
                    copyStart + INDEF_ST1_CONFTYPE5_HEADER_POS[13].Row, INDEF_ST1_CONFTYPE5_HEADER_POS[13].Col).Merge(false);
                wsFrom.Range(copyStart + INDEF_ST1_CONFTYPE5_HEADER_POS[13].Row - 1, INDEF_ST1_CONFTYPE5_HEADER_POS[13].Col + 1,
                    copyStart + INDEF_ST1_CONFTYPE5_HEADER_POS[13].Row, INDEF_ST1_CONFTYPE5_HEADER_POS[13].Col + 4).Merge(false);
                // Four check cells stand for mesh, grid, NURBS and other, with ITEM[1] in the
                // matching one and ITEM[0] in the rest. Only "other" also writes the free text to
                // DATA13_5. An unknown type marks all four with ITEM[0] and leaves DATA13_5 as
                // copied.
                if (confValue5Data.ModelType == ClsConfType5Com.ModelType.mesh)
                {
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_1_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_1_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[1]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_2_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_3_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_3_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_4_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_4_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                }
                else if (confValue5Data.ModelType == ClsConfType5Com.ModelType.grid)
                {
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_1_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_1_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_2_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[1]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_3_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_3_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_4_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_4_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                }
                else if (confValue5Data.ModelType == ClsConfType5Com.ModelType.NURBS)
                {
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_1_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_1_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_2_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_3_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_3_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[1]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_4_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_4_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                }
                else if (confValue5Data.ModelType == ClsConfType5Com.ModelType.other)
                {
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_1_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_1_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_2_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_3_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_3_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_4_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_4_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[1]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_5_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_5_POS.Col).SetValue(confValue5Data.ModelTypeOther);
                }
                else
                {
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_1_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_1_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_2_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_3_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_3_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                    wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA13_4_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA13_4_POS.Col).SetValue(ClsComLib.COM_DATATYPE_CHECK1_ITEM[0]);
                }

                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA14_1_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA14_1_POS.Col).SetValue(confValue5Data.DataSizeFile);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA14_2_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA14_2_POS.Col).SetValue(confValue5Data.DataSizePolygon);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA15_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA15_POS.Col).SetValue(confValue5Data.DataFileName);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA16_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA16_POS.Col).SetValue(confValue5Data.ModelLayerName);

                // The accuracy record area covers 17 rows, relative rows Row-1 to Row+15, and 29
                // columns, Col to Col+28. It is merged first, and the text then goes into its
                // top-left cell, which is where a merged range keeps its value.
                wsFrom.Range(copyStart + INDEF_ST1_CONFTYPE5_DATA17_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA17_POS.Col,
                    copyStart + INDEF_ST1_CONFTYPE5_DATA17_POS.Row + 15, INDEF_ST1_CONFTYPE5_DATA17_POS.Col + 28).Merge(false);
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA17_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA17_POS.Col).SetValue(confValue5Data.AccuracyRecord);
                
                // The sheet number for this entry is written as text.
                wsFrom.Cell(copyStart + INDEF_ST1_CONFTYPE5_DATA18_POS.Row - 1, INDEF_ST1_CONFTYPE5_DATA18_POS.Col).SetValue(confType5ConfValue.GetConfValueSheetNo(i).ToString());
            }

            // ひな形の記載要領を削除
            for (int i = 1; i <= INDEF_ST1_CONFTYPE5_ROW_COUNT; i++)
            {
                // Row 1 is deleted ROW_COUNT times because each delete shifts every row below it
                // up by one; afterwards the first filled block starts at row 1. With zero entries
                // the template is still removed.
                wsFrom.Row(1).Delete();
            }
            
            // シートの格子線の非表示
            wsFrom.ShowGridLines = false;
        }

        /// <summary>
        /// 記録シート（属性確認情報）を書き込む
        /// ConfType6
        /// </summary>
        /// <param name="book">出力先の記録シートのオブジェクト</param>
        /// <param name="sheetName">出力先のシート名</param>
        /// <param name="comId">レコードID</param>
        /// <param name="defList">アイテム定義情報のリスト</param>
        /// <param name="confType6ConfValue">出力対象のConfType6_確認値</param>
        private void WriteRecSheetConfType6(XLWorkbook book, string sheetName, string comId, List<ClsConfType6InDefData> defList,
            ClsConfType6ConfValue confType6ConfValue)
        {
            // 出力先のシートを取得
            IXLWorksheet copyTo = book.Worksheet(sheetName);

            // コピー元の位置指定
            // ヘッダーのセルアドレスの取得
            IXLRow copyHeader1 = copyTo.Row(OUTTMP_ST_CONFTYPE6_HEADER1_POS.Row);
            // The three template rows are held as row objects and reused as copy sources for every
            // block, so they may be deleted only after the loop.
            IXLRow copyHeader3 = copyTo.Row(OUTTMP_ST_CONFTYPE6_HEADER3_POS.Row);
            IXLRow copyData3 = copyTo.Row(OUTTMP_ST_CONFTYPE6_DATA3_POS.Row);
            // データのセルアドレスの取得
            int copyDataCol1 = OUTTMP_ST_CONFTYPE6_DATA1_POS.Col;
            int copyDataCol2 = OUTTMP_ST_CONFTYPE6_DATA2_POS.Col;
            int copyDataCol3 = OUTTMP_ST_CONFTYPE6_DATA3_POS.Col;
            // Data columns are offsets from the DATA3 column; offset 3 is never written, so it
            // keeps whatever the copied template row holds there.
            int copyDataCol3_1 = OUTTMP_ST_CONFTYPE6_DATA3_POS.Col + 1;
            int copyDataCol3_2 = OUTTMP_ST_CONFTYPE6_DATA3_POS.Col + 2;
            int copyDataCol3_4 = OUTTMP_ST_CONFTYPE6_DATA3_POS.Col + 4;
            int copyDataCol3_5 = OUTTMP_ST_CONFTYPE6_DATA3_POS.Col + 5;
            // Output starts on the row right after the data template row.
            int toWriteRow = OUTTMP_ST_CONFTYPE6_DATA3_POS.Row + 1;

            // Each confirmation value gets a block: the header1 row with record ID and title, the
            // header3 row, one data row per definition item, then a skipped row. With 5 items of
            // which one is COM_ITEM_ID, a block takes 2 + 4 + 1 = 7 rows.
            for (int i = 0; i < confType6ConfValue.GetConfValueDataCount(); i++)
            {
                // ヘッダーをコピー貼り付け
                copyHeader1.CopyTo(copyTo.Row(toWriteRow));
                // テーブル名をデータに記入
                copyTo.Cell(toWriteRow, copyDataCol1).SetValue(comId);
                copyTo.Cell(toWriteRow, copyDataCol2).SetValue(confType6ConfValue.GetConfValueTitle(i));
                toWriteRow++;
                        
                // データの表へッダーをコピー貼り付け
                copyHeader3.CopyTo(copyTo.Row(toWriteRow));
                toWriteRow++;

                for (int j = 0; j < defList.Count(); j++)
                {
                    // 精度情報は記録しない
                    if (defList[j].ItemId == ClsComLib.COM_ITEM_ID)
                    {
                        // Items whose ID equals COM_ITEM_ID get no row, and toWriteRow does not
                        // advance for them.
                        continue;
                    }

                    // データをコピー貼り付け
                    copyData3.CopyTo(copyTo.Row(toWriteRow));

                    copyTo.Cell(toWriteRow, copyDataCol3).SetValue(defList[j].ItemId);
                    copyTo.Cell(toWriteRow, copyDataCol3_1).SetValue(defList[j].Item);
                    // The value is found by block index and item ID, so every block lists the same
                    // items in defList order, each with its own value for that block.
                    copyTo.Cell(toWriteRow, copyDataCol3_2).SetValue(confType6ConfValue.GetItemConfValue(i, defList[j].ItemId));
                    copyTo.Cell(toWriteRow, copyDataCol3_4).SetValue(defList[j].Commentary);
                    copyTo.Cell(toWriteRow, copyDataCol3_5).SetValue(defList[j].Remarks);
                    toWriteRow++;
                }
                // Leaves one row between blocks.
                toWriteRow++;
            }

            // ヘッダーを書き終わったので削除
            copyData3.Delete();
            // Once the template rows are deleted, the written blocks move up by the number of rows
            // removed.
            copyHeader3.Delete();
            copyHeader1.Delete();

            // シートの格子線の非表示
            copyTo.ShowGridLines = false;
        }

        /// <summary>
        /// 記録シート（属性確認情報）を書き込む
        /// ConfType7
        /// </summary>
        /// <param name="book">出力先の記録シートのオブジェクト</param>
        /// <param name="sheetName">出力先のシート名</param>
        /// <param name="comId">レコードID</param>
        /// <param name="confType7InDef">ConfType7_インデックス2記載要領用のInDef</param>
        /// <param name="confType7ConfValue">出力対象のConfType7_確認値</param>
        private void WriteRecSheetConfType7(XLWorkbook book, string sheetName, string comId, ClsConfType7InDef confType7InDef,
            ClsConfType7ConfValue confType7ConfValue)
        {
            // 出力先のシートを取得
            IXLWorksheet wsFrom = book.Worksheet(sheetName);

            // インデックス2記載要領_シートへの記載
            // インデックス2記載要領_ヘッダー部分の記入
            for (int i = 0; i < INDEF_ST1_CONFTYPE7_ITEM2_1.Count(); i++)
            {
                // Header labels run across consecutive columns from the HEADER2_1 column, one per
                // entry of INDEF_ST1_CONFTYPE7_ITEM2_1, with the text looked up in the InDef by
                // item name; the second loop does the same for ITEM2_2.
                int col = INDEF_ST1_CONFTYPE7_HEADER2_1_POS.Col + i;
                wsFrom.Cell(INDEF_ST1_CONFTYPE7_HEADER2_1_POS.Row, col).SetValue(confType7InDef.GetItemHeader(INDEF_ST1_CONFTYPE7_ITEM2_1[i].ItemName));
            }
            for (int i = 0; i < INDEF_ST1_CONFTYPE7_ITEM2_2.Count(); i++)
            {
                int col = INDEF_ST1_CONFTYPE7_HEADER2_2_POS.Col + i;
                wsFrom.Cell(INDEF_ST1_CONFTYPE7_HEADER2_2_POS.Row, col).SetValue(confType7InDef.GetItemHeader(INDEF_ST1_CONFTYPE7_ITEM2_2[i].ItemName));
            }

            // ConfType7_確認値情報の情報の取得
            // 確認者情報の位置情報取得
            int verifyPersonRow = confType7InDef.GetConfType7VerifyPersonRow();
            // 属性情報配列の取得
            List<ClsConfType7InDefData> confType7Item3 = confType7InDef.GetConfType7InDef();

            // インデックス2記載要領_データ部分の記入
            wsFrom.Cell(INDEF_ST1_CONFTYPE7_DATA1_POS.Row, INDEF_ST1_CONFTYPE7_DATA1_POS.Col).SetValue(comId);
            // 確認者情報のヘッダー部分の記入
            wsFrom.Cell(verifyPersonRow, INDEF_ST1_CONFTYPE7_HEADER3_POS.Col).SetValue(confType7InDef.GetItemHeader(INDEF_ST1_CONFTYPE7_ITEM3[0].ItemName));
            // The verifier labels come from ITEM3 entries 0 and 2 and sit at the HEADER3 column
            // and two columns to its right. They go on the row the InDef reports for verifier
            // data, and the name and date values follow the same two-column spacing from the DATA3
            // column.
            wsFrom.Cell(verifyPersonRow, (INDEF_ST1_CONFTYPE7_HEADER3_POS.Col + 2)).SetValue(confType7InDef.GetItemHeader(INDEF_ST1_CONFTYPE7_ITEM3[2].ItemName));
            // 確認者情報のデータ部分の記入
            wsFrom.Cell(verifyPersonRow, INDEF_ST1_CONFTYPE7_DATA3_POS.Col).SetValue(confType7ConfValue.GetConfValueVerifyPerson());
            wsFrom.Cell(verifyPersonRow, (INDEF_ST1_CONFTYPE7_DATA3_POS.Col + 2)).SetValue(confType7ConfValue.GetConfValueVerifyPersonDate());
            
            // 確認チェックの入力規制
            string srcType = "";
            // Builds an Excel list validation source as one quoted, comma-separated string of all
            // COM_DATATYPE_CHECK1_ITEM entries, so the check cells offer these values in a
            // dropdown.
            string criteria1 = "\"" + string.Join(",", ClsComLib.COM_DATATYPE_CHECK1_ITEM) + "\"";

            // Columns are offsets from the DATA2 column: 0 category, 1 report item, 2 detail item,
            // and 4 to 7 output. Offset 3 is neither read nor written, and the column at offset 6
            // receives the confirmation date.
            int colCategory = INDEF_ST1_CONFTYPE7_DATA2_POS.Col;
            int colReportItem = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 1;
            int colDetailItem = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 2;
            int colMetData = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 4;
            int colCheckData = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 5;
            int colRemarksTitle = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 6;
            int colRemarks = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 7;

            // The scan ends at the last used cell of the detail item column, so rows below it are
            // not visited even if other columns hold text.
            int endRow = wsFrom.Column(colDetailItem).LastCellUsed().Address.RowNumber;
            for (int i = INDEF_ST1_CONFTYPE7_DATA2_POS.Row; i <= endRow; i++)
            {
                string valCategory = wsFrom.Cell(i, colCategory).Value.ToString();
                string valReportItem = wsFrom.Cell(i, colReportItem).Value.ToString();
                string valDetailItem = wsFrom.Cell(i, colDetailItem).Value.ToString();
                
                // A blank category takes the last non-blank one above it, so every row under a
                // category shares it in its key. Categories "A", "", "B", "" give A, A, B, B. The
                // report item is not carried forward this way.
                string valDetailItemConf = valCategory;
                if (valDetailItemConf == "")
                {
                    valDetailItemConf = srcType;
                }
                else
                {
                    srcType = valDetailItemConf;
                }
                // Rows with a blank detail item get neither validation nor values.
                if (valDetailItem != "")
                {
                    wsFrom.Cell(i, colCheckData).DataValidation.List(criteria1, true);

                    // The carried category, report item and detail item are combined by
                    // CreateConfType7Key into the key for this row's stored confirmation value.
                    string confType7Key = ClsConfType7Com.CreateConfType7Key(valDetailItemConf, valReportItem, valDetailItem);

                    ClsConfType7ConfValueData confData = confType7ConfValue.GetConfValue(confType7Key);
                    wsFrom.Cell(i, colMetData).SetValue(confData.ConfSource);
                    wsFrom.Cell(i, colCheckData).SetValue(confData.VerifyCheck);
                    wsFrom.Cell(i, colRemarksTitle).SetValue(confData.ConfDate);
                    wsFrom.Cell(i, colRemarks).SetValue(confData.Remarks);
                }
            }

            // シートの格子線の非表示
            wsFrom.ShowGridLines = false;
        }

        /// <summary>
        /// 記録シート（属性確認情報）を書き込む
        /// ConfType8
        /// </summary>
        /// <param name="book">出力先の記録シートのオブジェクト</param>
        /// <param name="sheetName">出力先のシート名</param>
        /// <param name="comId">レコードID</param>
        /// <param name="confType8ConfValue">出力対象のConfType8_確認値</param>
        private void WriteRecSheetConfType8(XLWorkbook book, string sheetName, string comId, ClsConfType8ConfValue confType8ConfValue)
        {
            // 出力先のシートを取得
            IXLWorksheet wsFrom = book.Worksheet(sheetName);

            // 記録ID番号の記入
            int row = INDEF_ST1_CONFTYPE8_DATA1_POS.Row;
            int col = INDEF_ST1_CONFTYPE8_DATA1_POS.Col;
            wsFrom.Cell(row, col).SetValue(comId);

            // The loop length comes from the position array alone, and the value is fetched by the
            // same index, so the i-th position receives the i-th value.
            for (int i = 0; i < INDEF_ST1_CONFTYPE8_DATA_POS.Length; i++)
            {
                ClsPos pos = INDEF_ST1_CONFTYPE8_DATA_POS[i];
                string val = confType8ConfValue.GetConfValue(i);
                wsFrom.Cell(pos.Row, pos.Col).SetValue(val);
            }

            // シートの格子線の非表示
            wsFrom.ShowGridLines = false;
        }

        #region "パブリック関数の定義"

        /// <summary>
        /// ConfType情報の件数を取得する
        /// </summary>
        /// <returns></returns>
        public int GetConfInfoDataCount()
        {
            // This count is the upper bound for the indexes taken by GetConfInfoData and
            // GetConfType.
            return confInfoDataList.Count();
        }
        /// <summary>
        /// ConfType情報の要素を取得する
        /// </summary>
        /// <param name="index">イテレータ</param>
        /// <returns></returns>
        public ClsConfInfoData GetConfInfoData(int index)
        {
            // Indexes the list directly with no range check; callers keep index below
            // GetConfInfoDataCount.
            return confInfoDataList[index];
        }

        /// <summary>
        /// 確認値情報の値を取得する
        /// </summary>
        /// <param name="conf_type">確認値情報のタイプ</param>
        /// <returns></returns>
        public object GetConfValue(ClsComLib.ConfType conf_type)
        {
            object value = null;
            // The loop does not stop at a match, so when several entries share a type the last one
            // wins; with no match the result is null.
            for (int i = 0; i < confInfoDataList.Count; i++)
            {
                if (confInfoDataList[i].ConfType == conf_type)
                {
                    value = confInfoDataList[i].ConfValueObj;
                }
            }
            return value;
        }

        /// <summary>
        /// 確認値情報の値を取得する
        /// </summary>
        /// <param name="conf_id">配列のID文字列</param>
        /// <returns></returns>
        public object GetConfValue(string conf_id)
        {
            object value = null;
            // Same rule as the type lookup: the last entry with an equal ConfId wins and no match
            // gives null. The comparison is ordinal, and a null conf_id matches only entries whose
            // ConfId is null.
            for (int i = 0; i < confInfoDataList.Count; i++)
            {
                if (confInfoDataList[i].ConfId == conf_id)
                {
                    value = confInfoDataList[i].ConfValueObj;
                }
            }
            return value;
        }

        /// <summary>
        /// 確認値情報のタイプを取得する
        /// </summary>
        /// <param name="index">配列番号</param>
        /// <returns></returns>
        public ClsComLib.ConfType GetConfType(int index)
        {
            // No range check is made; index must be below GetConfInfoDataCount.
            return confInfoDataList[index].ConfType;
        }

        #endregion
    }
}
