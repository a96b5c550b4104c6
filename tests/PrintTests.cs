/*
 * Runs the built program under mono as a separate process and checks results through CUPS.
 * PrintsBothTextsToPdf finds new PDFs in the user's PDF folder and extracts their text with
 * pdftotext. PrinterLineChoosesQueue finds new completed jobs on the Label queue with lpstat.
 * PrintFailureGoesToConsole points CUPS_SERVER at another socket. Printing is asynchronous, so the
 * checks poll through waitFor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace lblprt.Tests
{
	/// <summary>
	/// Runs lblprt.exe under mono as a user would; CUPS with cups-pdf is the printer.
	/// </summary>
	public class PrintTests
	{
		static (string output, string error, int exit) run(string file, string args, string cupsServer = null)
		{
			ProcessStartInfo si = new ProcessStartInfo(file, args);
			si.UseShellExecute = false;
			si.RedirectStandardError = true;
			si.RedirectStandardOutput = true;
			if (null != cupsServer)
				si.EnvironmentVariables["CUPS_SERVER"] = cupsServer;
			using (Process p = Process.Start(si))
			{
				string output = p.StandardOutput.ReadToEnd();
				string error = p.StandardError.ReadToEnd();
				p.WaitForExit();
				return (output, error, p.ExitCode);
			}
		}

		/// <summary>
		/// Prints the label and returns what the program wrote to stderr; it must exit 0.
		/// </summary>
		static string print(string label, string cupsServer = null)
		{
			string fn = Path.GetTempFileName();
			File.WriteAllText(fn, label);
			// Both paths are quoted so spaces in them survive argument splitting.
			var result = run("mono", "\"" + typeof(Program).Assembly.Location + "\" \"" + fn + "\"", cupsServer);
			Assert.Equal(0, result.exit);
			return result.error;
		}

		static bool waitFor(Func<bool> done)
		{
			// Polls up to 60 times, 500 ms apart (about 30 seconds), stopping early once done is
			// true; one final check decides the result.
			for (int i = 0; i < 60 && !done(); i++)
				Thread.Sleep(500);
			return done();
		}

		[Fact]
		public void PrintsBothTextsToPdf()
		{
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			Func<string[]> pdfs = () => Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
			// PDFs present before printing are excluded, so only files from this run count.
			string[] before = pdfs();
			print("FONT=DejaVu Sans,14\nPOS=1,0.5\n\"Hello Label\nPOS=1,1\n\"Second Row\n");
			Assert.True(waitFor(() => pdfs().Except(before).Any(f =>
			{
				// The "-" argument sends the extracted text to standard output.
				string txt = run("pdftotext", "-raw \"" + f + "\" -").output;
				return txt.Contains("Hello Label") && txt.Contains("Second Row");
			})));
		}

		[Fact]
		public void PrinterLineChoosesQueue()
		{
			Func<string[]> jobs = () => run("lpstat", "-W completed -o Label").output.Split('\n');
			string[] before = jobs();
			print("PRINTER=Label\n\"Queue Label\n");
			// Job IDs on the Label queue begin with "Label-", so a new one shows the PRINTER line
			// picked that queue.
			Assert.True(waitFor(() => jobs().Except(before).Any(l => l.StartsWith("Label-"))));
		}

		[Fact]
		public void PrintFailureGoesToConsole()
		{
			// Points CUPS_SERVER at a socket path where no CUPS server is expected. The program
			// must still exit 0 but write something to stderr.
			Assert.NotEqual("", print("\"Nowhere\n", "/tmp/lblprt-no-cups.sock").Trim());
		}
	}
}
