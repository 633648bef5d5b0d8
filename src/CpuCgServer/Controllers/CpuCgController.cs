/*
 * Handles HTTP POST requests that estimate cross-correlation parameters on the CPU for two sample
 * files, and returns the data behind their plot. Calc and MultiCalc copy request fields into an
 * XcorrStruct and await XcorrUtils.Calc, then turn its numeric flag into an AjaxResult. MultiCalc
 * repeats this for each sample window, reusing one XcorrStruct. DrawImage instead runs the
 * external XcorrCpu.exe on a worker thread and turns each row of the text file it writes into an
 * ImageResultDto. All three actions first pass both file paths through GetLocalFile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Web.Http;
using XdCxRhDW.Dto;
using XdCxRhDW.WebApi;

namespace CpuCgServer.Controllers
{
    /// <summary>
    /// Derives from BaseController, whose GetLocalFile, Success and Error helpers every action here
    /// calls.
    /// </summary>
    public class CpuCgController : BaseController
    {
        /// <summary>
        /// CPU参估
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<AjaxResult<CpuCgResDto>> Calc(CpuCgDto dto)
        {
            dto.file1 = GetLocalFile(dto.file1);
            dto.file2 = GetLocalFile(dto.file2);
            XcorrStruct xItem = new XcorrStruct();
            xItem.file1 = dto.file1;
            xItem.file2 = dto.file2;
            xItem.samplingRate = dto.samplingRate;
            xItem.dtCenter = dto.dtCenter;
            xItem.dtRange = dto.dtRange;
            xItem.dfRange = dto.dfRange;
            FileInfo fi1 = new FileInfo(dto.file1);
            FileInfo fi2 = new FileInfo(dto.file2);
            // Sample count of the shorter file, at 4 bytes per sample; files of 4,000,000 and
            // 8,000,000 bytes give 1,000,000.
            long totalsamp = fi1.Length < fi2.Length ? fi1.Length / 4 : fi2.Length / 4;
            // A smpCount of 0 means "from smpStart to the end", and a value strictly between 0 and
            // 1 is a fraction of the whole file, not of what remains after smpStart. Anything
            // else, 1 or more or negative, is used unchanged. With totalsamp 1,000,000 and
            // smpStart 200,000, a count of 0 gives 800,000 and 0.25 gives 250,000.
            if (dto.smpCount == 0)
            {
                xItem.smpCount = totalsamp - dto.smpStart; //预估值
            }
            else if (dto.smpCount > 0 && dto.smpCount < 1)
            {
                xItem.smpCount = (long)(totalsamp * dto.smpCount);
            }
            else
            {
                xItem.smpCount = dto.smpCount;
            }
            xItem.smpStart = dto.smpStart;
            xItem.snrThreshold = dto.snrThreshold;
            CpuCgResDto resDto = new CpuCgResDto();
            try
            {
                XcorrUtils xcorr = new XcorrUtils();
                CafResultDto result = await xcorr.Calc(xItem);
                // Negative flags end the request with an Error result: -2 for an internal
                // calculation error, -1 when the samples needed lie outside the file.
                if (result.flag == -2)
                {
                    Serilog.Log.Error("参估计算内部错误!");
                    return Error<CpuCgResDto>("参估计算内部错误!");
                }
                else if (result.flag == -1)
                {
                    Serilog.Log.Error("参估计算所需数据超出文件范围!");
                    return Error<CpuCgResDto>("参估计算所需数据超出文件范围!");
                }
                // Time and the sample window reported back come from the result, not from the
                // request.
                resDto.TimeMs = result.tm;
                resDto.Smpstart = result.smpstart;
                resDto.Smplen = result.smplen;
                // Only flag 1 fills Dt, Df and Snr. Any other non-negative flag still returns
                // success, with those three left at their defaults.
                if (result.flag == 1)
                {
                    resDto.Dt = result.dt.Value;
                    resDto.Df = result.df.Value;
                    resDto.Snr = result.snr.Value;
                }
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "执行CPU参估异常");
                return Error<CpuCgResDto>("执行CPU参估异常");
            }
            return Success(resDto, "请求成功！");
        }

        /// <summary>
        /// CPU参估
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<AjaxResult<List<CpuCgResDto>>> MultiCalc(CpuCgMultiDto dto)
        {
            dto.file1 = GetLocalFile(dto.file1);
            dto.file2 = GetLocalFile(dto.file2);
            XcorrStruct xItem = new XcorrStruct();
            xItem.file1 = dto.file1;
            xItem.file2 = dto.file2;
            xItem.samplingRate = dto.samplingRate;
            xItem.dtCenter = dto.dtCenter;
            xItem.dtRange = dto.dtRange;
            xItem.dfRange = dto.dfRange;
            // Fields common to every window are set once; only smpStart and smpCount change per
            // iteration.
            xItem.snrThreshold = dto.snrThreshold;
            List<CpuCgResDto> resDtos = new List<CpuCgResDto>();
            // Every window adds an entry to the list, in request order. Failed windows carry Dt,
            // Df and Snr of 0, and the response is a success even if all of them fail.
            foreach (SmpPosition smpItem in dto.smpPositions)
            {
                XcorrUtils xcorr = new XcorrUtils();
                xItem.smpStart = smpItem.smpStart;
                // smpCount is taken as given; the zero and fraction rules used by Calc are not
                // applied here.
                xItem.smpCount = smpItem.smpCount;
                CpuCgResDto resDto = new CpuCgResDto();
                // Smpstart and Smplen echo the requested window rather than values from the
                // result, unlike Calc.
                resDto.Smpstart = xItem.smpStart;
                resDto.Smplen = (long)xItem.smpCount;
                try
                {
                    CafResultDto result = await xcorr.Calc(xItem);
                    if (result.flag == -2)
                    {
                        resDto.Dt = 0;
                        resDto.Df = 0;
                        resDto.Snr = 0;
                        resDtos.Add(resDto);
                        Serilog.Log.Error("参估计算内部错误!");
                        continue;
                    }
                    else if (result.flag == -1)
                    {
                        resDto.Dt = 0;
                        resDto.Df = 0;
                        resDto.Snr = 0;
                        resDtos.Add(resDto);
                        Serilog.Log.Error("参估计算所需数据超出文件范围!");
                        continue;
                    }
                    // TimeMs is set only for non-negative flags; error entries keep its default.
                    resDto.TimeMs = result.tm;
                    if (result.flag == 1)
                    {
                        resDto.Dt = result.dt.Value;
                        resDto.Df = result.df.Value;
                        resDto.Snr = result.snr.Value;
                        resDtos.Add(resDto);
                    }
                    else
                    {
                        resDto.Dt = 0;
                        resDto.Df = 0;
                        resDto.Snr = 0;
                        resDtos.Add(resDto);
                    }
                }
                catch (Exception ex)
                {
                    resDto.Dt = 0;
                    resDto.Df = 0;
                    resDto.Snr = 0;
                    resDtos.Add(resDto);
                    Serilog.Log.Error(ex, "执行CPU参估异常");
                    continue;
                }
            }
            return Success(resDtos, "请求成功！");
        }
        /// <summary>
        /// CPU参估画图
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<AjaxResult<List<ImageResultDto>>> DrawImage(CpuCgDto dto)
        {
            Process cafp = new Process();
            List<ImageResultDto> list = new List<ImageResultDto>();
            dto.file1 = GetLocalFile(dto.file1);
            dto.file2 = GetLocalFile(dto.file2);
            // The Process is created outside Task.Run, and the using block disposes it once the
            // worker finishes.
            using (cafp) await Task.Run(() =>
            {
                FileInfo fi1 = new FileInfo(dto.file1);
                FileInfo fi2 = new FileInfo(dto.file2);
                long totalsamp = fi1.Length < fi2.Length ? fi1.Length / 4 : fi2.Length / 4;
                // Same smpCount rules as Calc, but written back into dto; a count of 1 or more, or
                // a negative one, is left as it is.
                if (dto.smpCount == 0)
                {
                    dto.smpCount = totalsamp - dto.smpStart; //预估值
                }
                else if (dto.smpCount > 0 && dto.smpCount < 1)
                {
                    dto.smpCount = (long)(totalsamp * dto.smpCount);
                }

                // A new GUID in the name gives each request its own output file in the application
                // base directory.
                string OutFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CgImag" + Guid.NewGuid().ToString("N") + ".txt");

                // Mode 1 passes smpStart to the tool. When smpStart is 0, mode 3 is used and the
                // start argument is left out of the command line.
                int type = 1;
                if (dto.smpStart == 0)
                {
                    type = 3;
                    cafp.StartInfo.Arguments = string.Format("{0} \"{1}\" \"{2}\" {3} {4} {5} {6} {7} {8} {9}",
                        type, dto.file1, dto.file2, (long)dto.samplingRate, dto.dtCenter, dto.dtRange, dto.dfRange,
                        dto.smpCount, dto.snrThreshold, OutFileName);
                }
                else
                {
                    // Smallest start allowed is half of dtRange, divided by 1,000,000 and
                    // multiplied by samplingRate. For example, dtRange 50,000 at samplingRate
                    // 1,000,000 gives 25,000, so a smpStart of 1,000 is raised to 25,000.
                    double minst = (dto.dtRange / 2.0 / 1000000) * dto.samplingRate;
                    if (dto.smpStart < minst)
                    {
                        dto.smpStart = (long)minst;
                    }
                    cafp.StartInfo.Arguments = string.Format("{0} \"{1}\" \"{2}\" {3} {4} {5} {6} {7} {8} {9} {10}",
                        type, dto.file1, dto.file2, (long)dto.samplingRate, dto.dtCenter, dto.dtRange, dto.dfRange,
                        dto.smpStart, dto.smpCount, dto.snrThreshold, OutFileName);
                }                
                cafp.StartInfo.FileName = Path.Combine(cafp.StartInfo.WorkingDirectory, @"AddIns\检测Cpu参估\XcorrCpu.exe");
                cafp.StartInfo.CreateNoWindow = true;
                cafp.StartInfo.RedirectStandardError = false;
                cafp.StartInfo.RedirectStandardOutput = true;
                cafp.StartInfo.UseShellExecute = false;
                cafp.Start();
                // Standard output is read to the end before WaitForExit, so a child that fills the
                // pipe cannot stall while the parent waits for it to exit.
                string outMsg = cafp.StandardOutput.ReadToEnd();
                cafp.WaitForExit();
                // Points are read only when the tool's output starts with "1:" and the result file
                // exists. Otherwise the list stays empty and the action still returns success.
                if (outMsg.StartsWith("1:") && File.Exists(OutFileName))
                {
                    string[] datas = File.ReadAllLines(OutFileName);
                    // The first line is a header, so a file holding only that line yields no
                    // points.
                    if (datas.Length > 1)
                    {
                        string[] message = datas[0].Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries); //第一行包含：Fs;Flag;Xmax;Ymax
                        int Fs = Convert.ToInt32(message[0]);
                        int Flag = Convert.ToInt32(message[1]);
                        int Xmax = Convert.ToInt32(message[2]);
                        float Ymax = Convert.ToSingle(message[3]);
                        // Each later line holds X, Y and Snr, and the four header values are
                        // copied onto every point.
                        for (int i = 1; i < datas.Length; i++)
                        {
                            string[] cgs = datas[i].Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            ImageResultDto resDto = new ImageResultDto { FsHz = Fs, XFlag = Flag, XMax = Xmax, YMax = Ymax };
                            resDto.XValue = Convert.ToInt32(cgs[0]);
                            resDto.YValue = Convert.ToSingle(cgs[1]);
                            resDto.Snr = Convert.ToSingle(cgs[2]);
                            list.Add(resDto);
                        }
                    }
                }
                // File.Delete does not throw for a missing file, so this line also runs when the
                // tool wrote nothing.
                File.Delete(OutFileName);
            });
            return Success(list, "请求成功！");
        }
    }
}
