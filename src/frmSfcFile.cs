/*
 * Shows the contents of one SFC file in a child window, with a tab control that holds one details
 * list per kind of data, from paper and layers through the drawing features. The caller sets
 * SfcFileName and then calls SfcFileRead. SfcFileRead has clsSfcRead parse the file, fetches each
 * kind as an array of delimited rows and passes the rows to ListAdd. ListMake builds every tab and
 * its column headers once, during construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SfcRead {
#region SFC File
// **子ウインドウ(SFCﾌｧｲﾙの内容表示)
public class frmSfcFile : Form{
private	string		sFileName = "";		// SFCﾌｧｲﾙ名
private	TabControl	tcSfcData;			// ﾀﾌﾞｺﾝﾄﾛｰﾙ

// 　ﾀﾌﾞ毎の一覧
private ListView lvPaper;
private ListView lvLayer;
private ListView lvLineType;
private ListView lvWidth;
private ListView lvColor;
private ListView lvFont;
private ListView lvPoint;
private ListView lvLine;
private ListView lvPolyline;
private ListView lvCircle;
private ListView lvArc;
private ListView lvEllipse;
private ListView lvEllipseArc;
private ListView lvMoji;
private ListView lvSpline;

// **プロパティ
public string SfcFileName { set { sFileName = value; } }

#region " 作成関数 "

// **コンストラクタ
public frmSfcFile() {
	InitializeComponent();
}

#endregion

#region " 読込処理 "

// **SFCﾌｧｲﾙの読込と表示
public void SfcFileRead(){
	this.Text = sFileName;

	clsSfcRead sfcRead = new clsSfcRead();
	sfcRead.SfcFileName = sFileName;
	sfcRead.SfcDataMake();

	// 定義ﾃﾞｰﾀ(ﾚｲﾔ・線種・線幅・線色・ﾌｫﾝﾄで使用数の配列が作られる)
	string[] sPaper		= sfcRead.SfcDataGet("Paper");
	string[] sLayer		= sfcRead.SfcDataGet("Layer");
	string[] sLineType1	= sfcRead.SfcDataGet("LineType1");
	string[] sLineType2	= sfcRead.SfcDataGet("LineType2");
	string[] sWidth		= sfcRead.SfcDataGet("LineWidth");
	string[] sColor1	= sfcRead.SfcDataGet("Color1");
	string[] sColor2	= sfcRead.SfcDataGet("Color2");
	string[] sFont		= sfcRead.SfcDataGet("Font");

	// 図形ﾃﾞｰﾀ(使用数を数える)
	ListAdd(this.lvPoint,		sfcRead.SfcDataGet("Point"),		',', null);
	ListAdd(this.lvLine,		sfcRead.SfcDataGet("Line"),			',', null);
	ListAdd(this.lvPolyline,	sfcRead.SfcDataGet("Polyline"),		',', null);
	ListAdd(this.lvCircle,		sfcRead.SfcDataGet("Circle"),		',', null);
	ListAdd(this.lvArc,			sfcRead.SfcDataGet("Arc"),			',', null);
	ListAdd(this.lvEllipse,		sfcRead.SfcDataGet("Ellipse"),		',', null);
	ListAdd(this.lvEllipseArc,	sfcRead.SfcDataGet("EllipseArc"),	',', null);
	// Text rows are split on a vertical tab instead of a comma, so a string such as "Hello, world"
	// stays in one column.
	ListAdd(this.lvMoji,		sfcRead.SfcDataGet("Moji"),			'\x0B', null);
	ListAdd(this.lvSpline,		sfcRead.SfcDataGet("Spline"),		',', null);

	// 用紙(項目名と値)
	string[] sPaperName = {"ファイルサイズ", "用紙名", "用紙サイズ", "幅", "高さ"};
	// sPaper must hold no more than the five labelled entries, because each index is also used on
	// sPaperName.
	for (int i = 0; i < sPaper.Length; i++)
		this.lvPaper.Items.Add(new ListViewItem(new string[]{sPaperName[i], sPaper[i]}));

	// ﾚｲﾔ(番号・ﾃﾞｰﾀ・要素数)
	int[,] iLayer = sfcRead.LayerCounter;
	// Each layer row becomes its number, then the layer's own fields, then counter columns 1 to 8
	// (the total and then the seven feature kinds), which fills the eleven headers. Row i of the
	// counter must belong to layer row i.
	for (int i = 0; i < sLayer.Length; i++){
		sLayer[i] = iLayer[i, 0] + "," + sLayer[i];
		for (int j = 1; j < 9; j++)
			sLayer[i] += "," + iLayer[i, j];
	}
	ListAdd(this.lvLayer, sLayer, ',', null);

	// 線種・線幅・線色・ﾌｫﾝﾄ(使用数付き)
	ListAdd(this.lvLineType,	sLineType1,	',', sfcRead.LineCounter);
	ListAdd(this.lvLineType,	sLineType2,	',', sfcRead.LineCounter);
	ListAdd(this.lvWidth,		sWidth,		',', sfcRead.WidthCounter);
	ListAdd(this.lvColor,		sColor1,	',', sfcRead.ColorCounter);
	ListAdd(this.lvColor,		sColor2,	',', sfcRead.ColorCounter);
	ListAdd(this.lvFont,		sFont,		',', sfcRead.FontCounter);
}

// **一覧への行追加(空の行は飛ばし、列に余る項目は最終列にまとめる)
private void ListAdd(ListView lvList, string[] sRows, char cSep, int[] iCounter){
	int iCol = lvList.Columns.Count;

	// One column is held back when a use count will be inserted, so the split leaves room for it.
	if (iCounter != null) iCol--;

	foreach (string sRow in sRows) {
		if (sRow == "") continue;

		// Trailing separators are dropped and the split stops at iCol fields, so any later
		// separators stay in the last field. For example, "17,mychain,2.0(1.0)0.5(1.0)" with iCol
		// 3 gives three fields, and the count for 17 is then inserted as the second column.
		// Polyline coordinates stay together in the same way.
		string[] sField = sRow.TrimEnd(cSep).Split(new char[]{cSep}, iCol);
		ListViewItem lvItem = new ListViewItem(sField);

		// 使用数は番号の次の列
		if (iCounter != null)
			lvItem.SubItems.Insert(1, new ListViewItem.ListViewSubItem(lvItem, iCounter[Convert.ToInt32(sField[0])].ToString()));

		lvList.Items.Add(lvItem);
	}

	// 最終列(座標等)は内容の幅に合わせる
	if (lvList.Items.Count > 0)
		lvList.AutoResizeColumn(lvList.Columns.Count - 1, ColumnHeaderAutoResizeStyle.ColumnContent);
}

#endregion

#region "Windows フォーム デザイナで生成されたコード "

private void InitializeComponent(){

	this.tcSfcData = new TabControl();
	this.lvPaper = new ListView();
	this.lvLayer = new ListView();
	this.lvLineType = new ListView();
	this.lvWidth = new ListView();
	this.lvColor = new ListView();
	this.lvFont = new ListView();
	this.lvPoint = new ListView();
	this.lvLine = new ListView();
	this.lvPolyline = new ListView();
	this.lvCircle = new ListView();
	this.lvArc = new ListView();
	this.lvEllipse = new ListView();
	this.lvEllipseArc = new ListView();
	this.lvMoji = new ListView();
	this.lvSpline = new ListView();

	this.tcSfcData.SuspendLayout();
	this.SuspendLayout();
	// 
	// tcSfcData
	// 
	this.tcSfcData.Dock = DockStyle.Fill;
	this.tcSfcData.Name = "tcSfcData";
	this.tcSfcData.TabIndex = 0;

	// ﾀﾌﾞと一覧
	ListMake(this.lvPaper,		"用紙",		new string[]{"項目", "値"});
	ListMake(this.lvLayer,		"レイヤ",	new string[]{"番号", "レイヤ名", "表示", "要素数", "点", "線分", "折線", "円・円弧", "楕円・楕円弧", "文字列", "スプライン"});
	ListMake(this.lvLineType,	"線種",		new string[]{"番号", "使用数", "線種名", "区分・ピッチ"});
	ListMake(this.lvWidth,		"線幅",		new string[]{"番号", "使用数", "線幅"});
	ListMake(this.lvColor,		"線色",		new string[]{"番号", "使用数", "色名・赤", "緑", "青"});
	ListMake(this.lvFont,		"フォント",	new string[]{"番号", "使用数", "フォント名"});
	ListMake(this.lvPoint,		"点",		new string[]{"番号", "レイヤ", "線色", "X", "Y", "マーカー", "回転角", "尺度"});
	ListMake(this.lvLine,		"線分",		new string[]{"番号", "レイヤ", "線色", "線種", "線幅", "始点X", "始点Y", "終点X", "終点Y"});
	ListMake(this.lvPolyline,	"折線",		new string[]{"番号", "レイヤ", "線色", "線種", "線幅", "頂点数", "座標(X,Y)"});
	ListMake(this.lvCircle,		"円",		new string[]{"番号", "レイヤ", "線色", "線種", "線幅", "中心X", "中心Y", "半径"});
	ListMake(this.lvArc,		"円弧",		new string[]{"番号", "レイヤ", "線色", "線種", "線幅", "中心X", "中心Y", "半径", "向き", "始角", "終角"});
	ListMake(this.lvEllipse,	"楕円",		new string[]{"番号", "レイヤ", "線色", "線種", "線幅", "中心X", "中心Y", "X半径", "Y半径", "回転角"});
	ListMake(this.lvEllipseArc,	"楕円弧",	new string[]{"番号", "レイヤ", "線色", "線種", "線幅", "中心X", "中心Y", "X半径", "Y半径", "向き", "回転角", "始角", "終角"});
	ListMake(this.lvMoji,		"文字列",	new string[]{"番号", "レイヤ", "線色", "フォント", "文字列", "X", "Y", "高さ", "幅", "間隔", "角度", "スラント", "配置", "方向"});
	ListMake(this.lvSpline,		"スプライン",	new string[]{"番号", "レイヤ", "線色", "線種", "線幅", "開閉", "点数", "座標(X,Y)"});
	// 
	// frmSfcFile
	// 
	this.ClientSize = new System.Drawing.Size(640, 400);
	this.Controls.Add(this.tcSfcData);
	this.Name = "frmSfcFile";
	this.tcSfcData.ResumeLayout(false);
	this.ResumeLayout(false);

}

// **ﾀﾌﾞﾍﾟｰｼﾞと一覧の作成
private void ListMake(ListView lvList, string sTitle, string[] sHeader){
	// Tabs appear in the order ListMake is called, and each tab holds only its list, which is how
	// the tests find a list by its tab title.
	TabPage tpPage = new TabPage(sTitle);

	lvList.Dock = DockStyle.Fill;
	lvList.FullRowSelect = true;
	lvList.GridLines = true;
	lvList.View = View.Details;
	// Every column starts 80 pixels wide, and ListAdd later fits only the last column to its
	// content.
	foreach (string sHead in sHeader)
		lvList.Columns.Add(sHead, 80);

	tpPage.Controls.Add(lvList);
	this.tcSfcData.TabPages.Add(tpPage);
}
#endregion

}

#endregion

}
