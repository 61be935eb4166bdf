/*
 * Turns objects into JSON text through one JavaScriptSerializer shared by all callers.
 */
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;

namespace Common
{
    /// <summary>
    /// 数据格式转换类
    /// </summary>
    public class DataHelper
    {
        /// <summary>
        /// Created once, when the class is first used, and reused by every ObjToJson call.
        /// </summary>
        private static JavaScriptSerializer jss = new JavaScriptSerializer();

        public DataHelper()
        {
        }

        public static string ObjToJson(object obj)
        {
            return jss.Serialize(obj);
        }
    }
}
