/*
 * Draws one of several screens, picked by the shared MyFormBase.ModeForm value: a paged theme
 * list, a per-work sales bar chart, a two-column money table by period, goods info and goods list
 * screens, an item card and two band member screens. Each branch reads its cursor and page from
 * shared MyFormBase state (StatusX, StatusY, FormX, FormY, List, ListMax) and registers its
 * GameView.AddTouch regions in the same pass as it draws, so hit areas follow what is on screen.
 * Animation comes from the frame counters FormTime and KeyAnimeT, divided and taken modulo. The
 * scrolling screens sync select_ and scrollValue_ before adding a scrollbar region, and some
 * branches write shared state while drawing.
 */
using bririlin.unity;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		private void _draw8(Graphics g)
		{
			Font font = g.GetFont(null);
			// Theme list: the themes are shown six per page, FormX is the page and StatusY the
			// row, so the entry index is FormX * 6 + StatusY into List.
			if (MyFormBase.ModeForm == 46)
			{
				// The page count is (ListMax - 1) / 6 + 1. With 13 entries it is 12 / 6 + 1 = 3,
				// and with ListMax 0 C# truncates -1 / 6 to 0, so it still reads one page.
				MyFormBase.DrawWindow(g, 220, 170, 11,
					               MyFormBase.LT("新曲のテーマ <0>/<1>", MyFormBase.FormX + 1 + "\t" + ((MyFormBase.ListMax - 1) / 6 + 1)));
				// The page-flip arrows only appear when there are at least two pages. KeyAnimeT /
				// 4 % 3 gives an offset of 0 to 2 px, and it is subtracted on the left and added
				// on the right, so the two arrows bob outward together.
				if ((MyFormBase.ListMax - 1) / 6 + 1 >= 2)
				{
					GameView.AddTouch(g, 1, 24 - MyFormBase.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0],
						              3, 16);
					GameView.AddTouch(g, 1, 216 + MyFormBase.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0],
						              1, 18);
				}
				int pose = 3, blink = 0;
				// FormTime / 15 % 4 cycles through 0 to 3 every 60 frames. Steps 0 and 1 pick pose
				// 21, step 2 picks pose 3 and step 3 picks pose 30, so pose 21 is held half the
				// time.
				if (MyFormBase.FormTime / 15 % 4 <= 1) {
					pose = 21;
				} else if (MyFormBase.FormTime / 15 % 4 == 2) {
					pose = 3;
				} else {
					pose = 30;
				}
				// The blink flag is set only while FormTime / 4 % 21 is 0, which is 4 frames out
				// of every 84.
				if (MyFormBase.FormTime / 4 % 21 == 0) {
					blink = 3;
				}
				MyFormBase.DrawHuman(g, 26, 64, MyFormBase.ZyuminGraph[MyFormBase.ZyuminIndex], pose,
MyFormBase.HumanFire[MyFormBase.HumanIndex], blink);
				MyFormBase.DrawBox(g, 17, 85, 223, 195);
				g.SetColor(255, 179, 207);
				// This is the highlight bar for the selected row. The rows are 16 px apart with a
				// text baseline at 106 + 16 * row, so with StatusY 2 the bar's top is at 106 + 32
				// - 13 = 125, matching the rows drawn in the loop below.
				g.FillRect(24f, 106 + 16 * MyFormBase.StatusY - 13, 192f, 14f);
				g.DrawImage(MyFormBase.imgMain,
					212 + MyFormBase.KeyAnimeT / 6 % 2,
					106 + 16 * MyFormBase.StatusY - 10, 66, 0, 16, 10);
				g.SetColor(60, 100, 200);
				g.DrawString(MyFormBase.LT("ﾚﾍﾞﾙ   人気   制作費 "), 214f, 70f, 4);
				// The selection can land on an empty slot of the last page. This bounds check
				// keeps the footer from indexing List past ListMax.
				if (MyFormBase.FormX * 6 + MyFormBase.StatusY < MyFormBase.ListMax)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LT("<0>で制作 =",
						MyFormBase.SyogoName[MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]][5]),
						26f, 198f);
					// A value of 0 in KumiSyogoThemaKako for this title-and-theme pair shows a
					// first-time label in red. Any other value asks CallSyogoThema for a match
					// code, and codes 0 to 3 each map to one label; any other code draws nothing.
					if (MyFormBase.KumiSyogoThemaKako[MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex]][MyFormBase.List[MyFormBase.FormX * 6 + MyFormBase.StatusY]] == 0)
					{
						g.SetColor(255, 30, 30);
						g.DrawString(MyFormBase.LT("初めて"), 214f, 198f, 4);
					}
					else
					{
						g.SetColor(30, 30, 30);
						int match = MyFormBase.CallSyogoThema(MyFormBase.ZyuminSyogoIndex[MyFormBase.ZyuminIndex],
							          MyFormBase.List[MyFormBase.FormX * 6 + MyFormBase.StatusY]);
						if (match == 0)
						{
							g.DrawString(MyFormBase.LT("普通"), 214f, 198f, 4);
						}
						else if (match == 1)
						{
							g.DrawString(MyFormBase.LT("良い"), 214f, 198f, 4);
						}
						else if (match == 2)
						{
							g.DrawString(MyFormBase.LT("悪い"), 214f, 198f, 4);
						}
						else if (match == 3)
						{
							g.DrawString(MyFormBase.LT("絶妙"), 214f, 198f, 4);
						}
					}
				}
				for (int i = 0; i < 6; i++)
				{
					// Slots past ListMax on the last page get no text, but they still get a touch
					// region in the else branch, so taps there reach the handler with the row
					// index.
					if (MyFormBase.FormX * 6 + i < MyFormBase.ListMax)
					{
						g.SetColor(30, 30, 30);
						g.DrawString(MyFormBase.ThemaName[MyFormBase.List[MyFormBase.FormX * 6 + i]], 28f,
							106 + 16 * i - 12);
						// A theme level under 10 shows a red marker instead of a number. Otherwise
						// the level is divided by 10 before drawing, so a level of 35 shows as 3.
						if (MyFormBase.ThemaLevel[MyFormBase.List[MyFormBase.FormX * 6 + i]] < 10)
						{
							g.SetColor(255, 30, 30);
							g.DrawString(MyFormBase.LT("初"), 105f, 106 + 16 * i - 12, 4);
						}
						else
						{
							g.DrawImage(MyFormBase.imgNum, 92f, 106 + 16 * i - 11, 118, 34, 12, 10);
							MyFormBase.DrawYen(g, 105, 106 + 16 * i - 11,
								MyFormBase.ThemaLevel[MyFormBase.List[MyFormBase.FormX * 6 + i]] / 10, 0, 0);
						}
						g.DrawImage(MyFormBase.imgMain, 132f, 106 + 16 * i - 10, 131, 186, 20, 10);
						// The popularity bar is drawn over a 20 px background, 4 px per full ten
						// points. ThemaNinki 57 gives 57 / 10 = 5, which makes a 20 px bar.
						g.DrawImage(MyFormBase.imgMain, 132f, 106 + 16 * i - 10, 131, 176,
							4 * (MyFormBase.ThemaNinki[MyFormBase.List[MyFormBase.FormX * 6 + i]] / 10), 10);
						g.SetColor(30, 30, 30);
						g.DrawString(MyFormBase.LT("<0>万円",
							MyFormBase.Unit(MyFormBase.ThemaHiyou[MyFormBase.List[MyFormBase.FormX * 6 + i]])),
							214f, 106 + 16 * i - 12, 4);
						// The row index is ORed into a fixed base id, which leaves the row
						// recoverable from the low bits. Filled rows get a touch option with 20 px
						// side margins, and empty rows in the else branch get a plain, wider
						// region.
						GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1, 192, 16, 131072 | i,
							TouchOption.Create(16).Margin(20,20,0,0));
					}
					else
					{
						GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1, 232, 16, 131072 | i);
					}
				}
			}
			// Past-works chart: one 5 px column per entry in List, placed right to left from x =
			// 210. Entry 0 sits at 210 and entry 3 at 192, and StatusX picks the highlighted
			// column.
			if (MyFormBase.ModeForm == 47)
			{
				MyFormBase.DrawWindow(g, 220, 188, 11, MyFormBase.LT("<0> 過去作品",
					MyFormBase.ZyuminName[MyFormBase.HumanZyumin[MyFormBase.HumanIndex]]));
				MyFormBase.DrawBox(g, 17, 157, 223, 203);
				GameView.AddTouch(g, 1, 20 - MyFormBase.KeyAnimeT / 4 % 3, 44, apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 220 + MyFormBase.KeyAnimeT / 4 % 3, 44, apdat_.resCom_.seb[0], 1, 18)
					;
				g.SetColor(30, 30, 30);
				g.SetColor(255, 255, 255);
				g.FillRect(18f, 62f, 204f, 89f);
				g.SetColor(192, 192, 192);
				g.FillRect(18f, 62f, 204f, 1f);
				g.FillRect(18f, 106f, 204f, 1f);
				g.FillRect(18f, 150f, 204f, 1f);
				g.SetColor(220, 220, 220);
				g.FillRect(18f, 84f, 204f, 1f);
				g.FillRect(18f, 128f, 204f, 1f);
				g.SetColor(255, 179, 207);
				// The highlight strip and its cursor image use the same 210 - 6 * StatusX rule as
				// the bars, so they line up with the selected column.
				g.FillRect(210 - 6 * MyFormBase.StatusX - 1, 62f, 7f, 88f);
				g.DrawImage(MyFormBase.imgMain, 210 - 6 * MyFormBase.StatusX - 1,
					60 + MyFormBase.KeyAnimeT / 6 % 2, 131, 0, 10, 16);
				// maxSales starts at 1, not 0, so the scaling below never divides by zero when
				// every entry has zero sales.
				int maxSales = 1;
				for (int j = 0; j < MyFormBase.ListMax; j++)
				{
					if (maxSales < MyFormBase.HumanCDUriage[MyFormBase.HumanIndex][MyFormBase.List[j]])
					{
						maxSales = MyFormBase.HumanCDUriage[MyFormBase.HumanIndex][MyFormBase.List[j]];
					}
				}
				for (int k = 0; k < MyFormBase.ListMax; k++)
				{
					// The bar height is sales * 70 / maxSales, which puts the tallest column at 70
					// px standing on the baseline at y = 150. Sales of 500 against a maximum of
					// 2000 give 35000 / 2000 = 17 px.
					g.DrawImage(MyFormBase.imgMain, 210 - 6 * k,
						150 - MyFormBase.HumanCDUriage[MyFormBase.HumanIndex][MyFormBase.List[k]] * 70 / maxSales, 217, 0, 5,
						MyFormBase.HumanCDUriage[MyFormBase.HumanIndex][MyFormBase.List[k]] * 70 / maxSales);
					g.DrawImage(MyFormBase.imgMain, 210 - 6 * k, 150f, 217, 0, 5, 1);
				}
				// Each column gets a 6 px wide touch strip whose id carries its index in the low
				// bits. Index 0 gets an extra 20 px margin on the right and index 31 gets one on
				// the left, so the edge strips are easier to hit.
				for (int l = 0; l < PARA_TEXT_LIMIT_WIDTH; l++)
				{
					int leftMargin = 0;
					int rightMargin = 0;
					if (l == 31)
					{
						leftMargin = 20;
					}
					if (l == 0)
					{
						rightMargin = 20;
					}
					GameView.AddTouch(g, 29, 210 - 6 * l - 1, 62, 6, 88, 983040 | l,
						TouchOption.Create().Margin(0 + leftMargin, 0 + rightMargin, 5, 30));
				}
				g.SetColor(60, 100, 200);
				// In English the four column captions are drawn at font size 11 and the size is
				// restored afterwards, so later text keeps the normal size.
				if (MyFormBase.En())
				{
					MyFormBase.FontSize(g, 11);
				}
				g.DrawString(MyFormBase.NewCDName[0], 26f, 184f);
				g.DrawString(MyFormBase.NewCDName[1], 70f, 184f);
				g.DrawString(MyFormBase.NewCDName[2], 116f, 184f);
				g.DrawString(MyFormBase.NewCDName[3], 166f, 184f);
				if (MyFormBase.En())
				{
					MyFormBase.BackFontSize(g);
				}
				g.DrawString(MyFormBase.LT("最高"), 24f, 206f);
				g.DrawString(MyFormBase.LT("売上"), 126f, 206f, 4);
				// The detail block is drawn only when StatusX points at an existing entry; it
				// reads the selected work's name, theme, theme level, four parameters, chart rank
				// and sales.
				if (MyFormBase.StatusX < MyFormBase.ListMax)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.HumanCDName[MyFormBase.HumanIndex][MyFormBase.List[MyFormBase.StatusX]],
						26f, 168f);
					g.SetColor(216, 255, 216);
					g.FillRect(141f, 167f, 76f, 14f);
					g.SetColor(30, 30, 30);
					g.DrawString(MyFormBase.ThemaName[MyFormBase.HumanCDThemaIndex[MyFormBase.HumanIndex][MyFormBase.List[MyFormBase.StatusX]]], 167f, 168f, 2);
					// Theme levels under 10 show a red marker whose x depends on the language.
					// Higher levels are divided by 10 before DrawYen, the same rule as the theme
					// list.
					if (MyFormBase.HumanCDThemaLevel[MyFormBase.HumanIndex][MyFormBase.List[MyFormBase.StatusX]] < 10)
					{
						g.SetColor(255, 30, 30);
						if (MyFormBase.En())
						{
							g.DrawString(MyFormBase.LT("初"), 213f, 168f, 4);
						}
						else
						{
							g.DrawString(MyFormBase.LT("初"), 206f, 168f, 4);
						}
					}
					else
					{
						g.DrawImage(MyFormBase.imgNum, 193f, 169f, 118, 34, 12, 10);
						MyFormBase.DrawYen(g, 206, 169,
							MyFormBase.HumanCDThemaLevel[MyFormBase.HumanIndex][MyFormBase.List[MyFormBase.StatusX]] / 10, 0,
							0);
					}
					g.SetColor(60, 100, 200);
					int enShift = 0;
					int enShiftThird = 0;
					// In English the first two parameter values shift right by 5 px and the third
					// by 2 px; the fourth stays put.
					if (MyFormBase.En())
					{
						enShift = 5;
						enShiftThird = 2;
					}
					MyFormBase.DrawYen(g, 62 + enShift, 186,
						MyFormBase.HumanCDPara[MyFormBase.HumanIndex][MyFormBase.List[MyFormBase.StatusX]][0],
						0, 1);
					MyFormBase.DrawYen(g, 106 + enShift, 186,
						MyFormBase.HumanCDPara[MyFormBase.HumanIndex][MyFormBase.List[MyFormBase.StatusX]][1],
						0, 1);
					MyFormBase.DrawYen(g, 158 + enShiftThird, 186,
						MyFormBase.HumanCDPara[MyFormBase.HumanIndex][MyFormBase.List[MyFormBase.StatusX]][2], 0,
						1);
					MyFormBase.DrawYen(g, 214, 186,
						MyFormBase.HumanCDPara[MyFormBase.HumanIndex][MyFormBase.List[MyFormBase.StatusX]][3], 0,
						1);
					g.SetColor(30, 30, 30);
					int topChart = MyFormBase.HumanCDTopChart[MyFormBase.HumanIndex][MyFormBase.List[MyFormBase.StatusX]];
					// Ranks 1 to 100 are drawn as a number, 0 gets a placeholder label, and
					// anything else, including values above 100 or below 0, gets the out-of-range
					// label.
					if (topChart >= 1 && topChart <= 100)
					{
						g.DrawString(MyFormBase.LT("", topChart), 60f, 206f);
					}
					else if (topChart == 0)
					{
						g.DrawString(MyFormBase.LT("--位"), 60f, 206f);
					}
					else
					{
						g.DrawString(MyFormBase.LT("圏外"), 60f, 206f);
					}
					g.DrawString(
						MyFormBase.LT("<0>枚",
							MyFormBase.Unit(MyFormBase.HumanCDUriage[MyFormBase.HumanIndex][MyFormBase.List[MyFormBase.StatusX]])),
						216f, 206f, 4);
				}
			}
			// Money table: StatusX chooses one of three period columns (0, 1 or 2) in
			// SyusiList[row][side][period], where side 0 is the left, blue column and side 1 the
			// right, red one. The window title only exists for those three values.
			if (MyFormBase.ModeForm == 48)
			{
				if (MyFormBase.StatusX == 0)
				{
					MyFormBase.DrawWindow(g, 218, 180, 11, MyFormBase.LT(" 収支一覧(年間) <0>/3", MyFormBase.StatusX + 1));
				}
				else if (MyFormBase.StatusX == 1)
				{
					MyFormBase.DrawWindow(g, 218, 180, 11, MyFormBase.LT(" 収支一覧(月間) <0>/3", MyFormBase.StatusX + 1));
				}
				else if (MyFormBase.StatusX == 2)
				{
					MyFormBase.DrawWindow(g, 218, 180, 11, MyFormBase.LT(" 収支一覧(週間) <0>/3", MyFormBase.StatusX + 1));
				}
				GameView.AddTouch(g, 1, 24 - MyFormBase.KeyAnimeT / 4 % 3, 48, apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 214 + MyFormBase.KeyAnimeT / 4 % 3, 48, apdat_.resCom_.seb[0], 1, 18);
				MyFormBase.DrawBox(g, 18, 79, 222, 201);
				g.SetColor(60, 100, 200);
				g.DrawString(MyFormBase.LT("収入"), 112f, 64f);
				g.DrawString(MyFormBase.LT("支出"), 175f, 64f);
				g.DrawString(MyFormBase.LT("合計"), 52f, 203f);
				// The table shows seven fixed rows whose captions are drawn below. Each value is
				// passed through Unit and drawn right-aligned at x = 148 or x = 211.
				for (int m = 0; m < 7; m++)
				{
					g.SetColor(248, 234, 218);
					g.FillRect(26f, 90 + 15 * m + 11, 185f, 1f);
					g.SetColor(30, 30, 230);
					g.DrawString(MyFormBase.LT("<0>万", MyFormBase.Unit(MyFormBase.SyusiList[m][0][MyFormBase.StatusX])),
						148f, 101 + 15 * m - 12, 4);
					g.SetColor(230, 30, 30);
					g.DrawString(MyFormBase.LT("<0>万", MyFormBase.Unit(MyFormBase.SyusiList[m][1][MyFormBase.StatusX])),
						211f, 101 + 15 * m - 12, 4);
				}
				g.SetColor(60, 100, 200);
				g.DrawString(MyFormBase.LT("ﾚｯｽﾝ"), 28f, 89f);
				g.DrawString(MyFormBase.LT("営業"), 28f, 104f);
				g.DrawString(MyFormBase.LT("CD販売"), 28f, 119f);
				g.DrawString(MyFormBase.LT("ライブ"), 28f, 134f);
				g.DrawString(MyFormBase.LT("グッズ"), 28f, 149f);
				g.DrawString(MyFormBase.LT("バンド"), 28f, 164f);
				g.DrawString(MyFormBase.LT("その他"), 28f, 179f);
				// The totals add up every row of SyusiList for the chosen period, one pass for
				// each side. total is reset to 0 before the second pass.
				int total = 0;
				for (int n = 0; n < MyFormBase.SyusiList.Length; n++)
				{
					total += MyFormBase.SyusiList[n][0][MyFormBase.StatusX];
				}
				g.SetColor(30, 30, 230);
				g.DrawString(MyFormBase.LT("<0>万", MyFormBase.Unit(total)), 148f, 203f, 4);
				total = 0;
				for (int k = 0; k < MyFormBase.SyusiList.Length; k++)
				{
					total += MyFormBase.SyusiList[k][1][MyFormBase.StatusX];
				}
				g.SetColor(230, 30, 30);
				g.DrawString(MyFormBase.LT("<0>万", MyFormBase.Unit(total)), 211f, 203f, 4);
			}
			// Goods info: goods is the id at List[FormX * 6 + GoodsIndex]. FormY picks the page:
			// page 0 shows figures and the level-up control, and page 1 shows the memo and
			// popularity.
			if (MyFormBase.ModeForm == 49)
			{
				// When GoodsInfoFlag is 1 the origin moves so the window sits centred vertically,
				// leaving room for the extra button drawn at the end of this branch.
				if (MyFormBase.GoodsInfoFlag == 1)
				{
					g.SetOrigin(0, view_.GetGameHeight() / 2 - 130);
				}
				MyFormBase.DrawWindow(g, 220, 182, 11,
					MyFormBase.LT("グッズ情報 <0>/<1>",
						MyFormBase.GoodsIndex + 1 + "\t" + MyFormBase.ListMax));
				MyFormBase.DrawBox(g, 17, 79, 222, 201);
				GameView.AddTouch(g, 1, 24 - MyFormBase.KeyAnimeT / 4 % 3, 47, apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 216 + MyFormBase.KeyAnimeT / 4 % 3, 47, apdat_.resCom_.seb[0], 1, 18);
				// When the row or scroll offset has changed since the last frame, select_ and
				// scrollValue_ are rebuilt from FormY and StatusY. This keeps the scrollbar
				// region's state equal to the form's cursor.
				if (MyFormBase.StatusY != select_ - scrollValue_ || MyFormBase.FormY != scrollValue_)
				{
					scrollValue_ = MyFormBase.FormY;
					select_ = MyFormBase.StatusY + scrollValue_;
				}
				GameView.AddTouch(g, 12, 223, 80, 3, 120, 262144,
					TouchOption.Create(new int[3] { 2, 1, 131072 }).Flag(4));
				int goods = MyFormBase.List[MyFormBase.FormX * 6 + MyFormBase.GoodsIndex];
				if (MyFormBase.FormY == 0)
				{
					g.SetColor(30, 30, 30);
					g.DrawString(MyFormBase.GoodsName[goods] + " " +
					MyFormBase.LT("Lv.") + MyFormBase.GoodsLevel[goods], 120f, 64f, 2);
					// The goods image sheet holds 40 x 40 tiles, six per row. GoodsGraph 8 maps to
					// column 8 % 6 = 2 and row 8 / 6 = 1, which is the source rectangle (80, 40).
					g.DrawImage(MyFormBase.imgGoodsGraph, 36f, 96f, 40 * (MyFormBase.GoodsGraph[goods] % 6),
						40 * (MyFormBase.GoodsGraph[goods] / 6), 40, 40);
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LT("販売価格"), 110f, 92f);
					g.DrawString(MyFormBase.LT("在庫"), 110f, 110f);
					g.DrawString(MyFormBase.LT("売上"), 110f, 128f);
					int stockLimit = MyFormBase.GoodsJougen(goods);
					g.SetColor(30, 30, 30);
					g.DrawString(MyFormBase.LT("<0>万円", MyFormBase.GoodsRieki[goods]), 212f, 92f, 4);
					g.DrawString(MyFormBase.LT("<0>/<1>個", MyFormBase.GoodsZaiko[goods] + "\t" + stockLimit), 212f, 110f, 4);
					g.DrawString(MyFormBase.LT("<0>個", MyFormBase.GoodsHanbai[goods][1]), 212f, 128f, 4);
					int graphX = 27;
					int graphY = 162;
					main.AppData.DrawString(g, MyFormBase.LT("年間の売上"), graphX, 151f,
						main.AppData.DEF_COLOR_BLACK, 1, 9);
					main.AppData.DrawString(g, MyFormBase.LT("<0>万円", MyFormBase.GoodsUriage[goods][1]),
graphX + 109, 151f, main.AppData.DEF_COLOR_BLACK, 4, 9);
					g.SetColor(230, 240, 255);
					g.FillRect(graphX, graphY, 109f, 30f);
					g.SetColor(64, 64, 64);
					g.FillRect(graphX, graphY, 109f, 1f);
					g.FillRect(graphX, graphY + 15 - 1, 109f, 1f);
					g.FillRect(graphX, graphY + 30 - 1, 109f, 1f);
					// The monthly bar graph reads 12 values at GoodsMonthHanbaiSave[goods * 12 +
					// month]. The maximum starts at 1 and is forced back to 1 if it is not
					// positive, so the division below is safe.
					int maxMonthly = 1;
					for (int month = 0; month < 12; month++)
					{
						if (maxMonthly < MyFormBase.GoodsMonthHanbaiSave[goods * 12 + month])
						{
							maxMonthly = MyFormBase.GoodsMonthHanbaiSave[goods * 12 + month];
						}
					}
					if (maxMonthly <= 0)
					{
						maxMonthly = 1;
					}
					int column = 0;
					for (; column < 12; column++)
					{
						// Each bar is value * 30 / max px tall inside a 30 px frame. A value of 40
						// against a maximum of 120 gives 10 px. Bars of zero height are skipped,
						// so a month with no sales leaves an empty column.
						int barHeight = MyFormBase.GoodsMonthHanbaiSave[goods * 12 + column] * 30 / maxMonthly;
						if (barHeight > 0)
						{
							// The bar's source rectangle is taken upward from y = 100 by
							// barHeight, which crops the sprite to the bar height; a 1 px cap from
							// row 99 is then drawn at the top.
							g.DrawImage(MyFormBase.imgMain, graphX + 1 + 9 * column,
								graphY + 30 - barHeight, 226, 100 - barHeight, 8, barHeight);
							g.DrawImage(MyFormBase.imgMain, graphX + 1 + 9 * column,
								graphY + 30 - barHeight, 226, 99, 8, 1);
						}
					}
					// Once GoodsExp reaches nextExpTable_ for the current level, a ready label is
					// shown below level 10 and an empty string at level 10 or above. Otherwise the
					// remaining count, table value minus GoodsExp, is shown.
					if (MyFormBase.GoodsExp[goods] >= MyFormBase.nextExpTable_[MyFormBase.GoodsLevel[goods]])
					{
						if (MyFormBase.GoodsLevel[goods] >= 10)
						{
							main.AppData.DrawString(g, string.Empty, 204f, 168f,
								main.AppData.DEF_COLOR_BLACK, 4, 11);
						}
						else
						{
							main.AppData.DrawString(g, MyFormBase.LT("ﾚﾍﾞﾙｱｯﾌﾟOK"), 204f, 168f,
								main.AppData.DEF_COLOR_BLACK, 4, 11);
						}
					}
					else
					{
						main.AppData.DrawString(g, MyFormBase.LT("次のレベルまで"), 140f, 155f,
							main.AppData.DEF_COLOR_BLACK, 1, 11);
						main.AppData.DrawString(g, MyFormBase.LT("あと"), 140f, 168f,
							main.AppData.DEF_COLOR_BLACK, 1, 11);
						main.AppData.DrawString(g, 
							MyFormBase.LT("<0>個販売",
MyFormBase.nextExpTable_[MyFormBase.GoodsLevel[goods]] -
								MyFormBase.GoodsExp[goods]), 214f, 168f, main.AppData.DEF_COLOR_BLACK, 4, 11);
					}
					// This write clamps the stored GoodsExp down to the current level's threshold
					// while drawing, so the progress bar below never goes over its maximum.
					if (MyFormBase.GoodsExp[goods] > MyFormBase.nextExpTable_[MyFormBase.GoodsLevel[goods]])
					{
						MyFormBase.GoodsExp[goods] = MyFormBase.nextExpTable_[MyFormBase.GoodsLevel[goods]];
					}
					MyFormBase.DrawProcess(g, 155, 184, 46, MyFormBase.GoodsExp[goods], 
						MyFormBase.nextExpTable_[MyFormBase.GoodsLevel[goods]], 1);
					g.SetColor(255, 179, 207);
					g.FillRect(60f, 203f, 120f, 14f);
					g.DrawImage(MyFormBase.imgMain,
						173 + MyFormBase.KeyAnimeT / 6 % 2, 206f, 66, 0, 16, 10);
					// Below level 10 the level-up button gets a touch region. It uses type 3 while
					// experience is short and type 11 with margins once the threshold is reached;
					// at level 10 it gets none.
					if (MyFormBase.GoodsLevel[goods] < 10)
					{
						if (MyFormBase.GoodsExp[goods] < MyFormBase.nextExpTable_[MyFormBase.GoodsLevel[goods]])
						{
							GameView.AddTouch(g, 3, 60, 199, 120, 20, 131072);
						}
						else
						{
							GameView.AddTouch(g, 11, 60, 199, 120, 20, 131072, 
							                  TouchOption.Create(16).Margin(20,20,0,0));
						}
					}
					if (MyFormBase.GoodsEnabled[goods] == 4)
					{
						g.SetColor(30, 30, 30);
					}
					else if (MyFormBase.GoodsEnabled[goods] == 2)
					{
						g.SetColor(150, 150, 150);
					}
					// The level-up cost is the price times 100 times the level. A price of 3 at
					// level 2 gives 600. The value is stored in goodsLvUpCost so it is available
					// outside this method.
					goodsLvUpCost = MyFormBase.GoodsRieki[goods] * 100 * MyFormBase.GoodsLevel[goods];
					// The button text is greyed when experience is short or the level cap is
					// reached. This overrides the colour set just before from GoodsEnabled.
					if (MyFormBase.GoodsExp[goods] < MyFormBase.nextExpTable_[MyFormBase.GoodsLevel[goods]] ||
					    MyFormBase.GoodsLevel[goods] >= 10)
					{
						g.SetColor(150, 150, 150);
					}
					if (MyFormBase.GoodsLevel[goods] >= 10)
					{
						g.DrawString(MyFormBase.LT("レベル上限です"), 120f, 204f, 2);
					}
					else
					{
						g.DrawString(MyFormBase.LT("", goodsLvUpCost), 120f, 204f, 2);
					}
				}
				else if (MyFormBase.FormY == 1)
				{
					g.SetColor(30, 30, 30);
					g.DrawString(MyFormBase.GoodsName[goods] + " " 
					             + MyFormBase.LT("Lv.") + MyFormBase.GoodsLevel[goods], 70f, 64f, 2);
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.GoodsMemo[goods], 120f, 204f, 2);
					MyFormBase.DrawGoodsNinki(g, 0, goods);
				}
				// The set/remove button is only shown when the screen was opened with
				// GoodsInfoFlag 1. Its label depends on whether any of the current singer's first
				// ZyuminSlot goods slots holds this goods id.
				if (MyFormBase.GoodsInfoFlag == 1)
				{
					ButtonDraw(g, 68, 228, 104, 28, ButtonFlag);
					bool isSet = false;
					for (int slot = 0; slot < MyFormBase.ZyuminSlot[MyFormBase.ZyuminIndex]; slot++)
					{
						if (MyFormBase.ZyuminGoods[MyFormBase.ZyuminIndex][slot] == goods)
						{
							isSet = true;
						}
					}
					g.SetColor(60, 100, 200);
					if (isSet)
					{
						g.DrawString(MyFormBase.LT("外す"), 120f, 236f, 2);
					}
					else
					{
						g.DrawString(MyFormBase.LT("セットする"), 120f, 236f, 2);
					}
					GameView.AddTouch(g, 2, 73, 240, 95, 10);
				}
			}
			// Item card: StatusX indexes List for the item id. FormPageNow 0 is the use view and 1
			// is the buy view; each changes the middle line and the button label.
			if (MyFormBase.ModeForm == 50)
			{
				MyFormBase.DrawWindow(g, 208, 138, 11,
					MyFormBase.LT("アイテム一覧 <0>/<1>",
						MyFormBase.StatusX + 1 + "\t" + MyFormBase.ListMax));
				g.SetColor(30, 30, 30);
				g.DrawString(MyFormBase.ItemName[MyFormBase.List[MyFormBase.StatusX]], 120f, 86f, 2);
				MyFormBase.DrawBox(g, 23, 101, 215, 179);
				g.DrawImage(MyFormBase.imgMain, 30 - MyFormBase.KeyAnimeT / 8 % 3 + 5, 66f,
					20, 0, 4, 8);
				g.DrawImage(MyFormBase.imgMain, 206 + MyFormBase.KeyAnimeT / 8 % 3 - 5, 66f,
					16, 0, 4, 8);
				g.SetColor(241, 248, 240);
				MyFormBase.EventGChange(2, 5);
				// The item image sheet holds 46 x 40 tiles, five per row. Item 7 maps to column 2
				// and row 1, which is the source point (92, 40). EventGChange is called first,
				// before imgEvent is drawn.
				g.DrawImage(MyFormBase.imgEvent, 35f, 112f, 0 + 46 * (MyFormBase.List[MyFormBase.StatusX] % 5),
					0 + 40 * (MyFormBase.List[MyFormBase.StatusX] / 5), 46, 40);
				if (MyFormBase.FormPageNow == 0)
				{
					g.SetColor(255, 63, 171);
					// Items with a positive CallItemData value show that value as the data cost.
					// The value turns red when KaishaData is below it; other items show a fixed
					// hint instead.
					if (MyFormBase.CallItemData(MyFormBase.List[MyFormBase.StatusX]) > 0)
					{
						g.DrawImage(MyFormBase.imgMain,
							30 - MyFormBase.KeyAnimeT / 4 % 3 + 5, 66f, 20, 0, 4, 8);
						g.SetColor(30, 30, 30);
						g.DrawString(MyFormBase.LT("消費データ "), 119f, 158f);
						if (MyFormBase.KaishaData < MyFormBase.CallItemData(MyFormBase.List[MyFormBase.StatusX]))
						{
							g.SetColor(255, 30, 30);
						}
						else
						{
							g.SetColor(30, 30, 30);
						}
						g.DrawString(MyFormBase.CallItemData(MyFormBase.List[MyFormBase.StatusX]) +
						             string.Empty, 204f, 158f, 4);
					}
					else
					{
						g.DrawString(MyFormBase.LT("使うと数が減ります "), 96f, 158f);
					}
				}
				else if (MyFormBase.FormPageNow == 1)
				{
					g.SetColor(30, 30, 30);
					g.DrawString(MyFormBase.LT("代金"), 96f, 158f);
					g.DrawString(
						MyFormBase.LT("<0>万円",
							MyFormBase.Unit(MyFormBase.CallItemHiyou(
								MyFormBase.List[MyFormBase.StatusX]))), 132f, 158f);
				}
				g.SetColor(30, 30, 30);
				// The owned count shows a none label when ItemHave is 0. It shows the count when
				// ItemHeruka is 1, and a done label for any other ItemHeruka value.
				if (MyFormBase.ItemHave[MyFormBase.List[MyFormBase.StatusX]] == 0)
				{
					g.DrawString(MyFormBase.LT("なし"), 83f, 158f, 4);
				}
				else if (MyFormBase.ItemHeruka[MyFormBase.List[MyFormBase.StatusX]] == 1)
				{
					g.DrawString(MyFormBase.LT("<0>個", MyFormBase.ItemHave[MyFormBase.List[MyFormBase.StatusX]]),
						83f, 158f, 4);
				}
				else
				{
					g.DrawString(MyFormBase.LT("済み"), 83f, 158f, 4);
				}
				g.SetColor(60, 100, 200);
				g.DrawString(MyFormBase.LT("所有"), 35f, 158f);
				g.SetColor(60, 100, 200);
				// AddKaiwa is called to fill KaiwaLine from the item memo. The next two draws read
				// KaiwaLine[0] and KaiwaLine[1], so it has to run first.
				MyFormBase.AddKaiwa(MyFormBase.ItemMemo[MyFormBase.List[MyFormBase.StatusX]], 0, 0, 15, 2);
				g.DrawString(MyFormBase.KaiwaLine[0], 96f, 119f);
				g.DrawString(MyFormBase.KaiwaLine[1], 96f, 134f);
				g.SetColor(255, 179, 207);
				g.FillRect(94f, 181f, 52f, 14f);
				g.DrawImage(MyFormBase.imgMain,
					144 + MyFormBase.KeyAnimeT / 6 % 2, 184f, 66, 0, 16, 10);
				g.SetColor(30, 30, 30);
				if (MyFormBase.FormPageNow == 0)
				{
					g.DrawString(MyFormBase.LT("使う"), 120f, 182f, 2);
				}
				else if (MyFormBase.FormPageNow == 1)
				{
					g.DrawString(MyFormBase.LT("購入"), 120f, 182f, 2);
				}
			}
			// Band member detail: StatusX 0 to 2 selects the member in BandZyumin and also the
			// instrument drawing at the end. Parameter 8 of CallZyuminParaNow is shown as the
			// level digit, and 9 and 10 as the two values beside it.
			if (MyFormBase.ModeForm == 51)
			{
				MyFormBase.DrawWindow(g, 220, 170, 11,
					MyFormBase.LT("メンバーの詳細 <0>/3", MyFormBase.StatusX + 1));
				MyFormBase.DrawBox(g, 17, 85, 225, 179);
				GameView.AddTouch(g, 1, 24 - MyFormBase.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
				GameView.AddTouch(g, 1, 216 + MyFormBase.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18)
					;
				g.SetColor(30, 30, 30);
				g.DrawString(MyFormBase.ZyuminName[MyFormBase.BandZyumin[MyFormBase.StatusX]] + string.Empty,
					96f, 70f);
				g.DrawImage(MyFormBase.imgMain, 190f, 72f, 73, 84, 12, 10);
				g.DrawImage(MyFormBase.imgNum, 206f, 71f,
					0 + 10 * (MyFormBase.CallZyuminParaNow(MyFormBase.BandZyumin[MyFormBase.StatusX], 8) % 10), 0, 10, 11);
				MyFormBase.EventGChange(4, 5);
				g.DrawImage(MyFormBase.imgEvent, 24f, 93f, 0, 0, 48, 78);
				g.SetColor(60, 100, 200);
				g.DrawString(MyFormBase.LT("演奏"), 94f, 110f);
				g.DrawString(MyFormBase.LT("度胸"), 94f, 126f);
				// At a level of 5 or more a cap label replaces the cost line. Below that, the cost
				// LevelUp[level] is drawn, and the icon x is taken from the caption x so it
				// follows the English offset.
				if (MyFormBase.CallZyuminParaNow(MyFormBase.BandZyumin[MyFormBase.StatusX], 8) >= 5)
				{
					g.DrawString(MyFormBase.LT(" 上限Lvに達してます"), 90f, 150f);
				}
				else
				{
					int textX = 0;
					if (MyFormBase.En())
					{
						MyFormBase.FontSize(g, 11);
						textX = 99;
						g.DrawString(MyFormBase.LT(" 次Lvまでｺﾝｾﾌﾟﾄ"), textX, 150f);
						if (MyFormBase.En())
						{
							MyFormBase.BackFontSize(g);
						}
					}
					else
					{
						textX = 96;
						g.DrawString(MyFormBase.LT(" 次Lvまでｺﾝｾﾌﾟﾄ"), textX, 150f);
					}
					g.DrawImage(MyFormBase.imgMain, textX - 18, 148f, 80, 68, 16, 16);
					MyFormBase.DrawYen(g, 208, 151,
						MyFormBase.LevelUp[MyFormBase.CallZyuminParaNow(MyFormBase.BandZyumin[MyFormBase.StatusX], 8)], 0,
						1);
				}
				MyFormBase.DrawYen(g, 144, 111,
					MyFormBase.CallZyuminParaNow(MyFormBase.BandZyumin[MyFormBase.StatusX], 9), 0, 1);
				MyFormBase.DrawYen(g, 144, 127,
					MyFormBase.CallZyuminParaNow(MyFormBase.BandZyumin[MyFormBase.StatusX], 10), 0, 1);
				// Parameters 4 and 5 both get para / 2 = 2, so both sit at x = 158. The y comes
				// from 1 + para % 2, giving 110 for parameter 4 and 126 for parameter 5.
				for (int para = 4; para < 6; para++)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.ParaName[para] + string.Empty, 30 + 64 * (para / 2),
						106 + 16 * (1 + para % 2) - 12);
					MyFormBase.DrawYen(g, 30 + 64 * (para / 2) + 50, 106 + 16 * (1 + para % 2) - 10,
						MyFormBase.CallZyuminParaNow(MyFormBase.BandZyumin[MyFormBase.StatusX], para), 0,
						1);
				}
				// Only concepts with a value above 0 are listed, each on the next row down, so the
				// rows fill with no gaps. Each bar is 4 px per point.
				int row = 0;
				for (int concept = 0; concept < MyFormBase.ConceptName.Length; concept++)
				{
					if (MyFormBase.ZyuminConceptMoto[MyFormBase.BandZyumin[MyFormBase.StatusX]][concept] > 0)
					{
						g.DrawString(MyFormBase.ConceptName[concept], 26f, 194 + 16 * row - 12);
						g.DrawImage(MyFormBase.imgMain, 81f, 194 + 16 * row - 10, 131, 186, 40, 10);
						g.DrawImage(MyFormBase.imgMain, 81f, 194 + 16 * row - 10, 131, 166,
							4 * MyFormBase.ZyuminConceptMoto[MyFormBase.BandZyumin[MyFormBase.StatusX]][concept],
							10);
						row++;
					}
				}
				g.SetColor(255, 179, 207);
				g.FillRect(134f, 181 + MyFormBase.StatusY * 16, 72f, 14f);
				g.DrawImage(MyFormBase.imgMain, 203 + MyFormBase.KeyAnimeT / 6 % 2,
					184 + MyFormBase.StatusY * 16, 66, 0, 16, 10);
				// The two action buttons register fixed ids one apart, one per row, and StatusY
				// moves the highlight between them in 16 px steps.
				GameView.AddTouch(g, 3, 134, 180, 72, 16, 131072);
				GameView.AddTouch(g, 3, 134, 196, 72, 16, 131073);
				g.SetColor(30, 30, 30);
				// The level-up label is red when the member is at level 5 or above, or when
				// KaishaData is below LevelUp at the current level.
				if (MyFormBase.CallZyuminParaNow(MyFormBase.BandZyumin[MyFormBase.StatusX], 8) >= 5 || 
				    MyFormBase.KaishaData <
				    MyFormBase.LevelUp[MyFormBase.CallZyuminParaNow(MyFormBase.BandZyumin[MyFormBase.StatusX], 8)])
				{
					g.SetColor(255, 30, 30);
				}
				else
				{
					g.SetColor(30, 30, 30);
				}
				g.DrawString(MyFormBase.LT("Lvｱｯﾌﾟする"), 170f, 182f, 2);
				g.SetColor(30, 30, 30);
				g.DrawString(MyFormBase.LT("交代する"), 170f, 198f, 2);
				int blink = 0;
				// This blink is timed from KeyAnimeT, unlike the FormTime-based blink of the theme
				// list.
				if (MyFormBase.KeyAnimeT / 4 % 21 == 0)
				{
					blink = 3;
				}
				if (MyFormBase.StatusX == 0)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LT("ギター"), 30f, 70f);
					if (MyFormBase.FormTime / 15 % 2 == 0)
					{
						MyFormBase.DrawHuman(g, 40, 130,
MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[MyFormBase.StatusX]], 3, 0, blink);
						g.DrawImage(MyFormBase.imgMain, 38f, 145f, 131, 196, 23, 10);
					}
					else
					{
						MyFormBase.DrawHuman(g, 40, 130,
MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[MyFormBase.StatusX]], 28, 0, blink);
						g.DrawImage(MyFormBase.imgMain, 38f, 146f, 131, 206, 23, 10);
					}
				}
				else if (MyFormBase.StatusX == 1)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LT("ドラム"), 30f, 70f);
					// The drum view alternates every 5 frames. FormTime / 5 % 2 moves the figure
					// up 1 px and switches the drum sprite between two 27 px frames.
					MyFormBase.DrawHuman(g, 40, 130 - MyFormBase.FormTime / 5 % 2,
MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[MyFormBase.StatusX]], 3, 0, blink);
					g.DrawImage(MyFormBase.imgMain, 26f, 138f, 197,
						101 + 27 * (MyFormBase.FormTime / 5 % 2), 43, 27);
				}
				else if (MyFormBase.StatusX == 2)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LT("ベース"), 30f, 70f);
					if (MyFormBase.FormTime / 15 % 2 == 0)
					{
						MyFormBase.DrawHuman(g, 40, 130,
MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[MyFormBase.StatusX]], 3, 0, blink);
						g.DrawImage(MyFormBase.imgMain, 38f, 145f, 131, 216, 23, 10);
					}
					else
					{
						MyFormBase.DrawHuman(g, 40, 130,
MyFormBase.ZyuminGraph[MyFormBase.BandZyumin[MyFormBase.StatusX]], 28, 0, blink);
						g.DrawImage(MyFormBase.imgMain, 38f, 146f, 131, 226, 23, 10);
					}
				}
			}
			// Member swap list: two column pages picked by StatusX, six rows scrolled by FormY
			// over ZyuminList, and the concept breakdown for the selected row at the bottom.
			if (MyFormBase.ModeForm == 52)
			{
				MyFormBase.DrawWindow(g, 220, 170, 11,
					MyFormBase.LT("<0>メンバー交代 <1>/2",
						MyFormBase.BandName[MyFormBase.BandIndex] + "\t" + (MyFormBase.StatusX + 1)));
				MyFormBase.DrawBox(g, 17, 85, 219, 195);
				GameView.AddTouch(g, 1, 24 - MyFormBase.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 
					          3, 16);
				GameView.AddTouch(g, 1, 216 + MyFormBase.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 
					          1, 18);
				if (MyFormBase.StatusY != select_ - scrollValue_ || MyFormBase.FormY != scrollValue_)
				{
					scrollValue_ = MyFormBase.FormY;
					select_ = MyFormBase.StatusY + scrollValue_;
				}
				GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144,
					TouchOption.Create(new int[3] { 
						MyFormBase.ZyuminListMax, 6, 131072 }).Flag(4));
				g.SetColor(60, 100, 200);
				if (MyFormBase.StatusX == 0)
				{
					if (MyFormBase.En())
					{
						g.DrawString("Name", 48f, 70f);
					}
					else
					{
						g.DrawString(MyFormBase.LT("名前"), 48f, 70f);
					}
					g.DrawString(MyFormBase.LT("ﾚﾍﾞﾙ   契約金"), 132f, 70f);
				}
				else if (MyFormBase.StatusX == 1)
				{
					// In English and Chinese the four column captions are drawn one by one at
					// fixed x positions; in other languages they come from one combined string.
					if (MyFormBase.En() || 
					    bririlin.unity.util.Language.GetLanguageCode() == "zh" || bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")
					{
						g.DrawString(MyFormBase.LT("演奏"), 48f, 70f);
						g.DrawString(MyFormBase.LT("度胸"), 78f, 70f);
						g.DrawString(MyFormBase.LT("作詞"), 108f, 70f);
						g.DrawString(MyFormBase.LT("作曲"), 138f, 70f);
					}
					else
					{
						g.DrawString(MyFormBase.LT("演奏 度胸 作詞 作曲"), 48f, 70f);
					}
				}
				g.SetColor(255, 179, 207);
				g.FillRect(24f, 106 + 16 * MyFormBase.StatusY - 13, 189f, 14f);
				g.DrawImage(MyFormBase.imgMain, 212 + MyFormBase.KeyAnimeT / 6 % 2, 
					106 + 16 * MyFormBase.StatusY - 10, 66, 0, 16, 10);
				for (int row = 0; row < 6; row++)
				{
					if (MyFormBase.FormY + row < MyFormBase.ZyuminListMax)
					{
						// Each portrait is clipped to a 16 x 18 box so only the head shows in the
						// row. The clip is then reset to the full 240 x 240 area before the rest
						// of the row is drawn.
						g.SetClip(27f, 94 + 16 * row - 13 + 12 - 4, 16f, 18f);
						MyFormBase.DrawHuman(g, 27, 90 + 16 * row,
MyFormBase.ZyuminGraph[MyFormBase.ZyuminList[MyFormBase.FormY + row]], 3);
						g.SetClip(0f, 0f, 240f, 240f);
						if (MyFormBase.StatusX == 0)
						{
							g.SetColor(30, 30, 30);
							g.DrawString(MyFormBase.ZyuminName[MyFormBase.ZyuminList[MyFormBase.FormY + row]],
								48f, 106 + 16 * row - 12);
							g.DrawImage(MyFormBase.imgMain, 132f, 106 + 16 * row - 10, 73, 84, 12, 10);
							g.DrawImage(MyFormBase.imgNum, 148f, 106 + 16 * row - 11,
								0 + 10 * (MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminList[MyFormBase.FormY + row], 8) % 10), 0, 10,
								11);
							g.SetColor(30, 30, 30);
							// A member with ZyuminEnabled 4 shows a contracted label instead of
							// the contract fee.
							if (MyFormBase.ZyuminEnabled[MyFormBase.ZyuminList[MyFormBase.FormY + row]] == 4)
							{
								g.DrawString(MyFormBase.LT("契約中"), 210f,
									106 + 16 * row - 12, 4);
							}
							else
							{
								g.DrawString(MyFormBase.LT("<0>万",
MyFormBase.ZyuminKeiyaku[MyFormBase.ZyuminList[MyFormBase.FormY + row]]), 210f,
									106 + 16 * row - 12, 4);
							}
						}
						else if (MyFormBase.StatusX == 1)
						{
							MyFormBase.DrawYen(g, 72, 106 + 16 * row - 10,
								MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminList[MyFormBase.FormY + row], 9), 0, 1);
							MyFormBase.DrawYen(g, 102, 106 + 16 * row - 10,
								MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminList[MyFormBase.FormY + row], 10), 0, 1);
							MyFormBase.DrawYen(g, 132, 106 + 16 * row - 10,
								MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminList[MyFormBase.FormY + row], 4), 0, 1);
							MyFormBase.DrawYen(g, 162, 106 + 16 * row - 10,
								MyFormBase.CallZyuminParaNow(MyFormBase.ZyuminList[MyFormBase.FormY + row], 5), 0, 1);
						}
						// Since + binds tighter than |, the id is base | (scrollValue_ + row), so
						// the handler gets the absolute list index, not the row on screen. Empty
						// rows pass just the row.
						GameView.AddTouch(g, 11, 24, 106 + 16 * row - 13 - 1, 189, 16, 131072 | scrollValue_ +
						                  row, 
						                  TouchOption.Create(16).Margin(20,20,0,0));
					}
					else
					{
						GameView.AddTouch(g, 11, 24, 106 + 16 * row - 13 - 1, 189, 16, 131072 | row);
					}
				}
				// The concept summary lays out up to each positive concept side by side, 98 px
				// apart, for the member under the cursor.
				if (MyFormBase.FormY + MyFormBase.StatusY < MyFormBase.ZyuminListMax)
				{
					int shown = 0;
					for (int concept = 0; concept < MyFormBase.ConceptName.Length; concept++)
					{
					if (MyFormBase.ZyuminConceptMoto[MyFormBase.ZyuminList[MyFormBase.FormY + MyFormBase.StatusY]][concept] > 0)
					{
						g.SetColor(30, 30, 30);
						g.DrawString(MyFormBase.ConceptName[concept], 24 + 98 * shown, 198f);
						g.DrawImage(MyFormBase.imgMain, 75 + 98 * shown, 200f, 131, 186, 40, 10);
						g.DrawImage(MyFormBase.imgMain, 75 + 98 * shown, 200f, 131, 166,
						            4 * MyFormBase.ZyuminConceptMoto[MyFormBase.ZyuminList[MyFormBase.FormY + MyFormBase.StatusY]][concept],
						            10);
						shown++;
					}
					}
				}
			}
			// Goods production list: rows are 19 px tall and five are shown, scrolled by FormY
			// over List. The scrollbar option passes ListMax and 5 as the visible count.
			if (MyFormBase.ModeForm == 53)
			{
				MyFormBase.DrawWindow(g, 220, 170, 11, MyFormBase.LT("グッズ制作"));
				MyFormBase.DrawBox(g, 17, 85, 219, 195);
				if (MyFormBase.StatusY != select_ - scrollValue_ || MyFormBase.FormY != scrollValue_)
				{
					scrollValue_ = MyFormBase.FormY;
					select_ = MyFormBase.StatusY + scrollValue_;
				}
				GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144,
					TouchOption.Create(new int[3] { MyFormBase.ListMax, 5, 131072 }).Flag(4));
				g.SetColor(255, 179, 207);
				g.FillRect(44f, 94 + 19 * MyFormBase.StatusY - 1, 168f, 18f);
				g.SetColor(255, 179, 207);
				g.DrawImage(MyFormBase.imgMain, 212 + MyFormBase.KeyAnimeT / 6 % 2, 
					108 + 19 * MyFormBase.StatusY - 10, 66, 0, 16, 10);
				g.SetColor(60, 100, 200);
				g.DrawString(MyFormBase.LT("販売価格"), 156f, 70f, 4);
				g.DrawString(MyFormBase.LT("制作費"), 210f, 70f, 4);
				for (int row = 0; row < 5; row++)
				{
				if (MyFormBase.FormY + row < MyFormBase.ListMax)
				{
					g.SetColor(216, 216, 255);
					g.FillRect(28f, 93 + 19 * row, 18f, 18f);
					// The 40 x 40 goods tile is scaled into a 16 x 16 icon, using the same
					// six-per-row sheet layout as the goods info page.
					g.DrawScaledImage(MyFormBase.imgGoodsGraph, 29f,
						94 + 19 * row, 16f, 16f, 
						40 * (MyFormBase.GoodsGraph[MyFormBase.List[MyFormBase.FormY + row]] % 6),
						40 * (MyFormBase.GoodsGraph[MyFormBase.List[MyFormBase.FormY + row]] / 6), 40,
						40);
					g.SetColor(30, 30, 30);
					g.DrawString(MyFormBase.GoodsName[MyFormBase.List[MyFormBase.FormY + row]] + string.Empty,
						52f, 107 + 19 * row - 12);
					g.SetColor(30, 30, 30);
					g.DrawString(
						MyFormBase.LT("<0>万",
MyFormBase.GoodsRieki[MyFormBase.List[MyFormBase.FormY + row]]), 156f,
						107 + 19 * row - 12, 4);
					g.DrawString(
						MyFormBase.LT("<0>万",
							MyFormBase.Unit(MyFormBase.CallGoodsKaihatu(
								MyFormBase.List[MyFormBase.FormY + row]))), 210f,
						107 + 19 * row - 12, 4);
						// As in the member list, the id carries scrollValue_ + row for filled rows
						// and the bare row for empty ones.
						GameView.AddTouch(g, 11, 24, 106 + 19 * row - 13 - 1, 189, 20, 131072 | scrollValue_ + 
							row, TouchOption.Create(16).Margin(20,20,0,0));
				}
				else
				{
					GameView.AddTouch(g, 11, 24, 106 + 19 * row - 13 - 1, 189, 20, 131072 | row);
				}
				}
				g.SetColor(60, 100, 200);
				g.DrawString(MyFormBase.LT("効果"), 28f, 198f);
				g.SetColor(30, 30, 30);
				if (MyFormBase.FormY + MyFormBase.StatusY < MyFormBase.ListMax)
				{
					// The effect line maps GoodsKouka values 0 to 5 to one label each; any other
					// value leaves the line blank.
					if (MyFormBase.GoodsKouka[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]] == 0)
					{
						g.DrawString(MyFormBase.LT("所属歌手の気力が全回復"), 132f, 198f, 2);
					}
					else if (MyFormBase.GoodsKouka[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]] == 1)
					{
						g.DrawString(MyFormBase.LT("所属歌手の最大気力が上がる"), 132f, 198f, 2);
					}
					else if (MyFormBase.GoodsKouka[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]] == 2)
					{
						g.DrawString(MyFormBase.LT("所属歌手のﾓﾁﾍﾞｰｼｮﾝが上がる"), 132f, 198f, 2);
					}
					else if (MyFormBase.GoodsKouka[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]] == 3)
					{
						g.DrawString(MyFormBase.LT("所属歌手からオーラが出る"), 132f, 198f, 2);
					}
					else if (MyFormBase.GoodsKouka[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]] == 4)
					{
						g.DrawString(MyFormBase.LT("コンセプトを 20 入手できる"), 132f, 198f, 2);
					}
					else if (MyFormBase.GoodsKouka[MyFormBase.List[MyFormBase.FormY + MyFormBase.StatusY]] == 5)
					{
						g.DrawString(MyFormBase.LT("コンセプトを 40 入手できる"), 132f, 198f, 2);
					}
				}
			}
			// Goods detail card: this assigns the selected goods id to the shared GoodsIndex, and
			// everything below indexes the goods arrays by it.
			if (MyFormBase.ModeForm == 540)
			{
				MyFormBase.GoodsIndex = MyFormBase.List[MyFormBase.StatusX];
				MyFormBase.DrawWindow(g, 220, 154, 11, MyFormBase.LT("グッズの詳細 <0>/<1>",
					MyFormBase.StatusX + 1 + "\t" + MyFormBase.ListMax));
				MyFormBase.DrawBox(g, 17, 93, 223, 185);
				g.DrawImage(MyFormBase.imgMain, 30 - MyFormBase.KeyAnimeT / 8 % 3 + 10, 57f, 20, 0,
					4, 8);
				g.DrawImage(MyFormBase.imgMain, 206 + MyFormBase.KeyAnimeT / 8 % 3 - 10, 57f, 16, 0,
					4, 8);
				g.SetColor(216, 216, 255);
				g.FillRect(54f, 114f, 18f, 18f);
				// The icon sheet uses 18 x 18 tiles, six per row, indexed by the same GoodsGraph
				// value as the larger sheets.
				g.DrawImage(MyFormBase.imgGoodsIcon, 54f, 114f, 18 * (MyFormBase.GoodsGraph[MyFormBase.GoodsIndex] % 6),
					18 * (MyFormBase.GoodsGraph[MyFormBase.GoodsIndex] / 6), 18, 18);
				g.SetColor(60, 100, 200);
				g.DrawString(MyFormBase.GoodsName[MyFormBase.GoodsIndex], 69f, 78f, 2);
				g.DrawString(MyFormBase.LT("効果"), 36f, 150f);
				g.DrawString(MyFormBase.LT("毎月の生産費用"), 36f, 166f);
				g.SetColor(30, 30, 30);
				g.DrawString(MyFormBase.LT("<0>万円", MyFormBase.GoodsHiyou[MyFormBase.GoodsIndex]), 204f, 166f, 4);
				g.DrawString(MyFormBase.LT("ファンが定着しやすい"), 132f, 150f, 2);
				// GoodsEnabled selects what the card shows. With 3 or 4 the list price appears; 4
				// adds this year's sales; 2 shows a development cost, since 2 is the state whose
				// action label below is new development.
				if (MyFormBase.GoodsEnabled[MyFormBase.GoodsIndex] == 3 || 
				    MyFormBase.GoodsEnabled[MyFormBase.GoodsIndex] == 4)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LT("定価"), 98f, 110f);
					g.SetColor(30, 30, 30);
					g.DrawString(MyFormBase.LT("<0>万円", MyFormBase.GoodsRieki[MyFormBase.GoodsIndex]), 204f, 110f, 4);
				}
				if (MyFormBase.GoodsEnabled[MyFormBase.GoodsIndex] == 4)
				{
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LT("今年の販売"), 98f, 126f);
					g.SetColor(30, 30, 30);
					g.DrawString(MyFormBase.LT("<0>個", MyFormBase.GoodsHanbai[MyFormBase.GoodsIndex][1]), 204f, 126f, 4);
				}
				else if (MyFormBase.GoodsEnabled[MyFormBase.GoodsIndex] == 2)
				{
					g.DrawImage(MyFormBase.imgMain, 150f, 114f, 15, 19, 18, 8);
					g.SetColor(60, 100, 200);
					g.DrawString(MyFormBase.LT("開発費用"), 98f, 110f);
					g.SetColor(30, 30, 30);
					g.DrawString(MyFormBase.LT("<0>万円",
MyFormBase.CallGoodsKaihatu(MyFormBase.GoodsIndex)), 204f, 126f, 4);
				}
				g.SetColor(255, 179, 207);
				g.FillRect(82f, 189f, 76f, 14f);
				g.DrawImage(MyFormBase.imgMain, 156 + MyFormBase.KeyAnimeT / 6 % 2, 192f, 66, 0, 16, 10);
				g.SetColor(30, 30, 30);
				// The action label follows the same state: 4 shows stop selling plus an on-sale
				// tag, 3 shows resume plus a red stopped tag, and 2 shows develop. Any other value
				// leaves the button empty.
				if (MyFormBase.GoodsEnabled[MyFormBase.GoodsIndex] == 4)
				{
					g.DrawString(MyFormBase.LT("販売を停止"), 120f, 190f, 2);
					g.DrawString(MyFormBase.LT("好評販売中"), 214f, 78f, 4);
				}
				else if (MyFormBase.GoodsEnabled[MyFormBase.GoodsIndex] == 3)
				{
					g.DrawString(MyFormBase.LT("販売再開"), 120f, 190f, 2);
					g.SetColor(255, 30, 30);
					g.DrawString(MyFormBase.LT("停止中"), 155f, 126f, 2);
				}
				else if (MyFormBase.GoodsEnabled[MyFormBase.GoodsIndex] == 2)
				{
					g.DrawString(MyFormBase.LT("新開発する"), 120f, 190f, 2);
				}
			}
		}
	}
}
