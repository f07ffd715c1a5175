/*
 * Draws the body of the sub-form screen that ModeForm selects. The screens are the artist pick
 * menus, the two-page artist sheet, goods slots and the goods purchase list, live services, the
 * live song pick, goods and artist level-up screens, new-song setup, concept allocation, the
 * options menu and the help pages. Each block reads game-state arrays through ZyuminIndex,
 * HumanIndex or the FormX/StatusX/StatusY cursor. Most blocks register touch areas whose ids are
 * 131072 plus a row or choice number. Menus opened from the side menu are anchored at
 * TSubMenuX/TSubMenuY, which the side-menu drawer leaves pointing at its selected row. Several
 * blocks also write state while they draw: selected indices, clamped stock, order size, unlocked
 * services, service cost and level-up cost.
 */
using System;
using bririlin.common.cfg;
using bririlin.unity;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;
using form;

// ReSharper disable InconsistentNaming

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// The ModeForm checks are separate ifs, but each tests a different value, so at most one
        /// block runs per call. The goods-purchase block can return before drawing anything else
        /// after it queues a message.
        /// </summary>
        private void _draw3(Graphics g)
        {
            string str;
            int a_, j, f_, h_;
            // font_ is the Graphics' current font object. Blocks change its size with SetSize and
            // SetFont, then set the size back to 0 before the next part.
            var font_ = g.GetFont();
            int draw_origin_x_ = g.GetOriginX();
            int draw_origin_y_ = g.GetOriginY();

            //ケイヤク中のアーティスト
            if (ModeForm == 2)
            {
                // The array has one entry per artist slot, including empty ones, so a menu row
                // index equals its slot index. An empty slot (negative ArtistHuman) shows the
                // recruit label instead of a name.
                var artist_array_ = new string[ArtistMax];
                for (int a = 0; a < ArtistMax; a++)
                {
                    if (ArtistHuman[a] >= 0)
                    {
                        artist_array_[a] = ZyuminName[HumanZyumin[ArtistHuman[a]]];
                    }
                    else
                    {
                        artist_array_[a] = LT("新人募集");
                    }
                }
                // The menu is anchored at the side-menu position, and StatusY is the highlighted
                // row.
                DrawMenu(g, artist_array_, TSubMenuX, TSubMenuY, StatusY);
            }

            //ケイヤク中のアーティスト（ライブ参照）
            if (ModeForm == 78)
            {
                // Only filled slots are counted here. The name array is sized to that count, and
                // the next loop visits just that many slots from the start.
                int artist_array_num_ = 0;
                for (int a = 0; a < ArtistMax; a++)
                {
                    if (ArtistHuman[a] >= 0)
                    {
                        artist_array_num_++;
                    }
                }
                var artist_array_ = new string[artist_array_num_];

                for (int a = 0; a < artist_array_num_; a++)
                {
                    // A slot holding -1 takes its name from the slot after it, sets TalentStatusY
                    // to the artist count and resets StatusY. A filled slot sets TalentStatusY
                    // back to 0, so the last slot visited decides the final TalentStatusY.
                    if (ArtistHuman[a] == -1 && artist_array_num_ >= 1)
                    {
                        artist_array_[a] = ZyuminName[HumanZyumin[ArtistHuman[a + 1]]];
                        TalentStatusY = artist_array_num_;
                        StatusY = 0;
                    }
                    else if (ArtistHuman[a] >= 0)
                    {
                        artist_array_[a] = ZyuminName[HumanZyumin[ArtistHuman[a]]];
                        TalentStatusY = 0;
                    }
                }

                // With no contracted artist, a message is queued in place of the menu, so DrawMenu
                // is not given an empty array.
                if (artist_array_num_ == 0)
                {
                    AddKaiwa(g, LT("ユニットのメインとなるアーティストが一人もいません・・・"), 0);
                }
                else
                {
                    DrawMenu(g, artist_array_, TSubMenuX, TSubMenuY, StatusY);
                }
            }

            //アーティスト情報
            if (ModeForm == 3)
            {
                scrollValue_ = 0;
                int syogo_ = 0, artist_ = 0;
                // Counts filled artist slots so the title can show the page total.
                for (int a = 0; a < ArtistMax; a++)
                {
                    if (ArtistHuman[a] >= 0)
                    {
                        artist_++;
                    }
                }
                // FormX_ walks two pages per artist: FormX_/2 picks the artist and FormX_ % 2
                // picks the command page. With 3 artists the title runs up to 6 pages, and FormX_
                // 5 is the second page of the third artist. The two numbers go to LT as one
                // tab-joined string for the <0> and <1> places.
                DrawWindow(g, 220, 176, 11, LT("アーティスト情報 <0>/<1>", ((FormX_ + 1) + "\t" + (artist_*2))));

                // The page arrows move 0 to 2 px outward with KeyAnimeT/4 % 3, the left one to the
                // left and the right one to the right.
                surface.GameView.AddTouch(g, 1, (24 - KeyAnimeT/4%3), 51, apdat_.resCom_.seb[0], 3, 16);
                surface.GameView.AddTouch(g, 1, (216 + KeyAnimeT/4%3), 51, apdat_.resCom_.seb[0], 1, 18);
                // These indices are form fields rather than locals. The live-service, new-song and
                // artist level-up blocks read ZyuminIndex and HumanIndex without setting them.
                ZyuminIndex = ZyuminList[FormX_/2];
                HumanIndex = ZyuminHuman[ZyuminIndex];
                ArtistIndex = FormX_/2;
                for (int a = 0; a < 8; a++)
                {
                    syogo_ += ZyuminNinki[HumanZyumin[HumanIndex]][a%4][a/4];
                }
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0> <1>歳", ZyuminName[ZyuminIndex] + "\t" + ZyuminAge[ZyuminIndex]), 28, 67);
                g.DrawImage(imgMotiIcon, (154), (62), 0, 0, 17, 19);
                g.DrawImage(imgMotiBar, (168), (66), 0, 0, 49, 15);
                // The bar rounds motivation down to tens before scaling it to 49 px. For example,
                // 67 becomes 60 and draws 60*49/100 = 29 px of the filled strip over the empty
                // one.
                g.DrawImage(imgMotiBar, (168), (66), 0, 15, HumanYarukiNow[HumanIndex]/10*10*49/100, 15);
                DrawBox(g, (17), (82), (219), (182));
                EventGChange(4, 5);
                g.DrawImage(imgEvent, (24), (93), 0, 0, 48, 78);
                int komaX_ = 0;
                komaX_ = FormX_%2;
                int gX_ = 0;
                // Page 0 uses pose offset 6 and page 1 uses offset 3, each plus the walk frame
                // from WalkAnime. A tired artist (energy below TiredAll) gets pose 25 and a bubble
                // instead.
                if (komaX_ == 0)
                {
                    gX_ = (6 + WalkAnime[KeyAnimeT/6%4]);
                }
                else
                {
                    gX_ = (3 + WalkAnime[KeyAnimeT/6%4]);
                }
                int walk_anim_ = 0;
                // KeyAnimeT/2 % 21 is 0 for two ticks in every 42, for example KeyAnimeT 42 and
                // 43. Only during those ticks is frame 3 passed to DrawHuman.
                if (KeyAnimeT/2%21 == 0)
                {
                    walk_anim_ = 3;
                }
                if (HumanKiryokuNow[HumanIndex] < TiredAll)
                {
                    DrawFuki2(g, 48, (106), 2);
                    gX_ = 25;
                }
                DrawHuman(g, 40, (130), ZyuminGraph[ZyuminIndex], gX_, HumanFire[HumanIndex], walk_anim_);
                //コマンド

                a_ = 0;
                // a_ counts the nonzero HumanEigyoMax entries. It is passed to the second command
                // label on page 0.
                for (j = 0; j < EigyoMax; j++)
                {
                    if (HumanEigyoMax[HumanIndex][j] != 0)
                    {
                        a_++;
                    }
                }
                g.SetColor(255, 179, 207);
                // The highlight y is 90 + 16*(1+StatusY) - 13, so row 0 sits at 93 and row 4 at
                // 157, one pixel above the labels at 94 through 158.
                g.FillRect(76, (90 + 16*(1 + StatusY) - 12 - 1), 138, 14);
                g.DrawImage(imgMain, (212 + KeyAnimeT/6%2), (90 + 16*(1 + StatusY) - 12 - 1 + 3), 66, 0, 16, 10);
                // All five rows get touch areas on both pages. Row j reports 131072 + j, so the
                // fourth row reports 131075.
                for (j = 0; j < 5; j++)
                {
                    surface.GameView.AddTouch(g, 3, 76, (90 + 16*(1 + j) - 12 - 1), 138, 14, 131072 + j);
                }
                g.SetColor(30, 30, 30);
                if (komaX_ == 0)
                {
                    g.DrawString(LT("レッスンする"), 78, 94);
                    g.DrawString(LT("", a_), 78, 110);
                    // The new-song label turns red in three cases: a new CD timer between 1 and 3,
                    // a release that came out no more than NewCDStopDay days ago, or energy below
                    // TiredNewCD. Otherwise it stays dark.
                    if (HumanNewCDTime[HumanIndex] > 0 && HumanNewCDTime[HumanIndex] <= 3)
                    {
                        g.SetColor(196, 30, 30);
                    }
                    else if (HumanHanbai[HumanIndex] >= 0 && TimeDay - HumanCDDay[HumanIndex][0] <= NewCDStopDay)
                    {
                        g.SetColor(196, 30, 30);
                    }
                    else if (HumanKiryokuNow[HumanIndex] < TiredNewCD)
                    {
                        g.SetColor(196, 30, 30);
                    }
                    else
                    {
                        g.SetColor(30, 30, 30);
                    }
                    g.DrawString(LT("新曲制作"), 78, 126);

                    // The live label turns red when energy is below TiredLive or the artist has no
                    // CDs yet.
                    if (HumanKiryokuNow[HumanIndex] < TiredLive || ZyuminCDMax[ZyuminIndex] == 0)
                    {
                        g.SetColor(196, 30, 30);
                    }
                    else
                    {
                        g.SetColor(30, 30, 30);
                    }
                    g.DrawString(LT("ライブ開催"), 78, 142);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("販売グッズ変更"), 78, 158);
                }
                else if (komaX_ == 1)
                {
                    // Page 1 lists its own five commands on the same five rows and touch ids as
                    // page 0.
                    g.DrawString(LT("目指す道を変更"), 78, 94);
                    g.DrawString(LT("レコード会社移籍"), 78, 110);
                    g.DrawString(LT("過去発売作品"), 78, 126);
                    g.DrawString(LT("改名する"), 78, 142);
                    g.DrawString(LT("引退する…"), 78, 158);
                }


                // The footer under the box depends on page and row. Page 0 row 2 shows the latest
                // CD and its sales, page 0 row 3 shows attendance, and page 1 row 0 shows the path
                // stars. Every other case shows the six parameters.
                if (komaX_ == 0 && StatusY == 2)
                {
                    g.SetColor(60, 100, 200);
                    //都道府録の曲一覧
                    string cd_name_ = string.Empty;
                    // An empty CD name is replaced by a single space before it is passed to LT.
                    if (HumanCDName[HumanIndex][0] == string.Empty)
                    {
                        cd_name_ = " ";
                    }
                    else
                    {
                        cd_name_ = HumanCDName[HumanIndex][0];
                    }
                    g.DrawString(LT("", cd_name_), 28, (185));
                    g.DrawString(LT("累計販売数"), 28, (201));
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("<0>枚", Unit(HumanCDUriage[HumanIndex][0])), (212), (185), 4);
                    g.DrawString(LT("<0>枚", Unit(ZyuminCDAllHanbai[ZyuminIndex])), (212), (201), 4);
                }
                else if (komaX_ == 0 && StatusY == 3)
                {
                    g.SetColor(60, 100, 200);
                    //みんなの動員
                    g.DrawString(LT("今年の動員"), 28, (185));
                    g.DrawString(LT("累計動員数"), 28, (201));
                    g.SetColor(30, 30, 30);
                    // The yearly figure goes on the upper line (185) and the total on the lower
                    // (201), matching the label order, even though the calls run in the other
                    // order.
                    g.DrawString(LT("<0>人", Unit(ZyuminLiveAll[ZyuminIndex])), (212), (201), 4);
                    g.DrawString(LT("<0>人", Unit(ZyuminLiveYearAll[ZyuminIndex])), (212), (185), 4);
                }
                else if (komaX_ == 1 && StatusY == 0)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString(LT("目指す道"), 28, (185));
                    int ninkix_ = 124, ninkiy_ = 185;
                    // Five star slots 13 px apart start at x 124. A filled star is drawn over the
                    // empty one for each slot below the path level, so level 3 fills the first
                    // three. Above level 5, DrawKiwami adds a mark at x 176, the fifth slot.
                    for (j = 0; j < 5; j++)
                    {
                        g.DrawImage(imgMain, ninkix_ + 13*j, ninkiy_, 180, 76, 11, 12);
                        if (j < ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]])
                        {
                            g.DrawImage(imgMain, ninkix_ + 13*j, ninkiy_, 192, 76, 11, 12);
                        }
                    }
                    if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] > 5)
                    {
                        DrawKiwami(g, ninkix_ + 52, ninkiy_);
                    }
                    g.SetColor(30, 30, 30);
                    // SyogoName entry 5 holds the path title shown on the left. The level name
                    // uses level - 1, so level 1 reads entry 0.
                    g.DrawString(SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5], 28, (201));
                    g.DrawString(SyogoName[ZyuminSyogoIndex[ZyuminIndex]][ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] - 1], (124), (201));
                }
                else
                {
                    //Spec
                    for (j = 0; j < 6; j++)
                    {
                        g.SetColor(60, 100, 200);
                        // The six parameters sit in a 3 by 2 grid: j/2 picks a column 64 px apart
                        // and j % 2 the line. Parameter 3 therefore lands in column 1, second
                        // line, with its label at x 94, y 201.
                        g.DrawText(ParaName[j] + string.Empty, (30 + 64*(j/2)), (197 + 16*(j%2) - 12), (32), 0);
                        DrawYen(g, 30 + 64*(j/2) + 50, 197 + 16*(j%2) - 10, CallZyuminParaNow(ZyuminIndex, j), 0, 0);
                    }
                }
            }

            //グッズ変更
            if (ModeForm == 65)
            {
                DrawWindow(g, 220, 158, 11, LT("<0>さんのグッズ変更", ZyuminName[ZyuminIndex]));

                // Repeats the artist count and the popularity sum from the artist sheet before the
                // goods slots are drawn.
                int syogo_ = 0, artist_ = 0;
                for (int a = 0; a < ArtistMax; a++)
                {
                    if (ArtistHuman[a] >= 0)
                    {
                        artist_++;
                    }
                }
                // ZyuminIndex and HumanIndex are set again from FormX_, the same way as on the
                // artist sheet.
                ZyuminIndex = ZyuminList[FormX_/2];
                HumanIndex = ZyuminHuman[ZyuminIndex];
                for (int a = 0; a < 8; a++)
                {
                    syogo_ += ZyuminNinki[HumanZyumin[HumanIndex]][a%4][a/4];
                }
                // The origin moves down by half the game height minus 105. A 272-px screen shifts
                // everything after this point down 31 px.
                g.SetOrigin(0, view_.GetGameHeight()/2 - 105);

                g.SetColor(60, 100, 200);
                int ninkix_ = 134, ninkiy_ = 67;
                for (j = 0; j < 5; j++)
                {
                    g.DrawImage(imgMain, ninkix_ + 13*j, ninkiy_, 180, 76, 11, 12);
                    if (j < ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]])
                    {
                        g.DrawImage(imgMain, ninkix_ + 13*j, ninkiy_, 192, 76, 11, 12);
                    }
                }
                g.DrawString(SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5], 28, ninkiy_);
                int x_ = 0;
                DrawBox(g, (17), (82 + x_), (219), (182 + x_));
                EventGChange(4, 5);
                g.DrawImage(imgEvent, (24), (93 + x_), 0, 0, 48, 78);
                int gX_ = 0;
                gX_ = (6 + WalkAnime[KeyAnimeT/6%4]);

                int walk_anim_ = 0;
                if (KeyAnimeT/2%21 == 0)
                {
                    walk_anim_ = 3;
                }
                if (HumanKiryokuNow[HumanIndex] < TiredAll)
                {
                    DrawFuki2(g, 48, (106 + x_), 2);
                    gX_ = 25;
                }
                DrawHuman(g, 40, (130 + x_), ZyuminGraph[ZyuminIndex], gX_, HumanFire[HumanIndex], walk_anim_);
                //コマンド

                a_ = 0;
                for (j = 0; j < EigyoMax; j++)
                {
                    if (HumanEigyoMax[HumanIndex][j] != 0)
                    {
                        a_++;
                    }
                }
                g.SetColor(255, 179, 207);
                // The highlight is drawn at 103 + 17*(1+StatusY) - 13, so row 0 is at y 107. It
                // uses the same 17-px pitch as the slot text lines.
                g.FillRect(76, (103 + 17*(1 + StatusY) - 12 - 1 + x_), 138, 16);
                g.DrawImage(imgMain, (212 + KeyAnimeT/6%2), (106 + 16*(1 + StatusY) - 12 - 1 + 3 + x_), 66, 0, 16, 10);

                // GoodsIndex is taken from List at StatusX. The goods level-up blocks use it as
                // the row within page FormX.
                GoodsIndex = List[StatusX];
                g.SetColor(60, 100, 200);
                if (En())
                {
                    g.DrawString("Name", 111, 88 + x_);
                }
                else
                {
                    g.DrawString(LT("名前"), 111, 88 + x_);
                }
                g.DrawString(LT("相性"), 172, 88 + x_);
                // One line is drawn per slot the artist has. A slot holding -1 is empty and shows
                // a grey placeholder with no icon or rating.
                for (j = 0; j < ZyuminSlot[ZyuminIndex]; j++)
                {
                    int gindex_ = ZyuminGoods[ZyuminIndex][j];
                    g.SetColor(60, 100, 200);
                    if (gindex_ != -1)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(GoodsName[gindex_], 100, 121 + 17*j - 12 + x_);

                        // Goods icons sit in a sheet six 40-px cells wide. GoodsGraph 14 reads
                        // column 2, row 2, at source 80,80, drawn shrunk to 16 by 16.
                        g.DrawScaledImage(imgGoodsGraph, 76, 119 + 17*j - 12 + x_, 16, 16, 40* (GoodsGraph[gindex_]%6), 40* (GoodsGraph[gindex_]/6), 40, 40);
                        // The level badge is drawn under a 0.7 scale. a and b go by reference into
                        // BeginLocalCoordination, which can rewrite them for that scale.
                        // EndLocalCoordination and PopMatrix then undo the two steps in reverse
                        // order.
                        g.PushMatrix( Matrix.Scale(0.7f, 0.7f) );

                        int a = 76;
                        int b = 118 + 17*j + x_;
                        g.BeginLocalCoordination(ref a, ref b);
                        g.DrawImage(apdat_.resOther_.img[15], a, b, 0, 0, 9, 7);
                        apdat_.DrawNumImage(g, 23, GoodsLevel[gindex_], a + 9, b, 0, 1);
                        // The max mark blinks, shown for 10 frames in every 20, when experience
                        // has reached nextExpTable_ for the current level and the level is not 10.
                        if (GoodsExp[gindex_] >= nextExpTable_[GoodsLevel[gindex_]] && FormTime%20 < 10 && GoodsLevel[gindex_] != 10)
                        {
                            g.DrawImage(imgMax, a + 10, b + 1);
                        }
                        g.EndLocalCoordination();
                        g.PopMatrix();

                        string izon_ = string.Empty;
                        // GoodsCombi values 2, 1, 0, -1 and -2 map to five ratings from best to
                        // worst. Any other value leaves the text empty.
                        if (GoodsCombi[gindex_][ZyuminSyogoIndex[ZyuminIndex]] == 2)
                        {
                            izon_ = LT("最良");
                        }
                        else if (GoodsCombi[gindex_][ZyuminSyogoIndex[ZyuminIndex]] == 1)
                        {
                            izon_ = LT("良い");
                        }
                        else if (GoodsCombi[gindex_][ZyuminSyogoIndex[ZyuminIndex]] == 0)
                        {
                            izon_ = LT("普通");
                        }
                        else if (GoodsCombi[gindex_][ZyuminSyogoIndex[ZyuminIndex]] == -1)
                        {
                            izon_ = LT("悪い");
                        }
                        else if (GoodsCombi[gindex_][ZyuminSyogoIndex[ZyuminIndex]] == -2)
                        {
                            izon_ = LT("最悪");
                        }
                        // Showing a rating here marks it as seen in GoodsCombiHidden. The purchase
                        // list reads that flag to show the rating instead of a dash.
                        if (izon_ != string.Empty) //相性をチェック済みに
                        {
                            GoodsCombiHidden[gindex_][ZyuminSyogoIndex[ZyuminIndex]] = 1;
                        }
                        g.SetColor(60, 100, 200);
                        g.DrawString(izon_, (185), (121 + 17*j - 12 + x_), 2);
                    }
                    else
                    {
                        g.SetColor(160, 160, 160);
                        g.DrawString(LT("なし"), 111, 121 + 17*j - 12 + x_);
                    }
                    // Slot j reports 131072 + j.
                    surface.GameView.AddTouch(g, 3, 76, 121 + 16*j - 12 - 1 + x_, 138, 14, 131072 + j);
                }
                g.SetColor(60, 100, 200);
                g.DrawString(LT("ﾗｲﾌﾞで販売するｸﾞｯｽﾞを選択します"), 120, (185 + x_), 2);
            }

            //ライブメニュー
            if (ModeForm == 82)
            {
                // zurasi_ lifts the live-service window 16 px. y_ below works out to 18 - 16 = 2.
                int zurasi_ = -16;
                DrawWindow(g, 220, (176), (11 + zurasi_), LT("<0>さんのライブサービス", ZyuminName[ZyuminIndex]));

                int syogo_ = 0, artist_ = 0;
                for (int a = 0; a < ArtistMax; a++)
                {
                    if (ArtistHuman[a] >= 0)
                    {
                        artist_++;
                    }
                }
                EventGChange(2, 7);
                g.DrawImage(imgEvent, 26, 63 + zurasi_);
                ZyuminIndex = ZyuminList[FormX_/2];
                HumanIndex = ZyuminHuman[ZyuminIndex];
                for (int a = 0; a < 8; a++)
                {
                    syogo_ += ZyuminNinki[HumanZyumin[HumanIndex]][a%4][a/4];
                }
                int y_ = 18 + zurasi_;
                g.SetColor(255, 179, 207);
                // The song-row icon sits at x 24 in English and 30 otherwise, to fit the label's
                // width.
                if (En())
                {
                    g.DrawImage(imgMain, 24, y_ + 100, 61, 115, 13, 14);
                }
                else
                {
                    g.DrawImage(imgMain, 30, y_ + 100, 61, 115, 13, 14);
                }
                // The song row reports plain 131072. The service boxes add j + 1, so service 0
                // reports 131073 and stays distinct from the song row.
                surface.GameView.AddTouch(g, 3, 84, 99 + y_, 130, 16, 131072, TouchOption.Create(256));
                if (StatusY == 0)
                {
                    g.FillRect(84, 99 + y_, 130, 16);
                }
                g.SetColor(60, 100, 200);
                if (En())
                {
                    g.DrawString(LT("選曲名"), 39, 101 + y_);
                }
                else
                {
                    g.DrawString(LT("選曲名"), 45, 101 + y_);
                }
                g.SetColor(30, 30, 30);
                // LiveSelectSong here and ZyuminService below are indexed by ArtistIndex, which
                // this block does not set. ZyuminIndex and HumanIndex are set a few lines up from
                // FormX_.
                g.DrawString(HumanCDName[HumanIndex][LiveSelectSong[ArtistIndex]], 148, 101 + y_, 2);
                DrawBox(g, (17), (117 + y_), (219), (182 + y_));
                int gX_ = 0;
                gX_ = (6 + WalkAnime[KeyAnimeT/6%4]);
                a_ = 0;
                for (j = 0; j < EigyoMax; j++)
                {
                    if (HumanEigyoMax[HumanIndex][j] != 0)
                    {
                        a_++;
                    }
                }

                // yspace2_ turns the cursor into a service index. Services sit two per line, so
                // line StatusY - 1 and column StatusX give 2*(StatusY-1) + StatusX; StatusY 3 with
                // StatusX 1 gives 5. The song row (StatusY 0) maps to 0.
                int yspace2_ = StatusY*2 + StatusX - 2;
                if (StatusY == 0)
                {
                    yspace2_ = 0;
                }
                g.SetColor(30, 30, 30);

                // ServiceEnabled holds an unlock value per service, and 0 means available.
                // Services 2 and 5 are set to 0 once the running count of records with
                // RecordZyusyoDay[i][0] above 0 reaches their value. A value of 3 clears after the
                // third such record.
                int ser_enabled = 0;
                for (int i = 0; i < RecordMax; i++)
                {
                    if (RecordZyusyoDay[i][0] > 0)
                    {
                        ser_enabled++;
                    }
                    if (ser_enabled >= ServiceEnabled[2])
                    {
                        ServiceEnabled[2] = 0;
                    }
                    if (ser_enabled >= ServiceEnabled[5])
                    {
                        ServiceEnabled[5] = 0;
                    }
                }

                int zurasi_x_ = 0;
                if (En())
                {
                    zurasi_x_ = 3;
                }

                // Every other service is set to 0 once its value is at most KaishaStar. These
                // writes go back into ServiceEnabled, so a cleared service reads as available on
                // later frames too.
                for (j = 0; j < ServiceMax; j++)
                {
                    if (ServiceEnabled[j] <= KaishaStar && j != 2 && j != 5)
                    {
                        ServiceEnabled[j] = 0;
                    }

                    // Boxes are two per line, 100 px apart: j % 2 picks the column and j / 2 the
                    // line, 18 px down. Service 3's touch area is at x 135, y 140 + y_.
                    surface.GameView.AddTouch(g, 3, (35 + ((j % 2)) * 100), (122 + j / 2 * 18 + y_), (65), (20), 131072 + j + 1); //選択肢

                    if (ServiceEnabled[j] == 0)
                    {
                        g.SetColor(30, 30, 30);
                        // Available services draw their name at size 11, one step smaller in
                        // English through FontSize, which BackFontSize then undoes.
                        font_.SetSize(11);
                        g.SetFont(font_);
                        if (En())
                        {
                            FontSize(g, 10);
                        }
                        if (j%2 == 0)
                        {
                            g.DrawString(ServiceName[j], (35 + ((j % 2)) * 100-zurasi_x_), (126 + j / 2 * 18 + y_)); //ステータス項目名
                        }
                        else
                        {
                            g.DrawString(ServiceName[j], (25 + ((j % 2)) * 100-zurasi_x_), (126 + j / 2 * 18 + y_)); //ステータス項目名
                        }
                        if (En())
                        {
                            BackFontSize(g);
                        }
                        font_.SetSize(0);
                        g.SetFont(font_);

                        int ss_;
                        // A ZyuminService value of 0 draws imgCheckBox[1] and any other value
                        // draws imgCheckBox[0]. The cost loop below charges every service whose
                        // value is not 1.
                        if (ZyuminService[ArtistIndex][j] == 0)
                        {
                            ss_ = 1;
                        }
                        else
                        {
                            ss_ = 0;
                        }

                        g.SetColor(60, 100, 200);
                        // Column 0's box is at x 90, or 93 in English. Column 1's box lands at 190
                        // in both languages, because the step is 100 - zurasi_x_.
                        g.DrawImage(imgCheckBox[ss_], (90 + zurasi_x_) + ( 100 - zurasi_x_)* ( j%2 ), 124 + j/2*18 + y_);
                    }
                    else
                    {
                        // A locked service shows only a grey dash in its place, with no check box.
                        // Its touch area is still registered above.
                        g.SetColor(150, 150, 150);
                        font_.SetSize(11);
                        g.SetFont(font_);
                        if (j%2 == 0)
                        {
                            g.DrawString(LT("－"), 60 + 100*(j%2), (126 + j / 2 * 18 + y_)); //ステータス項目名
                        }
                        else
                        {
                            g.DrawString(LT("－"), 50 + 100*(j%2), (126 + j / 2 * 18 + y_)); //ステータス項目名
                        }
                    }
                }

                // On the song row the cursor sits at its right end. Otherwise it follows the
                // selected service's column at x 105, or 108 in English, plus the column step.
                if (StatusY == 0)
                {
                    g.DrawImage(imgMain, ((210 + KeyAnimeT/6%2)), 103 + y_, 66, 0, 16, 10);
                }
                else
                {
                    g.DrawImage(imgMain, (105 + zurasi_x_ + ((100 - zurasi_x_) * (StatusX % 2)))+KeyAnimeT / 6 % 2, (126 + 18*(StatusY - 1) + y_), 66, 0, 16, 10);
                }

                g.SetColor(60, 100, 200);
                font_.SetSize(11);
                g.SetFont(font_);
                // The footer is empty for a locked service and shows ServiceMemo for an available
                // one. The song row reads ServiceEnabled[0] because yspace2_ is 0 there, then
                // draws its own description line.
                if (ServiceEnabled[yspace2_] != 0)
                {
                    g.DrawString(string.Empty, 120, (185 + y_), 2);
                }
                else if (StatusY != 0)
                {
                    g.DrawString(ServiceMemo[yspace2_], 120, (185 + y_), 2);
                }
                if (StatusY == 0)
                {
                    g.DrawString(LT("ライブの最後で選択された曲を歌います"), 120, (185 + y_), 2);
                }
                font_.SetSize(0);
                g.SetFont(font_);
                // The cost is rebuilt every frame from the first six services. Each service not
                // set to 1 adds its fee plus LiveHiyou[FormX]/50 plus the artist's parameter/7,
                // and the total is cut to a multiple of 10 after each addition. For example, 35 +
                // 4 + 3 = 42 becomes 40.
                ServiceHiyouSum = 0;
                for (j = 0; j < 6; j++)
                {
                    if (ZyuminService[ArtistIndex][j] == 1)
                    {
                        continue;
                    }
                    ServiceHiyouSum += ServiceHiyou[j] + (LiveHiyou[FormX]/50) + (ArtistPara(ArtistIndex)/7);
                    ServiceHiyouSum /= 10;
                    ServiceHiyouSum *= 10;
                }
                int b2_ = zurasi_;

                // b2_ starts as zurasi_ but the if/else always replaces it: -10 on screens lower
                // than 272 px, otherwise -6.
                if (view_.GetGameHeight() < 272)
                {
                    b2_ = -10;
                }else
                {
                    b2_ = -6;
                }
                ButtonDraw(g, 31, 222 + b2_, 178, 28, ButtonFlag);
                // A zero total shows a do-nothing line instead of a cost. The total is passed to
                // the <0> place.
                if (ServiceHiyouSum == 0)
                {
                    g.DrawString(LT("何も実施しません"), 120, (230 + b2_), 2);
                }
                else
                {
                    g.DrawString(LT("合計 <0>万円で実施します", ServiceHiyouSum), 120, (230 + b2_), 2);
                }
                surface.GameView.AddTouch(g, 2, 41, 222 + b2_, 160, 22);
            }

            //アーティストの曲一覧
            if (ModeForm == 84)
            {
                // Pages hold six songs, and (ListMax + 5) / 6 rounds up, so 13 songs give 3 pages.
                // The page arrows appear only with two or more pages, which means ListMax of 7 or
                // more.
                DrawWindow(g, 220, (170), (11), LT("ライブ選曲 <0>", (FormX + 1) + "/" + ((ListMax + 5)/6)));
                if ((ListMax - 1)/6 + 1 >= 2)
                {
                    surface.GameView.AddTouch(g, 1, ((24 - KeyAnimeT/4%3)), (53), apdat_.resCom_.seb[0], 3, 16);
                    surface.GameView.AddTouch(g, 1, ((216 + KeyAnimeT/4%3)), (53), apdat_.resCom_.seb[0], 1, 18);
                }
                DrawBox(g, (17), (85), (224), (195));
                g.SetColor(60, 100, 200);
                g.DrawString(LT("タイトル"), 28, 70);
                g.DrawString(LT("売上枚数"), (212), (70), 4);
                g.DrawString(LT("最高"), (180), (198), 4);
                g.DrawString(LT("テーマ"), 26, (198));

                //オリジナル曲数
                a_ = FormX*6 + StatusY;
                g.SetColor(30, 30, 30);
                f_ = HumanCDTopChart[HumanIndex][List[a_]];
                if (a_ < ListMax)
                {
                    // A top-chart value from 1 to 100 is shown as a rank, 0 as a dash rank, and
                    // anything else as the out-of-chart label.
                    if (f_ >= 1 && f_ <= 100)
                    {
                        g.DrawString(LT("", f_), (216), (198), 4);
                    }
                    else if (f_ == 0)
                    {
                        g.DrawString(LT("--位"), (216), (198), 4);
                    }
                    else
                    {
                        g.DrawString(LT("圏外"), (216), (198), 4);
                    }

                    g.SetColor(216, 255, 216);
                    g.FillRect(68, 197, 76, 14);
                    g.SetColor(30, 30, 30);
                    g.DrawString(ThemaName[HumanCDThemaIndex[HumanIndex][List[a_]]], 95, (198), 2);
                    // A theme level below 10 shows a red first-time mark. Otherwise a prefix glyph
                    // is drawn with level / 10, so 37 shows 3.
                    if (HumanCDThemaLevel[HumanIndex][List[a_]] < 10)
                    {
                        g.SetColor(255, 30, 30);
                        if (En())
                        {
                            g.DrawString(LT("初"), 142, 198, 4);
                        }
                        else
                        {
                            g.DrawString(LT("初"), 135, 198, 4);
                        }
                    }
                    else
                    {
                        g.DrawImage(imgNum, 118, 199, 118, 34, 12, 10);
                        DrawYen(g, 132, 199, HumanCDThemaLevel[HumanIndex][List[a_]]/10, 0, 0);
                    }
                }

                //コマンド
                g.SetColor(255, 179, 207);
                // The highlight row is at 93 + 16*StatusY, one pixel above each song line.
                g.FillRect(24, (106 + 16*StatusY - 13), 190, 14);
                g.DrawImage(imgMain, (212 + KeyAnimeT/6%2), (106 + 16*StatusY - 10), 66, 0, 16, 10);

                //名前一覧
                for (j = 0; j < 6; j++)
                {
                    // Rows with a song get a 190-px touch area with option 16 and 20-px side
                    // margins. Rows past the end of the list get a wider 220-px area without the
                    // option. Both kinds report 131072 + j.
                    if (FormX*6 + j < ListMax)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(HumanCDName[HumanIndex][List[FormX*6 + j]], 28, (106 + 16*j - 12));
                        g.DrawString(LT("<0>枚", Unit(HumanCDUriage[HumanIndex][List[FormX*6 + j]])), (212), (106 + 16*j - 12), 4);
                        surface.GameView.AddTouch(g, 11, (24), ((106 + 16*j - 13 - 1)), 190, 18, 131072 + j, TouchOption.Create(16).Margin(20, 20, 0, 0)); //メニュー
                    }
                    else
                    {
                        surface.GameView.AddTouch(g, 11, (24), ((106 + 16*j - 13 - 1)), 220, 18, 131072 + j); //メニュー
                    }
                }
            }

            //グッズ購入
            if (ModeForm == 66)
            {
                // KaiwaFlag 166 or 167 (ModeForm plus 100 or 101) requests the stock-cap or
                // out-of-funds message. The flag is cleared so the message is queued once, and the
                // return skips the rest of this frame's drawing.
                if (KaiwaFlag == ModeForm + 100)
                {
                    AddKaiwa(g, LT("在庫上限に達しています。|レベルアップすると持てる数が増えますので、まずは販売個数を増やしましょう!!"), ModeForm);
                    KaiwaFlag = 0;
                    return;
                }
                else if (KaiwaFlag == ModeForm + 101)
                {
                    AddKaiwa(g, LT("資金が足りません…"), ModeForm);
                    KaiwaFlag = 0;
                    return;
                }
                // The origin moves down by half the game height minus 130, which is 6 px on a
                // 272-px screen.
                g.SetOrigin(0, view_.GetGameHeight()/2 - 130);
                DrawWindow(g, (220), (182), 11, LT("グッズの選択 <0>/<1>", ((FormX + 1) + "\t" + (((ListMax - 1)/6 + 1)))));
                DrawBox(g, (17), (79), (224), (201));
                // The arrows appear only when the list needs a second page of six.
                if ((ListMax - 1)/6 + 1 >= 2)
                {
                    surface.GameView.AddTouch(g, 1, ((24 - KeyAnimeT/4%3)), (47), apdat_.resCom_.seb[0], 3, 16);
                    surface.GameView.AddTouch(g, 1, ((216 + KeyAnimeT/4%3)), (47), apdat_.resCom_.seb[0], 1, 18);
                }
                font_.SetSize(11);
                g.SetFont(font_);

                g.SetColor(60, 100, 200);
                g.DrawString(LT("相性"), (138), (64), 4);
                g.DrawString(LT("在庫"), (168), (64), 4);
                g.DrawString(LT("販売額"), (216), (64), 4);

                g.SetColor(255, 179, 207);
                // Rows are 18 px apart here, and row StatusY is highlighted from y 89 +
                // 18*StatusY.
                g.FillRect(44, 90 + 18*StatusY - 1, 174, 14);
                g.DrawImage(imgMain, (215 + KeyAnimeT/6%2), (88 + 18*StatusY + 3), 66, 0, 16, 10);
                // gs_ is the goods under the cursor. The memo line and the order button below use
                // it.
                int gs_ = List[FormX*6 + StatusY];
                for (j = 0; j < 6; j++)
                {
                    if (FormX*6 + j < ListMax)
                    {
                        int ee = 0;
                        int gss_ = List[FormX*6 + j];
                        // Goods already set in any of the artist's slots get a mark at x 19, and
                        // their icon moves 4 px right through ee.
                        for (int i = 0; i < ZyuminSlot[ZyuminIndex]; i++)
                        {
                            if (ZyuminGoods[ZyuminIndex][i] == List[FormX*6 + j])
                            {
                                g.DrawImage(imgMain, (19), (88 + 18*j), 192, 76, 11, 12);
                                ee = 4;
                            }
                        }
                        g.DrawScaledImage(imgGoodsGraph, 26 + ee, 94 + 18*j - 2 - 5, 16, 16, 40* (GoodsGraph[gss_]%6), 40* (GoodsGraph[gss_]/6), 40, 40);
                        g.PushMatrix( Matrix.Scale(0.7f, 0.7f) );

                        int a = 26 + ee;
                        int b = 95 + 18*j + 3;
                        g.BeginLocalCoordination(ref a, ref b);
                        g.DrawImage(apdat_.resOther_.img[15], a, b, 0, 0, 9, 7);
                        apdat_.DrawNumImage(g, 23, GoodsLevel[gss_], a + 9, b, 0, 1);
                        if (GoodsExp[gss_] >= nextExpTable_[GoodsLevel[gss_]] && FormTime%20 < 10 && GoodsLevel[gss_] != 10)
                        {
                            g.DrawImage(imgMax, a + 10, b + 1);
                        }

                        g.EndLocalCoordination();
                        g.PopMatrix( );
                        // GoodsEnabled 2 or 3 greys the name. A value of 2 also shows the
                        // can-be-made label and skips the rating, stock and price columns. When a
                        // greyed row is selected, a note is drawn under the box that unsold goods
                        // cannot be set.
                        if (GoodsEnabled[gss_] == 2 || GoodsEnabled[gss_] == 3)
                        {
                            g.SetColor(160, 160, 160);
                            g.DrawString(GoodsName[gss_], (48), (88 + 18*j + 2));
                            if (GoodsEnabled[gss_] == 2)
                            {
                                g.DrawString(LT("制作可能"), (216), (88 + 18*j + 2), 4);
                            }
                            g.SetColor(30, 30, 30);
                            if (StatusY == j)
                            {
                                g.DrawString(LT("未販売のグッズはセットできません"), view_.GetGameWidth()/2, 206, 2);
                            }
                        }
                        else
                        {
                            g.SetColor(30, 30, 30);
                            g.DrawString(GoodsName[gss_], (48), (88 + 18*j + 2));
                        }
                        if (GoodsEnabled[gss_] != 2)
                        {
                            g.SetColor(60, 100, 200);
                            font_.SetSize(10);
                            g.SetFont(font_);
                            string izons_ = string.Empty;
                            // The rating is shown only after GoodsCombiHidden has been set on the
                            // goods slot screen. Until then a dash is shown.
                            if (GoodsCombiHidden[gss_][ZyuminSyogoIndex[ZyuminIndex]] == 1)
                            {
                                if (GoodsCombi[gss_][ZyuminSyogoIndex[ZyuminIndex]] == 2)
                                {
                                    izons_ = LT("最良");
                                }
                                else if (GoodsCombi[gss_][ZyuminSyogoIndex[ZyuminIndex]] == 1)
                                {
                                    izons_ = LT("良い");
                                }
                                else if (GoodsCombi[gss_][ZyuminSyogoIndex[ZyuminIndex]] == 0)
                                {
                                    izons_ = LT("普通");
                                }
                                else if (GoodsCombi[gss_][ZyuminSyogoIndex[ZyuminIndex]] == -1)
                                {
                                    izons_ = LT("悪い");
                                }
                                else if (GoodsCombi[gss_][ZyuminSyogoIndex[ZyuminIndex]] == -2)
                                {
                                    izons_ = LT("最悪");
                                }
                            }
                            else
                            {
                                izons_ = LT("－");
                            }

                            g.DrawString(izons_, 127, 88 + 18*j + 2, 2);
                            g.SetColor(30, 30, 30);
                            font_.SetSize(11);
                            g.SetFont(font_);

                            // Stock above the cap from GoodsJougen is cut to the cap and stored
                            // back, so the stock drawn is at most the cap.
                            h_ = GoodsJougen(gss_);
                            if (GoodsZaiko[gss_] >= h_)
                            {
                                GoodsZaiko[gss_] = h_;
                            }
                            //現在数の調整
                            g.DrawString(GoodsZaiko[gss_] + (string.Empty), (168), (88 + 18*j + 2), 4);
                            // The price column shows GoodsUriage entry 1 for this goods.
                            g.DrawString(LT("<0>万", GoodsUriage[gss_][1]), (216), (88 + 18*j + 2), 4);
                        }
                        // Rows with goods get a 192-px touch area with margins. Rows past the list
                        // get a 232-px area. Both report 131072 + j.
                        surface.GameView.AddTouch(g, 11, 24, (88 + 18*j), (192), (18), 131072 + j, TouchOption.Create(16).Margin(20, 20, 0, 0));
                    }
                    else
                    {
                        surface.GameView.AddTouch(g, 11, 24, (88 + 18*j), (232), (18), 131072 + j);
                    }
                }
                font_.SetSize(0);
                g.SetFont(font_);
                g.SetColor(60, 100, 200);
                // The memo is empty when the cursor is past the end of the list. Otherwise it is
                // the selected goods' GoodsMemo.
                str = FormX*6 + StatusY >= ListMax ? string.Empty : GoodsMemo[gs_];
                g.DrawString(str, 120, (204), 2);
                int a2_ = 0;
                if (FormX*6 + StatusY < ListMax)
                {
                    // The order size is reset to 50 each frame and then cut so that stock plus
                    // order stays at the cap. A cap of 120 with 90 in stock orders 30. Stock at
                    // the cap orders 0, which shows the at-cap label. a2_ is 0 and adds nothing.
                    GoodsHatyu[gs_] = 50;
                    h_ = GoodsJougen(gs_);
                    if (GoodsZaiko[gs_] >= h_)
                    {
                        GoodsZaiko[gs_] = h_;
                    }
                    if (GoodsZaiko[gs_] + a2_ + GoodsHatyu[gs_] >= h_)
                    {
                        GoodsHatyu[gs_] = h_ - (GoodsZaiko[gs_] + a2_);
                    }

                    ButtonDraw(g, 33, 228, 174, 28, ButtonFlag);
                    g.SetColor(60, 100, 200);
                    if (FormX*6 + StatusY >= ListMax)
                    {
                        g.DrawString(string.Empty, (120), (236), 2);
                    }
                    else if (GoodsHatyu[gs_] == 0)
                    {
                        g.DrawString(LT("在庫上限です"), (120), (236), 2);
                    }
                    else
                    {
                        // The cost from CallGoodsSeisan and the order count go to LT as one
                        // tab-joined string for <0> and <1>.
                        g.DrawString(LT("<0>万円で<1>個発注する", CallGoodsSeisan(gs_, GoodsHatyu[gs_]) + "\t" + GoodsHatyu[gs_]), 120, 236, 2);
                    }
                    surface.GameView.AddTouch(g, 2, 53, 228, 135, 22);
                }
            }

            //ポイント選択画面
            if (ModeForm == 67)
            {
                // Goods level-up result screen, animated by FormTime.
                DrawWindow(g, (220), (153), 11, LT("グッズのレベルアップ"));
                DrawBox(g, 17, 94, 224, 180);
                // index is the goods at page FormX, row GoodsIndex, in List.
                index = List[FormX*6 + GoodsIndex];
                g.SetColor(30, 30, 30);
                g.DrawString(GoodsName[index], 120, 77, 2);
                g.DrawImage(imgGoodsGraph, (30), (111), 40* (GoodsGraph[index]%6), 40* (GoodsGraph[index]/6), 40, 40);
                g.DrawString("Lv.", (92), (102));
                g.DrawString(LT("価格"), (92), (120));
                g.DrawString(LT("人気"), (92), (138));

                for (int i = 0; i < GoodsUpVal_.Length; i++)
                {
                    GoodsUpVal_[i] = 0;
                }
                // Each level-up raises the level by 1 and one other stat. When GoodsLevel - 1 is
                // even (levels 1, 3, 5 and so on), the price rises by half of GoodsRiekiDefa, so
                // 30 adds 15. Otherwise the popularity growth table is copied into NinkiHenka, and
                // GoodsNinkiSum(2, index) gives the rise.
                GoodsUpVal_[0] = 1;
                if ((GoodsLevel[index] - 1)%2 == 0)
                {
                    GoodsUpVal_[1] = GoodsRiekiDefa[index]/2;
                }
                else
                {
                    for (int a = 0; a < 8; a++)
                    {
                        NinkiHenka[a%4][a/4] = GoodsNinkiGrowth[index][a%4][a/4];
                    }

                    GoodsUpVal_[2] = GoodsNinkiSum(2, index);
                }

                // frame_ climbs by 2 per frame until it passes 100, stopping at 102.
                if (frame_ <= 100)
                {
                    frame_ = (frame_ + 2)%int.MaxValue;
                }

                // The clip grows with FormTime downward from y 95, so its lower edge reaches the
                // line at y 161 when FormTime is 66.
                g.SetClip(0, 95, 240, FormTime);
                g.DrawString(LT("在庫上限がアップしました!!"), view_.GetGameWidth()/2, 161, 2);
                g.ClearClip();

                int bb_ = 174;
                // The increments are drawn during FormTime 6 to 14 and 21 to 40, so they flash
                // twice.
                if ((FormTime >= 6 && FormTime <= 14) || (FormTime >= 21 && FormTime <= 40))
                {
                    if (GoodsUpVal_[0] > 0)
                    {
                        DrawYen(g, bb_, 104, GoodsUpVal_[0], 2, 1, 2);
                    }
                    if (GoodsUpVal_[1] > 0)
                    {
                        DrawYen(g, bb_, 122, GoodsUpVal_[1], 6, 1, 2);
                    }
                    if (GoodsUpVal_[2] > 0)
                    {
                        DrawYen(g, bb_, 140, GoodsUpVal_[2], 2, 1, 2);
                    }
                }

                int e = 0;
                for (int i = 0; i < GoodsUpVal_.Length; i++)
                {
                    int beforeVal_ = 0;
                    if (i == 0)
                    {
                        beforeVal_ = GoodsLevel[index];
                    }
                    else if (i == 1)
                    {
                        beforeVal_ = GoodsRieki[index];
                    }
                    else if (i == 2)
                    {
                        beforeVal_ = GoodsNinkiSum(0, index);
                    }

                    // Each stat row is clipped to its own 12-px strip, 18 px apart from y 104, so
                    // a value drawn lower stays hidden.
                    g.SetClip(0, 104 + 18*i, 240, 12);
                    if (GoodsUpVal_[i] > 0)
                    {
                        // For a row that rises, e = 18 - (FormTime - 40), floored at 0. Before
                        // FormTime 40, e is above 18 and the new value stays below its strip. It
                        // slides up from 18 px at FormTime 40 and reaches the row at FormTime 58.
                        e = (18 - (FormTime - 40));
                        if (e < 0)
                        {
                            e = 0;
                        }
                        if (e > 18)
                        {
                            if (i == 0)
                            {
                                DrawYen(g, bb_, 104 + 18*i + e, GoodsUpVal_[i] + beforeVal_, 0, 1, 2);
                            }
                            else if (i == 1)
                            {
                                DrawYen(g, bb_, 104 + 18*i + e, GoodsUpVal_[i] + beforeVal_, 6, 1, 2);
                            }
                            else if (i == 2)
                            {
                                DrawYen(g, bb_, 104 + 18*i + e, GoodsUpVal_[i] + beforeVal_, 0, 1, 2);
                            }
                        }
                        else
                        {
                            if (i == 0)
                            {
                                DrawYen(g, bb_, 104 + 18*i + e, GoodsUpVal_[i] + beforeVal_, 0, 1, 2);
                            }
                            else if (i == 1)
                            {
                                DrawYen(g, bb_, 104 + 18*i + e, GoodsUpVal_[i] + beforeVal_, 5, 1, 2);
                            }
                            else if (i == 2)
                            {
                                DrawYen(g, bb_, 104 + 18*i + e, GoodsUpVal_[i] + beforeVal_, 0, 1, 2);
                            }
                        }
                    }
                    else
                    {
                        // Rows with no increase show their current value at rest, with no slide.
                        if (i == 0)
                        {
                            DrawYen(g, bb_, 104 + 18*i, GoodsUpVal_[i] + beforeVal_, 0, 1, 0);
                        }
                        else if (i == 1)
                        {
                            DrawYen(g, bb_, 104 + 18*i, GoodsUpVal_[i] + beforeVal_, 5, 1, 0);
                        }
                        else if (i == 2)
                        {
                            DrawYen(g, bb_, 104 + 18*i, GoodsUpVal_[i] + beforeVal_, 0, 1, 0);
                        }
                    }
                }
                g.ClearClip();

                // At FormTime 80 a sound plays once. From then the effect advances one frame every
                // 2 ticks, and from 86 the confirm command and its touch appear.
                if (FormTime == 80)
                {
                    SoundPlay(1, 0);
                }
                if (FormTime >= 80)
                {
                    apdat_.resEffect_.seb[0].DrawFrame(g, 50, 131, apdat_.resEffect_.img, ((FormTime - 80)/2));
                }
                if (FormTime >= 86)
                {
                    apdat_.DrawCommand(g, LT("了解"), view_.GetGameWidth()/2, (188), 2, true, 12, true, this, loopCounter_);
                    surface.GameView.AddTouch(2);
                }
            }

            //レベルアップ
            if (ModeForm == 68)
            {
                // Confirmation before a goods level-up, showing goodsLvUpCost under the question.
                DrawWindow(g, (220), (153), 11, LT("グッズのレベルアップ"));
                DrawBox(g, 17, 94, 224, 180);
                index = List[FormX*6 + GoodsIndex];
                g.SetColor(30, 30, 30);
                g.DrawString(GoodsName[index], 120, 77, 2);
                g.DrawString(LT("グッズをレベルアップしますか？"), 120, 122, 2);
                g.DrawString(LT("", goodsLvUpCost), 120, 140, 2);
                g.SetColor(255, 179, 207);
                // The yes/no highlight moves 96 px with StatusX, from x 40 to 136.
                g.FillRect(42 + 96*StatusX - 2, 187, 64, 14);
                g.DrawImage(imgMain, (102 + 96*StatusX - 2 + KeyAnimeT/6%2), 190, 66, 0, 16, 10);

                // Yes reports 131072 and no reports 131073, matching StatusX 0 and 1.
                surface.GameView.AddTouch(g, 3, 34, 184, (72), 16, 131072);
                surface.GameView.AddTouch(g, 3, 134, 184, (72), 16, 131073);

                g.SetColor(30, 30, 30);
                g.DrawString(LT("はい"), 72, 188, 2);
                g.DrawString(LT("いいえ"), 168, 188, 2);
            }
            //アーティストをレベルアップ
            if (ModeForm == 85)
            {
                // Confirmation before an artist level-up, drawn with the artist's portrait and the
                // concept cost.
                DrawWindow(g, 220, 153, 11, LT("メッセージ"));
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0> <1>歳", ZyuminName[ZyuminIndex] + "\t" + ZyuminAge[ZyuminIndex]), 28, 78);
                g.DrawImage(imgMain, ((190)), (80), 73, 84, 12, 10);
                // Only the last digit of parameter 8 for ZyuminRetirement[FormX] is taken from the
                // digit strip, 10 source px per digit, so 12 shows 2.
                g.DrawImage(imgNum, (206), 79, (0 + 10* (CallZyuminParaNow(ZyuminRetirement[FormX], 8)%10)), 0, 10, 11);

                DrawBox(g, (17), (94), (224), (180));
                EventGChange(4, 5);
                g.DrawImage(imgEvent, (24), (98), 0, 0, 48, 78);
                int gX_ = 0;
                gX_ = (6 + WalkAnime[KeyAnimeT/6%4]);

                int walk_anim_ = 0;
                if (KeyAnimeT/2%21 == 0)
                {
                    walk_anim_ = 3;
                }
                DrawHuman(g, 41, (134), ZyuminGraph[ZyuminIndex], (gX_), HumanFire[HumanIndex], walk_anim_);

                index = List[FormX*6 + GoodsIndex];
                // unitLvUpCost is looked up in LevelUp by the artist's parameter 8 and stored on
                // the form.
                unitLvUpCost = LevelUp[CallZyuminParaNow(ZyuminIndex, 8)];

                g.SetColor(30, 30, 30);
                int zura_ = 0;
                if (!En())
                {
                    g.DrawString(LT("<0>さんを", ZyuminName[ZyuminIndex]), (85), (110), 1);
                }else
                {
                    zura_ = - 8;
                }
                if (En())
                {
                    g.DrawString(LT("レベルアップしますか？", ZyuminName[ZyuminIndex]), (85), (128 + zura_), 1);
                }else
                {
                    g.DrawString(LT("レベルアップしますか？"), (85), (128), 1);
                }
                g.SetColor(60, 100, 200);
                if (En())
                {
                    FontSize(g, 11);
                }
                g.DrawString(LT("必要なコンセプト"), (85), (150 + zura_), 1);
                if (En())
                {
                    BackFontSize(g);
                }
                g.DrawImage(imgMain, 180, 148 + zura_, 80, 68, 16, 16);
                // The cost is drawn next to the concept icon at x 180.
                DrawYen(g, 213, 151 + zura_, unitLvUpCost, 0, 0);

                g.SetColor(255, 179, 207);
                g.FillRect(42 + 96*StatusX - 2, 187, 64, 14);
                g.DrawImage(imgMain, (102 + 96*StatusX - 2 + KeyAnimeT/6%2), 190, 66, 0, 16, 10);

                surface.GameView.AddTouch(g, 3, 34, 184, (72), 16, 131072);
                surface.GameView.AddTouch(g, 3, 134, 184, (72), 16, 131073);

                g.SetColor(30, 30, 30);
                g.DrawString(LT("はい"), 72, 188, 2);
                g.DrawString(LT("いいえ"), 168, 188, 2);
            }

            //選択肢
            if (ModeForm == 4)
            {
                // New-song setup screen for the artist in ZyuminIndex.
                DrawWindow(g, (220), (170), 11, LT("<0>さんの新曲制作", ZyuminName[ZyuminIndex]));

                DrawBox(g, (17), (93), (223), (187));
                EventGChange(4, 5);
                g.DrawImage(imgEvent, (24), (101), 0, 0, 48, 78);
                int gX_ = 0;
                // The pose alternates between 3 and 30 every 12 frames of FormTime.
                gX_ = (3 + 27*((FormTime/12)%2));

                int walk_anim_ = 0;
                if (KeyAnimeT/2%21 == 0)
                {
                    walk_anim_ = 3;
                }
                DrawHuman(g, 40, (138), ZyuminGraph[ZyuminIndex], (gX_), HumanFire[HumanIndex], walk_anim_);
                g.SetColor(30, 30, 30);
                // With no CDs yet the debut line is shown. Otherwise the count plus one is shown,
                // so 2 CDs gives the third.
                if (ZyuminCDMax[ZyuminIndex] == 0)
                {
                    g.DrawString(LT("ﾃﾞﾋﾞｭｰ曲を制作します"), 120, 74, 2);
                }
                else
                {
                    g.DrawString(LT("<0>作目の新曲を制作します", ZyuminCDMax[ZyuminIndex] + 1), 120, 74, 2);
                }
                // The setting rows, touches and highlight are drawn only when StatusX is 0. The
                // cost line after this block is drawn in every case.
                if (StatusX == 0)
                {
                    g.SetColor(216, 255, 216);
                    g.FillRect(136, 125, 76, 14);
                    g.FillRect(136, 145, 76, 14);
                    g.FillRect(136, 165, 76, 14);
                    // Rows 0 to 2 report 131072 to 131074 and the confirm button reports 131075,
                    // matching StatusY 0 to 3.
                    surface.GameView.AddTouch(g, 3, 136, 125, 76, 14, 131072);
                    surface.GameView.AddTouch(g, 3, 136, 145, 76, 14, 131073);
                    surface.GameView.AddTouch(g, 3, 136, 165, 76, 14, 131074);
                    surface.GameView.AddTouch(g, 3, 46, 197, 148, 14, 131075);

                    g.SetColor(255, 179, 207);
                    // For StatusY 0 to 2 the highlight sits at 125 + 20*StatusY, over the green
                    // boxes. StatusY 3 highlights the confirm button.
                    if (StatusY == 0)
                    {
                        g.FillRect(136, 130 + 20*(StatusY) - 12 - 1 + 8, 76, 14);
                        g.DrawImage(imgMain, (210 + KeyAnimeT/6%2), (130 + 20*(StatusY) - 12 + 2 + 8), 66, 0, 16, 10);
                    }
                    else if (StatusY >= 1 && StatusY <= 2)
                    {
                        g.FillRect(136, 130 + 20*(StatusY) - 12 - 1 + 8, 76, 14);
                        g.DrawImage(imgMain, (210 + KeyAnimeT/6%2), (130 + 20*(StatusY) - 12 + 2 + 8), 66, 0, 16, 10);
                    }
                    else
                    {
                        g.FillRect(46, 197, 148, 14);
                        g.DrawImage(imgMain, (192 + KeyAnimeT/6%2), 200, 66, 0, 16, 10);
                    }

                    g.SetColor(60, 100, 200);
                    g.DrawString(LT("目指す道"), (82), (106));
                    if (En())
                    {
                        FontSize(g, 11);
                    }
                    g.DrawString(LT("歌のﾃｰﾏ"), (82), (126));
                    if (En())
                    {
                        BackFontSize(g);
                    }
                    g.DrawString(LT("作詞"), 82, (146));
                    g.DrawString(LT("作曲"), 82, (166));
                    // A theme index of -1 means none has been chosen and shows a red unset label.
                    // Otherwise the theme name is shown with the same level mark as the song list.
                    if (HumanNewCDThemaIndex[HumanIndex] == -1)
                    {
                        g.SetColor(255, 30, 30);
                        g.DrawString(LT("未設定"), (162), (126), 2);
                    }
                    else
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(ThemaName[HumanNewCDThemaIndex[HumanIndex]], (162), (126), 2);
                        if (HumanNewCDThemaLevel[HumanIndex] < 10)
                        {
                            g.SetColor(255, 30, 30);
                            if (En())
                            {
                                g.DrawString(LT("初"), 206, 126, 4);
                            }
                            else
                            {
                                g.DrawString(LT("初"), 201, 126, 4);
                            }
                        }
                        else
                        {
                            g.DrawImage(imgNum, 188, 127, 118, 34, 12, 10);
                            DrawYen(g, 201, 127, HumanNewCDThemaLevel[HumanIndex]/10, 0, 0);
                        }
                    }
                    g.SetColor(30, 30, 30);
                    g.DrawString(SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5], (174), (106), 2);
                    // Each of the two staff portraits is clipped to a 16 by 18 box while it is
                    // drawn. The clip then returns to 240 by 240 for the name.
                    for (j = 0; j < 2; j++)
                    {
                        g.SetClip(108, 150 + 20*j - 17 + 8, 16, 18);
                        DrawHuman(g, 110, (150 + 20*j - 18) + 8, ZyuminGraph[HumanNewCDZyumin[HumanIndex][j]], 3);
                        g.SetClip(0, 0, 240, 240);
                        g.SetColor(30, 30, 30);
                        g.DrawString(ZyuminName[HumanNewCDZyumin[HumanIndex][j]] + string.Empty, (138), (150 + 20*j + 8 - 12));
                    }
                }
                g.SetColor(30, 30, 30);
                g.DrawString(LT("<0>万円で制作決定", Unit(CallNewCDHiyou())), (120), (198), 2);
            }

            // Concept allocation screen: eight bars, the remaining points and a start button.
            if (ModeForm == 5)
            {
                DrawWindow(g, (220), (220), 0, LT("コンセプト振分け"));
                int gX_ = 0;
                if (KeyAnimeT/2%21 == 0)
                {
                    gX_ = 3;
                }
                DrawHuman(g, 28, 29, ZyuminGraph[ZyuminIndex], 3, 0, gX_);
                DrawBox(g, (17), (49), (224), (209));
                g.SetColor(216, 255, 216);
                g.FillRect(140, 33, 76, 14);
                g.SetColor(30, 30, 30);
                g.DrawString(ThemaName[HumanNewCDThemaIndex[HumanIndex]], (178), (34), 2);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("歌のテーマ"), (70), (34));
                g.DrawImage(imgMain, 29, 188, 80, 68, 16, 16);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("残りコンセプト"), (50), (190));
                int t_ = 0;
                if (En())
                {
                    t_ = 10;
                }
                // Remaining points use two digits from the digit strip, with the tens digit only
                // from 10 up. 7 shows one digit and 27 shows 2 and 7. English moves both 10 px
                // right.
                if (ConceptPointNow >= 10)
                {
                    g.DrawImage(imgNum, (138 + t_), (191), (0 + 10* (ConceptPointNow/10%10)), 0, 10, 11);
                }
                g.DrawImage(imgNum, (148 + t_), (191), (0 + 10* (ConceptPointNow%10)), 0, 10, 11);
                g.DrawString(LT("ポイント"), (210), (190), 4);

                // StatusY 0 to 7 selects a concept and 8 selects the start button. Concepts sit in
                // two columns of four, with j / 4 the column and j % 4 the row.
                if (StatusY <= 7)
                {
                    g.SetColor(255, 179, 207);
                    g.FillRect(69 + 104*(StatusY/4) - 30 - 12, 108 + PARA_TEXT_LIMIT_WIDTH* (StatusY%4) - 10 - 22 + 12 - 12 - 4, 84, 18);
                }

                g.SetColor(60, 100, 200);
                for (j = 0; j < 8; j++)
                {
                    // PARA_TEXT_LIMIT_WIDTH serves as the row pitch for names, bars, highlight and
                    // touches alike.
                    g.DrawString(ConceptName[j], 26 + 92*(j/4), 108 + PARA_TEXT_LIMIT_WIDTH*(j%4) - 16 - 22 - 11);
                    // The bar track is 40 source px drawn 52 wide, the same 130% stretch the point
                    // bars use.
                    g.DrawScaledImage(imgMain, 73 + 104* (j/4) - 30, 108 + PARA_TEXT_LIMIT_WIDTH* (j%4) - 10 - 22 + 12 - 12, 52, 10, 131, 186, 40, 10);
                    int move_anim_ = 0;
                    if (StatusY == j)
                    {
                        move_anim_ = KeyAnimeT/6%2; //コマンド左右
                    }
                    // Each point bar is 4 source px per point, drawn 130% wide. 5 added points
                    // take 20 source px and 26 on screen, and the ConceptPoint part starts where
                    // the added part ends.
                    g.DrawScaledImage(imgMain, 73 + 104* (j/4) - 30, 108 + PARA_TEXT_LIMIT_WIDTH* (j%4) - 10 - 22 + 12 - 12, 4*ConceptTuikaPoint[j]*130/100, 10, 131, 166, 4*ConceptTuikaPoint[j], 10);
                    g.DrawScaledImage(imgMain, 73 + 104*(j/4) - 30 + 4*ConceptTuikaPoint[j]*130/100, 108 + PARA_TEXT_LIMIT_WIDTH*(j%4) - 10 - 22 + 12 - 12, 4*ConceptPoint[j]*130/100, 10, 131, 176, 4*ConceptPoint[j], 10);

                    // Each concept gets a left (28) and a right (27) touch area that report the
                    // same 131072 + j with different extend values. Their margins differ between
                    // the two columns. move_anim_ moves them with the cursor wobble on the
                    // selected row.
                    if (j < 4)
                    {
                        surface.GameView.AddTouch(g, 28, 73 + 104*(j/4) - 30 - 7 - move_anim_, 108 + PARA_TEXT_LIMIT_WIDTH*(j%4) - 10 - 22 + 12 - 13, 0, 10, 131072 + j, TouchOption.Create().ExtendValues(0x0010000 + 0x00010).Margin(25, 35, 15, 10));
                        surface.GameView.AddTouch(g, 27, 73 + 104*(j/4) - 30 + 2 + move_anim_ + 39 + 15, 108 + PARA_TEXT_LIMIT_WIDTH*(j%4) - 10 - 22 + 12 - 13, 0, 10, 131072 + j, TouchOption.Create().ExtendValues(0x0010000 + 0x00012).Margin(30, 20, 15, 10));
                    }
                    else
                    {
                        surface.GameView.AddTouch(g, 28, 73 + 104*(j/4) - 30 - 7 - move_anim_, 108 + PARA_TEXT_LIMIT_WIDTH*(j%4) - 10 - 22 + 12 - 13, 0, 10, 131072 + j, TouchOption.Create().ExtendValues(0x0010000 + 0x00010).Margin(15, 35, 15, 10));
                        surface.GameView.AddTouch(g, 27, 73 + 104*(j/4) - 30 + 2 + move_anim_ + 39 + 15, 108 + PARA_TEXT_LIMIT_WIDTH*(j%4) - 10 - 22 + 12 - 13, 0, 10, 131072 + j, TouchOption.Create().ExtendValues(0x0010000 + 0x00012).Margin(30, 30, 15, 10));
                    }
                }

                if (StatusY <= 7)
                {
                }
                else
                {
                    // With StatusY at 8, the start button is highlighted instead of a concept row.
                    g.SetColor(255, 179, 207);
                    g.FillRect(88, 212, 64, 14);
                    g.DrawImage(imgMain, (148 + KeyAnimeT/6%2), 215, 66, 0, 16, 10);
                }
                // The start button reports 131080, which is 131072 + 8, matching StatusY 8.
                surface.GameView.AddTouch(g, 3, 88, 212, (64), 14, 131080);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("制作開始"), (120), (213), 2);
            }

            //オプションメニュー
            if (ModeForm == 6)
            {
                string[] om_array_ =
                {
                    LT("セーブ"), LT("設定変更"), LT("遊び方"), LT("ハイスコア"), LT("ｹﾞｰﾑ終了")
                };
                // The menu is pushed up so its five 27-px rows fit on screen. With a screen height
                // of 240 and TSubMenuY 120, the bottom would be 255, so TSubMenuY becomes 105. The
                // clamped value is stored back on the form.
                if (TSubMenuY + om_array_.Length * 27 > view_.GetGameHeight())
                {
                    TSubMenuY = view_.GetGameHeight() - (om_array_.Length * 27);
                }
                DrawMenu(g, om_array_, TSubMenuX, TSubMenuY, StatusY);
            }
            //遊び方（ただの説明）
            if (ModeForm == 7)
            {
                // Help has one page per THelpString entry plus a final about page, so the title
                // counts Length + 1.
                DrawWindow(g, (180), (180), 0, LT("遊び方 <0>/<1>", (HelpX + 1) + "\t" + (THelpString.Length + 1)));
                DrawBox(g, 37, 55, 203, 202);
                surface.GameView.AddTouch(g, 1, (40 - KeyAnimeT/4%3), (38), apdat_.resCom_.seb[0], 3, 16);
                surface.GameView.AddTouch(g, 1, (196 + KeyAnimeT/4%3), (38), apdat_.resCom_.seb[0], 1, 18);

                g.SetColor(0, 0, 60);
                // The pool of 41 graph ids from which the about page picks its random character.
                int[] help_enum_ = {0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 38, 40, 41, 42, 43};

                //おんぷ
                if (HelpaZenkaiX != HelpX)
                {
                    // Runs once per page change: HelpaZenkaiX remembers the last page, the note
                    // flags are cleared and a new character is picked from the pool.
                    HelpaZenkaiX = HelpX;
                    for (int i = 0; i < OnpuEnabled.Length; i++)
                    {
                        OnpuEnabled[i] = 0;
                    }
                    HelpaAboutGraph = help_enum_[Rndm(help_enum_.Length)];
                }

                // HelpX equal to the string count is the extra about page.
                if (HelpX == THelpString.Length)
                {
                    g.DrawString(LT("このゲームについて"), (120), (67), 2);

                    f_ = 0;
                    int x_ = 56, y_ = 114;
                    // Characters swap between two poses every 15 ticks of KeyAnimeT.
                    if (KeyAnimeT/15%2 == 0)
                    {
                        DrawHuman(g, x_, y_, HelpaAboutGraph, 22);
                    }
                    else
                    {
                        DrawHuman(g, x_, y_, HelpaAboutGraph, 23);
                    }
                    x_ = 80;
                    y_ = 110;
                    if (KeyAnimeT/15%2 == 0)
                    {
                        DrawHuman(g, x_, y_, 23, 3);
                        g.DrawImage(imgMain, (x_ - 2), (y_ + 16 - 1), 131, 216, 23, 10);
                    }
                    else
                    {
                        DrawHuman(g, x_, y_, 23, 28);
                        g.DrawImage(imgMain, (x_ - 2), (y_ + 16), 131, 226, 23, 10);
                    }
                    x_ = 142;
                    y_ = 110;
                    if (KeyAnimeT/15%2 == 0)
                    {
                        DrawHuman(g, x_, y_, 37, 19);
                    }
                    else
                    {
                        DrawHuman(g, x_, y_, 37, 29);
                    }
                    x_ = 166;
                    y_ = 114;
                    if (KeyAnimeT/15%2 == 0)
                    {
                        DrawHuman(g, x_, y_, 1, 12);
                    }
                    else
                    {
                        DrawHuman(g, x_, y_, 1, 13);
                    }
                    // The centre figure cycles four poses, one per 10 frames of FormTime. A note
                    // is added every 10th frame with a random side and kind.
                    if (FormTime/10%4 == 0)
                    {
                        f_ = 22;
                    }
                    else if (FormTime/10%4 == 1)
                    {
                        f_ = 23;
                    }
                    else if (FormTime/10%4 == 2)
                    {
                        f_ = 12;
                    }
                    else if (FormTime/10%4 == 3)
                    {
                        f_ = 13;
                    }
                    if (FormTime%10 == 0)
                    {
                        AddOnpu(115, 96, -15 + 31*Rndm(2), - (30), Rndm(4), 25);
                    }
                    DrawHuman(g, 111, 106, 39, f_);
                    // " Lite" is appended to the title when Config.TRIAL_VERSION is set.
                    g.DrawString(LT("ミリオン行進曲♪") + (Config.TRIAL_VERSION ? " Lite" : string.Empty), 120, 157, 2);
                    g.DrawString(LT("(C)callelin"), 120, 175, 2);
                }
                else
                {
                    if (THelpString.Length > HelpX)
                    {
                        // A new TextLayout is built each frame for the current page, 152 by 124
                        // with 6-px line spacing, from manualTexts_[HelpX]. It is drawn further
                        // down, after any pictures.
                        textLay_ = new TextLayout();
                        textLay_.SetSize(152, 124);
                        textLay_.SetLineSpace(6);
                        textLay_.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        textLay_.SetText(main.AppData.manualTexts_[HelpX]);
                        textLay_.Flush();
                        // Page 6 adds three fire animations 40 px apart, each with a character in
                        // front. English moves the group to x 82, y 61.
                        if (HelpX == 6)
                        {
                            int ryokax_ = 64, ryokay_ = 72;
                            if (Jp())
                            {
                                ryokax_ = 64;
                                ryokay_ = 72;
                            }
                            else if (En())
                            {
                                ryokax_ = 82;
                                ryokay_ = 8 * 7 + 5;
                            }
                            g.DrawImage(imgFire, ((ryokax_)), (ryokay_), 0 + 33* (KeyAnimeFire/4%6), 0, 33, 50);
                            g.DrawImage(imgFire, ((ryokax_ + 40)), (ryokay_), 0 + 33* (KeyAnimeFire/4%6), 50, 33, 50);
                            g.DrawImage(imgFire, ((ryokax_ + 80)), (ryokay_), 0 + 33* (KeyAnimeFire/4%6), 100, 33, 50);
                            DrawHuman(g, ryokax_ + 9, ryokay_ + 16, 0, 3 + 27* ((FormTime/12)%2));
                            DrawHuman(g, ryokax_ + 9 + 40, ryokay_ + 16, 5, 3 + 27* ((FormTime/12)%2));
                            DrawHuman(g, ryokax_ + 9 + 80, ryokay_ + 16, 11, 3 + 27* ((FormTime/12)%2));
                        }
                    }

                    // The break makes this loop run at most once. Its test matches the one above,
                    // so the textLay_ drawn here is the one just built. Pages whose text contains
                    // the LT-translated secret word also get four characters at y 158, 32 px
                    // apart.
                    for (; THelpString.Length > HelpX;)
                    {
                        //ヒミツ
                        if (THelpString[HelpX].IndexOf(LT("ヒミツ")) >= 0)
                        {
                            int x_ = 64, y_ = 158;
                            if (KeyAnimeT/15%2 == 0)
                            {
                                DrawHuman(g, x_, y_, 37, 19);
                            }
                            else
                            {
                                DrawHuman(g, x_, y_, 37, 29);
                            }
                            x_ = 96;
                            y_ = 158;
                            if (KeyAnimeT/15%2 == 0)
                            {
                                DrawHuman(g, x_, y_, 35, 19);
                            }
                            else
                            {
                                DrawHuman(g, x_, y_, 35, 29);
                            }
                            x_ = 128;
                            y_ = 158;
                            if (KeyAnimeT/15%2 == 0)
                            {
                                DrawHuman(g, x_, y_, 24, 19);
                            }
                            else
                            {
                                DrawHuman(g, x_, y_, 24, 29);
                            }
                            x_ = 160;
                            y_ = 158;
                            if (KeyAnimeT/15%2 == 0)
                            {
                                DrawHuman(g, x_, y_, 38, 19);
                            }
                            else
                            {
                                DrawHuman(g, x_, y_, 38, 29);
                            }
                        }
                        textLay_.Draw(g, (47), (67)); //ここでテキストを表示してます。
                        break;
                    }
                }
            }
        }
    }
}
