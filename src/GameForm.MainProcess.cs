/*
 * Advances the whole simulation by one frame; the caller passes a running frame count, and all
 * state is shared with the rest of the partial class through fields. While the management view is
 * running with no form, menu, panel or queued event, each frame adds one to TimeHour. Hour
 * thresholds then drive the daily rollover (history shifts, season, month and year resets, stock
 * checks, news), chart ranking, automatic merchandise orders, record sales, story checks and award
 * days. Every frame in that state also moves office staff and advances artist timers. In MainMode
 * 3 the frame instead grows a live audience, sells stall merchandise and scripts crowd balloons,
 * and in MainMode 4 it runs the award spotlight and applause. Afterwards timers common to all
 * modes tick down, DoEvent runs, flag-driven dialogue opens, and the artist and info-list
 * capacities are rebuilt from the office level for the next frame.
 */
namespace form
{
    /// <summary>
    /// ゲームクラス
    /// </summary>
    public partial class GameForm : MyFormBase
    {
        // Time
        public void MainProcess(int frameCount)
        {
            #region デバック機力

            // Debug-only: when the debug configuration is on and kiryokuDebug is 1, every human's
            // current kiryoku is refilled to its maximum on every frame, so kiryoku spending has
            // no lasting effect while testing.
            if (bririlin.common.cfg.Config.DEBUG && kiryokuDebug == 1)
            {
                // 全ての気力をmaxにする
                for (int i = 0; i < HumanKiryokuNow.Length; i++)
                {
                    // HumanKiryokuMax must be at least as long as HumanKiryokuNow, because the
                    // loop bound comes from the Now array.
                    HumanKiryokuNow[i] = HumanKiryokuMax[i];
                }
            }

            #endregion デバック機力

            if (frameCount == 0)
            {
                // RunKey is called only on the frame whose count is 0; every later frame skips it.
                RunKey();
            }

            if (Shikin >= 1999999999)
            {
                // Funds are clamped at 1999999999 at the start of each frame, so anything added
                // above that value since the previous frame is discarded here.
                Shikin = 1999999999;
            }

            // キーアニメーション
            KeyAnimeT++;
            // KeyAnimeT feeds frame alternations such as KeyAnimeT / 10 % 2 (period 20) and
            // KeyAnimeT / 8 % 2 (period 16). Wrapping at 100000, which both periods divide, keeps
            // the counter bounded without a visible jump in either alternation.
            KeyAnimeT %= 100000;

            // フォーム移動のため
            FormTime++;
            // FormTime is not wrapped: in MainMode 3 it is the show clock and in MainMode 4 the
            // message timer, and those sections reset it to 0 themselves; FormTime3 drives the
            // helicopter thresholds 100 and 140, and FormTime2 is restarted when that sequence
            // ends.
            FormTime2++;
            FormTime3++;

            // 火花キーアニメーション
            KeyAnimeFire++;
            // Wrapped at 100000 for the same reason as KeyAnimeT.
            KeyAnimeFire %= 100000;

            // 風呂敷処理
            if (SceneFukiTime > 0)
            {
                // SceneFukiTime counts down to 0 and then stays there until set again.
                SceneFukiTime--;
            }

            // 音符のアニメーション処理
            OnpuAnime();

            // どうろしセット中オブジェ出現できるまでの時間
            if (ChosenTime > 0)
            {
                // ChosenTime acts as a latch: 0 keeps it idle, and once something sets it positive
                // it counts up by one on every frame.
                ChosenTime++;
            }

            #region オブジェクト動かす

            // ゲーム全体
            if (MainMode <= 1)
            {
                // Balloon timers of scene objects advance only in the management modes (MainMode 0
                // or 1). ObjecUpDown gives the draw order, so ObjecUpDown[i] is the object index
                // actually tested on each pass.
                for (int i = 0; i < ObjecMax; i++)
                {
                    if (ObjecEnabled[ObjecUpDown[i]] == 1)
                    {
                        if (ObjecVisible[ObjecUpDown[i]] == 1)
                        {
                            // Only objects that overlap the 0..240 square on both axes are
                            // handled: the far edge (position plus width) must be 0 or more and
                            // the near edge below 240, so balloons on objects outside that square
                            // stop advancing.
                            if (ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] >= 0)
                            {
                                if (ObjecX[ObjecUpDown[i]] < 240)
                                {
                                    if (ObjecY[ObjecUpDown[i]] + ObjecWY[ObjecUpDown[i]] >= 0)
                                    {
                                        if (ObjecY[ObjecUpDown[i]] < 240)
                                        {
                                            if (ObjecFukidasiTime[ObjecUpDown[i]] > 0)
                                            {
                                                if (ModeForm == 0 && ModeMenu == 0)
                                                {
                                                    // Balloon time advances only while no form or menu
                                                    // is open, so balloons pause behind dialogs. Modes
                                                    // 0, 2 and 3 close after 50 frames by returning the
                                                    // time to 0; any other mode is not reset here and
                                                    // keeps counting.
                                                    ObjecFukidasiTime[ObjecUpDown[i]]++;
                                                    if (ObjecFukidasiMode[ObjecUpDown[i]] == 0 && ObjecFukidasiTime[ObjecUpDown[i]] >= 50)
                                                    {
                                                        ObjecFukidasiTime[ObjecUpDown[i]] = 0;
                                                    }
                                                    else if (ObjecFukidasiMode[ObjecUpDown[i]] == 2 && ObjecFukidasiTime[ObjecUpDown[i]] >= 50)
                                                    {
                                                        ObjecFukidasiTime[ObjecUpDown[i]] = 0;
                                                    }
                                                    else if (ObjecFukidasiMode[ObjecUpDown[i]] == 3 && ObjecFukidasiTime[ObjecUpDown[i]] >= 50)
                                                    {
                                                        ObjecFukidasiTime[ObjecUpDown[i]] = 0;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (MainMode <= 1 && ModeForm == 0 && ModeMenu == 0 && PanelMode == 0)
            {
                if (TimeBarTime != 0 && TimeBarTime > 0)
                {
                    // TimeBarTime counts down to 0 only while the management view has no form,
                    // menu or panel open; negative values are left as they are.
                    TimeBarTime--;
                }
            }

            // ゲーム開始
            if (MainMode <= 1
                && ModeForm == 0 && ModeMenu == 0 && PanelMode == 0
                && EventMax == 0)
            {
                // チュートリアル終了
                if (HelpTalk[12] == 0)
                {
                    // HelpTalk[12] is a one-shot latch run on the first unobstructed frame: title
                    // unlocks and theme levels are raised to the recorded KirokuSyogoEnabled and
                    // KirokuThemaLevel values, keeping the larger value of each pair so that no
                    // level is lowered.
                    HelpTalk[12] = 1;
                    // 称号の解放状況がそのままになっている場合が出てきた。
                    // スタートした時に解放状況をセットしておく。
                    for (int i = 0; i < SyogoMax; i++)
                    {
                        if (SyogoEnabled[i] < KirokuSyogoEnabled[i])
                        {
                            SyogoEnabled[i] = KirokuSyogoEnabled[i];
                        }
                    }
                    for (int i = 0; i < ThemaMax; i++)
                    {
                        if (ThemaLevel[i] < KirokuThemaLevel[i])
                        {
                            ThemaLevel[i] = KirokuThemaLevel[i];
                        }
                    }
                }

                // 起動ごとチュートリアル表示
                if (HelpTalk[0] == 0)
                {
                    // The flag is set before AddEvent, so tutorial event 14 page 0 is queued once
                    // for as long as HelpTalk[0] stays 1.
                    HelpTalk[0] = 1;
                    AddEvent(14, 0, 0);
                }

                if (InfoMax > 0 && InfoTime > 0)
                {
                    // InfoTime counts down only while InfoMax is positive; InfoMax here is the
                    // value left by the info-list rebuild at the end of the previous frame.
                    InfoTime--;
                }

                // Counts filled artist slots (ArtistHuman of 0 or more). The first time any slot
                // is filled, tutorial page 3 is queued once through the HelpTalk[3] latch.
                int activeArtist = 0;
                for (int i = 0; i < ArtistMax; i++)
                {
                    if (ArtistHuman[i] >= 0)
                    {
                        activeArtist++;
                    }
                }
                if (activeArtist > 0 && HelpTalk[3] == 0)
                {
                    HelpTalk[3] = 1;
                    AddEvent(14, 3, 0);
                }

                #region 時間進行

                // TimeHour advances only inside this block, i.e. while MainMode is 0 or 1, nothing
                // is open and EventMax is 0, so the calendar stands still whenever any of those
                // conditions fails.
                TimeHour++;
                for (int i = 0; i < GoodsMax; i++)
                {
                    // GoodsUrikireFlag is raised elsewhere when stock runs out. Each raised flag
                    // produces one sold-out message and is then cleared, so a single sell-out is
                    // announced only once.
                    if (GoodsUrikireFlag[i] == 1)
                    {
                        AddMessage(LT("<0>が完売しました", GoodsName[i]), -2);
                        GoodsUrikireFlag[i] = 0;
                    }
                }

                // 12月
                if (TimeHour == TimeDayWidth - 1 && TimeDay % 12 + 1 == 12)
                {
                    // Event 3 is queued on the last hour of a day step whose TimeDay % 12 is 11;
                    // the check runs before the hour wraps below, so it sees the old TimeDay.
                    AddEvent(3, 0, 0);
                }

                // 翌月
                if (TimeHour >= TimeDayWidth)
                {
                    // Day-step rollover: when TimeHour reaches TimeDayWidth, the hour returns to 0
                    // and TimeDay advances. Everything in this block runs once per step, and the
                    // checks below treat four steps as a month (TimeDay % 4) and 48 as a year
                    // (TimeDay % 48).
                    TimeHour = 0;
                    TimeDay++;

                    if (notHttyuZiki >= 0)
                    {
                        // notHttyuZiki is the stock-out countdown that is set to 24 below. It
                        // drops once per day step while it is 0 or more, so it passes 0 (which
                        // clears notHttyuFlag further down) and then rests at -1, which allows a
                        // new countdown to start.
                        notHttyuZiki--;
                    }
                    for (int i = 0; i < HanbaiHuman.Length; i++)
                    {
                        // Every sales slot owned by a human is examined: a slot at HanbaiTime 1 is
                        // released on this step, and any slot still at 2 or below has its history
                        // shifted.
                        if (HanbaiHuman[i] >= 0)
                        {
                            // 発売
                            if (HanbaiTime[i] == 1)
                            {
                                // 初めてのCDの場合は営業待ちを3 6 8にする
                                if (ZyuminCDMax[HumanZyumin[HanbaiHuman[i]]] == 1)
                                {
                                    // When ZyuminCDMax is exactly 1 (the artist's first release),
                                    // three sales-visit waits are preset to 3, 6 and 8. Those
                                    // waits fall once per day step in the artist loop, so these
                                    // visits open that many steps later. The columns are found
                                    // through EigyoPointIndex.
                                    HumanEigyoWait[HanbaiHuman[i]][EigyoPointIndex[7]] = 3;
                                    HumanEigyoWait[HanbaiHuman[i]][EigyoPointIndex[8]] = 6;
                                    HumanEigyoWait[HanbaiHuman[i]][EigyoPointIndex[9]] = 8;
                                }
                                CallFuki(0, 9, PINCH_SACLE_PADDING, 0, HumanObjec[HanbaiHuman[i]]);
                                AddMessage(LT("<0> 発売", HumanCDName[HanbaiHuman[i]][0]), ZyuminGraph[HumanZyumin[HanbaiHuman[i]]]);
                                // Moving HanbaiTime from 1 to 2 marks the song as on sale; only
                                // slots at 2 receive sales in the batch block and balloons for
                                // their chart rank.
                                HanbaiTime[i] = 2;
                            }
                            if (HanbaiTime[i] <= 2)
                            {
                                for (int j = 0; j < HanbaiWeekly[0].Length - 1; j++)
                                {
                                    // History shift: from the end down to index 1, each entry
                                    // takes the one before it, and index 0 is then zeroed so it
                                    // can collect this step's sales and rank. With length 4,
                                    // [a,b,c,d] becomes [0,a,b,c]. The bound uses row 0's length,
                                    // so all HanbaiWeekly rows must share that length.
                                    HanbaiWeekly[i][HanbaiWeekly[i].Length - j - 1] = HanbaiWeekly[i][HanbaiWeekly[i].Length - j - 2];
                                    HanbaiChart[i][HanbaiWeekly[i].Length - j - 1] = HanbaiChart[i][HanbaiWeekly[i].Length - j - 2];
                                }
                                HanbaiWeekly[i][0] = 0;
                                // After the shift, index 1 holds the rank from the step that just
                                // ended, and that is the value that staff balloons and sales-visit
                                // requirements read.
                                HanbaiChart[i][0] = 0;
                            }
                        }
                    }

                    // 週間販売数リセット
                    for (int j = 0; j < SyusiList.Length; j++)
                    {
                        // Index [2] of each SyusiList row holds per-step totals and is zeroed on
                        // every step; index [1] is cleared monthly and index [0] yearly further
                        // down.
                        SyusiList[j][0][2] = 0;
                        SyusiList[j][1][2] = 0;
                    }
                    // まとめて表示 週間
                    GoodsMatomeKingaku[0] = 0;
                    // GoodsMatomeKingaku and GoodsMatomeHanbai use index 0 for the step, 1 for the
                    // month and 2 for the year, and each is cleared at its own boundary.
                    GoodsMatomeHanbai[0] = 0;

                    // 季節開始
                    int tempMonth = TimeDay / 4 % 12 + 1;
                    if (tempMonth <= 2 || tempMonth >= 12)
                    {
                        // 冬
                        GameSeason = 3;
                    }
                    else if (tempMonth >= 3 && tempMonth <= 5)
                    {
                        // 春
                        GameSeason = 0;
                    }
                    else if (tempMonth >= 6 && tempMonth <= 8)
                    {
                        // 夏
                        GameSeason = 1;
                    }
                    else if (tempMonth >= 9 && tempMonth <= 11)
                    {
                        // 秋
                        GameSeason = 2;
                    }

                    #region 月替わり

                    if (TimeDay % 4 == 0)
                    {
                        // The month changes on every fourth day step, and that step also raises
                        // autoSave_.
                        autoSave_ = true;

                        // 月間販売数リセット
                        for (int i = 0; i < SyusiList.Length; i++)
                        {
                            SyusiList[i][0][1] = 0;
                            SyusiList[i][1][1] = 0;
                        }
                        for (int i = 0; i < GoodsMax; i++)
                        {
                            // Monthly per-goods sales and revenue (column 0) are cleared; column 1
                            // is cleared at the year change.
                            GoodsHanbai[i][0] = 0;
                            GoodsUriage[i][0] = 0;
                        }
                        // 一次販売数更新のために追加
                        for (int i = 0; i < GoodsMax; i++)
                        {
                            for (int j = 10; j >= 0; j--)
                            {
                                // Twelve months of sales are kept per goods. Shifting from index
                                // 10 down to 0 moves each month up one slot before it can be
                                // overwritten, and the oldest month (index 11) is dropped.
                                // GoodsMonthHanbaiSave holds the same data flattened as goods * 12
                                // + month, so goods 2, month 3 sits at index 27.
                                GoodsMonthHanbaiSave[i * 12 + (j + 1)] = GoodsMonthHanbaiSave[i * 12 + j];
                                GoodsMonthHanbai[i][j + 1] = GoodsMonthHanbai[i][j];
                            }
                            // 月間販売数の計測ができるようにセーブデータに保存する為の変数
                            GoodsMonthHanbaiSave[i * 12] = GoodsMonthHanbai_[i];
                            GoodsMonthHanbai[i][0] = GoodsMonthHanbai_[i];
                            // The finished month's running tally GoodsMonthHanbai_ moves into slot
                            // 0 of both copies and then restarts from 0.
                            GoodsMonthHanbai_[i] = 0;
                        }
                        
                        // まとめて表示 月間
                        GoodsMatomeKingaku[1] = 0;
                        GoodsMatomeHanbai[1] = 0;

                        if (BonusEventFlag == 1)
                        {
                            // While BonusEventFlag stays 1, event 24 is queued on every month
                            // change. The bonus-complete notice near the end of this method is
                            // what sets the flag to 1.
                            AddEvent(24, 0, 0);
                        }

                        // 所属月数に応じてやる気減少:月替わりに実行
                        for (int i = 0; i < HumanMax; i++)
                        {
                            if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0)
                            {
                                // The monthly motivation drain grows with tenure, and the tenure
                                // count is raised first: months 1..4 lose 1, 5..12 lose 2, 13..60
                                // lose 3, and anything beyond 60 loses 4. The result is clamped to
                                // 0..100 later in the human loop.
                                ZyuminSyozokuMonth[HumanZyumin[i]]++;
                                if (ZyuminSyozokuMonth[HumanZyumin[i]] <= 4)
                                {
                                    HumanYarukiNow[i] -= 1;
                                }
                                else if (ZyuminSyozokuMonth[HumanZyumin[i]] <= 12)
                                {
                                    HumanYarukiNow[i] -= 2;
                                }
                                else if (ZyuminSyozokuMonth[HumanZyumin[i]] <= 60)
                                {
                                    HumanYarukiNow[i] -= 3;
                                }
                                else
                                {
                                    HumanYarukiNow[i] -= 4;
                                }
                            }
                        }
                    }

                    #endregion 月替わり

                    #region グッズ品切れ

                    // The stock-out watch runs on every day step until the advice has been shown
                    // once (notHttyuFlag2 set). tTemp becomes 1 if any goods placed in a slot of a
                    // counted artist has stock of 0 or less; empty slots (-1) are skipped.
                    if (TimeDay % 1 == 0 && notHttyuFlag2 == 0)
                    {
                        int tTemp = 0;

                        for (int i = 0; i < ArtistVal(); i++)
                        {
                            // When ArtistVal2() returns 3, artist slot 0 is left out of the scan.
                            if (ArtistVal2() == 3 && i == 0)
                            {
                                continue;
                            }
                            // ZyuminIndex is a shared field, so after this scan it points at the
                            // last artist scanned, and the live stall code later reads the same
                            // field.
                            ZyuminIndex = HumanZyumin[ArtistHuman[i]];
                            for (int j = 0; j < ZyuminSlot[ZyuminIndex]; j++)
                            {
                                int tTemp2 = ZyuminGoods[ZyuminIndex][j];
                                if (tTemp2 == -1)
                                {
                                    continue;
                                }
                                if (GoodsZaiko[ZyuminGoods[ZyuminIndex][j]] <= 0)
                                {
                                    tTemp = 1;
                                }
                            }
                        }
                        if (tTemp == 1)
                        {
                            // A stock-out starts a 24-step countdown only when none is running
                            // (-1). A fully stocked scan sets notHttyuFlag and cancels the
                            // countdown instead.
                            if (notHttyuZiki == -1)
                            {
                                notHttyuZiki = 24;
                            }
                        }
                        else if (tTemp == 0)
                        {
                            notHttyuFlag = 1;
                            notHttyuZiki = -1;
                        }
                    }
                    if (notHttyuZiki == 0)
                    {
                        // The countdown reaching 0 clears notHttyuFlag, meaning the shortage
                        // lasted the whole 24 steps.
                        notHttyuFlag = 0;
                    }
                    if (notHttyuFlag == 0 && notHttyuFlag2 == 0)
                    {
                        // The advice is shown once: notHttyuFlag2 is set here and also stops the
                        // watch above.
                        notHttyuFlag2 = 1;

                        AddKaiwa(LT("セットされているグッズがしばらく発注されておらず、品切れ状態が続いています…。/売上でも損をしてしまうので、資金に余裕があれば発注をしてみてはいかがでしょうか。"), ModeForm);
                    }

                    #endregion グッズ品切れ

                    // ﾆｭｰｽ(1年)
                    if (TimeDay % 96 == 0)
                    {
                        // With the NewsTalk[7] latch, news 7 is queued once, on the first day step
                        // divisible by 96 (TimeDay 96, after two 48-step years).
                        if (NewsTalk[7] == 0)
                        {
                            NewsTalk[7] = 1;
                            AddEvent(21, 7, 0);
                        }
                    }

                    #region ﾆｭｰｽ(★)

                    // (3つ以上受賞)
                    int temp = 0;
                    // Counts records with at least one award. The three tiers form an else-if
                    // chain, so at most one news item is queued per day step. With 10 awards the
                    // tier-3 item comes first, then the tier-5 and tier-10 items on the following
                    // steps.
                    for (int i = 0; i < RecordMax; i++)
                    {
                        if (RecordZyusyoMax[i] > 0)
                        {
                            temp++;
                        }
                    }
                    if (temp >= 3 && NewsTalk[26] == 0)
                    {
                        NewsTalk[26] = 1;
                        AddEvent(21, 26, 0);
                    }
                    else if (temp >= 5 && NewsTalk[27] == 0)
                    {
                        NewsTalk[27] = 1;
                        AddEvent(21, 27, 0);
                    }
                    else if (temp >= 10 && NewsTalk[28] == 0)
                    {
                        NewsTalk[28] = 1;
                        AddEvent(21, 28, 0);
                    }

                    // ﾆｭｰｽ(25) (ユニットの新規作成)
                    if (NewsTalk[25] == 0)
                    {
                        bool unitCheck = false;
                        // The unit news is queued once when any UnitZyumin entry of the current
                        // HumanIndex is 0 or more. HumanIndex is a shared selection field, so the
                        // result depends on whichever human it points to at that moment.
                        for (int i = 0; i < UnitZyumin[HumanIndex].Length; i++)
                        {
                            if (UnitZyumin[HumanIndex][i] >= 0)
                            {
                                unitCheck = true;
                            }
                        }
                        if (unitCheck)
                        {
                            NewsTalk[25] = 1;
                            AddEvent(21, 25, 0);
                        }
                    }

                    #endregion ﾆｭｰｽ(★)

                    #region 年替わり

                    // The year changes every 48 day steps. Active artists age by one and per-human
                    // yearly sales restart.
                    if (TimeDay % 48 == 0)
                    {
                        // 年間売り上げクリア
                        GoodsMatomeKingaku[2] = 0;
                        GoodsMatomeHanbai[2] = 0;

                        for (int i = 0; i < HumanMax; i++)
                        {
                            if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0)
                            {
                                ZyuminAge[HumanZyumin[i]]++;
                                HumanYearUriage[i] = 0;

                                //過去の人気を取得(年の切り替わり時)
                                HumanKakoNinki[i] = 0;
                                for (int j = 0; j < 8; j++)
                                {
                                    // The eight fan values ZyuminNinki[z][j % 4][j / 4] for j 0..7
                                    // cover a 4 x 2 table. Their sum replaces HumanKakoNinki, the
                                    // base of the growth from last year.
                                    HumanKakoNinki[i] += ZyuminNinki[HumanZyumin[i]][j % 4][j / 4];
                                }
                            }
                        }

                        // 年間販売数リセット
                        for (int i = 0; i < SyusiList.Length; i++)
                        {
                            // Yearly totals reset: SyusiList index [0], each enabled artist's
                            // yearly live count, and column 1 of goods sales and revenue.
                            SyusiList[i][0][0] = 0;
                            SyusiList[i][1][0] = 0;
                        }
                        for (int i = 0; i < ZyuminMax; i++)
                        {
                            if (ZyuminEnabled[i] > 0)
                            {
                                ZyuminLiveYearAll[i] = 0;
                            }
                        }
                        for (int i = 0; i < GoodsMax; i++)
                        {
                            GoodsHanbai[i][1] = 0;
                            GoodsUriage[i][1] = 0;
                        }
                    }

                    #endregion 年替わり

                    #region 最終日到達

                    // TimeDay / 48 + 1 is the current year (TimeDay 96 is year 3). Once that
                    // exceeds GameEndYear, the final event 15 is queued once through
                    // EventCall[13].
                    if (GameEndYear < TimeDay / 48 + 1)
                    {
                        if (EventCall[13] == 0)
                        {
                            EventCall[13] = 1;

                            /* 最終日 */
                            AddEvent(15, 0, 0);
                        }
                    }

                    #endregion 最終日到達

                } //ー

                #region 体験版強制終了

                // Under the trial configuration, event 32 is queued from TimeDay 84 onward each
                // time this block runs while the condition holds.
                if (bririlin.common.cfg.Config.TRIAL_VERSION && TimeDay >= 84)
                {
                    AddEvent(32, 0, 0);
                }

                #endregion 体験版強制終了

                int[] tempStr;
                int tempValue1;

                // モバイル更新
                if (TimeHour == TimeDayWidth - 1)
                {
                    #region モバイル更新

                    // Chart ranking runs on the last hour of the day step. By then this step's
                    // sales have built up in HanbaiWeekly[i][0], and the next rollover will shift
                    // them to index 1.
                    TListMax = 0;
                    for (int i = 0; i < HanbaiHuman.Length; i++)
                    {
                        if (HanbaiHuman[i] >= 0)
                        {
                            if (HanbaiTime[i] <= 2)
                            {
                                if (HanbaiWeekly[i][0] > 0)
                                {
                                    // TList collects slots that are on sale (HanbaiTime 2 or
                                    // below) and sold something this step.
                                    TList[TListMax] = i;
                                    TListMax++;
                                }
                            }
                        }
                    }
                    for (int i = 0; i < TListMax; i++)
                    {
                        // Insertion sort by this step's sales, highest first. The inner loop stops
                        // at the first neighbour that is not smaller, so equal sales keep their
                        // slot order.
                        for (int j = i; j > 0; j--)
                        {
                            if (HanbaiWeekly[TList[j]][0] > HanbaiWeekly[TList[j - 1]][0])
                            {
                                int tempVar = TList[j - 1];
                                TList[j - 1] = TList[j];
                                TList[j] = (short)tempVar;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    int bottomPoint = 0;
                    for (int i = 0; i < TListMax; i++)
                    {
                        // Sales map to a rank through piecewise-linear bands, and 2,500 or fewer
                        // stays at 101 (unranked). Example: 20,000 gives 75 - 5,000 * 12 / 15,000
                        // = 75 - 4 = 71; 350,000 gives 2; anything over 400,000 gives 1.
                        tempValue1 = HanbaiWeekly[TList[i]][0];
                        int tempRanking = 101;
                        if (tempValue1 <= 2500)
                        {
                        }
                        else if (tempValue1 <= 15000)
                        {
                            tempRanking = 100 - (tempValue1 - 2500) * 25 / 12500;
                        }
                        else if (tempValue1 <= 30000)
                        {
                            tempRanking = 75 - (tempValue1 - 15000) * 12 / 15000;
                        }
                        else if (tempValue1 <= 40000)
                        {
                            tempRanking = 63 - (tempValue1 - 30000) * 13 / 10000;
                        }
                        else if (tempValue1 <= 60000)
                        {
                            tempRanking = 50 - (tempValue1 - 40000) * 20 / 20000;
                        }
                        else if (tempValue1 <= 80000)
                        {
                            tempRanking = 30 - (tempValue1 - 60000) * 10 / 20000;
                        }
                        else if (tempValue1 <= 100000)
                        {
                            tempRanking = 20 - (tempValue1 - 80000) * 10 / 20000;
                        }
                        else if (tempValue1 <= 150000)
                        {
                            tempRanking = 10 - (tempValue1 - 100000) * 7 / 50000;
                        }
                        else if (tempValue1 <= 300000)
                        {
                            tempRanking = 4 - (tempValue1 - 150000) * 2 / 150000;
                        }
                        else if (tempValue1 <= 400000)
                        {
                            tempRanking = 2;
                        }
                        else
                        {
                            tempRanking = 1;
                        }

                        // Ranks must rise strictly down the sorted list, so a rank that ties or
                        // beats the previous entry becomes the previous rank + 1, capped at 101.
                        // Two songs that both compute 71 end up as 71 and 72.
                        if (tempRanking <= bottomPoint)
                        {
                            tempRanking = bottomPoint + 1;
                            if (tempRanking > 100)
                            {
                                tempRanking = 101;
                            }
                        }
                        bottomPoint = tempRanking;

                        HanbaiChart[TList[i]][0] = tempRanking;

                        // Best-ever ranks use 0 for "not yet ranked", so any rank replaces 0 and
                        // otherwise only a smaller number wins. Both the artist's ZyuminTopRank
                        // and the song's HumanCDTopChart are updated this way.
                        if (HanbaiChart[TList[i]][0] < ZyuminTopRank[HumanZyumin[HanbaiHuman[TList[i]]]] || ZyuminTopRank[HumanZyumin[HanbaiHuman[TList[i]]]] == 0)
                        {
                            ZyuminTopRank[HumanZyumin[HanbaiHuman[TList[i]]]] = (sbyte)HanbaiChart[TList[i]][0];
                        }
                        if (HanbaiChart[TList[i]][0] < HumanCDTopChart[HanbaiHuman[TList[i]]][0] || HumanCDTopChart[HanbaiHuman[TList[i]]][0] == 0)
                        {
                            HumanCDTopChart[HanbaiHuman[TList[i]]][0] = HanbaiChart[TList[i]][0];
                        }

                        // 通知
                        if (TimeDay - HumanCDDay[HanbaiHuman[TList[i]]][0] == 0)
                        {
                            // On the day step the CD was issued (TimeDay equal to HumanCDDay),
                            // event 11 announces the slot's debut rank.
                            AddEvent(11, TList[i], 0);
                        }
                    }

                    #endregion モバイル更新
                }
                // Automatic merchandise purchases run every TimeDayWidth / 10 hours. For each
                // filled artist slot, the artist's total of eight fan values sets the demand.
                if (TimeHour % (TimeDayWidth / 10) == 0)
                {
                    #region 毎ターン発注

                    for (int i = 0; i < ArtistMax; i++)
                    {
                        if (ArtistHuman[i] >= 0)
                        {
                            int uriage = 0;
                            for (int j = 0; j < 8; j++)
                            {
                                uriage += ZyuminNinki[HumanZyumin[ArtistHuman[i]]][j % 4][j / 4];
                            }
                            for (int j = 0; j < GoodsMax; j++)
                            {
                                // Only goods with GoodsEnabled 4, stock above 0 and an index below
                                // 22 are considered, each after a roll of Rndm(100) below
                                // GoodsProb[j].
                                if (GoodsEnabled[j] == 4)
                                {
                                    if (GoodsZaiko[j] > 0)
                                    {
                                        if (Rndm(100) < GoodsProb[j])
                                        {
                                            if (j < 22)
                                            {
                                                int buyNum = 0;
                                                // A purchase count is drawn only when fans exceed
                                                // ten times GoodsHiyou, and a smaller surplus makes
                                                // a sale rarer: under 100 needs Rndm(12) to be 0,
                                                // under 400 Rndm(10), under 800 Rndm(9), otherwise
                                                // Rndm(8). Example: 500 fans and cost 20 give a
                                                // surplus of 300, so Rndm(10) must be 0.
                                                if (uriage > GoodsHiyou[j] * 10)
                                                {
                                                    int temp = 0;
                                                    int temp2 = 0;
                                                    temp = uriage - GoodsHiyou[j] * 10;
                                                    if (temp < 100)
                                                    {
                                                        temp2 = 12;
                                                    }
                                                    else if (temp < 400)
                                                    {
                                                        temp2 = 10;
                                                    }
                                                    else if (temp < 800)
                                                    {
                                                        temp2 = 9;
                                                    }
                                                    else
                                                    {
                                                        temp2 = 8;
                                                    }

                                                    if (Rndm(temp2) == 0)
                                                    {
                                                        // The count is Rndm(3), plus a further 1 + Rndm(3)
                                                        // when Rndm(4) is 0.
                                                        buyNum = Rndm(3);
                                                        if (Rndm(4) == 0)
                                                        {
                                                            buyNum += 1 + Rndm(3);
                                                        }
                                                    }
                                                }
                                                // GoodsBuy is called for every goods that passed the
                                                // probability roll, even when buyNum stayed 0.
                                                GoodsBuy(j, buyNum, 1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #endregion 毎ターン発注
                }
                // Record sales are added TimeWeekHanbai times per day step (every TimeDayWidth /
                // TimeWeekHanbai hours), and only for slots at HanbaiTime 2.
                if (TimeHour % (TimeDayWidth / TimeWeekHanbai) == 0)
                {
                    #region 1週間

                    for (int i = 0; i < HanbaiHuman.Length; i++)
                    {
                        if (HanbaiHuman[i] >= 0)
                        {
                            if (HanbaiTime[i] == 2)
                            {
                                int value = 0;
                                int value2 = HanbaiNinkiLong[i];
                                if (value2 < 1)
                                {
                                    value2 = 1;
                                }
                                // Batch size: with L = HanbaiNinkiLong (at least 1), base = (L + 2
                                // * HanbaiBonus) * 10 + L * L / 10 + HanbaiNinkiMax / 10. The base
                                // is then scaled by HanbaiNinkiMax / 100 and by the label's
                                // RecordNinki / 100. Example: L 50, bonus 0, max 100, label 100
                                // give 500 + 250 + 10 = 760, and neither scale changes it.
                                value = (value2 + HanbaiBonus[i] * 2) * 10 + value2 * value2 / 10;
                                value += HanbaiNinkiMax[i] / 10;
                                value = value * HanbaiNinkiMax[i] / 100;

                                value = value * RecordNinki[HumanRecord[HanbaiHuman[i]]] / 100;
                                int temp = 0;
                                int temp2 = 0;
                                for (int j = 0; j < 8; j++)
                                {
                                    temp += ZyuminNinki[HumanZyumin[HanbaiHuman[i]]][j % 4][j / 4];
                                }
                                temp2 = 0;
                                // Fan multiplier temp2, in percent, grows with the total of the
                                // eight fan values: under 300 it runs 100..120, so 150 fans give
                                // 100 + 150 * 20 / 300 = 110 and turn the 760 above into 836.
                                // Higher bands start at 120, 140, 180, 230 and 270.
                                if (temp < 300)
                                {
                                    temp2 = 100 + temp * 20 / 300;
                                }
                                else if (temp < 1000)
                                {
                                    temp2 = 120 + (temp - 300) * PINCH_SACLE_PADDING / 700;
                                }
                                else if (temp < 2000)
                                {
                                    temp2 = 140 + (temp - 1000) * PINCH_SACLE_PADDING / 1000;
                                }
                                else if (temp < 3000)
                                {
                                    temp2 = 180 + (temp - 2000) * 50 / 1000;
                                }
                                else if (temp < 5000)
                                {
                                    temp2 = 230 + (temp - 3000) * PINCH_SACLE_PADDING / 2000;
                                }
                                else
                                {
                                    temp2 = 270 + (temp - 5000) * PINCH_SACLE_PADDING / 5000;
                                }
                                value = value * temp2 / 100;

                                if (HanbaiLong[i] < 25)
                                {
                                    // Near the end of a run (HanbaiLong below 25) the batch is
                                    // divided by 25 - HanbaiLong: at 24 it is unchanged, at 20 it
                                    // becomes a fifth, and at 0 a twenty-fifth. The floor below
                                    // keeps every batch at 1 or more.
                                    value /= 25 - HanbaiLong[i];
                                }

                                if (value < 1)
                                {
                                    value = 1;
                                }
                                if (HanbaiBonus[i] > 0)
                                {
                                    // HanbaiBonus drops by one per batch, so its boost to the base
                                    // fades over time.
                                    HanbaiBonus[i]--;
                                }

                                // 年間売り上げ
                                HumanCDUriage[HanbaiHuman[i]][0] += value;
                                HumanYearUriage[HanbaiHuman[i]] += value;
                                // The batch is added to the song's running total, the human's
                                // yearly figure and the artist's all-time CD count.
                                ZyuminCDAllHanbai[HumanZyumin[HanbaiHuman[i]]] += value;

                                #region ロイヤルネタ追加

                                if (RoyalCDMax <= 0)
                                {
                                    RoyalMedia1 = 0;
                                }

                                // RoyalCDMax is one running total shared by every song, and
                                // RoyalMedia1 is zeroed while that total is still 0 or less.
                                RoyalCDMax += value;

                                // Royalties RoyalCDMoney are recomputed from the total in bands:
                                // 15 per 1,000 on the first 300,000, 10 per 1,000 on the next
                                // 700,000 and 4 per 1,000 beyond. Example: 500,000 gives 4,500 +
                                // 2,000 = 6,500.
                                if (RoyalCDMax <= 300000)
                                {
                                    RoyalCDMoney = RoyalCDMax * 15 / 1000;
                                }
                                else if (RoyalCDMax <= 1000000)
                                {
                                    RoyalCDMoney = 300000 * 15 / 1000 + (RoyalCDMax - 300000) * 10 / 1000;
                                }
                                else
                                {
                                    RoyalCDMoney = 300000 * 15 / 1000 + 700000 * 10 / 1000 + (RoyalCDMax - 1000000) * 4 / 1000;
                                }

                                #endregion ロイヤルネタ追加

                                HanbaiWeekly[i][0] += value;
                                // After each batch HanbaiNinkiLong drops by one unless Rndm(42)
                                // returns 0, and it is then held at no less than 10.
                                if (HanbaiNinkiLong[i] > 0)
                                {
                                    if (Rndm(42) != 0)
                                    {
                                        HanbaiNinkiLong[i]--;
                                    }
                                }
                                if (HanbaiNinkiLong[i] < 10)
                                {
                                    HanbaiNinkiLong[i] = 10;
                                }
                                if (HanbaiLong[i] > 0)
                                {
                                    // HanbaiLong counts the run down. At 0 the song leaves sale
                                    // (HanbaiTime 3), which ends both the history shifts and the
                                    // ranking for that slot.
                                    HanbaiLong[i]--;
                                    if (HanbaiLong[i] <= 0)
                                    {
                                        CallFuki(0, 14, PINCH_SACLE_PADDING, 0, HumanObjec[HanbaiHuman[i]]);
                                        AddMessage(LT("<0>の販売終了", HumanCDName[HanbaiHuman[i]][0]), ZyuminGraph[HumanZyumin[HanbaiHuman[i]]]);
                                        HanbaiTime[i] = 3;
                                        // When sales end for human 0 or 1, that slot's karaoke
                                        // trigger (KaraokeNinkiFlag1 or 2) is re-armed and its
                                        // RoyalMedia counter cleared, matching the two karaoke
                                        // checks near the end of this method.
                                        if (HanbaiHuman[i] == 0)
                                        {
                                            KaraokeNinkiFlag1 = 0;
                                            RoyalMedia1 = 0;
                                        }
                                        else if (HanbaiHuman[i] == 1)
                                        {
                                            KaraokeNinkiFlag2 = 0;
                                            RoyalMedia2 = 0;
                                        }
                                    }
                                }

                                // Each milestone from 50,000 to 50,000,000 queues event 17 once
                                // for the whole game, through EventCall[1..10], for whichever song
                                // crosses it first; several milestones can fire in one batch.
                                if (EventCall[1] == 0 && HumanCDUriage[HanbaiHuman[i]][0] >= 50000)
                                {
                                    EventCall[1] = 1;
                                    AddEvent(17, HanbaiHuman[i], 1);
                                }
                                if (EventCall[2] == 0 && HumanCDUriage[HanbaiHuman[i]][0] >= 100000)
                                {
                                    EventCall[2] = 1;
                                    AddEvent(17, HanbaiHuman[i], 2);
                                }
                                if (EventCall[3] == 0 && HumanCDUriage[HanbaiHuman[i]][0] >= 300000)
                                {
                                    EventCall[3] = 1;
                                    AddEvent(17, HanbaiHuman[i], 3);
                                }
                                if (EventCall[4] == 0 && HumanCDUriage[HanbaiHuman[i]][0] >= 500000)
                                {
                                    if (HanbaiHuman[i] >= 0)
                                    {
                                        // Tiers 4, 5 and 7 also point the shared ZyuminIndex at
                                        // the song's artist before queuing.
                                        ZyuminIndex = HumanZyumin[HanbaiHuman[i]];
                                    }
                                    else
                                    {
                                        LogD(LT("HanbaiHuman[t]の値が-1 修正が必要"));
                                    }
                                    EventCall[4] = 1;
                                    AddEvent(17, HanbaiHuman[i], 4);
                                }
                                if (EventCall[5] == 0 && HumanCDUriage[HanbaiHuman[i]][0] >= 1000000)
                                {
                                    if (HanbaiHuman[i] >= 0)
                                    {
                                        ZyuminIndex = HumanZyumin[HanbaiHuman[i]];
                                    }
                                    else
                                    {
                                        LogD(LT("HanbaiHuman[t]の値が-1 修正が必要"));
                                    }
                                    EventCall[5] = 1;
                                    AddEvent(17, HanbaiHuman[i], 5);
                                }
                                if (EventCall[6] == 0 && HumanCDUriage[HanbaiHuman[i]][0] >= 3000000)
                                {
                                    EventCall[6] = 1;
                                    AddEvent(17, HanbaiHuman[i], 6);
                                }
                                if (EventCall[7] == 0 && HumanCDUriage[HanbaiHuman[i]][0] >= 5000000)
                                {
                                    if (HanbaiHuman[i] >= 0)
                                    {
                                        ZyuminIndex = HumanZyumin[HanbaiHuman[i]];
                                    }
                                    else
                                    {
                                        LogD(LT("HanbaiHuman[t]の値が-1 修正が必要"));
                                    }
                                    EventCall[7] = 1;
                                    AddEvent(17, HanbaiHuman[i], 7);
                                }
                                if (EventCall[8] == 0 && HumanCDUriage[HanbaiHuman[i]][0] >= 10000000)
                                {
                                    EventCall[8] = 1;
                                    AddEvent(17, HanbaiHuman[i], 8);
                                }
                                if (EventCall[9] == 0 && HumanCDUriage[HanbaiHuman[i]][0] >= 20000000)
                                {
                                    EventCall[9] = 1;
                                    AddEvent(17, HanbaiHuman[i], 9);
                                }
                                if (EventCall[10] == 0 && HumanCDUriage[HanbaiHuman[i]][0] >= 50000000)
                                {
                                    EventCall[10] = 1;
                                    AddEvent(17, HanbaiHuman[i], 10);
                                }

                                #region 事務所ベスト更新

                                int jiggerJ = 0;

                                tempStr = new int[10];

                                jiggerJ = 0;
                                // Office top-ten table: the filled entries (KaishaBestProject up
                                // to the first -1, at most 10) are listed in tempStr and then
                                // insertion-sorted by KaishaBestHonsu, highest first.
                                for (int j = 0; j < 10; j++)
                                {
                                    if (KaishaBestProject[j] == -1)
                                    {
                                        break;
                                    }
                                    tempStr[jiggerJ] = j;
                                    jiggerJ++;
                                }
                                for (int j = 0; j < jiggerJ; j++)
                                {
                                    for (int k = j; k > 0; k--)
                                    {
                                        if (KaishaBestHonsu[tempStr[k]] > KaishaBestHonsu[tempStr[k - 1]])
                                        {
                                            int tempVar = tempStr[k - 1];
                                            tempStr[k - 1] = tempStr[k];
                                            tempStr[k] = tempVar;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                if (jiggerJ == 0)
                                {
                                    // An empty table takes this song as entry 0.
                                    KaishaBestCDName[0] = HumanCDName[HanbaiHuman[i]][0];
                                    KaishaBestZyuminName[0] = ZyuminName[HumanZyumin[HanbaiHuman[i]]];
                                    KaishaBestHonsu[0] = HumanCDUriage[HanbaiHuman[i]][0];
                                    KaishaBestProject[0] = HanbaiProject[i];
                                }
                                else
                                {
                                    int jiggerIndex = -1;

                                    for (int j = 0; j < jiggerJ; j++)
                                    {
                                        // A song already in the table (matching HanbaiProject) is
                                        // updated in place. A new project takes the next free
                                        // index, or, when all ten are filled, the index of the
                                        // lowest-selling entry (tempStr[9]) if it has sold more.
                                        if (KaishaBestProject[tempStr[j]] == HanbaiProject[i])
                                        {
                                            jiggerIndex = tempStr[j];
                                        }
                                    }
                                    if (jiggerIndex == -1)
                                    {
                                        if (jiggerJ >= 10)
                                        {
                                            jiggerIndex = KaishaBestHonsu[tempStr[9]] < HumanCDUriage[HanbaiHuman[i]][0] ? tempStr[9] : -1;
                                        }
                                        else
                                        {
                                            jiggerIndex = jiggerJ;
                                        }
                                    }

                                    if (jiggerIndex >= 0)
                                    {
                                        KaishaBestCDName[jiggerIndex] = HumanCDName[HanbaiHuman[i]][0];
                                        KaishaBestZyuminName[jiggerIndex] = ZyuminName[HumanZyumin[HanbaiHuman[i]]];
                                        KaishaBestHonsu[jiggerIndex] = HumanCDUriage[HanbaiHuman[i]][0];
                                        KaishaBestProject[jiggerIndex] = HanbaiProject[i];
                                    }
                                }

                                #endregion 事務所ベスト更新

                                // Record checks come in order: the office best KaishaBestCD, the
                                // human's best HumanCDMax, then the global KirokuSuzi.
                                // HanbaiEvent[i] makes each song report an office record once
                                // (flag [0], which also sets [1]) and a personal record once (flag
                                // [1]). Messages appear only once the office has more than one
                                // project.
                                if (KaishaBestCD < HumanCDUriage[HanbaiHuman[i]][0])
                                {
                                    KaishaBestCD = HumanCDUriage[HanbaiHuman[i]][0];

                                    if (HanbaiEvent[i][0] == 0)
                                    {
                                        HanbaiEvent[i][0] = 1;
                                        HanbaiEvent[i][1] = 1;
                                        if (KaishaProjectMax > 1)
                                        {
                                            AddMessage(LT("事務所の最高販売数を更新"), ZyuminGraph[HumanZyumin[HanbaiHuman[i]]]);
                                        }
                                    }
                                }
                                if (HumanCDMax[HanbaiHuman[i]] < HumanCDUriage[HanbaiHuman[i]][0])
                                {
                                    HumanCDMax[HanbaiHuman[i]] = HumanCDUriage[HanbaiHuman[i]][0];
                                    if (HanbaiEvent[i][1] == 0)
                                    {
                                        HanbaiEvent[i][1] = 1;
                                        if (KaishaProjectMax > 1)
                                        {
                                            AddMessage(LT("<0>さんの販売数更新", ZyuminName[HumanZyumin[HanbaiHuman[i]]]), ZyuminGraph[HumanZyumin[HanbaiHuman[i]]]);
                                        }
                                    }
                                }
                                if (KirokuSuzi[0] < HumanCDUriage[HanbaiHuman[i]][0])
                                {
                                    KirokuName[0] = HumanCDName[HanbaiHuman[i]][0];
                                    KirokuSuzi[0] = HumanCDUriage[HanbaiHuman[i]][0];
                                    // A new global record also resets KirokuTouroku[0] to 0.
                                    KirokuTouroku[0] = 0;

                                }
                                if (HumanCDUriage[HanbaiHuman[i]][0] >= 1000000 && HanbaiEvent[i][2] == 0)
                                {
                                    // A song crossing 1,000,000 shows balloon 69 above its singer
                                    // once, through HanbaiEvent[i][2].
                                    HanbaiEvent[i][2] = 1;
                                    CallFuki(0, 69, PINCH_SACLE_PADDING, 0, HumanObjec[HanbaiHuman[i]]);
                                }
                            }
                        }
                    }

                    #endregion 1週間
                }


                // Event 4 fires at 30% of the day's hours on the first step of month 6, from year
                // 2 on. The month is TimeDay / 4 - year * 12 + 1; for example TimeDay 68 gives
                // year 2, month 17 - 12 + 1 = 6, and week 68 % 4 + 1 = 1.
                if (TimeHour == TimeDayWidth * 30 / 100 && ((TimeDay / 48) + 1) >= 2 && ((TimeDay / 4) - (TimeDay / 48) * 12 + 1) == 6 && (TimeDay % 4 + 1) == 1)
                {
                    AddEvent(4, 0, 0);
                }

                if (TimeHour == TimeDayWidth * 45 / 100)
                {
                    // 活動限界アイコン
                    for (int i = 0; i < HumanMax; i++)
                    {
                        if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0)
                        {
                            // Daily motivation checks at 45% of the day step. Motivation of 0
                            // queues event 18 code 0 every day; 1..13 and 14..26 queue codes 1 and
                            // 2 once each through HumanPara[3] and [4].
                            if (HumanYarukiNow[i] <= 0)
                            {
                                AddEvent(18, i, 0);
                            }
                            else if (HumanYarukiNow[i] <= 13)
                            {
                                if (HumanPara[i][3] == 0)
                                {
                                    HumanPara[i][3] = 1;
                                    AddEvent(18, i, 1);
                                }
                            }
                            else if (HumanYarukiNow[i] <= 26)
                            {
                                if (HumanPara[i][4] == 0)
                                {
                                    HumanPara[i][4] = 1;
                                    AddEvent(18, i, 2);
                                }
                            }
                            else if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 98 && HumanPara[i][2] == 0)
                            {
                                HumanPara[i][2] = 1;
                                AddEvent(18, i, 3);
                            }
                            else if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 108)
                            {
                                int tRand = 10;
                                if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 131)
                                {
                                    tRand = 1;
                                }
                                else if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 122)
                                {
                                    tRand = 3;
                                }
                                else
                                {
                                    tRand = 8;
                                }
                                if (Rndm(tRand) == 0)
                                {
                                    AddEvent(18, i, 0);
                                }
                            }
                        }
                    }

                }

                if (TimeHour == TimeDayWidth * 46 / 100 && (TimeDay % 4 + 1) == 4)
                {
                    // 売り上げランキング
                    for (int i = 0; i < HumanMax; i++)
                    {
                        if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0)
                        {
                            // On the last step of each month (TimeDay % 4 == 3), tenure of 48 and
                            // of 84 months each queue event 22 once per human, through
                            // HumanPara[i][0] and [1].
                            if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 48 && HumanPara[i][0] == 0)
                            {
                                HumanPara[i][0] = 1;
                                AddEvent(22, i, 0);
                            }
                            if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 84 && HumanPara[i][1] == 0)
                            {
                                HumanPara[i][1] = 1;
                                AddEvent(22, i, 0);
                            }
                        }
                    }
                }

                // The lesson notice appears four day steps (one month) before LessonKousinDay, a
                // position within the 48-step year; event 10 fires on the day itself. Both happen
                // at mid-day.
                if (TimeHour == TimeDayWidth * 50 / 100 && (TimeDay + 4) % 48 == LessonKousinDay)
                {
                    AddMessage(LT("来月はﾚｯｽﾝの更新です"));
                }
                if (TimeHour == TimeDayWidth * 50 / 100 && (TimeDay) % 48 == LessonKousinDay)
                {
                    AddEvent(10, 0, 0);
                }
                // At 60% of each day step news candidates are gathered: temp2[n] = 1 makes news n
                // eligible and temp3[n] carries its argument. The loop at the end queues only the
                // lowest eligible, untold item, so at most one news item goes out per step.
                if (TimeHour == TimeDayWidth * 60 / 100)
                {
                    // ﾆｭｰｽ(★)
                    int newsFlag = 0;
                    int curZyusyoCounter = 0;
                    int goodsCounter = 0;
                    int[] temp2 = new int[NewsTalk.Length];
                    int[] temp3 = new int[NewsTalk.Length];
                    for (int i = 0; i < RecordMax; i++)
                    {
                        if (RecordZyusyoMax[i] > 0)
                        {
                            curZyusyoCounter++;
                        }
                    }
                    for (int i = 0; i < GoodsMax; i++)
                    {
                        if (GoodsEnabled[i] == 4)
                        {
                            goodsCounter++;
                        }
                    }
                    // News 0 becomes eligible from TimeDay 13, news 2 on the third step of any
                    // month once KaishaOffice is 1 or more, news 3 with ten goods on sale, and
                    // news 4 after any award from the record at RecordPointIndex[10].
                    if (TimeDay >= 13)
                    {
                        temp2[0] = 1;
                    }
                    if (TimeDay % 4 + 1 == 3 && KaishaOffice >= 1)
                    {
                        temp2[2] = 1;
                    }
                    if (goodsCounter >= 10)
                    {
                        temp2[3] = 1;
                    }
                    for (int i = 0; i < HumanMax; i++)
                    {
                        if (HumanZyumin[i] >= 0 && HumanEnabled[i] > 0)
                        {
                            // Items 16 and 17 depend only on KaishaProjectMax, so the loop just
                            // leaves temp3 at the last active human.
                            if (KaishaProjectMax >= 3)
                            {
                                temp2[16] = 1;
                                temp3[16] = i;
                            }
                            if (KaishaProjectMax >= 8)
                            {
                                temp2[17] = 1;
                                temp3[17] = i;
                            }
                        }
                    }
                    if (RecordZyusyoMax[RecordPointIndex[10]] > 0)
                    {
                        temp2[4] = 1;
                    }

                    // EventCall[12] is the cooldown for moving offers: it is set to 22 after an
                    // offer and drops once per day step, so an offer that is not taken comes back
                    // after 22 steps.
                    if (EventCall[12] > 0)
                    {
                        EventCall[12]--;
                    }

                    if (EventCall[12] == 0)
                    {
                        // An offer needs enough stars for the next office and funds of 120% of
                        // that office's HikkosiHiyou; a cost of 1,000,000 needs 1,200,000 in
                        // Shikin.
                        if ((KaishaStar >= 2 && KaishaOffice == 0 && HikkosiHiyou[0 + 1] * 120 / 100 <= Shikin)
                            || (KaishaStar >= 4 && KaishaOffice == 1 && HikkosiHiyou[1 + 1] * 120 / 100 <= Shikin))
                        {
                            AddEvent(9, KaishaOffice + 1, 0);
                            EventCall[12] = 22;
                        }
                    }

                    /* 受賞ニュース */
                    int tFlag = 0;
                    // The award news (event 12) is queued on each step at this hour while the
                    // requirement for the current star level holds. Star 4 also needs an award
                    // from one of the records at RecordPointIndex 6, 7 or 8.
                    if (KaishaStar == 1 && curZyusyoCounter >= 1) tFlag = 1;
                    if (KaishaStar == 2 && curZyusyoCounter >= 3 && KaishaOffice >= 1) tFlag = 1;
                    if (KaishaStar == 3 && curZyusyoCounter >= 5) tFlag = 1;
                    if (KaishaStar == 4 && curZyusyoCounter >= 6) {
                        if (RecordZyusyoMax[RecordPointIndex[6]] > 0 ||
                            RecordZyusyoMax[RecordPointIndex[7]] > 0 ||
                            RecordZyusyoMax[RecordPointIndex[8]] > 0) {

                            tFlag = 1;
                        }
                    }

                    if (tFlag == 1)
                    {
                        AddEvent(12, 0, 0);
                    }

                    // NewsTalk is set before queuing, so each item goes out at most once.
                    for (int i = 0; i < temp2.Length; i++)
                    {
                        if (newsFlag == 0 && temp2[i] == 1 && NewsTalk[i] == 0)
                        {
                            NewsTalk[i] = 1;
                            AddEvent(21, i, temp3[i]);
                            newsFlag = 1;
                            break;
                        }
                    }
                }

                // 音楽賞
                if (TimeHour == TimeDayWidth * 65 / 100 && (TimeDay) % 48 == OngakusyoDay)
                {
                    // On OngakusyoDay, every enabled record label with at least one active human
                    // under it gets ceremony event 16.
                    for (int i = 0; i < RecordMax; i++)
                    {
                        if (RecordEnabled[i] > 0)
                        {
                            int temp = 0;

                            // 音楽祭
                            for (int j = 0; j < HumanMax; j++)
                            {
                                if (HumanZyumin[j] >= 0 && HumanEnabled[j] > 0 && HumanRecord[j] == i)
                                {
                                    temp++;
                                }
                            }
                            if (temp > 0)
                            {
                                AddEvent(16, i, 0);
                            }
                        }
                    }
                }
                if (TimeHour == TimeDayWidth * 65 / 100 && (TimeDay) % 48 == MillionDay)
                {
                    // On MillionDay, the ceremony for RecordPointIndex[10] is queued only at
                    // office level 2 with five stars and at least one active human with a record
                    // label.
                    if (KaishaOffice >= 2)
                    {
                        if (KaishaStar >= 5)
                        {
                            int jigger = 0;
                            for (int j = 0; j < HumanMax; j++)
                            {
                                if (HumanZyumin[j] >= 0 && HumanEnabled[j] > 0 && HumanRecord[j] >= 0)
                                {
                                    jigger = 1;
                                }
                            }
                            if (jigger == 1)
                            {
                                AddEvent(16, RecordPointIndex[10], 0);
                            }

                        }
                    }
                }

                DebugCode = 3000;
                // Per-human update for every enabled human: motivation is clamped, then comes the
                // office routine (mode 0 picks a spot, mode 2 performs there), walking (mode 1),
                // the screen position and concept-up events.
                for (int i = 0; i < HumanMax; i++)
                {
                    if (HumanEnabled[i] > 0)
                    {
                        int tFlag = 0;

                        /* 限界気力 */
                        if (HumanYarukiNow[i] > 100)
                        {
                            // Motivation is held to 0..100 here, after the monthly drain and any
                            // other changes.
                            HumanYarukiNow[i] = 100;
                        }
                        if (HumanYarukiNow[i] < 0)
                        {
                            HumanYarukiNow[i] = 0;
                        }

                        // モード0ｱｲﾄﾞﾙの移動目的地を決定
                        if (HumanMode[i] == 0)
                        {
                            // jigger3 counts how many other enabled humans have chosen each spot.
                            // It has 64 entries, so goal points and TargetMax must stay below 64.
                            int[] jigger3 = new int[64];
                            int jigger5 = 0;
                            int[] jigger4 = new int[64];

                            for (int j = 0; j < HumanMax; j++)
                            {
                                if (HumanEnabled[j] > 0)
                                {
                                    if (i != j)
                                    {
                                        jigger3[HumanGoalPoint[j]]++;
                                    }
                                }
                            }

                            //散らす
                            jigger5 = TargetMax;

                            int jiggerC = 0;
                            // Free spots among the first TargetMax are gathered and one is drawn
                            // with Rndm. If none is free, the previous goal is kept.
                            for (int j = 0; j < jigger5; j++)
                            {
                                if (jigger3[j] == 0)
                                {
                                    jigger4[jiggerC] = j;
                                    jiggerC++;
                                }
                            }
                            if (jiggerC > 0)
                            {
                                HumanGoalPoint[i] = jigger4[Rndm(jiggerC)];
                            }


                            //目的地の座標を設定
                            HumanX[i] = TargetX[HumanGoalPoint[i]];
                            // The human is placed straight onto the spot's coordinates and
                            // switches to mode 2, so this path never walks.
                            HumanY[i] = TargetY[HumanGoalPoint[i]];

                            //ｱｲﾄﾞﾙ移動
                            HumanMode[i] = 2;
                            HumanTime[i] = 0;
                        }
                        // モード2か3時のときにカウント開始
                        if (HumanMode[i] == 2)
                        {
                            // Mode 2 runs a routine for the chosen spot, timed by HumanTime:
                            // animations change at fixed frames, and at frame 60 most spots put a
                            // balloon id into tFlag, which is shown at the end. Spot numbers
                            // depend on KaishaOffice (0, 1 or 2), so the same number stands for
                            // different places in each office.
                            HumanTime[i]++;
                            int yoyaku = 0;
                            if (HumanTime[i] == 1 && HumanHanbai[i] >= 0 && HanbaiTime[HumanHanbai[i]] == 2 && HanbaiChart[HumanHanbai[i]][1] > 0)
                            {
                                // On the first frame at a spot, a human whose song is on sale and
                                // was ranked on the last step shows that rank in a type-3 balloon.
                                CallFuki(3, 0, HanbaiChart[HumanHanbai[i]][1], 0, HumanObjec[i]);
                            }

                            // 会社所属
                            if (KaishaOffice == 0)
                            {
                                // トレ
                                if (HumanGoalPoint[i] == 0)
                                {
                                    if (HumanTime[i] == 1)
                                    {
                                        HumanAnime[i] = 3;
                                    }
                                    if (HumanTime[i] == PINCH_SACLE_PADDING)
                                    {
                                        HumanAnime[i] = 6;
                                    }
                                    if (HumanTime[i] == 80)
                                    {
                                        HumanAnime[i] = 3;
                                    }
                                }
                                // 入社
                                if (HumanGoalPoint[i] == 1)
                                {
                                    HumanAnime[i] = 0;
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 55;
                                    }
                                }
                                // 会社中央
                                if (HumanGoalPoint[i] == 2)
                                {
                                    HumanAnime[i] = 0;
                                }
                                // 食堂
                                if (HumanGoalPoint[i] == 3)
                                {
                                    // 27 + KeyAnimeT / 10 % 2 alternates between two frames every
                                    // 10 frames; the 17-based variants below work the same way.
                                    HumanAnime[i] = (sbyte)(27 + (KeyAnimeT / 10 % 2));
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 38;
                                    }
                                }
                                // トレ相談
                                if (HumanGoalPoint[i] == 4)
                                {
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 59;
                                    }
                                    HumanAnime[i] = 16;
                                }
                                // 事務室
                                if (HumanGoalPoint[i] == 5)
                                {
                                    HumanAnime[i] = 0;
                                    if (HumanTime[i] == 60)
                                    {
                                        // This spot gives balloon 51 on the first step of month 1
                                        // (TimeDay / 4 % 12 == 0 and TimeDay % 4 == 0) and 57
                                        // otherwise; the special case also books a learning roll
                                        // through HumanDataYoyaku.
                                        if (TimeDay / 4 % 12 + 1 == 1 && TimeDay % 4 + 1 == 1)
                                        {
                                            tFlag = 51;
                                            HumanDataYoyaku[i] = 1;
                                        }
                                        else
                                        {
                                            tFlag = 57;
                                        }
                                    }
                                }
                                // 相談
                                if (HumanGoalPoint[i] == 6)
                                {
                                    HumanAnime[i] = 16;
                                }
                                // 作業
                                if (HumanGoalPoint[i] == 7)
                                {
                                    HumanAnime[i] = 9;
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 45;
                                    }
                                }
                                // カフェ
                                if (HumanGoalPoint[i] == 8)
                                {
                                    HumanAnime[i] = (sbyte)(17 + (KeyAnimeT / 10 % 2));
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 41;
                                    }
                                }
                                // 会議室
                                if (HumanGoalPoint[i] == 9)
                                {
                                    // The animation changes from 6 to 21 at frame 30, and frame 60
                                    // books a learning roll.
                                    if (HumanTime[i] < 30)
                                    {
                                        HumanAnime[i] = 6;
                                    }
                                    else
                                    {
                                        HumanAnime[i] = 21;
                                    }
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = PINCH_SACLE_PADDING;
                                        HumanDataYoyaku[i] = 1;
                                    }
                                }
                                // 花壇
                                if (HumanGoalPoint[i] == 10)
                                {
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 33;
                                    }
                                    // The animation cycles every 5 frames through 3, 15, 3 and 20.
                                    if (HumanTime[i] / 5 % 4 == 0)
                                    {
                                        HumanAnime[i] = 3;
                                    }
                                    else if (HumanTime[i] / 5 % 4 == 1)
                                    {
                                        HumanAnime[i] = 15;
                                    }
                                    else if (HumanTime[i] / 5 % 4 == 2)
                                    {
                                        HumanAnime[i] = 3;
                                    }
                                    else if (HumanTime[i] / 5 % 4 == 3)
                                    {
                                        HumanAnime[i] = 20;
                                    }
                                }

                                if (HumanGoalPoint[i] == 11)
                                {
                                    HumanAnime[i] = 3;
                                    if (HumanTime[i] == 60)
                                    {
                                        // SeasonFuki supplies this spot's balloon id.
                                        tFlag = SeasonFuki(i);
                                    }
                                }
                                // 窓枠
                                if (HumanGoalPoint[i] == 12)
                                {
                                    HumanAnime[i] = 3;
                                }
                            }
                            // アパート所属
                            else if (KaishaOffice == 1)
                            {
                                // The apartment (KaishaOffice 1) and the building (KaishaOffice 2)
                                // share most spot behaviour; their spots 0 and 11 book a learning
                                // roll at frame 60.
                                if (HumanGoalPoint[i] == 0)
                                {
                                    if (HumanTime[i] == 1)
                                    {
                                        HumanAnime[i] = 0;
                                    }
                                    if (HumanTime[i] == 60)
                                    {
                                        HumanAnime[i] = 21;
                                        tFlag = PINCH_SACLE_PADDING;
                                        HumanDataYoyaku[i] = 1;
                                    }
                                }
                                if (HumanGoalPoint[i] == 1)
                                {
                                    HumanAnime[i] = 0;
                                }
                                if (HumanGoalPoint[i] == 2)
                                {
                                    HumanAnime[i] = 0;
                                }
                                if (HumanGoalPoint[i] == 3)
                                {
                                    HumanAnime[i] = (sbyte)(17 + (KeyAnimeT / 10 % 2));
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 41;
                                    }
                                }
                                if (HumanGoalPoint[i] == 4)
                                {
                                    HumanAnime[i] = 9;
                                }
                                if (HumanGoalPoint[i] == 5)
                                {
                                    HumanAnime[i] = 9;
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 57;
                                    }
                                }
                                if (HumanGoalPoint[i] == 6)
                                {
                                    HumanAnime[i] = 16;
                                }
                                if (HumanGoalPoint[i] == 7)
                                {
                                    HumanAnime[i] = 16;
                                }
                                if (HumanGoalPoint[i] == 8)
                                {
                                    HumanAnime[i] = (sbyte)(17 + (KeyAnimeT / 10 % 2));
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 38;
                                    }
                                }
                                if (HumanGoalPoint[i] == 9)
                                {
                                    HumanAnime[i] = (sbyte)(17 + (KeyAnimeT / 10 % 2));
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 41;
                                    }
                                }
                                if (HumanGoalPoint[i] == 10)
                                {
                                    HumanAnime[i] = 6;
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = SeasonFuki(i);
                                    }
                                }
                                if (HumanGoalPoint[i] == 11)
                                {
                                    if (HumanTime[i] == 1)
                                    {
                                        HumanAnime[i] = 0;
                                    }
                                    if (HumanTime[i] == 60)
                                    {
                                        HumanAnime[i] = 21;
                                        tFlag = PINCH_SACLE_PADDING;
                                        HumanDataYoyaku[i] = 1;
                                    }
                                }
                                if (HumanGoalPoint[i] == 12)
                                {
                                    if (HumanTime[i] == 1)
                                    {
                                        HumanAnime[i] = 3;
                                    }
                                    if (HumanTime[i] == PINCH_SACLE_PADDING)
                                    {
                                        HumanAnime[i] = 6;
                                    }
                                    if (HumanTime[i] == 80)
                                    {
                                        HumanAnime[i] = 3;
                                    }
                                }
                            }
                            // ビル所属
                            else if (KaishaOffice == 2)
                            {
                                if (HumanGoalPoint[i] == 0)
                                {
                                    if (HumanTime[i] == 1)
                                    {
                                        HumanAnime[i] = 0;
                                    }
                                    if (HumanTime[i] == 60)
                                    {
                                        HumanAnime[i] = 21;
                                        tFlag = PINCH_SACLE_PADDING;
                                        HumanDataYoyaku[i] = 1;
                                    }
                                }
                                if (HumanGoalPoint[i] == 1)
                                {
                                    HumanAnime[i] = 0;
                                }
                                if (HumanGoalPoint[i] == 2)
                                {
                                    HumanAnime[i] = 0;
                                }
                                if (HumanGoalPoint[i] == 3)
                                {
                                    HumanAnime[i] = (sbyte)(17 + (KeyAnimeT / 10 % 2));
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 41;
                                    }
                                }
                                if (HumanGoalPoint[i] == 4)
                                {
                                    HumanAnime[i] = 9;
                                }
                                if (HumanGoalPoint[i] == 5)
                                {
                                    HumanAnime[i] = 9;
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 57;
                                    }
                                }
                                if (HumanGoalPoint[i] == 6)
                                {
                                    HumanAnime[i] = 16;
                                }
                                if (HumanGoalPoint[i] == 7)
                                {
                                    HumanAnime[i] = 16;
                                }
                                if (HumanGoalPoint[i] == 8)
                                {
                                    HumanAnime[i] = (sbyte)(17 + (KeyAnimeT / 10 % 2));
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 38;
                                    }
                                }
                                if (HumanGoalPoint[i] == 9)
                                {
                                    HumanAnime[i] = (sbyte)(17 + (KeyAnimeT / 10 % 2));
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = 41;
                                    }
                                }
                                if (HumanGoalPoint[i] == 10)
                                {
                                    HumanAnime[i] = 6;
                                    if (HumanTime[i] == 60)
                                    {
                                        tFlag = SeasonFuki(i);
                                    }
                                }
                                if (HumanGoalPoint[i] == 11)
                                {
                                    if (HumanTime[i] == 1)
                                    {
                                        HumanAnime[i] = 6;
                                    }
                                    if (HumanTime[i] == 60)
                                    {
                                        HumanAnime[i] = 21;
                                        tFlag = PINCH_SACLE_PADDING;
                                        HumanDataYoyaku[i] = 1;
                                    }
                                }
                                if (HumanGoalPoint[i] == 12)
                                {
                                    if (HumanTime[i] == 1)
                                    {
                                        HumanAnime[i] = 3;
                                    }
                                    if (HumanTime[i] == PINCH_SACLE_PADDING)
                                    {
                                        HumanAnime[i] = 6;
                                    }
                                    if (HumanTime[i] == 80)
                                    {
                                        HumanAnime[i] = 3;
                                    }
                                }
                            }

                            // Frame 110 ends the routine: a roll booked in HumanDataYoyaku is
                            // taken and cleared, and without one, Rndm(10) of 2 or less books a
                            // plain roll (1). Since yoyaku is nonzero only on this frame, each
                            // visit gets at most one learning roll.
                            if (HumanTime[i] == 110) // 終了
                            {
                                if (HumanDataYoyaku[i] > 0)
                                {
                                    yoyaku = HumanDataYoyaku[i];
                                    HumanDataYoyaku[i] = 0;
                                }
                                if (yoyaku == 0 && Rndm(10) <= 2)
                                {
                                    yoyaku = 1;
                                }
                            }

                            /* 力 */
                            if (ObjecFukidasiTime[HumanObjec[i]] > 0 &&
                                ObjecFukidasiMode[HumanObjec[i]] == 2)
                            {

                            }
                            else if (HumanNewCDTime[i] == 0)
                            {
                                // Learning cap tempMax: score = para 3 / 2 + para 4 + para 5,
                                // raised by 10, 15, 20 or 25% for HumanFire 1..4, then mapped in
                                // bands (up to 60 gives 8..12, up to 120 gives 12..18, up to 240
                                // gives 18..25, up to 400 gives 25..32, above that +18 per 600).
                                // Example: a score of 100 gives 12 + 40 * 6 / 60 = 16.
                                int tTemp = CallZyuminParaNow(HumanZyumin[i], 3) / 2 + CallZyuminParaNow(HumanZyumin[i], 4) + CallZyuminParaNow(HumanZyumin[i], 5);

                                if (HumanFire[i] == 1)
                                {
                                    tTemp = tTemp * 110 / 100;
                                }
                                else if (HumanFire[i] == 2)
                                {
                                    tTemp = tTemp * 115 / 100;
                                }
                                else if (HumanFire[i] == 3)
                                {
                                    tTemp = tTemp * 120 / 100;
                                }
                                else if (HumanFire[i] == 4)
                                {
                                    tTemp = tTemp * 125 / 100;
                                }

                                int tempMax = 0;
                                if (tTemp <= 60)
                                {
                                    tempMax = 8 + tTemp * 4 / 60;
                                }
                                else if (tTemp <= 120)
                                {
                                    tempMax = 12 + (tTemp - 60) * 6 / 60;
                                }
                                else if (tTemp <= 240)
                                {
                                    tempMax = 18 + (tTemp - 120) * 7 / 120;
                                }
                                else if (tTemp <= 400)
                                {
                                    tempMax = 25 + (tTemp - 240) * 7 / 160;
                                }
                                else
                                {
                                    tempMax = 32 + (tTemp - 400) * 18 / 600;
                                }

                                int temp = 0;
                                for (int j = 0; j < RecordMax; j++)
                                {
                                    if (ZyuminToroRecord[HumanZyumin[i]][j] > 0)
                                    {
                                        temp++;
                                    }
                                }
                                // Registration with 1..2 labels adds 2 to the cap and with 3 or
                                // more adds 4. All-time live attendance adds 2 from 100,000 and 4
                                // from 500,000, and the cap stops at 99.
                                if (temp >= 3)
                                {
                                    tempMax += 4;
                                }
                                else if (temp >= 1)
                                {
                                    tempMax += 2;
                                }

                                if (ZyuminLiveAll[HumanZyumin[i]] >= 500000)
                                {
                                    tempMax += 4;
                                }
                                else if (ZyuminLiveAll[HumanZyumin[i]] >= 100000)
                                {
                                    tempMax += 2;
                                }

                                if (tempMax >= 99)
                                {
                                    tempMax = 99;
                                }

                                int flagTranslucency = 0;
                                // yoyaku 1 gives a normal roll, 2 an enhanced roll, and 3 a normal
                                // roll when Rndm(100) is below 50.
                                if (yoyaku == 1)
                                {
                                    flagTranslucency = 1;
                                }
                                if (yoyaku == 2)
                                {
                                    flagTranslucency = 2;
                                }
                                if (yoyaku == 3)
                                {
                                    if (Rndm(100) < 50)
                                    {
                                        flagTranslucency = 1;
                                    }
                                }

                                int flagGakusyu = 0;
                                if (flagTranslucency > 0)
                                {
                                    LogD(LT("計算元 <0>限界ﾏﾃﾞ <1>", tTemp + "\t" + (tempMax - KaishaData)));
                                }
                                // Gain is rolled only while the cap exceeds KaishaData. The base
                                // depends on the cap (5 or less gives Rndm(2), 15 or less 1 +
                                // Rndm(2), 30 or less 2 + Rndm(2), otherwise 3 + Rndm(3)), with
                                // extra Rndm(2) terms for KaishaData under 10 and for high para 4
                                // or 5. An enhanced roll adds Rndm of the gain.
                                if (flagTranslucency > 0 && tempMax - KaishaData > 0)
                                {
                                    if (tempMax <= 5)
                                    {
                                        flagGakusyu = Rndm(2);
                                    }
                                    else if (tempMax <= 15)
                                    {
                                        flagGakusyu = 1 + Rndm(2);
                                    }
                                    else if (tempMax <= 30)
                                    {
                                        flagGakusyu = 2 + Rndm(2);
                                    }
                                    else
                                    {
                                        flagGakusyu = 3 + Rndm(3);
                                    }
                                    if (KaishaData < 10)
                                    {
                                        flagGakusyu += Rndm(2);
                                    }
                                    if (CallZyuminParaNow(HumanZyumin[i], 4) >= 50 || CallZyuminParaNow(HumanZyumin[i], 5) >= 50)
                                    {
                                        flagGakusyu += Rndm(2);
                                    }
                                    else if (CallZyuminParaNow(HumanZyumin[i], 4) >= 100 || CallZyuminParaNow(HumanZyumin[i], 5) >= 100)
                                    {
                                        flagGakusyu += 1 + Rndm(2);
                                    }
                                    else if (CallZyuminParaNow(HumanZyumin[i], 4) >= 200 || CallZyuminParaNow(HumanZyumin[i], 5) >= 200)
                                    {
                                        flagGakusyu += 1 + Rndm(3);
                                    }
                                    if (flagTranslucency == 2 && flagGakusyu > 0)
                                    {
                                        flagGakusyu += Rndm(flagGakusyu);
                                    }
                                }
                                else if (flagTranslucency > 0 &&
                                    tempMax + 6 - KaishaData > 0 && Rndm(5) == 0)
                                {
                                    // When KaishaData is already at the cap or up to 5 above it, a
                                    // Rndm(5) of 0 still allows a gain of Rndm(2).
                                    flagGakusyu = Rndm(2);
                                }

                                if (flagGakusyu > 0)
                                {
                                    // The gain is trimmed so that KaishaData plus gain stays at 99
                                    // or below: KaishaData 97 with gain 4 becomes 2.
                                    if (KaishaData + flagGakusyu > 99)
                                    {
                                        flagGakusyu = 99 - KaishaData;
                                    }
                                }

                                if (flagGakusyu > 0)
                                {
                                    // The gain is shown only for artists with at least two months
                                    // of tenure, as a type-2 balloon whose amount is passed to
                                    // CallFuki; the first one also queues tutorial page 5.
                                    if (ZyuminSyozokuMonth[HumanZyumin[i]] >= 2)
                                    {
                                        if (HelpTalk[5] == 0)
                                        {
                                            HelpTalk[5] = 1;
                                            AddEvent(14, 5, 0);
                                        }
                                        CallFuki(2, 0, flagGakusyu, 50, HumanObjec[i]);
                                    }
                                }
                            }
                            if (TimeHour == 1)
                            {
                                // At hour 1 of each day step every human in mode 2 returns to mode
                                // 0, so spots are chosen again every day.
                                HumanTime[i] = 0;
                                HumanMode[i] = 0;
                            }

                            if (ObjecFukidasiTime[HumanObjec[i]] == 0 && tFlag > 0)
                            {
                                // The routine's balloon id is shown only when the object has no
                                // balloon running, and an id of 0 shows nothing.
                                CallFuki(0, tFlag, 50, 0, HumanObjec[i]);
                            }
                        }
                        // モード2か3時のときにカウント終了
                        // 移動系
                        if (HumanStop[i] == 0)
                        {
                            // 移動
                            if (HumanMode[i] == 1)
                            {
                                /* 向き */
                                int tempDegree = 0;

                                /* 見栄え */
                                if (Distan(HumanX[i], HumanY[i], HumanPX[i], HumanPY[i]) <= HumanWidthDistan)
                                {
                                    // Within HumanWidthDistan of the waypoint HumanPX/HumanPY the
                                    // human snaps onto it and no step is taken; every other branch
                                    // sets tempDegree to 1 and takes a step.
                                    HumanX[i] = HumanPX[i];
                                    HumanY[i] = HumanPY[i];
                                }
                                else
                                {
                                    if (Distan(HumanX[i], HumanY[i], HumanPX[i], HumanPY[i]) <= HumanWidthNearDistan)
                                    {
                                        if (HumanNowPoint[i] == HumanGoalPoint[i])
                                        {
                                            if (HumanGoalPoint[i] >= 0 && HumanGoalPoint[i] <= 8)
                                            {
                                                tempDegree = 1;
                                            }
                                            else
                                            {
                                                tempDegree = 1;
                                            }
                                        }
                                        else
                                        {
                                            tempDegree = 1;
                                        }
                                    }
                                    else
                                    {
                                        tempDegree = 1;
                                    }

                                    if (tempDegree == 1)
                                    {
                                        int jigger;
                                        int jigger2;
                                        int jigger3;

                                        /* 向き */
                                        jigger = Atan2(HumanX[i], HumanY[i], HumanPX[i], HumanPY[i]);

                                        // HumanWalkLong counts the steps of a walk; on the first
                                        // step the heading is set directly to the bearing rather
                                        // than turning toward it.
                                        HumanWalkLong[i]++;
                                        if (HumanWalkLong[i] == 1)
                                        {
                                            HumanDegree[i] = jigger;
                                        }

                                        // Heading and bearing are brought into 0..359, and the two
                                        // ifs leave temp3 = (bearing - heading) mod 360: when the
                                        // first adds 360, the second also runs. Example: heading
                                        // 10 and bearing 40 give 370 and 400, so temp3 = 30;
                                        // heading 350 and bearing 10 give 20. Equal angles leave
                                        // 0.
                                        jigger2 = (HumanDegree[i] + 360) % 360;
                                        jigger3 = (jigger + 360) % 360;

                                        int temp3 = 0;

                                        if (jigger2 < jigger3)
                                        {
                                            jigger2 += 360;
                                            temp3 = jigger2 - jigger3;
                                        }
                                        if (jigger2 > jigger3)
                                        {
                                            jigger3 += 360;
                                            temp3 = jigger3 - jigger2;
                                        }

                                        int temp = 0;

                                        int temp2 = HumanDegree[i];
                                        int temp4 = 0;

                                        // Below 180 the heading turns upward by a third of the
                                        // gap, otherwise downward by a third of the other way
                                        // round, each capped at HumanRange. From the example
                                        // above, 30 turns by +10 and 20 by +6.
                                        if (temp3 < 180)
                                        {
                                            temp = temp3 / 3;
                                            if (temp >= HumanRange)
                                            {
                                                temp = HumanRange;
                                            }
                                            temp2 += temp;
                                        }
                                        else
                                        {
                                            temp = (360 - temp3) / 3;
                                            if (temp >= HumanRange)
                                            {
                                                temp = HumanRange;
                                            }
                                            temp4 = -temp;
                                        }

                                        temp2 += temp4;
                                        // The heading is kept in -90..269 and then taken % 360,
                                        // where negative values keep their sign. Adding 450 before
                                        // scaling therefore keeps the table index non-negative:
                                        // heading -30 gives 420 * 2 / 3 = 280, and 280 % 240 = 40.
                                        if (temp2 < -90)
                                        {
                                            temp2 += 360;
                                        }
                                        else if (temp2 >= 270)
                                        {
                                            temp2 -= 360;
                                        }

                                        HumanDegree[i] = temp2;

                                        // 計算処理は360まで
                                        HumanDegree[i] = HumanDegree[i] % 360;

                                        // Each step moves one tenth of the sin and cos table
                                        // values along the two axes.
                                        HumanX[i] += sintbl[(HumanDegree[i] + 90 + 360) * 2 / 3 % (360 * 2 / 3)] * 10 / 100;
                                        HumanY[i] += costbl[(HumanDegree[i] + 90 + 360) * 2 / 3 % (360 * 2 / 3)] * 10 / 100;

                                        /* 移動片足 */
                                        tFlag = 1;
                                    }
                                }

                                /* スポット判定 */
                                if (Distan(HumanX[i], HumanY[i], HumanPX[i], HumanPY[i]) <= HumanWidthDistan)
                                {
                                    // Arriving within HumanWidthDistan hands over to NextPoint,
                                    // which chooses the next waypoint.
                                    NextPoint(i);
                                }

                                /* 歩きﾀｲﾑ */
                                if (tFlag == 1)
                                {
                                    // The walk-cycle counter runs 0..15, and WalkAnime[counter /
                                    // 4] picks one of four poses.
                                    HumanTempAnime[i]++;
                                    if (HumanTempAnime[i] >= 16)
                                    {
                                        HumanTempAnime[i] = 0;
                                    }
                                }
                                else
                                {
                                    HumanTempAnime[i] = 0;
                                }

                                if (tempDegree == 0)
                                {
                                    // Direction row: ((360 - heading + 135) % 360) / 90 gives a
                                    // quadrant 0..3, which is multiplied by 3 and added to the
                                    // pose. Heading 0 gives 495 % 360 = 135, quadrant 1, base 3.
                                    // When snapped (tempDegree 0) the pose alternates every 8
                                    // frames instead.
                                    HumanAnime[i] = (sbyte)((KeyAnimeT / 8 % 2) + (((360 - HumanDegree[i] + 90 + 45) % 360) / 90 * 3));
                                }
                                else
                                {
                                    HumanAnime[i] = (sbyte)(WalkAnime[HumanTempAnime[i] / 4] + (((360 - HumanDegree[i] + 90 + 45) % 360) / 90 * 3));
                                }
                            }
                        }

                        if (HumanMode[i] == 1)
                        {
                            for (int j = 0; j < HumanAverageX[0].Length - 1; j++)
                            {
                                HumanAverageX[i][j] = HumanAverageX[i][j + 1];
                                HumanAverageY[i][j] = HumanAverageY[i][j + 1];
                            }

                            // Isometric screen projection: X = x*60/12/100 - y*60/12/100 - 8 and Y
                            // = x*30/12/100 + y*30/12/100 - 30, so x 1200, y 0 gives (52, 0).
                            // While walking, the last few projected points are kept so they can be
                            // averaged.
                            HumanAverageX[i][HumanAverageX[0].Length - 1] = (HumanX[i] * 60 / 12 / 100) - (HumanY[i] * 60 / 12 / 100) - 8;
                            HumanAverageY[i][HumanAverageX[0].Length - 1] = (HumanX[i] * 30 / 12 / 100) + (HumanY[i] * 30 / 12 / 100) - 30;

                            // If the newest point is more than 50 away on either axis from the
                            // previous one, the whole history is filled with it, so a jump is
                            // never averaged with old positions.
                            if (HumanAverageX[i][HumanAverageX[0].Length - 1] - 50 <= HumanAverageX[i][HumanAverageX[0].Length - 2] &&
                                HumanAverageX[i][HumanAverageX[0].Length - 1] + 50 >= HumanAverageX[i][HumanAverageX[0].Length - 2] &&
                                HumanAverageY[i][HumanAverageX[0].Length - 1] - 50 <= HumanAverageY[i][HumanAverageX[0].Length - 2] &&
                                HumanAverageY[i][HumanAverageX[0].Length - 1] + 50 >= HumanAverageY[i][HumanAverageX[0].Length - 2])
                            {

                            }
                            else
                            {
                                for (int j = 0; j < HumanAverageX[0].Length - 1; j++)
                                {
                                    HumanAverageX[i][j] = HumanAverageX[i][HumanAverageX[0].Length - 1];
                                    HumanAverageY[i][j] = HumanAverageY[i][HumanAverageX[0].Length - 1];
                                }
                            }

                            int tempAverageX = 0;
                            int tempAverageY = 0;

                            for (int j = 0; j < HumanAverageX[0].Length; j++)
                            {
                                tempAverageX += HumanAverageX[i][j];
                                tempAverageY += HumanAverageY[i][j];
                            }
                            // The mean of the history becomes the object's on-screen position,
                            // which smooths the motion; outside mode 1 the raw projection is used
                            // directly.
                            tempAverageX /= HumanAverageX[0].Length;
                            tempAverageY /= HumanAverageY[0].Length;

                            ObjecX[HumanObjec[i]] = tempAverageX;
                            ObjecY[HumanObjec[i]] = tempAverageY;
                        }
                        else
                        {
                            ObjecX[HumanObjec[i]] = (HumanX[i] * 60 / 12 / 100) - (HumanY[i] * 60 / 12 / 100) - 8;
                            ObjecY[HumanObjec[i]] = (HumanX[i] * 30 / 12 / 100) + (HumanY[i] * 30 / 12 / 100) - 30;
                        }

                        if (ZyuminConceptUp[HumanZyumin[i]] > 0)
                        {
                            // A pending ZyuminConceptUp value becomes event 6 for this human and
                            // is then cleared, so each increase is reported once.
                            AddEvent(6, i, ZyuminConceptUp[HumanZyumin[i]]);
                            ZyuminConceptUp[HumanZyumin[i]] = 0;
                        }
                    } // 移動系処理
                } // 振り分け



