using System;
using System.IO;
using System.Diagnostics;

namespace SoldeTro.Services
{
	public class LogFileTraceListener : TraceListener
	{
		private string logFileName;
		private DateTime logFileDate;
		private StreamWriter logWriter;
		
		public string LogFileName
		{
			get
			{
				return logFileName;
			}
		}

		private void OpenLogFile()
		{
			if (logWriter != null)
			{
				logWriter.Close();
			}

			try
			{
				// FileShare.Read lets other processes read the log while it is held open for
				// appending.
				FileStream fs = File.Open(logFileName, FileMode.Append, FileAccess.Write, FileShare.Read);
				logWriter = new StreamWriter(fs);

				logWriter.AutoFlush = true; // don't buffer stuff at all

				// get the write date
				FileInfo fileInfo = new FileInfo(logFileName);
				// The file's last write time, not today, decides the rollover date, so a file left
				// from an earlier day is rolled on the next write.
				logFileDate = fileInfo.LastWriteTime;
			}
			catch (Exception)
			{
				logWriter = null;
			}

		}
		public LogFileTraceListener(string LogName)
		{
			logFileName = LogName;
			OpenLogFile();
		}
		
		private String GetLogHeader()
		{			
			return DateTime.Now.ToString("[yyyy/MM/dd HH:mm:ss] ");
		}

		public override void WriteLine(string str)
		{
			CheckLogRollover();
			// enter into the log
			lock (this)
			{
				if (logWriter == null)
				{
					return;
				}
				str = GetLogHeader() + str;
				logWriter.WriteLine(str);
			}
		}

		public override void Write(string str)
		{
			CheckLogRollover();
			lock (this)
			{
				if (logWriter == null)
				{
					return;
				}
				logWriter.Write(str);
			}
		}

		protected void CheckLogRollover()
		{
			// A writer that failed to open is retried on every write, so logging resumes once the
			// file becomes available.
			if (logWriter == null)
			{
				OpenLogFile();
				if( logWriter == null )
				{
					return;
				}
			}

			// we roll the log over on a daily basis

			DateTime now = DateTime.Now;
			// On a new day the current file is renamed to name.yyyyMMdd.log, with .0, .1, ...
			// appended if that name exists, then reopened fresh.
			if (now.Date != logFileDate.Date)
			{
				lock (this)
				{
					// it might have been rolled over by now, but we need to verify
					// that at the other end
					string newFile = String.Format("{0}.{1}.log",
						Path.Combine(Path.GetDirectoryName(logFileName),
									 Path.GetFileNameWithoutExtension(logFileName)),
									 logFileDate.ToString("yyyyMMdd"));
					string noDupFile = newFile;
					
					int iDupeCount = 0;
					while (File.Exists(newFile))
					{
						newFile = noDupFile + "." + iDupeCount++;
					}
					
					logWriter.Close();
					
					// and move this file out of the way; when the move fails the same file is
					// reopened, and the move is tried again on the next write
					try
					{
						File.Move(logFileName, newFile);
					}
					catch (Exception)
					{
					}

					OpenLogFile();
				}
			}
		}

		public override void Flush()
		{
			if (logWriter != null)
			{
				logWriter.Flush();
			}
		}

	}
}
