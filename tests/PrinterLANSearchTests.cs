/*
 * Shows the printer search dialog modally over an opened main window; the actions given to
 * Ui.Later run inside ShowDialog's message loop, wait until both printers from STUB_LAN_PRINTERS
 * are listed, and then press the dialog's buttons.
 */
using Xunit;

namespace AddLANPortTool.Tests
{
	/// <summary>The printer search dialog opened with the main window as its Owner: job 10.</summary>
	public class PrinterLANSearchTests
	{
		[Fact]
		public void TheDialogSearchesAndReturnsTheChosenRow()
		{
			Ui.Run(() =>
			{
				Ui.Stub("STUB_LAN_PRINTERS", "192.0.2.10 00005E005310 PRN-OFFICE\n192.0.2.20 00005E005320 PRN-FLOOR2\n");
				Main main = Ui.Open();
				PrinterLANSearch dialog = new PrinterLANSearch();
				Ui.Later(() =>
				{
					Ui.Until(() => dialog.Enabled && Ui.Rows(dialog, "Search_Printer_ListV").Length == 2);
					Assert.Equal(new[] { new[] { "192.0.2.10", "00005E005310" }, new[] { "192.0.2.20", "00005E005320" } }, Ui.Rows(dialog, "Search_Printer_ListV"));
					Ui.Click(dialog, "OK_Btn");
					// OK with no row picked shows Error 2 and leaves the dialog open; only after
					// row 1 is picked does OK close it and set SelectIP and SelectMac.
					Assert.Equal(new[] { Ui.Texts.Error[2] }, Ui.Messages);
					Assert.True(dialog.Visible);
					Ui.Pick(dialog, "Search_Printer_ListV", 1);
					Ui.Click(dialog, "OK_Btn");
				});
				dialog.ShowDialog(main);
				Assert.Equal("192.0.2.20", dialog.SelectIP);
				Assert.Equal("00005E005320", dialog.SelectMac);

				dialog = new PrinterLANSearch();
				Ui.Later(() =>
				{
					Ui.Until(() => dialog.Enabled && Ui.Rows(dialog, "Search_Printer_ListV").Length == 2);
					// Cancel closes the dialog with SelectIP left empty.
					Ui.Click(dialog, "Cancel_Btn");
				});
				dialog.ShowDialog(main);
				Assert.Equal("", dialog.SelectIP);
			});
		}
	}
}
