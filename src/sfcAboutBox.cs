/*
 * A fixed-size About dialog that shows the product name and version on two lines, closed with OK
 * or Enter through the accept button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SfcRead {
#region About Box
// **バージョン情報ダイアログ
public class sfcAboutBox : Form{
private	Label	lblProduct;			// 製品名・ﾊﾞｰｼﾞｮﾝ
private	Button	btnOk;				// OKﾎﾞﾀﾝ

#region " 作成関数 "

// **コンストラクタ
public sfcAboutBox() {
	InitializeComponent();

	// 製品名とﾊﾞｰｼﾞｮﾝの表示
	this.lblProduct.Text = Application.ProductName + "\nバージョン " + Application.ProductVersion;
}

#endregion

#region "Windows フォーム デザイナで生成されたコード "

private void InitializeComponent(){

	this.lblProduct = new Label();
	this.btnOk = new Button();

	this.SuspendLayout();
	// 
	// lblProduct
	// 
	this.lblProduct.Location = new System.Drawing.Point(12, 12);
	this.lblProduct.Name = "lblProduct";
	this.lblProduct.Size = new System.Drawing.Size(260, 48);
	this.lblProduct.TabIndex = 0;
	// 
	// btnOk
	// 
	this.btnOk.DialogResult = DialogResult.OK;
	this.btnOk.Location = new System.Drawing.Point(197, 70);
	this.btnOk.Name = "btnOk";
	this.btnOk.Size = new System.Drawing.Size(75, 25);
	this.btnOk.TabIndex = 1;
	this.btnOk.Text = "OK";
	// 
	// sfcAboutBox
	// 
	this.AcceptButton = this.btnOk;
	this.ClientSize = new System.Drawing.Size(284, 107);
	this.Controls.Add(this.lblProduct);
	this.Controls.Add(this.btnOk);
	this.FormBorderStyle = FormBorderStyle.FixedDialog;
	this.MaximizeBox = false;
	this.MinimizeBox = false;
	this.Name = "sfcAboutBox";
	this.ShowInTaskbar = false;
	this.StartPosition = FormStartPosition.CenterParent;
	this.Text = "バージョン情報";
	this.ResumeLayout(false);

}
#endregion

}

#endregion

}
