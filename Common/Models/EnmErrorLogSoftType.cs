namespace Common.Models
{
    /// <summary>
    /// Each value matches a version default in WebApi: 681 for error logs and registration calls,
    /// 881 for info logs.
    /// </summary>
    public enum EnmErrorLogSoftType
    {
        Compressor = 681,
        Converter = 881
    }
}
