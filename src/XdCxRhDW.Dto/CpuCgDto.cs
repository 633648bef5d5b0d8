using System.Collections.Generic;

namespace XdCxRhDW.Dto
{
    /// <summary>
    /// CPU参估请求
    /// </summary>
    public class CpuCgDto
    {
        /// <summary>
        /// 文件1(相对upload目录或绝对路径)
        /// </summary>
        public string file1 { get; set; }

        /// <summary>
        /// 文件2(相对upload目录或绝对路径)
        /// </summary>
        public string file2 { get; set; }

        /// <summary>
        /// 采样率(Hz)
        /// </summary>
        public double samplingRate { get; set; }

        /// <summary>
        /// 时差中心(μs)
        /// </summary>
        public double dtCenter { get; set; }

        /// <summary>
        /// 时差范围(μs)
        /// </summary>
        public double dtRange { get; set; }

        /// <summary>
        /// 频差范围(Hz)
        /// </summary>
        public double dfRange { get; set; }

        /// <summary>
        /// 起始样点
        /// </summary>
        public long smpStart { get; set; }

        /// <summary>
        /// 样点数(0:到文件末尾,小于1:文件的比例,其它:样点数)
        /// </summary>
        public double smpCount { get; set; }

        /// <summary>
        /// 信噪比门限(dB)
        /// </summary>
        public double snrThreshold { get; set; }
    }

    /// <summary>
    /// CPU多段参估请求
    /// </summary>
    public class CpuCgMultiDto
    {
        public string file1 { get; set; }

        public string file2 { get; set; }

        public double samplingRate { get; set; }

        public double dtCenter { get; set; }

        public double dtRange { get; set; }

        public double dfRange { get; set; }

        public double snrThreshold { get; set; }

        /// <summary>
        /// 各段样点位置
        /// </summary>
        public List<SmpPosition> smpPositions { get; set; }
    }

    /// <summary>
    /// 样点位置
    /// </summary>
    public class SmpPosition
    {
        public long smpStart { get; set; }

        public long smpCount { get; set; }
    }
}
