/*
 * Gives Web API controllers a common reply envelope: AjaxResult<T> carries a code, a message and a
 * payload. BaseController builds success replies (code 200) and error replies (code 0, data left
 * at its default), and resolves file names under the upload folder.
 */
using System;
using System.IO;
using System.Web.Http;

namespace XdCxRhDW.WebApi
{
    /// <summary>
    /// 接口返回结果
    /// </summary>
    public class AjaxResult<T>
    {
        /// <summary>
        /// 状态码(200:成功 0:失败)
        /// </summary>
        public int code { get; set; }

        public string msg { get; set; }

        public T data { get; set; }
    }

    /// <summary>
    /// 控制器基类
    /// </summary>
    public abstract class BaseController : ApiController
    {
        /// <summary>
        /// 获取本地文件路径(相对路径位于程序目录的upload下)
        /// </summary>
        protected string GetLocalFile(string file)
        {
            // Path.Combine returns file unchanged when it is rooted, so an absolute path skips the
            // upload folder, while a.dat becomes the base directory plus upload\a.dat.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "upload", file);
        }

        protected AjaxResult<T> Success<T>(T data, string msg)
        {
            return new AjaxResult<T> { code = 200, msg = msg, data = data };
        }

        protected AjaxResult<T> Error<T>(string msg)
        {
            return new AjaxResult<T> { code = 0, msg = msg };
        }
    }
}
