namespace tallaViaCommon.Common.Entity
{
    /// <summary>
    /// 与ORM对象一一对应的实体接口
    /// </summary>
    /// <typeparam name="TOrm">ORM类型</typeparam>
    public interface ICommonEntity<TOrm>
    {
        int Id { get; set; }

        TOrm ToOrm();
    }
}
