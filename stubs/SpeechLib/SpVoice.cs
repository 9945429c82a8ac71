// Stand-in for SpeechLib.SpVoice, the COM interop of Windows speech (SAPI 5, sapi.dll)
// that speaks incoming messages. It hands the text to Debian's espeak-ng.
using System;
using System.Diagnostics;

namespace SpeechLib
{
	public enum SpeechVoiceSpeakFlags
	{
		SVSFDefault = 0,
		SVSFlagsAsync = 1
	}

	public class SpVoice
	{
		/// <summary>
		/// Speaks Text with espeak-ng; with SVSFlagsAsync it returns at once, else when done.
		/// </summary>
		public int Speak(string Text, SpeechVoiceSpeakFlags Flags)
		{
			ProcessStartInfo info = new ProcessStartInfo("espeak-ng",
				"-- \"" + Text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
			info.UseShellExecute = false;
			Process process = Process.Start(info);
			if ((Flags & SpeechVoiceSpeakFlags.SVSFlagsAsync) == 0)
				process.WaitForExit();
			process.Dispose();
			return 0;
		}
	}
}
