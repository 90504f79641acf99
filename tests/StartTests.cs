/*
 * Tests the program's entry point in process, and in child processes that inherit the STUB_
 * variables set by Ui.Run, covering a normal start, a missing bundled file, and starts with
 * arguments.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AddLANPortTool.Tests
{
	/// <summary>Program's start: jobs 1, 8 and 9.</summary>
	public class StartTests
	{
		static void Start()
		{
			// Runs the program's own Main with no arguments; it blocks until the main window
			// closes.
			typeof(Main).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
		}

		[Fact]
		public void StartOpensTheMainWindowOnItsSettingsPanel()
		{
			Ui.Run(() =>
			{
				Main main = null;
				// Queued before Start because Start does not return while the window is open; this
				// closure checks the window and closes it so Start can return.
				Ui.Later(() =>
				{
					Ui.Until(() => Ui.Forms<Main>().Any(m => m.Enabled && Ui.Rows(m, "P1_SearchPrinter_ListV").Length == 1));
					main = Ui.Forms<Main>()[0];
					Assert.True(Ui.Get<Panel>(main, "Panel1_PortSetting").Visible);
					Assert.False(Ui.Get<Panel>(main, "Panel2_Success").Visible);
					Assert.Equal(Ui.Texts.Title[0], main.Text);
					main.Close();
				});
				Start();
				Assert.NotNull(main);
			});
		}

		[Fact]
		public void StartWithABundledFileMissingShowsErrorSt1AndNoWindow()
		{
			string tool = Path.Combine(Ui.Dir, "ChangePort.exe");
			// The file is moved away for the test and moved back in finally, so later tests still
			// find it.
			File.Move(tool, tool + ".away");
			try
			{
				Ui.Run(() =>
				{
					Start();
					Assert.Equal(new[] { Ui.Texts.Error[1] }, Ui.Messages);
					Assert.Empty(Ui.Forms<Main>());
				});
			}
			finally
			{
				File.Move(tool + ".away", tool);
			}
		}

		[Fact]
		public void StartWithAnIPAndAPortNameFillsTheBoxesAndListsThatRowWithNoSearch()
		{
			Ui.Run(() =>
			{
				// The test runner's PROBE mode starts the program with these arguments and prints
				// the four boxes and then each list row, which must be the given address and name.
				string shown = Ui.Child("AddLANPortTool.Tests.exe", "192.0.2.5 NAME", true).StandardOutput.ReadToEnd();
				Assert.Equal("192 0 2 5\n192.0.2.5 NAME\n", shown);
			});
		}

		[Fact]
		public void SilentStartMakesARawPortAndExitsZeroThenOneWhenThePortToolFailsOrNoNameIsGiven()
		{
			Ui.Run(() =>
			{
				// The child inherits this test's STUB_SPOOLER, so its port line lands in Ui.Store;
				// the second identical run exits 1 with the port already stored.
				Assert.Equal(0, Ui.Child("AddLANPortTool.exe", "192.0.2.7 NAME x", false).ExitCode);
				Assert.EndsWith("port\tNAME\t192.0.2.7\t0\t9100\tNone\n", File.ReadAllText(Ui.Store));
				Assert.Equal(1, Ui.Child("AddLANPortTool.exe", "192.0.2.7 NAME x", false).ExitCode);
				// An address given without a name exits 1 and writes nothing for 192.0.2.8.
				Assert.Equal(1, Ui.Child("AddLANPortTool.exe", "192.0.2.8", false).ExitCode);
				Assert.DoesNotContain("192.0.2.8", File.ReadAllText(Ui.Store));
			});
		}
	}
}
