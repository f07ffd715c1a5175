using bririlin.unity.ui;
using System;
using java.lang;
using System.Collections.Generic;
using bririlin.unity;

namespace form {
    public partial class SubForm : MyFormBase {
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
            if (ModeForm == 25) {
                DrawWindow(g, 220, 176, 11, LT("イベント"));
                DrawBox(g, 17, 66, 223, 212);
                DrawEvent(g, 30, 72, EventGraphic);
                bool yesNo = KaiwaPage >= (KaiwaMax - 1) / 3 && EventYesNo >= 0;
                iy = 0;
                if (!yesNo) {
                    if (KaiwaLine[KaiwaPage * 3 + 1] == "" && KaiwaLine[KaiwaPage * 3 + 2] == "") {
                        iy = 16;
                    } else if (KaiwaLine[KaiwaPage * 3 + 2] == "") {
                        iy = 8;
                    }
                }
                if (EventTextTime >= 0 && EventTextTime < hako.Length) {
                    iy += hako[EventTextTime];
                }
                ix = 0;
                for (i = 0; i < 3; i++) {
                    if (ix < font.StringWidth(KaiwaLine[KaiwaPage * 3 + i])) {
                        ix = font.StringWidth(KaiwaLine[KaiwaPage * 3 + i]);
                    }
                }
                g.SetClip(0.0f, 154.0f, 240.0f, 56.0f);
                g.SetColor(30, 70, 170);
                for (i = 0; i < 3; i++) {
                    if (EventStringCenter == 0) {
                        g.DrawString(KaiwaLine[KaiwaPage * 3 + i], (float)(120 - ix / 2), (float)(160 + 16 * i + iy));
                    } else {
                        g.DrawString(KaiwaLine[KaiwaPage * 3 + i], 120.0f, (float)(160 + 16 * i + iy), 2);
                    }
                }
                g.SetClip(0.0f, 0.0f, 240.0f, 240.0f);
                if (yesNo) {
                    for (i = 0; i < 2; i++) {
                        ix = 65 + 72 * i;
                        if (EventYesNo == i) {
                            g.SetColor(255, 179, 207);
                            g.FillRect((float)(ix - 6), 195.0f, 50.0f, 16.0f);
                        }
                        g.SetColor(0, 0, 0);
                        surface.GameView.AddTouch(g, 3, ix, 196, 38, 14, 0xE0000 | i);
                        g.DrawString(LT(i == 0 ? "はい" : "いいえ"), (float)(ix + 19), 197.0f, 2);
                    }
                } else {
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
            if (ModeForm == 80) {
                k = List[FormX * 6 + GoodsIndex];
                DrawWindow(g, 220, 170, 11, LT("グッズ人気変化"));
                g.SetColor(60, 100, 200);
                g.DrawString(GoodsName[k], 32.0f, 71.0f);
                DrawGoodsNinki(g, 1, k);
                surface.GameView.AddTouch(2);
            }
            if (ModeForm == 27) {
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
                for (i = 0; i < 5; i++) {
                    g.DrawImage(imgMain, (float)(150 + 14 * i), 95.0f, 180, 76, 11, 12);
                    if (i < RecordMuzukasi[k]) {
                        g.DrawImage(imgMain, (float)(150 + 14 * i), 95.0f, 192, 76, 11, 12);
                    }
                }
                ix = 0;
                for (i = 0; i < 6; i++) {
                    ix += CallZyuminParaNow(ZyuminIndex, i);
                }
                g.SetColor(30, 30, 30);
                g.DrawString(LT("能力合計 <0>", (long)RecordGokakuPara[k]), 212.0f, 116.0f, 4);
                g.DrawString(LT("能力合計 <0>", (long)ix), 212.0f, 138.0f, 4);
                if (Shikin < RecordHiyou[k]) {
                    g.SetColor(255, 30, 30);
                }
                g.DrawString(LT("<0>万円", Unit((long)RecordHiyou[k])), 212.0f, 160.0f, 4);
                g.SetColor(255, 179, 207);
                g.FillRect(52.0f, 197.0f, 136.0f, 14.0f);
                g.DrawImage(imgMain, (float)(186 + ((KeyAnimeT / 6) % 2)), 201.0f, 66, 0, 16, 10);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("オーディションを受ける"), 120.0f, 198.0f, 2);
                surface.GameView.AddTouch(g, 3, 52, 197, 136, 14, 0x20000);
            }
            if (ModeForm == 28) {
                DrawWindow(g, 220, 170, 11, LT("目指す道 <0>/<1>", (FormY + StatusY + 1) + "\t" + ListMax));
                DrawHuman(g, PARA_TEXT_LIMIT_WIDTH, 66, (int)ZyuminGraph[ZyuminIndex], 3, (int)HumanFire[HumanIndex], (FormTime / 4) % 21 == 0 ? 3 : 0);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0>さん", ZyuminName[ZyuminIndex]), 64.0f, 70.0f);
                DrawBox(g, 17, 85, 219, 195);
                if (StatusY != select_ - scrollValue_ || FormY != scrollValue_) {
                    scrollValue_ = FormY;
                    select_ = StatusY + scrollValue_;
                }
                surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 0x40000, bririlin.unity.surface.TouchOption.Create(ListMax, 5, 0x20000).Flag(4));
                g.SetColor(255, 179, 207);
                g.FillRect(24.0f, (float)(106 + 16 * StatusY - 13), 190.0f, 14.0f);
                g.DrawImage(imgMain, (float)(212 + ((KeyAnimeT / 6) % 2)), (float)(106 + 16 * StatusY - 10), 66, 0, 16, 10);
                for (i = 0; i < 5; i++) {
                    if (FormY + i < ListMax) {
                        k = List[FormY + i];
                        c = ZyuminSyogoLevel[ZyuminIndex][k];
                        g.SetColor(30, 30, 30);
                        if (ZyuminSyogoIndex[ZyuminIndex] == k) {
                            g.SetColor(30, 30, 255);
                        }
                        g.DrawString(LT("<0>への道", SyogoName[k][5]), 28.0f, (float)(106 + 16 * i - 12));
                        if (c == 0) {
                            g.DrawString(LT("未挑戦"), 208.0f, (float)(106 + 16 * i - 12), 4);
                        } else if (c > 5) {
                            g.DrawString(LT("極"), 208.0f, (float)(106 + 16 * i - 12), 4);
                        } else {
                            g.DrawString(LT("Lv.<0>", (long)c), 208.0f, (float)(106 + 16 * i - 12), 4);
                        }
                        surface.GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1, 190, 16, 0x20000 | (scrollValue_ + i), bririlin.unity.surface.TouchOption.Create(16).Margin(20, 20, 0, 0));
                    } else {
                        surface.GameView.AddTouch(g, 11, 24, 106 + 16 * i - 13 - 1, 232, 16, 0x20000 | (scrollValue_ + i));
                    }
                }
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
            if (ModeForm == 29) {
                DrawWindow(g, 220, 170, 11, LT("コンセプト発見"));
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0>さん", ZyuminName[ZyuminIndex]), 28.0f, 70.0f);
                DrawBox(g, 17, 85, 223, 195);
                j = 3 + (27 * ((FormTime / 12) % 2));
                if (FormTime >= 20) {
                    j = (FormTime / 5) % 2 == 0 ? 22 : 23;
                }
                DrawHuman(g, 40, 130, (int)ZyuminGraph[ZyuminIndex], j, (int)HumanFire[HumanIndex], FormTime >= 20 ? 2 : 0);
                m = FormTime;
                if (m > hako.Length - 1) {
                    m = hako.Length - 1;
                }
                g.SetClip(0.0f, 104.0f, 240.0f, 20.0f);
                g.DrawImage(imgMain, 84.0f, (float)(106 + hako[m]), 80, 68, 16, 16);
                g.SetColor(30, 30, 30);
                g.DrawString(LT("ｺﾝｾﾌﾟﾄを <0>ﾎﾟｲﾝﾄ発見!!", (long)ConceptPointUp), 154.0f, (float)(108 + hako[m]), 2);
                g.SetClip(0.0f, 0.0f, 240.0f, 240.0f);
                if (FormTime >= 30) {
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
                DrawHuman(g, 60, 112, (int)ZyuminGraph[ZyuminIndex], j, (int)HumanFire[HumanIndex]);
                for (i = 0; i < UnitZyumin[HumanIndex].Length; i++) {
                    if (UnitZyumin[HumanIndex][i] != -1) {
                        DrawHuman(g, 84 + (18 * i), 112, (int)ZyuminGraph[UnitZyumin[HumanIndex][i]], j);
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
                g.DrawString(LT("<0>人", Unit((long)LiveInHumanMax * m / 80)), 200.0f, 154.0f, 4);
                g.DrawString(LT("<0>人", Unit((long)LiveSyuyoMax[LiveIndex])), 200.0f, 172.0f, 4);
                if (FormTime >= 90) {
                    if (LiveInHumanMax >= LiveSyuyoMax[LiveIndex]) {
                        g.SetColor(30, 30, 255);
                        g.DrawString(LT("SOLD OUT"), 120.0f, 198.0f, 2);
                    } else if (LiveSyuyoMax[LiveIndex] > 0) {
                        g.DrawString(LT("動員率 <0>%", (long)LiveInHumanMax * 100 / LiveSyuyoMax[LiveIndex]), 120.0f, 198.0f, 2);
                    }
                }
                if (FormTime >= 104 && (KeyAnimeT / 6) % 2 == 0) {
                    g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                }
                surface.GameView.AddTouch(2);
            }
            if (ModeForm == 79) {
                DrawWindow(g, 220, 170, 11, LT("ライブ結果 <0>/2", (long)(StatusX + 1)));
                g.SetColor(60, 100, 200);
                g.DrawString(LiveName[LiveIndex], 28.0f, 70.0f);
                DrawBox(g, 17, 85, 223, 195);
                string[] resultName;
                int[] resultVal;
                if (StatusX == 0) {
                    nextFlag = false;
                    m = FormTime;
                    resultName = new string[] { LT("ﾁｹｯﾄ売上"), LT("ｸﾞｯｽﾞ売上"), LT("開催費用"), LT("収支") };
                    resultVal = new int[] { LiveTicketSales, LiveGoodsSales, -LiveHiyou_, LiveTicketSales + LiveGoodsSales - LiveHiyou_ };
                } else {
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
                    if (m >= 10 + 12 * i) {
                        iy = 98 + 22 * i;
                        if (StatusX == 0 && i == 3) {
                            g.SetColor(128, 128, 128);
                            g.FillRect(36.0f, (float)(iy - 4), 176.0f, 1.0f);
                        }
                        g.SetColor(60, 100, 200);
                        g.DrawString(resultName[i], 40.0f, (float)iy);
                        g.SetColor(30, 30, 30);
                        if (StatusX == 0) {
                            if (resultVal[i] < 0) {
                                g.SetColor(255, 30, 30);
                            } else if (i == 3) {
                                g.SetColor(30, 30, 255);
                            }
                            g.DrawString(LT("<0>万円", Unit((long)resultVal[i])), 212.0f, (float)iy, 4);
                        } else if (i == 0) {
                            g.DrawString(LT("<0>人", Unit((long)resultVal[i])), 172.0f, (float)iy, 4);
                            if (HumanLiveMax[HumanIndex][LiveIndex] < LiveInHumanMax) {
                                g.SetColor(255, 30, 30);
                                g.DrawString(LT("新記録"), 216.0f, (float)iy, 4);
                            }
                        } else {
                            g.DrawString(LT(i == 1 ? "<0>" : (i == 2 ? "<0>個" : "<0>人"), Unit((long)resultVal[i])), 212.0f, (float)iy, 4);
                        }
                    }
                }
                if (nextFlag && (KeyAnimeT / 6) % 2 == 0) {
                    g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                }
                surface.GameView.AddTouch(2);
            }
            if (ModeForm == 81) {
                k = BonusClearCheck(LiveIndex);
                DrawWindow(g, 220, 170, 11, LT("ボーナス達成"));
                g.SetColor(60, 100, 200);
                g.DrawString(LT("達成率 <0>%", (long)(k * 20)), 28.0f, 70.0f);
                DrawProcess(g, 174, 74, 35, k * 20, 100, 1);
                DrawBox(g, 17, 85, 223, 195);
                for (i = 0; i < LiveBonus[LiveIndex].Length; i++) {
                    iy = 96 + 18 * i;
                    if (LiveBonusClearYear[LiveIndex][i] == 0) {
                        g.SetColor(150, 150, 150);
                        g.DrawString(LT("－"), 212.0f, (float)iy, 4);
                    } else if (BeforeClearYear[i] == 0) {
                        g.SetColor(255, 30, 30);
                        g.DrawString(LT("達成!!"), 212.0f, (float)iy, 4);
                    } else {
                        g.SetColor(30, 30, 255);
                        g.DrawString(LT("達成済"), 212.0f, (float)iy, 4);
                    }
                    TextLayoutSet(170, 16, 11, 6, 30, 30, 30, BonusTextSet(g, i, 0));
                    textLay_.Draw(g, 28.0f, (float)iy);
                }
                if (k >= 3 || k >= LiveBonusClearYear[LiveIndex].Length - 1) {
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
            if (ModeForm == 31) {
                DrawWindow(g, 220, 170, 11, LT("<0> オーディション", RecordName[RecordIndex]));
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0>さん", ZyuminName[ZyuminIndex]), 28.0f, 70.0f);
                g.DrawString(LT("合格ﾗｲﾝ <0>", 11L), 212.0f, 70.0f, 4);
                DrawBox(g, 17, 85, 223, 195);
                g.DrawImage(imgEvent, 30.0f, 90.0f, 0, 0, 180, 80);
                DrawHuman(g, 176, 122, -RecordSenmuG[RecordIndex], 3);
                if (FormX == 1) {
                    DrawHuman(g, 56 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 0), 142 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 1), (int)ZyuminGraph[ZyuminIndex], ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 2), (int)HumanFire[HumanIndex], 0, 0, ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 3));
                } else {
                    j = 3;
                    m = 0;
                    if (FormX == 3 && AudiPointNow >= 11) {
                        j = (FormTime / 5) % 2 == 0 ? 22 : 23;
                        m = 2;
                    } else if (FormX == 3) {
                        j = 25;
                    }
                    DrawHuman(g, 56, 142, (int)ZyuminGraph[ZyuminIndex], j, (int)HumanFire[HumanIndex], m);
                }
                if (SceneFukiTime > 0) {
                    DrawFuki2(g, 64, 106, SceneFukiIndex);
                }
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
                    g.FillRect((float)(64 + 11 * i), 178.0f, 9.0f, 12.0f);
                }
                g.SetColor(255, 30, 30);
                g.FillRect(173.0f, 175.0f, 1.0f, 18.0f);
                g.SetColor(60, 100, 200);
                g.DrawString(LT("審査"), 28.0f, 177.0f);
                if (FormX == 3) {
                    if (AudiPointNow >= 11) {
                        g.SetColor(30, 30, 255);
                        g.DrawString(LT("合格!! <0>ﾎﾟｲﾝﾄ", (long)AudiPointNow), 120.0f, 198.0f, 2);
                    } else {
                        g.SetColor(255, 30, 30);
                        g.DrawString(LT("不合格… <0>ﾎﾟｲﾝﾄ", (long)AudiPointNow), 120.0f, 198.0f, 2);
                    }
                } else if (FormX == 2) {
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("審査中… <0>ﾎﾟｲﾝﾄ", (long)AudiPointNow), 120.0f, 198.0f, 2);
                }
                if (FormUnload == 1 && (KeyAnimeT / 6) % 2 == 0) {
                    g.DrawImage(imgMain, 216.0f, 206.0f, 60, 0, 6, 3);
                }
                surface.GameView.AddTouch(2);
            }
            if (ModeForm == 32) {
                DrawWindow(g, 220, 170, 11, LT("ロイヤリティ通知書"));
                DrawBox(g, 17, 85, 223, 195);
                string[] royalName = { LT("CD販売枚数"), LT("CD印税"), LT("ﾒﾃﾞｨｱ使用料"), LT("ｶﾗｵｹ印税"), LT("合計") };
                int[] royalVal = { RoyalCDMax, RoyalCDMoney, RoyalMediaVal, RoyalKaraoke, RoyalCDMoney + RoyalMediaVal + RoyalKaraoke };
                int[] royalRecord = { RoyalRecordCDMax, RoyalRecordCDMoney, RoyalRecordMedia, RoyalRecordKaraoke, RoyalRecordAll };
                for (i = 0; i < royalName.Length; i++) {
                    if (FormTime >= 10 * i) {
                        iy = 96 + 19 * i;
                        if (i == 4) {
                            g.SetColor(128, 128, 128);
                            g.FillRect(28.0f, (float)(iy - 4), 184.0f, 1.0f);
                        }
                        g.SetColor(60, 100, 200);
                        g.DrawString(royalName[i], 28.0f, (float)iy);
                        g.SetColor(30, 30, 30);
                        if (i == 0) {
                            g.DrawString(LT("<0>枚", Unit((long)royalVal[i])), 172.0f, (float)iy, 4);
                        } else {
                            g.DrawString(LT("<0>万円", Unit((long)royalVal[i])), 172.0f, (float)iy, 4);
                        }
                        if (royalVal[i] > royalRecord[i]) {
                            g.SetColor(255, 30, 30);
                            g.DrawString(LT("新記録"), 216.0f, (float)iy, 4);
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
            if (ModeForm == 33) {
                k = ZyuminSyogoIndex[ZyuminIndex];
                c = ZyuminSyogoLevel[ZyuminIndex][k];
                DrawWindow(g, 220, 170, 11, LT("目指す道 ﾚﾍﾞﾙｱｯﾌﾟ <0>/2", (long)(FormX < 2 ? 1 : 2)));
                g.SetColor(60, 100, 200);
                g.DrawString(LT("<0>への道", SyogoName[k][5]), 28.0f, 70.0f);
                DrawBox(g, 17, 85, 223, 195);
                if (FormX < 2) {
                    g.SetClip(17.0f, 85.0f, 206.0f, 110.0f);
                    if (FormX == 0) {
                        // The notes close in on the artist along their rings.
                        for (i = 0; i < OnpuLevelKyori.Length; i++) {
                            ix = OnpuLevelKyori[i] - OnpuLevelSpeed[i] * FormTime / 3;
                            if (ix > 0) {
                                iy = (OnpuLevelDegree[i] + 6 * FormTime + 360) * 2 / 3 % 240;
                                g.DrawImage(imgMain, (float)(HumanDexX[0] + 2 + sintbl[iy] * ix / 100), (float)(HumanDexY[0] + 8 + costbl[iy] * ix / 200), 12 * (i % 4), 115, 12, 14);
                            }
                        }
                    }
                    DrawHuman(g, HumanDexX[0], HumanDexY[0], (int)ZyuminGraph[ZyuminIndex], TAnime, (int)HumanFire[HumanIndex], TSmile);
                    g.SetClip(0.0f, 0.0f, 240.0f, 240.0f);
                    if (FormX == 1) {
                        for (i = 0; i < 5; i++) {
                            g.DrawImage(imgMain, (float)(100 + 14 * i), 104.0f, 180, 76, 11, 12);
                            if (i < c) {
                                g.DrawImage(imgMain, (float)(100 + 14 * i), 104.0f, 192, 76, 11, 12);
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
                    DrawHuman(g, 40, 130, (int)ZyuminGraph[ZyuminIndex], TAnime, (int)HumanFire[HumanIndex], TSmile);
                    if (c <= 5) {
                        g.SetColor(60, 100, 200);
                        g.DrawString(LT("次のﾚﾍﾞﾙに必要なｺﾝｾﾌﾟﾄ"), 144.0f, 92.0f, 2);
                        for (i = 0; i < 8; i++) {
                            iy = 112 + 18 * (i % 4);
                            g.SetColor(60, 100, 200);
                            g.DrawString(ConceptName[i], (float)(76 + 72 * (i / 4)), (float)iy);
                            g.SetColor(30, 30, 30);
                            if (ZyuminConceptAllNow[ZyuminIndex][i] < SyogoConcepPoint[k][c - 1][i]) {
                                g.SetColor(255, 30, 30);
                            }
                            g.DrawString(ZyuminConceptAllNow[ZyuminIndex][i] + "/" + SyogoConcepPoint[k][c - 1][i], (float)(144 + 72 * (i / 4)), (float)iy, 4);
                        }
                    } else {
                        g.SetColor(30, 30, 30);
                        g.DrawString(LT("『<0>』の道は極めました!!", SyogoName[k][5]), 140.0f, 130.0f, 2);
                    }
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
