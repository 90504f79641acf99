/*
 * Tests the main window's port creation and printer switching; Created types an address and
 * presses Create, and each fact then checks the store file that Ui.Run fills with Ui.Spooler, the
 * message-box texts caught in Ui.Messages, and which panel is shown.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AddLANPortTool.Tests
{
	/// <summary>Creating the port and switching printers to it: jobs 5 to 7.</summary>
	public class PortTests
	{
		const string Port = "port\tIP_192.0.2.10\t192.0.2.10\t0\t9100\tNone\n";

		/// <summary>Opens the main window and makes the port for 192.0.2.10.</summary>
		static Main Created()
		{
			Main main = Ui.Open();
			Ui.Create(main, "192.0.2.10");
			return main;
		}

		static bool OnSettings(Main main)
		{
			// True when the window is still on the settings panel, meaning the attempted create
			// did not move on to the success panel.
			return Ui.Get<Panel>(main, "Panel1_PortSetting").Visible && !Ui.Get<Panel>(main, "Panel2_Success").Visible;
		}

		[Fact]
		public void CreateMakesARawPortAndListsThePrintersThatCanTakeIt()
		{
			Ui.Run(() =>
			{
				Main main = Created();
				Assert.Equal(Ui.Spooler + Port, File.ReadAllText(Ui.Store));
				Assert.True(Ui.Get<Panel>(main, "Panel2_Success").Visible);
				Assert.Equal(Ui.Texts.P2Success[8] + "IP_192.0.2.10", Ui.Get<Label>(main, "P2_PortName_Label").Text);
				// Only two of the four spooler printers are expected, listed in name order, with
				// the port each one currently uses.
				Assert.Equal(new[] { new[] { "Floor PostScript", "LPT1:" }, new[] { "Office Text", "USB001" } }, Ui.Rows(main, "P2_PRDriverName_ListV"));
			});
		}

		[Fact]
		public void EachIPErrorShowsItsMessageAndMakesNothing()
		{
			Ui.Run(() =>
			{
				Main main = Ui.Open();
				// Ui.Create splits on dots, so "192..2.10" gives an empty second box; the expected
				// messages are Error 3 for it, Error 11 for the 0 and 224 first octets, and Error
				// 12 for 256.
				foreach (string ip in new[] { "192..2.10", "0.0.2.10", "224.0.2.10", "192.0.256.10" })
				{
					Ui.Create(main, ip);
				}
				Assert.Equal(new[] { 3, 11, 11, 12 }.Select(i => Ui.Texts.Error[i]), Ui.Messages);
				Assert.Equal(Ui.Spooler, File.ReadAllText(Ui.Store));
				Assert.True(OnSettings(main));
			});
		}

		[Fact]
		public void LeadingZerosAreDropped()
		{
			Ui.Run(() =>
			{
				Main main = Ui.Open();
				Ui.Create(main, "192.000.002.010");
				Assert.Equal(Ui.Spooler + Port, File.ReadAllText(Ui.Store));
			});
		}

		[Fact]
		public void MakingTheSamePortAgainShowsErrorSt17()
		{
			Ui.Run(() =>
			{
				// Appending the line first makes the port exist before Create, so the create ends
				// on Error 17 and stays on the settings panel.
				File.AppendAllText(Ui.Store, Port);
				Main main = Created();
				Assert.Equal(new[] { Ui.Texts.Error[17] }, Ui.Messages);
				Assert.True(OnSettings(main));
			});
		}

		[Fact]
		public void SwitchingASelectedPrinterChangesTheStoreAndItsRow()
		{
			Ui.Run(() =>
			{
				Main main = Created();
				// Row 1 is Office Text because rows are in name order; the P2Success[7] box is
				// answered with Ui.Run's default Yes.
				Ui.Pick(main, "P2_PRDriverName_ListV", 1);
				Ui.Click(main, "P2_Change_Btn");
				Assert.Equal(new[] { Ui.Texts.P2Success[7], Ui.Texts.P2Success[6] }, Ui.Messages);
				Assert.Contains("printer\tOffice Text\tIP_192.0.2.10\tGeneric / Text Only\n", File.ReadAllText(Ui.Store));
				Assert.Equal(new[] { "Office Text", "IP_192.0.2.10" }, Ui.Rows(main, "P2_PRDriverName_ListV")[1]);
			});
		}

		[Fact]
		public void ChangeWithNoRowShowsErrorSt23()
		{
			Ui.Run(() =>
			{
				Main main = Created();
				Ui.Click(main, "P2_Change_Btn");
				Assert.Equal(new[] { Ui.Texts.Error[23] }, Ui.Messages);
			});
		}

		[Fact]
		public void AChangeTheToolRefusesShowsErrorSt22()
		{
			Ui.Run(() =>
			{
				Main main = Created();
				// Resetting the store drops the new port, so after the P2Success[7] box the switch
				// ends on Error 22 and the row still shows USB001.
				File.WriteAllText(Ui.Store, Ui.Spooler);
				Ui.Pick(main, "P2_PRDriverName_ListV", 1);
				Ui.Click(main, "P2_Change_Btn");
				Assert.Equal(new[] { Ui.Texts.P2Success[7], Ui.Texts.Error[22] }, Ui.Messages);
				Assert.Equal(new[] { "Office Text", "USB001" }, Ui.Rows(main, "P2_PRDriverName_ListV")[1]);
			});
		}

		[Fact]
		public void ContinueGoesBackToTheSettingsWithTheBoxesCleared()
		{
			Ui.Run(() =>
			{
				Main main = Created();
				Ui.Click(main, "P2_Continue_Btn");
				Assert.True(OnSettings(main));
				Assert.All(Ui.Boxes(main), box => Assert.Equal("", box.Text));
			});
		}

		[Fact]
		public void FinishAsksOnlyWhilePrintersAreListedAndNoneWasSwitched()
		{
			Ui.Run(() =>
			{
				Main main = Created();
				// Answering No to the P2Success[9] box keeps the window open; after one printer is
				// switched, Finish closes it without any box.
				Ui.Answer = DialogResult.No;
				Ui.Click(main, "P2_Finish_Btn");
				Assert.Equal(new[] { Ui.Texts.P2Success[9] }, Ui.Messages);
				Assert.False(main.IsDisposed);
				Ui.Answer = DialogResult.Yes;
				Ui.Pick(main, "P2_PRDriverName_ListV", 1);
				Ui.Click(main, "P2_Change_Btn");
				Ui.Messages.Clear();
				Ui.Click(main, "P2_Finish_Btn");
				Assert.Empty(Ui.Messages);
				Assert.True(main.IsDisposed);

				// With Photo Printer as the only spooler entry, no printer is listed after the
				// create, so Finish closes without asking.
				File.WriteAllText(Ui.Store, "printer\tPhoto Printer\tUSB002\tPhoto Studio Driver\n");
				main = Created();
				Ui.Click(main, "P2_Finish_Btn");
				Assert.Empty(Ui.Messages);
				Assert.True(main.IsDisposed);
			});
		}
	}
}
