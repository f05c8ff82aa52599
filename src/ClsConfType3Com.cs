/*
 * Builds and queries a three-level choice tree (geology, then survey number 1, then survey number
 * 2), along with the rank texts for each row key and the legend data. SetConfType3InDef takes
 * definition rows one at a time. It drops repeated geologies and survey-1 numbers, appends
 * survey-2 entries, records the row key and stores the row's four rank texts. The index-based
 * getters walk the tree one level at a time: each level's index picks a number, and that number
 * keys the next level's list. CnvRankToEnum and GetRank together turn a rank letter into the
 * matching stored text for a key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA
{
    /// <summary>
    /// 「設定シート_種類3」共通クラス
    /// </summary>
    public class ClsConfType3Com
    {
        /// <summary>
        /// 段階Enum 
        /// </summary>
        public enum Rank { A, B, C, D };

        /// <summary>
        /// 段階Enum変換メソッド
        /// </summary>
        /// <param name="rankValue">段階</param>
        /// <returns>段階Enum（正しくない: null）</returns>

        public static Rank? CnvRankToEnum(string rankValue)
        {
            Rank? ret = null;
            Rank rank;
            // TryParse here is case-sensitive, so "a" gives null. It also accepts numeric strings:
            // "1" becomes B, while "7" parses to an undefined value that IsDefined rejects. A null
            // input fails the parse and gives null.
            if (Enum.TryParse(rankValue, out rank))
            {
                if (Enum.IsDefined(typeof(Rank), rank))
                {
                    ret = rank;
                }
            }

            return ret;
        }


        /// <summary>
        /// 設定情報定義_種類3_周辺探査キー生成メソッド
        /// </summary>
        /// <param name="geologyNo"></param>
        /// <param name="survey1No"></param>
        /// <param name="survey2No"></param>
        /// <returns></returns>
        public static string CreateConfType3Key(string geologyNo, string survey1No, string survey2No)
        {
            string confType3Key = "";
            // An empty survey-2 number means the row stops at survey level 1, so the survey-1
            // number is the key; e.g. ("1", "1-2", "") gives "1-2" and ("1", "1-2", "1-2-3") gives
            // "1-2-3". Only an exact "" counts as empty, so a null survey-2 number is returned as
            // the key.
            if (survey2No == "")
            {
                confType3Key = survey1No;
            }
            else
            {
                confType3Key = survey2No;
            }
            return confType3Key;
        }
    }

    /// <summary>
    /// 設定シート_種類3_項目定義情報クラス（リンク用）
    /// </summary>
    public class ClsConfType3InDef
    {
        private string confId;
        private string confInfo;
        /// <summary>
        /// Geologies in order of first appearance, one entry per distinct geology number; a
        /// geology's list position is the geology index that the index-based getters take.
        /// </summary>
        private List<ClsConfType3ChoiceData> geologyList;
        /// <summary>
        /// Survey-1 choices grouped under their geology number in insertion order; a choice's list
        /// position is the survey-1 index.
        /// </summary>
        private Dictionary<string, List<ClsConfType3ChoiceData>> survey1Dic;
        /// <summary>
        /// Survey-2 choices grouped under their survey-1 number; unlike the other levels, repeated
        /// survey-2 numbers are not filtered out.
        /// </summary>
        private Dictionary<string, List<ClsConfType3ChoiceData>> survey2Dic;
        /// <summary>
        /// Row keys in the order SetConfType3InDef received them; this list does not filter out
        /// duplicates.
        /// </summary>
        private List<string> confType3KeyList;
        /// <summary>
        /// Rank texts per row key; each key can be stored only once, because SetRank uses
        /// Dictionary.Add.
        /// </summary>
        private Dictionary<string, ClsConfType3RankData> rankDic;
        private List<ClsConfType3LegendData> legendList;
        private List<string> legendCommentList;
        /// <summary>
        /// Numbers already seen, used to skip repeated rows. survey1Set is shared across all
        /// geologies, so a survey-1 number already placed under one geology is ignored under any
        /// other.
        /// </summary>
        private HashSet<string> geologySet;
        private HashSet<string> survey1Set;

        /// <summary>
        /// 設定シート_種類3_項目定義情報クラスコンストラクタ
        /// </summary>
        public ClsConfType3InDef()
        {
            // Every collection starts empty and non-null, so the getters and counters can be
            // called before any row is added.
            confId = "";
            confInfo = "";
            geologyList = new List<ClsConfType3ChoiceData>();
            survey1Dic = new Dictionary<string, List<ClsConfType3ChoiceData>>();
            survey2Dic = new Dictionary<string, List<ClsConfType3ChoiceData>>();
            confType3KeyList = new List<string>();
            rankDic = new Dictionary<string, ClsConfType3RankData>();
            legendList = new List<ClsConfType3LegendData>();
            legendCommentList = new List<string>();
            geologySet = new HashSet<string>();
            survey1Set = new HashSet<string>();
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_設定情報設定メソッド
        /// </summary>
        /// <param name="confId"></param>
        /// <param name="confInfo"></param>
        public void SetConfType3ConfInfo(string confId, string confInfo)
        {
            this.confId = confId;
            this.confInfo = confInfo;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_設定情報取得メソッド
        /// </summary>
        /// <returns></returns>
        public string GetConfType3ConfInfo()
        {
            return confInfo;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報設定メソッド
        /// </summary>
        /// <param name="confType3InDefData"></param>

        public void SetConfType3InDef(ClsConfType3InDefData confType3InDefData)
        {
            // Steps run top-down for each row. If the key repeats, SetRank throws
            // ArgumentException only after the tree entries and the key list entry were already
            // added, which leaves the key listed twice.
            SetGeology(confType3InDefData.GeologyNo, confType3InDefData.Geology);
            SetSurvey1(confType3InDefData.GeologyNo, confType3InDefData.Survey1No, confType3InDefData.Survey1);
            // Rows without a survey-2 number add nothing at level 2, so their survey-1 number may
            // have no survey-2 list at all.
            if (confType3InDefData.Survey2No != "")
            {
                SetSurvey2(confType3InDefData.Survey1No, confType3InDefData.Survey2No, confType3InDefData.Survey2);
            }
            confType3KeyList.Add(confType3InDefData.ConfType3Key);
            SetRank(confType3InDefData.ConfType3Key,
                    confType3InDefData.RankA,
                    confType3InDefData.RankB,
                    confType3InDefData.RankC,
                    confType3InDefData.RankD,
                    confType3InDefData.StandardDef);
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_周辺探査キー数取得メソッド
        /// </summary>
        /// <returns></returns>
        public int GetConfType3KeyCount()
        {
            // Counts rows passed to SetConfType3InDef, duplicates included, not distinct geologies
            // or survey numbers.
            return confType3KeyList.Count();
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_周辺探査キー取得メソッド
        /// </summary>
        /// <param name="confType3KeyIndex"></param>
        /// <returns></returns>
        public string GetConfType3Key(int confType3KeyIndex)
        {
            string confType3Key = "";
            // Out-of-range indexes, negative ones included, give an empty string instead of
            // throwing.
            if (0 <= confType3KeyIndex && confType3KeyIndex < confType3KeyList.Count())
            {
                confType3Key = confType3KeyList[confType3KeyIndex];
            }
            return confType3Key;
        }

        /// <summary>
        ///設定シート_種類3_項目定義情報_地質設定メソッド
        /// </summary>
        /// <param name="geologyNo"></param>
        /// <param name="geology"></param>
        private void SetGeology(string geologyNo, string geology)
        {
            // HashSet.Add returns false for a number already seen, so for each geology number only
            // the first row's text is kept.
            if (geologySet.Add(geologyNo))
            {
                ClsConfType3ChoiceData choiceData = new ClsConfType3ChoiceData();
                choiceData.Key = geologyNo;
                choiceData.Contents = geology;
                geologyList.Add(choiceData);
            }
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_地質取得メソッド
        /// </summary>
        /// <returns></returns>
        public List<ClsConfType3ChoiceData> GetGeologyList()
        {
            return geologyList;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_周辺探査番号1設定メソッド
        /// </summary>
        /// <param name="geologyNo"></param>
        /// <param name="survey1No"></param>
        /// <param name="survey1"></param>
        private void SetSurvey1(string geologyNo, string survey1No, string survey1)
        {
            // Because this set is shared across geologies, a survey-1 number is placed only under
            // the first geology it appeared with.
            if (survey1Set.Add(survey1No))
            {
                List<ClsConfType3ChoiceData> choiceDataList;
                // The existing list is taken out and re-added under the same key after the new
                // choice is appended, so the net effect is appending to that geology's list.
                if (survey1Dic.ContainsKey(geologyNo))
                {
                    choiceDataList = survey1Dic[geologyNo];
                    survey1Dic.Remove(geologyNo);
                }
                else
                {
                    choiceDataList = new List<ClsConfType3ChoiceData>();
                }
                ClsConfType3ChoiceData choiceData = new ClsConfType3ChoiceData();
                choiceData.Key = survey1No;
                choiceData.Contents = survey1;
                choiceDataList.Add(choiceData);
                survey1Dic.Add(geologyNo, choiceDataList);
            }
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_周辺探査番号1取得メソッド
        /// </summary>
        /// <param name="geologyNo"></param>
        /// <returns></returns>
        public List<ClsConfType3ChoiceData> GetSurvey1List(string geologyNo)
        {
            // A missing geology number returns a fresh empty list. A found one returns the stored
            // list itself, so a caller that modifies it changes this object's data. A null number
            // makes ContainsKey throw ArgumentNullException.
            List<ClsConfType3ChoiceData> sureyList = new List<ClsConfType3ChoiceData>();
            if (survey1Dic.ContainsKey(geologyNo))
            {
                sureyList = survey1Dic[geologyNo];
            }
            return sureyList;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_周辺探査番号1取得メソッド
        /// </summary>
        /// <param name="geologyIndex"></param>
        /// <returns></returns>
        public List<ClsConfType3ChoiceData> GetSurvey1List(int geologyIndex)
        {
            string geologyNo = "";
            // An out-of-range index leaves the number empty and passes it on to the string
            // overload instead of throwing.
            if (0 <= geologyIndex && geologyIndex < geologyList.Count())
            {
                geologyNo = geologyList[geologyIndex].Key;
            }
            return GetSurvey1List(geologyNo);
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_周辺探査番号2設定メソッド
        /// </summary>
        /// <param name="survey1No"></param>
        /// <param name="survey2No"></param>
        /// <param name="survey2"></param>
        private void SetSurvey2(string survey1No, string survey2No, string survey2)
        {
            List<ClsConfType3ChoiceData> choiceDataList;
            // Same take, append and re-add pattern as SetSurvey1, but with no seen-set check, so a
            // survey-2 number repeated under one survey-1 number appears twice.
            if (survey2Dic.ContainsKey(survey1No))
            {
                choiceDataList = survey2Dic[survey1No];
                survey2Dic.Remove(survey1No);
            }
            else
            {
                choiceDataList = new List<ClsConfType3ChoiceData>();
            }
            ClsConfType3ChoiceData choiceData = new ClsConfType3ChoiceData();
            choiceData.Key = survey2No;
            choiceData.Contents = survey2;
            choiceDataList.Add(choiceData);
            survey2Dic.Add(survey1No, choiceDataList);
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_周辺探査番号2取得メソッド
        /// </summary>
        /// <param name="survey1No"></param>
        /// <returns></returns>
        public List<ClsConfType3ChoiceData> GetSurvey2List(string survey1No)
        {
            List<ClsConfType3ChoiceData> sureyList = new List<ClsConfType3ChoiceData>();
            if (survey2Dic.ContainsKey(survey1No))
            {
                sureyList = survey2Dic[survey1No];
            }
            return sureyList;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_周辺探査番号2取得メソッド
        /// </summary>
        /// <param name="geologyIndex"></param>
        /// <param name="survey1Index"></param>
        /// <returns></returns>
        public List<ClsConfType3ChoiceData> GetSurvey2List(int geologyIndex, int survey1Index)
        {
            // Walks two levels: the geology index selects a survey-1 list, and the survey-1 index
            // selects a survey-1 number that keys the survey-2 list. E.g. (0, 1), where geology 0
            // holds survey-1 numbers "S1" and "S2", returns the survey-2 list stored under "S2".
            List<ClsConfType3ChoiceData> survey1List = GetSurvey1List(geologyIndex);
            string survey1No = "";
            if (0 <= survey1Index && survey1Index < survey1List.Count())
            {
                survey1No = survey1List[survey1Index].Key;
            }
            return GetSurvey2List(survey1No);
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_地質番号取得メソッド
        /// </summary>
        /// <param name="geologyIndex"></param>
        /// <returns></returns>
        public string GetGeologyNo(int geologyIndex)
        {
            string geologyNo = "";
            if (0 <= geologyIndex && geologyIndex < geologyList.Count)
            {
                geologyNo = geologyList[geologyIndex].Key;
            }
            return geologyNo;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_周辺探査番号1取得メソッド
        /// </summary>
        /// <param name="geologyIndex"></param>
        /// <param name="survey1Index"></param>
        /// <returns></returns>
        public string GetSurvey1No(int geologyIndex, int survey1Index)
        {
            string survey1No = "";
            // An invalid geology index becomes an empty geology number before the survey-1 lookup.
            List<ClsConfType3ChoiceData> survey1List = GetSurvey1List(GetGeologyNo(geologyIndex));
            if (0 <= survey1Index && survey1Index < survey1List.Count())
            {
                survey1No = survey1List[survey1Index].Key;
            }
            return survey1No;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_周辺探査番号2取得メソッド
        /// </summary>
        /// <param name="geologyIndex"></param>
        /// <param name="survey1Index"></param>
        /// <param name="survey2Index"></param>
        /// <returns></returns>
        public string GetSurvey2No(int geologyIndex, int survey1Index, int survey2Index)
        {
            string survey2No = "";
            // Resolves all three levels by index. An out-of-range survey2Index gives an empty
            // string, and a bad index at an upper level becomes an empty number for the next
            // lookup.
            List<ClsConfType3ChoiceData> survey2List = GetSurvey2List(GetSurvey1No(geologyIndex, survey1Index));
            if (0 <= survey2Index && survey2Index < survey2List.Count())
            {
                survey2No = survey2List[survey2Index].Key;
            }
            return survey2No;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_段階設定メソッド
        /// </summary>
        /// <param name="confType3key"></param>
        /// <param name="rankA"></param>
        /// <param name="rankB"></param>
        /// <param name="rankC"></param>
        /// <param name="rankD"></param>
        /// <param name="standardDef"></param>
        public void SetRank(string confType3key, string rankA, string rankB, string rankC, string rankD, string standardDef)
        {
            // Called once per row by SetConfType3InDef and also public. Passing a key already
            // present throws ArgumentException from Dictionary.Add, and a null key throws
            // ArgumentNullException.
            ClsConfType3RankData rankData = new ClsConfType3RankData();
            rankData.RankA = rankA;
            rankData.RankB = rankB;
            rankData.RankC = rankC;
            rankData.RankD = rankD;
            rankData.StandardDef = standardDef;
            rankDic.Add(confType3key, rankData);
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_段階取得メソッド
        /// </summary>
        /// <param name="confType3key"></param>
        /// <param name="rank"></param>
        /// <returns></returns>
        public string GetRank(string confType3key, ClsConfType3Com.Rank? rank)
        {
            string rankStr = "";
            // Returns an empty string when the key is unknown or the rank is null. E.g.
            // GetRank(key, CnvRankToEnum("C")) gives the stored RankC text, while an invalid
            // letter gives a null rank and so an empty string.
            if (rankDic.ContainsKey(confType3key))
            {
                ClsConfType3RankData rankData = rankDic[confType3key];
                if (rank != null)
                {
                    switch (rank)
                    {
                        case ClsConfType3Com.Rank.A:
                            rankStr = rankData.RankA;
                            break;
                        case ClsConfType3Com.Rank.B:
                            rankStr = rankData.RankB;
                            break;
                        case ClsConfType3Com.Rank.C:
                            rankStr = rankData.RankC;
                            break;
                        case ClsConfType3Com.Rank.D:
                            rankStr = rankData.RankD;
                            break;
                        // Reached only by an enum value cast from an undefined number, which also
                        // leaves the result empty.
                        default:
                            break;
                    }
                }
            }
            return rankStr;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_凡例設定メソッド
        /// </summary>
        /// <param name="confType3LegendData"></param>
        public void SetLegend(ClsConfType3LegendData confType3LegendData)
        {
            // Legends and legend comments are kept in their own lists in call order, separate from
            // the row keys; their getters return these lists themselves, not copies.
            legendList.Add(confType3LegendData);
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_凡例取得メソッド
        /// </summary>
        /// <returns></returns>
        public List<ClsConfType3LegendData> GetLegendList()
        {
            return legendList;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_凡例コメント設定メソッド
        /// </summary>
        public void SetLegendComment(string comment)
        {
            legendCommentList.Add(comment);
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_凡例コメント取得メソッド
        /// </summary>
        /// <returns></returns>
        public List<string> GetLegendCommentList()
        {
            return legendCommentList;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_リスト地質数取得メソッド
        /// </summary>
        /// <returns></returns>
        public int GetGeologyCount()
        {
            // Counts distinct geology numbers, so valid geology indexes run from 0 to this count
            // minus 1.
            return geologyList.Count();
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_リスト周辺探査番号1数取得メソッド
        /// </summary>
        /// <param name="geologyNo"></param>
        /// <returns></returns>
        public int GetSurvey1Count(string geologyNo)
        {
            // Gives 0 for an unknown geology number; otherwise the result equals
            // GetSurvey1List(geologyNo).Count.
            int count = 0;
            if (survey1Dic.ContainsKey(geologyNo))
            {
                count = survey1Dic[geologyNo].Count;
            }
            return count;
        }

        /// <summary>
        /// 設定シート_種類3_項目定義情報_リスト周辺探査番号2数取得メソッド
        /// </summary>
        /// <param name="survey1No"></param>
        /// <returns></returns>
        public int GetSurvey2Count(string survey1No)
        {
            // Gives 0 for an unknown survey-1 number, including one whose rows had no survey-2
            // number.
            int count = 0;
            if (survey2Dic.ContainsKey(survey1No))
            {
                count = survey2Dic[survey1No].Count; //数取得
            }
            return count;
        }

        /// <summary>
        ///設定シート_種類3_項目定義情報_リスト周辺探査番号1の最大数取得メソッド 
        /// </summary>
        /// <returns></returns>
        public int GetSurvey1MaxCount()
        {
            // Largest number of survey-1 choices under any single geology, or 0 when none were
            // added; e.g. geologies holding 2 and 3 choices give 3.
            int count = 0;
            foreach (List<ClsConfType3ChoiceData> dataList in survey1Dic.Values)
            {
                if (dataList.Count > count)
                {
                    count = dataList.Count; //数取得
                }
            }
            return count;
        }

        /// <summary>
        ///設定シート_種類3_項目定義情報_リスト周辺探査番号2の最大数取得メソッド 
        /// </summary>
        /// <returns></returns>
        public int GetSurvey2MaxCount()
        {
            // Same maximum taken over the survey-2 lists, whose counts include any repeated
            // survey-2 numbers; e.g. lists of 1 and 4 choices give 4.
            int count = 0;
            foreach (List<ClsConfType3ChoiceData> dataList in survey2Dic.Values)
            {
                if (dataList.Count > count)
                {
                    count = dataList.Count; //数取得
                }
            }
            return count;
        }
    }
}
