/*
 * Runs an external CPU cross-correlation executable for one request and turns its console output
 * into a CafResultDto. XcorrStruct carries the parameters. Calc formats them as command-line
 * arguments, starts the process inside a thread-pool task, reads all of standard output, times the
 * run, and parses a flag:dt,df,snr line.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using XdCxRhDW.Dto;

namespace CpuCgServer
{
    /// <summary>
    /// 参估参数
    /// </summary>
    public class XcorrStruct
    {
        public string file1;
        public string file2;
        public double samplingRate;
        public double dtCenter;
        public double dtRange;
        public double dfRange;
        public long smpStart;
        public double smpCount;
        public double snrThreshold;
    }

    /// <summary>
    /// 调用参估程序
    /// </summary>
    public class XcorrUtils
    {
        /// <summary>
        /// 参估计算
        /// </summary>
        public Task<CafResultDto> Calc(XcorrStruct xItem)
        {
            return Task.Run(() =>
            {
                Process cafp = new Process();
                // The leading 1 is the calculation type passed first. The file paths are quoted so
                // that spaces survive, and the sampling rate is truncated to a whole number.
                cafp.StartInfo.Arguments = string.Format("{0} \"{1}\" \"{2}\" {3} {4} {5} {6} {7} {8} {9}",
                    1, xItem.file1, xItem.file2, (long)xItem.samplingRate, xItem.dtCenter, xItem.dtRange, xItem.dfRange,
                    xItem.smpStart, xItem.smpCount, xItem.snrThreshold);
                // A new ProcessStartInfo has an empty WorkingDirectory, so this combines to the
                // relative path AddIns\检测Cpu参估\XcorrCpu.exe.
                cafp.StartInfo.FileName = Path.Combine(cafp.StartInfo.WorkingDirectory, @"AddIns\检测Cpu参估\XcorrCpu.exe");
                cafp.StartInfo.CreateNoWindow = true;
                cafp.StartInfo.RedirectStandardError = false;
                cafp.StartInfo.RedirectStandardOutput = true;
                cafp.StartInfo.UseShellExecute = false;
                Stopwatch watch = Stopwatch.StartNew();
                cafp.Start();
                // Standard output is read to the end before WaitForExit so that the child cannot
                // stall on a full output pipe.
                string outMsg = cafp.StandardOutput.ReadToEnd();
                cafp.WaitForExit();
                watch.Stop();
                cafp.Dispose();
                // tm measures from process start to exit. smplen truncates a fractional smpCount,
                // so 0.5 becomes 0.
                CafResultDto res = new CafResultDto { tm = watch.ElapsedMilliseconds, smpstart = xItem.smpStart, smplen = (long)xItem.smpCount };
                string[] parts = outMsg.Trim().Split(':'); //格式 flag:dt,df,snr
                // Only flag 1 carries values. Output 1:5,1000,12.3 gives dt 5, df 1000 and snr
                // 12.3. For any other flag, dt, df and snr stay null.
                res.flag = Convert.ToInt32(parts[0]);
                if (res.flag == 1)
                {
                    string[] vals = parts[1].Split(',');
                    res.dt = Convert.ToDouble(vals[0], CultureInfo.InvariantCulture);
                    res.df = Convert.ToDouble(vals[1], CultureInfo.InvariantCulture);
                    res.snr = Convert.ToDouble(vals[2], CultureInfo.InvariantCulture);
                }
                return res;
            });
        }
    }
}
