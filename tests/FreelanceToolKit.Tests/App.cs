/*
 * Starts the app's assembly under dotnet as a child process with both job-site URLs aimed at one
 * loopback port, writes commands to its standard input and gathers its standard output, which
 * WaitFor searches with a regular expression.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using FreelanceToolKit.BL;
using Xunit;

namespace FreelanceToolKit.Tests
{
	// The app as the device runs it: typed commands in, screens out.
	class App : IDisposable
	{
		readonly Process process;
		readonly StringBuilder output = new StringBuilder();

		public App(int jobSitesPort = 0)
		{
			var start = new ProcessStartInfo("dotnet", typeof(Job).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
			start.Environment["ELANCE_API_URL"] = start.Environment["ODESK_API_URL"] = "http://127.0.0.1:" + jobSitesPort;
			// Keeps culture-dependent formatting in the app on the invariant culture, which the
			// screens the tests expect are written in.
			start.Environment["DOTNET_SYSTEM_GLOBALIZATION_INVARIANT"] = "1";
			process = Process.Start(start);
			// The handler runs on a reader thread, hence the lock it shares with WaitFor.
			process.OutputDataReceived += (sender, e) => { lock (output) output.Append(e.Data + "\n"); };
			process.BeginOutputReadLine();
		}

		public void Send(params string[] commands)
		{
			foreach (var command in commands)
				process.StandardInput.WriteLine(command);
		}

		public string WaitFor(string pattern)
		{
			Match match = null;
			// Rematches all output so far on every poll, so ^ anchors at the app's first printed
			// line; the test fails after 60 seconds.
			var found = SpinWait.SpinUntil(() => { lock (output) return (match = Regex.Match(output.ToString(), pattern)).Success; }, 60000);
			Assert.True(found, "no " + pattern + " in:\n" + output);
			return match.Value;
		}

		public void Dispose() { process.Kill(); }
	}
}
