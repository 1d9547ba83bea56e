/*
 * Drives the whole app through its screens: each test starts a fresh App process, sends typed
 * commands and waits for the screens it should print. The job-site stub is started once, when the
 * class is first used, on a background thread at a free loopback port. Tests that pass no port
 * leave the app's requests to port 0, so the sites can't be reached.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace FreelanceToolKit.Tests
{
	public class AppTests
	{
		static readonly int jobSitesPort = StartJobSites();

		static int StartJobSites()
		{
			// Port 0 lets the system pick a free port, and the probe is stopped so that the stub
			// can bind it.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			new Thread(() => JobSites.Program.Main(new[] { port.ToString() })) { IsBackground = true }.Start();
			// Waits, for at most 30 seconds, until the stub's listener shows up among the
			// machine's listening sockets.
			SpinWait.SpinUntil(() => IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(endPoint => endPoint.Port == port), 30000);
			return port;
		}

		[Fact]
		public void StartsAtHomeShowsTheHintsAndOpensASearch()
		{
			using var app = new App();
			app.Send("hold 0", "hold 1", "tap 0", "back");
			// Holding each tile shows its toast, tapping the first opens the Elance search and
			// back returns home; each (.*\n)+ absorbs the screens redrawn in between.
			app.WaitFor("^== Freelance ToolKit ==\n0. Elance\n1. Odesk\n\nToast: Search for jobs on Elance\n(.*\n)+Toast: Search for jobs on Odesk\n(.*\n)+"
				+ "== Elance Jobs Search ==\nkeywordEditText: Keyword\nMyButton: Search\n\n== Freelance ToolKit ==\n");
		}

		[Theory]
		[InlineData("tap 0", "Elance", "0. Java developer for inventory system | Software Development | 11/20/2026\n1. Android app in Java | Mobile Applications | 11/05/2026\n"
			+ "2. Spring backend fixes | Web Programming | 10/30/2026\n", "VIEW https://www.elance.com/j/51311/")]
		[InlineData("tap 1", "Odesk", "0. Build a Minecraft mod | Games | 11/18/2026\n1. Java Swing UI tweaks | Software Development | 11/12/2026\n"
			+ "2. Hibernate performance review | Java | 10/28/2026\n", "VIEW https://www.odesk.com/o/jobs/job/_~01c0d1e2f3/")]
		public void ListsTheMatchingJobsNewestFirstAndOpensOne(string tile, string site, string jobs, string view)
		{
			using var app = new App(jobSitesPort);
			app.Send(tile, "type java", "click");
			var results = "== " + site + " Jobs Results ==\n";
			// WaitFor returns the whole matched block, so comparing it exactly checks every row
			// and that the rows are newest first.
			Assert.Equal(results + jobs + "\n", app.WaitFor(results + @"(\d+\. .*\n)+\n"));
			app.Send("tap 0");
			app.WaitFor(Regex.Escape(view));
		}

		[Fact]
		public void ListsNoJobForAKeywordThatMatchesNothing()
		{
			using var app = new App(jobSitesPort);
			app.Send("tap 1", "type cobol", "click");
			// The header followed at once by the blank line means the list has no rows.
			app.WaitFor("== Odesk Jobs Results ==\n\n");
		}

		[Theory]
		[InlineData("tap 0", "Elance")]
		[InlineData("tap 1", "Odesk")]
		public void ClosesTheLoadingDialogAndSaysWhyWhenTheSiteCantBeReached(string tile, string site)
		{
			using var app = new App();
			app.Send(tile, "type java", "click");
			// The blank line right after Loading ends the screen with the dialog; the results
			// screen that follows has no dialog line and no rows, and a toast comes between.
			app.WaitFor("Loading \\.\\.\\.\n\nToast: .+\n== " + site + " Jobs Results ==\n\n");
		}
	}
}
