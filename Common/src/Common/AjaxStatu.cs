namespace Common
{
    //处理结果
    public enum AjaxStatu
    {
        /// <summary>
        /// 操作成功
        /// </summary>
        ok = 1,
        /// <summary>
        /// 操作失败
        /// </summary>
        err = 2,
        /// <summary>
        /// 数据为空
        /// </summary>
        none = 3
    }
}
