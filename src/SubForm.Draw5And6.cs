/*
 * Draws the sub-form screens chosen by ModeForm: the weekly sales chart of the current singer's
 * latest CD, new-song completion, a debug song-title check, live planning, songwriter choice and
 * song making in _draw5, then event dialogue, popularity, record companies, paths, concept
 * discovery, live results, bonuses, auditions, royalties and path level-ups in _draw6. Each
 * ModeForm value has its own block that reads shared game state such as HumanIndex, ZyuminIndex,
 * List, StatusX/StatusY, FormX/FormY, FormTime and KeyAnimeT. Touch regions are registered with
 * surface.GameView.AddTouch while drawing, at the same coordinates as the highlighted boxes, so
 * hit areas follow what was drawn that frame. A few blocks also write state that lasts past the
 * frame: scrollValue_ and select_, LiveHiyou_, ServiceHiyouSum, soldout, nextFlag and FormUnload.
 * ArtistPara and IraiHiyou are the cost formulas used by the live-planning and songwriter screens.
 */
using bririlin.unity.ui;
using System;
using java.lang;
using System.Collections.Generic;
using bririlin.unity;

namespace form {
    public partial class SubForm : MyFormBase {
        /// <summary>
        /// Runs one independent block per ModeForm value. The int locals declared here are scratch
        /// variables reused from block to block. font is the graphics object's current font; blocks
        /// that change its size set it back to 12 afterwards.
        /// </summary>
        private void _draw5(Graphics g) {
            int i;
            int ix;
            int max;
            int iy;
            int iz;
            int uaa;
            int j;
            int i2;
            int m;
            int c;
            bririlin.unity.ui.Font font = g.GetFont(null);
            // Mode 20 draws a bar chart of weekly sales for the latest CD, with the chart rank
            // plotted as a line over it. StatusX selects one 15-px-wide week column.
            if (ModeForm == 20) {
                DrawWindow(g, 220, 170, 11, LT("<0>さんの最新曲", ZyuminName[ZyuminIndex]));
                g.SetColor(60, 100, 200);
                g.DrawString(HumanCDName[HumanIndex][0], 46.0f, 70.0f);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("<0>枚", Unit(HumanCDUriage[HumanIndex][0])), 218.0f, 70.0f, 4);
                DrawHuman(g, 24, 65, ZyuminGraph[ZyuminIndex], 3, HumanFire[HumanIndex]);
                DrawBox(g, 17, 85, 223, 195);
                g.SetColor(180, 255, 180);
                // Highlight band behind the selected week, 13 px wide. For StatusX 0 it starts at
                // x 47, and it moves 15 px per column, the same step the touch areas below use.
                g.FillRect((49 + (15 * StatusX)) - 2, 100.0f, 13.0f, 80.0f);
                g.SetColor(255, 196, 196);
                // The plot area runs from y 100 (top) to y 180 (bottom), which is 80 px tall. The
                // light lines sit every 20 px and the grey line marks the baseline.
                g.FillRect(40.0f, 160.0f, 160.0f, 1.0f);
                g.FillRect(40.0f, 140.0f, 160.0f, 1.0f);
                g.FillRect(40.0f, 120.0f, 160.0f, 1.0f);
                g.FillRect(40.0f, 100.0f, 160.0f, 1.0f);
                g.SetColor(128, 128, 128);
                g.FillRect(40.0f, 180.0f, 160.0f, 1.0f);
                // Right-hand axis labels, one per grid line, in a size-10 font. For i ≥ 1 the
                // label is 25*i (25, 50, 75, 100). Each label is drawn at y 96 + 20*i, which lines
                // up with the rank scale used for the dots below, since rank r plots at 100 +
                // 0.8r. The font goes back to 12 after every label.
                for (i = 0; i < 5; i++) {
                    font.SetSize(10, true);
                    g.SetFont(font);
                    g.SetColor(0, 0, 216);
                    if (i == 0) {
                        g.DrawString(LT("", 1L), 203.0f, 96 + (20 * i));
                    } else {
                        g.DrawString(25 * i, 203.0f, 96 + (20 * i));
                    }
                    font.SetSize(12, true);
                    g.SetFont(font);
                }
                g.SetColor(60, 100, 200);
                // Left x position of the week label, moved 3 px left for English text.
                int i3 = 28;
                if (En()) {
                    i3 = 25;
                }
                // Data index 0 is the newest week, so the selected column maps to index Length -
                // StatusX - 1. With 10 weeks, StatusX 9 gives index 0 ("this week"), StatusX 8
                // gives "last week", and StatusX 0 gives "9 weeks ago". The highlight and the bars
                // line up because 49 + 15*9 = 184, the x position of data index 0.
                if ((HanbaiWeekly[0].Length - StatusX) - 1 == 0) {
                    g.DrawString(LT("今週"), i3, 198.0f);
                } else if ((HanbaiWeekly[0].Length - StatusX) - 1 == 1) {
                    g.DrawString(LT("先週"), i3, 198.0f);
                } else {
                    g.DrawString(LT("<0>週前", (HanbaiWeekly[0].Length - StatusX) - 1), i3, 198.0f);
                }
                if (En()) {
                    g.DrawString(LT("ﾁｬｰﾄ"), 145.0f, 198.0f);
                } else {
                    g.DrawString(LT("ﾁｬｰﾄ"), 150.0f, 198.0f);
                }
                // HumanHanbai[HumanIndex] is the row in HanbaiWeekly/HanbaiChart for this singer's
                // CD. When it is negative, no bars, rank line, column touches or figures are
                // drawn, and only the cursor arrow remains.
                if (HumanHanbai[HumanIndex] >= 0) {
                    // The bar scale is the highest weekly figure, but never less than 1000, so
                    // small sellers do not fill the chart. For example, a peak of 500 is scaled
                    // against 1000 and draws 40 px tall, while with a peak of 4000 a week of 2000
                    // draws 40 px.
                    max = 0;
                    for (int i4 = 0; i4 < HanbaiWeekly[0].Length; i4++) {
                        if (max < HanbaiWeekly[HumanHanbai[HumanIndex]][i4]) {
                            max = HanbaiWeekly[HumanHanbai[HumanIndex]][i4];
                        }
                    }
                    if (max <= 1000) {
                        max = 1000;
                    }
                    for (int i5 = 0; i5 < HanbaiWeekly[0].Length; i5++) {
                        if (HanbaiWeekly[HumanHanbai[HumanIndex]][i5] > 0) {
                            int value = (80 * HanbaiWeekly[HumanHanbai[HumanIndex]][i5]) / max;
                            // The bar image is cut from imgMain at x 226 with the computed height,
                            // and its bottom sits on the 180 baseline. Index i5 runs leftward from
                            // x 184, so the newest week is rightmost.
                            g.DrawImage(imgMain, 184 - (15 * i5), 180 - value, 226, 0, 8, value);
                        }
                    }
                    for (int i6 = 0; i6 < HanbaiWeekly[0].Length; i6++) {
                        // Rank dot. A rank r plots at y 100 + 80r/100, so rank 1 sits near the top
                        // and rank 100 at the baseline. Rank 101 (off the chart) also lands on the
                        // baseline, since 80*101/100 is 80. A rank of 0 is not plotted.
                        if (HanbaiChart[HumanHanbai[HumanIndex]][i6] > 0) {
                            int value2 = (80 * HanbaiChart[HumanHanbai[HumanIndex]][i6]) / 100;
                            g.SetColor(0, 0, 216);
                            g.FillRect((185 - (15 * i6)) + 1, (100 + value2) - 1, 4.0f, 3.0f);
                        }
                    }
                    // Each segment runs from week i7 to the next newer week i7-1, which is 15 px
                    // to the right. Segments are drawn only for i7 ≥ 2 and only when week i7 has a
                    // rank.
                    for (int i7 = 0; i7 < HanbaiWeekly[0].Length; i7++) {
                        if (HanbaiChart[HumanHanbai[HumanIndex]][i7] > 0 && i7 >= 2) {
                            g.SetColor(0, 0, 255);
                            g.DrawLine((185 - (15 * i7)) + 2, 100 + ((HanbaiChart[HumanHanbai[HumanIndex]][i7] * 80) / 100), ((185 - (15 * i7)) + 2) + 15, 100 + ((HanbaiChart[HumanHanbai[HumanIndex]][i7 - 1] * 80) / 100), 2);
                        }
                        // One touch column per week at the same x as the highlight band. The low
                        // bits of the tag carry i7, the column number in StatusX terms.
                        surface.GameView.AddTouch(g, 29, (49 + (15 * i7)) - 2, 100, 13, 80, 983040 | i7, bririlin.unity.surface.TouchOption.Create().Margin(1, 1, 15, 35));
                    }
                    g.SetColor(30, 30, 30);
                    // Figures for the selected week. Zero sales show as "--" instead of a number.
                    if (HanbaiWeekly[HumanHanbai[HumanIndex]][(HanbaiWeekly[0].Length - StatusX) - 1] == 0) {
                        g.DrawString(LT("--枚"), 138.0f, 198.0f, 4);
                    } else {
                        g.DrawString(LT("<0>枚", Unit(HanbaiWeekly[HumanHanbai[HumanIndex]][(HanbaiWeekly[0].Length - StatusX) - 1])), 138.0f, 198.0f, 4);
                    }
                    // Rank text: 0 shows "--", 101 is the off-chart marker (圏外), and any other
                    // value is printed as the rank.
                    if (HanbaiChart[HumanHanbai[HumanIndex]][(HanbaiWeekly[0].Length - StatusX) - 1] == 0) {
                        g.DrawString(LT("--位"), 212.0f, 198.0f, 4);
                    } else if (HanbaiChart[HumanHanbai[HumanIndex]][(HanbaiWeekly[0].Length - StatusX) - 1] == 101) {
                        g.DrawString(LT("圏外"), 212.0f, 198.0f, 4);
                    } else {
                        g.DrawString(LT("<0>位", HanbaiChart[HumanHanbai[HumanIndex]][(HanbaiWeekly[0].Length - StatusX) - 1]), 212.0f, 198.0f, 4);
                    }
                }
                // Cursor arrow above the selected column. It moves down 1 px and back as
                // KeyAnimeT/6 alternates between even and odd, a full cycle every 12 ticks.
                g.DrawImage(imgMain, 49 + (15 * StatusX), 86 + ((KeyAnimeT / 6) % 2), 131, 0, 10, 16);
            }
            // Mode 21 shows the finished new song: its title, its number in the singer's series
            // (ZyuminCDMax + 1), its theme and level, the expectation gauge, the four song
            // parameters and two buttons chosen by StatusX.
            if (ModeForm == 21) {
                DrawWindow(g, 220, 170, 11, LT("<0>さん 新曲完成", ZyuminName[ZyuminIndex]));
                g.SetColor(30, 30, 30);
                // The title is put in by Replace on the translated bracket template instead of
                // being passed as an LT argument.
                g.DrawString(Replace(LT("『<0>』"), NewCDNameTemp), 144.0f, 70.0f, 2);
                g.DrawString(LT("<0>作目", ZyuminCDMax[ZyuminIndex] + 1), 28.0f, 70.0f, 1);
                DrawBox(g, 17, 85, 225, 195);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24.0f, 101.0f, 0, 0, 48, 78);
                // Pose frame that switches between 3 and 30 every 12 FormTime ticks: ticks 0–11
                // give 3, ticks 12–23 give 30.
                j = 3 + (27 * ((FormTime / 12) % 2));
                i2 = 0;
                // For 2 ticks out of every 42, (KeyAnimeT/2) % 21 is 0, and DrawHuman then gets 3
                // as its extra argument for that moment.
                if ((KeyAnimeT / 2) % 21 == 0) {
                    i2 = 3;
                }
                DrawHuman(g, 40, 138, ZyuminGraph[ZyuminIndex], j, HumanFire[HumanIndex], i2);
                DrawFuki2(g, 48, 114, 7);
                g.SetColor(216, 255, 216);
                g.FillRect(135.0f, 107.0f, 76.0f, 14.0f);
                g.SetColor(30, 30, 30);
                g.DrawString(ThemaName[HumanNewCDThemaIndex[HumanIndex]], 161.0f, 108.0f, 2);
                // A theme level below 10 is marked with "初"; otherwise a label image and level/10
                // are drawn, so level 35 shows 3.
                if (HumanNewCDThemaLevel[HumanIndex] < 10) {
                    g.SetColor(255, 30, 30);
                    if (En()) {
                        g.DrawString(LT("初"), 205.0f, 108.0f, 4);
                    } else {
                        g.DrawString(LT("初"), 200.0f, 108.0f, 4);
                    }
                } else {
                    g.DrawImage(imgNum, 187.0f, 109.0f, 118, 34, 12, 10);
                    DrawYen(g, 200, 109, HumanNewCDThemaLevel[HumanIndex] / 10, 0, 0);
                }
                // The expectation gauge is 46 px wide and scaled against a maximum of 100, with
                // the value printed to its right.
                DrawProcess(g, 137, 132, 46, HumanNewCDKitai[HumanIndex], 100, 0);
                DrawYen(g, 208, 129, HumanNewCDKitai[HumanIndex], 0, 1);
                g.SetColor(60, 100, 200);
                if (En()) {
                    FontSize(g, 11);
                }
                g.DrawString(LT("歌のﾃｰﾏ"), 82.0f, 108.0f);
                if (En()) {
                    BackFontSize(g);
                }
                g.DrawString(LT("期待度"), 82.0f, 127.0f);
                // The four parameters sit in a 2×2 grid: column i/2 steps 68 px and row i%2 steps
                // 16 px. For example, i = 3 gives column 1, row 1, with the value drawn at x
                // 82+68+58 = 208.
                for (i = 0; i < 4; i++) {
                    g.DrawImage(imgMain, 81 + (68 * (i / 2)), (156 + (16 * (i % 2))) - 13 - 3.0f + 8.0f, 12 * i, 115, 12, 14);
                    g.SetColor(60, 100, 200);
                    g.DrawString(NewCDName[i], 98 + (68 * (i / 2)), (156 + (16 * (i % 2))) - 3 + 8.0f - 12.0f);
                    DrawYen(g, (82 + (68 * (i / 2))) + 58, ((156 + (16 * (i % 2))) - 10) - 3 + 8, HumanNewCDPara[HumanIndex][i], 0, 1);
                    // A marker flashes on the parameter, shown during even 20-tick phases of
                    // FormTime, when it beats the stored company best KaishaNewCDMaxPara[i]. A
                    // best of 0 or less never shows the marker.
                    if ((FormTime / 20) % 2 == 0 && KaishaNewCDMaxPara[i] < HumanNewCDPara[HumanIndex][i] && KaishaNewCDMaxPara[i] > 0) {
                        g.DrawImage(imgMain, 99 + (68 * (i / 2)), 147 + (16 * (i % 2)), 82, 11, 41, 15);
                    }
                }
                g.SetColor(255, 179, 207);
                // Button highlight: StatusX 0 puts it at x 46 and StatusX 1 at x 130, matching the
                // two touch boxes. Their tags differ only in the low bit (983040 and 983041).
                g.FillRect((54 + (84 * StatusX)) - 6 - 2, 197.0f, 64.0f, 14.0f);
                surface.GameView.AddTouch(g, 3, 46, 197, 64, 14, 983040);
                surface.GameView.AddTouch(g, 3, 130, 197, 64, 14, 983041);
                // The arrow sits at the right end of the highlighted button and moves by 1 px
                // every 6 ticks.
                g.DrawImage(imgMain, (((54 + (84 * StatusX)) - 6) - 6) + 64 + ((KeyAnimeT / 6) % 2), 200.0f, 66, 0, 16, 10);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("ﾀｲﾄﾙ変更"), 78.0f, 198.0f, 2);
                g.DrawString(LT("発売決定"), 162.0f, 198.0f, 2);
            }
            // Mode 200 is the debug title check. syogoInd and teemaInd index straight into the
            // title tables, and two buttons step them.
            if (ModeForm == 200) {
                DrawWindow(g, 220, 170, 11, "デバッグ用曲名確認");
                g.SetColor(30, 30, 30);
                String syogoText = String.Empty;
                // syogoInd is split three ways: /15 for the first index, /2 % 6 for the second and
                // % 2 for the third. For example, 17 selects [1][2][1], because 17/2 = 8 and 8 % 6
                // = 2. In the same way, teemaInd/2 picks the theme and teemaInd % 2 picks its
                // variant.
                syogoText = SyogoTitleKouho[syogoInd / 15][syogoInd / 2 % 6][syogoInd % 2];
                // The theme title is substituted into the chosen title template, and the result is
                // then put inside the bracket template.
                syogoText = Replace(syogoText, ThemaTitleKouho[teemaInd / 2][teemaInd % 2]);
                g.DrawString(Replace(LT("『<0>』"), syogoText), 144.0f, 70.0f, 2);
                DrawBox(g, 17, 85, 225, 195);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24.0f, 101.0f, 0, 0, 48, 78);
                j = 3 + (27 * ((FormTime / 12) % 2));
                i2 = 0;
                g.SetColor(216, 255, 216);
                g.FillRect(135.0f, 107.0f, 76.0f, 14.0f);
                g.SetColor(30, 30, 30);
                g.DrawString(ThemaName[teemaInd / 2], 161.0f, 108.0f, 2);
                g.SetColor(60, 100, 200);
                if (En()) {
                    FontSize(g, 11);
                }
                g.DrawString(LT("歌のﾃｰﾏ"), 82.0f, 108.0f);
                if (En()) {
                    BackFontSize(g);
                }
                g.DrawString("テーマ:" + teemaInd, 78.0f, 147.0f);
                g.DrawString("称号:" + syogoInd, 78.0f, 165.0f);
                g.DrawString(ThemaName[teemaInd / 2], 140.0f, 147.0f);
                g.DrawString(SyogoName[syogoInd / 15][syogoInd / 2 % 6], 140.0f, 165.0f);
                g.SetColor(255, 179, 207);
                // Same two-button layout, touch tags and arrow as mode 21.
                g.FillRect((54 + (84 * StatusX)) - 6 - 2, 197.0f, 64.0f, 14.0f);
                surface.GameView.AddTouch(g, 3, 46, 197, 64, 14, 983040);
                surface.GameView.AddTouch(g, 3, 130, 197, 64, 14, 983041);
                g.DrawImage(imgMain, (((54 + (84 * StatusX)) - 6) - 6) + 64 + ((KeyAnimeT / 6) % 2), 200.0f, 66, 0, 16, 10);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("上下でﾃｰﾏ"), 78.0f, 198.0f, 2);
                g.DrawString(LT("上下で称号"), 162.0f, 198.0f, 2);
            }
            // Mode 22 is live planning. FormX is the entry being viewed (its venue is
            // List[FormX]), and FormY picks the page: 0 for details and cost, 1 for bonus
            // conditions.
            if (ModeForm == 22) {
                // LT fills <0> and <1> from one tab-separated string; here that gives the position
                // and the list length.
                DrawWindow(g, 220, 170, 11, LT("ライブ開催 <0>/<1>", (FormX + 1) + "\t" + ListMax));
                DrawBox(g, 17, 85, 219, 195);
                // Left and right page arrows. They bob outward by 0 to 2 px as (KeyAnimeT/4) % 3
                // cycles.
                surface.GameView.AddTouch(g, 1, 24 - ((KeyAnimeT / 4) % 3), 54, apdat_.resCom_.seb[0], 3, 16);
                surface.GameView.AddTouch(g, 1, 216 + ((KeyAnimeT / 4) % 3), 54, apdat_.resCom_.seb[0], 1, 18);
                // Keeps scrollValue_ equal to FormY and select_ - scrollValue_ equal to StatusY.
                // The two fields are rewritten only when either one falls out of step, so they
                // carry the position from frame to frame.
                if (StatusY != select_ - scrollValue_ || FormY != scrollValue_) {
                    scrollValue_ = FormY;
                    select_ = StatusY + scrollValue_;
                }
                // Registers a strip 3 px wide at x 220 that covers the 107-px box height, with its
                // own touch options.
                surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] { 2, 1, 131072 }).Flag(2));
                if (FormY == 0) {
                    g.SetColor(60, 100, 200);
                    g.DrawString(LiveName[List[FormX]], 24.0f, 70.0f);
                    EventGChange(5, LiveBillGraph[List[FormX]]);
                    g.SetColor(64, 64, 64);
                    g.FillRect(27.0f, 97.0f, 82.0f, 47.0f);
                    // The 240×135 source region is drawn at a third of its size, 80×45, inside a
                    // dark 82×47 frame.
                    g.DrawScaledImage(imgEvent, 28.0f, 98.0f, 80.0f, 45.0f, 0, 75, 240, 135);
                    j = 0;
                    j = 3 + (27 * ((FormTime / 12) % 2));
                    i2 = 0;
                    if ((KeyAnimeT / 2) % 21 == 0) {
                        i2 = 3;
                    }
                    DrawHuman(g, 30, 118, ZyuminGraph[ZyuminIndex], j, HumanFire[HumanIndex], i2);
                    // humanX is a y offset added to the service row, its highlight and its touch
                    // area, which moves them 2 px up.
                    int humanX = -2;
                    g.SetColor(255, 179, 207);
                    // StatusY 0 highlights the service row and StatusY 1 the hold button. The
                    // touch areas for both are registered whatever StatusY is.
                    if (StatusY == 0) {
                        g.FillRect(34.0f, 174 + humanX, 168.0f, 16.0f);
                        g.DrawImage(imgMain, 200 + ((KeyAnimeT / 6) % 2), 176.0f, 66, 0, 16, 10);
                    } else if (StatusY == 1) {
                        g.FillRect(52.0f, 197.0f, 136.0f, 14.0f);
                        g.DrawImage(imgMain, 186 + ((KeyAnimeT / 6) % 2), 201.0f, 66, 0, 16, 10);
                    }
                    surface.GameView.AddTouch(g, 3, 52, 197, 136, 14, 131073);
                    // Adds a fee for every filled unit slot (value -1 means an empty slot) and
                    // each of the first four parameters.
                    int liveTotalZenyoku = 0;
                    for (i = 0; i < 4; i++) {
                        for (iy = 0; iy < UnitZyumin[HumanIndex].Length; iy++) {
                            if (UnitZyumin[HumanIndex][iy] == -1) {
                                continue;
                            } else {
                                // Each addition is the parameter × (0.1 + FormX/7), truncated, and
                                // the running total is then rounded down to tens. With one member
                                // whose four parameters are 50 and FormX 7, the factor is 1.1: 55
                                // → 50, 105 → 100, 155 → 150, 205 → 200. With FormX 0 each step
                                // adds 5 and is rounded back down, so the total stays 0.
                                liveTotalZenyoku += (int)(CallZyuminParaNow(UnitZyumin[HumanIndex][iy], i) * (0.1d + FormX / 7d));
                                liveTotalZenyoku /= 10;
                                liveTotalZenyoku *= 10;
                            }
                        }
                    }
                    // Service cost. Every service not marked 1 for this artist adds its base price
                    // + LiveHiyou[FormX]/50 + ArtistPara/7, and the running sum is rounded down to
                    // tens after each one. For example, a base of 100, LiveHiyou 1000 (adds 20)
                    // and ArtistPara 300 (adds 42) give 162, stored as 160.
                    ServiceHiyouSum = 0;
                    for (int i8 = 0; i8 < 6; i8++) {
                        if (ZyuminService[ArtistIndex][i8] != 1) {
                            ServiceHiyouSum += (ServiceHiyou[i8] + (LiveHiyou[FormX] / 50)) + (ArtistPara(ArtistIndex) / 7);
                            ServiceHiyouSum /= 10;
                            ServiceHiyouSum *= 10;
                        }
                    }
                    // The total cost is kept in LiveHiyou_, which the debug line below and the
                    // mode-79 results read. On page 1 it keeps the value from the last page-0
                    // frame.
                    LiveHiyou_ = (LiveHiyou[List[FormX]] + liveTotalZenyoku) + ServiceHiyouSum;
                    // The cost is printed in red when the funds Shikin cannot cover it.
                    if (Shikin < LiveHiyou_) {
                        g.SetColor(255, 30, 30);
                    } else {
                        g.SetColor(30, 30, 30);
                    }
                    g.DrawString(LT("<0>万円で開催する", Unit(LiveHiyou_)), 120.0f, 198.0f, 2);
                    g.SetColor(60, 100, 200);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("講演ﾌﾟﾛｸﾞﾗﾑ"), 216.0f, 70.0f, 4);
                    surface.GameView.AddTouch(g, 3, 24, 172 + humanX, 190, 20, 131072);
                    g.DrawString(LiveHumanTypeMemo[List[FormX]], 120.0f, 156 + humanX, 2);
                    if (ServiceCheck(ArtistIndex) == 0) {
                        g.DrawString(LT("どのサービスを実施しますか"), 120.0f, 176 + humanX, 2);
                    } else {
                        g.DrawString(LT("サービスを<0>個実施します", ServiceCheck(ArtistIndex)), 120.0f, 176 + humanX, 2);
                    }
                    if (En()) {
                        FontSize(g, 11);
                    }
                    g.DrawString(LT("達成率"), 124.0f, 96.0f);
                    if (En()) {
                        BackFontSize(g);
                    }
                    g.DrawImage(imgGauge, 174.0f, 100.0f, 0, 0, 35, 9);
                    // Gauge fill is 6.6 px per cleared bonus, truncated: 3 bonuses give 19 px. The
                    // number beside it shows 20% per bonus.
                    g.DrawImage(imgGauge, 176f, 102f, 2, 13, (int)(6.6 * BonusClearCheck(FormX)), 4);
                    if (En()) {
                        FontSize(g, 11);
                    }
                    g.DrawString(LT("収容"), 124.0f, 114.0f);
                    if (En()) {
                        BackFontSize(g);
                    }
                    g.DrawString(LT("記録"), 124.0f, 132.0f);
                    g.SetColor(30, 30, 30);
                    apdat_.DrawNumImage(g, 24, String.Empty, BonusClearCheck(FormX) * 20, JString.ValueOf('>'), 193, 93, 0, 2);
                    g.DrawString(LT("<0>人", Unit(LiveSyuyoMax[List[FormX]])), 210.0f, 114.0f, 4);
                    // The venue's record attendance decides the text. A record at or above
                    // capacity shows SOLD OUT (also stored in soldout), a record of 0 shows the
                    // first-show label, and otherwise the record is printed.
                    if (LiveSyuyoMax[List[FormX]] <= HumanLiveMax[HumanIndex][List[FormX]]) {
                        g.SetColor(30, 30, 255);
                        soldout = LT("SOLD OUT");
                        g.DrawString(soldout + " ", 210.0f, 132.0f, 4);
                    } else if (HumanLiveMax[HumanIndex][List[FormX]] == 0) {
                        g.SetColor(255, 30, 30);
                        g.DrawString(LT("初開催"), 210.0f, 132.0f, 4);
                    } else {
                        g.SetColor(30, 30, 30);
                        g.DrawString(LT("<0>人", Unit(HumanLiveMax[HumanIndex][List[FormX]])), 210.0f, 132.0f, 4);
                    }
                } else if (FormY == 1) {
                    // Bonus conditions page. m2 moves the condition text 3 px left in English.
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("ボーナス条件"), 24.0f, 70.0f);
                    int bonusReached = BonusClearCheck(FormX);
                    int m2 = 0;
                    if (En()) {
                        m2 = -3;
                        FontSize(g, 11);
                    }
                    g.DrawString(LT("達成率"), 124.0f, 70.0f);
                    if (En()) {
                        BackFontSize(g);
                    }
                    DrawProcess(g, 174, 74, 35, bonusReached * 20, 100, 1);
                    apdat_.DrawNumImage(g, 24, String.Empty, bonusReached * 20, JString.ValueOf('>'), 193, 67, 0, 2);
                    // One 18-px row per bonus, clipped so the face and year stay inside the row. A
                    // bonus with a recorded clear year shows the face of whoever cleared it and
                    // that year; otherwise it shows a grey dash.
                    for (int i10 = 0; i10 < LiveBonus[FormX].Length; i10++) {
                        g.SetClip(2.0f, 95 + (i10 * 18), 240.0f, 16.0f);
                        if (LiveBonusClearYear[FormX][i10] != 0) {
                            DrawHuman(g, 170, 94 + (18 * i10), ZyuminGraph[LiveBonusClearHuman[FormX][i10]], 6);
                            g.DrawString(LT("<0>年", LiveBonusClearYear[FormX][i10]), 210.0f, 98.0f + (18 * i10), 4);
                        } else {
                            g.SetColor(150, 150, 150);
                            g.DrawString(LT("－"), 200.0f, 98 + (18 * i10), 4);
                        }
                        g.ClearClip();
                        if (En()) {
                            font.SetSize(11, true);
                        } else {
                            font.SetSize(11, true);
                        }
                        // BonusTextSet builds the condition text while the font is size 11, and
                        // the font goes back to 12 afterwards.
                        g.SetFont(font);
                        String bonusSetText = BonusTextSet(g, i10, 1);
                        font.SetSize(12, true);
                        g.SetFont(font);
                        if (En()) {
                            TextLayoutSet(170, 112 + (36 * i10), 11, 6, 30, 30, 30, bonusSetText);
                        } else {
                            TextLayoutSet(159, 112 + (36 * i10), 11, 6, 30, 30, 30, bonusSetText);
                        }
                        // textLay_ is one shared layout that TextLayoutSet refills for each row
                        // before it is drawn. The wrap width is 170 in English and 159 otherwise.
                        textLay_.Draw(g, 28 + m2, 47.0f);
                    }
                }
                // Debug overlay shown when Config.DEBUG is set and DM_On[0] is 1. Full-house
                // revenue is capacity × ticket price / 10000, and profit is that minus LiveHiyou_.
                // For example, 2000 × 5000 / 10000 = 1000, and with a cost of 700 the profit is
                // 300.
                if (bririlin.common.cfg.Config.DEBUG && DM_On[0] == 1) {
                    g.SetColor(255, 255, 255);
                    g.FillRect(0.0f, 0.0f, 240.0f, 14.0f);
                    g.SetColor(255, 30, 30);
                    g.DrawString(LT("売上<0>万 ｿｰﾙﾄﾞｱｳﾄで <1>万", (LiveSyuyoMax[List[FormX]] * LiveTicket[List[FormX]]) / 10000 + "\t" + ((-LiveHiyou_) + ((LiveSyuyoMax[List[FormX]] * LiveTicket[List[FormX]]) / 10000))), 8.0f, 1.0f);
                }
            }
            // Mode 23 chooses who writes the lyrics (FormPageNow 0) or the music (FormPageNow 1).
            // x2 is the candidate picked by StatusX from List.
            if (ModeForm == 23) {
                int x2 = List[StatusX];
                if (FormPageNow == 0) {
                    DrawWindow(g, 220, 170, 11, LT("作詞をする人 <0>/<1>", (StatusX + 1) + "\t" + ListMax));
                } else if (FormPageNow == 1) {
                    DrawWindow(g, 220, 170, 11, LT("作曲をする人 <0>/<1>", (StatusX + 1) + "\t" + ListMax));
                }
                DrawBox(g, 17, 85, 223, 179);
                surface.GameView.AddTouch(g, 1, 24 - ((KeyAnimeT / 4) % 3), 53, apdat_.resCom_.seb[0], 3, 16);
                surface.GameView.AddTouch(g, 1, 216 + ((KeyAnimeT / 4) % 3), 53, apdat_.resCom_.seb[0], 1, 18);
                g.SetColor(60, 100, 200);
                g.DrawString(ZyuminName[x2], 28.0f, 70.0f);
                int numberStrX = 194;
                int numberStrY = 82;
                // The status badge and hint follow the same cases IraiHiyou uses for its discount:
                // the singer themself, status 3, status 4 (band), status 5 (retired), and anyone
                // else shown as external.
                if (ZyuminIndex == x2) {
                    g.SetColor(60, 100, 255);
                    g.FillRect(numberStrX - 4f, numberStrY - 12f - 1f, 32, 14);
                    g.SetColor(255, 255, 255);
                    g.DrawString(LT("本人"), numberStrX, numberStrY - 12);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("本人に任せると"), 148.0f, 118.0f, 2);
                    g.DrawString(LT("ﾌｧﾝが増加しやすい"), 148.0f, 134.0f, 2);
                } else if (ZyuminEnabled[x2] == 3) {
                    g.SetColor(255, 255, 255);
                    g.FillRect(numberStrX - 4f, numberStrY - 12f - 1f, 32, 14);
                    g.SetColor(60, 100, 200);
                    g.DrawString(LT("現役"), numberStrX, numberStrY - 12);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("同じ事務所の歌手は"), 148.0f, 118.0f, 2);
                    g.DrawString(LT("話題になりやすい"), 148.0f, 134.0f, 2);
                } else if (ZyuminEnabled[x2] == 4) {
                    g.SetColor(255, 255, 255);
                    g.FillRect(numberStrX - 4f, numberStrY - 12f - 1f, 32, 14);
                    g.SetColor(60, 100, 200);
                    g.DrawString(LT("ﾊﾞﾝﾄﾞ"), numberStrX, numberStrY - 12);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("ﾊﾞﾝﾄﾞﾒﾝﾊﾞｰに頼むと"), 148.0f, 118.0f, 2);
                    g.DrawString(LT("ｺﾝｾﾌﾟﾄを底上げ"), 148.0f, 134.0f, 2);
                } else if (ZyuminEnabled[x2] == 5) {
                    g.SetColor(216, 30, 30);
                    g.FillRect(numberStrX - 4f, numberStrY - 12f - 1f, 32, 14);
                    g.SetColor(255, 255, 255);
                    g.DrawString(LT("引退"), numberStrX, numberStrY - 12);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("昔からのﾌｧﾝが"), 148.0f, 118.0f, 2);
                    g.DrawString(LT("購入することも"), 148.0f, 134.0f, 2);
                } else {
                    g.SetColor(255, 255, 255);
                    g.FillRect(numberStrX - 4f, numberStrY - 12f - 1f, 32, 14);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("外部"), numberStrX, numberStrY - 12);
                }
                g.SetColor(255, 179, 207);
                g.FillRect(102.0f, 155.0f, 86.0f, 14.0f);
                g.DrawImage(imgMain, 183 + ((KeyAnimeT / 6) % 2), 158.0f, 66, 0, 16, 10);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("依頼する"), 144.0f, 156.0f, 2);
                surface.GameView.AddTouch(g, 3, 102, 155, 86, 14, 131072);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("依頼費用"), 88.0f, 94.0f);
                g.SetColor(30, 30, 30);
                // The fee comes from IraiHiyou and is based on the candidate's parameters 4 and 5,
                // the same two values listed at the bottom.
                g.DrawString(LT("<0>万円", Unit(IraiHiyou(x2, ZyuminIndex))), 206.0f, 94.0f, 4);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24.0f, 93.0f, 0, 0, 48, 78);
                j = 3 + (27 * ((FormTime / 12) % 2));
                i2 = 0;
                // This block times the expression switch with FormTime/4, where other blocks use
                // KeyAnimeT.
                if ((FormTime / 4) % 21 == 0) {
                    i2 = 3;
                }
                // Only status-3 candidates get the HumanFire value of their linked human
                // (ZyuminHuman); everyone else is drawn with 0.
                int humanAnimeDay = 0;
                if (ZyuminEnabled[x2] == 3) {
                    humanAnimeDay = HumanFire[ZyuminHuman[x2]];
                }
                DrawHuman(g, 40, 130, ZyuminGraph[x2], j, humanAnimeDay, i2);
                // Concept bars are shown for other candidates but not for the singer themself.
                // Only nonzero concepts are listed, each on the next 16-px row.
                if (ZyuminIndex != x2) {
                    int drawIndex = 0;
                    for (int i15 = 0; i15 < ConceptName.Length; i15++) {
                        if (ZyuminConceptMoto[x2][i15] > 0) {
                            g.DrawString(ConceptName[i15], 26.0f, 194 + (16 * drawIndex) - 12);
                            g.DrawImage(imgMain, 81.0f, (194 + (16 * drawIndex)) - 10, 131, 186, 40, 10);
                            // Bar length is 4 px per point over a 40-px background, so a value of
                            // 10 fills it exactly.
                            g.DrawImage(imgMain, 81.0f, (194 + (16 * drawIndex)) - 10, 131, 166, ZyuminConceptMoto[x2][i15] * 4, 10);
                            drawIndex++;
                        }
                    }
                }
                // Parameters 4 and 5 use the 2×2 grid formula: m/2 = 2 gives x 158, and m % 2
                // gives rows at y 182 and 198.
                m = 4;
                while (m < 6) {
                    g.SetColor(60, 100, 200);
                    g.DrawText(ParaName[m] + "", 30 + (64 * (m / 2)), (194 + (16 * (m % 2))) - 12, 32, 0);
                    DrawYen(g, (30 + (64 * (m / 2))) + 50, (194 + (16 * (m % 2))) - 10, CallZyuminParaNow(x2, m), 0, 1);
                    m++;
                }
            }
            // Mode 24 animates the song being made. HumanNewCDTime is the stage, counted from 1,
            // so stage - 1 indexes both the writer in HumanNewCDZyumin and the step name in
            // CDMakeName.
            if (ModeForm == 24) {
                DrawWindow(g, 220, 170, 11, LT("<0>さんの新曲制作", ZyuminName[ZyuminIndex]));
                g.SetColor(60, 100, 200);
                // Headline: with OnpuMakeEnd at 0 or 1 the step is still in progress, and with
                // larger values it is shown as complete.
                if (OnpuMakeEnd <= 1) {
                    g.DrawString(LT("<0>さんが<1>中", ZyuminName[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]] + "\t" + CDMakeName[HumanNewCDTime[HumanIndex] - 1]), 120.0f, 70.0f, 2);
                } else {
                    g.DrawString(LT("<0>さん <1>完了", ZyuminName[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]] + "\t" + CDMakeName[HumanNewCDTime[HumanIndex] - 1]), 120.0f, 70.0f, 2);
                }
                DrawBox(g, 17, 85, 225, 195);
                // Stages 1, 2 and any later stage pick event graphics 6, 7 and 8.
                if (HumanNewCDTime[HumanIndex] == 1) {
                    EventGChange(4, 6);
                    g.DrawImage(imgEvent, 24.0f, 101.0f, 0, 0, 48, 78);
                } else if (HumanNewCDTime[HumanIndex] == 2) {
                    EventGChange(4, 7);
                    g.DrawImage(imgEvent, 24.0f, 101.0f, 0, 0, 48, 78);
                } else {
                    EventGChange(4, 8);
                    g.DrawImage(imgEvent, 24.0f, 101.0f, 0, 0, 48, 78);
                }
                // j is the pose frame, m lifts the figure, iy and iz are small offsets for the
                // prop, and all three are reset before the stage rules below.
                j = 3 + (27 * ((FormTime / 12) % 2));
                m = 0;
                iy = 0;
                iz = 0;
                if (FormUnload == 0) {
                    // When the aura item is used, OnpuMakeFireTime 0–11 steps through the table
                    // and lifts the writer up to 9 px and back down. Outside that range the lift
                    // stays 0.
                    if (OnpuMakeItemUse == 1) {
                        int[] animeSpecialUse = { 0, 3, 6, 8, 9, 9, 8, 7, 5, 3, 1, 0 };
                        uaa = OnpuMakeFireTime;
                        if (uaa >= 0 && uaa < animeSpecialUse.Length) {
                            m = animeSpecialUse[uaa];
                        }
                    }
                    // Stage 1 without the item cycles through four 15-tick steps with frames 21,
                    // 21, 3, 30.
                    if (HumanNewCDTime[HumanIndex] == 1) {
                        if ((FormTime / 15) % 4 <= 1) {
                            j = 21;
                        } else if ((FormTime / 15) % 4 == 2) {
                            j = 3;
                        } else {
                            j = 30;
                        }
                        if (OnpuMakeItemUse == 1) {
                            // With the item, stage 1 moves through frames 12, 9 and 0 as
                            // OnpuMakeFireTime passes 4, 7 and 10. After that, frames 22 and 23
                            // alternate every 5 ticks.
                            if (OnpuMakeFireTime < 4) {
                                j = 12;
                            } else if (OnpuMakeFireTime < 7) {
                                j = 9;
                            } else if (OnpuMakeFireTime < 10) {
                                j = 0;
                            } else {
                                j = OnpuMakeFireTime / 5 % 2 == 0 ? 22 : ((OnpuMakeFireTime / 5) % 2 != 1 ? j : 23);
                            }
                        }
                    } else if (HumanNewCDTime[HumanIndex] == 2) {
                        // In stage 2, frame 28 with iy = 1 alternates with frame 3. Each phase
                        // lasts 5 ticks with the item and 15 without, and iy lowers the stage-2
                        // prop by 1 px.
                        if (OnpuMakeItemUse == 1) {
                            if ((FormTime / 5) % 2 == 0) {
                                iy = 1;
                                j = 28;
                            } else {
                                j = 3;
                            }
                        } else if ((FormTime / 15) % 2 == 0) {
                            iy = 1;
                            j = 28;
                        } else {
                            j = 3;
                        }
                    } else if (HumanNewCDTime[HumanIndex] == 3) {
                        // Stage 3 uses the same pattern with frame 22, and iz = -1 raises the
                        // stage-3 prop by 1 px.
                        if (OnpuMakeItemUse == 1) {
                            if ((FormTime / 5) % 2 == 0) {
                                iz = -1;
                                j = 22;
                            } else {
                                j = 3;
                            }
                        } else if ((FormTime / 15) % 2 == 0) {
                            iz = -1;
                            j = 22;
                        } else {
                            j = 3;
                        }
                    }
                } else if (FormUnload == 1) {
                    // Once FormUnload is 1, stage 3 alternates frames 24 and 3.
                    if (HumanNewCDTime[HumanIndex] == 3) {
                        if ((FormTime / 15) % 2 == 1) {
                            j = 24;
                            iz = -1;
                        } else {
                            j = 3;
                        }
                    } else {
                        // For earlier stages after FormUnload the pose alternates 3 and 30 every
                        // 12 ticks, and on the 30 phase both prop offsets are 1.
                        j = 3 + (27 * ((FormTime / 12) % 2));
                        if ((FormTime / 12) % 2 == 1) {
                            iy = 1;
                            iz = 1;
                        }
                    }
                }
                if (FormUnload == 0) {
                    if (OnpuMakeItemUse == 0) {
                        // The hint that the aura can be used appears only before completion, when
                        // no item is in use, and when the writer has status 3 and their linked
                        // human's HumanFire is above 0.
                        if (OnpuMakeEnd == 0 && ZyuminEnabled[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]] == 3 && HumanFire[ZyuminHuman[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]]] > 0) {
                            g.SetColor(30, 30, 30);
                            g.DrawString(LT("決定でｵｰﾗが使えます"), 120.0f, 198.0f, 2);
                        }
                    } else if (OnpuMakeItemUse == 1) {
                        g.SetColor(60, 100, 200);
                        g.DrawString(LT("ｵｰﾗを発動しました!!"), 120.0f, 198.0f, 2);
                    }
                }
                ix = 0;
                if ((FormTime / 4) % 21 == 0) {
                    ix = 3;
                }
                // Like humanAnimeDay in mode 23, this is the linked human's HumanFire for a
                // status-3 writer and 0 otherwise.
                int uad = 0;
                if (ZyuminEnabled[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]] == 3) {
                    uad = HumanFire[ZyuminHuman[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]]];
                }
                if (iy == 1) {
                    DrawHuman(g, 40, 138, ZyuminGraph[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]], j, uad, ix, 0, m);
                } else {
                    DrawHuman(g, 40, 138, ZyuminGraph[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]], j, uad, ix, 0, m);
                }
                // Sets the clip back to the full 240×240 screen before the props are drawn.
                g.SetClip(0.0f, 0.0f, 240.0f, 240.0f);
                // The props subtract the same lift m as the figure, so they rise with it.
                if (HumanNewCDTime[HumanIndex] == 2) {
                    g.DrawImage(imgMain, 38.0f, 153 + iy - m, 131, 196, 23, 10);
                }
                if (HumanNewCDTime[HumanIndex] == 3) {
                    g.DrawImage(imgMain, 41.0f, (139 + iz) - m, 201, 23, 15, 12);
                }
                if (FormUnload == 1 && HumanNewCDTime[HumanIndex] == 3) {
                    DrawFuki2(g, 48, 114, 4);
                }
                g.SetColor(30, 30, 30);
                g.DrawImage(imgMain, 79.0f, 106.0f, 0, 130, 131, 33);
                // A note is drawn when OnpuMakeX is positive. Each pitch step OnpuMakeY moves it 4
                // px up from y 119 + 8.
                for (int i16 = 0; i16 < OnpuMakeX.Length; i16++) {
                    if (OnpuMakeX[i16] > 0) {
                        // A jumping note is drawn through DrawYen with style OnpuMakeSyurui + 4.
                        // Its hop offset comes from yAry2, and counters past the end are held on
                        // the last entry (0). For example, a jump counter of 4 raises the note 5
                        // px.
                        if (OnpuMakeJump[i16] > 0) {
                            i2 = 0;
                            c = 0;
                            int[] yAry2 = { -1, -2, -3, -4, -5, -5, -4, -3, -2, -1, 0 };
                            c = OnpuMakeJump[i16];
                            if (c >= yAry2.Length) {
                                c = yAry2.Length - 1;
                            }
                            i2 = yAry2[c];
                            DrawYen(g, (78 + OnpuMakeX[i16]) - 1, ((119 - (4 * (OnpuMakeY[i16] - 1))) + i2 + 5) + 8, OnpuMakeY[i16], 0, 0, OnpuMakeSyurui[i16] + 4);
                        } else {
                            // A note that is not jumping is offset by OnpuMakeJump/2, which is 0
                            // or negative here, so a counter of -6 raises it 3 px.
                            g.DrawImage(imgMain, 78 + OnpuMakeX[i16], (119 - (4 * (OnpuMakeY[i16] - 1))) + (OnpuMakeJump[i16] / 2) + 8, 12 * OnpuMakeSyurui[i16], 115, 12, 14);
                        }
                    }
                }
                // Same 2×2 parameter grid as mode 21. A positive NewCDParaJump makes the value
                // bounce along yAry3, held at its last entry (0).
                for (i = 0; i < 4; i++) {
                    g.DrawImage(imgMain, 81 + (68 * (i / 2)), (156 + (16 * (i % 2))) - 13 - 3.0f + 8.0f, 12 * i, 115, 12, 14);
                    g.SetColor(60, 100, 200);
                    g.DrawString(NewCDName[i], 98 + (68 * (i / 2)), (156 + (16 * (i % 2))) - 3 + 8.0f - 12.0f);
                    i2 = 0;
                    c = 0;
                    if (NewCDParaJump[i] > 0) {
                        int[] yAry3 = { -1, -1, -2, -2, -3, -3, -4, -4, -4, -3, -3, -2, -2, -1, -1, 0 };
                        c = NewCDParaJump[i];
                        if (c >= yAry3.Length) {
                            c = yAry3.Length - 1;
                        }
                        i2 = yAry3[c];
                    }
                    DrawYen(g, (82 + (68 * (i / 2))) + 58, ((156 + (16 * (i % 2))) - 10) - 3 + i2 + 8, HumanNewCDPara[HumanIndex][i], 0, 1);
                    // Sparkle frame NewCDParaJump/4: counters 1–19 select frames 0–4, each 26 px
                    // tall in imgKirakira.
                    if (NewCDParaJump[i] > 0 && NewCDParaJump[i] / 4 <= 4) {
                        g.DrawImage(imgKirakira, 81 + (68 * (i / 2)) + 28, ((156 + (16 * (i % 2))) - 13 - 3f) - 8f + 8f, 0, 26 * (NewCDParaJump[i] / 4), 44, 26);
                    }
                }
                // Stage names in CDMakeName start at index 0, so the next step after stage s is
                // CDMakeName[s]; stage 1 announces CDMakeName[1]. Stage 3 announces the finished
                // song instead.
                if (FormUnload == 1) {
                    g.SetColor(60, 100, 200);
                    if (HumanNewCDTime[HumanIndex] == 3) {
                        g.DrawString(LT("新曲が完成しました"), 120.0f, 198.0f, 2);
                    } else {
                        g.DrawString(LT("次は<0>作業です", CDMakeName[HumanNewCDTime[HumanIndex]]), 120.0f, 198.0f, 2);
                    }
                    if ((KeyAnimeT / 6) % 2 == 0) {
                        g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                    }
                }
                surface.GameView.AddTouch(2);
            }
        }

        // The artist's six parameters summed; the live services cost more for a stronger artist.
        public static int ArtistPara(int TArtist) {
            // An artist with no assigned human (a negative index) scores 0.
            if (ArtistHuman[TArtist] < 0) {
                return 0;
            }
            // Sums the current values of parameters 0–5 for the human's Zyumin. For example, six
            // values of 50 give 300, which adds 42 per service to the live cost.
            int z = HumanZyumin[ArtistHuman[TArtist]];
            int sum = 0;
            for (int i = 0; i < 6; i++) {
                sum += CallZyuminParaNow(z, i);
            }
            return sum;
        }

        // Fee for TZyumin writing a song for TArtist (万円), from lyrics and composition skill:
        // the artist themself takes a tenth, the office's singers and band a quarter, the retired
        // half, outsiders all of it.
        public static int IraiHiyou(int TZyumin, int TArtist) {
            // The base fee is twice the sum of parameters 4 and 5. For example, 40 + 60 gives 200:
            // the singer themself pays 20, status 3 or 4 pays 50, status 5 pays 100, and anyone
            // else pays 200.
            int fee = (CallZyuminParaNow(TZyumin, 4) + CallZyuminParaNow(TZyumin, 5)) * 2;
            if (TZyumin == TArtist) {
                fee /= 10;
            } else if (ZyuminEnabled[TZyumin] == 3 || ZyuminEnabled[TZyumin] == 4) {
                fee /= 4;
            } else if (ZyuminEnabled[TZyumin] == 5) {
                fee /= 2;
            }
            // Rounds down to tens after the discount. For example, 37 + 40 gives 154, which
            // becomes 15 for the singer themself and is returned as 10.
            return fee / 10 * 10;
        }

        /// <summary>
        /// Runs the remaining ModeForm blocks with the same per-mode layout as _draw5. hako is an
        /// easing table that counts down from 20 to 0 over 16 steps. It slides the event text
        /// (indexed by EventTextTime) and the concept popup (indexed by FormTime) into place.
        /// </summary>
        private void _draw6(Graphics g) {
            int i;
            int ix;
            int iy;
            int j;
            int k;
            int m;
            int c;
            int[] hako = { 20, 18, 16, 14, 12, 10, 8, 6, 5, 4, 3, 2, 2, 1, 1, 0 };
            bririlin.unity.ui.Font font = g.GetFont(null);
            // Mode 25 shows event dialogue three lines per page. Line KaiwaPage*3 + i is the i-th
            // line of the current page.
            if (ModeForm == 25) {
                DrawWindow(g, 220, 176, 11, LT("イベント"));
                DrawBox(g, 17, 66, 223, 212);
                DrawEvent(g, 30, 72, EventGraphic);
                // (KaiwaMax - 1)/3 is the last page index; with 7 lines that is page 2. A yes/no
                // choice appears only on that page and only when EventYesNo is 0 or more.
                bool yesNo = KaiwaPage >= (KaiwaMax - 1) / 3 && EventYesNo >= 0;
                iy = 0;
                if (!yesNo) {
                    if (KaiwaLine[KaiwaPage * 3 + 1] == "" && KaiwaLine[KaiwaPage * 3 + 2] == "") {
                        iy = 16;
                    } else if (KaiwaLine[KaiwaPage * 3 + 2] == "") {
                        iy = 8;
                    }
                }
                // While EventTextTime is 0–15 the text slides up from hako's offset, and after
                // that it rests at offset 0.
                if (EventTextTime >= 0 && EventTextTime < hako.Length) {
                    iy += hako[EventTextTime];
                }
                ix = 0;
                // ix holds the widest of the three lines, so left-aligned text starts at 120 -
                // ix/2 and the block as a whole is centred.
                for (i = 0; i < 3; i++) {
                    if (ix < font.StringWidth(KaiwaLine[KaiwaPage * 3 + i])) {
                        ix = font.StringWidth(KaiwaLine[KaiwaPage * 3 + i]);
                    }
                }
                // Clipping to y 154–210 hides the sliding text outside the text band.
                g.SetClip(0.0f, 154.0f, 240.0f, 56.0f);
                g.SetColor(30, 70, 170);
                for (i = 0; i < 3; i++) {
                    if (EventStringCenter == 0) {
                        g.DrawString(KaiwaLine[KaiwaPage * 3 + i], 120 - ix / 2, 160 + 16 * i + iy);
                    } else {
                        g.DrawString(KaiwaLine[KaiwaPage * 3 + i], 120.0f, 160 + 16 * i + iy, 2);
                    }
                }
                g.SetClip(0.0f, 0.0f, 240.0f, 240.0f);
                // Yes and No buttons at x 65 and 137, each with tag 0xE0000 | i. The highlight
                // follows EventYesNo.
                if (yesNo) {
                    for (i = 0; i < 2; i++) {
                        ix = 65 + 72 * i;
                        if (EventYesNo == i) {
                            g.SetColor(255, 179, 207);
                            g.FillRect(ix - 6, 195.0f, 50.0f, 16.0f);
                        }
                        g.SetColor(0, 0, 0);
                        surface.GameView.AddTouch(g, 3, ix, 196, 38, 14, 0xE0000 | i);
                        g.DrawString(LT(i == 0 ? "はい" : "いいえ"), ix + 19, 197.0f, 2);
                    }
                } else {
                    // The page-advance marker blinks only once EventTextTime is 17 or more, after
                    // the slide is over.
                    if (EventTextTime >= 17 && (KeyAnimeT / 6) % 2 == 0) {
                        g.DrawImage(imgMain, 212.0f, 206.0f, 60, 0, 6, 3);
                    }
                    surface.GameView.AddTouch(2);
                }
            }
            if (ModeForm == 26) {
                DrawWindow(g, 220, 170, 11, LT("人気変化"));
                DrawNinki(g, 1, HumanZyumin[HumanIndex]);
                surface.GameView.AddTouch(2);
            }
            // Goods are listed six per page, so the index is List[FormX*6 + GoodsIndex]. For
            // example, page 2, slot 3 reads List[15].
            if (ModeForm == 80) {
                k = List[FormX * 6 + GoodsIndex];
                DrawWindow(g, 220, 170, 11, LT("グッズ人気変化"));
                g.SetColor(60, 100, 200);
                g.DrawString(GoodsName[k], 32.0f, 71.0f);
                DrawGoodsNinki(g, 1, k);
                surface.GameView.AddTouch(2);
            }
            if (ModeForm == 27) {
                // Mode 27 is the record-company list. StatusX picks the entry, and the company the
                // singer is already signed to is marked.
                k = List[StatusX];
                DrawWindow(g, 220, 170, 11, LT("レコード会社 <0>/<1>", (StatusX + 1) + "\t" + ListMax));
                surface.GameView.AddTouch(g, 1, 24 - ((KeyAnimeT / 4) % 3), 53, apdat_.resCom_.seb[0], 3, 16);
                surface.GameView.AddTouch(g, 1, 216 + ((KeyAnimeT / 4) % 3), 53, apdat_.resCom_.seb[0], 1, 18);
                g.SetColor(60, 100, 200);
                g.DrawString(RecordName[k], 28.0f, 70.0f);
                if (HumanRecord[HumanIndex] == k) {
                    g.SetColor(30, 30, 255);
                    g.DrawString(LT("所属中"), 212.0f, 70.0f, 4);
                }
                DrawBox(g, 17, 85, 223, 195);
                g.DrawScaledImage(imgEvent, 24.0f, 92.0f, 54.0f, 24.0f, 0, 0, 180, 80);
                DrawHuman(g, 40, 140, -RecordSenmuG[k], 3);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("難易度"), 88.0f, 94.0f);
                g.DrawString(LT("合格基準"), 88.0f, 116.0f);
                g.DrawString(LT("現在の能力"), 88.0f, 138.0f);
                g.DrawString(LT("審査費用"), 88.0f, 160.0f);
                // Five star slots, with the first RecordMuzukasi[k] filled.
                for (i = 0; i < 5; i++) {
                    g.DrawImage(imgMain, 150 + 14 * i, 95.0f, 180, 76, 11, 12);
                    if (i < RecordMuzukasi[k]) {
                        g.DrawImage(imgMain, 150 + 14 * i, 95.0f, 192, 76, 11, 12);
                    }
                }
                // The current ability total is the sum of parameters 0–5, the same sum ArtistPara
                // uses, and it is shown next to the company's pass threshold.
                ix = 0;
                for (i = 0; i < 6; i++) {
                    ix += CallZyuminParaNow(ZyuminIndex, i);
                }
                g.SetColor(30, 30, 30);
                g.DrawString(LT("能力合計 <0>", RecordGokakuPara[k]), 212.0f, 116.0f, 4);
                g.DrawString(LT("能力合計 <0>", ix), 212.0f, 138.0f, 4);
                // The audition fee turns red when funds are short. The colour is reset right
                // after, when the button is drawn.
                if (Shikin < RecordHiyou[k]) {
                    g.SetColor(255, 30, 30);
                }
                g.DrawString(LT("<0>万円", Unit(RecordHiyou[k])), 212.0f, 160.0f, 4);
                g.SetColor(255, 179, 207);
                g.FillRect(52.0f, 197.0f, 136.0f, 14.0f);
                g.DrawImage(imgMain, 186 + ((KeyAnimeT / 6) % 2), 201.0f, 66, 0, 16, 10);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("オーディションを受ける"), 120.0f, 198.0f, 2);
                surface.GameView.AddTouch(g, 3, 52, 197, 136, 14, 0x20000);
            }
            // Mode 28 lists paths five rows at a time. FormY is the first visible entry and
            // StatusY the cursor row, so the header shows FormY + StatusY + 1.
            if (ModeForm == 28) {
                DrawWindow(g, 220, 170, 11, LT("目指す道 <0>/<1>", (FormY + StatusY + 1) + "\t" + ListMax));
                DrawHuman(g, PARA_TEXT_LIMIT_WIDTH, 66, ZyuminGraph[ZyuminIndex], 3, HumanFire[HumanIndex], (FormTime / 4) % 21 == 0 ? 3 : 0);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0>さん", ZyuminName[ZyuminIndex]), 64.0f, 70.0f);
                DrawBox(g, 17, 85, 219, 195);
                // Same scroll synchronisation as mode 22.
                if (StatusY != select_ - scrollValue_ || FormY != scrollValue_) {
                    scrollValue_ = FormY;
                    select_ = StatusY + scrollValue_;
                }
                // The scroll strip is given the list length and a page of 5 rows.
                surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 0x40000, bririlin.unity.surface.TouchOption.Create(ListMax, 5, 0x20000).Flag(4));
                g.SetColor(255, 179, 207);
                g.FillRect(24.0f, 106 + 16 * StatusY - 13, 190.0f, 14.0f);
                g.DrawImage(imgMain, 212 + ((KeyAnimeT / 6) % 2), 106 + 16 * StatusY - 10, 66, 0, 16, 10);
                // Each visible row shows the path's level c: 0 is not yet tried, 1–5 are levels,
                // and above 5 is mastered (極). The active path is drawn in blue.
                for (i = 0; i < 5; i++) {
                    if (FormY + i < ListMax) {
                        k = List[FormY + i];
                        c = ZyuminSyogoLevel[ZyuminIndex][k];
                        g.SetColor(30, 30, 30);
                        if (ZyuminSyogoIndex[ZyuminIndex] == k) {
                            g.SetColor(30, 30, 255);
                        }
                        g.DrawString(LT("<0>への道", SyogoName[k][5]), 28.0f, 106 + 16 * i - 12);
                        if (c == 0) {
                            g.DrawString(LT("未挑戦"), 208.0f, 106 + 16 * i - 12, 4);
                        } else if (c > 5) {
                            g.DrawString(LT("極"), 208.0f, 106 + 16 * i - 12, 4);
                        } else {
                            g.DrawString(LT("Lv.<0>", c), 208.0f, 106 + 16 * i - 12, 4);
                        }
                        // The tag carries the absolute list index, scrollValue_ + i. Rows past the
                        // end of the list still register a wider touch area, without the options.
                        surface.GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1, 190, 16, 0x20000 | (scrollValue_ + i), bririlin.unity.surface.TouchOption.Create(16).Margin(20, 20, 0, 0));
                    } else {
                        surface.GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1, 232, 16, 0x20000 | (scrollValue_ + i));
                    }
                }
                // Caption for the selected path: level c names SyogoName[k][c - 1], and entry 5 is
                // the name used once the path is mastered.
                if (FormY + StatusY < ListMax) {
                    k = List[FormY + StatusY];
                    c = ZyuminSyogoLevel[ZyuminIndex][k];
                    g.SetColor(60, 100, 200);
                    if (c == 0) {
                        g.DrawString(LT("初めて目指す道です"), 120.0f, 178.0f, 2);
                    } else if (c > 5) {
                        g.DrawString(SyogoName[k][5], 120.0f, 178.0f, 2);
                    } else {
                        g.DrawString(LT("Lv.<0>「<1>」", c + "\t" + SyogoName[k][c - 1]), 120.0f, 178.0f, 2);
                    }
                }
            }
            // Mode 29 is a timed concept-discovery popup: a cheer from FormTime 20, the popup
            // sliding in over the first 16 ticks, the new total at 30, and FormUnload set to 1 at
            // 40.
            if (ModeForm == 29) {
                DrawWindow(g, 220, 170, 11, LT("コンセプト発見"));
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0>さん", ZyuminName[ZyuminIndex]), 28.0f, 70.0f);
                DrawBox(g, 17, 85, 223, 195);
                j = 3 + (27 * ((FormTime / 12) % 2));
                if (FormTime >= 20) {
                    j = (FormTime / 5) % 2 == 0 ? 22 : 23;
                }
                DrawHuman(g, 40, 130, ZyuminGraph[ZyuminIndex], j, HumanFire[HumanIndex], FormTime >= 20 ? 2 : 0);
                // FormTime is clamped to the last hako entry, so the popup stops at offset 0 once
                // it reaches tick 15.
                m = FormTime;
                if (m > hako.Length - 1) {
                    m = hako.Length - 1;
                }
                g.SetClip(0.0f, 104.0f, 240.0f, 20.0f);
                g.DrawImage(imgMain, 84.0f, 106 + hako[m], 80, 68, 16, 16);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("ｺﾝｾﾌﾟﾄを <0>ﾎﾟｲﾝﾄ発見!!", ConceptPointUp), 154.0f, 108 + hako[m], 2);
                g.SetClip(0.0f, 0.0f, 240.0f, 240.0f);
                if (FormTime >= 30) {
                    // Only the displayed result is capped at 99; for example, 95 + 8 shows 95 →
                    // 99.
                    iy = ZyuminParaNow[ZyuminIndex][6] + ConceptPointUp;
                    if (iy > 99) {
                        iy = 99;
                    }
                    DrawFuki2(g, 48, 106, 3);
                    g.SetColor(60, 100, 200);
                    g.DrawString(LT("ｺﾝｾﾌﾟﾄﾎﾟｲﾝﾄ"), 88.0f, 140.0f);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("<0> → <1>", ZyuminParaNow[ZyuminIndex][6] + "\t" + iy), 212.0f, 160.0f, 4);
                }
                if (FormTime >= 40) {
                    FormUnload = 1;
                }
                if (FormUnload == 1 && (KeyAnimeT / 6) % 2 == 0) {
                    g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                }
                surface.GameView.AddTouch(2);
            }
            // Mode 30 is the end-of-live tally. The attendance counts up over 80 ticks, and the
            // verdict appears at tick 90.
            if (ModeForm == 30) {
                DrawWindow(g, 220, 170, 11, LT("ライブ終了"));
                g.SetColor(60, 100, 200);
                g.DrawString(LiveName[LiveIndex], 120.0f, 70.0f, 2);
                DrawBox(g, 17, 85, 223, 195);
                g.DrawScaledImage(imgEvent, 30.0f, 90.0f, 180.0f, 56.0f, 0, 0, 240, 75);
                j = 3 + (27 * ((FormTime / 12) % 2));
                if (FormTime >= 90 && LiveInHumanMax >= LiveSyuyoMax[LiveIndex]) {
                    j = (FormTime / 5) % 2 == 0 ? 22 : 23;
                }
                DrawHuman(g, 60, 112, ZyuminGraph[ZyuminIndex], j, HumanFire[HumanIndex]);
                // Unit members stand in slots 18 px apart from x 84, and empty slots (-1) leave
                // gaps.
                for (i = 0; i < UnitZyumin[HumanIndex].Length; i++) {
                    if (UnitZyumin[HumanIndex][i] != -1) {
                        DrawHuman(g, 84 + (18 * i), 112, ZyuminGraph[UnitZyumin[HumanIndex][i]], j);
                    }
                }
                m = FormTime;
                if (m > 80) {
                    m = 80;
                }
                g.SetColor(60, 100, 200);
                g.DrawString(LT("入場者"), 40.0f, 154.0f);
                g.DrawString(LT("収容"), 40.0f, 172.0f);
                g.SetColor(30, 30, 30);
                // Attendance counts up as LiveInHumanMax × m / 80, computed in long so the product
                // cannot overflow int. For example, 5000 at tick 40 shows 2500.
                g.DrawString(LT("<0>人", Unit((long)LiveInHumanMax * m / 80)), 200.0f, 154.0f, 4);
                g.DrawString(LT("<0>人", Unit(LiveSyuyoMax[LiveIndex])), 200.0f, 172.0f, 4);
                if (FormTime >= 90) {
                    if (LiveInHumanMax >= LiveSyuyoMax[LiveIndex]) {
                        g.SetColor(30, 30, 255);
                        g.DrawString(LT("SOLD OUT"), 120.0f, 198.0f, 2);
                    } else if (LiveSyuyoMax[LiveIndex] > 0) {
                        // The turnout percentage is also computed in long and only when capacity
                        // is positive. For example, 1800 of 2000 shows 90%.
                        g.DrawString(LT("動員率 <0>%", (long)LiveInHumanMax * 100 / LiveSyuyoMax[LiveIndex]), 120.0f, 198.0f, 2);
                    }
                }
                if (FormTime >= 104 && (KeyAnimeT / 6) % 2 == 0) {
                    g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                }
                surface.GameView.AddTouch(2);
            }
            // Mode 79 shows live results on two pages chosen by StatusX. Row i appears once its
            // page timer reaches 10 + 12i.
            if (ModeForm == 79) {
                DrawWindow(g, 220, 170, 11, LT("ライブ結果 <0>/2", StatusX + 1));
                g.SetColor(60, 100, 200);
                g.DrawString(LiveName[LiveIndex], 28.0f, 70.0f);
                DrawBox(g, 17, 85, 223, 195);
                string[] resultName;
                int[] resultVal;
                // Page 1 uses FormTime and clears nextFlag. The last row is ticket sales + goods
                // sales - LiveHiyou_.
                if (StatusX == 0) {
                    nextFlag = false;
                    m = FormTime;
                    resultName = new string[] { LT("ﾁｹｯﾄ売上"), LT("ｸﾞｯｽﾞ売上"), LT("開催費用"), LT("収支") };
                    resultVal = new int[] { LiveTicketSales, LiveGoodsSales, -LiveHiyou_, LiveTicketSales + LiveGoodsSales - LiveHiyou_ };
                } else {
                    // Page 2 uses FormTime2. k totals the goods sold at this live across all
                    // GoodsMax items.
                    m = FormTime2;
                    k = 0;
                    for (i = 0; i < GoodsMax; i++) {
                        k += GoodsLive[i];
                    }
                    resultName = new string[] { LT("入場者"), LT("満足度"), LT("ｸﾞｯｽﾞ販売"), LT("会場記録") };
                    resultVal = new int[] { LiveInHumanMax, LiveManzoku, k, LiveKankyakuMax[LiveIndex] };
                    // Once every row of page 2 is shown, Enter may leave the results.
                    if (m >= 12 * resultName.Length + 10) {
                        nextFlag = true;
                    }
                }
                for (i = 0; i < resultName.Length; i++) {
                    // Rows enter at ticks 10, 22, 34 and 46, and 12*4 + 10 = 58 is the tick at
                    // which page 2 sets nextFlag.
                    if (m >= 10 + 12 * i) {
                        iy = 98 + 22 * i;
                        if (StatusX == 0 && i == 3) {
                            g.SetColor(128, 128, 128);
                            g.FillRect(36.0f, iy - 4, 176.0f, 1.0f);
                        }
                        g.SetColor(60, 100, 200);
                        g.DrawString(resultName[i], 40.0f, iy);
                        g.SetColor(30, 30, 30);
                        // On page 1, negative amounts are red and the balance row is blue when it
                        // is 0 or more. A rule line is drawn above the balance.
                        if (StatusX == 0) {
                            if (resultVal[i] < 0) {
                                g.SetColor(255, 30, 30);
                            } else if (i == 3) {
                                g.SetColor(30, 30, 255);
                            }
                            g.DrawString(LT("<0>万円", Unit(resultVal[i])), 212.0f, iy, 4);
                        } else if (i == 0) {
                            g.DrawString(LT("<0>人", Unit(resultVal[i])), 172.0f, iy, 4);
                            // A new record is flagged when the stored best for this venue is below
                            // this live's attendance.
                            if (HumanLiveMax[HumanIndex][LiveIndex] < LiveInHumanMax) {
                                g.SetColor(255, 30, 30);
                                g.DrawString(LT("新記録"), 216.0f, iy, 4);
                            }
                        } else {
                            // Satisfaction is shown as a bare number, goods as a count of items
                            // (個) and the venue record as people (人).
                            g.DrawString(LT(i == 1 ? "<0>" : (i == 2 ? "<0>個" : "<0>人"), Unit(resultVal[i])), 212.0f, iy, 4);
                        }
                    }
                }
                if (nextFlag && (KeyAnimeT / 6) % 2 == 0) {
                    g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                }
                surface.GameView.AddTouch(2);
            }
            // Mode 81: k is the number of cleared bonuses, and each one adds 20% to the shown
            // rate.
            if (ModeForm == 81) {
                k = BonusClearCheck(LiveIndex);
                DrawWindow(g, 220, 170, 11, LT("ボーナス達成"));
                g.SetColor(60, 100, 200);
                g.DrawString(LT("達成率 <0>%", k * 20), 28.0f, 70.0f);
                DrawProcess(g, 174, 74, 35, k * 20, 100, 1);
                DrawBox(g, 17, 85, 223, 195);
                for (i = 0; i < LiveBonus[LiveIndex].Length; i++) {
                    iy = 96 + 18 * i;
                    // A clear year of 0 shows a dash. Bonuses that had no clear year before this
                    // live (BeforeClearYear 0) show the "achieved!!" mark, and older clears show
                    // "already achieved".
                    if (LiveBonusClearYear[LiveIndex][i] == 0) {
                        g.SetColor(150, 150, 150);
                        g.DrawString(LT("－"), 212.0f, iy, 4);
                    } else if (BeforeClearYear[i] == 0) {
                        g.SetColor(255, 30, 30);
                        g.DrawString(LT("達成!!"), 212.0f, iy, 4);
                    } else {
                        g.SetColor(30, 30, 255);
                        g.DrawString(LT("達成済"), 212.0f, iy, 4);
                    }
                    TextLayoutSet(170, 16, 11, 6, 30, 30, 30, BonusTextSet(g, i, 0));
                    textLay_.Draw(g, 28.0f, iy);
                }
                // A reward line appears when at least 3 bonuses are cleared or all but one are. It
                // shows the second reward once every bonus is cleared and the first otherwise.
                // With 5 bonuses, k = 3 shows reward 0 and k = 5 shows reward 1.
                if (k >= 3 || k >= LiveBonusClearYear[LiveIndex].Length - 1) {
                    // Category 0 names a sales activity, 1 a theme and 2 a goods item; other
                    // categories show no line.
                    ix = k >= LiveBonusClearYear[LiveIndex].Length ? 1 : 0;
                    c = LiveBonusRewardType[LiveIndex][ix];
                    g.SetColor(60, 100, 200);
                    if (LiveBonusRewardCategory[LiveIndex][ix] == 0) {
                        g.DrawString(LT("特典 営業『<0>』", EigyoName[c]), 120.0f, 198.0f, 2);
                    } else if (LiveBonusRewardCategory[LiveIndex][ix] == 1) {
                        g.DrawString(LT("特典 ﾃｰﾏ『<0>』", ThemaName[c]), 120.0f, 198.0f, 2);
                    } else if (LiveBonusRewardCategory[LiveIndex][ix] == 2) {
                        g.DrawString(LT("特典 ｸﾞｯｽﾞ『<0>』", GoodsName[c]), 120.0f, 198.0f, 2);
                    }
                }
                if (FormTime >= 16 && (KeyAnimeT / 6) % 2 == 0) {
                    g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                }
                surface.GameView.AddTouch(2);
            }
            // Mode 31 is an audition. FormX is its phase: 1 performing, 2 judging, 3 result. The
            // pass line of 11 matches the AudiPointNow ≥ 11 checks.
            if (ModeForm == 31) {
                DrawWindow(g, 220, 170, 11, LT("<0> オーディション", RecordName[RecordIndex]));
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0>さん", ZyuminName[ZyuminIndex]), 28.0f, 70.0f);
                g.DrawString(LT("合格ﾗｲﾝ <0>", 11L), 212.0f, 70.0f, 4);
                DrawBox(g, 17, 85, 223, 195);
                g.DrawImage(imgEvent, 30.0f, 90.0f, 0, 0, 180, 80);
                DrawHuman(g, 176, 122, -RecordSenmuG[RecordIndex], 3);
                // While performing, ActionPlay supplies the x and y offsets, the frame and the
                // lift from the current play and its time.
                if (FormX == 1) {
                    DrawHuman(g, 56 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 0), 142 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 1), ZyuminGraph[ZyuminIndex], ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 2), HumanFire[HumanIndex], 0, 0, ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 3));
                } else {
                    j = 3;
                    m = 0;
                    // A pass alternates cheer frames 22 and 23 with expression 2, and a fail shows
                    // frame 25.
                    if (FormX == 3 && AudiPointNow >= 11) {
                        j = (FormTime / 5) % 2 == 0 ? 22 : 23;
                        m = 2;
                    } else if (FormX == 3) {
                        j = 25;
                    }
                    DrawHuman(g, 56, 142, ZyuminGraph[ZyuminIndex], j, HumanFire[HumanIndex], m);
                }
                if (SceneFukiTime > 0) {
                    DrawFuki2(g, 64, 106, SceneFukiIndex);
                }
                // Thirteen score cells, 11 px apart from x 64, with one cell filled per point.
                // Cells from index 10 on use the stronger pink.
                for (i = 0; i < 13; i++) {
                    if (i < AudiPointNow) {
                        if (i >= 10) {
                            g.SetColor(255, 100, 100);
                        } else {
                            g.SetColor(255, 179, 207);
                        }
                    } else {
                        g.SetColor(230, 230, 230);
                    }
                    g.FillRect(64 + 11 * i, 178.0f, 9.0f, 12.0f);
                }
                // The red rule at x 173 sits between cell 9 (ending at x 172) and cell 10
                // (starting at x 174).
                g.SetColor(255, 30, 30);
                g.FillRect(173.0f, 175.0f, 1.0f, 18.0f);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("審査"), 28.0f, 177.0f);
                if (FormX == 3) {
                    if (AudiPointNow >= 11) {
                        g.SetColor(30, 30, 255);
                        g.DrawString(LT("合格!! <0>ﾎﾟｲﾝﾄ", AudiPointNow), 120.0f, 198.0f, 2);
                    } else {
                        g.SetColor(255, 30, 30);
                        g.DrawString(LT("不合格… <0>ﾎﾟｲﾝﾄ", AudiPointNow), 120.0f, 198.0f, 2);
                    }
                } else if (FormX == 2) {
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("審査中… <0>ﾎﾟｲﾝﾄ", AudiPointNow), 120.0f, 198.0f, 2);
                }
                if (FormUnload == 1 && (KeyAnimeT / 6) % 2 == 0) {
                    g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                }
                surface.GameView.AddTouch(2);
            }
            // Mode 32 is the royalty statement. Rows appear every 10 ticks, and FormUnload is set
            // at tick 50.
            if (ModeForm == 32) {
                DrawWindow(g, 220, 170, 11, LT("ロイヤリティ通知書"));
                DrawBox(g, 17, 85, 223, 195);
                string[] royalName = { LT("CD販売枚数"), LT("CD印税"), LT("ﾒﾃﾞｨｱ使用料"), LT("ｶﾗｵｹ印税"), LT("合計") };
                // The total adds only the three money rows; the CD count in row 0 is not included.
                int[] royalVal = { RoyalCDMax, RoyalCDMoney, RoyalMediaVal, RoyalKaraoke, RoyalCDMoney + RoyalMediaVal + RoyalKaraoke };
                int[] royalRecord = { RoyalRecordCDMax, RoyalRecordCDMoney, RoyalRecordMedia, RoyalRecordKaraoke, RoyalRecordAll };
                for (i = 0; i < royalName.Length; i++) {
                    if (FormTime >= 10 * i) {
                        iy = 96 + 19 * i;
                        if (i == 4) {
                            g.SetColor(128, 128, 128);
                            g.FillRect(28.0f, iy - 4, 184.0f, 1.0f);
                        }
                        g.SetColor(60, 100, 200);
                        g.DrawString(royalName[i], 28.0f, iy);
                        g.SetColor(30, 30, 30);
                        if (i == 0) {
                            g.DrawString(LT("<0>枚", Unit(royalVal[i])), 172.0f, iy, 4);
                        } else {
                            g.DrawString(LT("<0>万円", Unit(royalVal[i])), 172.0f, iy, 4);
                        }
                        // Any row that beats its stored record is marked as a new record.
                        if (royalVal[i] > royalRecord[i]) {
                            g.SetColor(255, 30, 30);
                            g.DrawString(LT("新記録"), 216.0f, iy, 4);
                        }
                    }
                }
                if (FormTime >= 50) {
                    FormUnload = 1;
                }
                if (FormUnload == 1 && (KeyAnimeT / 6) % 2 == 0) {
                    g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                }
                surface.GameView.AddTouch(2);
            }
            // Mode 33 is a path level-up. FormX 0 and 1 form the first page (notes closing in,
            // then the new level), and FormX 2 is the second page (the next requirements). k is
            // the active path and c its level.
            if (ModeForm == 33) {
                k = ZyuminSyogoIndex[ZyuminIndex];
                c = ZyuminSyogoLevel[ZyuminIndex][k];
                DrawWindow(g, 220, 170, 11, LT("目指す道 ﾚﾍﾞﾙｱｯﾌﾟ <0>/2", FormX < 2 ? 1 : 2));
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0>への道", SyogoName[k][5]), 28.0f, 70.0f);
                DrawBox(g, 17, 85, 223, 195);
                if (FormX < 2) {
                    g.SetClip(17.0f, 85.0f, 206.0f, 110.0f);
                    if (FormX == 0) {
                        // The notes close in on the artist along their rings.
                        for (i = 0; i < OnpuLevelKyori.Length; i++) {
                            // Each note's distance shrinks by its speed every 3 ticks, and the
                            // note disappears once the distance reaches 0.
                            ix = OnpuLevelKyori[i] - OnpuLevelSpeed[i] * FormTime / 3;
                            if (ix > 0) {
                                // Degrees are mapped onto a 240-entry table by × 2/3, after adding
                                // 6° per tick and 360 to keep the value positive. For example, 90°
                                // at tick 10 gives (90 + 60 + 360) × 2/3 = 340, and 340 % 240 =
                                // 100.
                                iy = (OnpuLevelDegree[i] + 6 * FormTime + 360) * 2 / 3 % 240;
                                // The vertical offset divides by 200 where the horizontal one
                                // divides by 100, so the orbit is half as tall as it is wide.
                                g.DrawImage(imgMain, HumanDexX[0] + 2 + sintbl[iy] * ix / 100, HumanDexY[0] + 8 + costbl[iy] * ix / 200, 12 * (i % 4), 115, 12, 14);
                            }
                        }
                    }
                    DrawHuman(g, HumanDexX[0], HumanDexY[0], ZyuminGraph[ZyuminIndex], TAnime, HumanFire[HumanIndex], TSmile);
                    g.SetClip(0.0f, 0.0f, 240.0f, 240.0f);
                    // Phase 1 shows the level stars and name. The mastery mark is added above
                    // level 5.
                    if (FormX == 1) {
                        for (i = 0; i < 5; i++) {
                            g.DrawImage(imgMain, 100 + 14 * i, 104.0f, 180, 76, 11, 12);
                            if (i < c) {
                                g.DrawImage(imgMain, 100 + 14 * i, 104.0f, 192, 76, 11, 12);
                            }
                        }
                        if (c > 5) {
                            DrawKiwami(g, 156, 104);
                        }
                        g.SetColor(30, 30, 30);
                        if (c <= 5) {
                            g.DrawString(LT("Lv.<0>「<1>」", c + "\t" + SyogoName[k][c - 1]), 140.0f, 126.0f, 2);
                        } else {
                            g.DrawString(SyogoName[k][5], 140.0f, 126.0f, 2);
                        }
                        g.SetColor(60, 100, 200);
                        g.DrawString(LT("ﾚﾍﾞﾙｱｯﾌﾟしました!!"), 140.0f, 150.0f, 2);
                    }
                } else {
                    DrawHuman(g, 40, 130, ZyuminGraph[ZyuminIndex], TAnime, HumanFire[HumanIndex], TSmile);
                    if (c <= 5) {
                        g.SetColor(60, 100, 200);
                        g.DrawString(LT("次のﾚﾍﾞﾙに必要なｺﾝｾﾌﾟﾄ"), 144.0f, 92.0f, 2);
                        // Eight concepts in two columns of four, each shown as current/required
                        // for the next level. A value short of SyogoConcepPoint[k][c - 1][i] is
                        // printed in red.
                        for (i = 0; i < 8; i++) {
                            iy = 112 + 18 * (i % 4);
                            g.SetColor(60, 100, 200);
                            g.DrawString(ConceptName[i], 76 + 72 * (i / 4), iy);
                            g.SetColor(30, 30, 30);
                            if (ZyuminConceptAllNow[ZyuminIndex][i] < SyogoConcepPoint[k][c - 1][i]) {
                                g.SetColor(255, 30, 30);
                            }
                            g.DrawString(ZyuminConceptAllNow[ZyuminIndex][i] + "/" + SyogoConcepPoint[k][c - 1][i], 144 + 72 * (i / 4), iy, 4);
                        }
                    } else {
                        g.SetColor(30, 30, 30);
                        g.DrawString(LT("『<0>』の道は極めました!!", SyogoName[k][5]), 140.0f, 130.0f, 2);
                    }
                    // On this page FormUnload is set once FormTime reaches 20.
                    if (FormTime >= 20) {
                        FormUnload = 1;
                    }
                }
                if (FormUnload == 1 && (KeyAnimeT / 6) % 2 == 0) {
                    g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                }
                surface.GameView.AddTouch(2);
            }
        }
    }
}
