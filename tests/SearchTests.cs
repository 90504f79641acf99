/*
 * Tests the search that runs when the main window opens, picking a found printer, the library-load
 * failure, and the IP boxes' key handling, each on the Ui thread with the one-printer list that
 * Ui.Run sets up unless a test replaces it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AddLANPortTool.Tests
{
	/// <summary>The main window's search, pick and IP boxes: jobs 2 to 4.</summary>
	public class SearchTests
	{
		[Fact]
		public void SearchAtStartListsThePrintersThatAnswer()
		{
			Ui.Run(() =>
			{
				// The lines are given out of address order; rows are expected sorted by address
				// and showing only the address and MAC, without the third field.
				Ui.Stub("STUB_LAN_PRINTERS", "192.0.2.20 00005E005320 PRN-FLOOR2\n192.0.2.10 00005E005310 PRN-OFFICE\n");
				Main main = Ui.Open();
				Assert.Equal(new[] { new[] { "192.0.2.10", "00005E005310" }, new[] { "192.0.2.20", "00005E005320" } }, Ui.Rows(main, "P1_SearchPrinter_ListV"));
				Assert.Empty(Ui.Messages);
			});
		}

		[Fact]
		public void PickingAFoundPrinterFillsTheIPBoxes()
		{
			Ui.Run(() =>
			{
				Main main = Ui.Open();
				Ui.Pick(main, "P1_SearchPrinter_ListV", 0);
				Assert.Equal(new[] { "192", "0", "2", "10" }, Ui.Boxes(main).Select(box => box.Text));
			});
		}

		[Fact]
		public void NoPrinterAnsweringShowsP1PortSetting12()
		{
			Ui.Run(() =>
			{
				// An empty list means no printer answers, which gives the single P1PortSetting[12]
				// box and an empty list.
				Ui.Stub("STUB_LAN_PRINTERS", "");
				Main main = Ui.Open();
				Assert.Equal(new[] { Ui.Texts.P1PortSetting[12] }, Ui.Messages);
				Assert.Empty(Ui.Rows(main, "P1_SearchPrinter_ListV"));
			});
		}

		[Fact]
		public void ASearchLibraryThatCannotBeLoadedShowsErrorSt4AndClosesWithNoSearch()
		{
			Ui.Run(() =>
			{
				Main main = null;
				// Main is built inside WithData so its constructor reads the edited data file
				// naming missing.dll; the wait then lasts until a box is shown and no
				// SearchMessage remains.
				Ui.WithData(text => text.Replace(">com_separate.dll</PortMonitorFile0>", ">missing.dll</PortMonitorFile0>"), () => main = new Main());
				main.Show();
				Ui.Until(() => Ui.Messages.Count > 0 && Ui.Forms<SearchMessage>().Length == 0);
				Assert.Equal(new[] { Ui.Texts.Error[4] }, Ui.Messages);
				Assert.True(main.IsDisposed);
			});
		}

		[Fact]
		public void IPBoxesTakeOnlyDigitsAndMoveOnAtADotOrAThirdDigit()
		{
			Ui.Run(() =>
			{
				Main main = Ui.Open();
				TextBox[] boxes = Ui.Boxes(main);
				main.ActiveControl = boxes[0];
				// Key returns Handled: a letter is swallowed, while backspace passes through.
				Assert.True(Ui.Key(boxes[0], 'a'));
				Assert.False(Ui.Key(boxes[0], '\b'));
				boxes[0].Text = "19";
				boxes[0].Select(2, 0);
				// With "19" and the caret at the end, a third digit is not swallowed, so it still
				// goes into box 0, and focus moves to box 1.
				Assert.False(Ui.Key(boxes[0], '2'));
				Assert.Same(boxes[1], main.ActiveControl);
				boxes[1].Text = "0";
				boxes[1].Select(1, 0);
				// A dot typed after a digit moves focus to the next box.
				Ui.Key(boxes[1], '.');
				Assert.Same(boxes[2], main.ActiveControl);
			});
		}
	}
}
