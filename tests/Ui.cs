using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace AddLANPortTool.Tests
{
	/// <summary>
	/// Runs test bodies on one UI thread with the culture Program sets, answers each MessageBox
	/// the program shows with <see cref="Answer"/> and keeps its text in <see cref="Messages"/>.
	/// Each body starts with the stand-ins pointed at one answering printer and a fresh spooler
	/// store.
	/// </summary>
	static class Ui
	{
		public const string Spooler = "printer\tOffice Text\tUSB001\tGeneric / Text Only\n"
			+ "printer\tFloor PostScript\tLPT1:\tGeneric PostScript Printer\n"
			+ "printer\tPhoto Printer\tUSB002\tPhoto Studio Driver\n"
			+ "printer\tWeb Printer\thttp://192.0.2.30/ipp\tGeneric PCL Printer\n";
		public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
		public static readonly List<string> Messages = new List<string>();
		public static DialogResult Answer;
		public static Setting Texts;
		public static string Store;
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
		static Thread thread;
		static Exception uiError;

		static void Loop()
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("ja");
			Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
			Texts = new Setting();
			Application.ThreadException += (s, e) => uiError = e.Exception;
			System.Windows.Forms.Timer boxes = new System.Windows.Forms.Timer { Interval = 50 };
			boxes.Tick += (s, e) =>
			{
				foreach (Form box in Forms<Form>().Where(f => f.GetType().Name == "MessageBoxForm"))
				{
					Messages.Add((string)Field(box, "msgbox_text"));
					box.DialogResult = Answer;
				}
			};
			boxes.Start();
			foreach (Action action in work.GetConsumingEnumerable())
			{
				action();
			}
		}

		public static void Run(Action body)
		{
			ExceptionDispatchInfo error = null;
			ManualResetEventSlim done = new ManualResetEventSlim();
			if (thread == null)
			{
				thread = new Thread(Loop) { IsBackground = true };
				thread.Start();
			}
			work.Add(() =>
			{
				Messages.Clear();
				Answer = DialogResult.Yes;
				uiError = null;
				Stub("STUB_LAN_PRINTERS", "192.0.2.10 00005E005310 PRN-OFFICE\n");
				Store = Stub("STUB_SPOOLER", Spooler);
				try
				{
					body();
					if (uiError != null)
					{
						throw uiError;
					}
				}
				catch (Exception e)
				{
					error = ExceptionDispatchInfo.Capture(e);
				}
				foreach (Form form in Forms<Form>())
				{
					form.Close();
				}
				done.Set();
			});
			Assert.True(done.Wait(120000), "the UI thread did not finish");
			error?.Throw();
		}

		/// <summary>Pumps the UI thread's messages until done() holds.</summary>
		public static void Until(Func<bool> done)
		{
			Stopwatch clock = Stopwatch.StartNew();
			do
			{
				Application.DoEvents();
				Thread.Sleep(10);
				Assert.True(clock.Elapsed.TotalSeconds < 30, "timed out");
			}
			while (!done());
		}

		/// <summary>Runs action from the message loop of the modal call made next.</summary>
		public static void Later(Action action)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 10 };
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				try
				{
					action();
				}
				catch (Exception ex)
				{
					uiError = ex;
					Array.ForEach(Forms<Form>(), form => form.Close());
				}
			};
			timer.Start();
		}

		public static T[] Forms<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().Where(form => !form.IsDisposed).ToArray();
		}

		public static object Field(object owner, string name)
		{
			return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
		}

		public static T Get<T>(object owner, string name)
		{
			return (T)Field(owner, name);
		}

		public static TextBox[] Boxes(Main main)
		{
			return Enumerable.Range(1, 4).Select(i => Get<TextBox>(main, "P1_IPadd" + i + "_TextB")).ToArray();
		}

		public static string[][] Rows(object form, string list)
		{
			return Get<ListView>(form, list).Items.Cast<ListViewItem>().Select(row => row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray()).ToArray();
		}

		public static void Pick(object form, string list, int row)
		{
			Get<ListView>(form, list).Items[row].Focused = true;
			Get<ListView>(form, list).Items[row].Selected = true;
		}

		/// <summary>Opens the main window as Program does and waits for its search to end.</summary>
		public static Main Open()
		{
			Main main = new Main();
			main.Show();
			Until(() => main.Enabled && Forms<SearchMessage>().Length == 0);
			return main;
		}

		/// <summary>Presses a button and waits for the work it starts to end.</summary>
		public static void Click(Form form, string button)
		{
			Get<Button>(form, button).PerformClick();
			Until(() => form.IsDisposed || form.Enabled && Forms<AddMessage>().Length + Forms<ChangeMessage>().Length == 0);
		}

		/// <summary>Types ip into the four boxes and presses Create.</summary>
		public static void Create(Main main, string ip)
		{
			for (int i = 0; i < 4; i++)
			{
				Boxes(main)[i].Text = ip.Split('.')[i];
			}
			Click(main, "P1_Create_Btn");
		}

		public static bool Key(Control box, char key)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(key);
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { e });
			return e.Handled;
		}

		/// <summary>Points the stand-in named by variable at a new file that holds text.</summary>
		public static string Stub(string variable, string text)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, text);
			Environment.SetEnvironmentVariable(variable, path);
			return path;
		}

		/// <summary>Runs body with the data file changed by edit, then puts the file back.</summary>
		public static void WithData(Func<string, string> edit, Action body)
		{
			string path = Path.Combine(Dir, "ja", "DalteZoUIData.xml");
			string text = File.ReadAllText(path);
			File.WriteAllText(path, edit(text));
			try
			{
				body();
			}
			finally
			{
				File.WriteAllText(path, text);
			}
		}

		/// <summary>Runs exe from the test folder under mono and waits for it to exit.</summary>
		public static Process Child(string exe, string args, bool probe)
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(Dir, exe) + " " + args);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			if (probe)
			{
				start.EnvironmentVariables["PROBE"] = "1";
			}
			Process child = Process.Start(start);
			Assert.True(child.WaitForExit(60000));
			return child;
		}
	}
}
