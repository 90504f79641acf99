/*
 * Checks that Setting exposes each group of the Japanese UI data file as a string array, that a
 * missing item ends a group, and that every form's controls sit at the locations stored in its
 * resources.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace AddLANPortTool.Tests
{
	/// <summary>The UI data file as Setting reads it, and the forms' resources.</summary>
	public class SettingTests
	{
		[Fact]
		public void SettingReadsEachGroupOfTheDataFileInIndexOrder()
		{
			XElement data = XElement.Load(Path.Combine(Ui.Dir, "ja", "DalteZoUIData.xml"));
			Ui.Run(() =>
			{
				foreach (XElement group in data.Elements())
				{
					// The ErrorSt group is exposed as the Error property; every other group maps
					// to the property with its own name.
					string name = group.Name.LocalName == "ErrorSt" ? "Error" : group.Name.LocalName;
					// Items must be named after their group with a 0-based index, as
					// P1PortSetting0, P1PortSetting1 and so on.
					Assert.Equal(group.Elements().Select((item, i) => group.Name + "" + i), group.Elements().Select(item => item.Name.LocalName));
					Assert.Equal(group.Elements().Select(item => item.Value), (string[])typeof(Setting).GetProperty(name).GetValue(Ui.Texts));
				}
			});
		}

		[Fact]
		public void AGapEndsAGroup()
		{
			Ui.Run(() => Ui.WithData(text => text.Replace("<P1PortSetting4 />", ""), () =>
			{
				// Removing P1PortSetting4 leaves only items 0 to 3, even though later items are
				// still in the file.
				Assert.Equal(Ui.Texts.P1PortSetting.Take(4), new Setting().P1PortSetting);
			}));
		}

		static IEnumerable<Control> All(Control parent)
		{
			// Yields every descendant control recursively, with each child's descendants before
			// the child itself.
			return parent.Controls.Cast<Control>().SelectMany(control => All(control).Concat(new[] { control }));
		}

		[Fact]
		public void EachFormHoldsItsControlsWhereItsResxPutsThem()
		{
			Ui.Run(() =>
			{
				Main main = new Main();
				foreach (Form form in new Form[] { main, new SearchMessage(), new AddMessage(), new ChangeMessage(), new PrinterLANSearch() })
				{
					ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
					foreach (Control control in All(form))
					{
						Assert.Equal(resources.GetObject(control.Name + ".Location"), control.Location);
					}
				}
				// Both panels share the same bounds, so only their visibility decides which one is
				// seen.
				Assert.Equal(Ui.Get<Panel>(main, "Panel1_PortSetting").Bounds, Ui.Get<Panel>(main, "Panel2_Success").Bounds);
			});
		}
	}
}
