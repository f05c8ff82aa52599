/*
 * Declares an empty public class with no fields or methods.
 */
using ClosedXML.Excel;
using System.Windows.Forms;

namespace ZENVATRA
{
    public class ClsConfType8Com
    {
    }
}