                // Per artist slot: new-CD production, kiryoku regeneration, fire chance, titles
                // and sales visits; recruitment progress after that runs for empty slots too.
                for (int i = 0; i < ArtistMax; i++)
                {
                    if (ArtistHuman[i] >= 0)
                    {
                        int t = ArtistHuman[i];
                        if (HumanNewCDTime[t] > 0)
                        {
                            // While HumanNewCDTime is set, HumanNewCDNow advances by one per frame
                            // and progress is Now * 100 / Max, so HumanNewCDMax must be nonzero
                            // here.
                            HumanNewCDNow[t]++;
                            if ((HumanNewCDNow[t] * 100 / HumanNewCDMax[t]) >= PINCH_SACLE_PADDING && NewsTalk[1] == 0)
                            {
                                NewsTalk[1] = 1;
                                AddEvent(21, 1, t);
                            }
                            // Theme level-ups are checked while progress is 60..62%; with Max 200
                            // that is Now 120..125, six frames. A theme at level 10..49 whose
                            // ThemaHave reaches ThemaNextLevel[level / 10] is trimmed to that
                            // threshold, gains 10 levels and queues event 23.
                            if (HumanNewCDNow[t] * 100 / HumanNewCDMax[t] >= 60 && HumanNewCDNow[t] * 100 / HumanNewCDMax[t] <= 62)
                            {
                                for (int j = 0; j < ThemaMax; j++)
                                {
                                    if (ThemaEnabled[j] >= 1)
                                    {
                                        if ((ThemaLevel[j] / 10) >= 1 && (ThemaLevel[j] / 10) <= 4)
                                        {
                                            if (ThemaHave[j] >= ThemaNextLevel[ThemaLevel[j] / 10])
                                            {
                                                ThemaHave[j] = (short)ThemaNextLevel[ThemaLevel[j] / 10];
                                                LogD(LT("<0> <1>レベルアップ<2> <3>", ZyuminName[HumanZyumin[t]] + "\t" + ThemaName[j] + "\t" + ThemaLevel[j] + "\t" + ThemaHave[j]));
                                                ThemaLevel[j] += 10;
                                                AddEvent(23, t, j);
                                            }
                                        }
                                    }
                                }
                            }
                            // Finished production is clamped to the maximum and queues event 2
                            // with the artist slot i.
                            if (HumanNewCDNow[t] >= HumanNewCDMax[t])
                            {
                                HumanNewCDNow[t] = HumanNewCDMax[t];
                                AddEvent(2, i, 0);
                            }
                        }

                        DebugCode = 4020;

                        /* 気力回復 */
                        if (TimeHour % 7 == 0)
                        {
                            // Kiryoku regenerates every 7 hours, by 3 below 80 and by 2 from 80,
                            // and never beyond HumanKiryokuMax.
                            if (HumanKiryokuNow[t] < 80)
                            {
                                HumanKiryokuNow[t] += 3;
                            }
                            else
                            {
                                HumanKiryokuNow[t] += 2;
                            }
                            if (HumanKiryokuNow[t] >= HumanKiryokuMax[t])
                            {
                                HumanKiryokuNow[t] = HumanKiryokuMax[t];

                                // 気力ＭＡＸになった時のアイコン
                                if (HumanPara[t][5] == 0)
                                {
                                    HumanPara[t][5] = 1;
                                    CallFuki(0, 68, 50, 0, HumanObjec[t]);
                                }
                            }
                            // 回復でき次第条件をゼロに
                            else
                            {
                                HumanPara[t][5] = 0;
                            }
                        }

                        // The fire roll happens at hour 5 of a day step, only when not already on
                        // fire and at least 2 steps after the last one. The roll is
                        // Rndm(tempRand), with tempRand 100, or 80 at full kiryoku.
                        if (HumanFire[t] == 0 && TimeHour % TimeDayWidth == 5 && TimeDay - HumanZenkaiFireDay[t] >= 2)
                        {
                            int jigger = -1;

                            int tempRand = 100;
                            if (HumanKiryokuNow[t] >= HumanKiryokuMax[t])
                            {
                                tempRand -= 20;
                            }
                            if (HumanZenkaiFireDay[t] - TimeDay >= 24)
                            {
                                tempRand /= 2;
                            }
                            if (tempRand < 1)
                            {
                                tempRand = 1;
                            }
                            int tTemp = Rndm(tempRand);
                            // Small roll values map to fire levels, and the bands depend on para
                            // 3: up to 60 gives levels 2 or 1, up to 200 levels 4 to 1, higher
                            // values levels 4 to 1 with wider bands. Rolls past the bands give no
                            // fire (jigger stays -1).
                            if (CallZyuminParaNow(HumanZyumin[t], 3) <= 60)
                            {
                                if (tTemp <= 1)
                                {
                                    jigger = 2;
                                }
                                else if (tTemp <= 3)
                                {
                                    jigger = 1;
                                }
                            }
                            else if (CallZyuminParaNow(HumanZyumin[t], 3) <= 200)
                            {
                                if (tTemp <= 0)
                                {
                                    jigger = 4;
                                }
                                else if (tTemp <= 2)
                                {
                                    jigger = 3;
                                }
                                else if (tTemp <= 4)
                                {
                                    jigger = 2;
                                }
                                else if (tTemp <= 5)
                                {
                                    jigger = 1;
                                }
                            }
                            else
                            {
                                if (tTemp <= 1)
                                {
                                    jigger = 4;
                                }
                                else if (tTemp <= 3)
                                {
                                    jigger = 3;
                                }
                                else if (tTemp <= 5)
                                {
                                    jigger = 2;
                                }
                                else if (tTemp <= 6)
                                {
                                    jigger = 1;
                                }
                            }

                            if (jigger >= 0)
                            {
                                // Balloon 5 is shown and CallHumanFireOn applies the chosen level.
                                CallFuki(0, 5, PINCH_SACLE_PADDING, 0, HumanObjec[t]);
                                CallHumanFireOn(t, jigger);
                            }
                        }

                        DebugCode = 4030;

                        // soeruSyogo is the sum of the artist's levels across all titles; sales
                        // visits compare it with EigyoZSyogoMax.
                        int soeruSyogo = 0;
                        for (int j = 0; j < SyogoMax; j++)
                        {
                            soeruSyogo += ZyuminSyogoLevel[HumanZyumin[t]][j];
                        }

                        /* 称号達成処理 */
                        int themaSyogo = 0;
                        // If the current title is at level 1..5 and all eight concept values meet
                        // that level's SyogoConcepPoint thresholds, event 7 is queued; this check
                        // repeats on every frame.
                        if (ZyuminSyogoIndex[HumanZyumin[t]] != -1 && ZyuminSyogoLevel[HumanZyumin[t]][ZyuminSyogoIndex[HumanZyumin[t]]] >= 1 &&
                            ZyuminSyogoLevel[HumanZyumin[t]][ZyuminSyogoIndex[HumanZyumin[t]]] <= 5)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                if (SyogoConcepPoint[ZyuminSyogoIndex[HumanZyumin[t]]][ZyuminSyogoLevel[HumanZyumin[t]][ZyuminSyogoIndex[HumanZyumin[t]]] - 1][j] <= ZyuminConceptAllNow[HumanZyumin[t]][j])
                                {
                                    themaSyogo++;
                                }
                            }
                        }
                        if (themaSyogo >= 8)
                        {
                            AddEvent(7, t, 0);
                        }
                        // Unlock check for each enabled title j: it qualifies when every title k
                        // marked in SyogoNewSyogoP[j] (through SyogoPointIndex) is at level 6 or
                        // above. With no current title (index -1) no prerequisite is checked and
                        // every enabled title qualifies. Each qualifying title queues event 13.
                        for (int j = 0; j < SyogoMax; j++)
                        {
                            if (SyogoEnabled[j] == 1)
                            {
                                int newTFlag = 1;
                                for (int k = 0; k < SyogoMax; k++)
                                {
                                    if (ZyuminSyogoIndex[HumanZyumin[t]] != -1)
                                    {
                                        if (SyogoNewSyogoP[j][SyogoPointIndex[k]] == 1)
                                        {
                                            if (ZyuminSyogoLevel[HumanZyumin[t]][k] >= 6)
                                            {
                                                continue;
                                            }
                                            newTFlag = 0;
                                        }
                                    }
                                }
                                if (newTFlag == 1)
                                {
                                    AddEvent(13, t, j);
                                }
                            }
                        }

