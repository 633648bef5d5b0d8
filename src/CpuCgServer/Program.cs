/*
 * Hosts the Web API in a console process: Main logs to the console, reads the listen address from
 * the ServerUrl app setting, maps routes with Register, opens the self-hosted server and then
 * blocks forever so it keeps serving.
 */
using Serilog;
using System.Configuration;
using System.Threading;
using System.Web.Http;
using System.Web.Http.SelfHost;

namespace CpuCgServer
{
    public static class Program
    {
        static void Main()
        {
            Log.Logger = new LoggerConfiguration().WriteTo.Console().CreateLogger();
            string url = ConfigurationManager.AppSettings["ServerUrl"];
            var config = new HttpSelfHostConfiguration(url);
            Register(config);
            using (var server = new HttpSelfHostServer(config))
            {
                server.OpenAsync().Wait();
                Log.Information("CPU参估服务已启动:{Url}", url);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        /// <summary>
        /// 注册路由
        /// </summary>
        public static void Register(HttpConfiguration config)
        {
            // The action is part of the route, so callers post to paths such as api/CpuCg/Calc
            // instead of having the HTTP verb pick the action.
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{action}");
        }
    }
}
