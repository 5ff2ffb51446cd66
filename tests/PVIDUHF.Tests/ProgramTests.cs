/*
 * Drives the main window as a user would: each test writes its own tag file, shows a UHFMain,
 * clicks its buttons and pumps the message loop until the status line reads as expected, then
 * checks the listed rows or the opened graph forms. ModuleTag builds a tag whose banks are exactly
 * as long as the configured lengths, so values can be asserted by field name. Dispose closes every
 * form after each test, and closing the main window closes the reader.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BELROVIO;
using PVID_UHF_CE_Application;
using SampleUHFAt900;
using Xunit;

namespace PVIDUHF.Tests
{
	// The program as Program.Main starts it, with tag files of the tests' own, laid out as the shipped App.config reads them.
	public class ProgramTests : IDisposable
	{
		/// <summary>
		/// The I-V points, written into the user bank five characters apiece: current as "0.000",
		/// voltage as "00.00", so 4 is written "04.00" and listed back as "4.00".
		/// </summary>
		private static readonly double[] Current = { 7.6, 7.58, 7.55, 7.48, 7.3, 7.0, 6.1, 4.6, 2.5, 0 };
		private static readonly double[] Voltage = { 0, 4, 8, 12, 15, 17.9, 19, 20, 21, 21.9 };
		private UHFMain main;

		private static string Hex(string text)
		{
			// ASCII text as uppercase hex with no separators, "AB" giving "4142"; GetMemoryData
			// reverses it.
			return BitConverter.ToString(Encoding.ASCII.GetBytes(text)).Replace("-", "");
		}

		private static string ModuleTag()
		{
			// The text comes to 216 characters, 108 words of two characters each; the trailing
			// space fills the last word.
			string user = "Helios Solar Ltd" + "20260315" + "HS-125M36-01" + "125.40" + "7.000" + "17.90" + "0.752"
				+ "Photon Cells Inc" + "20260110" + "TUV Rheinland PV" + "20251201" + "7.600" + "21.90"
				+ string.Concat(Current.Select(i => i.ToString("0.000", CultureInfo.InvariantCulture)))
				+ string.Concat(Voltage.Select(v => v.ToString("00.00", CultureInfo.InvariantCulture))) + " ";
			// Banks separated by spaces as in Field.Tag: 16 hex digits (4 words) for the reserved
			// bank, 32 (8 words) for the EPC bank, a TID the window does not read, then 432 digits
			// (108 words) for the user bank.
			return Hex("INDE") + "00000000 1A2B3000" + Hex("PV2026000123") + " E2003412 " + Hex(user);
		}

		private T Control<T>(string name) where T : Control
		{
			return (T)main.Controls.Find(name, true).Single();
		}

		private string Status { get { return Control<Label>("lblStatus").Text; } }

		private void Start(params string[] tags)
		{
			// The invariant culture makes the point values show with a dot, as the assertions
			// expect; the tags are in place before Show raises Load, which opens the reader.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Field.Put(tags);
			main = new UHFMain();
			main.Show();
		}

		private string[][] Read(string status)
		{
			Control<Button>("btnRead").PerformClick();
			// The pump gives up after five seconds, so a read that never reaches the status fails
			// here with the status it did reach.
			Field.PumpUntil(delegate { return Status == status; });
			Assert.Equal(status, Status);
			return Control<ListView>("lvTagDetails").Items.Cast<ListViewItem>()
				.Select(item => new[] { item.SubItems[0].Text, item.SubItems[1].Text }).ToArray();
		}

		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Close();
		}

		[Fact]
		public void Start_opens_the_reader_and_closing_the_window_closes_it()
		{
			Start();
			Assert.Equal("Reader opened, firmware 1.3.3.3", Status);
			// A fresh host reports the reader that the window opened, so the open state is not
			// held per host.
			Assert.True(new CUHFHost().IsOpen());
			main.Close();
			Assert.False(new CUHFHost().IsOpen());
		}

		[Fact]
		public void Read_lists_each_configured_field_with_its_value_and_decodes_the_points()
		{
			Start(ModuleTag());
			string[][] rows = Read("Tag read");
			// One row per configured field means no field failed; points show with two decimals,
			// "7.600" as "7.60".
			Assert.Equal(MobileConfiguration.tagDetailsCollection.Count, rows.Length);
			Assert.Contains(new[] { "PVCountry", "IN" }, rows);
			Assert.Contains(new[] { "PVUSN", "PV2026000123" }, rows);
			Assert.Contains(new[] { "PVName", "Helios Solar Ltd" }, rows);
			Assert.Contains(new[] { "Voc", "21.90" }, rows);
			Assert.Contains(new[] { "iPoints", "7.60 7.58 7.55 7.48 7.30 7.00 6.10 4.60 2.50 0.00" }, rows);
			Assert.Contains(new[] { "vPoints", "0.00 4.00 8.00 12.00 15.00 17.90 19.00 20.00 21.00 21.90" }, rows);
		}

		[Fact]
		public void Read_with_no_tag_shows_the_reply_and_lists_nothing()
		{
			Start();
			// With no tag, the reader's NOT_DETECT reply ends the read, so the status is the reply
			// itself and the list is empty.
			Assert.Empty(Read("NOT_DETECT"));
			Assert.False(Control<Button>("btnGraph").Enabled);
		}

		[Fact]
		public void Graph_buttons_open_both_graph_forms_with_the_read_points()
		{
			Start(ModuleTag());
			Read("Tag read");
			Control<Button>("btnGraph").PerformClick();
			DynamicGraphForm dynamic = Application.OpenForms.OfType<DynamicGraphForm>().Single();
			Assert.Equal(Voltage, dynamic.V);
			Assert.Equal(Current, dynamic.I);
			Assert.Equal(new[] { 0.0, 0, 25, 8, 5, 1 }, new[] { dynamic.MinX, dynamic.MinY, dynamic.MaxX, dynamic.MaxY, dynamic.XInterval, dynamic.YInterval });
			Control<Button>("btnGraphForm").PerformClick();
			GraphForm graph = Application.OpenForms.OfType<GraphForm>().Single();
			Assert.Equal(Voltage, graph.V);
			Assert.Equal(Current, graph.I);
		}

		[Fact]
		public void MobileConfiguration_reads_the_shipped_App_config()
		{
			Assert.Equal(new[] { 4, 108, 8 }, new[] { MobileConfiguration.specMetaData.RMLength, MobileConfiguration.specMetaData.UMLength, MobileConfiguration.specMetaData.EPCLength });
			Assert.Equal(new[] { 0.0, 0, 25, 8, 5, 1 }, new[] { MobileConfiguration.MinX, MobileConfiguration.MinY, MobileConfiguration.MaxX, MobileConfiguration.MaxY, MobileConfiguration.XInterval, MobileConfiguration.YInterval });

			XmlDocument doc = new XmlDocument();
			doc.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App.config"));
			XmlNodeList fields = doc.GetElementsByTagName("TagMetaData")[0].ChildNodes;
			Assert.Equal(fields.Count, MobileConfiguration.tagDetailsCollection.Count);
			// Each TagMetaData child and the row at the same index must agree on type, location,
			// length and start, so the collection keeps the file's order.
			for (int i = 0; i < fields.Count; i++)
			{
				ContentMetaData row = MobileConfiguration.tagDetailsCollection[i];
				XmlAttributeCollection field = fields[i].Attributes;
				Assert.Equal(field["Type"].Value, row.TVar.ToString());
				Assert.Equal(field["MemoryLocation"].Value, row.MLocation.ToString());
				Assert.Equal(field["Length"].Value + " " + field["StartIndex"].Value, row.Length + " " + row.StartIndex);
			}
			ContentMetaData points = MobileConfiguration.tagDetailsCollection.Single(row => row.TVar == TagVariables.vPoints);
			Assert.Equal("10 5 0.00", points.Values + " " + points.ValueLength + " " + points.FormatString);
		}

		[Fact]
		public void MobileConfiguration_reads_an_App_config_with_comments_in_its_sections()
		{
			// a program folder of its own, for MobileConfiguration reads App.config once, from the program's folder
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			string config = Path.Combine(dir, "App.config");
			File.WriteAllText(config, File.ReadAllText(config).Replace("<appSettings>", "<appSettings><!-- lengths in words -->")
				.Replace("<TagMetaData>", "<TagMetaData><!-- a PV module's fields -->"));

			// A domain based in the copied folder reads the edited App.config; the numbers must
			// match the shipped file's, 18 fields, so the added comments count as neither settings
			// nor fields.
			AppDomain program = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = dir });
			program.DoCallBack(LoadConfiguration);
			Assert.Equal("4 108 8 18", program.GetData("configuration"));
			AppDomain.Unload(program);
			Directory.Delete(dir, true);
		}

		private static void LoadConfiguration()
		{
			// Runs inside the other domain and hands its result back as a string through the
			// domain's data; being static, the callback carries no test instance across.
			AppDomain.CurrentDomain.SetData("configuration", MobileConfiguration.specMetaData.RMLength + " " + MobileConfiguration.specMetaData.UMLength
				+ " " + MobileConfiguration.specMetaData.EPCLength + " " + MobileConfiguration.tagDetailsCollection.Count);
		}
	}
}
