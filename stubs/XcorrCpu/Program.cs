// 厂家 CPU 参估程序 XcorrCpu.exe 的替代实现（stand-in）：对两个 IQ 文件（int16 I/Q 交织，每样点 4 字节）做互模糊函数计算。
// 参数: type file1 file2 fs dtCenter dtRange dfRange [smpStart] smpCount snrThreshold [outFile]，type 3 无 smpStart（从样点 0 开始）。
// 输出: 1:dt,df,snr | 0:（低于门限） | -1:（超出文件范围） | -2:（其它错误）
using System;
using System.Globalization;
using System.IO;
using System.Numerics;

namespace XcorrCpu
{
    static class Program
    {
        static void Main(string[] args)
        {
            try
            {
                Console.WriteLine(Run(args));
            }
            catch (Exception)
            {
                Console.WriteLine("-2:");
            }
        }

        static double Arg(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        static string Run(string[] args)
        {
            int i = args[0] == "3" ? 7 : 8;
            string file1 = args[1], file2 = args[2];
            double fs = Arg(args[3]), dtCenter = Arg(args[4]), dtRange = Arg(args[5]), dfRange = Arg(args[6]);
            long start = i == 7 ? 0 : (long)Arg(args[7]);
            long count = (long)Arg(args[i]);
            double snrThreshold = Arg(args[i + 1]);
            string outFile = args.Length > i + 2 ? args[i + 2] : null;
            long len = Math.Min(new FileInfo(file1).Length, new FileInfo(file2).Length) / 4;
            if (count <= 0 || start < 0 || start + count > len)
                return "-1:";

            int n = (int)count;
            int dMin = (int)Math.Round((dtCenter - dtRange / 2) * 1e-6 * fs);
            int dMax = (int)Math.Round((dtCenter + dtRange / 2) * 1e-6 * fs);
            Complex[] x1 = Read(file1, start, n);
            Complex[] x2 = Read(file2, start + dMin, n + dMax - dMin);
            int m = 1;
            while (m < n) m <<= 1;
            int kMax = Math.Min((int)(dfRange / 2 * m / fs), m / 2 - 1);
            double[] lagPeak = new double[dMax - dMin + 1];
            double sum = 0, peak = -1;
            int peakLag = 0, peakBin = 0;
            for (int d = dMin; d <= dMax; d++)
            {
                Complex[] buf = new Complex[m];
                for (int j = 0; j < n; j++)
                    buf[j] = Complex.Conjugate(x1[j]) * x2[j + d - dMin];
                Fft(buf);
                for (int k = -kMax; k <= kMax; k++)
                {
                    double p = Math.Pow(buf[(k + m) % m].Magnitude, 2);
                    sum += p;
                    lagPeak[d - dMin] = Math.Max(lagPeak[d - dMin], p);
                    if (p > peak)
                    {
                        peak = p;
                        peakLag = d;
                        peakBin = k;
                    }
                }
            }
            double mean = (sum - peak) / (lagPeak.Length * (2 * kMax + 1) - 1);
            double snr = 10 * Math.Log10(peak / mean);
            int flag = snr >= snrThreshold ? 1 : 0;
            if (outFile != null)
            {
                using (StreamWriter w = new StreamWriter(outFile))
                {
                    w.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", (long)fs, flag, peakLag, (float)Math.Sqrt(peak)));
                    for (int d = dMin; d <= dMax; d++)
                        w.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", d, (float)Math.Sqrt(lagPeak[d - dMin]), (float)(10 * Math.Log10(lagPeak[d - dMin] / mean))));
                }
            }
            if (flag == 0)
                return "0:";
            return string.Format(CultureInfo.InvariantCulture, "1:{0},{1},{2}", peakLag / fs * 1e6, peakBin * fs / m, snr);
        }

        /// <summary>
        /// 读取从 start 开始的 count 个样点，文件外的样点为 0
        /// </summary>
        static Complex[] Read(string file, long start, int count)
        {
            Complex[] x = new Complex[count];
            using (BinaryReader br = new BinaryReader(File.OpenRead(file)))
            {
                long len = br.BaseStream.Length / 4;
                long first = Math.Max(start, 0);
                br.BaseStream.Position = Math.Min(first, len) * 4;
                for (long s = first; s < Math.Min(start + count, len); s++)
                    x[s - start] = new Complex(br.ReadInt16(), br.ReadInt16());
            }
            return x;
        }

        /// <summary>
        /// 原位基2快速傅里叶变换
        /// </summary>
        static void Fft(Complex[] a)
        {
            int n = a.Length;
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                    j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    Complex t = a[i];
                    a[i] = a[j];
                    a[j] = t;
                }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                Complex w = Complex.FromPolarCoordinates(1, -2 * Math.PI / len);
                for (int i = 0; i < n; i += len)
                {
                    Complex u = 1;
                    for (int k = 0; k < len / 2; k++)
                    {
                        Complex v = a[i + k + len / 2] * u;
                        a[i + k + len / 2] = a[i + k] - v;
                        a[i + k] += v;
                        u *= w;
                    }
                }
            }
        }
    }
}
