/*
 * Draws one frame of the sub-form screen that ModeForm selects, using the Graphics passed in. The
 * screens include level-up point allocation, promotion lists, band and unit lineups, a member
 * picker, goods development, event scenes, the ending, the talent catalogue, high scores and
 * several debug pages. Each `if (ModeForm == n)` block reads shared form state (FormTime and
 * KeyAnimeT for animation, StatusX/StatusY/FormX/FormY for the cursor and page, List/ListMax for
 * rows) and registers touch areas through surface.GameView.AddTouch each frame. After the mode
 * blocks, the floating note sprites and the debug overlays are drawn whatever the mode. Drawing
 * also writes some state: FormUnload (modes 60 and 61), ZyuminIndex (mode 75) and ChosenBomb plus
 * a sound (mode 61).
 */
using bririlin.unity.ui;
using System;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// The blocks test ModeForm one after another rather than with else-if, and nothing in this
        /// method changes ModeForm. Most screens set the clip back to the full 240x240 area, or
        /// call ClearClip, after drawing a clipped part. Later drawing depends on that reset, so
        /// keep it when adding clipped content.
        /// </summary>
        void _draw9(bririlin.unity.ui.Graphics g)
        {
            // Scratch integers shared by every block. Each block sets them before it reads them.
            // up and uaa are reused with different meanings: a parameter sum and slot spacing in
            // mode 75, a row position in mode 76.
            int a;
            int b;
            int c;
            int up;
            int uaa;
            int d;
            int e;
            // The font object is fetched once and changed in place. Blocks that shrink it with
            // SetSize(10, true) must call SetSize(0, true) and SetFont again, otherwise later text
            // keeps the small size. The dialogue screens also use it for StringWidth when
            // centering lines.
            bririlin.unity.ui.Font f = g.GetFont(null);
            // Level-up screen: the selected resident's four abilities, each shown as its current
            // value plus the pending allocation in BandUpParaNow, with the points left in
            // BandUpParaMax and a finish button.
            if (ModeForm == 55)
            {
                DrawWindow(g, 220, 170, 11, LT("<0>さん ﾚﾍﾞﾙｱｯﾌﾟ", ZyuminName[ZyuminIndex]));
                DrawBox(g, 17, 85, 17 + 208, 85 + 94);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24f, 93f, 0, 0, 48, 78);
                int posion1 = 0;
                // A 52-pixel-wide bar grows 2 px per frame up to 12 px, centred on y 112. For
                // example, FormTime 3 gives posion1 6, drawn 6 px tall from y 109. From FormTime 6
                // on it stays 12 px tall from y 106.
                posion1 = FormTime * 2;
                if (posion1 > 12)
                {
                    posion1 = 12;
                }
                // Nothing is drawn for the bar while FormUnload is 1. En() only shifts the bar 2
                // px to the right for that layout.
                if (FormUnload == 1)
                {
                }
                else if (En())
                {
                    g.DrawImage(imgMain, 24f, 112 - posion1 / 2, 0, 214, 52, posion1);
                }
                else
                {
                    g.DrawImage(imgMain, 22f, 112 - posion1 / 2, 0, 214, 52, posion1);
                }
                g.SetColor(30, 30, 30);
                g.DrawString(LT("どの能力を伸ばしますか"), 120f, 70f, 2);
                // StatusY 0..3 highlights one ability row at y = 92 + 22*(1+StatusY) - 20, so row
                // 0 is at 94 and row 3 at 160. StatusY 4 or more highlights the finish button
                // instead and shows the blinking arrow beside it.
                if (StatusY < 4)
                {
                    g.SetColor(255, 179, 207);
                    g.FillRect(132f, ((92 + 22 * (1 + StatusY)) - 8) - 12, 33f, 14f);
                }
                else
                {
                    g.SetColor(255, 179, 207);
                    g.FillRect(88f, 197f, 64f, 14f);
                    // KeyAnimeT / 6 % 2 flips between 0 and 1 every six ticks and nudges the arrow
                    // 1 px. The same blink pattern is used for cursor arrows throughout the
                    // method.
                    g.DrawImage(imgMain, 148 + KeyAnimeT / 6 % 2, 200f, 66, 0, 16, 10);
                }
                // The finish button's touch area is registered every frame with the same rectangle
                // (88,197,64,14) as its highlight.
                surface.GameView.AddTouch(g, 3, 88, 197, 64, 14, 131076);
                g.SetColor(60, 100, 200);
                // lvupFlag picks the label of the first ability row. It also picks the parameter
                // index (9 or 2) whose value is shown for that row below.
                if (lvupFlag == 0)
                {
                    g.DrawString(LT("演奏"), 92f, 94f);
                }
                else
                {
                    g.DrawString(LT("ﾀﾞﾝｽ"), 92f, 94f);
                }
                g.DrawString(LT("度胸"), 92f, 116f);
                // position becomes 2 when a row has pending points. It is passed as the last
                // DrawYen argument for both that row's total and its added amount, and is reset to
                // 0 before each row.
                int position = 0;
                position = 0;
                if (BandUpParaNow[0] > 0)
                {
                    position = 2;
                }
                if (lvupFlag == 0)
                {
                    // The total column at x 157 shows the stored parameter plus the pending
                    // BandUpParaNow amount. The column at x 203 shows the pending amount alone.
                    DrawYen(g, 157, 96, CallZyuminParaNow(ZyuminIndex, 9) + BandUpParaNow[0], 0, 1, position);
                }
                else
                {
                    DrawYen(g, 157, 96, CallZyuminParaNow(ZyuminIndex, 2) + BandUpParaNow[0], 0, 1, position);
                }
                DrawYen(g, 203, 96, BandUpParaNow[0], 2, 1, position);
                position = 0;
                if (BandUpParaNow[1] > 0)
                {
                    position = 2;
                }
                DrawYen(g, 157, 118, CallZyuminParaNow(ZyuminIndex, 10) + BandUpParaNow[1], 0, 1, position);
                DrawYen(g, 203, 118, BandUpParaNow[1], 2, 1, position);
                // For each of the four rows (index a - 2, from 0 to 3) two touch areas are
                // registered, one left of the values near x 124 and one right near x 169. Both
                // carry 131072 | row; they differ only in the ExtendValues argument and margins.
                // Their positions follow the blink offset, so the touch areas move with the
                // arrows.
                for (a = 2; a < 6; a++)
                {
                    surface.GameView.AddTouch(g, (2 * 14), 124 - KeyAnimeT / 6 % 2, (((92 + 22 * (1 + a - 2)) - 8) - 10), 0, 8, 131072 | a - 2, bririlin.unity.surface.TouchOption.Create().ExtendValues(65552).Margin(55, 25, 15, 15));
                    surface.GameView.AddTouch(g, (2 * 13 + 1), 169 + KeyAnimeT / 6 % 2, (((92 + 22 * (1 + a - 2)) - 8) - 10), 0, 8, 131072 | a - 2, bririlin.unity.surface.TouchOption.Create().ExtendValues(65554).Margin(25, 25 + 30, 15, 15));
                }
                // Rows 2 and 3 use ParaName[a] and parameter a for a = 4 and 5, with pending
                // points in BandUpParaNow[2] and [3]. The text sits at y = 92 + 22*(a-1) - 20,
                // giving 138 for a = 4 and 160 for a = 5.
                for (a = 4; a < 6; a++)
                {
                    position = 0;
                    if (BandUpParaNow[a - 4 + 2] > 0)
                    {
                        position = 2;
                    }
                    g.DrawString(ParaName[a] + "", 92f, ((92 + 22 * (a - 4 + 3)) - 8) - 12);
                    DrawYen(g, 157, 92 + 22 * (a - 4 + 3) - 8 - 10, CallZyuminParaNow(ZyuminIndex, a) + BandUpParaNow[a - 4 + 2], 0, 1, position);
                    DrawYen(g, 203, 92 + 22 * (a - 4 + 3) - 8 - 10, BandUpParaNow[a - 4 + 2], 2, 1, position);
                }
                position = 0;
                // position is 3 only while KeyAnimeT / 4 % 21 is 0, that is 4 ticks out of every
                // 84 (KeyAnimeT 0..3, 84..87 and so on). It goes to DrawHuman as its expression
                // argument.
                if (KeyAnimeT / 4 % (1 + 20) == 0)
                {
                    position = 3;
                }
                int posion2 = 0;
                // Vertical hop offsets indexed by FormTime: they rise from 0 to 7, hold at the
                // top, then fall back to 0 over 23 entries.
                int[] aposion1 = new int[]
            {
                0, 1, 2, 3, 4,
                5, 6, 7, 7, 7, 6, 6, 5,
                5, 4, 4, 3, 3, 2, 2, 1,
                1, 0

            };
                // FormTime past the table is clamped to the last index, so the figure ends at
                // offset 0. For example, FormTime 8 gives offset 7, and FormTime 30 uses index 22,
                // which gives 0.
                b = FormTime;
                if (b >= aposion1.Length)
                {
                    b = aposion1.Length - 1;
                }
                posion2 = aposion1[b];
                // BandIndex picks how the figure and its overlay are drawn. Cases 0 and 2 switch
                // between anime 3 and 28 every 15 frames and use different overlay source rows.
                // Case 1 bobs the figure 1 px every 5 frames and uses a 43x27 overlay. No overlay
                // is drawn when lvupFlag is not 0.
                if (BandIndex == 0)
                {
                    if (FormTime / 15 % 2 == 0)
                    {
                        DrawHuman(g, 40, 130, ZyuminGraph[ZyuminIndex], 3, 0, position, 0, posion2);
                        if (lvupFlag == 0)
                        {
                            // The overlay y subtracts posion2 so it moves with the hop. The second
                            // animation frame places it 1 px lower to match the pose.
                            g.DrawImage(imgMain, 38f, 145 - posion2, 131, 196, 23, 10);
                        }
                    }
                    else
                    {
                        DrawHuman(g, 40, 130, ZyuminGraph[ZyuminIndex], 28, 0, position, 0, posion2);
                        if (lvupFlag == 0)
                        {
                            g.DrawImage(imgMain, 38f, 146 - posion2, 131, 206, 23, 10);
                        }
                    }
                }
                else if (BandIndex == 1)
                {
                    DrawHuman(g, 40, 130 - FormTime / 5 % 2, ZyuminGraph[ZyuminIndex], 3, 0, position, 0, posion2);
                    if (lvupFlag == 0)
                    {
                        g.DrawImage(imgMain, 26f, 138f, 197, (101 + (27 * (FormTime / 5 % 2))), 43, 27);
                    }
                }
                else if (BandIndex == 2)
                {
                    if (FormTime / 15 % 2 == 0)
                    {
                        DrawHuman(g, 40, 130, ZyuminGraph[ZyuminIndex], 3, 0, position, 0, posion2);
                        if (lvupFlag == 0)
                        {
                            g.DrawImage(imgMain, 38f, 145 - posion2, 131, 216, 23, 10);
                        }
                    }
                    else
                    {
                        DrawHuman(g, 40, 130, ZyuminGraph[ZyuminIndex], 28, 0, position, 0, posion2);
                        if (lvupFlag == 0)
                        {
                            g.DrawImage(imgMain, 38f, 146 - posion2, 131, 226, 23, 10);
                        }
                    }
                }
                // Only during the first 48 frames, a 4-cell animation steps one cell every 4
                // frames. The source x is 141 + 24*(FormTime/4%4), so FormTime 13 uses cell 3 at x
                // 213.
                if (FormTime < 48)
                {
                    g.DrawImage(imgInterface, 36f, 125f, 141 + 24 * (FormTime / 4 % 4), 143, 24, PARA_TEXT_LIMIT_WIDTH);
                }
                g.SetColor(60, 100, 200);
                g.DrawString(LT("割り振れる能力ポイント"), 42f, 182f);
                // The points left are drawn from imgNum digit cells 10 px wide at source x
                // 10*digit. The tens digit appears only at 10 or more. For example, 27 draws a 2
                // at x 178 and a 7 at x 188, while 7 draws a 7 at x 188 only.
                if (BandUpParaMax >= 10)
                {
                    g.DrawImage(imgNum, 178f, 183f, 0 + 10 * (BandUpParaMax / 10 % 10), 0, 10, 11);
                }
                g.DrawImage(imgNum, 188f, 183f, 0 + 10 * (BandUpParaMax % 10), 0, 10, 11);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("完了"), 120f, 198f, 2);
            }
            // Promotion list: up to six methods from the visible window starting at FormY, each
            // with its cost. StatusY is the highlighted row within that window.
            if (ModeForm == 56)
            {
                DrawWindow(g, 220, 170, 11, LT("宣伝活動"));
                // The scroll bar gets six visible rows, the FormY offset and ZyuminListMax as its
                // total.
                DrawScrollBarY(g, 219, 86, 107, 6, FormY, ZyuminListMax);
                DrawBox(g, 17, 85, 17 + 202, 85 + 110);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("宣伝方法"), 28f, 70f);
                g.DrawString(LT("費用"), 200f, 70f, 4);
                g.DrawString(LT("事務所の知名度やファン数が上昇"), 120f, 198f, 2);
                g.SetColor(255, 179, 207);
                // The highlight is 16 px per row, at y = 106 + 16*StatusY - 13, so StatusY 2 puts
                // it at 125. The arrow at x 212 sits on the same row.
                g.FillRect(24f, ((106 + 16 * StatusY) - 13), 189f, 14f);
                g.DrawImage(imgMain, 212 + KeyAnimeT / 6 % 2, ((106 + 16 * StatusY) - 10), 66, 0, 16, 10);
                a = 0;
                for (; a < 6; a++)
                {
                    // Rows past ListMax stay blank. List maps each visible row to the index used
                    // for both SendenName and SendenHiyou.
                    if (FormY + a < ListMax)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(SendenName[List[FormY + a]], 28f, ((106 + 16 * a) - 12));
                        // The cost goes through Unit and is inserted into the <0> placeholder of
                        // the localized template, right-aligned at x 212.
                        g.DrawString(LT("<0>万", Unit(SendenHiyou[List[FormY + a]])), 212f, ((106 + 16 * a) - 12), 4);
                    }
                }
            }
            // Band lineup: a stage picture with the three members of BandZyumin, and a table of
            // four parameters for each member.
            if (ModeForm == 57)
            {
                // Maps the four table columns to the parameter indices read through
                // CallZyuminParaNow: column 0 uses 9, column 3 uses 5.
                int[] aposion2 = new int[]
            {
                9, 10, 4, 5
            };
                EventGChange(1, 1);
                DrawWindow(g, 220, 170, 11, LT("ﾊﾞｯｸﾊﾞﾝﾄﾞの構成"));
                DrawBox(g, 17, 69, 17 + 207, 69 + 142);
                        // The event picture is clipped to the upper panel of the box (x 19..222, y
                        // 71..136), then the clip goes back to the full screen.
                        g.SetClip(19f, 71f, 203f, 65f);
                        g.DrawImage(imgEvent, 0f, 58f, 0, 75, 240, 100);
                        g.SetClip(0f, 0f, 240f, 240f);
                        g.SetColor(60, 100, 200);
            // For English and the two Chinese codes the four headers are drawn one by one, 30 px
            // apart, matching the value columns at 124 + 30*b. Other languages draw the single
            // spaced string.
            if (En() || bririlin.unity.util.Language.GetLanguageCode().Equals("zh") || bririlin.unity.util.Language.GetLanguageCode().Equals("zh-CN")) 
            {
                g.DrawString(LT("演奏"), 100f, 142f);
                g.DrawString(LT("度胸"), 130f, 142f);
                g.DrawString(LT("作詞"), 160f, 142f);
                g.DrawString(LT("作曲"), 190f, 142f);
            }
            else
            {
                g.DrawString(LT("演奏 度胸 作詞 作曲"), 100f, 142f);
            }
                        g.SetColor(255, 179, 207);
                        // The member table starts at row 4 of the 16-px grid, so the highlight is
                        // at y = 106 + 16*(4+StatusY) - 13; StatusY 0 gives 157.
                        g.FillRect(24f, ((106 + 16 * (4 + StatusY)) - 13), 192f, 14f);
                        g.DrawImage(imgMain, 215 + KeyAnimeT / 6 % 2, ((106 + 16 * (4 + StatusY)) - 10), 66, 0, 16, 10);
                        g.SetColor(30, 30, 30);
                        a = 0;
                        for (; a < 3; a++)
                        {
                            g.DrawString(ZyuminName[BandZyumin[a]] + "", 28f, ((106 + 16 * (4 + a)) - 12));
                            b = 0;
                            for (; b < 4; b++)
                            {
                                DrawYen(g, 124 + 30 * b, 106 + 16 * (4 + a) - 10, CallZyuminParaNow(BandZyumin[a], aposion2[b]), 0, 1);
                            }
                            // Each member registers two touch areas with the same value 131072 |
                            // a: one for its table row and one for its figure on the stage (x 28 +
                            // 60*a, 60x70). A tap on either selects the same member.
                            surface.GameView.AddTouch(g, 2 * 5 + 1, 24, 106 + 16 * (4 + a) - 13 - 1, 192, 16, 131072 | a, bririlin.unity.surface.TouchOption.Create().Margin(20, 20, 0, 0));
                            surface.GameView.AddTouch(g, 2 * 1 + 1, 28 + 60 * a, 58, 60, 70, 131072 | a);
                        }
            // Bubble 37 appears over the selected member. Its x positions 58, 118 and 178 line up
            // with the figures at 50, 110 and 170.
            if (StatusY == 0)
            {
                DrawFuki2(g, 58, 69, 37);
            }
            // Members 0 and 2 switch poses every 15 frames and use different overlay rows. Member
            // 1 instead bobs 1 px every 5 frames and is drawn 16 px higher than the others.
            if (FormTime / 15 % 2 == 0)
            {
                DrawHuman(g, 50, 90, ZyuminGraph[BandZyumin[0]], 3);
                g.DrawImage(imgMain, 48f, 105f, 131, 196, 23, 10);
            }
            else
            {
                DrawHuman(g, 50, 90, ZyuminGraph[BandZyumin[0]], 28);
                g.DrawImage(imgMain, 48f, 106f, 131, 206, 23, 10);
            }
            if (StatusY == 1)
            {
                DrawFuki2(g, 118, 59, 37);
            }
            DrawHuman(g, 110, 96 - FormTime / 5 % 2 - 16, ZyuminGraph[BandZyumin[1]], 3);
            g.DrawImage(imgMain, 96f, 88f, 197, (101 + (27 * (FormTime / 5 % 2))), 43, 27);
            if (StatusY == 2)
            {
                DrawFuki2(g, 178, 69, 37);
            }
            if (FormTime / 15 % 2 == 0)
            {
                DrawHuman(g, 170, 90, ZyuminGraph[BandZyumin[2]], 3);
                g.DrawImage(imgMain, 168f, 105f, 131, 216, 23, 10);
            }
            else
            {
                DrawHuman(g, 170, 90, ZyuminGraph[BandZyumin[2]], 28);
                g.DrawImage(imgMain, 168f, 106f, 131, 226, 23, 10);
            }
            }
            // Unit screen. Drawing it writes ZyuminIndex from HumanZyumin[HumanIndex], and that
            // value stays set after the frame.
            if (ModeForm == 75)
            {
                ZyuminIndex = HumanZyumin[HumanIndex];
                DrawWindow(g, 220, 170, 11, LT("『<0>』", UnitName[HumanIndex]));
                // p2 is a vertical offset added to every y in this block; here it is fixed at 0.
                int p2 = 0;
                DrawBox(g, 17, 69 + p2, 17 + 207, 69 + p2 + 142);
                        g.SetClip(19f, 71 + p2, 203f, 81f);
                        EventGChange(1, 3);
                        g.DrawImage(imgEvent, 0f, 66 + p2, 0, 75, 240, 100);
                        g.SetClip(0f, 0f, 240f, 240f);
                        g.SetColor(60, 100, 200);
                        g.DrawString(LT("ユニット全体のステータス"), 120f, 158 + p2, 2);
                        g.SetColor(60, 100, 200);
                        a = 0;
                        // Each of the four parameters is the sum over the unit's members, skipping
                        // empty (-1) slots, plus the leader ZyuminIndex. For example, members at
                        // 30 and 25 with one empty slot and a leader at 40 give 95. a/2 picks the
                        // column (x 45 or 133) and a%2 the line (y 174 or 190).
                        for (; a < 4; a++)
                        {
                            up = 0;
                            for (int j = 0; j < UnitZyumin[HumanIndex].Length; j++)
                            {
                                if (UnitZyumin[HumanIndex][j] == -1)
                                {
                                    continue;
                                }
                                up += CallZyuminParaNow(UnitZyumin[HumanIndex][j], a);
                            }
                            up += CallZyuminParaNow(ZyuminIndex, a);
                            g.DrawString(ParaName[a] + "", 45 + 88 * (a / 2), 174 + 16 * (a % 2));
                            DrawYen(g, 107 + 88 * (a / 2), 176 + 16 * (a % 2), up, 0, 1);
                        }
                        // uaa is the x of the first slot and up the spacing between slots. apos2
                        // gives one y per slot, arching down to the centre. Slot 2 is the leader;
                        // other slots read member i for i < 2 and member i - 1 above that. For
                        // example, slot 3 shows member 2 at x 35 + 38*3 = 149.
                        uaa = 35;
                        up = 38;
                        int[] apos2 = new int[]
                    {
                        94, 97, 102, 97, 94

                    };
                        // Slots run from 0 to the member count inclusive, one extra for the leader
                        // in the middle. Every 15 frames the figures switch from pose 3 to 24
                        // (leader), 27 (outer slots) or 23 (inner slots).
                        for (int i = 0; i < UnitZyumin[HumanIndex].Length + 1; i++)
                        {
                            if (FormTime / 15 % 2 == 0)
                            {
                                if (i == 2 && HumanZyumin[HumanIndex] != -1)
                                {
                                    DrawHuman(g, uaa + up * i, apos2[i] + p2, ZyuminGraph[HumanZyumin[HumanIndex]], 3);
                                }
                                else if (UnitZyumin[HumanIndex][i < 2 ? i : i - 1] == -1 || i == 2 && HumanZyumin[0] == -1)
                                {
                                    g.DrawImage(imgMain, uaa + up * i, apos2[i] + p2 + 28, 101, 6, 14, 2);
                                }
                                else if (i == 0 || i == 4)
                                {
                                    DrawHuman(g, uaa + up * i, apos2[i] + p2, ZyuminGraph[UnitZyumin[HumanIndex][i < 2 ? i : i - 1]], 3);
                                }
                                else
                                {
                                    DrawHuman(g, uaa + up * i, apos2[i] + p2, ZyuminGraph[UnitZyumin[HumanIndex][i < 2 ? i : i - 1]], 3);
                                }
                            }
                            else
                            {
                                if (i == 2 && HumanZyumin[HumanIndex] != -1)
                                {
                                    DrawHuman(g, uaa + up * i, apos2[i] + p2, ZyuminGraph[HumanZyumin[HumanIndex]], 24);
                                }
                                else if (UnitZyumin[HumanIndex][i < 2 ? i : i - 1] == -1 || i == 2 && HumanZyumin[0] == -1)
                                {
                                    g.DrawImage(imgMain, uaa + up * i, apos2[i] + p2 + 28, 101, 6, 14, 2);
                                }
                                else if (i == 0 || i == 4)
                                {
                                    DrawHuman(g, uaa + up * i, apos2[i] + p2, ZyuminGraph[UnitZyumin[HumanIndex][i < 2 ? i : i - 1]], 27);
                                }
                                else
                                {
                                    DrawHuman(g, uaa + up * i, apos2[i] + p2, ZyuminGraph[UnitZyumin[HumanIndex][i < 2 ? i : i - 1]], 23);
                                }
                            }
                            // Touch areas are registered only for member slots, skipping the
                            // leader slot. Each carries 131072 | member index, with x = 28 + 38*i.
                            if (i != 2)
                            {
                                surface.GameView.AddTouch(g, 2 * 1 + 1, 28 + 38 * i, 78 + p2, up - 8, 70, 131072 | (i < 2 ? i : i - 1));
                            }
                        }
                        // Cursor arrow over member UnitStatusX 0..3. Members 2 and 3 skip the
                        // leader slot by adding 38 to x and 1 to the apos2 index. For example,
                        // UnitStatusX 2 gives x 52 + 38 + 76 = 166 (plus blink) and y apos2[3] +
                        // 15 = 112.
                        g.DrawImage(imgMain, (UnitStatusX < 2 ? 0 : 38) + 52 + UnitStatusX * up + KeyAnimeT / 6 % 2, apos2[UnitStatusX + (UnitStatusX < 2 ? 0 : 1)] + 15, 66, 0, 16, 10);
            }
            // Member picker, six rows per page. The page count is (ListMax - 1) / 6 + 1, so
            // ListMax 13 gives 3 pages. The title receives the current page and the count as one
            // tab-separated string for <0> and <1>.
            if (ModeForm == 76)
            {
                DrawWindow(g, 220, 182, 11, LT("参加メンバー <0>/<1>", (FormX + 1) + "" + "\t" + ((ListMax - 1) / 6 + 1)));
                DrawBox(g, 17, 79, 17 + 207, 79 + 122);
                // Page-turn touch areas are added only when there are at least two pages.
                if ((ListMax - 1) / 6 + 1 >= 2)
                {
                    surface.GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 47, apdat_.resCom_.seb[0], 3, 16);
                    surface.GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 47, apdat_.resCom_.seb[0], 1, 18);
                }
                g.SetColor(60, 100, 200);
                // The four parameter headers use the small font, then the size is reset before the
                // rows are drawn.
                f.SetSize(10, true);
                g.SetFont(f);
                g.DrawString(ParaName[0], 140f, 64f, 4);
                g.DrawString(ParaName[1], 165f, 64f, 4);
                // The third header moves 3 px right when En() is true.
                if (En())
                {
                    g.DrawString(ParaName[2], 193f, 64f, 4);
                }
                else
                {
                    g.DrawString(ParaName[2], 190f, 64f, 4);
                }
                g.DrawString(ParaName[3], 215f, 64f, 4);
                f.SetSize(0, true);
                g.SetFont(f);
                g.SetColor(255, 179, 207);
                // Rows are 18 px apart, so the highlight sits at y = 88 + 18*StatusY - 1.
                g.FillRect(44f, 88 + 18 * StatusY - 1, 174f, 16f);
                g.DrawImage(imgMain, 215 + KeyAnimeT / 6 % 2, 88 + 18 * StatusY + 3, 66, 0, 16, 10);
                // Maps the four value columns to parameter indices; here the mapping is the column
                // number itself.
                int[] aposion1 = new int[]
            {
                0, 1, 2, 3
            };
                a = 0;
                for (; a < 6; a++)
                {
                    // The list index is FormX*6 + a; page 1, row 2 reads List[8]. Rows past
                    // ListMax are left empty.
                    if (FormX * 6 + a < ListMax)
                    {
                        int posion2 = List[FormX * 6 + a];
                        // When UnitCheck returns something other than -1, a mark is drawn at the
                        // row's left and the figure moves from x 26 to x 28.
                        if (UnitCheck(posion2) != -1)
                        {
                            g.DrawImage(imgMain, 19f, 97 + 18 * a - 2 - 5, 192, 76, 11, 12);
                        }
                        // The clip is narrowed to this row's 23-px strip so the figure cannot
                        // spill into the neighbouring rows. ClearClip removes it again after the
                        // figure.
                        g.SetClip(2f, 80 + a * 18, 240f, 23f);
                        int posion1 = 0;

                        if (UnitCheck(posion2) != -1)
                        {
                            DrawHuman(g, 28, 94 + 18 * a - 2 - (5) - posion1, ZyuminGraph[posion2], 3);
                        }
                        else
                        {
                            DrawHuman(g, 26, 94 + 18 * a - 2 - (5) - posion1, ZyuminGraph[posion2], 3);
                        }
                        g.ClearClip();
                        uaa = 26;
                        up = 94 + 18 * a + 3;
                        g.SetColor(30, 30, 30);
                        g.DrawString(ZyuminName[posion2], 48f, 88 + 18 * a + 2);
                        b = 0;
                        for (; b < 4; b++)
                        {
                            // Values are right-aligned at x 138 + 25*b on y 18 + 18*(4+a), which
                            // is 90 + 18*a, the same line as the name.
                            g.DrawString(string.Empty + CallZyuminParaNow(posion2, aposion1[b]), 138 + 25 * b, 18 + 18 * (4 + a), 4);
                        }
                    }
                    // A touch area with value 131072 | a is registered for all six rows, even rows
                    // with no entry. Its y, 96 + 18*(4+a) - 81, works out to 87 + 18*a.
                    surface.GameView.AddTouch(g, 3, 24, 96 + 18 * (4 + a) - 81, 192, 16, 131072 | a);
                }
            }
            // Same layout and data as the promotion list in mode 56.
            if (ModeForm == 58)
            {
                DrawWindow(g, 220, 170, 11, LT("宣伝活動"));
                DrawScrollBarY(g, 219, 86, 107, 6, FormY, ZyuminListMax);
                DrawBox(g, 17, 85, 17 + 202, 85 + 110);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("宣伝方法"), 28f, 70f);
                g.DrawString(LT("費用"), 200f, 70f, 4);
                g.DrawString(LT("事務所の知名度やファン数が上昇"), 120f, 198f, 2);
                g.SetColor(255, 179, 207);
                g.FillRect(24f, ((106 + 16 * StatusY) - 13), 189f, 14f);
                g.DrawImage(imgMain, 212 + KeyAnimeT / 6 % 2, ((106 + 16 * StatusY) - 10), 66, 0, 16, 10);
                a = 0;
                for (; a < 6; a++)
                {
                    if (FormY + a < ListMax)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(SendenName[List[FormY + a]], 28f, ((106 + 16 * a) - 12));
                        g.DrawString(LT("<0>万", Unit(SendenHiyou[List[FormY + a]])), 212f, ((106 + 16 * a) - 12), 4);
                    }
                }
            }
            // Clear-points screen. The clip height grows 3 px per frame from y 92, revealing the
            // content from the top down. At FormTime 45 it reaches 135, stops there and sets
            // FormUnload to 1. For example, FormTime 20 shows rows down to y 152.
            if (ModeForm == 60)
            {
                DrawWindow(g, 220, 170, 11, LT("ｸﾘｱﾎﾟｲﾝﾄの計算"));
                DrawBox(g, 17, 85, 17 + 202, 85 + 109);
                DrawScrollBarY(g, 219, 86, 106, 1, 0, 1);
                int clipHeight = 0;
                clipHeight = FormTime * 3;
                if (clipHeight >= 135)
                {
                    clipHeight = 135;
                    FormUnload = 1;
                }
                g.SetColor(60, 100, 200);
                g.DrawString(LT("ﾎﾟｲﾝﾄ計算 その1"), 120f, 70f, 2);
                g.SetClip(0f, 92f, 240f, clipHeight);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("このｴﾝﾃﾞｨﾝｸﾞ画面は"), 120f, 126f, 2);
                g.DrawString(LT("仮実装のものです!!"), 120f, 142f, 2);
                g.SetColor(159, 189, 255);
                g.FillRect(136f, 197f, 76f, 14f);
                g.DrawImage(imgMain, 210 + KeyAnimeT / 6 % 2, 199f, 66, 0, 16, 10);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("おつかれさま"), 138f, 198f);
                g.SetClip(0f, 0f, 240f, 240f);
            }
            // Goods development. FormPageNow 0 asks yes or no. Page 1 with ChosenTime 0 picks a
            // three-digit concept value and shows the success rate. Any other state shows the
            // progress bar and the result.
            if (ModeForm == 61)
            {
                DrawWindow(g, 220, 154, 11, LT("<0>さん", ZyuminName[ZyuminIndex]));
                DrawBox(g, 17, 85 + 8, 17 + 207, 85 + 8 + 94);
                EventGChange(4, 5);
                g.DrawImage(imgEvent, 24f, 101f, 0, 0, 48, 78);
                // gposion3 switches the figure between poses 3 and 30 every 12 frames. gposion1 is
                // 3 for 4 frames out of every 84 of FormTime.
                int gposion3 = 3 + 27 * (FormTime / 12 % 2);
                int gposion1 = 0;
                if (FormTime / 4 % (1 + 20) == 0)
                {
                    gposion1 = 3;
                }
                g.SetColor(60, 100, 200);
                g.DrawString(LT("新グッズの開発"), 120f, 78f, 2);
                if (FormPageNow == 0)
                {
                    g.SetColor(159, 189, 255);
                    // The yes/no highlight is at x 70 + 60*StatusX: 70 for the first option and
                    // 130 for the second.
                    g.FillRect(70 + 60 * StatusX, 190f, 40f, 14f);
                    g.DrawImage(imgMain, 108 + 60 * StatusX - 1 + KeyAnimeT / 6 % 2, 193f, 66, 0, 16, 10);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT(" はい \u3000\u3000いいえ"), 120f, 191f, 2);
                }
                else if (FormPageNow == 1 && ChosenTime == 0)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString(LT("使うｺﾝｾﾌﾟﾄ"), 130f, 100f);
                    g.DrawString(LT("成功率"), 130f, 148f);
                    g.SetColor(30, 30, 30);
                    // The success rate is red at 20 or below, blue at 80 or above, and dark grey
                    // in between.
                    if (ChosenSuccessPer <= 20)
                    {
                        g.SetColor(255, 30, 30);
                    }
                    else if (ChosenSuccessPer >= 80)
                    {
                        g.SetColor(30, 30, 255);
                    }
                    g.DrawString(ChosenSuccessPer + "%", 208f, 148f, 4);
                    g.DrawImage(imgMain, 130f, 121f, 80, 68, 16, 16);
                    d = 130 + 36;
                    e = 136;
                    // Arrows on each side of the three-digit field starting at d = 166 move
                    // outward with the blink.
                    g.DrawImage(imgMain, d - 9 - KeyAnimeT / 6 % 2, e + 2 - 12, 20, 0, 4, 8);
                    g.DrawImage(imgMain, d + 30 + KeyAnimeT / 6 % 2, e + 2 - 12, 16, 0, 4, 8);
                    g.SetColor(159, 189, 255);
                    // StatusX counts digits from the right. The highlight x is d + 10*(2 -
                    // StatusX) - 2, so StatusX 0 marks the ones digit at 184 and StatusX 2 the
                    // hundreds at 164.
                    g.FillRect(d + 10 * (2 - StatusX) - 2, e - 12 - 1, 9f, 14f);
                    g.SetColor(30, 30, 30);
                    // Leading zeros are hidden. ChosenData 7 draws only 7. 45 draws 4 and 5. 305
                    // draws all three digits, because 305/10%100 is 30, which is above zero, so
                    // the middle 0 stays.
                    if (ChosenData / 100 % 100 > 0)
                    {
                        g.DrawString(ChosenData / 100 % 10 + string.Empty, d, e - 12);
                    }
                    if (ChosenData / 10 % 100 > 0)
                    {
                        g.DrawString(ChosenData / 10 % 10 + string.Empty, d + 10, e - 12);
                    }
                    g.DrawString(ChosenData / 1 % 10 + string.Empty, d + 20, e - 12);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("決定で挑戦スタート"), 120f, 191f, 2);
                }
                else
                {
                    // The bar value is 2*(ChosenTime - 1) clamped to 0..100. ChosenTime 1 gives 0,
                    // 26 gives 50, and 51 or more gives a full bar.
                    int barPos = 0;
                    int barPos2 = 0;
                    barPos2 = ChosenTime - 1;
                    barPos = barPos2 * 2;
                    if (barPos < 0)
                    {
                        barPos = 0;
                    }
                    if (barPos > 100)
                    {
                        barPos = 100;
                    }
                    if (FormPageNow <= 2)
                    {
                        DrawProcess(g, 138, 122, 60, barPos, 100, 1);
                    }
                    if (FormPageNow <= 1)
                    {
                        // The result appears once ChosenTime reaches 72 (51 + 21). The sound, and
                        // on failure ChosenBomb, happen only on the frame where ChosenTime equals
                        // 72. FormUnload is set from ChosenTime 82.
                        if (ChosenTime - 51 >= 21)
                        {
                            if (ChosenSuccessOK == 0)
                            {
                                if (ChosenTime - 51 == 21)
                                {
                                    SoundPlay(1, 6);
                                    ChosenBomb = 1;
                                }
                                g.SetColor(255, 30, 30);
                                g.DrawString(LT("失敗…"), 164f, 128f, 2);
                            }
                            else
                            {
                                if (ChosenTime - 51 == 21)
                                {
                                    SoundPlay(1, 0);
                                }
                                g.SetColor(30, 30, 255);
                                g.DrawString(LT("成功!!"), 164f, 128f, 2);
                            }
                        }
                        else
                        {
                            g.SetColor(60, 100, 200);
                            g.DrawString(LT("  挑戦中…"), 120f, 191f, 2);
                        }
                        if (ChosenTime - 51 >= 31)
                        {
                            FormUnload = 1;
                        }
                    }
                    else if (FormPageNow == 2)
                    {
                        if (ChosenTime - 51 >= 21)
                        {
                            g.SetColor(30, 30, 255);
                            g.DrawString(LT("完了!!"), 164f, 132f, 2);
                        }
                        if (ChosenTime - 51 >= 31)
                        {
                            FormUnload = 1;
                        }
                    }
                    // Once FormUnload is 1, a small marker at the bottom right blinks every six
                    // ticks.
                    if (FormUnload == 1)
                    {
                        if (KeyAnimeT / 6 % 2 == 0)
                        {
                            g.DrawImage(imgMain, 210f, 203f, 60, 0, 6, 3);
                        }
                    }
                }
                // The resident figure is drawn after all three page variants, so it appears on
                // every page of this screen.
                DrawHuman(g, 40, 138, ZyuminGraph[ZyuminIndex], gposion3, HumanFire[HumanIndex], gposion1);
            }
            // Event scene. The picture is clipped to 180x80, an optional fixed crowd is drawn,
            // then the scene actors from back to front, then their bubbles, then three dialogue
            // lines under the picture.
            if (ModeForm == 62)
            {
                DrawWindow(g, 220, 176, 11, LT("イベント"));
                DrawBox(g, 17, 66, 17 + 206, 66 + 146);
                g.SetClip(30f, 72f, 180f, 80f);
                g.DrawImage(imgEvent, 30f, 72f, 0, 0, 180, 80);
                if (SceneMode == 8)
                {
                    // When SceneMode is 8, eleven fixed graph indices are drawn 16 px apart in
                    // front of the picture, with an overlay strip over them.
                    int[] aposion1 = new int[]
            {
                0, 2, 6, 5, 14, 20, 21, 17, 29, 31, 7

            };
                    a = 0;
                    for (; a < 11; a++)
                    {
                        DrawHuman(g, 31 + 16 * a, 90, aposion1[a], 3);
                    }
                    g.DrawImage(imgEvent, 30f, 100f, 0, 80, 180, 23);
                    // The bubble time windows overlap. SceneTimeNow 45 shows both the first and
                    // second bubble, and 70 shows the second and third.
                    if (SceneTimeNow >= 20 && SceneTimeNow <= 50)
                    {
                        DrawFuki2(g, 102, 70, 16);
                    }
                    if (SceneTimeNow >= 40 && SceneTimeNow <= 70)
                    {
                        DrawFuki2(g, 160, 70, 17);
                    }
                    if (SceneTimeNow >= 70 && SceneTimeNow <= 100)
                    {
                        DrawFuki2(g, 70, 70, 18);
                    }
                }
                // Insertion sort of actor indices by HumanSceneY, ascending, so actors with a
                // larger Y are drawn later and on top. A strict < leaves equal Y values in their
                // original order. For example, Y values 300, 100, 200 give the order 1, 2, 0. The
                // array is sized from HumanSceneX.Length, but only the first HumanSceneMax entries
                // are used.
                int[] aposion1_ = new int[HumanSceneX.Length];
                a = 0;
                for (; a < HumanSceneMax; a++)
                {
                    aposion1_[a] = a;
                }
                a = 0;
                for (; a < HumanSceneMax; a++)
                {
                    b = a;
                    for (; b > 0; b--)
                    {
                        if (HumanSceneY[aposion1_[b]] < HumanSceneY[aposion1_[b - 1]])
                        {
                            c = aposion1_[b - 1];
                            aposion1_[b - 1] = aposion1_[b];
                            aposion1_[b] = c;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                a = 0;
                for (; a < HumanSceneMax; a++)
                {
                    // Scene positions are stored times 10. Dividing by 10 gives pixels, and -8 and
                    // -28 move to the sprite's drawing origin. For example, X 1200 and Y 900 give
                    // (112, 62).
                    d = HumanSceneX[aposion1_[a]] / 10 - 8;
                    e = HumanSceneY[aposion1_[a]] / 10 - 28;
                    DrawHuman(g, d, e, HumanSceneGraph[aposion1_[a]], HumanSceneAnime[aposion1_[a]]);
                }
                // Bubbles are drawn in a second pass so they lie above every figure. Only actors
                // with a nonzero HumanSceneFukiTime and HumanSceneFukiMode 0 get one, raised by
                // HumanSceneFukiY.
                a = 0;
                for (; a < HumanSceneMax; a++)
                {
                    if (HumanSceneFukiTime[aposion1_[a]] != 0)
                    {
                        d = HumanSceneX[aposion1_[a]] / 10 - 8;
                        e = HumanSceneY[aposion1_[a]] / 10 - 28 + HumanSceneFukiY[aposion1_[a]];
                        if (HumanSceneFukiMode[aposion1_[a]] == 0)
                        {
                            DrawFuki2(g, d + 8, e - 24, HumanSceneFukiIndex[aposion1_[a]]);
                        }
                    }
                }
                g.SetClip(0f, 0f, 240f, 240f);
                // AddKaiwa runs first with an empty string and then, when SceneStringTime is
                // positive or -1 and SceneStringMode is 0, with SceneStringMemo. The three
                // KaiwaLine entries for KaiwaPage are read below.
                AddKaiwa(g, "", 0, 0, 14, 3);
        if (SceneStringTime > 0 || SceneStringTime == -1)
        {
                 if (SceneStringMode == 0)
                 {
                AddKaiwa(g, SceneStringMemo, 0, 0, 14, 3);
                }
               }
               int sceneYAdd = 0;
               // sceneYAdd centres short pages vertically: 16 px when the second and third lines
               // are empty, 8 px when only the third is. It stays 0 on the last page while
               // EventYesNo is 0 or more. A one-line page starts at 108 + 64 + 16 - 12 = 176.
               if (KaiwaPage >= (KaiwaMax - 1) / 3 && EventYesNo >= 0)
               {
               }
               else if ( ( KaiwaLine[KaiwaPage * 3 + 1] == "" ) && ( KaiwaLine[KaiwaPage * 3 + 2] == "" ) )
               {
                sceneYAdd = 16;
               }
               else if ( ( KaiwaLine[KaiwaPage * 3 + 2] == "" ) )
               {
                sceneYAdd = 8;
               }
               // With EventStringCenter 0 the three lines share a left edge at 120 minus half the
               // widest line, so the block is centred as a whole. Otherwise each line is centred
               // on its own with alignment 2.
               if ( EventStringCenter == 0 )
               {
                int longxx = 0;
                for (a = 0; a < 3; a++)
                {
                    if (longxx < f.StringWidth(KaiwaLine[KaiwaPage * 3 + a]))
                    {
                        longxx = f.StringWidth(KaiwaLine[KaiwaPage * 3 + a]);
                    }
                }
                for (a = 0; a < 3; a++)
                {
                    // Each line is drawn twice: a light copy 1 px lower first, then the dark text
                    // on top, giving a shadow.
                    g.SetColor(220, 240, 255);
                    g.DrawString(KaiwaLine[KaiwaPage * 3 + a], 120f - longxx / 2, 108 + 16 * (4 + a) + sceneYAdd + 1 - 12);
                    g.SetColor(30, 70, 170);
                    g.DrawString(KaiwaLine[KaiwaPage * 3 + a], 120f - longxx / 2, 108 + 16 * (4 + a) + sceneYAdd - 12);
                }
               }
               else
               {
                for (a = 0; a < 3; a++)
                {
                    g.SetColor(220, 240, 255);
                    g.DrawString(KaiwaLine[KaiwaPage * 3 + a], 120f, 108 + 16 * (4 + a) + sceneYAdd + 1 - 12, 2);
                    g.SetColor(30, 70, 170);
                    g.DrawString(KaiwaLine[KaiwaPage * 3 + a], 120f, 108 + 16 * (4 + a) + sceneYAdd - 12, 2);
                }
               }
            // While FormUnload is above 0, a marker blinks every three ticks to show the page can
            // advance.
            if (FormUnload > 0)
            {
                if (KeyAnimeT / 3 % 2 == 0)
                {
                    g.DrawImage(imgMain, 208f, 213f, 60, 0, 6, 3);
                }
            }
            // A touch registration with only the value 2, as on the other dialogue-style screens.
            surface.GameView.AddTouch(2);
            }
            // Event scene with the same flow as mode 62, plus the unit's members lined up and an
            // optional scrolling FanService text.
            if (ModeForm == 83)
            {
                DrawWindow(g, 220, 176, 11, LT("イベント"));
                DrawBox(g, 17, 66, 17 + 206, 66 + 146);
                g.SetClip(30f, 72f, 180f, 80f);
                g.DrawImage(imgEvent, 30f, 72f, 0, 0, 180, 80);
                if (SceneMode == 8)
                {
                    int[] aposion1 = new int[]
            {
                0, 2, 6, 5, 14, 20, 21, 17, 29, 31, 7

            };
                    a = 0;
                    for (; a < 11; a++)
                    {
                        DrawHuman(g, 31 + 16 * a, 90, aposion1[a], 3);
                    }
                    g.DrawImage(imgEvent, 30f, 100f, 0, 80, 180, 23);
                    if (SceneTimeNow >= 20 && SceneTimeNow <= 50)
                    {
                        DrawFuki2(g, 102, 70, 16);
                    }
                    if (SceneTimeNow >= 40 && SceneTimeNow <= 70)
                    {
                        DrawFuki2(g, 160, 70, 17);
                    }
                    if (SceneTimeNow >= 70 && SceneTimeNow <= 100)
                    {
                        DrawFuki2(g, 70, 70, 18);
                    }
                }
                int[] aposion1_ = new int[HumanSceneX.Length];
                a = 0;
                for (; a < HumanSceneMax; a++)
                {
                    aposion1_[a] = a;
                }
                a = 0;
                for (; a < HumanSceneMax; a++)
                {
                    b = a;
                    for (; b > 0; b--)
                    {
                        if (HumanSceneY[aposion1_[b]] < HumanSceneY[aposion1_[b - 1]])
                        {
                            c = aposion1_[b - 1];
                            aposion1_[b - 1] = aposion1_[b];
                            aposion1_[b] = c;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // Unit members stand 18 px apart from x 84, skipping empty slots. They share one
                // height: the smallest HumanSceneY (first in sorted order) in pixels, less 33.
                a = 0;
                for (; a < UnitZyumin[HumanIndex].Length; a++)
                {
                    if (UnitZyumin[HumanIndex][a] == -1)
                    {
                        continue;
                    }
                    DrawHuman(g, 84 + a * 18, HumanSceneY[aposion1_[0]] / 10 - 33, ZyuminGraph[UnitZyumin[HumanIndex][a]], 3);
                }
                a = 0;
                for (; a < HumanSceneMax; a++)
                {
                    d = HumanSceneX[aposion1_[a]] / 10 - 8;
                    e = HumanSceneY[aposion1_[a]] / 10 - 28;
                    DrawHuman(g, d, e, HumanSceneGraph[aposion1_[a]], HumanSceneAnime[aposion1_[a]]);
                }
                g.ClearClip();
                g.SetColor(60, 100, 200);
                // When serviceEffect is 1, FanService is clipped to the strip y 157..177 while
                // drawn at 137 + PosY, so PosY moves it through that strip. The picture clip is
                // then restored for the bubble pass.
                if (serviceEffect == 1)
                {
                    g.SetClip(30f, 157f, 180f, 20f);
                    g.DrawString(FanService, 120f, 137 + PosY, 2);
                    g.SetClip(30f, 72f, 180f, 80f);
                }
                a = 0;
                for (; a < HumanSceneMax; a++)
                {
                    if (HumanSceneFukiTime[aposion1_[a]] != 0)
                    {
                        d = HumanSceneX[aposion1_[a]] / 10 - 8;
                        e = HumanSceneY[aposion1_[a]] / 10 - 28 + HumanSceneFukiY[aposion1_[a]];
                        if (HumanSceneFukiMode[aposion1_[a]] == 0)
                        {
                            DrawFuki2(g, d + 8, e - 24, HumanSceneFukiIndex[aposion1_[a]]);
                        }
                    }
                }
                g.SetClip(0f, 0f, 240f, 240f);
                AddKaiwa(g, "", 0, 0, 14, 3);
        if (SceneStringTime > 0 || SceneStringTime == -1)
        {
                 if (SceneStringMode == 0)
                 {
                AddKaiwa(g, SceneStringMemo, 0, 0, 14, 3);
                }
               }
               int sceneYAdd = 0;
               if (KaiwaPage >= (KaiwaMax - 1) / 3 && EventYesNo >= 0)
               {
               }
               else if ( ( KaiwaLine[KaiwaPage * 3 + 1] == "" ) && ( KaiwaLine[KaiwaPage * 3 + 2] == "" ) )
               {
                sceneYAdd = 16;
               }
               else if ( ( KaiwaLine[KaiwaPage * 3 + 2] == "" ) )
               {
                sceneYAdd = 8;
               }
               if ( EventStringCenter == 0 )
               {
                int longxx = 0;
                for (a = 0; a < 3; a++)
                {
                    if (longxx < f.StringWidth(KaiwaLine[KaiwaPage * 3 + a]))
                    {
                        longxx = f.StringWidth(KaiwaLine[KaiwaPage * 3 + a]);
                    }
                }
                for (a = 0; a < 3; a++)
                {
                    g.SetColor(220, 240, 255);
                    g.DrawString(KaiwaLine[KaiwaPage * 3 + a], 120f - longxx / 2, 108 + 16 * (4 + a) + sceneYAdd + 1 - 12);
                    g.SetColor(30, 70, 170);
                    g.DrawString(KaiwaLine[KaiwaPage * 3 + a], 120f - longxx / 2, 108 + 16 * (4 + a) + sceneYAdd - 12);
                }
               }
               else
               {
                for (a = 0; a < 3; a++)
                {
                    g.SetColor(220, 240, 255);
                    g.DrawString(KaiwaLine[KaiwaPage * 3 + a], 120f, 108 + 16 * (4 + a) + sceneYAdd + 1 - 12, 2);
                    g.SetColor(30, 70, 170);
                    g.DrawString(KaiwaLine[KaiwaPage * 3 + a], 120f, 108 + 16 * (4 + a) + sceneYAdd - 12, 2);
                }
               }
            if (FormUnload > 0)
            {
                if (KeyAnimeT / 3 % 2 == 0)
                {
                    g.DrawImage(imgMain, 208f, 213f, 60, 0, 6, 3);
                }
            }
            surface.GameView.AddTouch(2);
            }
            // Ending screen with a fixed cast. Most figures switch between two poses every 15
            // ticks of KeyAnimeT.
            if (ModeForm == 63)
            {
                DrawWindow(g, 220, 170, 11, LT("エンディング"));
                DrawBox(g, 17, 85, 17 + 205, 85 + 108);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("ミリオン行進曲♪"), 120f, 70f, 2);
                int posion3 = 0;
                a = 56;
                e = 140;
                if (KeyAnimeT / 15 % 2 == 0)
                {
                    DrawHuman(g, a, e, HelpaAboutGraph, 22);
                }
                else
                {
                    DrawHuman(g, a, e, HelpaAboutGraph, 23);
                }
                a = 80;
                e = 136;
                if (KeyAnimeT / 15 % 2 == 0)
                {
                    DrawHuman(g, a, e, 23, 3);
                    g.DrawImage(imgMain, a - 2, e + 16 - 1, 131, 216, 23, 10);
                }
                else
                {
                    DrawHuman(g, a, e, 23, 28);
                    g.DrawImage(imgMain, a - 2, e + 16, 131, 226, 23, 10);
                }
                a = 142;
                e = 136;
                if (KeyAnimeT / 15 % 2 == 0)
                {
                    DrawHuman(g, a, e, 37, 19);
                }
                else
                {
                    DrawHuman(g, a, e, 37, 29);
                }

                a = 166;
                e = 140;
                if (KeyAnimeT / 15 % 2 == 0)
                {
                    DrawHuman(g, a, e, 1, 12);
                }
                else
                {
                    DrawHuman(g, a, e, 1, 13);
                }
                // The centre dancer steps through four poses every 10 frames. FormTime 25 gives
                // 25/10%4 = 2, which is pose 12.
                if (FormTime / 10 % 4 == 0)
                {
                    posion3 = 22;
                }
                else if (FormTime / 10 % 4 == 1)
                {
                    posion3 = 23;
                }
                else if (FormTime / 10 % 4 == 2)
                {
                    posion3 = 12;
                }
                else if (FormTime / 10 % 4 == 3)
                {
                    posion3 = 13;
                }
                DrawHuman(g, 111, 132, 39, posion3);
                DrawFuki2(g, 120, 112, 25);
                g.SetColor(255, 179, 207);
                g.FillRect(94f, 197f, 52f, 14f);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("了解"), 120f, 198f, 2);

                surface.GameView.AddTouch(2);
            }
            // Talent catalogue, six entries per page in two columns by three rows. Entry a has its
            // box at x 16 + 106*(a%2), y 80 + 46*(a/2); a = 3 is at (122, 126). The page count is
            // (ZyuminAllListMax - 1) / 6 + 1.
            if (ModeForm == 64)
            {
                DrawWindow(g, 220, 180, 11, LT("タレント図鑑 <0>/<1>", (FormX + 1) + "" + "\t" + ((ZyuminAllListMax - 1) / 6 + 1)));
                surface.GameView.AddTouch(g, 1, 24 - KeyAnimeT / 4 % 3, 48, apdat_.resCom_.seb[0], 3, 16);
                surface.GameView.AddTouch(g, 1, 216 + KeyAnimeT / 4 % 3, 48, apdat_.resCom_.seb[0], 1, 18);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("歴代タレントの累計枚数"), 120f, 64f, 2);
                a = 0;
                for (; a < 6; a++)
                {
                    int posion1 = FormX * 6 + a;
                    if (posion1 < ZyuminAllListMax)
                    {
                        DrawBox(g, 16 + 106 * (a % 2), 80 + 46 * (a / 2), 16 + 106 * (a % 2) + 102, 80 + 46 * (a / 2) + 42);
                        surface.GameView.AddTouch(g, 2 * 1 + 1, 16 + 106 * (a % 2), 80 + 46 * (a / 2), 102, 42, 131072 | a, bririlin.unity.surface.TouchOption.Create().Margin(2, 2, 2, 2));
                        // An entry is shown in full only when ZyuminEnabled is 3, 4 or 5 and
                        // ZyuminSyurui is 0 or 2. Any other entry falls through to the 未発見
                        // placeholder. The continue after a full entry skips that placeholder.
                        if (ZyuminEnabled[ZyuminAllList[posion1]] == 3 || ZyuminEnabled[ZyuminAllList[posion1]] == 4 || ZyuminEnabled[ZyuminAllList[posion1]] == 5)
                        {
                            if (ZyuminSyurui[ZyuminAllList[posion1]] == 0 || ZyuminSyurui[ZyuminAllList[posion1]] == 2)
                            {
                                int anime = 3 + 27 * (FormTime / 12 % 2);
                                int aposion4 = 0;
                                if (KeyAnimeT / 2 % (1 + 20) == 0)
                                {
                                    aposion4 = 3;
                                }
                                int apose1 = 0;
                                if ( ZyuminEnabled[ZyuminAllList[posion1]] == 3)
                                {
                                    // Only state 3 reads HumanFire through ZyuminHuman for the
                                    // pose, and only state 3 gets the 現役 label.
                                    apose1 = HumanFire[ZyuminHuman[ZyuminAllList[posion1]] ];
                                }
                                DrawHuman(g, 16 + 106 * (a % 2) + 6, 80 + 46 * (a / 2) + 8, ZyuminGraph[ZyuminAllList[posion1]], anime, apose1, aposion4);
                                f.SetSize(10, true);
                                g.SetFont(f);
                                b = 16 + 106 * (a % 2) + 2;
                                c = 80 + 46 * (a / 2) + 10;
                                if ( ZyuminEnabled[ZyuminAllList[posion1]] == 3)
                                {
                                    g.SetColor(255, 235, 235);
                                    g.FillRect(b - 4, c - 12 - 1, 28, 12);
                                    g.SetColor(60, 100, 200);
                                    g.DrawString(LT("現役"), b, c - 12);
                                }
                                g.SetColor(30, 30, 30);
                                // The number in front of the name is posion1 + 1, the position in
                                // the whole catalogue, so it keeps counting across pages.
                                g.DrawString(((posion1 + 1) + ".") + ZyuminName[ZyuminAllList[posion1]], 16 + 106 * (a % 2) + 25, 80 + 46 * (a / 2) + 8, 1);
                                g.DrawString(LT("<0>枚", Unit(ZyuminCDAllHanbai[ZyuminAllList[posion1]])), 16 + 106 * (a % 2) + 94, 80 + 46 * (a / 2) + 8 + 18, 4);
                                f.SetSize(0, true);
                                g.SetFont(f);
                                continue;
                            }
                        }
                        f.SetSize(10, true);
                        g.SetFont(f);
                        g.SetColor(64, 64, 64);
                        g.DrawString(LT("未発見"), 16 + 106 * (a % 2) + 51, 80 + 46 * (a / 2) + 16, 2);
                        f.SetSize(0, true);
                        g.SetFont(f);
                    }
                }
                // The cursor arrow sits at the right edge of the box in column StatusX and row
                // StatusY.
                g.DrawImage(imgMain, 16 + 106 * StatusX + 92 + KeyAnimeT / 6 % 2, 80 + 46 * StatusY + 8, 66, 0, 16, 10);
            }
            // Runs after every mode block. Active notes (OnpuEnabled 1) are drawn with times-10
            // coordinates and a jump offset, and OnpuSyurui picks a 12-px sprite cell.
            for (a = 0; a < OnpuEnabled.Length; a++)
            {
                if (OnpuEnabled[a] == 1)
                {
                    g.DrawImage(imgMain, OnpuX[a] / 10, OnpuY[a] / 10 + OnpuJump[a] / 10, 12 * OnpuSyurui[a], 115, 12, 14);
                }
            }
            // With DM_On[1] set, a white strip is filled at the top left and the colour is left at
            // dark grey.
            if (DM_On[1] == 1)
            {
                g.SetColor(255, 255, 255);
                g.FillRect(0f, 0f, 64f, 12f);
                g.SetColor(50, 50, 50);
            }
            // Debug overlay of target points in an isometric projection. The clip is widened to
            // -120..360 so points off screen are not clipped. Targets at (0,0) are skipped.
            if (DebugTargetPaint == 1)
            {
                g.SetClip(-120f, -120f, 480f, 480f);
                int x = 0;
                int y = 0;
                a = 0;
                for (; a < TargetMax; a++)
                {
                    if (TargetX[a] != 0 || TargetY[a] != 0)
                    {
                        // The projection uses integer division at each step. TargetX 2400 and
                        // TargetY 1200 give x = 120 - 60 - 8 = 52 and y = 60 + 30 - 30 = 60.
                        x = TargetX[a] * 60 / 12 / 100 - TargetY[a] * 60 / 12 / 100 - 8;
                        y = TargetX[a] * 30 / 12 / 100 + TargetY[a] * 30 / 12 / 100 - 30;
                        g.SetColor(255, 255, 255);
                        // Four white copies offset 1 px up, down, left and right outline the
                        // number before the coloured copy is drawn on top.
                        g.DrawString(a + string.Empty, x - 6 + 8 - 1, y + 12 + 2 + 29 - 12);
                        g.DrawString(a + string.Empty, x - 6 + 8 + 1, y + 12 + 2 + 29 - 12);
                        g.DrawString(a + string.Empty, x - 6 + 8, y + 12 + 2 + 29 + 1 - 12);
                        g.DrawString(a + string.Empty, x - 6 + 8, y + 12 + 2 + 29 - 1 - 12);
                        // Colour by index: 10 or below red, 11..49 green, 50 and above blue.
                        if (a <= 10)
                        {
                            g.SetColor(255, 30, 30);
                        }
                        else if (a < 50)
                        {
                            g.SetColor(30, 255, 30);
                        }
                        else
                        {
                            g.SetColor(30, 30, 255);
                        }
                        g.FillRect(x - 1 + 8, y - 1 + 29, 3f, 3f);
                        g.DrawString(a + string.Empty, x - 6 + 8, y + 12 + 2 + 29 - 12);
                    }
                }
                // The debug cursor target uses the same projection, drawn red with a centre pixel
                // that blinks white on even ticks. Its raw coordinates are printed at the top
                // left.
                x = DebugTargetX * 60 / 12 / 100 - DebugTargetY * 60 / 12 / 100 - 8;
                y = DebugTargetX * 30 / 12 / 100 + DebugTargetY * 30 / 12 / 100 - 30;
                g.SetColor(255, 0, 0);
                g.FillRect(x - 1 + 8, y - 1 + 29, 3f, 3f);
                g.SetColor(255, 255, 255);
                if (KeyAnimeT % 2 == 0)
                {
                    g.FillRect(x - 1 + 8 + 1, y - 1 + 29 + 1, 1f, 1f);
                }
                g.SetColor(255, 255, 255);
                g.FillRect(0f, 0f, 60f, 13f);
                g.SetColor(30, 30, 30);
                g.DrawString(DebugTargetX + "," + DebugTargetY, 4f, 0f);
                g.SetClip(0f, 0f, 240f, 240f);
            }
            // Debug check for the resident ZyuminList[FormX]. Thirteen rows start at FormY, each
            // with the name, wait, max and new values and seven 0/1 requirement flags.
            if (ModeForm == 96)
            {
                g.SetColor(30, 30, 30);
                g.FillRect(0f, 0f, 240f, 240f);
                g.SetColor(255, 255, 255);
                g.DrawString(LT("営業ﾁｪｯｸ <0>", ZyuminName[ZyuminList[FormX]]), 120f, 12f, 2);
                // johuban is the human index for the resident. goukei is the sum of that
                // resident's ZyuminSyogoLevel over all SyogoMax entries.
                int johuban = ZyuminHuman[ZyuminList[FormX]];
                int goukei = 0;
                for (b = 0; b < SyogoMax; b++)
                {
                    goukei += ZyuminSyogoLevel[HumanZyumin[johuban]][b];
                }
                int banzyu = 0;
                // The chart rank comes from the current sale when HumanHanbai is 0 or more, its
                // HanbaiTime is 2 and chart entry 1 is positive. Otherwise the resident's
                // ZyuminTopRank is used.
                if (HumanHanbai[johuban] >= 0 && HanbaiTime[HumanHanbai[johuban]] == 2 && HanbaiChart[HumanHanbai[johuban]][1] > 0)
                {
                    banzyu = HanbaiChart[HumanHanbai[johuban]][1];
                }
                else
                {
                    banzyu = ZyuminTopRank[HumanZyumin[johuban]];
                }

                a = 0;
                for (; a < 13; a++)
                {
                    b = FormY + a;
                    if (b < EigyoMax)
                    {
                        g.SetClip(0f, 0f, 60f, 240f);
                        g.DrawString(EigyoName[b] + "", 0f, 50 + 15 * a - 12);
                        g.SetClip(0f, 0f, 240f, 240f);
                        g.SetColor(0, 128, 255);
                        g.DrawString(HumanEigyoWait[johuban][b] + string.Empty, 92f, 50 + 15 * a - 12);
                        g.DrawString(HumanEigyoMax[johuban][b] + string.Empty, 110f, 50 + 15 * a - 12);
                        g.SetColor(255, 255, 255);
                        g.DrawString(HumanEigyoNew[johuban][b] + "", 240f, 50 + 15 * a - 12, 4);

                        int[] daiue = new int[7];
                        // Flag 0 calls Rndm every frame, so it can change from frame to frame. It
                        // is tested only when the max value is 0 or more.
                        if (HumanEigyoMax[johuban][b] >= 0 && Rndm(EigyoZKakuritu[b] + HumanEigyoMax[johuban][b] * EigyoZBairitu[b]) == 0)
                        {
                            daiue[0] = 1;
                        }
                        // Flag 1 passes at once when EigyoZChart is 0 or less. Otherwise it needs
                        // a positive rank no higher than the requirement; rank 5 against a
                        // requirement of 10 passes.
                        if (EigyoZChart[b] > 0)
                        {
                            if (banzyu > 0)
                            {
                                if (banzyu <= EigyoZChart[b])
                                {
                                    daiue[1] = 1;
                                }
                            }
                        }
                        else
                        {
                            daiue[1] = 1;
                        }
                        // EigyoZFanIndex is split into two indices for ZyuminNinki: the first is
                        // %4 and the second /4, so 6 reads [2][1].
                        if (ZyuminNinki[HumanZyumin[johuban]][EigyoZFanIndex[b] % 4][EigyoZFanIndex[b] / 4] >= EigyoZFanHuman[b])
                        {
                            daiue[2] = 1;
                        }
                        if (ZyuminCDMax[HumanZyumin[johuban]] >= EigyoZCDMax[b])
                        {
                            daiue[3] = 1;
                        }
                        if (HumanRecord[johuban] >= EigyoZSyozoku[b])
                        {
                            daiue[4] = 1;
                        }
                        if (goukei >= EigyoZSyogoMax[b])
                        {
                            daiue[5] = 1;
                        }
                        if (ZyuminSyogoLevel[HumanZyumin[johuban]][EigyoZSyogoIndex[b]] >= EigyoZSyogoLevel[b])
                        {
                            daiue[6] = 1;
                        }
                        c = 0;
                        for (; c < daiue.Length; c++)
                        {
                            // The seven flags are printed 12 px apart starting at x 128.
                            g.DrawString(daiue[c] + "", 128 + 6 * (c * 2), 50 + 15 * a - 12);
                        }
                    }
                }
            }
            // High scores with two pages chosen by StatusX: the best sales count and the best
            // total assets.
            if (ModeForm == 91)
            {
                DrawWindow(g, 200, 170, 0, LT("ハイスコア <0>/2", (StatusX + 1)));
                surface.GameView.AddTouch(g, 1, 42 - KeyAnimeT / 4 % 3, 42, apdat_.resCom_.seb[0], 3, 16);
                surface.GameView.AddTouch(g, 1, 192 + KeyAnimeT / 4 % 3, 42, apdat_.resCom_.seb[0], 1, 18);
                g.SetColor(70, 84, 79);
                g.FillRect(29f, 79f, 182f, 82f);
                g.DrawImage(imgEvent, 30f, 80f, 0, 0, 180, 80);
                g.SetColor(60, 100, 200);
                if (StatusX == 0)
                {
                    g.DrawString(LT("最高売上枚数"), 120f, 60f, 2);
                }
                else
                {
                    g.DrawString(LT("20年までの最高総資産"), 120f, 60f, 2);
                }
                g.SetColor(0, 0, 60);
                // A KirokuSuzi of 0 means no record. A positive value shows the record name, the
                // celebrating sprites and bubble 25 or 3, picked by StatusX.
                if (KirokuSuzi[StatusX] == 0)
                {
                    g.DrawString(LT("記録がありません"), 120f, 166f, 2);
                }
                else
                {
                    g.DrawString(KirokuName[StatusX], 120f, 166f, 2);
                }
                if (KirokuSuzi[StatusX] > 0)
                {
                    g.DrawImage(imgMain, 41f, 150f, 101, 6, 14, 2);
                    g.DrawImage(imgMain, 185f, 150f, 101, 6, 14, 2);

                    g.DrawImage(imgYorokobi, 40f, 122f, 16 * (2 + KeyAnimeT / 4 % 2), 0, 16, 29);
                    g.DrawImage(imgYorokobi, 184f, 122f, 16 * (4 + KeyAnimeT / 4 % 2), 29, 16, 29);
                    int[] aposion1 = new int[]
            {
                25, 3

            };
                    DrawFuki2(g, 120, 100, aposion1[StatusX]);
                    DrawHuman(g, 114, 124, 0, 6 + WalkAnime[KeyAnimeT / 6 % 4]);
                }
                g.SetColor(200, 100, 60);
                // The value goes through Unit and the template for the page's unit: 枚 on page 0
                // and 万円 on page 1.
                if (StatusX == 0)
                {
                    g.DrawString(LT("<0>枚", Unit(KirokuSuzi[StatusX])), 190f, 184f, 4);
                }
                else
                {
                    g.DrawString(LT("<0>万円", Unit(KirokuSuzi[StatusX])), 190f, 184f, 4);
                }
                g.SetColor(60, 100, 200);
                g.DrawString(LT("ハイスコア"), 60f, 184f);
            }
            // Debug viewer for the entry List[StatusX]. It shows the graphic number, the memo text
            // split by AddKaiwa, the name, the client and a request icon.
            if (ModeForm == 97)
            {
                DrawWindow(g, 238, 204, 11, LT("ﾃﾞﾊﾞｯｸﾞ営業確認 <0>/<1>", (StatusX + 1) + "" + "\t" + ListMax));
                g.DrawImage(imgMain, 30 - KeyAnimeT / 8 % 3, 29, 20, 0, 4, 8);
                g.DrawImage(imgMain, 206 + KeyAnimeT / 8 % 3, 29, 16, 0, 4, 8);
                DrawBox(g, 2, 67, 2 + 236, 67 + 144);
                EventGChange(4, EigyoInsideGraph[List[StatusX]]);
                g.DrawImage(imgEvent, 2f, 93f, 0, 0, 48, 78);
                g.SetColor(30, 30, 30);
                    g.DrawString(LT("ｸﾞﾗﾌｨｯｸ <0>", EigyoInsideGraph[List[StatusX]]), 2f, 174f);
                AddKaiwa(EigyoMemo[List[StatusX]], 0, 0, 14, 4);
                g.SetColor(30, 70, 170);
                a = 0;
                // The memo lines are drawn 15 px apart from KaiwaLine index 0 up to KaiwaMax.
                for (a = 0; a <= KaiwaMax; a++)
                {
                    g.DrawString(KaiwaLine[a], 60f, (84 + 15 * a) - 12);
                }
                int posion5 = 0;
                // The figure cycles poses 22, 23, 12 and 13, switching every 10 frames, as in the
                // ending screen.
                if (FormTime / 10 % 4 == 0)
                {
                    posion5 = 22;
                }
                else if (FormTime / 10 % 4 == 1)
                {
                    posion5 = 23;
                }
                else if (FormTime / 10 % 4 == 2)
                {
                    posion5 = 12;
                }
                else if (FormTime / 10 % 4 == 3)
                {
                    posion5 = 13;
                }

                // Graphics 15 and 16 clip the figure to 61 or 56 px tall inside the picture.
                if (EigyoInsideGraph[List[StatusX]] == 15)
                {
                    g.SetClip(2f, 93f, 48f, 61f);
                }
                if (EigyoInsideGraph[List[StatusX]] == 16)
                {
                    g.SetClip(2f, 93f, 48f, 56f);
                }
                DrawHuman(g, 18, 130, ZyuminGraph[1], posion5);
                g.SetClip(0f, 0f, 240f, 240f);
                g.SetColor(30, 30, 30);
                g.DrawString(EigyoName[List[StatusX]], 120f, 52f, 2);
                    // imgIrai holds twelve 20x28 icons per row, so icon 27 comes from x 20*3 = 60,
                    // y 28*2 = 56.
                    g.DrawImage(imgIrai, 178f, 200f, 20 * (EigyoIraiGraph[List[StatusX]] % 12), 28 * (EigyoIraiGraph[List[StatusX]] / 12), 20, 28);
                                g.DrawString(EigyoClient[List[StatusX]], 120f, 216f, 2);
            }
            // Debug sprite sheet for DebugGraphIndex: poses 0..11 in a 3-column grid and 12..31 in
            // a 5-column grid, then animated samples and a settings column.
            if (ModeForm == 98)
            {
                DrawWindow(g, 236, 236, 0, LT("ﾃﾞﾊﾞｯｸﾞ 人の絵の確認"));
                g.SetColor(255, 255, 255);
                g.FillRect(0f, 20f, 240f, 219f);
                a = 0;
                for (; a < 12; a++)
                {
                    DrawHuman(g, 8 + 17 * (a % 3), 26 + 34 * (a / 3), DebugGraphIndex, a, 0, DebugHumanSmile, DebugHumanMask);
                }
                a = 0;
                for (; a < 20; a++)
                {
                    DrawHuman(g, 64 + 21 * (a % 5), 26 + 34 * (a / 5), DebugGraphIndex, 12 + a, 0, DebugHumanSmile, DebugHumanMask);
                }
                // The walk sample uses DebugHumanDirec*3 plus a WalkAnime step that changes every
                // six ticks.
                DrawHuman(g, 16, 166, DebugGraphIndex, DebugHumanDirec * 3 + WalkAnime[KeyAnimeT / 6 % 4], 0, DebugHumanSmile, DebugHumanMask);
                if (KeyAnimeT / 10 % 2 == 0)
                {
                    DrawHuman(g, 16, 200, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                }
                else
                {
                    DrawHuman(g, 16, 200, DebugGraphIndex, 30, 0, DebugHumanSmile, DebugHumanMask);
                }
                if (KeyAnimeT / 10 % 4 == 0)
                {
                    DrawHuman(g, 40, 166, DebugGraphIndex, 22, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 10 % 4 == 1)
                {
                    DrawHuman(g, 40, 166, DebugGraphIndex, 23, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 10 % 4 == 2)
                {
                    DrawHuman(g, 40, 166, DebugGraphIndex, 12, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 10 % 4 == 3)
                {
                    DrawHuman(g, 40, 166, DebugGraphIndex, 13, 0, DebugHumanSmile, DebugHumanMask);
                }
                if (KeyAnimeT / 10 % 2 == 0)
                {
                    DrawHuman(g, 40, 200, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                }
                else
                {
                    DrawHuman(g, 40, 200, DebugGraphIndex, 24, 0, DebugHumanSmile, DebugHumanMask);
                }
                if (KeyAnimeT / 10 % 2 == 0)
                {
                    DrawHuman(g, 64, 166, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 10 % 2 == 1)
                {
                    DrawHuman(g, 64, 166, DebugGraphIndex, 28, 0, DebugHumanSmile, DebugHumanMask);
                }
                if (KeyAnimeT / 20 % 2 == 0)
                {
                    DrawHuman(g, 64, 200, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                }
                else
                {
                    DrawHuman(g, 64, 200, DebugGraphIndex, 21, 0, DebugHumanSmile, DebugHumanMask);
                }
                if (KeyAnimeT / 20 % 4 == 0)
                {
                    DrawHuman(g, 88, 166, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 20 % 4 == 1)
                {
                    DrawHuman(g, 88, 166, DebugGraphIndex, 25, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 20 % 4 == 2)
                {
                    DrawHuman(g, 88, 166, DebugGraphIndex, 26, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 20 % 4 == 3)
                {
                    DrawHuman(g, 88, 166, DebugGraphIndex, 31, 0, DebugHumanSmile, DebugHumanMask);
                }
                if (KeyAnimeT / 4 % 4 == 0)
                {
                    DrawHuman(g, 88, 200, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 4 == 1)
                {
                    DrawHuman(g, 88, 200, DebugGraphIndex, 15, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 4 == 2)
                {
                    DrawHuman(g, 88, 200, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 4 == 3)
                {
                    DrawHuman(g, 88, 200, DebugGraphIndex, 20, 0, DebugHumanSmile, DebugHumanMask);
                }
                // A 12-step cycle, four ticks per step: steps 0..6 show poses 6, 9, 0, 3, 6, 9, 0,
                // and steps 7..11 show pose 19. The row below repeats it with 29 for the last
                // steps.
                if (KeyAnimeT / 4 % 12 == 0)
                {
                    DrawHuman(g, 112, 166, DebugGraphIndex, 6, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 1)
                {
                    DrawHuman(g, 112, 166, DebugGraphIndex, 9, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 2)
                {
                    DrawHuman(g, 112, 166, DebugGraphIndex, 0, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 3)
                {
                    DrawHuman(g, 112, 166, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 4)
                {
                    DrawHuman(g, 112, 166, DebugGraphIndex, 6, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 5)
                {
                    DrawHuman(g, 112, 166, DebugGraphIndex, 9, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 6)
                {
                    DrawHuman(g, 112, 166, DebugGraphIndex, 0, 0, DebugHumanSmile, DebugHumanMask);
                }
                else
                {
                    DrawHuman(g, 112, 166, DebugGraphIndex, 19, 0, DebugHumanSmile, DebugHumanMask);
                }
                if (KeyAnimeT / 4 % 12 == 0)
                {
                    DrawHuman(g, 112, 200, DebugGraphIndex, 6, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 1)
                {
                    DrawHuman(g, 112, 200, DebugGraphIndex, 9, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 2)
                {
                    DrawHuman(g, 112, 200, DebugGraphIndex, 0, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 3)
                {
                    DrawHuman(g, 112, 200, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 4)
                {
                    DrawHuman(g, 112, 200, DebugGraphIndex, 6, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 5)
                {
                    DrawHuman(g, 112, 200, DebugGraphIndex, 9, 0, DebugHumanSmile, DebugHumanMask);
                }
                else if (KeyAnimeT / 4 % 12 == 6)
                {
                    DrawHuman(g, 112, 200, DebugGraphIndex, 0, 0, DebugHumanSmile, DebugHumanMask);
                }
                else
                {
                    DrawHuman(g, 112, 200, DebugGraphIndex, 29, 0, DebugHumanSmile, DebugHumanMask);
                }
                if (KeyAnimeT / 10 % 2 == 0)
                {
                    DrawHuman(g, 136, 166, DebugGraphIndex, 27, 0, DebugHumanSmile, DebugHumanMask);
                }
                else
                {
                    DrawHuman(g, 136, 166, DebugGraphIndex, 28, 0, DebugHumanSmile, DebugHumanMask);
                }

                if (KeyAnimeT / 15 % 2 == 0)
                {
                    DrawHuman(g, 160, 166, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                    g.DrawImage(imgMain, 158f, 181f, 131, 196, 23, 10);
                }
                else
                {
                    DrawHuman(g, 160, 166, DebugGraphIndex, 28, 0, DebugHumanSmile, DebugHumanMask);
                    g.DrawImage(imgMain, 158f, 182f, 131, 206, 23, 10);
                }
                if (KeyAnimeT / 15 % 2 == 0)
                {
                    DrawHuman(g, 184, 166, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                    g.DrawImage(imgMain, 182f, 181f, 131, 216, 23, 10);
                }
                else
                {
                    DrawHuman(g, 184, 166, DebugGraphIndex, 28, 0, DebugHumanSmile, DebugHumanMask);
                    g.DrawImage(imgMain, 182, 182, 131, 226, 23, 10);
                }
                if (KeyAnimeT / 15 % 2 == 0)
                {
                    DrawHuman(g, 208, 166, DebugGraphIndex, 3, 0, DebugHumanSmile, DebugHumanMask);
                    g.DrawImage(imgMain, 209, 167, 201, 23, 15, 12);
                }
                else
                {
                    DrawHuman(g, 208, 166, DebugGraphIndex, 22, 0, DebugHumanSmile, DebugHumanMask);
                    g.DrawImage(imgMain, 209, 166, 201, 23, 15, 12);
                }
                d = 190;
                e = 30;
                g.SetColor(255, 179, 207);
                // The settings rows are 14 px apart. DebugStatusY moves the highlight and the
                // arrows on each side.
                g.FillRect(d - 2, e + DebugStatusY * 14, 40f, 14);
                g.DrawImage(imgMain, d - 4 - 4 - KeyAnimeT / 8 % 3, e + 2 + DebugStatusY * 14, 20, 0, 4, 8);
                g.DrawImage(imgMain, d + 36 + 4 + KeyAnimeT / 8 % 3, e + 2 + DebugStatusY * 14, 16, 0, 4, 8);
                g.SetColor(0, 0, 0);
                g.DrawString(LT("絵 <0>", DebugGraphIndex), d, e + 12 - 12);
                g.DrawString(LT("表情 <0>", DebugHumanSmile), d, e + 14 + 12 - 12);
                g.DrawString(LT("ﾏｽｸ  <0>", DebugHumanMask), d, e + 28 + 12 - 12);
                g.DrawString(LT("向き <0>", DebugHumanDirec), d, e + 42 + 12 - 12);
                if (DebugVisKage == 0)
                {
                    g.DrawString(LT("影  ｵﾌ"), d, e + 56 + 12 - 12);
                }
                else
                {
                    g.DrawString(LT("影  ON"), d, e + 56 + 12 - 12);
                }
                if (DebugVisNumber == 0)
                {
                    g.DrawString(LT("数字ｵﾌ"), d, e + 70 + 12 - 12);
                }
                else
                {
                    g.DrawString(LT("数字ON"), d, e + 70 + 12 - 12);
                }
                // CallGraphSeibetu returning 0 shows 男; any other value shows the other label.
                if (CallGraphSeibetu(DebugGraphIndex) == 0)
                {
                    g.DrawString(LT("男"), d, e + 84 + 12 - 12);
                }
                else
                {
                    g.DrawString(LT("女ｶﾓ"), d, e + 84 + 12 - 12);
                }
            }
            // Debug menu. DebugFormY picks the page, and the highlight follows DebugStatusY in
            // 15-px rows except when DebugFormY is 99.
            if (ModeForm == 99)
            {
                g.SetColor(30, 30, 30);
                g.FillRect(0f, 0f, 240f, 240f);
                g.SetColor(255, 255, 255);
                g.DrawString(Replace("ﾃﾞﾊﾞｯｸﾞｳｨﾝﾄﾞｳ <0>", ((DebugFormY + 1) + string.Empty)), 120f, 12f, 2);
                if (DebugFormY != 99)
                {
                    g.SetColor(65, 65, 145);
                    g.FillRect(10f, 35 + 15 * DebugStatusY, 220f, 15f);
                }
                if (DebugFormY == 0)
                {
                    a = 0;
                    for (; a < 2; a++)
                    {
                        g.SetColor(145, 65, 65);
                        // The ON/OFF highlight is at x 139 + 36*(1 - DM_On[a]): a value of 1 marks
                        // ON at 139 and 0 marks OFF at 175.
                        g.FillRect(139 + 36 * (1 - DM_On[a]), 50 + 15 * a, 24f, 15f);
                        g.SetColor(255, 255, 255);
                        g.DrawString("ON    OFF", 142f, (65 + 15 * a) - 12);
                    }
                    // A value of 0 shows the off label. Otherwise the track number shown is the
                    // stored value minus 1, so 3 shows bgm2.
                    if (DM_On[3] == 0)
                    {
                        g.DrawString(LT(" < 消す >"), 70f, 83f);
                    }
                    else
                    {
                        g.DrawString("< bgm" + (DM_On[3] - 1) + " >", 70f, 83f);
                    }
                    g.SetColor(255, 255, 255);
                    if (DM_On[4] == 0)
                    {
                        g.DrawString(LT(" < 消す >"), 70f, 98f);
                    }
                    else
                    {
                        g.DrawString("< se" + (DM_On[4] - 1) + " >", 70f, 98f);
                    }
                    g.SetColor(255, 255, 255);
                    g.DrawString(" ▼画像更新", 20f, 38f);
                    g.DrawString(" 各種処理", 20f, 53f);
                    g.DrawString(" 描画系測定", 20f, 68f);
                    g.DrawString(" BGM", 20f, 83f);
                    g.DrawString(" 効果音", 20f, 98f);
                    g.DrawString("<<                      >>", 20f, 113f);
                    // DebugZougakuX picks which of the 24 actions (0..23) the row shows; other
                    // values leave only the arrows.
                    if (DebugZougakuX == 0)
                    {
                        g.DrawString(" 資金増額", 38f, 113f);
                    }
                    else if (DebugZougakuX == 1)
                    {
                        g.DrawString(" 貧乏事務所に引越し", 38f, 113f);
                    }
                    else if (DebugZougakuX == 2)
                    {
                        g.DrawString(" 普通事務所に引越し", 38f, 113f);
                    }
                    else if (DebugZougakuX == 3)
                    {
                        g.DrawString(" 富豪事務所に引越し", 38f, 113f);
                    }
                    else if (DebugZougakuX == 4)
                    {
                        g.DrawString(" 全ﾚｺｰﾄﾞ会社追加", 38f, 113f);
                    }
                    else if (DebugZougakuX == 5)
                    {
                        g.DrawString(" 全ﾗｲﾌﾞ会場追加", 38f, 113f);
                    }
                    else if (DebugZougakuX == 6)
                    {
                        g.DrawString(" 全営業追加", 38f, 113f);
                    }
                    else if (DebugZougakuX == 7)
                    {
                        g.DrawString(" ｺﾝｾﾌﾟﾄﾎﾟｲﾝﾄMAX", 38f, 113f);
                    }
                    else if (DebugZougakuX == 8)
                    {
                        g.DrawString(" 全宣伝の追加", 38f, 113f);
                    }
                    else if (DebugZougakuX == 9)
                    {
                        g.DrawString(" 目指す道のﾚﾍﾞﾙｱｯﾌﾟ", 38f, 113f);
                    }
                    else if (DebugZougakuX == 10)
                    {
                        g.DrawString(" アイテム販売が来る", 38f, 113f);
                    }
                    else if (DebugZougakuX == 11)
                    {
                        g.DrawString(" 全ﾃｰﾏ表示", 38f, 113f);
                    }
                    else if (DebugZougakuX == 12)
                    {
                        g.DrawString(" 全ﾃｰﾏ最高ﾚﾍﾞﾙ", 38f, 113f);
                    }
                    else if (DebugZougakuX == 13)
                    {
                        g.DrawString(" ﾚｯｽﾝの更新", 38f, 113f);
                    }
                    else if (DebugZougakuX == 14)
                    {
                        g.DrawString(" 全ｸﾞｯｽﾞ追加", 38f, 113f);
                    }
                    else if (DebugZougakuX == 15)
                    {
                        g.DrawString(" 事務所ﾗﾝｸｱｯﾌﾟ", 38f, 113f);
                    }
                    else if (DebugZougakuX == 16)
                    {
                        g.DrawString(" エンディング突入", 38f, 113f);
                    }
                    else if (DebugZougakuX == 17)
                    {
                        g.DrawString(" 目指す道の全部表示", 38f, 113f);
                    }
                    else if (DebugZougakuX == 18)
                    {
                        g.DrawString(" 音楽賞突入", 38f, 113f);
                    }
                    else if (DebugZougakuX == 19)
                    {
                        g.DrawString(" 日本ミリオン大賞突入", 38f, 113f);
                    }
                    else if (DebugZougakuX == 20)
                    {
                        g.DrawString(" ｽｶｳﾄ全領域の解放", 38f, 113f);
                    }
                    else if (DebugZougakuX == 21)
                    {
                        g.DrawString(" 称号とﾃｰﾏの組合せ解除", 38f, 113f);
                    }
                    else if (DebugZougakuX == 22)
                    {
                        g.DrawString(" 引退の引き止めﾎﾞｰﾅｽ", 38f, 113f);
                    }
                    else if (DebugZougakuX == 23)
                    {
                        g.DrawString(" ユニット解放", 38f, 113f);
                    }
                    g.DrawString("<<                      >>", 20f, 128f);
                    // DebugEventX 0 or 1 picks which event row label is shown.
                    if (DebugEventX == 0)
                    {
                        g.DrawString(" 喜びイベント表示", 38f, 128f);
                    }
                    else if (DebugEventX == 1)
                    {
                        g.DrawString(" 悲しみイベント表示", 38f, 128f);
                    }
                    g.DrawString(" 人の絵の確認", 38f, 143f);
                    g.DrawString(" オーラ発生", 38f, 158f);
                    // The index and the matching EigyoName are passed as one tab-separated string
                    // for <0> and <1>.
                    g.DrawString(LT(" << 営業追加 <0> <1>>>", DebugAddEigyoPoint + "\t" + EigyoName[EigyoPointIndex[DebugAddEigyoPoint]]), 20f, 173f);
                    g.DrawString(" タレント候補を全員表示", 38f, 188f);
                    g.DrawString(" 全営業内容の確認", 38f, 203f);
                    g.DrawString(" 営業の発生チェック", 38f, 218f);
                }
                else if (DebugFormY == 1)
                {
                    g.SetColor(255, 255, 255);
                    g.DrawString(LT(" << ニュース記事 >>"), 20f, 38f);
                    g.DrawString(NewsTitle[DebugNewsX], 134f, 38f);
                    String s12 = kiryokuDebug == 0 ? "OFF" : "ON";
                    g.DrawString(LT( "ﾀﾚﾝﾄの体力表示 <1>", s12 ), 20f, 53f);
                    g.DrawString("ふきだし" + fukiIndex_, 20f, 68f);
                    g.DrawString("曲名確認画面", 20f, 83f);
                    g.DrawString("ﾌｧﾝｻｰﾋﾞｽ全解放", 20f, 98f);

                    // For bubble 63, DrawFuki2_ is used for zh, zh-CN, ko and any language where
                    // En() is false; only the English case uses DrawFuki2. OldDrawFuki2 is always
                    // drawn below at y 89 so both renderings can be compared.
                    if (fukiIndex_ == 63)
                    {
                        if ( bririlin.unity.util.Language.GetLanguageCode().Equals("zh") || bririlin.unity.util.Language.GetLanguageCode().Equals("zh-CN") || bririlin.unity.util.Language.GetLanguageCode().Equals("ko") )
                        {
                            DrawFuki2_(g, 170, 70, fukiIndex_);
                        }
                        else if (En())
                        {
                            DrawFuki2(g, 170, 70, fukiIndex_);
                        }
                        else
                        {
                            DrawFuki2_(g, 170, 70, fukiIndex_);
                        }
                    }
                    else
                    {
                        DrawFuki2(g, 170, 70, fukiIndex_);
                    }
                    OldDrawFuki2(g, 170, 89, fukiIndex_);
                }
            }
        }
    }
}
