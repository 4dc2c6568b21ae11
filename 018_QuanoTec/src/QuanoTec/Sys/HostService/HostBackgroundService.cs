/*
 * Runs a heartbeat loop as a hosted background service. Each pass waits 10 seconds and logs a
 * heartbeat to the console and LogHelper, then waits up to 30 more seconds. After that, if
 * AppEnvironment.ExecBackgroundJob allows it, the pass calls JobTool.ExecAllProjectJobOnes with a
 * cached log delegate. The stopping token is kept in a field so that RunSocketBack can end its
 * wait early on shutdown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using QuanoTec.AppTools;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.Sys.HostService
{
	/// <summary>
	/// 后台服务(心跳)
	/// </summary>
	public class HostBackgroundService : BackgroundService
	{
		private DelLogWriter _DelLogWrite2;

		private CancellationToken _stoppingToken;

		private void Log(string msg)
		{
			Console.WriteLine(msg);

			LogHelper.Write(msg);
		}
		private DelLogWriter Log()
		{
			if (_DelLogWrite2 == null)
				_DelLogWrite2 = new DelLogWriter(Log);
			return _DelLogWrite2;
		}
		protected override async Task ExecuteAsync(CancellationToken stoppingToken)
		{
			Log("开启主自动化服务！");
			_stoppingToken = stoppingToken;

			while (!stoppingToken.IsCancellationRequested)
			{
				await Task.Delay(1000 * 10, stoppingToken);
				Log($"心跳检测2[{DateTimeOffset.Now}]" );
				RunSocketBack();
			}
			Log($"心跳检测状态===> 停止");
		}
		private void RunSocketBack()
		{
			// This wait blocks the thread but ends early when stoppingToken is cancelled.
			if (_stoppingToken.WaitHandle.WaitOne(30000))
				return;
			if (!AppEnvironment.ExecBackgroundJob)
				return;
			JobTool jobTool = new JobTool();
			// The jobs run synchronously on the loop's thread, so the next heartbeat waits until
			// they finish.
			jobTool.ExecAllProjectJobOnes(Log());
        }
		private void Log(LogType type, string msg, int level)
		{
			Log(msg);
		}
    }
}
