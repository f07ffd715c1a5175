/*
 * Draws one sub-form screen of a phone-sized UI for the current frame and registers that frame's
 * touch regions through surface.GameView.AddTouch. The screen is chosen by ModeForm: 8, 17 and 19
 * are menus, 9 is settings, 11 and 12 are scrolling lists, 13 has two info pages, 14 is typed-out
 * dialogue, 15 is a message or yes/no box, and 16 and 18 are timed animated scenes. Drawing is not
 * side-effect free: several branches advance or reset shared fields while they draw. These fields
 * include KaiwaTime, HumanPlayTime/HumanPlayMode/HumanPlayNow, scrollValue_/select_, List/ListMax,
 * OnpuTime and FormUnload. Animation phases come from FormTime, KeyAnimeT and loopCounter_ through
 * integer division and modulo.
 */
using System.Collections.Generic;
using bririlin.unity.surface;
using bririlin.unity.ui;
using StringEx = java.lang.StringEx;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// The ModeForm tests are separate ifs rather than else-ifs, but ModeForm holds one value,
        /// so only one branch draws per call. The local scratch variables are shared across all
        /// branches.
        /// </summary>
        private void _draw4(Graphics g)
        {
            string st;
            int i,j,k,n,cnt;
            // The font object is kept so mode 13 can shrink and restore its size, and mode 18 can
            // measure string widths to place icons beside centred text.
            Font ft=g.GetFont();
			if (ModeForm == 8)
            {
                // Mode 8 is a four-entry menu; StatusY is passed as the highlighted row.
                string[] menuName = new string[] { LT("事務所"), LT("受賞ﾄﾛﾌｨｰ"), LT("ﾀﾚﾝﾄ図鑑"), LT("収支一覧") };
                DrawMenu(g, menuName, TSubMenuX, TSubMenuY, StatusY);
            }
			if ( ModeForm == 9 )
            {
                DrawWindow(g, 210, 169, 0, LT("設定変更"));
                DrawBox(g, 21, 62, 219, 166);
                // The rectangle is read only through the WNDRET_BOX_* index constants, so the
                // order of these ten values must match those constants.
                int[] wBox = new int[] { 43, 225, 213, 15, 200, 200, 63, 221, 164, 19 };
                // Layout columns: x is the label column, x2 is 65 px to its right where values
                // start, and x3 is 15 px inside the box's right edge, where the right arrow sits.
                int x = wBox[WNDRET_BOX_LEFT] + 10;
                int y = wBox[WNDRET_BOX_TOP] + 10;
                int x2 = x + 65;
                int x3 = wBox[WNDRET_BOX_RIGHT] - 15;
                // Each of the four rows uses i both as its position and as the CONFIG_*
                // identifier, so CONFIG_NAMES, CONFIG_VALUES and the other CONFIG arrays must all
                // be indexed in row order.
                for (i = 0; i < 4; i++)
                {
                    int w = 36;
                    // The volume rows get a wider highlight (54 instead of 36) than the other
                    // rows.
                    if (i == CONFIG_BGM || i == CONFIG_SE) w = 54;
				    if ( select_ == i )
				    {
						g.SetColor( 159 , 189 , 255 ) ;
                        // When Jp() is false, the highlight width is a fixed 56 regardless of row.
                        if (Jp())
                        {
                            g.FillRect(x - 1, y - 1, w + 2, 14);
                        }
                        else
                        {
                            g.FillRect(x - 1, y - 1, 56, 14);
                        }
				    }
					int xTC = x + 30;
                    // The row touch area starts 120 px off the left edge and runs to x+30, so
                    // tapping the label side selects the row; the low bits of the value carry the
                    // row index i.
                    surface.GameView.AddTouch(g,6, -120, y - 6, 120 + xTC, 24, (0x20000 | (i)));

					g.SetColor( 30 , 30 , 30 ) ;
					g.DrawString( CONFIG_NAMES[ i ] , x , y  ) ;
                    // The displayed value is whatever GetTouchValue holds for this setting's key,
                    // with 0 passed as the second argument.
                    int value = GetTouchValue(CONFIG_VALUES[i], 0);
                    // Reverse rows flip 0 and 1: (0+1)%2 = 1 and (1+1)%2 = 0. This only makes
                    // sense for two-valued settings.
                    if (CONFIG_VALUE_REVERSE[i]) value = (value + 1) % 2;
                    // Volume rows show a number and three touch areas: one left of the value
                    // column, one right of x3-20, and a horizontal drag strip between x2+25 and
                    // x3-25 that writes to CONFIG_VALUES[i].
                    if (i == CONFIG_BGM || i == CONFIG_SE)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        g.DrawString(value, x2 - 12, y, Graphics.RIGHT);
                        // The two step touches use different kinds (21 and 20) and different
                        // ExtendValues, which tells the left control apart from the right one;
                        // both carry the row index.
                        surface.GameView.AddTouch(g,21, xTC, y - 6, x2 + 20 - xTC, 24, (0x20000 | (i)),TouchOption.Create().ExtendValues(0x10010));
                        surface.GameView.AddTouch(g,20, x3 - 20, y - 6, 240, 24, (0x20000 | (i)), TouchOption.Create().ExtendValues(0x10012));
                        // The drag rectangle is given in absolute screen coordinates by adding the
                        // graphics origin. Here the row id travels in ExtendValues and the setting
                        // key is the main value, the reverse of the step touches.
                        surface.GameView.AddTouch(g,19, x2 + 25, y - 6, x3 - x2 - 50, 24, CONFIG_VALUES[i], TouchOption.Drag(g.GetOriginX() + x2 + 25, g.GetOriginY(), x3 - x2 - 50, 0, 6, 0).Flag(4).ExtendValues(0x20000 | (i)));
                    }
                    else
                    {
                        for (j = 0; j < CONFIG_VALUE_NAMES[i].Length; j++)
                        {
                            // Each choice gets half of the span from x2 to x3; its centre is
                            // wOne[0] + (wOne[1] - wOne[0]) / 2. For example, a span of 118 to 164
                            // centres at 141.
                            int[] wOne = apdat_.GetEvenlyDivisionArea(x2, x3, 2, j, 2);
                            bool toggle=false;
                            if (value == j) { toggle = true; }
                            if (toggle)
                            {
                                g.SetColor(159, 189, 255);
                                // The highlight is 54 px wide, starting 27 px left of the choice's
                                // centre.
                                g.FillRect(wOne[0] + (wOne[1] - wOne[0]) / 2 - 26 - 1, y - 1, 54, 14);
                            }
                            g.SetColor(30, 30, 30);
                            if (i ==CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[11] == 0)
                            {
                                g.SetColor(128, 128, 128);
                            }
                            g.DrawString(CONFIG_VALUE_NAMES[i][j], wOne[0] + (wOne[1] - wOne[0]) / 2, y, Graphics.CENTER);
                            int tutorVal = j;
                            if (CONFIG_VALUE_REVERSE[i]) tutorVal = (tutorVal + 1) % 2;
                            if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[11] == 0)
                            {
                                tutorVal = 0;
                            }
                            // The first choice's touch area starts at xTC and so also covers the
                            // left arrow. Later choices extend 240 px to the right and so cover
                            // the right arrow.
                            if (j == 0)
                            {
                                surface.GameView.AddTouch(g,6, xTC, y - 6, wOne[1] + 2 - xTC, 24, Tv(CONFIG_VALUES[i], tutorVal), TouchOption.Create().ExtendValues(0x20000 | (i)));
                            }
                            else
                            {
                                surface.GameView.AddTouch(g,6, wOne[0] - 2, y - 6, 240, 24, Tv(CONFIG_VALUES[i], tutorVal), TouchOption.Create().ExtendValues(0x20000 | (i)));
                            }
                        }
                        // The arrows bob outward by (loopCounter_ % 20) / 5, which is 0 to 3 px.
                        // For example, loopCounter_ 47 gives 7/5 = 1.
                        apdat_.resCom_.DrawSeb(g, x2 - 7 - (loopCounter_ % 20) / 5, y + 4, 0, 3);
                        apdat_.resCom_.DrawSeb(g, x3 + (loopCounter_ % 20) / 5, y + 4, 0, 1);
                    }
					// Rows are spaced 24 px apart, matching the 24 px touch height.
					y = y + 24;
                }
                // A two-line hint for the selected row is drawn just below the box footer. Rows
                // without a matching case get no hint.
                y = GetBoxFooterY(wBox[WNDRET_BOX_BOTTOM]) + 3;
                if (select_ == CONFIG_QUALITY)
                {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString(LT("速度優先にすると一部の演出や"), wBox[WNDRET_BOX_LEFT] + 15, y, Graphics.LEFT | Graphics.TOP);
                    g.DrawString(LT("表示が削除されます"), wBox[WNDRET_BOX_LEFT] + 15, y + 16, Graphics.LEFT | Graphics.TOP);
                }
                else if (select_ == CONFIG_SPEED)
                {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString(LT("ゲームの動作速度を変更します"), wBox[WNDRET_BOX_LEFT] + 15, y, Graphics.LEFT | Graphics.TOP);
                    g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
                    g.DrawString(LT("ｹﾞｰﾑをｸﾘｱすると変更できます"), wBox[WNDRET_BOX_LEFT] + 15, y + 16);
                }
                else if (select_ == CONFIG_BGM || select_ == CONFIG_SE)
                {
                    g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString(LT("ゲーム中のボリュームを"), wBox[WNDRET_BOX_LEFT] + 15, y, Graphics.LEFT | Graphics.TOP);
                    g.DrawString(LT("設定します"), wBox[WNDRET_BOX_LEFT] + 15, y + 16, Graphics.LEFT | Graphics.TOP);
                }
            }
            if (ModeForm == 10)
            {
            }
            if ( ModeForm == 11 )
            {
                // Page count is (ListMax - 1) / 5 + 1. ListMax 12 gives 3 pages. ListMax 0 gives
                // -1/5 = 0 (C# truncates toward zero), so 1 page.
                DrawWindow(g, 220, 176, 11, LT("レッスン一覧 <0>", (FormX + 1) + "/" + ((ListMax - 1) / 5 + 1)));
                // Page arrows appear only with two or more pages and drift outward 0 to 2 px as
                // KeyAnimeT advances.
                if ((ListMax - 1) / 5 + 1 >= 2)
                {
                    surface.GameView.AddTouch(g,1, 24 - KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
                    surface.GameView.AddTouch(g,1, 216 + KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
                }

                DrawBox(g, 17, 82, 219, 182);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24, 93, 0, 0, 48, 78);
                // The idle pose alternates between 3 and 30 every 12 frames: FormTime 0 to 11
                // gives 3, and 12 to 23 gives 30.
                int pic = 3 + 27 * (FormTime / 12 % 2);
                int mabuta = 0;
                // The eyelid value is 3 when FormTime / 4 % 21 == 0, which holds for 4 frames out
                // of every 84.
                if (FormTime / 4 % 21 == 0)
                {
                    mabuta = 3;
                }
                // When current energy is below TiredAll, a bubble is drawn and the pose is
                // replaced with 25. This happens regardless of the blink frame.
                if (HumanKiryokuNow[HumanIndex] < TiredAll)
                {
                    DrawFuki2(g, 48, 106, 2);
                    pic = 25;
                }
                DrawHuman(g, 40, 130, ZyuminGraph[ZyuminIndex], pic, HumanFire[HumanIndex], mabuta);
                DrawProcess(g, PARA_TEXT_LIMIT_WIDTH, 145 + 28, 30, HumanKiryokuNow[HumanIndex], HumanKiryokuMax[HumanIndex], 0);

                g.SetColor(255,179,207);
                // The pink bar marks the cursor row; it uses the same 16 px row pitch as the list
                // text below.
                g.FillRect(76, 106 + 16 * StatusY - 13, 138, 14);		
                g.SetColor(60,100,200); if(En()){g.DrawString(LT("気力"),65,67);}else{g.DrawString(LT("気力"),78,67);}
                // Energy and lesson cost are stored scaled by 10 and shown with integer division.
                g.SetColor(30,30,30);g.DrawString(HumanKiryokuNow[HumanIndex] / 10 + string.Empty,108,67);
                g.SetColor(60,100,200);g.DrawString(LT("費用"),206,67, Graphics.RIGHT);
                // FormX * 5 + StatusY is the absolute list index of the cursor. It is checked
                // against ListMax because the last page can hold fewer than five entries.
                if(FormX * 5 + StatusY < ListMax)
                {
                    g.SetColor(255,30,30);g.DrawString("-" + LessonKiryoku[List[FormX * 5 + StatusY]] / 10,126,67);
                }
                // Six stats are laid out in a 3 by 2 grid: column i/2 at x 30, 94 or 158, and row
                // i%2 adding 0 or 16 to y. For example, i = 3 falls in column 1, row 1.
                for (i = 0; i < 6; i++)
                {
                    g.SetColor(60,100,200);
                    g.DrawText(ParaName[i] + string.Empty, 30 + 64 * (i / 2), 197 + 16 * (i % 2) - 12, 32, 0);
                    DrawYen(g, 30 + 64 * (i / 2) + 50, 197 + 16 * (i % 2) - 10, CallZyuminParaNow(ZyuminIndex, i), 0, 0);
                }
                if(FormX * 5 + StatusY < ListMax)
                {
                    for(i = 0;i < 6;i++)
                    {
                        // The arrow image depends only on the sign of the lesson's change to that
                        // stat; a change of zero draws nothing.
                        if(LessonParaUp[List[FormX * 5 + StatusY]][i] > 0)
                        {
                            g.DrawImage(imgNum,30 + 64 * (i / 2) + 51, 197 + 16 * (i % 2) - 9, 92, 65, 8, 9);
                        }else if(LessonParaUp[List[FormX * 5 + StatusY]][i] < 0)
                        {
                            g.DrawImage(imgNum,30 + 64 * (i / 2) + 51, 197 + 16 * (i % 2) - 9, 92, 45, 8, 9);
                        }
                    }
                }
                // Up to five entries are shown per page. Empty slots still register a touch,
                // shifted to x 136 and without the margin option.
                for (i = 0; i < 5; i++)
                {
                    if(FormX * 5 + i < ListMax)
                    {
                        // English text is shrunk to size 11 and restored with BackFontSize. The
                        // touch value carries the page-relative row i, not the absolute index.
                        g.SetColor(30,30,30);if(En()){FontSize(g,11);}g.DrawString(LessonName[(List[FormX * 5 + i])] + string.Empty,78,106 + 16 * i - 12);g.DrawString(LT("<0>万", Unit(LessonHiyou[(List[FormX * 5 + i])])), 212,106 + 16 * i - 12, Graphics.RIGHT);if(En()){BackFontSize(g);}surface.GameView.AddTouch(g, 11, 76,106 + 16 * i - 13 - 1, 138, 16, (0x20000 | (i)), TouchOption.Create(16).Margin(20, 20, 0, 0));
                    }else
                    {
                        surface.GameView.AddTouch(g, 11, 136,106 + 16 * i - 13 - 1, 138, 16, (0x20000 | (i)));
                    }
                }
            }
            if ( ModeForm == 12 )
            {
                // List is rebuilt on every frame. It holds indices of entries whose BosyuSyurui
                // equals the current tab FormX and that are either at least state 3 or need no
                // more stars than KaishaStar. ListMax becomes their count.
                ListMax = 0;
                for (i = 0; i < BosyuMax; i++)
                {
                    if (BosyuSyurui[i] == FormX)
                    {
                        if (BosyuEnabled[i] >= 3 || BosyuStar[i] <= KaishaStar)
                        {
                            List[ListMax++] = i;
                        }
                    }
                }
                // If the scrolled window now reaches past the rebuilt list, for example after
                // switching to a shorter tab, scroll and cursor are reset. FormY 3, StatusY 2 and
                // ListMax 4 gives 5 >= 4, so both reset. At FormY 0 no reset happens.
                if (FormY > 0 && FormY + StatusY >= ListMax)
                {
                    FormY = 0; StatusY = 0;
                }
                // There are two tabs, shown as FormX + 1 of 2.
                DrawWindow(g, 220, 154, 11, LT("新人タレント募集 <0>/2", (FormX + 1)));
                surface.GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 62, apdat_.resCom_.seb[0], 3, 16);
                surface.GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 62, apdat_.resCom_.seb[0], 1, 18);
                DrawBox(g, 17, 93, 219, 187);

				// This keeps select_ as the absolute index (StatusY + FormY) and scrollValue_ as
				// FormY whenever either has drifted from them.
				if ( StatusY != select_ - scrollValue_ || FormY != scrollValue_ )
				{
					scrollValue_ = FormY ; select_ = StatusY + scrollValue_ ;
				}
                // The scroll bar touch gets the list length, a visible count of 5 and the base
                // value for rows.
                surface.GameView.AddTouch(g, 12, 220, 94, 3, 91, 0x40000, TouchOption.Create(ListMax, 5, 0x20000).Flag(4));

                g.SetColor(255, 179, 207);
	            // This list sits 8 px lower than the mode 11 list, so every row coordinate carries
	            // a +8.
	            g.FillRect(76, 106 + 16 * StatusY - 13 + 8, 138, 14);
                // The cursor arrow shifts by 1 px on alternating 6-frame steps of KeyAnimeT.
                g.DrawImage(imgMain, 212 + KeyAnimeT / 6 % 2, 90 + 16 * (1 + StatusY) - 10+8, 66, 0, 16, 10);
                g.SetColor(60, 100, 200); if (FormX == 0) { g.DrawString(LT("町でｽｶｳﾄを行います"), 28, 78); } else { g.DrawString(LT("ｵｰﾃﾞｨｼｮﾝで幅広く探す"), 28, 78); }
                g.SetColor(60, 100, 200); g.DrawString(LT("費用"), 206, 78, Graphics.RIGHT);
                if (FormY + StatusY < ListMax)
                {
                    g.DrawString(BosyuMemo[List[FormY + StatusY]], 120, 190, Graphics.CENTER);
                }

                if (FormX == 0)
                {
                    EventGChange(4, 0);
                }
                else
                {
                    EventGChange(4, 3);
                }
                g.DrawImage(imgEvent, 24, 101, 0, 0, 48, 78);

                // heart cycles through 0 to 10, changing every 20 frames, so one loop takes 220
                // frames. Steps 0, 5 and 6 show the 17 px frame at x 0. Pairs 1-2, 3-4, 7-8 and
                // 9-10 show the 18 px frames at x 160, 178, 196 and 214.
                int heart = FormTime / 20 % 11;
                if (heart == 0 || heart == 5 || heart == 6)
                {
                    g.DrawImage(imgYorokobi, 32, 146, 0, 0, 17, 30);
                }
                else
                {
                    if (heart == 1 || heart == 2)
                    {
                        g.DrawImage(imgYorokobi, 32, 146, 160, 0, 18, 30);
                    }
                    else
                    {
                        if (heart == 3 || heart == 4)
                        {
                            g.DrawImage(imgYorokobi, 32, 146, 178, 0, 18, 30);
                        }
                        else
                        {
                            if (heart == 7 || heart == 8)
                            {
                                g.DrawImage(imgYorokobi, 32, 146, 196, 0, 18, 30);
                            }
                            else
                            {
                                if (heart == 9 || heart == 10)
                                {
                                    g.DrawImage(imgYorokobi, 32, 146, 214, 0, 18, 30);
                                }
                            }
                        }
                    }
                }

                g.DrawImage(imgMain, 28, 130, 131, 21, 40, 15);
                for (i = 0; i < 5; i++)
                {
                    if (FormY + i < ListMax)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(BosyuName[(List[FormY + i])] + string.Empty, 78, 106 + 16 * i + 8 - 12);
                        if (BosyuHiyou[(List[FormY + i])] > Shikin)
                        {
                            g.SetColor(255, 30, 30);
                        }
                        g.DrawString(LT("<0>万", Unit(BosyuHiyou[(List[FormY + i])])), 212, 106 + 16 * i + 8 - 12, Graphics.RIGHT);

                        // Unlike mode 11, the touch value here carries the absolute index
                        // scrollValue_ + i.
                        surface.GameView.AddTouch(g, 11, 76, 106 + 16 * i - 13 + 8 - 1, 138, 16, (0x20000 | (scrollValue_ + i)), TouchOption.Create(16).Margin(20, 20, 0, 0));
                    }
                    else
                    {
                        surface.GameView.AddTouch(g, 11, 136, 106 + 16 * i - 13 + 8 - 1, 138, 16, (0x20000 | (scrollValue_ + i)));
                    }
                }
            }
            if (ModeForm == 13)
            {
                DrawWindow(g, 220, 190, 11, LT("事務所情報"));
				if ( StatusY != select_ - scrollValue_ || FormY != scrollValue_ )
				{
					scrollValue_ = FormY ; select_ = StatusY + scrollValue_ ;
				}
                // The scroll touch here covers two pages with one visible; FormY selects the page.
                surface.GameView.AddTouch(g, 12, 220, 76, 3, 127, 0x40000, TouchOption.Create(2, 1, 0x20000).Flag(2));

                if (FormY == 0)
                {
                    g.DrawImage(imgYorokobi, 198, 56, 16, 0, 16, 29);
                    g.DrawImage(imgYorokobi, 179, 56, 16, 29, 16, 29);
                    // Portraits are placed 19 px apart only for slots with ArtistHuman >= 0, so
                    // empty slots leave no gaps.
                    cnt = 0;
                    for (i = 0; i < ArtistMax; i++)
                    {
                        if (ArtistHuman[i] >= 0)
                        {
                            DrawHuman(g, 24 + 19 * cnt, 56, ZyuminGraph[HumanZyumin[ArtistHuman[i]]], 3);
                            cnt++;
                        }
                    }

                    DrawBox(g, 17, 75, 219, 205);
                    g.SetColor(60, 100, 200);
                    g.DrawString(OfficeName + string.Empty, 120, 60, Graphics.CENTER);
                    g.DrawString(LT("規模"), 34, 96);
                    g.DrawString(LT("所属歌手"), 28, 115);
                    g.DrawString(LT("過去累計"), 118, 115);
                    g.DrawString(LT("グッズ数"), 118, 134);
                    g.DrawString(LT("発売"), 28, 134);
                    g.DrawString(LT("最高売上"), 28, 153);
                    g.SetColor(30, 30, 30);
                    // StarName is indexed by KaishaStar - 1, so KaishaStar must be at least 1.
                    g.DrawString(StarName[KaishaStar - 1], 180, 96, Graphics.CENTER);

                    cnt = 0;
                    int cnt2 = 0;
                    // cnt counts entries in state 3 or 5, and cnt2 only those in state 3. Both are
                    // limited to ZyuminSyurui 0 or 2. cnt2 goes in the left column and cnt in the
                    // right.
                    for (i = 0; i < ZyuminMax; i++)
                    {
                        if (ZyuminEnabled[i] == 3 || ZyuminEnabled[i] == 5)
                        {
                            if (ZyuminSyurui[i] == 0 || ZyuminSyurui[i] == 2)
                            {
					            cnt++;
                            }
			            }
                        if (ZyuminEnabled[i] == 3)
                        {
                            if (ZyuminSyurui[i] == 0 || ZyuminSyurui[i] == 2)
                            {
                                cnt2++;
                            }
                        }
                    }
                    g.DrawString(LT("<0>人", cnt2), 112, 115, Graphics.RIGHT);
                    g.DrawString(LT("<0>人", cnt), 212, 115, Graphics.RIGHT);

                    g.DrawString(LT("<0>作", KaishaProjectMax), 112, 134, Graphics.RIGHT);
                    // Insertion sort of indices into KaishaBestHonsu, largest first. Ties keep
                    // their original order because the swap needs strictly greater. For example,
                    // values [5, 9, 7] sort to [1, 2, 0]. The index array has 10 slots, so
                    // BestListMax must not exceed 10.
                    int[] sort22=new int[10];
                    for (i = 0; i < BestListMax; i++)
                    {
                        sort22[i] = i;
                    }
                    for (i = 0; i < BestListMax; i++)
                    {
                        for (j = i; j > 0; j--)
                        {
                            if (KaishaBestHonsu[sort22[j]] > KaishaBestHonsu[sort22[j - 1]])
                            {
                                k = sort22[j - 1];
                                sort22[j - 1] = sort22[j];
                                sort22[j] = k;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // The top entry is sort22[0]. When BestListMax is 0 that slot keeps its
                    // default 0, so entry 0 is read. The > 0 check below then decides whether name
                    // and title are shown.
                    g.DrawString(LT("<0>枚", Unit(KaishaBestHonsu[sort22[0]])), 212, 172, Graphics.RIGHT);
                    if (KaishaBestHonsu[sort22[0]] > 0)
                    {
                        g.DrawString(LT("<0>さん", KaishaBestZyuminName[sort22[0]]), 82, 153);
                        g.DrawString(KaishaBestCDName[sort22[0]] + string.Empty, 28, 172);
                    }

                    cnt = 0;
                    for (i = 0; i < GoodsMax; i++)
                    {
                        if (GoodsEnabled[i] >= 3)
                        {
                            cnt++;
                        }
                    }
                    g.DrawString(LT("<0>個", cnt), 212, 134, Graphics.RIGHT);

                    g.DrawString(StarName[KaishaStar - 1], 180, 96, Graphics.CENTER);
                    // Five empty star frames are drawn, with a filled star overlaid for each n
                    // below KaishaStar.
                    for(n = 0;n < 5;n++)
                    {
                        g.DrawImage(imgMain, 76 + 13 * n, 96, 180, 76, 11, 12);
                        if (n < KaishaStar)
                        {
                            g.DrawImage(imgMain, 76 + 13 * n, 96, 192, 76, 11, 12);
                        }
                    }

                }
                else if (FormY == 1)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString(LT("歴代売上トップ10"), 120, 60, Graphics.CENTER);

                    DrawBox(g, 17, 75, 219, 217);
                    // The same descending index sort as on the first page, repeated for the
                    // top-ten list.
                    int[] sortX = new int[10];
                    for (i = 0; i < BestListMax; i++)
                    {
                        sortX[i] = i;
                    }
                    for (i = 0; i < BestListMax; i++)
                    {
                        for (j = i; j > 0; j--)
                        {
                            if (KaishaBestHonsu[sortX[j]] > KaishaBestHonsu[sortX[j - 1]])
                            {
                                k = sortX[j - 1];
                                sortX[j - 1] = sortX[j];
                                sortX[j] = k;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // Ten rows at a 13 px pitch are drawn in size 11. Size 0 is set back at the
                    // end of this page.
                    ft.SetSize(11,true);g.SetFont(ft);
                    int yy = 82;
                    g.SetColor(30, 30, 30);
                    if (BestListMax == 0)
                    {
                        g.DrawString(LT("なし"), 54, yy);
                    }
                    // All ten rank labels are always drawn; titles and separator lines appear only
                    // for ranks below BestListMax, and a zero sales figure is left blank.
                    for (i = 0; i < 10; i++)
                    {
                        g.SetColor(60, 100, 200);
                        g.DrawString(LT("<0>位", (i + 1)), 48, (yy + 13 * i), Graphics.RIGHT);
                        if (i < BestListMax)
                        {
                            g.SetColor(220, 220, 255);
                            g.FillRect(28, (yy + 13 * i + 11), 184, 1);
                            g.SetColor(30, 30, 30);
                            g.DrawString(KaishaBestCDName[sortX[i]] + string.Empty, 54, (yy + 13 * i));
                            if (KaishaBestHonsu[sortX[i]] > 0)
                            {
                                g.DrawString(LT("<0>枚", Unit(KaishaBestHonsu[sortX[i]])), 212, (yy + 13 * i), Graphics.RIGHT);
                            }
                        }
                    }
                    ft.SetSize(0,true);g.SetFont(ft);
                }
            }
            if (ModeForm == 14)
            {
                ButtonArtistFlag1 = 0;
                ButtonArtistFlag2 = 0;

                // KaiwaTime counts characters revealed across the page's four lines, that is
                // KaiwaLine[KaiwaPage * 4] to KaiwaLine[KaiwaPage * 4 + 3]. It grows by 3 per call
                // and is then clamped to the total. For example, with a total of 20, 18 becomes 21
                // and is clamped to 20.
                if (KaiwaTime < StringEx.Length(KaiwaLine[KaiwaPage * 4] + KaiwaLine[KaiwaPage * 4 + 1] + KaiwaLine[KaiwaPage * 4 + 2] + KaiwaLine[KaiwaPage * 4 + 3]))
                {
                    KaiwaTime = KaiwaTime + 3;
                }
                if (KaiwaTime > StringEx.Length(KaiwaLine[KaiwaPage * 4] + KaiwaLine[KaiwaPage * 4 + 1] + KaiwaLine[KaiwaPage * 4 + 2] + KaiwaLine[KaiwaPage * 4 + 3]))
                {
                    KaiwaTime = StringEx.Length(KaiwaLine[KaiwaPage * 4] + KaiwaLine[KaiwaPage * 4 + 1] + KaiwaLine[KaiwaPage * 4 + 2] + KaiwaLine[KaiwaPage * 4 + 3]);
                }

                DrawWindow(g, 204, 132, 0, LT("会話ウィンドウ"));
                DrawBox(g, 25, 81, 214, 158);
                // Face choice: KaiwaFaceG >= 0 draws a character with blinking, -2 draws a fixed
                // image, and -3 or below picks a 20 by 28 tile from a 12-column sheet. -15 gives
                // column 3, row 1. -1 draws no face.
                if (KaiwaFaceG >= 0)
                {
                    int mabuta = 0;
                    if (KeyAnimeT / 4 % 21 == 0)
                    {
                        mabuta = 3;
                    }
                    DrawHuman(g, 182, 150, KaiwaFaceG, 6, 0, mabuta);
                }
                else if (KaiwaFaceG == -2)
                {
                    g.DrawImage(imgMain, 180, 161, 78, 191, 31, 21);
                }
                else if( KaiwaFaceG <= -3)
                {
                    g.DrawImage(imgIrai, 178, 152, 20 * (-KaiwaFaceG % 12), 28 * (-KaiwaFaceG / 12), 20, 28);
                }
                g.DrawImage(imgMain,170,155,115,0,7,6);

                // The revealed count is spread over the four lines, filling earlier lines
                // completely first. With line lengths 10, 8, 6 and 4 and KaiwaTime 13, the result
                // is [10, 3, 0, 0].
                int[] drawCounter=new int[] { 0, 0, 0, 0 };
                if (KaiwaTime <= StringEx.Length(KaiwaLine[KaiwaPage * 4]))
                {
                    drawCounter[0] = KaiwaTime;
                }
                else if (KaiwaTime <= StringEx.Length(KaiwaLine[KaiwaPage * 4]) + StringEx.Length(KaiwaLine[KaiwaPage * 4 + 1]))
                {
                    drawCounter[0] = StringEx.Length(KaiwaLine[KaiwaPage * 4]);
                    drawCounter[1] = KaiwaTime - StringEx.Length(KaiwaLine[KaiwaPage * 4]);
                }
                else if (KaiwaTime <= StringEx.Length(KaiwaLine[KaiwaPage * 4]) + StringEx.Length(KaiwaLine[KaiwaPage * 4 + 1]) + StringEx.Length(KaiwaLine[KaiwaPage * 4 + 2]))
                {
                    drawCounter[0] = StringEx.Length(KaiwaLine[KaiwaPage * 4]);
                    drawCounter[1] = StringEx.Length(KaiwaLine[KaiwaPage * 4 + 1]);
                    drawCounter[2] = KaiwaTime - StringEx.Length(KaiwaLine[KaiwaPage * 4]) - StringEx.Length(KaiwaLine[KaiwaPage * 4 + 1]);
                }
                else
                {
                    drawCounter[0] = StringEx.Length(KaiwaLine[KaiwaPage * 4]);
                    drawCounter[1] = StringEx.Length(KaiwaLine[KaiwaPage * 4 + 1]);
                    drawCounter[2] = StringEx.Length(KaiwaLine[KaiwaPage * 4 + 2]);
                    drawCounter[3] = KaiwaTime - StringEx.Length(KaiwaLine[KaiwaPage * 4]) - StringEx.Length(KaiwaLine[KaiwaPage * 4 + 1]) - StringEx.Length(KaiwaLine[KaiwaPage * 4 + 2]);
                }

                g.SetColor(30,70,170);

                for (i = 0; i <= 3; i++)
                {
                    // Each line is cut to its share of the revealed count, which gives the
                    // typewriter effect.
                    g.DrawString(StringEx.SubstringJ(KaiwaLine[KaiwaPage * 4 + i], 0, drawCounter[i]), 36, 102 + 16 * i - 12);
                }
			    // Once every character is shown, a prompt mark appears whose height toggles
			    // between 0 and 3 as KeyAnimeT advances.
			    if(StringEx.Length(KaiwaLine[KaiwaPage*4]+KaiwaLine[KaiwaPage*4+1]+KaiwaLine[KaiwaPage*4+2]+KaiwaLine[KaiwaPage*4+3])<=KaiwaTime)
			    {
					g.DrawImage(imgMain,197,149,60,0,6,3*(KeyAnimeT/8%2));
				}
				g.SetColor(60,100,200);g.DrawString(KaiwaName,104,166, Graphics.CENTER);
                surface.GameView.AddTouch(2);
            }
            if (ModeForm == 15)
            {
                DrawWindow(g, 200, 110, 0, LT("メッセージ"));
                DrawBox(g, 26, 90, 213, 148);
                g.SetColor(30, 30, 30);

			    // ModeCaption picks the message text. Values with no matching case draw only the
			    // box and the buttons.
			    if (ModeCaption == 1) {
                    g.DrawString(LT("このデータは既に"), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("登録されています"), 120, 121, Graphics.CENTER);
			    }
			    if (ModeCaption == 2) {
                    g.DrawString(LT("ランキングに登録を"), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("先に行って下さい"), 120, 121, Graphics.CENTER);
			    }
			    if (ModeCaption == 3) {
                    g.DrawString(LT("通信を許可し電波状況"), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("を確認して下さい"), 120, 121, Graphics.CENTER);
			    }
			    if (ModeCaption == 4) {
                    g.DrawString(LT("ロードできるデータ"), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("がありません"), 120, 121, Graphics.CENTER);
			    }
			    if (ModeCaption == 5) {
				    // The heading depends on whether NewsType for EventSuzi equals 1.
				    if (NewsType[EventSuzi] != 0 + 1) {
                        g.DrawString(LT("ミュージック通信最新号"), 120, 105, Graphics.CENTER);
                        g.DrawString(LT("が発行されました"), 120, 121, Graphics.CENTER);
				    } else {
                        g.DrawString(LT("ファンレターが届きました"), 120, 113, Graphics.CENTER);
				    }
                    // The news text layout is built only while textLay_ is null. NewsTextSet is
                    // skipped for a single build when DebugModeFlag is nonzero, because the flag
                    // is cleared right after.
                    if (textLay_ == null)
                    {
                        st = string.Empty;
                        string _ry = string.Empty;
                        if (DebugModeFlag == 0)
                        {
                            _ry = NewsTextSet(EventSuzi);
                        }
                        DebugModeFlag = 0;
                        // When NewsTextSet returned exactly the stored text, it is used as is;
                        // otherwise Replace combines the stored text with the returned one.
                        if (_ry == NewsText[EventSuzi])
                        {
                            st = _ry;
                        }
                        else
                        {
                            st = Replace(NewsText[EventSuzi], _ry);
                        }
                        NewsTextLayoutSet(159, 106, 12, 6, 30, 30, 30, st);
                    }
			    }
			    if (ModeCaption == 50) {
                    g.DrawString(LT("ゲームセーブ中"), 120, 113, Graphics.CENTER);
			    }
			    if (ModeCaption == 51) {
                    g.DrawString(LT("ゲームセーブ完了"), 120, 113, Graphics.CENTER);
			    }
			    if (ModeCaption == 52) {
                    g.DrawString(LT("資金が足りません"), 120, 113, Graphics.CENTER);
			    }
			    if (ModeCaption == 58) {
                    g.DrawString(LT("0枚は登録できません"), 120, 113, Graphics.CENTER);
			    }
			    if (ModeCaption == 59) {
                    g.DrawString(LT("0万円は登録できません"), 120, 113, Graphics.CENTER);
			    }
			    if (ModeCaption == 100) {
                    g.DrawString(LT("グッズ『<0>』", GoodsName[GoodsIndex]), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("の販売を停止しました"), 120, 123, Graphics.CENTER);
			    }
			    if (ModeCaption == 101) {
                    g.DrawString(LT("グッズ『<0>』", GoodsName[GoodsIndex]), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("を販売再開しました"), 120, 123, Graphics.CENTER);
			    }
			    if (ModeCaption == 150) {
                    // When GameDefines.B_NeedCallSDKQuit is set, caption 150 makes the SDK quit
                    // call instead of drawing its text, and it does so on every frame this caption
                    // is shown.
                    if (GameDefines.B_NeedCallSDKQuit)
                    {
                        TalkingDataGA.DoSDKCallQuit();
                    }
                    else
                    {
                        g.DrawString(LT("ゲームを終了します"), 120, 114, Graphics.CENTER);
                    }
			    }
			    if (ModeCaption == 151) {
                    g.DrawString(LT("ゲームを終了して"), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("カイロパークへ接続します"), 120, 123, Graphics.CENTER);
			    }
			    if (ModeCaption == 200) {
                    g.DrawString(LT("新人発掘を中止します"), 120, 114, Graphics.CENTER);
			    }
			    if (ModeCaption == 201) {
                    g.DrawString(LT("まだﾎﾟｲﾝﾄが余ってますが"), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("割り振りを終了します"), 120, 123, Graphics.CENTER);
			    }
			    if (ModeCaption == 250) {
                    g.DrawString(LT("<0>さんを", ZyuminName[ZyuminIndex]), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("本当に引退させますか"), 120, 123, Graphics.CENTER);
			    }
			    if (ModeCaption == 251) {
                    g.DrawString(LT("<0>で", LiveName[LiveIndex]), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("ライブを開催します"), 120, 123, Graphics.CENTER);
			    }
			    if (ModeCaption == 252) {
                    g.DrawString(LT("新グッズ『<0>』を", GoodsName[GoodsIndex]), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("<0>万円で開発します", Unit(CallGoodsKaihatu(GoodsIndex))), 120, 123, Graphics.CENTER);
			    }
			    if (ModeCaption == 253) {
                    g.DrawString(LT("事務所を移転しますか"), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("費用　<0>万円", Unit(HikkosiHiyou[HikkosiIndex])), 120, 123, Graphics.CENTER);
			    }
                if (ModeCaption == 254)
                {
                    int okCount = 0;
                    int total = 0;
                    // The count and total cost cover lessons whose LessonKeiyaku is 1, with each
                    // cost taken from CallLessonKousin.
                    for (i = 0; i < LessonMax; i++)
                    {
                        if (LessonKeiyaku[i] == 1)
                        {
                            okCount++;
                            total += CallLessonKousin(i);
                        }
                    }

                    // TimeDay / 48 + 1 > 1 holds once TimeDay reaches 48. TimeDay 47 gives 0 + 1 =
                    // 1, so only the count is drawn, centred on one line.
                    if (TimeDay / 48 + 1 > 1)
                    {
                        g.DrawString(LT("<0>件", okCount), 120, 105, Graphics.CENTER);
                        g.DrawString(LT("費用　<0>万円", Unit(total)), 120, 123, Graphics.CENTER);
                    }
                    else
                    {
                        g.DrawString(LT("<0>件", okCount), 120, 114, Graphics.CENTER);
                    }
                }
			    if (ModeCaption == 255) {
                    // The cursor's absolute index FormY + StatusY selects the entry through
                    // ZyuminList.
                    g.DrawString(LT("<0>さんと", ZyuminName[ZyuminList[FormY + StatusY]]), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("<0>万円で契約します", Unit(ZyuminKeiyaku[ZyuminList[FormY + StatusY]])), 120, 123, Graphics.CENTER);
			    }
			    if (ModeCaption == 256) {
                    g.DrawString(LT("<0>さん", ZyuminName[ZyuminIndex]), 120, 105, Graphics.CENTER);
                    g.DrawString(LT("改名しますか"), 120, 123, Graphics.CENTER);
			    }
			    if (ModeCaption == 257) {
                    g.DrawString(LT("ユニット名を改名しますか"), 120, 114, Graphics.CENTER);
			    }

			    // Captions below 150 get a single OK button. Captions of 150 and above get a
			    // yes/no pair at x 65 and 137 (65 + 72), with the value carrying 0 for yes and 1
			    // for no. YesNoX marks the highlighted one.
			    if (ModeCaption < 150) {
				    g.SetColor(255,179,207);
				    g.FillRect(101,155,38,14);
				    g.SetColor(0,0,0);
                    g.DrawString(LT("了解"), 120, 156, Graphics.CENTER);
                    surface.GameView.AddTouch(2);
			    }else{
					for(int cai = 0 ; cai < 2; cai++)
					{
						int cai2 = 65 + cai*72;
						if(YesNoX == cai)
						{
							g.SetColor(255,179,207);
							g.FillRect(cai2-6,154,50,16);
						}
						g.SetColor(0,0,0);
                        surface.GameView.AddTouch(g,3, cai2, 155, 38, 14, (0xD0000 | (cai)));
                        g.DrawString(LT((cai == 0) ? "はい" : "いいえ"), cai2 + 19, 156, Graphics.CENTER);
					}
				}
            }
            if ( ModeForm == 16 )
            {
                DrawWindow(g, 220, 176, 11, LT("レッスン中"));
                DrawBox(g, 17, 82, 219, 182);
                EventGChange(4, LessonGraph[LessonIndex]);
                g.DrawImage(imgEvent, 24, 93, 0, 0, 48, 78);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0>さん", ZyuminName[ZyuminIndex]), 120, 67, Graphics.CENTER);
                g.DrawString(LT("<0>中", LessonName[LessonIndex]), 148, 112, Graphics.CENTER);
                // Default pose 3 and extra value 0 apply unless a phase below changes them.
                int zCnt=3;
                int sbCnt=0;
                int actionCount=0;

                // Play phase, running until 20 frames before SceneTimeMax. ActionPlay is queried
                // with selectors 0 to 4. A result of 1 for selector 4 restarts the timer and
                // switches to LessonAction for this lesson, and selectors 2 and 3 give the pose
                // and action count.
                if (FormTime < SceneTimeMax - 20)
                {
                    HumanPlayTime[HumanIndex]++;
                    if (ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 4) == 1)
                    {
                        HumanPlayTime[HumanIndex] = 0;
                        HumanPlayMode[HumanIndex]++;
                        HumanPlayNow[HumanIndex] = LessonAction[LessonIndex];
                    }

                    zCnt = ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 2);
                    actionCount = ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 3);

                    if (FormTime / 10 % 2 == 0)
                    {
                        g.DrawImage(imgMain, 53, 128, 141, 15, 6, 5);
                    }
                }
                else
                {
                    // Result phase, animated by SceneKekka. From SceneTimeMax - 20 up to each
                    // case's start frame, the default pose 3 stays.
                    if (SceneKekka == 0)
                    {
                        // For SceneKekka 0, pose 25 shows from SceneTimeMax + 10 to + 24, then 26
                        // from + 25 on.
                        if (FormTime >= SceneTimeMax + 10 && FormTime < SceneTimeMax + 25) zCnt = 25;
                        if (FormTime >= SceneTimeMax + 25) zCnt = 26;
                    }
                    if (SceneKekka == 1)
                    {
                        // For SceneKekka 1, the pose alternates between 22 and 3 every 11 frames
                        // from SceneTimeMax.
                        if (FormTime >= SceneTimeMax && (FormTime - SceneTimeMax) / 11 % 2 == 0)
                        {
                            zCnt = 22;
                        }
                        else
                        {
                            zCnt = 3;
                        }
                    }
                    if (SceneKekka == 2)
                    {
                        // For SceneKekka 2, the pose alternates between 22 and 23 every 5 frames,
                        // with the extra value 2.
                        if (FormTime >= SceneTimeMax)
                        {
                            sbCnt = 2;
                            if ((FormTime - SceneTimeMax) / 5 % 2 == 0)
                            {
                                zCnt = 22;
                            }
                            else
                            {
                                zCnt = 23;
                            }
                        }
                    }
                }

                DrawHuman(g, 40 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 0), 130 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 1), ZyuminGraph[ZyuminIndex], zCnt, HumanFire[HumanIndex], sbCnt, 0, actionCount);

                // The progress bar value is clamped at SceneTimeMax - 20, so the bar is full at
                // that point. It is drawn until SceneTimeMax - 10, and for the following 10 frames
                // neither bar nor result shows.
                int m = FormTime;
                if (m > SceneTimeMax - 20) m = SceneTimeMax - 20;
                if (FormTime < SceneTimeMax - 10)
                {
				    DrawProcess(g, 114, 140, 70, m, SceneTimeMax - 20, 1);
                }else if(FormTime >= SceneTimeMax)
			    {
					// The sound fires only on the exact frame FormTime == SceneTimeMax.
					if(FormTime == SceneTimeMax)
					{
						SoundPlay(1,0);
					}

					if(OnpuTime != 0)
					{
						// While OnpuTime is nonzero, one note is spawned per interval: every 5
						// frames for SceneKekka 2 and every 10 frames otherwise. Each spawn uses
						// up one count.
						if((SceneKekka == 2 && FormTime%5==0) || (SceneKekka != 2 && FormTime%10 == 0))
						{
							OnpuTime--;
							AddOnpu(44,120,-6+13*Rndm(2)-2+Rndm(3)*2, -30, Rndm(4), 25);
						}
					}

					if(SceneKekka == 0)
					{
						g.SetColor(30,30,30);
						g.DrawString(LT("変化がありません…"),149,140,Graphics.CENTER);
					}else if(SceneKekka == 2)
					{
						g.SetColor(0,0,255);
						g.DrawString(LT("大成功!!"),149,140,Graphics.CENTER);
					}else
					{
						g.DrawString(LT("完了"),149,140,Graphics.CENTER);
					}

					if(SceneKekka == 2 && FormTime > SceneTimeMax + 45)
					{
						DrawFuki2(g, 48,106,3);
					}
				}

					if(SceneFukiTime > 0)
					{
						DrawFuki2(g, 48,106,SceneFukiIndex);
					}

					// m2 is the number of frames since the result. From 0 to 11 and from 20 to 39
					// the change (ParaUp) is shown, with a gap at 12 to 19 that makes it blink.
					// From 40 on, the current value slides into place.
					int m2 = FormTime - SceneTimeMax;
					for (int cai = 0 ; cai < 6 ; cai++)
					{
						g.SetColor(60,100,200);g.DrawText(ParaName[cai] + string.Empty,30 + 64 * (cai / 2),197 + 16 * (cai % 2) - 12,32,0);

                        if (m2 >= 0)
                        {
                            int yj = 0, o = 0, value = 0;
                            if (m2 < 40)
                            {
                                if ((m2 >= 0 && m2 < 12) || m2 >= 20)
                                {
                                    if (ParaUp[cai] != 0)
                                    {
                                        value = ParaUp[cai];
                                        o = 1;
                                    }
                                }
                            }
                            else
                            {
                                value = CallZyuminParaNow(ZyuminIndex, cai);
                                o = 2;
                                if (ParaUp[cai] == 0)
                                {
                                    yj = 0;
                                }
                                else if (ParaUp[cai] < 0)
                                {
                                    // The slide offset starts at 15 px and shrinks by 1 per frame,
                                    // clamped at 0, negated for drops. For example, m2 = 45 with a
                                    // rise gives an offset of 10, and m2 = 55 gives 0.
                                    yj = -(15 - (m2 - 40));
                                    if (yj > 0) yj = 0;
                                }
                                else if (ParaUp[cai] > 0)
                                {
                                    yj = 15 - (m2 - 40);
                                    if (yj < 0) yj = 0;
                                }
                            }

                            // The clip limits drawing to the stat's row band, so a value sliding
                            // in from 15 px away stays hidden outside that band.
                            g.SetClip(0, 194 + 16 * (cai % 2) - 10 - 2, 240, 16);
                            if (o == 1)
                            {
                                if (ParaUp[cai] == 0)
                                {
                                    DrawYen(g, 30 + 64 * (cai / 2) + 50, 197 + 16 * (cai % 2) - 10 + yj, value, 2, 1);
                                }
                                else
                                {
                                    DrawYen(g, 30 + 64 * (cai / 2) + 50, 197 + 16 * (cai % 2) - 10 + yj, value, 2, 1, 2);
                                }
                            }
                            if (o == 2)
                            {
                                if (ParaUp[cai] > 0)
                                {
                                    DrawYen(g, 30 + 64 * (cai / 2) + 50, 197 + 16 * (cai % 2) - 10 + yj, value, 0, 1, 2);
                                }
                                else if (ParaUp[cai] < 0)
                                {
                                    // For drops, the value is negated before drawing.
                                    DrawYen(g, 30 + 64 * (cai / 2) + 50, 197 + 16 * (cai % 2) - 10 + yj, -value, 0, 1, 2);
                                }
                                else
                                {
                                    DrawYen(g, 30 + 64 * (cai / 2) + 50, 197 + 16 * (cai % 2) - 10 + yj, value, 0, 1);
                                }
                            }
                            g.SetClip(0, 0, 240, 240);

                            // Sixty frames after the result, FormUnload is set. The blinking
                            // prompt below is drawn from that point on.
                            if (m2 > 60)
                            {
                                FormUnload = 0+1;
                            }
                        }
                    }
					if(FormUnload == 0+1 && KeyAnimeT/6%2==0)
					{
						g.DrawImage(imgMain,216,209,60,0,6,3);
					}
                    surface.GameView.AddTouch(2);
            }
            if ( ModeForm == 17 )
            {
                string[] menuName = new string[] { LT("ｱｲﾃﾑ一覧"), LT("ｸﾞｯｽﾞ販売") };
                DrawMenu(g, menuName, TSubMenuX, TSubMenuY, StatusY);
            }
            if ( ModeForm == 18 )
            {
                // On the end of each action, animation continues with action 2 while the scene
                // runs, and resets to action 0 once FormTime reaches SceneTimeMax.
                HumanPlayTime[HumanIndex]++;
                if (ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 4) == 1)
                {
                    HumanPlayTime[HumanIndex] = 0;
                    if (FormTime < SceneTimeMax)
                    {
                        HumanPlayMode[HumanIndex]++;
                        HumanPlayNow[HumanIndex] = 2;
                    }
                    else
                    {
                        HumanPlayMode[HumanIndex] = 0;
                        HumanPlayNow[HumanIndex] = 0;
                    }
                }
				DrawWindow(g, 220, 170, 11, LT("営業活動中"));
				DrawBox(g, 17, 85, 219, 179);
				EventGChange(4, EigyoInsideGraph[EigyoIndex]);
				g.DrawImage(imgEvent, 24, 93, 0, 0, 48, 78);
				g.SetColor(60, 100, 200);
				g.DrawString(LT("<0>さん", ZyuminName[ZyuminIndex]), 120, 70, Graphics.CENTER);
				g.DrawString(LT("<0>の仕事", EigyoName[EigyoIndex]), 148, 112, Graphics.CENTER);

                // Backgrounds 15 and 16 clip the character to 61 or 56 px tall. The full-screen
                // clip is restored in both the play and result branches.
                if (EigyoInsideGraph[EigyoIndex] == 15)
                {
                    g.SetClip(0, 93, 240, 61);
                }
                if (EigyoInsideGraph[EigyoIndex] == 16)
                {
                    g.SetClip(0, 93, 240, 56);
                }

                if (FormTime < SceneTimeMax)
                {
                    if (FormTime / 10 % 2 == 0)
                    {
                        g.DrawImage(imgMain, 53, 128, 141, 15, 6, 5);
                    }
                    DrawHuman(g, 40 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 0), 130 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 1), ZyuminGraph[ZyuminIndex], ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 2), HumanFire[HumanIndex], 0, 0, ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 3));
                    g.SetClip(0, 0, 240, 240); 
                }else{
                    int zCnt=3;
                    int sbCnt=0;
                    // Results 4 and 3 behave the same way: a sound at + 30 and pose 19 from + 30.
                    // They differ only in the bubble index drawn from + 50 (3 or 15).
                    if (SceneKekka == 4)
                    {
                        if (FormTime == SceneTimeMax + 30)
                        {
                            SoundPlay(1, 8);
                        }

                        if (FormTime >= SceneTimeMax + 30)
                        {
                            zCnt = 19;
                        }

                        if (FormTime >= SceneTimeMax + 50)
                        {
                            DrawFuki2(g, 48, 106, 3);
                        }
                    }
					else if(SceneKekka == 3)
					{
						if(FormTime == SceneTimeMax+30)
						{
							SoundPlay(1,8);
						}

						if(FormTime >= SceneTimeMax+30)
						{
							zCnt = 19;
						}

						if(FormTime >= SceneTimeMax+50)
						{
							DrawFuki2(g, 48,106,0+15);
						}
					}
					else if(SceneKekka == 2)
					{
						// For result 2, notes are spawned at + 20, 22, 24, 26 and 28 alternating
						// left and right. A bubble appears from + 50, and the pose alternates
						// between 22 and 23 every 5 frames.
						if(FormTime >= SceneTimeMax+20)
						{
							if(FormTime == SceneTimeMax + 20)
							{
								AddOnpu(44,120,-8, -30, 0, 25);
							}else if(FormTime == SceneTimeMax + 22)
							{
								AddOnpu(44,120,8, -30, 1, 25);
							}else if(FormTime == SceneTimeMax + 24)
							{
								AddOnpu(44,120,-8, -30, 2, 25);
							}else if(FormTime == SceneTimeMax + 26)
							{
								AddOnpu(44,120,8, -30, 3, 25);
							}else if(FormTime == SceneTimeMax + 28)
							{
								AddOnpu(44,120,8, -30, 0, 25);
							}

							if(FormTime >= SceneTimeMax+50)
							{
								DrawFuki2(g, 48,106,6);
							}

							sbCnt = 2;
							if((FormTime - (SceneTimeMax + 20))/5%2==0)
							{
								zCnt = 22;
							}else
							{
								zCnt = 23;
							}
						}
					}else if(FormTime >= SceneTimeMax+20 && (FormTime - (SceneTimeMax + 20))/11%2==0)
					{
						zCnt = 22;
					}else
					{
						zCnt = 3;
					}
					DrawHuman(g, 40,130,ZyuminGraph[ZyuminIndex],zCnt,HumanFire[HumanIndex],sbCnt);
					g.SetClip(0,0,240,240);
				}

				if(SceneFukiTime > 0)
				{
					DrawFuki2(g, 48,106,SceneFukiIndex);
				}

				// Here the progress bar runs the full SceneTimeMax, drawn until + 10, with notes
				// spawned every 10 frames.
				int m = FormTime;
				if(m > SceneTimeMax) m = SceneTimeMax;
				if(FormTime < SceneTimeMax+10)
				{
					if(FormTime%10==0 && OnpuTime != 0)
					{
						OnpuTime--;
						AddOnpu(44,120,-6+13*Rndm(2)-2+Rndm(3)*2, -30, Rndm(4), 25);
					}
                    DrawProcess(g, 114, 140, 70, m, SceneTimeMax, 1);
                }else{
					if(FormTime >= SceneTimeMax+20)
					{
						if(FormTime == SceneTimeMax+20)
						{
							// The + 20 sound plays only for results 0 to 2; results 3 and 4 get
							// theirs at + 30.
							if(SceneKekka == 0 || SceneKekka == 1 || SceneKekka == 2)
							{
								SoundPlay(1,0);
							}
						}

						g.SetColor(30,30,30);
						if(SceneBonusHousyu>0)
						{
							g.DrawString(LT("大好評"),101,132);
							g.DrawString(LT("<0>万円", SceneHousyu),197,132, Graphics.RIGHT);

							g.SetColor(30,30,255);
							if(FormTime - (SceneTimeMax+20) >= 10)
							{
								g.DrawString(LT("ﾎﾞｰﾅｽ"),101,148);
								// The bonus counts up over 15 frames starting 10 frames after +
								// 20. With a bonus of 300 and mm = 5, m = 300 * 5 / 15 = 100. m is
								// reused here, after the progress bar has been drawn.
								int mm = FormTime - (SceneTimeMax+20) - 10;
								if(mm>15)mm=15;m = SceneBonusHousyu*mm/15;
								g.DrawString(LT("<0>万円", m),197,148, Graphics.RIGHT);
							}
						}else{
							g.DrawString(LT("報酬 <0>万円", SceneHousyu),149,140, Graphics.CENTER);
						}
					}
				}

				if(SceneHakkenConcept>0 && FormTime >= SceneTimeMax+25)
				{
					// An easing table of vertical offsets runs from 20 down to 0, advancing one
					// entry per frame from + 25 and clamped at the last entry. For example, frame
					// 3 gives 14.
					int[] hako=new int[] { 20,18,16,14,12,10,8,6,5,4,3,2,2,1,1,0 };

					m = (FormTime-(SceneTimeMax+25))*1;
					if(m>hako.Length-1) m = hako.Length-1;
					m = hako[m];
					g.SetClip(0,188,240,16);
					g.SetColor(30,30,30);
					string ssz = LT("ｺﾝｾﾌﾟﾄを <0>ﾎﾟｲﾝﾄ発見!!", SceneHakkenConcept);
					// The icon is placed left of the centred text using the width of the string as
					// measured with the current font.
					g.DrawImage(imgMain,120-ft.StringWidth(ssz)/2-20+10,190+m-2,80,68,16,16);
					g.DrawString(ssz,130,(202+m-12), Graphics.CENTER);
					g.SetClip(0,0,240,240);
				}
				if(SceneThemaIndex>=0 && FormTime >= SceneTimeMax+25)
				{
					// Same slide-in as the block above, with a different icon frame and the theme
					// name from ThemaName.
					int[] hako=new int[] { 20,18,16,14,12,10,8,6,5,4,3,2,2,1,1,0 };
					m = (FormTime-(SceneTimeMax+25))*1;
					if(m>hako.Length-1) m = hako.Length-1;
					m = hako[m];
					g.SetClip(0,188,240,16);
					g.SetColor(30,30,30);
					string ssz = LT("新テーマ『<0>』発見!!", ThemaName[SceneThemaIndex]);
					g.DrawImage(imgMain,120-ft.StringWidth(ssz)/2-20+10,190+m-2,96,68,16,16);
					g.DrawString(ssz,130,202+m-12, Graphics.CENTER);
					g.SetClip(0,0,240,240);
				}

				// Results 2 and above allow closing from + 45, and the others from + 20. The
				// blinking prompt follows FormUnload.
				if(SceneKekka >= 2)
				{
					if(FormTime >= SceneTimeMax+20 + 25)
					{
						FormUnload = 0+1;
					}
				}else if(FormTime >= SceneTimeMax+20)
				{
					FormUnload = 0+1;
				}
				if(FormUnload == 0+1 && KeyAnimeT/6%2==0)
				{
					g.DrawImage(imgMain,216,206,60,0,6,3);
				}
                surface.GameView.AddTouch(2);
            }
            if ( ModeForm == 19 )
            {
                string[] menuName = new string[] { LT("ﾊﾞｯｸﾊﾞﾝﾄﾞ") };
                DrawMenu(g, menuName, TSubMenuX, TSubMenuY, StatusY);
            }
        }

        // Touch value of a setting's choice: the kind in the high bits, the choice in the low ones.
        private static int Tv(int TType, int TValue)
        {
            // The parts are combined with OR rather than addition, so the choice must fit in the
            // low bits; otherwise it would merge into the kind.
            return TType | TValue;
        }
    }
}
