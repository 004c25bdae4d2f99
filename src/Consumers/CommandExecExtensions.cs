/*
 * Sends the queued MediatR requests of a CommandExecModel one at a time, logging each outcome and
 * optionally pausing between sends. ExecCommands takes a snapshot of the queue, clears it, and
 * passes each request to ExecCommand. ExecCommand fills in any unset model settings, blocks on the
 * send, routes exceptions to OnMessage, and logs the response stored for the result's type.
 */
using System;
using System.Threading;
using System.Linq;
using MediatR;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;
using DRADANOR.LibDomain.Loggers;

namespace DRADANOR.LibDomain.Consumers
{
public static class CommandExecExtensions
{

	private static int _buffer = 50;

	private static int _wait = 0;

	static CommandExecExtensions()
	{

		var valBuff = "sinc:buffer".GetConfigValue();

		// When a key is missing the built-in defaults stay: a buffer of 50 and no wait.
		_buffer = valBuff == null ? _buffer : valBuff.ToInt();

		var valWait = "sinc:wait".GetConfigValue();

		_wait = valWait == null ? _wait : valWait.ToInt();
	}

	public static bool ExecCommands(this CommandExecModel model)
	{
		if (model.Commands?.Any() != true) return false;

		// A Buffer of 0 flushes whatever is queued. With Buffer 50 and 30 queued commands, this
		// returns false and the commands stay queued.
		if (model.Buffer != 0)
		{
			if (model.Commands.Count < model.Buffer) return false;
		} 

		// The copy is taken before Clear, so the loop runs over a fixed set while the shared list
		// is already empty.
		var commands = model.Commands.ToArray();

		model.Commands.Clear();


		commands.ForEachArray(command => model.ExecCommand(command));


		return true;
	}

	public static bool ExecCommand(this CommandExecModel model, IBaseRequest command)
	{

		if (model.OnMessage == null) model.WithOnMessage(ex => ex.SetMessage());

		// The default is applied only here, after ExecCommands has checked Buffer. A model
		// starting at 0 therefore flushes on its first call and uses the threshold on later calls.
		if (model.Buffer == 0) model.WithBuffer(_buffer);

		if (model.Wait == 0) model.WithWait(_wait);

		try
		{
			// Result blocks this thread, and handler failures arrive wrapped in an
			// AggregateException.
			var response = model.Mediator.Send(command).Result;

			command.GetResultLogger(response.GetResponseModel());
		}
		catch(Exception ex)
		{
			model.OnMessage(ex);
		}

		if (model.Wait != 0)
		{
			Thread.Sleep(model.Wait);
		}


		return true;
	}

	public static void SetMessage(this Exception ex)
	{
		Logger.Erro("Erro na requisicao", ex: ex);
	}

	public static void GetResultLogger(this object command, IConsumerResp result)
	{
		// An error is logged only when a stored response exists and its status fails IsExecute. A
		// missing response is logged as info.
		var loggerType = result != null && !result.StatusCode.IsExecute() ? LoggerType.Erro : LoggerType.Info;

		Logger.LogTipo(loggerType, $"[{command.GetType().Name}] command {command.GetJson()} / result {result?.GetJson()}");
	}


}

}
