/*
 * The three members share one value, so comparing against any one of them gives the same result.
 */
namespace tallaViaCommon.Common.EnumType
{
    /// <summary>
    /// 数据库错误，值为EF6 DbUpdateException的HResult
    /// </summary>
    public enum EDbError
    {
        ExistForeignKey = -2146233087,
        EFUpdateException = -2146233087,
        DBError_UniqueKey = -2146233087
    }
}
