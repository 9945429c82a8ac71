using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using SoldeTro.Services;
using Xunit;

namespace SoldeTroTests
{
	// Each test has its own registry key (a new name under BaseKey in Registry.LocalMachine),
	// folder, and Mono event log (MONO_EVENTLOG_TYPE=local:<folder>); the tests of this class run
	// one at a time, so the event log setting is theirs while they run.
	public class ServiceTests : IDisposable
	{
		class Service : CalrarexServiceBase
		{
			public string[] InitArgs;
			public bool ThreadEnded;
			public string Key { get { return BaseKey; } }

			public override void OnInit(string[] args)
			{
				InitArgs = args;
			}

			protected override void OnStart(string[] args)
			{
				serviceThread = new Thread(() => { StopRequestedEvent.WaitOne(); Thread.Sleep(200); ThreadEnded = true; });
				serviceThread.Start();
			}

			public void Command(int command)
			{
				OnCustomCommand(command);
			}
		}

		string dir = Path.Combine(Path.GetTempPath(), "soldetro-tests-" + Guid.NewGuid().ToString("N"));
		string name = "SoldeTroTests" + Guid.NewGuid().ToString("N");
		string log;
		Service service;

		public ServiceTests()
		{
			Directory.CreateDirectory(dir);
			log = Path.Combine(dir, "svc.log");
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(dir, "events"));
			service = new Service();
		}

		public void Dispose()
		{
			if (service.InitArgs != null)
			{
				service.Stop();
			}
			foreach (LogFileTraceListener l in Trace.Listeners.OfType<LogFileTraceListener>().Where(l => l.LogFileName == log).ToArray())
			{
				Trace.Listeners.Remove(l);
			}
			Registry.LocalMachine.DeleteSubKeyTree(service.Key + name, false);
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
			Directory.Delete(dir, true);
		}

		void Start(params string[] settings)
		{
			RegistryKey key = Registry.LocalMachine.CreateSubKey(service.Key + name);
			for (int i = 0; i < settings.Length; i += 2)
			{
				key.SetValue(settings[i], settings[i + 1]);
			}
			key.Close();
			service.ServiceMain(new string[] { "-n", name, "-d" });
		}

		static string Read(string path)
		{
			using (StreamReader r = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			{
				return r.ReadToEnd();
			}
		}

		// -n NAME -d reads the service's registry key, opens its log, runs OnInit and
		// OnStart; command 128 raises NewSettingsEvent; stopping waits for the service thread.
		[Fact]
		public void ServiceMainStartsFromItsRegistryKeyAndStopWaitsForTheThread()
		{
			Start("LogFile", log, "ServiceName", "SoldeTro Test");
			Assert.Equal("SoldeTro Test", service.ServiceName);
			Assert.Equal(new string[] { "-n", name, "-d" }, service.InitArgs);
			Assert.Contains("] Log file opened.", Read(log));

			service.Command(128);
			Assert.True(service.NewSettingsEvent.WaitOne(0));
			service.Stop();
			Assert.True(service.ThreadEnded);
		}

		[Fact]
		public void OtherCustomCommandsAreOnlyLogged()
		{
			Start("LogFile", log, "ServiceName", "SoldeTro Test");
			service.Command(129);
			Assert.False(service.NewSettingsEvent.WaitOne(0));
			Assert.Contains("] Received unrecognized custom command 129", Read(log));
		}

		// With no key, or a key that lacks a value, ServiceMain writes the event log entry and
		// returns before the log file and OnInit.
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ServiceMainReportsMissingSettingsAndReturns(bool key)
		{
			if (key)
			{
				Start("LogFile", log);
			}
			else
			{
				service.ServiceMain(new string[] { "-n", name, "-d" });
			}
			Assert.Null(service.InitArgs);
			Assert.False(File.Exists(log));
			EventLogEntry entry = new EventLog("Application").Entries.Cast<EventLogEntry>().Single(e => e.Source == name);
			Assert.StartsWith("Service " + name + " registry settings are missing", entry.Message);
		}

		// On the first write of a new day the log moves to name.yyyyMMdd.log (its last write's
		// day), or name.yyyyMMdd.log.0 when that is taken, and a new log starts.
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void LogRollsOverToTheDayOfItsLastWrite(bool taken)
		{
			File.WriteAllText(log, "old\n");
			DateTime yesterday = DateTime.Now.AddDays(-1);
			File.SetLastWriteTime(log, yesterday);
			string rolled = Path.Combine(dir, "svc." + yesterday.ToString("yyyyMMdd") + ".log");
			if (taken)
			{
				File.WriteAllText(rolled, "taken\n");
			}

			new LogFileTraceListener(log).WriteLine("new");
			Assert.Equal("old\n", File.ReadAllText(taken ? rolled + ".0" : rolled));
			Assert.EndsWith("] new" + Environment.NewLine, Read(log));
			Assert.DoesNotContain("old", Read(log));
		}

		// A rollover that can't move the log (a folder holds the day's name) goes on in the same file.
		[Fact]
		public void LogKeepsWritingWhenTheRolloverCannotMoveIt()
		{
			File.WriteAllText(log, "old\n");
			DateTime yesterday = DateTime.Now.AddDays(-1);
			File.SetLastWriteTime(log, yesterday);
			Directory.CreateDirectory(Path.Combine(dir, "svc." + yesterday.ToString("yyyyMMdd") + ".log"));

			LogFileTraceListener listener = new LogFileTraceListener(log);
			listener.WriteLine("new");
			listener.WriteLine("newer");
			Assert.StartsWith("old\n", Read(log));
			Assert.Contains("] new" + Environment.NewLine, Read(log));
			Assert.EndsWith("] newer" + Environment.NewLine, Read(log));
		}
	}
}
