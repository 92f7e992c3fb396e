/*
 * Main MDI window: it builds a File/Window/Help menu and opens each .sfc file, picked in the
 * dialog or dropped on the window, as its own frmSfcFile child. Both opening paths set
 * SfcFileName, show the child, pump pending messages, then call SfcFileRead under a wait cursor.
 * The Window menu arranges and lists the children, and Help shows sfcAboutBox modally.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SfcRead {
#region MDI Main
// **サブクラス
public class mdiSfcRead : Form{
private	MenuStrip	mMenu;				// ﾒﾆｭｰｽﾄﾘｯﾌﾟ

// 　ｻﾌﾞﾒﾆｭｰｱｲﾃﾑ
private ToolStripMenuItem tsMenuItemFile;
private ToolStripMenuItem tsMenuFileOpen;
private ToolStripMenuItem tsMenuItemFilePrint;
private ToolStripMenuItem tsMenuItemFileExit;
private ToolStripMenuItem tsMenuItemWindow;
private ToolStripMenuItem tsMenuItemWindowCas;
private ToolStripMenuItem tsMenuItemWindowHoz;
private ToolStripMenuItem tsMenuItemWindowVer;
private ToolStripMenuItem tsMenuItemWindowArr;
private ToolStripMenuItem tsMenuItemHelp;
private ToolStripMenuItem tsMenuItemHelpVer;

#region " 作成関数 "

// **コンストラクタ
public mdiSfcRead() {
	// ﾒﾆｭｰの割り付け
	InitializeComponent();

	// 画面初期化処理
	StartUp();
}

// **エントリポイント
[STAThread]
static void Main() {
	// Application.Run blocks in the message loop until this form closes, which ends the program.
	Application.Run(new mdiSfcRead());
}

#endregion

#region " ﾄﾞﾗｯｸﾞ処理 "

// **ﾄﾞﾗｯｸﾞｲﾍﾞﾝﾄ
private void ContDragEnter(Object obj, DragEventArgs dea){
	// Only a file-list payload gets an effect other than None, so the drop event fires for file
	// drags alone; AllowDrop is set in InitializeComponent.
	if (dea.Data.GetDataPresent(DataFormats.FileDrop)){
		dea.Effect = DragDropEffects.All;
	}else{
		dea.Effect = DragDropEffects.None;
	}
}

// **ﾄﾞﾗｯｸﾞﾄﾞﾛｯﾌﾟｲﾍﾞﾝﾄ
private void ContDragDrop(Object obj, DragEventArgs dea){
	string[]	Data;
	
	// The drop carries an array of full paths and each is handled on its own, so a rejected file
	// shows a warning without stopping the rest.
	Data = (string[])dea.Data.GetData(DataFormats.FileDrop,false);
	foreach (string  FilePath in Data) {
		if (CheckFileType(FilePath) == true){

            this.Cursor = Cursors.WaitCursor;

            frmSfcFile  frmSub = new frmSfcFile();
			frmSub.MdiParent = this;
            frmSub.SfcFileName = FilePath;

            frmSub.Show();
            // Lets the new child show and paint before SfcFileRead runs on this same UI thread.
            Application.DoEvents();             // ｲﾌﾞﾝﾄの整合性を考えて預入れ

            frmSub.SfcFileRead();
            this.Cursor = Cursors.Default;

		}else{
			MessageBox.Show("このファイルはオープン可能な形式ではありません\n" +FilePath,"ファイル形式確認",MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
		}
	}


}
private bool CheckFileType(string filePath){
	string[]	SfcFileExt = new string[]{"sfc","SFC"};
	
	foreach (string Ext in  SfcFileExt) {
		// Both entries are three characters long, so the last three characters of the path are
		// tested; for "data.txt" that is "txt", which matches neither entry and falls through to
		// false.
		int ExtLength = Ext.Length;
		
		// Compares the last three characters ignoring case, so "sfc", "SFC" and "Sfc" all match.
		// A path shorter than three characters makes Substring throw.
		if (String.Compare(Ext, filePath.Substring(filePath.Length - ExtLength,ExtLength), true) == 0 ){
			return true;
		}
	}
	return false;
}



#endregion


// ****ファイルメニュー関連*****
// **開く
private void mnuFileOpenOnClicked(Object obj, EventArgs ea){

	OpenFileDialog	dlgWindowsFile = new OpenFileDialog();
	dlgWindowsFile.Filter = "SFCファイル(*.sfc)|*.sfc";
	dlgWindowsFile.ShowDialog();
	string	SfcFileName = dlgWindowsFile.FileName;
	dlgWindowsFile = null;
	// FileName stays empty when the dialog is cancelled, so nothing is opened then.
	if (SfcFileName == "")return;			// ﾌｧｲﾙ登録が中止の場合



	this.Cursor = Cursors.WaitCursor;
	frmSfcFile  frmSub = new frmSfcFile();
	frmSub.MdiParent = this;
	frmSub.SfcFileName = SfcFileName;

	frmSub.Show();
	Application.DoEvents();             // ｲﾌﾞﾝﾄの整合性を考えて預入れ

	frmSub.SfcFileRead();
	this.Cursor = Cursors.Default;

}
// **印刷
private void mnuFilePrintOnClicked(Object obj, EventArgs ea){
}
// **終了
private void mnuFileExitOnClicked(Object obj, EventArgs ea){
	// Closing the main form ends the Application.Run loop in Main.
	this.Close();
}

// ****ｳｲﾝﾄﾞｳﾒﾆｭｰ関連*****

// **重ねて表示
private void mnuWindowCasOnClicked(Object obj, EventArgs ea){
    this.LayoutMdi(MdiLayout.Cascade);
}
// **縦に並べて表示
private void mnuWindowHozOnClicked(Object obj, EventArgs ea){
    this.LayoutMdi(MdiLayout.TileHorizontal);
}
// **横に並べて表示
private void mnuWindowVerOnClicked(Object obj, EventArgs ea){
    this.LayoutMdi(MdiLayout.TileVertical);
}
// **アイコンの整列
private void mnuWindowArrOnClicked(Object obj, EventArgs ea){
    this.LayoutMdi(MdiLayout.ArrangeIcons);
}

// ****ヘルプﾒﾆｭｰ関連*****

// **ﾊﾞｰｼﾞｮﾝ情報
private void mnuHelpVerOnClicked(Object obj, EventArgs ea){
	sfcAboutBox aboutDialog = new sfcAboutBox();
	aboutDialog.ShowDialog();
	// A form shown with ShowDialog is hidden rather than disposed when it closes, so it is freed
	// here.
	aboutDialog.Dispose();
	aboutDialog = null;	

}

#region " ｻﾌﾞ関数 "

// **ｽﾀｰﾄｱｯﾌﾟ関数

private void StartUp(){
	
	// ｳｲﾝﾄﾞｳの大きさ設定

	this.Width  = 800;
	this.Height = 600;
	
	// ﾄﾞﾗｯｸﾞｲﾍﾞﾝﾄの割り付け
	this.DragEnter   += new DragEventHandler(ContDragEnter);
	this.DragDrop    += new DragEventHandler(ContDragDrop);

	// ﾒﾆｭｰｲﾍﾞﾝﾄの割り付け


	// ファイルメニュー
	this.tsMenuFileOpen.Click 	+= new EventHandler(mnuFileOpenOnClicked);
	// These menu items are created in InitializeComponent, so StartUp must run after it or these
	// subscriptions hit null fields.
	this.tsMenuItemFilePrint.Click	 	+= new EventHandler(mnuFilePrintOnClicked);
	this.tsMenuItemFileExit.Click 	+= new EventHandler(mnuFileExitOnClicked);
// ｳｲﾝﾄﾞｳﾒﾆｭｰ

	this.tsMenuItemWindowCas.Click += new EventHandler(mnuWindowCasOnClicked);
	this.tsMenuItemWindowHoz.Click += new EventHandler(mnuWindowHozOnClicked);
	this.tsMenuItemWindowVer.Click += new EventHandler(mnuWindowVerOnClicked);
	this.tsMenuItemWindowArr.Click += new EventHandler(mnuWindowArrOnClicked);

// ﾍﾙﾌﾟﾒﾆｭｰ
	this.tsMenuItemHelpVer.Click 	+= new EventHandler(mnuHelpVerOnClicked);

}

#endregion



#region "Windows フォーム デザイナで生成されたコード "

/// <summary>
/// Frees the designer container only on an explicit Dispose, not on the finalizer path, then lets
/// Form release its own resources.
/// </summary>
protected override void Dispose(bool disposing){
	if (disposing){
		if(components != null){
			components.Dispose();
		}
	}
	base.Dispose(disposing);
}

private System.ComponentModel.IContainer components = null;


/// <summary>
/// Builds the menu tree and makes this form an MDI container; MdiWindowListItem makes the Window
/// menu add an entry for each open child.
/// </summary>
private void InitializeComponent(){
					
	ComponentResourceManager resources = new ComponentResourceManager(typeof(mdiSfcRead));

    // **ﾒﾆｭｰｽﾄﾘｯﾌﾟ
    this.mMenu = new System.Windows.Forms.MenuStrip();

    // ﾌｧｲﾙﾒﾆｭｰ
    this.tsMenuItemFile = new ToolStripMenuItem();
    this.tsMenuFileOpen = new ToolStripMenuItem();
    this.tsMenuItemFilePrint = new ToolStripMenuItem();
    this.tsMenuItemFileExit = new ToolStripMenuItem();

    // ｳｲﾝﾄﾞｳﾒﾆｭｰ
    this.tsMenuItemWindow = new ToolStripMenuItem();
    this.tsMenuItemWindowCas = new ToolStripMenuItem();
    this.tsMenuItemWindowHoz = new ToolStripMenuItem();
    this.tsMenuItemWindowVer = new ToolStripMenuItem();
    this.tsMenuItemWindowArr = new ToolStripMenuItem();

    // ﾍﾙﾌﾟﾒﾆｭｰ
    this.tsMenuItemHelp= new ToolStripMenuItem();
    this.tsMenuItemHelpVer= new ToolStripMenuItem();

    
	this.mMenu.SuspendLayout();
	this.SuspendLayout();
	// 
	// mMenu
	// 
	this.mMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
    this.mMenu.Items.AddRange(new ToolStripItem[] {
        this.tsMenuItemFile,
        this.tsMenuItemWindow,
        this.tsMenuItemHelp});
	this.mMenu.Location = new System.Drawing.Point(0, 0);
	this.mMenu.MdiWindowListItem = this.tsMenuItemWindow;
	this.mMenu.Name = "mMenu";
	this.mMenu.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
	this.mMenu.Size = new System.Drawing.Size(389, 27);
	this.mMenu.TabIndex = 1;
	this.mMenu.Text = "menuStrip1";


    // ﾌｧｲﾙﾒﾆｭｰ
    this.tsMenuItemFile.DropDownItems.AddRange(new ToolStripItem[] {
		this.tsMenuFileOpen,
		this.tsMenuItemFilePrint,
		this.tsMenuItemFileExit});

    this.tsMenuItemFile.Name = "tsMenuItemFile";
    this.tsMenuItemFile.Size = new System.Drawing.Size(86, 23);
    this.tsMenuItemFile.Text = "ファイル(&F)";

    this.tsMenuFileOpen.Name = "tsMenuFileOpen";
    this.tsMenuFileOpen.Size = new System.Drawing.Size(138, 26);
    this.tsMenuFileOpen.Text = "開く(&O)";

    this.tsMenuItemFilePrint.Name = "tsMenuItemFilePrint";
    this.tsMenuItemFilePrint.Size = new System.Drawing.Size(138, 26);
    this.tsMenuItemFilePrint.Text = "印刷(&P)";
    this.tsMenuItemFilePrint.Visible = false;

    this.tsMenuItemFileExit.Name = "tsMenuItemFileExit";
    this.tsMenuItemFileExit.Size = new System.Drawing.Size(138, 26);
    this.tsMenuItemFileExit.Text = "終了(&X)";

    // ｳｲﾝﾄﾞｳﾒﾆｭｰ

    this.tsMenuItemWindow.DropDownItems.AddRange(new ToolStripItem[] {
		this.tsMenuItemWindowCas,
		this.tsMenuItemWindowHoz,
		this.tsMenuItemWindowVer,
		this.tsMenuItemWindowArr});

    this.tsMenuItemWindow.Name = "tsMenuItemWindow";
    this.tsMenuItemWindow.Size = new System.Drawing.Size(105, 23);
    this.tsMenuItemWindow.Text = "ウインドウ(&W)";


    this.tsMenuItemWindowCas.Name = "tsMenuItemWindowCas";
    this.tsMenuItemWindowCas.Size = new System.Drawing.Size(205, 26);
    this.tsMenuItemWindowCas.Text = "重ねて表示(&C)";

    this.tsMenuItemWindowHoz.Name = "tsMenuItemWindowHoz";
    this.tsMenuItemWindowHoz.Size = new System.Drawing.Size(205, 26);
    this.tsMenuItemWindowHoz.Text = "縦に並べて表示(&H)";

    this.tsMenuItemWindowVer.Name = "tsMenuItemWindowVer";
    this.tsMenuItemWindowVer.Size = new System.Drawing.Size(205, 26);
    this.tsMenuItemWindowVer.Text = "横に並べて表示(&V)";

    this.tsMenuItemWindowArr.Name = "tsMenuItemWindowArr";
    this.tsMenuItemWindowArr.Size = new System.Drawing.Size(205, 26);
    this.tsMenuItemWindowArr.Text = "アイコンの整列(&A)";

    // ﾍﾙﾌﾟﾒﾆｭｰ
    this.tsMenuItemHelp.DropDownItems.AddRange(new ToolStripItem[] {
		this.tsMenuItemHelpVer});

    this.tsMenuItemHelp.Name = "tsMenuItemHelp";
    this.tsMenuItemHelp.Size = new System.Drawing.Size(81, 23);
    this.tsMenuItemHelp.Text = "ヘルプ(&H)";

    this.tsMenuItemHelpVer.Name = "tsMenuItemHelpVer";
    this.tsMenuItemHelpVer.Size = new System.Drawing.Size(194, 26);
    this.tsMenuItemHelpVer.Text = "バージョン情報(&V)";

    // 
    // mdiSfcRead
    // 
    this.AllowDrop = true;
    this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(389, 332);
    this.Controls.Add(this.mMenu);
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.IsMdiContainer = true;
    this.MainMenuStrip = this.mMenu;
    this.Margin = new System.Windows.Forms.Padding(4);
    this.Name = "mdiSfcRead";
    this.Text = "SfcRead";
    this.mMenu.ResumeLayout(false);
    this.mMenu.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();

}
#endregion

}

#endregion

}
