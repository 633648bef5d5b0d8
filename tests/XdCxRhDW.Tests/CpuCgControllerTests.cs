/*
 * Tests the CpuCg Web API end to end. A static constructor writes two synthetic IQ files into the
 * upload folder. Each test then posts a DTO through an in-memory HttpServer that uses the same
 * routes as the real server, and checks the decoded AjaxResult. File b is file a delayed by 5
 * samples and shifted by 1000 Hz, so Calc, MultiCalc and DrawImage must recover that delay and
 * shift, report the window sizes, and flag windows that are below threshold or past the file end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Numerics;
using System.Threading.Tasks;
using System.Web.Http;
using XdCxRhDW.Dto;
using XdCxRhDW.WebApi;
using Xunit;

namespace XdCxRhDW.Tests
{
    public class CpuCgControllerTests
    {
        const int Length = 8192, Delay = 5;
        /// <summary>
        /// Bin is one FFT bin at the full file length, 1e6 / 8192 ≈ 122 Hz, and it bounds the
        /// frequency error the tests accept.
        /// </summary>
        const double Fs = 1e6, Shift = 1000, Bin = Fs / Length;

        /// <summary>
        /// 写入两个 IQ 文件：文件2为文件1延迟 Delay 个样点并频移 Shift Hz
        /// </summary>
        static CpuCgControllerTests()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "upload");
            Directory.CreateDirectory(dir);
            // A fixed seed gives the same samples, and so the same expected peaks, on every run.
            Random rnd = new Random(1);
            Complex[] x = new Complex[Length];
            for (int n = 0; n < Length; n++)
                x[n] = new Complex(rnd.Next(-3000, 3000), rnd.Next(-3000, 3000));
            using (BinaryWriter w1 = new BinaryWriter(File.Create(Path.Combine(dir, "a.dat"))))
            using (BinaryWriter w2 = new BinaryWriter(File.Create(Path.Combine(dir, "b.dat"))))
            {
                for (int n = 0; n < Length; n++)
                {
                    // The first Delay samples of file 2 are zero. The phase turns at Shift Hz over
                    // the absolute sample index, and magnitudes up to about 3000·√2 still fit in a
                    // short.
                    Complex y = n < Delay ? 0 : x[n - Delay] * Complex.FromPolarCoordinates(1, 2 * Math.PI * Shift * n / Fs);
                    w1.Write((short)x[n].Real);
                    w1.Write((short)x[n].Imaginary);
                    w2.Write((short)Math.Round(y.Real));
                    w2.Write((short)Math.Round(y.Imaginary));
                }
            }
        }

        static T Post<T>(string action, object dto)
        {
            HttpConfiguration config = new HttpConfiguration();
            CpuCgServer.Program.Register(config);
            // Using HttpServer as the client's handler runs the whole pipeline in memory without
            // opening a port.
            using (HttpClient client = new HttpClient(new HttpServer(config)))
            {
                HttpResponseMessage res = client.PostAsJsonAsync("http://localhost/api/CpuCg/" + action, dto).Result;
                return res.Content.ReadAsAsync<T>().Result;
            }
        }

        static CpuCgDto Dto(long smpStart, double smpCount, double snrThreshold = 10)
        {
            // A dtRange of 20 μs centred on 0 at 1 MHz spans lags −10 to 10, which gives the 21
            // points the DrawImage test expects. A dfRange of 4000 Hz covers the 1000 Hz shift.
            return new CpuCgDto { file1 = "a.dat", file2 = "b.dat", samplingRate = Fs, dtCenter = 0, dtRange = 20, dfRange = 4000, smpStart = smpStart, smpCount = smpCount, snrThreshold = snrThreshold };
        }

        static void AssertFound(CpuCgResDto r)
        {
            // Dt is in microseconds and one sample at 1 MHz is 1 μs, so a 5-sample delay must read
            // between 4 and 6.
            Assert.InRange(r.Dt, Delay - 1, Delay + 1);
            Assert.InRange(r.Df, Shift - Bin, Shift + Bin);
        }

        /// <summary>
        /// Covers the three smpCount modes: a fraction below 1 of the file (0.5 gives 4096), 0 for
        /// up to the file end (8192 − 100 = 8092), and a plain count of 2048.
        /// </summary>
        [Theory]
        [InlineData(0, 0.5, Length / 2)]
        [InlineData(100, 0, Length - 100)]
        [InlineData(100, 2048, 2048)]
        public void Calc_FindsDelayAndShift(long smpStart, double smpCount, long smplen)
        {
            AjaxResult<CpuCgResDto> r = Post<AjaxResult<CpuCgResDto>>("Calc", Dto(smpStart, smpCount));
            Assert.Equal(200, r.code);
            AssertFound(r.data);
            Assert.Equal(smpStart, r.data.Smpstart);
            Assert.Equal(smplen, r.data.Smplen);
        }

        [Fact]
        public void Calc_BelowThresholdOrOutOfFile()
        {
            // A 100 dB threshold cannot be met, yet the reply still has code 200 and simply
            // carries Dt 0.
            AjaxResult<CpuCgResDto> low = Post<AjaxResult<CpuCgResDto>>("Calc", Dto(0, 0, 100));
            Assert.Equal(200, low.code);
            Assert.Equal(0, low.data.Dt);
            // Samples 8000 to 9000 run past the 8192-sample file end, which comes back as code 0
            // with the out-of-range message.
            AjaxResult<CpuCgResDto> outside = Post<AjaxResult<CpuCgResDto>>("Calc", Dto(8000, 1000));
            Assert.Equal(0, outside.code);
            Assert.Equal("参估计算所需数据超出文件范围!", outside.msg);
        }

        [Fact]
        public void MultiCalc_GivesZerosForBadWindow()
        {
            CpuCgMultiDto dto = new CpuCgMultiDto { file1 = "a.dat", file2 = "b.dat", samplingRate = Fs, dtCenter = 0, dtRange = 20, dfRange = 4000, snrThreshold = 10 };
            // The second window overruns the file, but MultiCalc still returns one entry per
            // window and fills that one with zeros.
            dto.smpPositions = new List<SmpPosition> { new SmpPosition { smpStart = 0, smpCount = 4096 }, new SmpPosition { smpStart = 8000, smpCount = 1000 } };
            List<CpuCgResDto> r = Post<AjaxResult<List<CpuCgResDto>>>("MultiCalc", dto).data;
            Assert.Equal(2, r.Count);
            AssertFound(r[0]);
            Assert.Equal(0, r[1].Dt);
            Assert.Equal(0, r[1].Df);
        }

        [Fact]
        public void DrawImage_PeaksAtDelay()
        {
            List<ImageResultDto> r = Post<AjaxResult<List<ImageResultDto>>>("DrawImage", Dto(0, 0)).data;
            Assert.Equal(21, r.Count);
            // Every point repeats the overall peak lag in XMax, and the point whose YValue equals
            // YMax lies at that lag.
            Assert.All(r, p => Assert.Equal(Delay, p.XMax));
            Assert.Equal(Delay, r.Find(p => p.YValue == p.YMax).XValue);
        }

        [Fact]
        public async Task DrawImage_ConcurrentRequestsKeepOwnResults()
        {
            // Each request uses its own dtCenter, so the first returned lag, centre − 10, shows
            // whose results came back. Crossed results between concurrent requests would break the
            // match. Threshold 0 keeps the result from depending on the SNR.
            int[] centers = { 0, 30, 60, 90, 120, 150, 180, 210 };
            List<ImageResultDto>[] results = await Task.WhenAll(Array.ConvertAll(centers, dtCenter =>
            {
                CpuCgDto dto = Dto(0, 0, 0);
                dto.dtCenter = dtCenter;
                return Task.Run(() => Post<AjaxResult<List<ImageResultDto>>>("DrawImage", dto).data);
            }));
            for (int i = 0; i < centers.Length; i++)
                Assert.Equal(centers[i] - 10, results[i][0].XValue);
        }
    }
}
