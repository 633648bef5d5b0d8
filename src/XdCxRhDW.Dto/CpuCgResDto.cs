namespace XdCxRhDW.Dto
{
    /// <summary>
    /// CPU参估结果
    /// </summary>
    public class CpuCgResDto
    {
        /// <summary>
        /// 时差(μs)
        /// </summary>
        public double Dt { get; set; }

        /// <summary>
        /// 频差(Hz)
        /// </summary>
        public double Df { get; set; }

        /// <summary>
        /// 信噪比(dB)
        /// </summary>
        public double Snr { get; set; }

        /// <summary>
        /// 计算耗时(ms)
        /// </summary>
        public long TimeMs { get; set; }

        public long Smpstart { get; set; }

        public long Smplen { get; set; }
    }

    /// <summary>
    /// 参估程序的计算结果
    /// </summary>
    public class CafResultDto
    {
        /// <summary>
        /// 1:成功 0:信噪比低于门限 -1:超出文件范围 -2:内部错误
        /// </summary>
        public int flag { get; set; }

        /// <summary>
        /// 耗时(ms)
        /// </summary>
        public long tm { get; set; }

        public long smpstart { get; set; }

        public long smplen { get; set; }

        public double? dt { get; set; }

        public double? df { get; set; }

        public double? snr { get; set; }
    }

    /// <summary>
    /// 参估画图的一个点
    /// </summary>
    public class ImageResultDto
    {
        public int FsHz { get; set; }

        public int XFlag { get; set; }

        public int XMax { get; set; }

        public float YMax { get; set; }

        public int XValue { get; set; }

        public float YValue { get; set; }

        public float Snr { get; set; }
    }
}
