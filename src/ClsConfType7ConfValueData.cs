/*
 * A plain holder for five text values (key, source, check item, year-month and remarks) behind
 * get/set properties that store whatever they are given without checks; the constructor starts all
 * five as empty strings.
 */
using System.Windows.Forms;

namespace ZENVATRA
{
    /// <summary>
    /// 確認情報のデータを管理
    /// </summary>
    public class ClsConfType7ConfValueData
    {
        /// <summary>
        /// 確認情報キー
        /// </summary>
        string confType7Key;
        public string ConfType7Key
        {
            get { return confType7Key;}
            set { confType7Key = value; }
        }

        /// <summary>
        /// 確認情報ソース
        /// </summary>
        string confSource;
        public string ConfSource
        {
            get { return confSource; }
            set { confSource = value; }
        }
        
        /// <summary>
        /// 確認項目
        /// </summary>
        string verifyCheck;
        public string VerifyCheck
        {
            get { return verifyCheck; }
            set { verifyCheck = value; }
        }
        
        /// <summary>
        /// 確認年月
        /// </summary>
        string confDate;
        public string ConfDate
        {
            get { return confDate; }
            set { confDate = value; }
        }
        
        /// <summary>
        /// 備考
        /// </summary>
        string remarks;
        public string Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClsConfType7ConfValueData()
        {
            // Every field starts as "" rather than null, so a fresh instance can be concatenated
            // or compared without null checks; a later setter call can still store null, since the
            // properties accept any value.
            ConfType7Key = "";
            ConfSource = "";
            VerifyCheck = "";
            ConfDate = "";
            Remarks = "";
        }
    }
}
