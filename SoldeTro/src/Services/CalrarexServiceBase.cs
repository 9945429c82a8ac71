using System;
using System.Threading;
using System.Diagnostics;
using System.ServiceProcess;
using System.ComponentModel;
using System.Resources;
using Microsoft.Win32;

namespace SoldeTro.Services
{
	public class CalrarexServiceBase : System.ServiceProcess.ServiceBase
	{
		protected ResourceManager StringResource;
		protected string defaultServiceName;

		/// <summary>
		/// This is the stringtable. If the service have more than one language.
		/// This function should be override and load a different string table.
		/// </summary>
		protected virtual string LoadString(string Identifier)
		{
			return StringResource.GetString(Identifier);
		}
		
		protected string BaseKey = "Software\\Calrarex Technologies International Inc.\\SMS Office\\";
		public ManualResetEvent StopRequestedEvent = new ManualResetEvent(false);
		public ManualResetEvent NewSettingsEvent = new ManualResetEvent(false);
		protected Thread serviceThread;
		protected CalrarexServiceRegistry serviceRegistry;
		private System.ComponentModel.Container components = null;

		protected string logFileName;

		public CalrarexServiceBase ()
		{
		}

		public virtual void OnInit(string [] args)
		{
		}

		public void ServiceMain(string[] args) 
		{
            bool bDebugging = false;

			string defaultRegKey = null;

			// parse the command line
			for (int i = 0; i < args.Length; i++)
			{
				// look for the regkey
				if (args[i] == "-n") // registry key name
				{
					++i; // skip over
					defaultRegKey = args[i];
				}
				if (args[i] == "-d") // debug mode
				{
					bDebugging = true;
				}
				// "-break" blocks, polling once a second, until a debugger attaches.
				if (args[i] == "-break")
				{
					Debugger.Launch();
					while (!Debugger.IsAttached)
					{
						Thread.Sleep(1000);
					}
					Debugger.Break();
				}
			}

			//Check if the service have been run before, else add it.
			if (EventLog.SourceExists(defaultRegKey) == false)
				EventLog.CreateEventSource(defaultRegKey, "Application");

			EventLog.Source = defaultRegKey;

			// load the registry info.
			try
			{
				serviceRegistry = new CalrarexServiceRegistry(BaseKey, defaultRegKey);

				// loaded. set up the logging
				this.logFileName = serviceRegistry.LogFile;
				this.ServiceName = serviceRegistry.ServiceName;
			}
			catch (Exception ex)
			{
				EventLog.WriteEntry(String.Format("Service {0} registry settings are missing ({1}).", defaultRegKey, ex.Message));
				return;
			}
			
			// Opens the log file. 
			try
			{
				Trace.Listeners.Add(new LogFileTraceListener(this.logFileName));
				Trace.AutoFlush = true;
				Trace.WriteLine("Log file opened.");
			}
			catch (Exception ex)
			{
				EventLog.WriteEntry(String.Format("Error opening log file {0}: {1}.", this.logFileName, ex.Message));
				return;
			}

			// first call our overridable start method
			try
			{
				OnInit(args);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("Exception in OnInit: " + ex.Message);
				return;
			}

			// In debug mode OnStart runs directly on this thread instead of through the service
			// control manager.
			if (bDebugging)
			{
				// this is a debugging thing
				this.OnStart(args);
				return;
			}

			// just do the normal call and run the service
			ServiceBase.Run(this);
		}

		protected virtual void OnNewSettings()
		{
			NewSettingsEvent.Set();
		}

		protected override void OnCustomCommand(int command)
		{
			switch (command)
			{
				// Custom command 128 asks the service to reload its settings; commands below 128
				// are reserved by Windows.
				case 128: // we got some new settings
				{
					OnNewSettings();
					break;
				}
				default:
				{
					Trace.WriteLine(String.Format("Received unrecognized custom command {0}", command));
					break;
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnStart(string[] args)
		{
			// allow our base service to do whatever it does on start
			base.OnStart (args);
		}

		protected override void OnStop()
		{
			// we need to signal the service that it should plan on
			// stopping.
			
			if (serviceThread != null)
			{
				// The event tells serviceThread to finish; Join blocks the stop until it exits,
				// and Reset lets a later start wait on it again.
				StopRequestedEvent.Set();
				
				// This is just a work around for the lack of a signal.
				serviceThread.Join();
				
				StopRequestedEvent.Reset();
			}
			
			base.OnStop();
		}


	}
}