                        DebugCode = 4050;
                        if (TimeHour == TimeDayWidth * 30 / 100)
                        {
                            // Sales-visit waits drop by one once per day step, at 30% of the
                            // hours, and stop at 0.
                            for (int j = 0; j < EigyoMax; j++)
                            {
                                if (HumanEigyoWait[t][j] > 0)
                                {
                                    HumanEigyoWait[t][j]--;
                                }
                            }
                        }

                        /* 営業 */
                        int nowTopRank = 0;
                        // Visit requirements use last step's chart rank for a song on sale, and
                        // otherwise the artist's best-ever rank.
                        if (HumanHanbai[t] >= 0 && HanbaiTime[HumanHanbai[t]] == 2 && HanbaiChart[HumanHanbai[t]][1] > 0)
                        {
                            nowTopRank = HanbaiChart[HumanHanbai[t]][1];
                        }
                        else
                        {
                            nowTopRank = ZyuminTopRank[HumanZyumin[t]];
                        }

                        DebugCode = 4060;
                        // Visits begin only after the artist's first CD. When a visit's wait is 0
                        // and its count is 0 or more, the wait is re-armed to EigyoZWait + Rndm(3)
                        // and seven conditions are tested.
                        if (ZyuminCDMax[HumanZyumin[t]] > 0)
                        {
                            DebugCode = 4070;
                            for (int j = 0; j < EigyoMax; j++)
                            {
                                DebugCode = 4071;

                                if (HumanEigyoWait[t][j] == 0 && HumanEigyoMax[t][j] >= 0)
                                {
                                    DebugCode = 4072;
                                    HumanEigyoWait[t][j] = (short)(EigyoZWait[j] + Rndm(3));
                                    int[] temp = new int[7];

                                    // Chance condition: Rndm(EigyoZKakuritu + count *
                                    // EigyoZBairitu) must be 1 or less, so a larger HumanEigyoMax
                                    // widens the range and makes repeat visits rarer.
                                    if (HumanEigyoMax[t][j] >= 0 && Rndm(EigyoZKakuritu[j] + HumanEigyoMax[t][j] * EigyoZBairitu[j]) <= 1)
                                    {
                                        temp[0] = 1;
                                    }
                                    // An EigyoZChart of 0 means no chart requirement; otherwise
                                    // the current rank must be between 1 and that value.
                                    if (EigyoZChart[j] > 0)
                                    {
                                        if (nowTopRank > 0 && nowTopRank <= EigyoZChart[j])
                                        {
                                            temp[1] = 1;
                                        }
                                    }
                                    else
                                    {
                                        temp[1] = 1;
                                    }
                                    // The remaining conditions are the fan count in the column
                                    // EigyoZFanIndex (as % 4 and / 4), CD count, record label
                                    // index, title total and one title's level.
                                    if (ZyuminNinki[HumanZyumin[t]][EigyoZFanIndex[j] % 4][EigyoZFanIndex[j] / 4] >= EigyoZFanHuman[j])
                                    {
                                        temp[2] = 1;
                                    }
                                    if (ZyuminCDMax[HumanZyumin[t]] >= EigyoZCDMax[j])
                                    {
                                        temp[3] = 1;
                                    }
                                    if (HumanRecord[t] >= EigyoZSyozoku[j])
                                    {
                                        temp[4] = 1;
                                    }
                                    if (soeruSyogo >= EigyoZSyogoMax[j])
                                    {
                                        temp[5] = 1;
                                    }
                                    if (ZyuminSyogoLevel[HumanZyumin[t]][EigyoZSyogoIndex[j]] >= EigyoZSyogoLevel[j])
                                    {
                                        temp[6] = 1;
                                    }
                                    int temp2 = 0;
                                    for (int k = 0; k < temp.Length; k++)
                                    {
                                        if (temp[k] == 0)
                                        {
                                            temp2++;
                                        }
                                    }

                                    // All seven conditions must pass (temp2 counts failures).
                                    // BonusStrFlag 3 overrides them: the first visit whose wait
                                    // runs out triggers BonusEigyo instead and clears the bonus
                                    // state.
                                    if (temp2 == 0 && BonusStrFlag != 3)
                                    {
                                        AddEvent(5, t, j);
                                    }
                                    else if (BonusStrFlag == 3)
                                    {
                                        AddEvent(5, t, BonusEigyo);
                                        BonusStrFlag = 0;
                                        BonusEigyo = 0;
                                    }
                                }
                            }
                        }
                    }
                    DebugCode = 4075;

