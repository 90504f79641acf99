using System;
using System.Linq;
using System.Windows.Forms;
using Xunit.Runner.InProc.SystemConsole;

namespace AddLANPortTool.Tests
{
	static class Entry
	{
		/// <summary>
		/// Runs the tests; with PROBE set, runs the program instead with this process's own
		/// arguments, as a user starts it, and prints what its main window holds after two
		/// seconds: the IP boxes, then each row of the list.
		/// </summary>
		static int Main(string[] args)
		{
			if (Environment.GetEnvironmentVariable("PROBE") == null)
			{
				return ConsoleRunner.Run(args).GetAwaiter().GetResult();
			}
			Timer timer = new Timer { Interval = 2000 };
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				Main main = Ui.Forms<Main>()[0];
				Console.WriteLine(string.Join(" ", Ui.Boxes(main).Select(box => box.Text)));
				foreach (string[] row in Ui.Rows(main, "P1_SearchPrinter_ListV"))
				{
					Console.WriteLine(string.Join(" ", row));
				}
				main.Close();
			};
			timer.Start();
			typeof(Main).Assembly.EntryPoint.Invoke(null, new object[] { args });
			return 0;
		}
	}
}
