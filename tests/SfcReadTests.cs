/*
 * xUnit tests for the main window, the About box, the child window and the parser. Rows reads a
 * child window's list back as string arrays, found by tab title. Read writes a temporary SFC file
 * with a sheet line, two layers and the given feature lines numbered from #10. It then parses the
 * file and fetches the counted definition kinds, so the counters exist before a test fetches
 * features.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SfcRead.Tests {

public class SfcReadTests {

	// 子ウインドウのﾀﾌﾞの一覧を行ごとの文字列配列で返す
	static string[][] Rows(Form frm, string sTab) {
		// Single throws unless the form holds exactly one TabControl and exactly one tab with that
		// title.
		TabControl tc = frm.Controls.OfType<TabControl>().Single();
		ListView lv = (ListView)tc.TabPages.Cast<TabPage>().Single(p => p.Text == sTab).Controls[0];
		return lv.Items.Cast<ListViewItem>().Select(it => it.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
	}

	// 図形行だけのSFCﾌｧｲﾙを読み、使用数の配列を作る種別まで読んだ状態で返す
	static clsSfcRead Read(params string[] sFeature) {
		string sPath = Path.GetTempFileName();
		File.WriteAllLines(sPath, new[]{
			"#1 = drawing_sheet_feature(\\'s\\','9','0','800','600')",
			"#2 = layer_feature(\\'a\\','1')",
			"#3 = layer_feature(\\'b\\','1')"}.Concat(sFeature.Select((s, i) => "#" + (i + 10) + " = " + s)));
		clsSfcRead sfc = new clsSfcRead();
		sfc.SfcFileName = sPath;
		sfc.SfcDataMake();
		// One fetch for each counted definition kind, which prepares the counters that later
		// feature fetches update.
		foreach (string sType in new[]{"Layer", "LineType1", "LineWidth", "Color2", "Font"})
			sfc.SfcDataGet(sType);
		return sfc;
	}

	[Fact]
	public void MainWindowHasIconAndThreeMenus() {
		using (mdiSfcRead frm = new mdiSfcRead()) {
			Assert.NotNull(frm.Icon);
			Assert.Equal(new[]{"ファイル(&F)", "ウインドウ(&W)", "ヘルプ(&H)"}, frm.MainMenuStrip.Items.Cast<ToolStripItem>().Select(m => m.Text));
		}
	}

	[Fact]
	public void DroppedFileTypeIgnoresTheCaseOfItsExtension() {
		// CheckFileType is private, so it is reached by reflection, and "a.Sfc" gives it a
		// mixed-case extension.
		using (mdiSfcRead frm = new mdiSfcRead())
			Assert.True((bool)typeof(mdiSfcRead).GetMethod("CheckFileType", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[]{"a.Sfc"}));
	}

	[Fact]
	public void AboutBoxShowsVersion() {
		// The label is expected to contain the assembly's informational version.
		using (sfcAboutBox dlg = new sfcAboutBox())
			Assert.Contains(dlg.Controls.OfType<Label>(), l => l.Text.Contains(typeof(sfcAboutBox).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion));
	}

	[Fact]
	public void ChildWindowShowsEveryKindWithCounts() {
		using (frmSfcFile frm = new frmSfcFile()) {
			string sPath = Path.GetFullPath("sample.sfc");
			frm.SfcFileName = sPath;
			frm.SfcFileRead();

			Assert.Equal(sPath, frm.Text);
			Assert.Equal(new[]{"用紙サイズ", "A3 横"}, Rows(frm, "用紙")[2]);
			// Layer row order is number, name, display flag, total, then point, line, polyline,
			// circle/arc, ellipse/ellipse arc, text and spline. Here the total is 1+2+0+2+0+0+1 =
			// 6.
			Assert.Equal(new[]{"1", "\\'walls\\'", "1", "6", "1", "2", "0", "2", "0", "0", "1"}, Rows(frm, "レイヤ")[0]);
			Assert.Equal(new[]{"2", "\\'notes\\'", "0", "4", "0", "0", "1", "0", "2", "1", "0"}, Rows(frm, "レイヤ")[1]);
			Assert.Equal(new[]{"1:6", "2:1", "17:1"}, Rows(frm, "線種").Select(r => r[0] + ":" + r[1]));
			Assert.Equal(new[]{"17", "1", "mychain", "2.0(1.0)0.5(1.0)"}, Rows(frm, "線種")[2]);
			Assert.Equal(new[]{"1:7", "11:1"}, Rows(frm, "線幅").Select(r => r[0] + ":" + r[1]));
			Assert.Equal(new[]{"1:6", "2:2", "17:2"}, Rows(frm, "線色").Select(r => r[0] + ":" + r[1]));
			Assert.Equal(new[]{"17", "2", "255", "128", "0"}, Rows(frm, "線色")[2]);
			Assert.Equal(new[]{"1", "1", "MS Gothic"}, Rows(frm, "フォント")[0]);
			foreach (string sTab in new[]{"点", "折線", "円", "円弧", "楕円", "楕円弧", "文字列", "スプライン"})
				Assert.Single(Rows(frm, sTab));
			Assert.Equal(2, Rows(frm, "線分").Length);
			Assert.Equal("2: ○", Rows(frm, "点")[0][5]);
			Assert.Equal("0.0,20.0,50.0,40.0,100.0,20.0", Rows(frm, "折線")[0][6]);
			// The text keeps its comma because text rows are split on the vertical tab, and the
			// anchor and direction codes come out as names.
			Assert.Equal(new[]{"1", "2", "1", "1", "Hello, world", "10.0", "200.0", "3.5", "3.0", "0.0", "0.0", "0.0", "左下", "横"}, Rows(frm, "文字列")[0]);
			Assert.Equal("Open", Rows(frm, "スプライン")[0][5]);
		}
	}

	[Fact]
	public void KeywordsInsideLongerKeywordsAreNotTakenForTheShorterKind() {
		// Each keyword contains a shorter one: polyline and spline contain line, and ellipse_arc
		// contains arc and ellipse. The shorter kinds must stay empty, which shows as a single
		// empty row.
		clsSfcRead sfc = Read(
			"polyline_feature('1','1','1','1','2','(0.0,1.0)','(0.0,1.0)')",
			"spline_feature('1','1','1','1','1','2','(0.0,1.0)','(0.0,1.0)')",
			"ellipse_arc_feature('1','1','1','1','0.0','0.0','2.0','1.0','1','0.0','0.0','90.0')");
		Assert.Equal(new[]{""}, sfc.SfcDataGet("Line"));
		Assert.Equal(new[]{""}, sfc.SfcDataGet("Arc"));
		Assert.Equal(new[]{""}, sfc.SfcDataGet("Ellipse"));
		Assert.Single(sfc.SfcDataGet("Polyline"));
		Assert.Single(sfc.SfcDataGet("Spline"));
		Assert.Single(sfc.SfcDataGet("EllipseArc"));
	}

	[Fact]
	public void FreePaperStandsUpright() {
		Assert.Equal("自由用紙 縦", Read().SfcDataGet("Paper")[2]);
	}

	[Fact]
	public void WidthsArePredefinedThenUserDefinedFrom11ThenOverTheCountFrom17() {
		// Widths are padded to six characters, so "0.11" becomes "0.1100". The asserts expect
		// numbers 1 and 9 predefined with two decimals, 11 to 16 user defined, 17 and 19 over the
		// count, 10 empty and 20 entries in all.
		string[] sWidth = Read(new[]{"0.1300", "2.0000", "0.11", "0.12", "0.14", "0.15", "0.16", "0.17", "0.19", "0.21", "0.22", "0.23"}
			.Select(s => "width_feature('" + s.PadRight(6, '0') + "')").ToArray()).SfcDataGet("LineWidth");
		Assert.Equal("1,0.13 (既定義)", sWidth[1]);
		Assert.Equal("9,2.00 (既定義)", sWidth[9]);
		Assert.Equal("", sWidth[10]);
		Assert.Equal("11,0.1100 (ユーザ定義)", sWidth[11]);
		Assert.Equal("16,0.1700 (ユーザ定義)", sWidth[16]);
		Assert.Equal("17,0.1900 (規定数量オーバー)", sWidth[17]);
		Assert.Equal("19,0.2200 (規定数量オーバー)", sWidth[19]);
		Assert.Equal(20, sWidth.Length);
	}

	[Fact]
	public void TextAnchorAndDirectionAreNamed() {
		string[] sMoji = Read(
			"text_string_feature('1','1','1',\\'a\\','0.0','0.0','1.0','1.0','0.0','0.0','0.0','9','2')",
			"text_string_feature('1','1','1',\\'b\\','0.0','0.0','1.0','1.0','0.0','0.0','0.0','0','3')").SfcDataGet("Moji");
		// Each row ends with the anchor, a vertical tab, then the direction. Codes 9 and 2 give 右上
		// and 縦, while 0 and 3 give 不明 for both.
		Assert.EndsWith("右上\x0B縦", sMoji[0]);
		Assert.EndsWith("不明\x0B不明", sMoji[1]);
	}

	[Fact]
	public void ClosedSplineIsMarked() {
		Assert.Contains(",閉,", Read("spline_feature('1','1','1','1','0','2','(0.0,1.0)','(0.0,1.0)')").SfcDataGet("Spline")[0]);
	}

	[Fact]
	public void FeaturesCountOnTheirOwnLayerOnly() {
		clsSfcRead sfc = Read(
			"circle_feature('2','1','1','1','0.0','0.0','1.0')",
			"arc_feature('2','1','1','1','0.0','0.0','1.0','1','0.0','90.0')",
			"circle_feature('3','1','1','1','0.0','0.0','1.0')");
		sfc.SfcDataGet("Circle");
		sfc.SfcDataGet("Arc");
		// Row 0 is layer 1 and row 1 is layer 2, column 1 is the total and column 5 is circle/arc.
		// The layer-3 circle adds to neither row but does count toward colour 1, which makes 3.
		Assert.Equal(new[]{0, 0, 2, 2}, new[]{sfc.LayerCounter[0, 1], sfc.LayerCounter[0, 5], sfc.LayerCounter[1, 1], sfc.LayerCounter[1, 5]});
		Assert.Equal(3, sfc.ColorCounter[1]);
	}
}

}