                    if (ArtistBosyuNow[i] > 0)
                    {
                        // Recruitment: once started, ArtistBosyuNow counts up each frame, and
                        // passer-by timers loop from 250 back to 80 so the crowd keeps moving.
                        ArtistBosyuNow[i]++;

                        for (int j = 0; j < ArtistBosyuMobMax[i]; j++)
                        {
                            if (ArtistBosyuMobTime[i][j] >= 250)
                            {
                                ArtistBosyuMobTime[i][j] = 80;
                            }
                            ArtistBosyuMobTime[i][j]++;
                            ArtistBosyuMobAnime[i][j]++;
                        }
                        if (ArtistBosyuNow[i] >= ArtistBosyuMax[i])
                        {
                            // Completion clamps the counter and queues event 1 for slot i.
                            ArtistBosyuNow[i] = ArtistBosyuMax[i];
                            AddEvent(1, i, 0);
                        }
                    }
                }
                DebugCode = 5000;



                DebugCode = 6000;
                // Goods research advances by one unit every 10 hours; completion resets the
                // counter to 0 and queues event 8 with GoodsKenkyuIndex.
                if (GoodsKenkyuNow > 0 && TimeHour % 10 == 0)
                {
                    GoodsKenkyuNow++;
                    if (GoodsKenkyuNow >= GoodsKenkyuMax)
                    {
                        GoodsKenkyuNow = 0;
                        AddEvent(8, GoodsKenkyuIndex, 0);
                    }
                }

                #endregion 時間進行
            }

            #endregion オブジェクト動かす



            #region ライブ中

            if (MainMode == 3)
            {
                // Live concert: attendance grows every 10 frames between LiveOpenTime + 20 and
                // LiveTimeMax - 100.
                if (FormTime >= LiveOpenTime + 20 && FormTime <= LiveTimeMax - 100)
                {
                    if (FormTime % 10 == 0)
                    {
                        // ファン集客
                        int fanSyutyoku = 0;

                        if (LiveNinkiLong > 0)
                        {
                            // While L = LiveNinkiLong lasts, each tick adds L * 10 + L * L / 100,
                            // scaled by LiveNinkiPoint / 100, with a floor of 1 + Rndm(10) and a
                            // random extra of up to a tenth; L then drops by one. Example: L 50
                            // and point 100 give 500 + 25 = 525, plus Rndm(52).
                            fanSyutyoku = LiveNinkiLong * 10 + LiveNinkiLong * (LiveNinkiLong) / 100;
                            fanSyutyoku = fanSyutyoku * LiveNinkiPoint / 100;
                            if (fanSyutyoku < 10)
                            {
                                fanSyutyoku = 1 + Rndm(10);
                            }
                            if (fanSyutyoku / 10 > 0)
                            {
                                fanSyutyoku += Rndm(fanSyutyoku / 10);
                            }
                            LiveNinkiLong--;
                        }

                        // Multipliers: service slot 0 of type 2 adds serviceVal percent, service
                        // slot 4 adds 5%, and fire level f gives 1 + (f + 3) / 30, so f 1 gives
                        // 1.133 and f 4 gives 1.233.
                        double temp3 = 1;
                        if (ZyuminService[ArtistIndex][0] == 0 && serviceType == 2) {
                            temp3 = 1 + serviceVal / 100d;
                        }

                        double temp4 = 1;
                        if (ZyuminService[ArtistIndex][4] == 0) {
                            temp4 = 1.05;
                        }

                        double temp2 = 1;
                        // FireAttribute 1-4
                        if (HumanFire[ArtistIndex] != 0) {
                            temp2 = 1 + (HumanFire[ArtistIndex] + 3) / 30.0d;
                        }

                        double temp5 = 1;
                        // temp5 follows UnitPara(0, HumanIndex): up to 5,000 it is 1 + p / 16,000
                        // (3,200 gives 1.2), up to 10,000 it is 1.3 + p / 50,000 (8,000 gives
                        // 1.46), and beyond that 1.5 + p / 60,000. Any value above 1 is raised to
                        // at least 1.1, the result is capped at 1.7, and a para of 0 leaves 1.
                        int temp = UnitPara(0, HumanIndex);
                        if (temp <= 5000) {
                            temp5 = 1 + (temp / 16000.0d);
                            if (temp5 > 1 && temp5 < 1.1) {
                                temp5 = 1.1;
                            } else if (temp5 >= 1.3) {
                                temp5 = 1.3;
                            }
                        } else if (temp <= 10000) {
                            temp5 = 1.3 + (temp / 50000.0d);
                            if (temp5 >= 1.5) {
                                temp5 = 1.5;
                            }
                        } else {
                            temp5 = 1.5 + (temp / 60000.0d);
                            if (temp5 >= 1.8) {
                                temp5 = 1.8;
                            }
                        }
                        if (temp5 > 1 && temp5 < 1.1) {
                            temp5 = 1.1;
                        }
                        if (temp5 >= 1.7) {
                            temp5 = 1.7;
                        }

                        // fanSyutyoku * 50 / 100 is done in integers before the doubles are
                        // applied, and the product is truncated: 200 with only temp5 at 1.5 gives
                        // 100 * 1.5 = 150.
                        fanSyutyoku = (int)(fanSyutyoku * 50 / 100 * temp3 * temp2 * temp4 * temp5);
                        LiveInHumanMax += fanSyutyoku;

                        if (LiveInHumanMax > LiveSyuyoMax[LiveIndex])
                        {
                            // Attendance never exceeds the venue's LiveSyuyoMax.
                            LiveInHumanMax = LiveSyuyoMax[LiveIndex];
                        }
                    }
                }
                if (FormTime >= LiveTimeMax)
                {
                    if (FormTime == LiveTimeMax)
                    {
                        // LiveCloseTime records the frame the show reached LiveTimeMax.
                        LiveCloseTime = FormTime;
                    }
                    if (FormTime >= LiveTimeMax + 75)
                    {
                        // アンコール
                        if (ZyuminService[ArtistIndex][3] == 0 && EncoreFlag == 0)
                        {
                            FormTime = 0;
                            LiveCloseTime = 0;

                            EncoreFlag = 1;
                            LiveTimeMax = 270;
                            liveSelectCDFlag = false;

                            LiveNinkiLong = (int)ELiveNinkiLong;
                            LiveNinkiPoint = (int)ELiveNinkiPoint;

                            for (int i = 0; i < LiveHumanMax; i++)
                            {
                                Fall[i] = 0;
                                FallVar[i] = 0;
                                FallCount[i] = 0;
                            }
                        }
                        else
                        {
                            FormUnload = 1;
                        }
                    }
                }
                // Crowd sprites scale with how full the venue is: attendance * 14 * LiveHumanMaxY
                // / capacity, so a full house gives 14 * LiveHumanMaxY. With service slot 2 on, a
                // quarter of them get sign stalls.
                HumanDexMax = LiveInHumanMax * 14 * LiveHumanMaxY / LiveSyuyoMax[LiveIndex];

                if (ZyuminService[ArtistIndex][2] == 0)
                {
                    HumanDexStallMax = HumanDexMax / 4;
                }

                HumanGoodsStallSorting1 = HumanDexMax / 4;
                // Stall buyers are drawn only for crowd slots added since the last pass. When the
                // quarter-crowd count grows past HumanGoodsStallSorting2, the range [old Sorting2,
                // new count) is processed once and HumanGoodsFlag is set again. Growth from 10 to
                // 13 processes slots 10..12.
                if (HumanGoodsFlag == 1 && HumanGoodsStallSorting1 > HumanGoodsStallSorting2)
                {
                    HumanGoodsFlag = 0;
                    HumanGoodsStallSorting3 = HumanGoodsStallSorting2;
                    HumanGoodsStallSorting2 = HumanGoodsStallSorting1;
                }
                if (HumanGoodsFlag == 0)
                {
                    HumanGoodsStallSorting2 = HumanGoodsStallSorting1;

                    int[] jigger = new int[4];
                    int jigg = -1;
                    int jigg2 = 0;

                    for (int j = HumanGoodsStallSorting3; j < HumanGoodsStallSorting2; j++)
                    {
                        int jigg3 = 0;
                        // Each candidate picks one of the artist's placed goods at random, using
                        // the shared ZyuminIndex and skipping -1; with no goods placed the pass
                        // ends. jigger holds four entries, so at most four slots may be filled.
                        for (int k = 0; k < ZyuminSlot[ZyuminIndex]; k++)
                        {
                            if (ZyuminGoods[ZyuminIndex][k] != -1)
                            {
                                jigger[jigg3] = ZyuminGoods[ZyuminIndex][k];
                                jigg3++;
                            }
                        }
                        if (jigg3 == 0)
                        {
                            break;
                        }
                        int jigg4 = Rndm(jigg3);
                        jigg = jigger[jigg4];
                        if (jigg != -1)
                        {
                            // A buyer appears when Rndm(10000) falls below prob * 100 + combo *
                            // (prob * 100 / 4), where combo is GoodsCombi for the current
                            // SyogoIndex; prob 30 and combo 1 give 3,000 + 750 = 3,750.
                            jigg2 = GoodsProb[jigg] * 100 + GoodsCombi[jigg][SyogoIndex] * (GoodsProb[jigg] * 100 / 4);
                        }
                        if (Rndm(10000) < jigg2)
                        {
                            HumanGoodsStallSelect[HumanGoodsStallMax] = jigg;
                            // Quantity starts at (LiveNinkiPoint + prob) / 30, plus Rndm of a
                            // tenth of the goods' popularity for the buyer's type, plus a further
                            // Rndm(serviceVal) + 1 under service type 0.
                            int jigg5 = (LiveNinkiPoint + GoodsProb[jigg]) / 30;

                            jigg5 += Rndm(GoodsNinki[jigg][HumanGoodsStallType[HumanGoodsStallMax] / 4][HumanGoodsStallType[HumanGoodsStallMax] % 2] / 10);

                            if (GoodsZaiko[jigg] <= 0)
                            {
                                // A pick with no stock stores -1 but still takes a stall entry,
                                // since the count below rises either way.
                                HumanGoodsStallSelect[HumanGoodsStallMax] = -1;
                            }
                            else
                            {
                                int temp4 = 0;

                                // Satisfaction LiveManzoku can rise by 1 when the popularity roll
                                // beats a roll scaled by venue capacity, and it is capped at 100.
                                if (Rndm(GoodsNinki[jigg][HumanGoodsStallType[HumanGoodsStallMax] / 4][HumanGoodsStallType[HumanGoodsStallMax] % 2] * 10) >= Rndm(LiveSyuyoMax[LiveIndex] / 100))
                                {
                                    if (Rndm(2) == 0)
                                    {
                                        LiveManzoku++;
                                    }
                                    if (LiveManzoku > 100)
                                    {
                                        LiveManzoku = 100;
                                    }
                                }
                                if (ZyuminService[ArtistIndex][0] == 0 && serviceType == 0)
                                {
                                    jigg5 += Rndm(serviceVal) + 1;
                                }

                                // The final amount is 1 + Rndm of the quantity, capped at the
                                // remaining stock; GoodsBuy records the sale from the stall.
                                temp4 = Rndm(jigg5) + 1;

                                if (temp4 >= GoodsZaiko[jigg])
                                {
                                    temp4 = GoodsZaiko[jigg];
                                }

                                HumanGoodsStallVar[HumanGoodsStallMax] = temp4;

                                GoodsBuy(jigg, HumanGoodsStallVar[HumanGoodsStallMax], 0);
                            }
                            HumanGoodsStallMax++;
                        }
                    }

                    HumanGoodsFlag = 1;
                }

                int temp6 = 0;
                int tempFar = 0;

                if (heliFlag == 0)
                {
                    // tempFar is the dance clock LiveOpenTime + FormTime, and it stays 0 while
                    // heliFlag holds the helicopter sequence.
                    tempFar = LiveOpenTime + FormTime;
                }

                // ヘリコプターさん
                if (ZyuminService[ArtistIndex][4] == 0)
                {
                    // Helicopter entrance (service slot 4): from FormTime3 100 the performer eases
                    // down to y 63 and then lands. FormTime is decremented to cancel this frame's
                    // increment, which freezes the show clock.
                    if (LiveHumanY[0] <= 61 &&
                        FormTime3 >= 100 && heliFlag == 1)
                    {
                        LiveHumanX[0] = 112;
                        LiveHumanX_[0] = LiveHumanX[0];
                        LiveHumanY[0] += bririlin.unity.graph.Graph.Easing(0, 63, PINCH_SACLE_PADDING, FormTime3 - 100, -100);

                        if (LiveHumanY[0] >= 63)
                        {
                            LiveHumanY[0] = 63;
                        }

                        LiveHumanAnime[0] = 24;

                        FormTime--;
                    }
                    else
                        if (LiveHumanY[0] >= 63 && heliFlag == 1)
                    {
                        LiveHumanAnime[0] = 27;
                        FormTime--;
                    }

                    // At FormTime3 140 the sequence ends, FormTime2 restarts, and the show clock
                    // runs again.
                    if (FormTime3 >= 140)
                    {
                        if (heliFlag == 1)
                        {
                            FormTime2 = 0;
                        }
                        heliFlag = 0;
                    }
                }

                if (EncoreFlag == 0)
                {
                    // The main show and the encore use different dance routines, and only the main
                    // one returns the value passed to each crowd member.
                    temp6 = Dance1(tempFar);
                }
                else
                {
                    Dance2(tempFar);
                }

                for (int i = 0; i < HumanDexMax; i++)
                {
                    liveHuman(i, temp6, 0);
                }
                for (int i = 0; i < HumanDexStallMax; i++)
                {
                    liveHumanSignStall(i, 0, 1);
                }
                for (int i = 0; i < HumanGoodsStallMax; i++)
                {
                    liveHumanGoodsStall(i, 0);
                }

                TListMax = 0;
                for (int i = 0; i < HumanDexMax; i++)
                {
                    // Members eligible for reactions are in mode 2, have no balloon, have a spot,
                    // and are not on the listed spot numbers.
                    if (HumanDexSpot[i] == 5 || HumanDexSpot[i] == 6 || HumanDexSpot[i] == 7 || HumanDexSpot[i] == 8 || HumanDexSpot[i] == 0 || HumanDexSpot[i] == 12 || HumanDexSpot[i] == 13 || HumanDexSpot[i] == 14 || HumanDexSpot[i] == 27 || HumanDexSpot[i] == 28 || HumanDexSpot[i] == 41 || HumanDexSpot[i] == 42 || HumanDexSpot[i] == 55)
                    {
                        continue;
                    }

                    if (HumanDexMode[i] == 2 && HumanDexFukiTime[i] == 0 && HumanDexSpot[i] >= 0)
                    {
                        TList[TListMax] = i;
                        TListMax++;
                    }
                }
                if (TListMax > 0)
                {
                    // temp receives the scripted balloons and temp2 a heart. Up to 200 redraws
                    // look for a member with neither heart nor effect, and the last draw is kept
                    // if none is found.
                    int temp = TList[Rndm(TListMax)];
                    int temp2 = TList[Rndm(TListMax)];
                    for (int i = 0; i < 200; i++)
                    {
                        if (HumanDexHeartTime[temp2] == 0 && HumanDexEffectEnable[temp2] == 0)
                        {
                            break;
                        }
                        temp2 = TList[Rndm(TListMax)];
                    }

                    // Hearts appear from 60 frames after opening to 60 before closing, on
                    // LiveHeartTiming multiples when Rndm(liveHeartProg) is 0, and on every third
                    // frame of the landed helicopter.
                    if ((FormTime < LiveTimeMax - 60 && FormTime > LiveOpenTime + 60 &&
                        FormTime % LiveHeartTiming == 0 && Rndm(liveHeartProg) == 0) ||
                        (ZyuminService[ArtistIndex][4] == 0 && LiveHumanY[0] >= 63 && heliFlag == 1 && FormTime3 % 3 == 0))
                    {
                        HeartSet(temp2);
                    }


                    /* キラキラ */
                    int tx = HumanDexX[temp2] / 10 - 9;
                    int ty = HumanDexY[temp2] / 10 - 30;

                    // While a sign reaction is active, members whose shifted position lies inside
                    // a 50-wide box around a sign in flight are gathered; one gets a heart and
                    // another a balloon from 16..19.
                    if (SignFukiTime > 0)
                    {
                        int jigger = 0;
                        int[] tList2 = new int[TListMax * SignMem];
                        for (int j = 0; j < TListMax; j++)
                        {
                            tx = HumanDexX[j] / 10 - 9;
                            ty = HumanDexY[j] / 10 - 30;

                            for (int i = 0; i < SignMem; i++)
                            {
                                if (bririlin.unity.math.BririlinMath.CheckHitPointRect(tx, ty, SignX[i] / 10 - 20, SignY[i] / 10 - 20, 50, 50))
                                {
                                    tList2[jigger] = j;
                                    jigger++;
                                }
                            }
                        }
                        temp2 = tList2[Rndm(jigger)];
                        temp = tList2[Rndm(jigger)];
                        HeartSet(temp2);

                        if (HumanDexFukiTime[temp] <= 0)
                        {
                            HumanDexFukiIndex[temp] = 16 + Rndm(4);
                            HumanDexFukiTime[temp] = 30;
                        }
                    }

                    /* あいさつ */
                    if (FormTime == LiveOpenTime + 35 || FormTime == LiveOpenTime + 36 || FormTime == LiveOpenTime + 37 ||
                        (ZyuminService[ArtistIndex][4] == 0 && LiveHumanY[0] >= 63 && heliFlag == 1 && FormTime3 % 3 == 0))
                    {
                        HumanDexFukiIndex[temp] = 16 + Rndm(4);
                        HumanDexFukiTime[temp] = 30;
                    }
                    /* 曲の最後 */
                    if (ZyuminService[ArtistIndex][3] == 0 && FormTime > LiveTimeMax - 60 && FormTime % 20 == 0 && EncoreFlag == 0)
                    {
                        // With service slot 3 on, the last 60 frames of the main show show balloon
                        // 70 every 20 frames.
                        HumanDexFukiIndex[temp] = 70;
                        HumanDexFukiTime[temp] = 30;
                    }
                    /* 自己紹介 */
                    if (FormTime == LiveOpenTime + 120)
                    {
                        HumanDexFukiIndex[temp] = 19;
                        HumanDexFukiTime[temp] = 30;
                    }
                    if (FormTime == LiveOpenTime + 200 && EncoreFlag == 0)
                    {
                        HumanDexFukiIndex[temp] = 19;
                        HumanDexFukiTime[temp] = 30;
                    }
                    /* 曲紹介 */
                    if (FormTime == LiveOpenTime + 300 && EncoreFlag == 0)
                    {
                        HumanDexFukiIndex[temp] = 21;
                        HumanDexFukiTime[temp] = 30;
                    }
                    /* MC */
                    if (FormTime == LiveOpenTime + 400 && EncoreFlag == 0)
                    {
                        HumanDexFukiIndex[temp] = 22;
                        HumanDexFukiTime[temp] = 30;
                    }
                    /* 消える合図 */
                    if (FormTime == LiveTimeMax - 60)
                    {
                        HumanDexFukiIndex[temp] = 20;
                        HumanDexFukiTime[temp] = 30;
                    }

                    // randomRange shrinks as the venue index grows: LiveIndex 0 gives 9 and 7
                    // gives 7.
                    int randomRange = 9 - (LiveIndex + 1) / 4;
                    int flag = 0;
                    if (Rndm(randomRange) == 0)
                    {
                        flag = 1;
                    }
                    if (ZyuminService[ArtistIndex][5] == 0 && FormTime % 10 == 0 && flag == 1)
                    {
                        // With service slot 5 on, every 10 frames a Rndm(randomRange) of 0 inside
                        // the show window (160..420, or 160..210 in the encore) shows balloon 28
                        // and adds to LiveDoubt.
                        if (EncoreFlag == 0 && FormTime >= 160 && FormTime <= 420 || EncoreFlag == 1 && FormTime >= 160 && FormTime <= 210)
                        {
                            HumanDexFukiIndex[temp] = 28;
                            HumanDexFukiTime[temp] = 30;
                            LiveDoubt++;
                        }
                    }
                }
                for (int i = 0; i < SignMem; i++)
                {
                    if (SignEnabled[i] == 1)
                    {
                        // Thrown signs live 30 frames; expiry disables the sign and starts a
                        // 5-frame SignFukiTime reaction.
                        SignTime[i]++;
                        if (SignTime[i] >= 30)
                        {
                            SignFukiTime = 5;
                            SignTime[i] = 0;
                            SignEnabled[i] = 0;
                        }
                    }
                }
                for (int i = 0; i < SignMem; i++)
                {
                    if (SignEnabled[i] == 0)
                    {
                        continue;
                    }

                    int[] vx = new int[2];
                    // Sign positions follow Graph.Bezier through start, control and goal, with the
                    // parameter growing by 81 per frame of SignTime.
                    bririlin.unity.graph.Graph.Bezier(SignSX[i], SignSY[i], SignPX[i], SignPY[i], SignGX[i], SignGY[i], 81 * SignTime[i], vx);

                    SignX[i] = vx[0];
                    SignY[i] = vx[1];
                }
                if (SignFukiTime > 0)
                {
                    SignFukiTime--;
                }
            }

            #endregion ライブ中

            DebugCode = 8000;
            #region 表彰式

            if (MainMode == 4)
            {
                // Award ceremony: DexTime counts the scene, and DexToroTime and DexSpotTime count
                // up once something starts them.
                DexTime++;

                // 告知後のタイム
                if (DexToroTime >= 1)
                {
                    DexToroTime++;
                }

                // スポットライト時間
                if (DexSpotTime > 0)
                {
                    DexSpotTime++;
                }

                // スポットライト回転
                if (DexSpotMode == 1)
                {
                    // The spotlight turns 4 degrees per frame. After 200 frames it lands: the
                    // winner DexZyusyoIndex enters mode 3, the other three enter mode 2
                    // (applause), and the memo text is built.
                    DexSpotDegree += 4;
                    // スポットライトあたる
                    if (DexSpotTime == 10 * 20)
                    {
                        SoundPlay(1, 1);
                        for (int i = 0; i < 4; i++)
                        {
                            if (i == DexZyusyoIndex)
                            {
                                LiveHumanTime[i] = 0;
                                LiveHumanMode[i] = 3;
                            }
                            else
                            {
                                LiveHumanTime[i] = 0;
                                LiveHumanMode[i] = 2;
                            }
                        }
                        DexSpotMode = 2;
                        DexSpotTime = 1;

                        /* 受賞幕 */
                        if (En())
                        {
                            string randowMessage = string.Empty;
                            // Own artists (LiveHumanZisya 1) are named with ZyuminName and others
                            // with ZyusyoKouhoName; the En() branch adds the prize through Unit,
                            // and the other branch prefixes the office or record name.
                            if (LiveHumanZisya[DexZyusyoIndex] == 1)
                            {
                                randowMessage = ZyuminName[LiveHumanZyumin[DexZyusyoIndex]];
                            }
                            else
                            {
                                randowMessage = ZyusyoKouhoName[LiveHumanZyumin[DexZyusyoIndex]];
                            }
                            HardHappyouMemo = LT("<0>さんには賞金<1>万円と", randowMessage + "\t" + Unit(RecordSyokin[RecordIndex]));
                        }
                        else
                        {
                            if (LiveHumanZisya[DexZyusyoIndex] == 1)
                            {
                                HardHappyouMemo = LT("<0> <1>さん!!", OfficeName + "\t" + ZyuminName[LiveHumanZyumin[DexZyusyoIndex]]);
                            }
                            else
                            {
                                HardHappyouMemo = LT("<0> <1>さん!!", CallDexRecordName(LiveHumanZyumin[DexZyusyoIndex]) + "\t" + ZyusyoKouhoName[LiveHumanZyumin[DexZyusyoIndex]]);
                            }
                        }

                        // HardHappyouMode moves to the next stage and FormTime restarts for its
                        // timing.
                        HardHappyouMode++;
                        FormTime = 0;
                    }
                }

                int flag = 0;
                // 通行人やボーイフレンドの動き
                for (int i = 0; i < LiveHumanMax; i++)
                {
                    LiveHumanTime[i]++;

                    // 立ち
                    if (LiveHumanMode[i] == 0)
                    {
                        // Performer modes: 0 alternates animations 3 and 30 every 12 frames, 1
                        // waves for 20 frames and returns to 0, 2 applauds, and 3 looks down and
                        // opens balloon 3 at frame 21.
                        LiveHumanAnime[i] = (sbyte)(3 + 27 * ((LiveHumanTime[i] / 12) % 2));
                    }

                    // 手をふる
                    if (LiveHumanMode[i] == 1)
                    {
                        if (LiveHumanTime[i] == 10)
                        {
                            LiveHumanAnime[i] = 12;
                        }
                        if (LiveHumanTime[i] >= 20)
                        {
                            LiveHumanTime[i] = 0;
                            LiveHumanMode[i] = 0;
                            LiveHumanAnime[i] = 3;
                        }
                    }

                    // 拍手
                    if (LiveHumanMode[i] == 2)
                    {
                        if (LiveHumanTime[i] == 20)
                        {
                            LiveHumanAnime[i] = 25;
                        }
                        if (LiveHumanTime[i] == PINCH_SACLE_PADDING)
                        {
                            LiveHumanAnime[i] = 26;
                        }
                    }

                    // 見下ろす
                    if (LiveHumanMode[i] == 3)
                    {
                        if (LiveHumanTime[i] == 1)
                        {
                            LiveHumanSmile[i] = 2;
                            LiveHumanAnime[i] = 27;
                        }
                        if (LiveHumanTime[i] == 21)
                        {
                            LiveHumanFukiTime[i] = 50;
                            LiveHumanFukiIndex[i] = 3;
                        }
                    }
                }

                // ふきだし・表情
                for (int i = 0; i < HumanDexMax; i++)
                {
                    if (HumanDexTime[i] == 0)
                    {
                        // Audience faces start at random according to HardHappyouMode: stage 10
                        // starts none, stage 11 needs Rndm(10) of 0, and any other stage needs
                        // Rndm(120) of 0.
                        if (HardHappyouMode == 10)
                        {
                            flag = 0;
                        }
                        else if (HardHappyouMode == 11)
                        {
                            flag = 10;
                        }
                        else
                        {
                            flag = 120;
                        }

                        if (flag > 0 && Rndm(flag) == 0)
                        {
                            HumanDexTime[i] = 1;
                        }
                    }
                    if (HumanDexTime[i] > 0)
                    {
                        // Each face runs 30 frames, laughing at frame 2 and returning at 18. Spot
                        // % 14 / 7 chooses one of two sprite sets.
                        HumanDexTime[i]++;
                        if (HumanDexTime[i] > 30)
                        {
                            HumanDexTime[i] = 0;
                        }

                        if (HumanDexTime[i] == 2)
                        {
                            // 笑い
                            HumanDexAnime[i] = (sbyte)(12 + HumanDexSpot[i] % 14 / 7);
                        }
                        else if (HumanDexTime[i] == 18)
                        {
                            // 通常顔に戻る
                            HumanDexAnime[i] = (sbyte)(HumanDexSpot[i] % 14 / 7 * 6);
                        }
                    }
                }
            }

            #endregion 表彰式
            DebugCode = 9000;



            /* 吹き出し時間処理 */
            for (int i = 0; i < HumanDexMax; i++)
            {
                // Common timers for every mode: crowd balloons and hearts count down to 0, and
                // effects whose frame has passed 8 are switched off and reset.
                if (HumanDexFukiIndex[i] >= 0 && HumanDexFukiTime[i] > 0)
                {
                    HumanDexFukiTime[i]--;
                }
                if (HumanDexHeartTime[i] > 0)
                {
                    HumanDexHeartTime[i]--;
                }
                if (HumanDexEffectFrame[i] > 8)
                {
                    HumanDexEffectFrame[i] = 0;
                    HumanDexEffectEnable[i] = 0;
                }
            }

            for (int i = 0; i < LiveHumanMax; i++)
            {
                // Stage performers' balloons count down in every mode.
                if (LiveHumanFukiTime[i] > 0)
                {
                    LiveHumanFukiTime[i]--;
                }
            }

            // A pointer whose object has been disabled is dropped along with its timer.
            if (PointerObjec >= 0 && ObjecEnabled[PointerObjec] == 0)
            {
                PointerObjec = -1;
                PointerTime = 0;
            }
            if (PointerTime > 0)
            {
                PointerTime--;
            }

            // DoEvent runs after all of this frame's updates.
            DoEvent();

            int tListMax4 = 0;
            // レベルアップ
            for (int j = 0; j < GoodsMax; j++)
            {
                // tListMax4 records that at least one goods has enough GoodsExp for its next level
                // according to nextExpTable_.
                if (GoodsExp[j] >= nextExpTable_[GoodsLevel[j]])
                {
                    tListMax4 = 1;
                }
            }
            if (LiveDoubtFlag == 1)
            {
                // Lip-sync outcome: flags 1 and 2 show different dialogue and apply DoubtFan1 or
                // DoubtFan2 to the artist's fans through CallNinkiUp, then clear the flag.
                AddKaiwa(LT("どうやら今回のライブの口パクがバレていたようです…。/体力は温存できましたが、ファンが減るかもしれません…。"), 26, 1, 14, 4, ZyuminName[ZyuminIndex],
                    ZyuminGraph[ZyuminIndex]);
                LiveDoubtFlag = 0;
                CallNinkiUp(ZyuminIndex, DoubtFan1[0], DoubtFan1[1], 0, 0, DoubtFan1[2], DoubtFan1[3], 0, 0, DoubtFan1[4], DoubtFan1[5], 0, 0, DoubtFan1[6], DoubtFan1[7], 0, 0);
            }
            else if (LiveDoubtFlag == 2)
            {
                AddKaiwa(LT("どうやら今回のライブの口パクがバレていたようです…。/ですが、あそこまで口パクを合わせられるのがすごいということで、お手紙までいただいちゃいました。"), 26, 1, 14, 4, ZyuminName[ZyuminIndex],
                    ZyuminGraph[ZyuminIndex]);
                LiveDoubtFlag = 0;
                CallNinkiUp(ZyuminIndex, DoubtFan2[0], DoubtFan2[1], 0, 0, DoubtFan2[2], DoubtFan2[3], 0, 0, DoubtFan2[4], DoubtFan2[5], 0, 0, DoubtFan2[6], DoubtFan2[7], 0, 0);
            }
            else if (HelpTalk[17] == 0 && tListMax4 == 1)
            {
                // Otherwise the goods level-up tip is shown once, through HelpTalk[17].
                HelpTalk[17] = 1;
                AddKaiwa(LT("どうやらグッズの販売個数が増えてレベルアップ可能になったようです。/グッズ情報画面からレベルアップしてみましょう。"), 0);
            }

            /* モード移行の発動イベント */
            if (ModeForm == 0)
            {
                // Pending notices open only while no form is open. EventActionMode 3 (new goods)
                // takes priority over BonusEventFlag 2 (bonus at 100%) and clears BonusEventFlag.
                // Both open form 25.
                if (EventActionMode == 3 || BonusEventFlag == 2)
                {
                    string specialMessage = string.Empty;
                    // 新しいアイテム開発条件
                    if (EventActionMode == 3)
                    {
                        BonusEventFlag = 0;
                        specialMessage = LT("新しいグッズが制作可能になりました!!");
                    }
                    else if (BonusEventFlag == 2)
                    {
                        // Setting BonusEventFlag to 1 turns on the monthly event 24 at the month
                        // change.
                        BonusEventFlag = 1;
                        specialMessage = LT("おめでとうございます!!|ボーナス達成率が|100％になりました!!");
                    }
                    SoundPlay(1, 1);
                    AddKaiwa(specialMessage, 0, 0, 14, 3);

                    EventGraphic = 0;
                    EventStringCenter = -1;
                    EventGChange(2, EventGraphic);

                    EventModoriForm = 0;
                    ModeForm = 25;
                }
                else if (BonusStrFlag == 1)
                {
                    // BonusStrFlag 1 shows its notice and becomes 3, which makes the next expiring
                    // sales visit the bonus visit.
                    AddKaiwa(LT("達成率が上がり、我が事務所の人気もますます上がっているようです!!/もしかしたら営業の依頼も増えるかもしれません。"), 0, 1, 14, 4, "-2", -2);
                    ModeForm = 14;
                    BonusStrFlag = 3;
                }
                else if (BonusStrFlag == 2)
                {
                    // For BonusStrFlag 2, heartsArray has 13 entries, so LiveIndex must stay
                    // within 0..12 here.
                    int[] heartsArray = { 12, 0, 15, 0, 18, 0, 20, 0, 22, 0, 25, 30, 0 };
                    for (int i = 0; i < HumanZyumin.Length; i++)
                    {
                        // HumanIndex is pointed at the human whose artist is ZyuminIndex, and a
                        // later match overwrites an earlier one.
                        if (HumanZyumin[i] == ZyuminIndex)
                        {
                            HumanIndex = i;
                        }
                    }
                    string tMessage = Replace(LT("達成率が上がったおかげで|テーマ『<0>』をひらめきました!!"), ThemaName[LiveBonusRewardType[LiveIndex][0]]);
                    // With BonusConceptFlag 1, the theme message is replaced by the concept
                    // message, heartsArray[LiveIndex] points are added to LiveHakkenConcept, and
                    // KaiwaNextAction is set to 11.
                    if (BonusConceptFlag == 1)
                    {
                        tMessage = LT("達成率が上がったおかげで|コンセプト<0>ポイントも発見できました!!", heartsArray[LiveIndex]);
                        KaiwaNextAction = 11; // コンセプト発見のアクション
                        LiveHakkenConcept += heartsArray[LiveIndex];
                    }
                    AddKaiwa(tMessage, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                    ModeForm = 14;
                    BonusStrFlag = 0;
                }
            }

            if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0)
            {
                int tFlag = 0;
                int tFlag2 = 0;
                int tint = 0;
                // Karaoke: the first slot whose RoyalMedia counter reaches KaraokeNinkiVal and is
                // not yet flagged passes its value and its NinkiCustomer result, with slot 0
                // checked first. Both flags are re-armed when that slot's sales end.
                if (RoyalMedia1 >= KaraokeNinkiVal && KaraokeNinkiFlag1 == 0)
                {
                    tFlag = RoyalMedia1;
                    tFlag2 = NinkiCustomer(ArtistHuman[0]);
                    KaraokeNinkiFlag1 = 1;
                    tint = 0;
                }
                else if (RoyalMedia2 >= KaraokeNinkiVal && KaraokeNinkiFlag2 == 0)
                {
                    tFlag = RoyalMedia2;
                    tFlag2 = NinkiCustomer(ArtistHuman[1]);
                    KaraokeNinkiFlag2 = 1;
                    tint = 1;
                }

                // KaraokeEvent is called on every frame of this state, with zeros when nothing
                // triggered.
                KaraokeEvent(tFlag, tFlag2, tint);
            }
            /* ニュース */
            if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0)
            {
                // The star news items form an else-if chain, so each level is told on a separate
                // frame, lowest first.
                if (KaishaStar >= 2 && NewsTalk[10] == 0)
                {
                    NewsTalk[10] = 1;
                    AddEvent(21, 10, 0);
                }
                else if (KaishaStar >= 3 && NewsTalk[11] == 0)
                {
                    NewsTalk[11] = 1;
                    AddEvent(21, 11, 0);
                }
                else if (KaishaStar >= 5 && NewsTalk[12] == 0)
                {
                    NewsTalk[12] = 1;
                    AddEvent(21, 12, 0);
                }
                // CD news scans HumanCDUriage by index 0 up to ArtistVal() - 1 directly; each
                // frame queues at most one item per index, and the first reachable tier wins.
                for (int i = 0; i < ArtistVal(); i++)
                {
                    if (HumanCDUriage[i][0] >= 500000 && NewsTalk[13] == 0)
                    {
                        NewsTalk[13] = 1;
                        AddEvent(21, 13, 0);
                    }
                    else
                        if (HumanCDUriage[i][0] >= 1000000 && NewsTalk[14] == 0)
                    {
                        NewsTalk[14] = 1;
                        AddEvent(21, 14, 0);
                    }
                    else
                        if (HumanCDUriage[i][0] >= 5000000 && NewsTalk[15] == 0)
                    {
                        NewsTalk[15] = 1;
                        AddEvent(21, 15, 0);
                    }
                }
            }


            InfoMax = 0;

            // Office level fixes artist slots (1, 2, 2) and lesson contracts (4, 6, 10). The
            // ArtistMax set here governs the artist loops from the next frame on.
            if (KaishaOffice == 0)
            {
                ArtistMax = 1;
                LessonKeiyakuMax = 4;
            }
            else if (KaishaOffice == 1)
            {
                ArtistMax = 2;
                LessonKeiyakuMax = 6;
            }
            else if (KaishaOffice == 2)
            {
                ArtistMax = 2;
                LessonKeiyakuMax = 10;
            }

            for (int i = 0; i < ArtistMax; i++)
            {
                // The info list gets one mode-0 entry per artist slot, followed by one mode-1
                // entry.
                InfoMode[InfoMax] = 0;
                InfoList[InfoMax] = i;
                InfoMax++;
            }

            InfoMode[InfoMax] = 1;
            InfoList[InfoMax] = 0;
            InfoMax++;
        }

        /// <summary>
        /// ユニットの合計値: mode 0 gives the unit members' fans, any other mode their parameter of
        /// that number.
        /// </summary>
        public static int UnitPara(int TMode, int THuman)
        {
            int sum = 0;
            for (int i = 0; i < UnitZyumin[THuman].Length; i++)
            {
                int z = UnitZyumin[THuman][i];
                if (z == -1)
                {
                    continue;
                }
                if (TMode == 0)
                {
                    for (int a = 0; a < 8; a++)
                    {
                        sum += ZyuminNinki[z][a % 4][a / 4];
                    }
                }
                else
                {
                    sum += CallZyuminParaNow(z, TMode);
                }
            }
            return sum;
        }
    }
}
