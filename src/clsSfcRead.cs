/*
 * Reads an SFC text file into an XmlDocument, then answers per-kind queries against that document.
 * SfcDataMake goes through the file line by line. Each line that contains a known feature keyword
 * becomes an element under the root "sfc_element", holding the text between the keyword's
 * brackets. SfcDataGet selects one feature kind, splits each node's text into fields and strips
 * their quote characters. It stores display strings in sData and bumps usage counters shared
 * across calls. "Layer", "LineType1", "LineWidth", "Color2" and "Font" allocate those counter
 * arrays, so they must run before the geometry kinds; the initial one-element arrays throw for any
 * index above 0.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;

namespace SfcRead
{
	/// <summary>
	/// Holds one parsed document plus counters that several SfcDataGet calls fill in turn, so a
	/// single instance is meant to be used for one file.
	/// </summary>
	class clsSfcRead
	{
		/// <summary>
		/// Path used by SfcDataMake for both the size lookup and the reading; set it through
		/// SfcFileName before that call.
		/// </summary>
		private string sFileName = "";
		/// <summary>
		/// Result of the latest SfcDataGet call. Every case assigns a new array here, so SfcData
		/// and the return value are the same array until the next call.
		/// </summary>
		private string[] sData = { "" };
		private XmlDocument pxDoc = new XmlDocument();
		/// <summary>
		/// Byte size of the file, taken in SfcDataMake and shown only by the "Paper" case.
		/// </summary>
		private long lFileSize = 0;
		/// <summary>
		/// One row per layer. Column 0 holds the layer's ordinal and column 1 that layer's total
		/// feature count. Columns 2 to 8 count points, lines, polylines, circles and arcs, ellipses
		/// and elliptic arcs, text strings and splines. It stays 2×1 until the "Layer" case resizes
		/// it.
		/// </summary>
		private int[,] iLayerNum = new int[2, 1];
		/// <summary>
		/// Counts per line-type number read from geometry features. It has 33 slots once
		/// "LineType1" runs.
		/// </summary>
		private int[] iLineNum = new int[1];
		/// <summary>
		/// Counts per width number. It has 20 slots once "LineWidth" runs.
		/// </summary>
		private int[] iWidthNum = new int[1];
		/// <summary>
		/// Counts per colour number. It has 257 slots (0 to 256) once "Color2" runs.
		/// </summary>
		private int[] iColorNum = new int[1];
		/// <summary>
		/// Counts per font number from text strings. It has 1025 slots once "Font" runs.
		/// </summary>
		private int[] iFontNum = new int[1];
		/// <summary>
		/// Upper bound of every layer lookup loop. While it is 0, features add nothing to any
		/// layer's counts.
		/// </summary>
		private int iNumLayer = 0;
		/// <summary>
		/// Number of pre-defined font nodes found by the latest "LineType1" call.
		/// </summary>
		private int iNumLine = 0;

		/// <summary>
		/// プロパティの定義
		/// </summary>
		public string SfcFileName { set { sFileName = value; } }

		public string[] SfcData { get { return sData; } }

		public XmlDocument SfcDocument { get { return pxDoc; } }

		/// <summary>
		/// Each getter returns the array currently held. A sizing case swaps in a new array, so a
		/// reference obtained before that call keeps the old counts.
		/// </summary>
		public int[,] LayerCounter { get { return iLayerNum; } }

		public int[] LineCounter { get { return iLineNum; } }

		public int[] WidthCounter { get { return iWidthNum; } }

		public int[] ColorCounter { get { return iColorNum; } }

		public int[] FontCounter { get { return iFontNum; } }

		/// <summary>
		/// SFCファイルを読み込み、XML文章化する。
		/// </summary>
		public void SfcDataMake()
		{
			StreamReader sr = null;
			XmlElement elem = null;

			try
			{
				//----------------
				// ファイルサイズ
				//----------------
				FileInfo fi = new FileInfo(sFileName);
				// A missing file makes Length throw. The catch below then shows the message, and
				// the document gets only the declaration and an empty root.
				lFileSize = fi.Length;
				fi = null;

				//----------------
				// DOMツリーを作る
				//----------------
				// XML宣言
				XmlDeclaration xmldecl = pxDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
				// Appended before the root so the declaration stays the document's first node.
				pxDoc.AppendChild(xmldecl);

				// ルート要素
				elem = pxDoc.CreateElement("sfc_element");

				// Encoding.Default decodes with the platform's default encoding, which differs
				// between runtimes and systems.
				sr = new StreamReader(sFileName, Encoding.Default);

				// Peek returns -1 at end of stream, so the loop ends after the last line,
				// including a last line without a newline.
				while (sr.Peek() > -1)
				{
					string sDat = sr.ReadLine();

					string sDa2 = "drawing_sheet_feature";
					// Every keyword is tested on its own, so one line can add more than one
					// element. The test requires a match past position 0, so a trimmed line that
					// starts with the keyword is ignored.
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "layer_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "pre_defined_font_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "user_defined_font_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "pre_defined_colour_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "user_defined_colour_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "width_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "text_font_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "point_marker_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "line_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
					{
						// "polyline_feature" and "spline_feature" both contain "line_feature".
						// This empty branch keeps those lines from also becoming line elements.
						if (sDat.Trim().IndexOf("polyline_feature") > 0 || sDat.Trim().IndexOf("spline_feature") > 0)
						{
						}
						else
							elem.AppendChild(pxElem(sDa2, sDat));
					}

					sDa2 = "polyline_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "circle_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "arc_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
					{
						// "ellipse_arc_feature" contains "arc_feature". Such lines are left to the
						// ellipse-arc test below instead of also becoming arc elements.
						if (sDat.Trim().IndexOf("ellipse_arc_feature") > 0)
						{
						}
						else
							elem.AppendChild(pxElem(sDa2, sDat));
					}

					sDa2 = "ellipse_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "ellipse_arc_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "text_string_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));

					sDa2 = "spline_feature";
					if (sDat.Trim().IndexOf(sDa2) > 0)
						elem.AppendChild(pxElem(sDa2, sDat));
				}
			}
			catch
			{
				// Any failure while reading or building elements ends the loop. Elements added
				// before the failure stay in the root.
				MessageBox.Show("エラーが発生しました", "読込エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				if (sr != null)
					sr.Close();
				sr = null;
				// The root is attached only here, so after an error the document still gets every
				// element built so far.
				if (elem != null)
					pxDoc.AppendChild(elem);
			}
		}

		/// <summary>
		/// Builds one child element named after the feature keyword, holding the text after the
		/// keyword with the first character after it and the last character of the trimmed line
		/// dropped. The line is trimmed once, so leading whitespace does not shift the start index.
		/// </summary>
		private XmlElement pxElem(string sDa2, string sDat)
		{
			XmlElement pxElem;
			int iC = 0;
			int iI = 0;
			int iP = 0;

			sDat = sDat.Trim();
			iI = sDat.IndexOf(sDa2);
			iP = sDat.Length;
			iC = sDa2.Length;

			pxElem = pxDoc.CreateElement(sDa2);
			// For the trimmed line "#5=width_feature('0.35')": iI=3, iC=13 and iP=24. The start is
			// 17 and the length is 24-3-13-2=6, giving "'0.35'". If nothing follows the keyword,
			// the length goes negative and Substring throws into SfcDataMake's catch.
			pxElem.InnerText = sDat.Substring(iI + iC + 1, iP - iI - iC - 2);

			return pxElem;
		}

		/// <summary>
		/// XML化されたデータから指定種別のデータを抜き出し、配列に格納する
		/// </summary>
		public string[] SfcDataGet(string sType)
		{
			// Every case selects the nodes of one kind by XPath under the root and rebuilds sData
			// from them. A kind with no nodes returns a one-element array holding an empty string.
			// The "Paper" case is the exception, since it reads the first node without checking.
			XmlNodeList pxNodes = null;
			string[] sDa1 = { "" };
			string[] sDa2 = { "" };
			string[] sDatL = { "" };
			string sDat;
			int iR = 0;
			int iD = 0;
			int iF = 0;

			// An unrecognised sType falls to the default and returns one empty string.
			switch (sType)
			{
				//---------
				// 用紙枠
				//---------
				case "Paper":
					pxNodes = pxDoc.SelectNodes("/sfc_element/drawing_sheet_feature");
					// Only the first sheet node is read. With none, pxNodes[0] is null and the
					// member access throws, with nothing here to catch it.
					sDa1 = pxNodes[0].ChildNodes[0].InnerText.Split(',');

					sData = new string[5];
					// The "0,000" format groups thousands and keeps at least four digits: 1234567
					// gives "1,234,567" and 5 gives "0,005".
					sData[0] = lFileSize.ToString("0,000");
					// Drops two characters from each end of the first field, so "\'A1\'" becomes
					// "A1".
					sData[1] = sDa1[0].Substring(2, sDa1[0].Length - 4);

					// A second field of "'9'" is labelled as free size. Any other value takes its
					// second character, so "'3'" gives "A3".
					if (sDa1[1] == "'9'")
						sData[2] = "自由用紙";
					else
						sData[2] = "A" + sDa1[1].Substring(1, 1);

					// "'1'" appends the 横 label and any other value appends 縦.
					if (sDa1[2] == "'1'")
						sData[2] += " 横";
					else
						sData[2] += " 縦";

					// These fields lose one character at each end, so "'420'" becomes "420".
					sData[3] = sDa1[3].Substring(1, sDa1[3].Length - 2);
					sData[4] = sDa1[4].Substring(1, sDa1[4].Length - 2);

					break;

				//-------------
				// レイヤー数
				//-------------
				case "Layer":
					pxNodes = pxDoc.SelectNodes("/sfc_element/layer_feature");
					iR = pxNodes.Count;
					iNumLayer = iR;

					// Reallocating the table clears every geometry count from earlier calls, so
					// run "Layer" before the geometry kinds.
					iLayerNum = new int[iNumLayer, 9];

					//--------------------------
					// 配列初期化
					//--------------------------
					//  配列全要素
					//--------------------------
					for (int i = 0; i < iNumLayer; i++)
						for (int j = 0; j < 9; j++)
							iLayerNum[i, j] = 0;

					//--------------------------
					sData = new string[iR];

					for (int i = 0; i < iR; i++)
					{
						sDa1 = pxNodes[i].ChildNodes[0].InnerText.Split(',');
						// The first field is kept with its quotes. Only the second character of
						// the second field is added, so "'1'" contributes "1".
						sData[i] = sDa1[0] + "," + sDa1[1].Substring(1, 1);

						// A feature's layer field is matched against this ordinal, so layers are
						// identified by their order in the file, counting from 1.
						iLayerNum[i, 0] = i + 1;
					}
					break;

				//---------------
				// 罫線タイプ
				//---------------
				case "LineType1":
					pxNodes = pxDoc.SelectNodes("/sfc_element/pre_defined_font_feature");
					iR = pxNodes.Count;
					// The match below is on lowercased text that must equal a listed name exactly,
					// backslash-quotes included. Names not listed are ignored, and a repeated name
					// rewrites the same slot.
					iNumLine = iR;

					//--------------------------
					// 配列初期化
					//--------------------------
					//  配列個数
					//--------------------------
					iLineNum = new int[33];
					//--------------------------
					//  配列全要素
					//--------------------------
					for (int i = 0; i < 33; i++)
						iLineNum[i] = 0;
					//--------------------------

					sData = new string[16];

					// Slot 0 is never written, and each known name goes to the slot equal to its
					// number, 1 to 15.
					for (int i = 0; i < 16; i++)
						sData[i] = "";

					for (int i = 0; i < iR; i++)
					{
						//----------------------
						//  線種 1 --- 15
						//----------------------
						switch (pxNodes[i].InnerText.ToLower())
						{
							case "\\'continuous\\'":
								sData[1] = "1,continuous,(既定義)";
								break;
							case "\\'dashed\\'":
								sData[2] = "2,dashed,(既定義)";
								break;
							case "\\'dashed spaced\\'":
								sData[3] = "3,dashed spaced,(既定義)";
								break;
							case "\\'long dashed dottred\\'":
								sData[4] = "4,long dashed dottred,(既定義)";
								break;
							case "\\'long dashed double-dottred\\'":
								sData[5] = "5,long dashed double-dottred,(既定義)";
								break;
							case "\\'long dashed triplicate-dottred\\'":
								sData[6] = "6,long dashed triplicate-dottred,(既定義)";
								break;
							case "\\'dotted\\'":
								sData[7] = "7,dotted,(既定義)";
								break;
							case "\\'chain\\'":
								sData[8] = "8,chain,(既定義)";
								break;
							case "\\'chain double dash\\'":
								sData[9] = "9,chain double dash,(既定義)";
								break;
							case "\\'dashed dottred\\'":
								sData[10] = "10,dashed dottred,(既定義)";
								break;
							case "\\'double-dashed dottred\\'":
								sData[11] = "11,double-dashed dottred,(既定義)";
								break;
							case "\\'dashed double-dottred\\'":
								sData[12] = "12,dashed double-dottred,(既定義)";
								break;
							case "\\'double-dashed double-dottred\\'":
								sData[13] = "13,double-dashed double-dottred,(既定義)";
								break;
							case "\\'dashed triplicate-dottred\\'":
								sData[14] = "14,dashed triplicate-dottred,(既定義)";
								break;
							case "\\'double-dashed triplicate-dottred\\'":
								sData[15] = "15,double-dashed triplicate-dottred,(既定義)";
								break;
						}
					}
					break;

				//---------------
				// 罫線タイプ
				//---------------
				case "LineType2":
					pxNodes = pxDoc.SelectNodes("/sfc_element/user_defined_font_feature");
					iR = pxNodes.Count;
					// User-defined types are numbered from 17, after the pre-defined range.
					iD = 16;

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							// Drops two characters from the front and one from the end, then
							// splits on the backslash. Part 0 is the name and part 1 holds the
							// numeric fields.
							sDat = sDat.Substring(2, sDat.Length - 3);
							sDa1 = sDat.Split('\\');

							iD++;
							sData[i] = iD.ToString() + "," + sDa1[0] + ",";
							sDat = sDa1[1];
							sDa1 = sDat.Split(',');
							// The third field loses two leading characters and the last field
							// loses its final character before they are appended.
							sDa1[2] = sDa1[2].Substring(2, sDa1[2].Length - 2);
							sDa1[sDa1.Length - 1] = sDa1[sDa1.Length - 1].Substring(0, sDa1[sDa1.Length - 1].Length - 1);

							// Fields 0 and 1 are skipped. From field 2 on, even positions are
							// appended bare and odd ones in parentheses with no separator, so
							// fields "3","1","2","1" give "3(1)2(1)".
							for (int j = 2; j < sDa1.Length; j++)
							{
								if (j % 2 == 0)
									sData[i] += sDa1[j];
								else
									sData[i] += "(" + sDa1[j] + ")";
							}
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}
					break;

				//-----------------
				// 線幅
				//-----------------
				case "LineWidth":
					pxNodes = pxDoc.SelectNodes("/sfc_element/width_feature");
					iR = pxNodes.Count;
					// User-defined widths take slots from 11 up, after the pre-defined slots 1 to
					// 9.
					iD = 10;
					//--------------------------
					// 配列初期化
					//--------------------------
					//  配列個数
					//--------------------------
					sData = new string[20];
					iWidthNum = new int[20];

					//--------------------------
					//  配列全要素
					//--------------------------
					for (int i = 0; i < 20; i++)
					{
						sData[i] = "";
						iWidthNum[0] = 0;
					}
					//--------------------------

					for (int i = 0; i < iR; i++)
					{
						// Compares characters 1 to 6, so "'0.3500'" matches "0.3500". Text shorter
						// than seven characters makes Substring throw.
						switch (pxNodes[i].InnerText.Substring(1, 6))
						{
							case "0.1300":
								sData[1] = "1,0.13 (既定義)";
								break;
							case "0.1800":
								sData[2] = "2,0.18 (既定義)";
								break;
							case "0.2500":
								sData[3] = "3,0.25 (既定義)";
								break;
							case "0.3500":
								sData[4] = "4,0.35 (既定義)";
								break;
							case "0.5000":
								sData[5] = "5,0.50 (既定義)";
								break;
							case "0.7000":
								sData[6] = "6,0.70 (既定義)";
								break;
							case "1.0000":
								sData[7] = "7,1.00 (既定義)";
								break;
							case "1.4000":
								sData[8] = "8,1.40 (既定義)";
								break;
							case "2.0000":
								sData[9] = "9,2.00 (既定義)";
								break;
							default:
								// Slots 11 to 16 are labelled user-defined and 17 to 19 are
								// labelled over the set limit. Widths after the ninth unknown one
								// are dropped.
								iD++;
								if (iD < 17)
									sData[iD] = iD.ToString() + "," + pxNodes[i].InnerText.Substring(1, pxNodes[i].InnerText.Length - 2) + " (ユーザ定義)";
								if (iD >= 17 && iD < 20)
									sData[iD] = iD.ToString() + "," + pxNodes[i].InnerText.Substring(1, pxNodes[i].InnerText.Length - 2) + " (規定数量オーバー)";
								break;
						}
					}
					break;

				//-----------------
				// 線色
				//-----------------
				case "Color1":
					pxNodes = pxDoc.SelectNodes("/sfc_element/pre_defined_colour_feature");
					iR = pxNodes.Count;
					//--------------------------
					// 配列初期化
					//--------------------------
					//  配列個数
					//--------------------------
					sData = new string[16];

					//--------------------------
					//  配列全要素
					//--------------------------
					for (int i = 0; i < 16; i++)
						sData[i] = "";

					for (int i = 0; i < iR; i++)
					{
						// Unlike "LineType1", each colour goes to the slot one below its number,
						// so "black" (1) lands at index 0.
						switch (pxNodes[i].InnerText.ToLower())
						{
							case "\\'black\\'":
								sData[0] = "1,black";
								break;
							case "\\'red\\'":
								sData[1] = "2,red";
								break;
							case "\\'green\\'":
								sData[2] = "3,green";
								break;
							case "\\'blue\\'":
								sData[3] = "4,blue";
								break;
							case "\\'yellow\\'":
								sData[4] = "5,yellow";
								break;
							case "\\'magenta\\'":
								sData[5] = "6,magenta";
								break;
							case "\\'cyan\\'":
								sData[6] = "7,cyan";
								break;
							case "\\'white\\'":
								sData[7] = "8,white";
								break;
							case "\\'deeppink\\'":
								sData[8] = "9,deeppink";
								break;
							case "\\'brown\\'":
								sData[9] = "10,brown";
								break;
							case "\\'orange\\'":
								sData[10] = "11,orange";
								break;
							case "\\'lightgreen\\'":
								sData[11] = "12,lightgreen";
								break;
							case "\\'lightblue\\'":
								sData[12] = "13,lightblue";
								break;
							case "\\'lavender\\'":
								sData[13] = "14,lavender";
								break;
							case "\\'rightgray\\'":
								sData[14] = "15,rightgray";
								break;
							case "\\'darkgray\\'":
								sData[15] = "16,darkgray";
								break;
						}
					}
					break;

				//-----------------
				// 線色
				//-----------------
				case "Color2":
					pxNodes = pxDoc.SelectNodes("/sfc_element/user_defined_colour_feature");
					iR = pxNodes.Count;
					// User-defined colours are numbered from 17, after the 16 pre-defined ones.
					iD = 16;

					//--------------------------
					// 配列初期化
					//--------------------------
					//  配列個数
					//--------------------------
					iColorNum = new int[257];
					//--------------------------
					//  配列全要素
					//--------------------------
					for (int i = 0; i < 257; i++)
						iColorNum[i] = 0;
					//--------------------------

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							sDa1 = sDat.Split(',');

							iD++;
							sData[i] = iD.ToString() + ",";

							for (int j = 0; j < sDa1.Length; j++)
							{
								// Each field loses one character at each end and is followed by a
								// comma, so "'10','20','30'" gives "17,10,20,30,".
								sData[i] += sDa1[j].Substring(1, sDa1[j].Length - 2) + ",";
							}
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}

					break;

				//---------
				// 文字列
				//---------
				case "Font":
					pxNodes = pxDoc.SelectNodes("/sfc_element/text_font_feature");
					iR = pxNodes.Count;
					iD = 0;

					//--------------------------
					// 配列初期化
					//--------------------------
					//  配列個数
					//--------------------------
					iFontNum = new int[1025];
					//--------------------------
					//  配列全要素
					//--------------------------
					for (int i = 0; i < 1025; i++)
						iFontNum[i] = 0;
					//--------------------------

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							// Drops two characters at each end, so "\'abc\'" becomes "abc", and
							// fonts are numbered from 1.
							sDat = sDat.Substring(2, sDat.Length - 4);
							iD++;
							sData[i] = iD.ToString() + "," + sDat;
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}

					break;

				//----------
				// 点データ
				//----------
				case "Point":
					pxNodes = pxDoc.SelectNodes("/sfc_element/point_marker_feature");
					iR = pxNodes.Count;
					iD = 0;

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							sDa1 = sDat.Split(',');

							iD++;
							sData[i] = iD.ToString() + ",";

							for (int j = 0; j < sDa1.Length; j++)
							{
								// The fifth field is a marker code from 1 to 7, replaced by its
								// symbol. Any other code leaves an empty entry.
								if (j == 4)
								{
									switch (sDa1[j].Substring(1, sDa1[j].Length - 2))
									{
										case "1":
											sData[i] += "1: ＊,";
											break;
										case "2":
											sData[i] += "2: ○,";
											break;
										case "3":
											sData[i] += "3: ・,";
											break;
										case "4":
											sData[i] += "4: ＋,";
											break;
										case "5":
											sData[i] += "5: □,";
											break;
										case "6":
											sData[i] += "6: △,";
											break;
										case "7":
											sData[i] += "7: ×,";
											break;
										default:
											sData[i] += ",";
											break;
									}
								}
								else
									sData[i] += sDa1[j].Substring(1, sDa1[j].Length - 2) + ",";
							}

							// The first field is the layer number. With no matching ordinal, or
							// before "Layer" has run, no layer count changes.
							iF = Convert.ToInt32(sDa1[0].Substring(1, sDa1[0].Length - 2));

							for (int j = 0; j < iNumLayer; j++)
							{
								if (iLayerNum[j, 0] == iF)
								{
									iLayerNum[j, 1]++;
									iLayerNum[j, 2]++;
									break;
								}
							}

							iF = Convert.ToInt32(sDa1[1].Substring(1, sDa1[1].Length - 2));

							// The second field indexes iColorNum, so "Color2" must have run and
							// the value must be 0 to 256, or this throws.
							iColorNum[iF]++;
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}
					break;

				//----------
				// 線データ
				//----------
				case "Line":
					pxNodes = pxDoc.SelectNodes("/sfc_element/line_feature");
					iR = pxNodes.Count;
					iD = 0;

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							sDa1 = sDat.Split(',');

							iD++;
							sData[i] = iD.ToString() + ",";

							for (int j = 0; j < sDa1.Length; j++)
								sData[i] += sDa1[j].Substring(1, sDa1[j].Length - 2) + ",";

							// In line-like features, field 0 is the layer, 1 the colour, 2 the
							// line type and 3 the width. Each one bumps its own counter.
							iF = Convert.ToInt32(sDa1[0].Substring(1, sDa1[0].Length - 2));

							for (int j = 0; j < iNumLayer; j++)
							{
								if (iLayerNum[j, 0] == iF)
								{
									iLayerNum[j, 1]++;
									iLayerNum[j, 3]++;
									break;
								}
							}

							iF = Convert.ToInt32(sDa1[2].Substring(1, sDa1[2].Length - 2));

							// Needs "LineType1" to have run and a type below 33.
							iLineNum[iF]++;

							iF = Convert.ToInt32(sDa1[3].Substring(1, sDa1[3].Length - 2));

							// Needs "LineWidth" to have run and a width below 20.
							iWidthNum[iF]++;

							iF = Convert.ToInt32(sDa1[1].Substring(1, sDa1[1].Length - 2));

							iColorNum[iF]++;
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}
					break;

				//-------------------
				// ポリラインデータ
				//-------------------
				case "Polyline":
					pxNodes = pxDoc.SelectNodes("/sfc_element/polyline_feature");
					iR = pxNodes.Count;
					iD = 0;

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							// Splitting on '(' gives the attribute fields before the first
							// parenthesis, then two value lists.
							sDa1 = sDat.Split('(');

							iD++;
							sData[i] = iD.ToString() + ",";

							// The last two characters before the first '(' are dropped so the
							// split gives clean quoted fields.
							sDa2 = sDa1[0].Substring(0, sDa1[0].Length - 2).Split(',');

							for (int j = 0; j < sDa2.Length; j++)
							{
								sData[i] += sDa2[j].Substring(1, sDa2[j].Length - 2) + ",";
							}

							iF = Convert.ToInt32(sDa2[0].Substring(1, sDa2[0].Length - 2));

							for (int j = 0; j < iNumLayer; j++)
							{
								if (iLayerNum[j, 0] == iF)
								{
									iLayerNum[j, 1]++;
									iLayerNum[j, 4]++;
									break;
								}
							}

							iF = Convert.ToInt32(sDa2[2].Substring(1, sDa2[2].Length - 2));

							iLineNum[iF]++;

							iF = Convert.ToInt32(sDa2[3].Substring(1, sDa2[3].Length - 2));

							iWidthNum[iF]++;

							iF = Convert.ToInt32(sDa2[1].Substring(1, sDa2[1].Length - 2));

							iColorNum[iF]++;

							// The first list loses four trailing characters and the second loses
							// two. The loop then pairs the j-th value of each, so the second list
							// must be at least as long as the first.
							sDa2 = sDa1[1].Substring(0, sDa1[1].Length - 4).Split(',');
							sDatL = sDa1[2].Substring(0, sDa1[2].Length - 2).Split(',');

							for (int j = 0; j < sDa2.Length; j++)
							{
								sData[i] += sDa2[j] + ",";
								sData[i] += sDatL[j] + ",";
							}

							// Removes the trailing comma left by the pairing loop.
							sData[i] = sData[i].Substring(0, sData[i].Length - 1);
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}
					break;

				//-------------
				// 円データ
				//-------------
				case "Circle":
					pxNodes = pxDoc.SelectNodes("/sfc_element/circle_feature");
					iR = pxNodes.Count;
					iD = 0;

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							sDa1 = sDat.Split(',');

							iD++;
							sData[i] = iD.ToString() + ",";

							for (int j = 0; j < sDa1.Length; j++)
								sData[i] += sDa1[j].Substring(1, sDa1[j].Length - 2) + ",";

							iF = Convert.ToInt32(sDa1[0].Substring(1, sDa1[0].Length - 2));

							for (int j = 0; j < iNumLayer; j++)
							{
								if (iLayerNum[j, 0] == iF)
								{
									iLayerNum[j, 1]++;
									iLayerNum[j, 5]++;
									break;
								}
							}

							iF = Convert.ToInt32(sDa1[2].Substring(1, sDa1[2].Length - 2));

							iLineNum[iF]++;

							iF = Convert.ToInt32(sDa1[3].Substring(1, sDa1[3].Length - 2));

							iWidthNum[iF]++;

							iF = Convert.ToInt32(sDa1[1].Substring(1, sDa1[1].Length - 2));

							iColorNum[iF]++;
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}
					break;

				//-------------
				// 弧データ
				//-------------
				case "Arc":
					pxNodes = pxDoc.SelectNodes("/sfc_element/arc_feature");
					iR = pxNodes.Count;
					iD = 0;

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							sDa1 = sDat.Split(',');

							iD++;
							sData[i] = iD.ToString() + ",";

							for (int j = 0; j < sDa1.Length; j++)
								sData[i] += sDa1[j].Substring(1, sDa1[j].Length - 2) + ",";

							iF = Convert.ToInt32(sDa1[0].Substring(1, sDa1[0].Length - 2));

							for (int j = 0; j < iNumLayer; j++)
							{
								if (iLayerNum[j, 0] == iF)
								{
									iLayerNum[j, 1]++;
									// Arcs share column 5 with circles, so that column is their
									// combined count.
									iLayerNum[j, 5]++;
									break;
								}
							}

							iF = Convert.ToInt32(sDa1[2].Substring(1, sDa1[2].Length - 2));

							iLineNum[iF]++;

							iF = Convert.ToInt32(sDa1[3].Substring(1, sDa1[3].Length - 2));

							iWidthNum[iF]++;

							iF = Convert.ToInt32(sDa1[1].Substring(1, sDa1[1].Length - 2));

							iColorNum[iF]++;
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}
					break;

				//-------------
				// だ円データ
				//-------------
				case "Ellipse":
					pxNodes = pxDoc.SelectNodes("/sfc_element/ellipse_feature");
					iR = pxNodes.Count;
					iD = 0;

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							sDa1 = sDat.Split(',');

							iD++;
							sData[i] = iD.ToString() + ",";

							for (int j = 0; j < sDa1.Length; j++)
								sData[i] += sDa1[j].Substring(1, sDa1[j].Length - 2) + ",";

							iF = Convert.ToInt32(sDa1[0].Substring(1, sDa1[0].Length - 2));

							for (int j = 0; j < iNumLayer; j++)
							{
								if (iLayerNum[j, 0] == iF)
								{
									iLayerNum[j, 1]++;
									// Ellipses use column 6, which elliptic arcs share as well.
									iLayerNum[j, 6]++;
									break;
								}
							}

							iF = Convert.ToInt32(sDa1[2].Substring(1, sDa1[2].Length - 2));

							iLineNum[iF]++;

							iF = Convert.ToInt32(sDa1[3].Substring(1, sDa1[3].Length - 2));

							iWidthNum[iF]++;

							iF = Convert.ToInt32(sDa1[1].Substring(1, sDa1[1].Length - 2));

							iColorNum[iF]++;
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}
					break;

				//-------------
				// 楕円弧データ
				//-------------
				case "EllipseArc":
					pxNodes = pxDoc.SelectNodes("/sfc_element/ellipse_arc_feature");
					iR = pxNodes.Count;
					iD = 0;

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							sDa1 = sDat.Split(',');

							iD++;
							sData[i] = iD.ToString() + ",";

							for (int j = 0; j < sDa1.Length; j++)
								sData[i] += sDa1[j].Substring(1, sDa1[j].Length - 2) + ",";

							iF = Convert.ToInt32(sDa1[0].Substring(1, sDa1[0].Length - 2));

							for (int j = 0; j < iNumLayer; j++)
							{
								if (iLayerNum[j, 0] == iF)
								{
									iLayerNum[j, 1]++;
									iLayerNum[j, 6]++;
									break;
								}
							}

							iF = Convert.ToInt32(sDa1[2].Substring(1, sDa1[2].Length - 2));

							iLineNum[iF]++;

							iF = Convert.ToInt32(sDa1[3].Substring(1, sDa1[3].Length - 2));

							iWidthNum[iF]++;

							iF = Convert.ToInt32(sDa1[1].Substring(1, sDa1[1].Length - 2));

							iColorNum[iF]++;
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}
					break;

				//---------
				// 文書列
				//---------
				case "Moji":
					pxNodes = pxDoc.SelectNodes("/sfc_element/text_string_feature");

					iR = pxNodes.Count;
					iD = 0;

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							// Splits on backslash. Part 0 holds layer, colour and font, part 1 the
							// text, and part 2 the layout fields.
							sDa2 = sDat.Split('\\');
							sDa1 = sDa2[0].Split(',');

							sDatL = sDa2[2].Split(',');

							//'---------------
							//' 連番作成文字表
							//'---------------
							iD++;
							// The vertical-tab separator keeps a comma inside the text from
							// reading as a field break.
							sData[i] = iD.ToString() + "\x0B";

							for (int j = 0; j <= 2; j++)
								sData[i] += sDa1[j].Substring(1, sDa1[j].Length - 2) + "\x0B";

							// Only the text's first character is removed, and its end is kept.
							sData[i] += sDa2[1].Substring(1, sDa2[1].Length - 1) + "\x0B";

							// Layout fields 1 to 7 are copied without their quotes, and field 0 is
							// skipped.
							for (int j = 1; j < 8; j++)
								sData[i] += sDatL[j].Substring(1, sDatL[j].Length - 2)  + "\x0B";

							// Field 8 is a placement code from 1 to 9, turned into a position
							// label. Any other value gives 不明.
							switch (sDatL[8].Substring(1, sDatL[8].Length - 2))
							{
								case "1":
									sData[i] += "左下" + "\x0B";
									break;
								case "2":
									sData[i] += "中下" + "\x0B";
									break;
								case "3":
									sData[i] += "右下" + "\x0B";
									break;
								case "4":
									sData[i] += "左中" + "\x0B";
									break;
								case "5":
									sData[i] += "中中" + "\x0B";
									break;
								case "6":
									sData[i] += "右中" + "\x0B";
									break;
								case "7":
									sData[i] += "左上" + "\x0B";
									break;
								case "8":
									sData[i] += "中上" + "\x0B";
									break;
								case "9":
									sData[i] += "右上" + "\x0B";
									break;
								default:
									sData[i] += "不明" + "\x0B";
									break;
							}

							// Field 9 gives 横 for 1 and 縦 for 2, with no separator after it.
							switch (sDatL[9].Substring(1, sDatL[9].Length - 2))
							{
								case "1":
									sData[i] += "横";
									break;
								case "2":
									sData[i] += "縦";
									break;
								default:
									sData[i] += "不明";
									break;
							}

							//'-------------------
							//' 連番作成統計データ
							//'-------------------
							iF = Convert.ToInt32(sDa1[0].Substring(1, sDa1[0].Length - 2));

							for (int j = 0; j < iNumLayer; j++)
							{
								if (iLayerNum[j, 0] == iF)
								{
									iLayerNum[j, 1]++;
									iLayerNum[j, 7]++;
									break;
								}
							}

							iF = Convert.ToInt32(sDa1[1].Substring(1, sDa1[1].Length - 2));

							iColorNum[iF]++;

							iF = Convert.ToInt32(sDa1[2].Substring(1, sDa1[2].Length - 2));

							// Needs "Font" to have run and a font number below 1025.
							iFontNum[iF]++;
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}
					break;

				//-------------
				// 曲線データ
				//-------------
				case "Spline":
					pxNodes = pxDoc.SelectNodes("/sfc_element/spline_feature");
					iR = pxNodes.Count;
					iD = 0;

					if (iR > 0)
					{
						//--------------------------
						sData = new string[iR];

						for (int i = 0; i < iR; i++)
						{
							sDat = pxNodes[i].InnerText;
							sDa1 = sDat.Split('(');

							iD++;
							sData[i] = iD.ToString() + ",";

							sDa2 = sDa1[0].Substring(0, sDa1[0].Length - 2).Split(',');

							for (int j = 0; j < sDa2.Length; j++)
								if (j == 4)
								{
									// In the fifth field, "0" is shown as 閉 and any other value as
									// "Open".
									if (sDa2[j].Substring(1, sDa2[j].Length - 2) == "0")
										sData[i] += "閉,";
									else
										sData[i] += "Open,";
								} 
								else
									sData[i] += sDa2[j].Substring(1, sDa2[j].Length - 2) + ",";

							iF = Convert.ToInt32(sDa2[0].Substring(1, sDa2[0].Length - 2));

							for (int j = 0; j < iNumLayer; j++)
							{
								if (iLayerNum[j, 0] == iF)
								{
									iLayerNum[j, 1]++;
									// Splines are counted in column 8 on top of the layer total in
									// column 1.
									iLayerNum[j, 8]++;
									break;
								}
							}

							iF = Convert.ToInt32(sDa2[2].Substring(1, sDa2[2].Length - 2));

							iLineNum[iF]++;

							iF = Convert.ToInt32(sDa2[3].Substring(1, sDa2[3].Length - 2));

							iWidthNum[iF]++;

							iF = Convert.ToInt32(sDa2[1].Substring(1, sDa2[1].Length - 2));

							iColorNum[iF]++;

							sDa2 = sDa1[1].Substring(0, sDa1[1].Length - 4).Split(',');
							sDatL = sDa1[2].Substring(0, sDa1[2].Length - 2).Split(',');

							for (int j = 0; j < sDa2.Length; j++)
							{
								sData[i] += sDa2[j] + ",";
								sData[i] += sDatL[j] + ",";
							}

							sData[i] = sData[i].Substring(0, sData[i].Length - 1);
						}
					}
					//------
					else
					{
						sData = new string[1];
						sData[0] = "";
					}
					break;

				default:
					sData = new string[1];
					sData[0] = "";
					break;
			}
			// Returns the same array that was stored in sData.
			return sData;
		}
	}
}
