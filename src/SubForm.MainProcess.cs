/*
 * Advances every sub-screen timer by one frame, then runs only the block whose ModeForm value
 * matches, so each block is a small state machine driven by FormTime and, for staged screens, by
 * FormX. A screen never returns early to end itself: it sets FormUnload to 1, and a staged screen
 * sets FormTime back to 0 when it changes FormX. The note-making block spawns notes through
 * AddOnpu, moves its own OnpuMake slots and adds each arriving slot's value into HumanNewCDPara.
 * The popularity blocks clamp NinkiHenka before it is applied, and the venue block walks
 * HumanScene performers between waypoints whose coordinates are ten times the screen units.
 * OnpuAnime runs last on every call, whatever the mode.
 */
using System.Collections.Generic;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Every duration below is a count of calls to this method, because each call adds one to
        /// FormTime and to the other counters before any block reads them.
        /// </summary>
        public void MainProcess()
        {
            // Shared scratch values: uaa in particular is reassigned several times inside the note
            // block, each time with a different meaning.
            int i, k, up, uaa, uab;
            // Recomputed from zero in each popularity block; only its sign is used, to choose the
            // sound.
            int kurituValue = 0;
            string text;

            // Set maximum value of health if the debug flag is set
            if (bririlin.common.cfg.Config.DEBUG && kiryokuDebug == 1)
            {
                // Refills every entry on every frame, so while the flag is 1 the current values
                // can never stay below their maximums.
                for (int num = 0; num < HumanKiryokuNow.Length; num++)
                {
                    HumanKiryokuNow[num] = HumanKiryokuMax[num];
                }
            }

            // Wraps to 0 after 99999 so the counter stays bounded in long sessions.
            KeyAnimeT = (KeyAnimeT + 1) % 100000;
            // FormTime counts frames since the current screen or stage began; staged blocks reset
            // it to 0 when FormX changes, and FormTime2 is reset on its own in mode 18.
            FormTime++;
            FormTime2++;
            KeyAnimeFire = (KeyAnimeFire + 1) % 100000;
            InfoTime = 0;

            // Counts down to 0 and stops there; mode 31 can set it to 20.
            if (SceneFukiTime > 0)
            {
                SceneFukiTime--;
            }

            // A value of 0 means idle: the counter only runs once other code has made it positive.
            if (ChosenTime > 0)
            {
                ChosenTime++;
            }

            // FormTime has already been incremented, so this fires on exactly one frame unless
            // FormTime is reset and counts up to SceneTimeMax again.
            if (ModeForm == 16 && FormTime == SceneTimeMax)
            {
                CallHumanFireOff(HumanIndex);
            }

            // Same as mode 16, except FormTime2 also restarts from this frame.
            if (ModeForm == 18 && FormTime == SceneTimeMax)
            {
                CallHumanFireOff(HumanIndex);
                FormTime2 = 0;
            }

            // Onpu make form
            if (ModeForm == 24)
            {
                // Counts frames spent in mode 24; the clearing below relies on it having been 0
                // before the first frame of the mode.
                OnpuMakeTime++;

                // Clear parameters on first turn
                if (OnpuMakeTime == 1)
                {
                    // Clears all four slot arrays so notes left from an earlier run are neither
                    // moved nor counted as still on screen.
                    i = 0;
                    while (i < OnpuMakeX.Length)
                    {
                        OnpuMakeX[i] = 0;
                        OnpuMakeY[i] = 0;
                        OnpuMakeJump[i] = 0;
                        OnpuMakeSyurui[i] = 0;
                        i++;
                    }
                }

                // Where the item was used
                if (OnpuMakeItemUse == 1)
                {
                    OnpuMakeFireTime++;
                    // Maps HumanFire 0, 1, 2 and 3 to 60, 40, 46 and 52 frames, and any other
                    // value to 60; for example HumanFire 2 ends the item after 46 frames.
                    int kt = (HumanFire[HumanIndex] == 0 ? 60 : (HumanFire[HumanIndex] == 1 ? 40 : (HumanFire[HumanIndex] == 2 ? 46 : (HumanFire[HumanIndex] == 3 ? 52 : 60))));
                    if (OnpuMakeFireTime >= kt)
                    {
                        // State 2 marks the item as spent, so this timer stops and the faster
                        // spawn interval at the end of the spawn step no longer applies.
                        OnpuMakeItemUse = 2;
                        OnpuMakeFireTime = 0;
                        // HumanNewCDTime is 1-based, hence the minus one; the same index picks the
                        // performer's parameters below.
                        CallHumanFireOff(ZyuminHuman[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]]);
                    }
                }

                // The first four frames spawn nothing.
                if (OnpuMakeTime >= 5)
                {
                    // Spawning stops after frame 200 unless an item timer is still running; after
                    // that OnpuMakeEnd is raised and the screen waits for its slots to empty.
                    if (OnpuMakeTime <= 200 || OnpuMakeFireTime > 0)
                    {
                        // OnpuMakeNext is the countdown in frames to the next spawn; it is
                        // refilled from speed at the end of this step.
                        OnpuMakeNext--;
                        if (OnpuMakeNext <= 0)
                        {
                            int onpuMakeNum = -1;
                            int kazu = 1;
                            int speed = 10;
                            int cat = 0;
                            // A slot whose X is 0 is free; if none is free onpuMakeNum stays -1
                            // and no note is added, but the countdown is still refilled.
                            for (i = 0; i < OnpuMakeX.Length; i++)
                            {
                                if (OnpuMakeX[i] == 0)
                                {
                                    onpuMakeNum = i;
                                    break;
                                }
                            }

                            // The score weighs two of the performer's parameters, chosen by round
                            // 1, 2 or 3. For example, round 1 with parameter 4 at 100 and
                            // parameter 2 at 60 gives 75 + 15 = 90. Any other round leaves the
                            // score at 0 and cat at 0.
                            int kakijun = 0;
                            if (HumanNewCDTime[HumanIndex] == 1)
                            {
                                kakijun = CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 4) * 75 / 100 + CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 2) * 25 / 100;
                                cat = 0;
                            }
                            if (HumanNewCDTime[HumanIndex] == 2)
                            {
                                kakijun = CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 5) * 75 / 100 + CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 2) * 25 / 100;
                                cat = 1;
                            }
                            if (HumanNewCDTime[HumanIndex] == 3)
                            {
                                kakijun = CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 0) * 55 / 100 + CallZyuminParaNow(HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1], 1) * 45 / 100;
                                cat = 3;
                            }
                            kazu = 1;

                            // 獲得スコア増減計算 kakijun：パフォーマンススコア, HumanNewCDThemaIndex[HumanIndex]：リハーサルテーマ, ZyuminSyogoIndex[ZyuminIndex]：スキルの称号
                            uaa = CallSyogoThema(ZyuminSyogoIndex[ZyuminIndex], HumanNewCDThemaIndex[HumanIndex]);
                            // A result of 1, 2 or 3 gives a chance of scaling the score by 120, 80
                            // or 140 percent, and any other result leaves it unchanged; with
                            // result 1 a score of 90 becomes 108 when Rndm(7) returns 0.
                            if (uaa == 1)
                            {
                                if (Rndm(7) == 0) kakijun = kakijun * 120 / 100;
                            }
                            else if (uaa == 2)
                            {
                                if (Rndm(6) == 0) kakijun = kakijun * 80 / 100;
                            }
                            else if (uaa == 3)
                            {
                                if (Rndm(10) == 0) kakijun = kakijun * 140 / 100;
                            }

                            // ノート数 kakijun：パフォーマンススコア
                            uaa = 0;
                            // Worked case: a score of 90 gives 8, so the count starts from
                            // Rndm(8), takes the small random adjustments and is finally clamped
                            // into 1 to 9 whatever the score was.
                            uaa = kakijun / 11; // パフォーマンススコアを11で割った数値
                            if (uaa < 1) uaa = 1; // 念のため最低でも1
                            uab = Rndm(uaa); // 0～(スコア修正値）までの乱数を産出
                            uab += -2 + Rndm(6); // (uabは乱数値）-2～3までの修正値
                            if (Rndm(5) == 0) uab += Rndm(5); // さらに0～4までの乱数を足すか足さないか
                            if (uab < 1) uab = 1; // 念のため最低でも1
                            if (uab > 9) uab = 9; // 念のため最高でも9

                            // 速度 kakijun：パフォーマンススコア HumanNewCDZyumin[HumanIndex][(int)(HumanNewCDTime[HumanIndex] - 1)]：参加権獲得アイドルのゼッケン番号
                            uaa = 150 - kakijun; // 150－パフォーマンススコア
                            if (uaa < 20) uaa = 20; // 最低でも20
                            k = (uaa + 1) / 6;
                            if (k < 1) k = 1; // 念のため最低でも1
                            speed = 10 + Rndm(k); // 速度を産出
                            int cd2_ = 0; // 魅力率をパフォーマンススコアと比べて調整する数値
                            // uaa is reused here: 250 minus 70 percent of the clamped interval
                            // value and 30 percent of parameter 3. For example, 60 and 100 give
                            // 250 - (42 + 30) = 178, which falls in the below-180 band and sets
                            // cd2_ to 4. Values of 200 to 229 give 7, and 230 or more keep 8.
                            uaa = 250 - (uaa * 70 / 100 + ZyuminParaNow[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]][3] * 30 / 100);
                            cd2_ = 8; // 0～8までの乱数を産出
                            if (uaa < 20)
                            {
                                cd2_ = 1;
                            }
                            else if (uaa < 150)
                            {
                                cd2_ = 2;
                            }
                            else if (uaa < 170)
                            {
                                cd2_ = 3;
                            }
                            else if (uaa < 180)
                            {
                                cd2_ = 4;
                            }
                            else if (uaa < 200)
                            {
                                cd2_ = 5;
                            }
                            else if (uaa < 200)
                            {
                                cd2_ = 6;
                            }
                            else if (uaa < 230)
                            {
                                cd2_ = 7;
                            }
                            // A lower uaa gives a smaller cd2_ and so a narrower range passed to
                            // Rndm; when the draw is 0 the note becomes cat 2 and waits only 8 or
                            // 9 frames.
                            if (Rndm(cd2_ + 1) == 0) // 指定の乱数が出れば
                            {
                                cat = 2;
                                speed = 8 + Rndm(2); // 速度を(8～9)までの乱数に
                            }

                            // The count is bucketed to 3, 6 or 9 to choose the launch values. A
                            // count of 5 buckets to 6 and passes 12 + (8 - 3) = 17 and -31 - 10 =
                            // -41, while a bucket of 3 passes 19 and -35, and a bucket of 9 passes
                            // 16 and -47.
                            if (kazu == 1 && onpuMakeNum >= 0)
                            {
                                uaa = 0;
                                if (uab <= 3)
                                {
                                    uaa = 3;
                                }
                                else if (uab <= 6)
                                {
                                    uaa = 6;
                                }
                                else
                                {
                                    uaa = 9;
                                }

                                up = AddOnpu(44, 125, 12 + (8 - uaa / 2), -31 - (2 * (uaa - 1)), cat, 60);
                                // up is the index AddOnpu returns, and OnpuUp keeps the exact
                                // count of 1 to 9, not the bucket.
                                OnpuUp[up] = uab; // 表示する音符の数
                            }
                            if (OnpuMakeItemUse == 1)
                            {
                                // While the item is active this replaces every interval, including
                                // the cat 2 one, with 2 to 5 frames.
                                speed = 2 + Rndm(4);
                            }
                            OnpuMakeNext = speed;
                        }
                    }
                    else
                    {
                        // Marks that no more notes will spawn; the screen unloads later, once
                        // every OnpuMake slot is empty.
                        OnpuMakeEnd = 1;
                    }
                }

                if (OnpuMakeEnd == 1)
                {
                    // Counts the occupied slots; unloading waits until none remain, and state 2
                    // stops this check from running again.
                    uaa = 0;
                    i = 0;
                    while (i < OnpuMakeX.Length)
                    {
                        if (OnpuMakeX[i] != 0)
                        {
                            uaa++;
                        }
                        i++;
                    }
                    if (uaa == 0)
                    {
                        FormUnload = 1;
                        OnpuMakeEnd = 2;
                    }
                }

                // An occupied slot moves 3 units right per frame and is clamped at 126, so X 120
                // arrives in two frames. On arrival its jump counter starts, the meter for its
                // OnpuMakeSyurui is flagged, and OnpuMakeY is added once to the performer's
                // parameter.
                i = 0;
                while (i < OnpuMakeX.Length)
                {
                    if (OnpuMakeX[i] > 0)
                    {
                        if (OnpuMakeJump[i] == 0)
                        {
                            if (OnpuMakeX[i] < 126)
                            {
                                OnpuMakeX[i] += 3;
                            }
                            if (OnpuMakeX[i] >= 126)
                            {
                                OnpuMakeX[i] = 126;
                                OnpuMakeJump[i] = 1;
                                NewCDParaJump[OnpuMakeSyurui[i]] = 1;
                                HumanNewCDPara[HumanIndex][OnpuMakeSyurui[i]] += (short)OnpuMakeY[i];
                            }
                        }
                        else if (OnpuMakeJump[i] > 0)
                        {
                            // After arriving, the slot stays for 19 more frames and is then freed
                            // by setting X back to 0, so a later spawn can reuse it.
                            OnpuMakeJump[i]++;
                            if (OnpuMakeJump[i] >= 20)
                            {
                                OnpuMakeJump[i] = 0;
                                OnpuMakeX[i] = 0;
                                OnpuMakeY[i] = 0;
                            }
                        }
                    }
                    i++;
                }

                // Each flagged meter counts up to 16 and then clears itself. An arrival in this
                // frame has just set the flag to 1, so this loop moves it straight to 2, and a
                // second arrival during the run starts the count again.
                for (i = 0; i < NewCDParaJump.Length; i++)
                {
                    if (NewCDParaJump[i] > 0)
                    {
                        NewCDParaJump[i]++;
                        if (NewCDParaJump[i] >= 16)
                        {
                            NewCDParaJump[i] = 0;
                        }
                    }
                }
            }

            // 音符作成フォームここまで

            // Event talk form

            if (ModeForm == 25)
            {
                // When KaiwaMax is 6 or less and EventYesNo is not negative, EventTextTime gains
                // 50 per frame instead of 1.
                if ((KaiwaMax - 1) / 3 <= 1 && EventYesNo >= 0)
                {
                    EventTextTime += 49;
                }
                EventTextTime++;
            }

            // Set on every frame, whatever the mode.
            DebugCode = 10000;

            if (ModeForm == 26)
            {
                // Runs once, on the first frame. Each of the 8 cells, indexed as [i % 4][i / 4],
                // is clamped so that the current value plus the change stays within 0 to 999. For
                // example, 990 with +20 becomes +9, and 5 with -10 becomes -5.
                if (FormTime == 1)
                {
                    for (i = 0; i < 8; i++)
                    {
                        if (NinkiHenka[i % 4][i / 4] + ZyuminNinki[HumanZyumin[HumanIndex]][i % 4][i / 4] > 999)
                        {
                            NinkiHenka[i % 4][i / 4] = 999 - ZyuminNinki[HumanZyumin[HumanIndex]][i % 4][i / 4];
                        }
                        if (NinkiHenka[i % 4][i / 4] + ZyuminNinki[HumanZyumin[HumanIndex]][i % 4][i / 4] < 0)
                        {
                            NinkiHenka[i % 4][i / 4] = -ZyuminNinki[HumanZyumin[HumanIndex]][i % 4][i / 4];
                        }
                    }

                    kurituValue = 0;
                    // The total uses the clamped changes, and a total of zero counts as a gain for
                    // the sound choice.
                    for (i = 0; i < 8; i++)
                    {
                        kurituValue += NinkiHenka[i % 4][i / 4];
                    }

                    // Play a sound depending on whether the total change is positive or negative
                    if (kurituValue >= 0)
                    {
                        SoundPlay(1, 0);
                    }
                    else
                    {
                        SoundPlay(1, 6);
                    }
                }
                // True once FormTime exceeds 58, so the screen unloads on frame 59.
                if (18 - (FormTime - 40) < 0)
                {
                    FormUnload = 1;
                }
            }

            if (ModeForm == 33)
            {
                // Defaults that apply on every frame, and the timed phases below override them. In
                // stage 0 the idle pose also shows during frames 180 to 189 and 231 to 234.
                TAnime = 3;
                TSmile = 0;

                if (FormX == 0)
                {
                    // Falling anime
                    if (FormTime >= 60 && FormTime < 95)
                    {
                        TAnime = 22;
                        TSmile = 2;
                    }

                    // Fall waiting anime
                    if (FormTime >= 95 && FormTime < 160)
                    {
                        // Switches between poses 22 and 23 every 5 frames.
                        if (FormTime / 5 % 2 == 0)
                        {
                            TAnime = 22;
                        }
                        else
                        {
                            TAnime = 23;
                        }
                        TSmile = 2;
                    }

                    // Get up anime
                    if (FormTime >= 160 && FormTime < 180)
                    {
                        TAnime = 22;
                        TSmile = 2;
                    }

                    // Walk
                    if (FormTime >= 190 && FormTime <= 230)
                    {
                        // WalkAnime advances every 4 frames, while X moves linearly from 110 to 40
                        // and Y from 118 to 130 over 40 frames; frame 210 gives X 75 and Y 124.
                        // The last position is kept after frame 230.
                        TAnime = 6 + WalkAnime[FormTime / 4 % 4];
                        HumanDexX[0] = 110 - 70 * (FormTime - 190) / 40;
                        HumanDexY[0] = 118 - (-12 * (FormTime - 190) / 40);
                    }

                    // Transition
                    if (FormTime >= 235)
                    {
                        // Stage 1 starts counting from 1 on the next frame, since its block is an
                        // else-if and is skipped for the rest of this one.
                        FormX = 1;
                        FormTime = 0;
                    }
                }

                else if (FormX == 1)
                {
                    // Holds pose 3 for frames 1 to 9, then smiles; pose 22 shows only in frames 20
                    // to 29, 40 to 49 and 60 to 69, because frames 10 to 19, 30 to 39 and 50 to 59
                    // keep the default pose 3.
                    if (FormTime < 10)
                    {
                        TAnime = 3;
                    }
                    else
                    {
                        TSmile = 2;
                        if (FormTime / 10 % 2 == 0)
                        {
                            TAnime = 22;
                        }
                    }
                    // The stage ends with unloading at frame 70.
                    if (FormTime >= 70)
                    {
                        FormUnload = 1;
                    }
                }

                else if (FormX == 2)
                {
                    // Nothing in this method leaves stage 2 or unloads it; it blinks pose 24 every
                    // 10 frames until FormX is changed elsewhere.
                    TSmile = 2;
                    if (FormTime / 10 % 2 == 0)
                    {
                        TAnime = 24;
                    }
                }
            }

            if (ModeForm == 36)
            {
                int framenum = 3, smilenum = 0;

                if (FormX == 0)
                {
                    // Fall anime
                    for (i = 0; i < 2; i++)
                    {
                        if (FormTime / 5 % 2 == 0)
                        {
                            HumanDexAnime[i] = 22;
                        }
                        else
                        {
                            HumanDexAnime[i] = 23;
                        }
                    }

                    // Over frames 60 to 109 the two performers close in by 50 units each, then
                    // performer 1 is placed at 250 from frame 110 on.
                    if (FormTime >= 60 && FormTime < 110)
                    {
                        HumanDexX[0]++;
                        HumanDexX[1]--;
                    }
                    if (FormTime >= 110)
                    {
                        HumanDexX[1] = 250;
                    }

                    // Walk
                    if (FormTime >= 150 && FormTime <= 190)
                    {
                        // Same walk as mode 33, shifted to start at frame 150: X goes from 110 to
                        // 40 and Y from 118 to 130 in 40 frames.
                        HumanDexAnime[0] = 6 + WalkAnime[FormTime / 4 % 4];
                        HumanDexX[0] = 110 - 70 * (FormTime - 150) / 40;
                        HumanDexY[0] = 118 - (-12 * (FormTime - 150) / 40);
                    }

                    // Transition
                    if (FormTime == 190)
                    {
                        // An exact match, so the stage change happens on the same frame as the
                        // final walk step.
                        FormX = 1;
                        FormTime = 0;
                    }
                }

                else if (FormX == 1)
                {
                    if (FormTime < 10)
                    {
                        HumanDexAnime[0] = 3;
                    }
                    else
                    {
                        // Counts from the start of the blinking, so poses 22 and 3 each hold for
                        // 10 frames, starting with pose 22 at frame 10.
                        i = FormTime - 10;
                        smilenum = 2;
                        if (i / 10 % 2 == 0)
                        {
                            HumanDexAnime[0] = 22;
                        }
                        else
                        {
                            HumanDexAnime[0] = 3;
                        }
                    }

                    // Exact match: the screen unloads on frame 70 only if FormTime passes through
                    // that value.
                    if (FormTime == 70)
                    {
                        FormUnload = 1;
                    }
                }

                else if (FormX == 2)
                {
                    // As in mode 33, this stage has no exit here and blinks pose 24 against pose
                    // 3.
                    smilenum = 2;
                    if (FormTime / 10 % 2 == 0)
                    {
                        HumanDexAnime[0] = 24;
                    }
                    else
                    {
                        HumanDexAnime[0] = 3;
                    }
                }
            }

            if (ModeForm == 80)
            {
                // Picks the goods from List in rows of six, so FormX 1 with GoodsIndex 2 reads
                // List[8].
                int goodsNumber = List[FormX * 6 + GoodsIndex];
                if (FormTime == 1)
                {
                    // Uses the same clamp as mode 26, measured against the goods table instead of
                    // the performer's current popularity.
                    for (i = 0; i < 8; i++)
                    {
                        if (NinkiHenka[i % 4][i / 4] + GoodsNinki[goodsNumber][i % 4][i / 4] > 999)
                        {
                            NinkiHenka[i % 4][i / 4] = 999 - GoodsNinki[goodsNumber][i % 4][i / 4];
                        }
                        if (NinkiHenka[i % 4][i / 4] + GoodsNinki[goodsNumber][i % 4][i / 4] < 0)
                        {
                            NinkiHenka[i % 4][i / 4] = -GoodsNinki[goodsNumber][i % 4][i / 4];
                        }
                    }
                    kurituValue = 0;
                    for (i = 0; i < 8; i++)
                    {
                        kurituValue += NinkiHenka[i % 4][i / 4];
                    }

                    // A zero total counts as a gain; a loss plays sound 12 here instead of 6.
                    if (kurituValue >= 0)
                    {
                        SoundPlay(1, 0);
                    }
                    else
                    {
                        SoundPlay(1, 12);
                    }
                }
                // True once FormTime exceeds 58, as in mode 26, so the screen unloads on frame 59.
                if (18 - (FormTime - 40) < 0)
                {
                    FormUnload = 1;
                }
            }

            if (ModeForm == 31)
            {
                if (FormX == 0)
                {
                    // If the Idol is using an item
                    if (FormTime == 1 && HumanFire[HumanIndex] > 0)
                    {
                        SceneFukiTime = 20;
                        SceneFukiIndex = 13;
                    }
                    // Stage 0 lasts until FormTime reaches 20, then the action stage starts
                    // counting from 0.
                    if (FormTime == 20)
                    {
                        FormX = 1;
                        FormTime = 0;
                    }
                }

                if (FormX == 1)
                {
                    // Play the action and emit notes at fixed frames
                    if (ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 4) == 1)
                    {
                        HumanPlayTime[HumanIndex] = 0;
                        if (HumanPlayMode[HumanIndex] == 0)
                        {
                            HumanPlayMode[HumanIndex] = 1;
                            HumanPlayNow[HumanIndex] = 1;
                        }
                        else if (HumanPlayMode[HumanIndex] == 1)
                        {
                            HumanPlayMode[HumanIndex] = 2;
                            HumanPlayNow[HumanIndex] = 1;
                        }
                        else if (HumanPlayMode[HumanIndex] == 2)
                        {
                            FormX = 2;
                            FormTime = 0;
                            HumanPlayMode[HumanIndex] = 0;
                            HumanPlayNow[HumanIndex] = 0;
                            CallHumanFireOff(HumanIndex);
                        }
                    }
                    // Notes are emitted at action frames 1, 19, 21, 46 and 54, offset by
                    // ActionPlay's values for selectors 0 and 1. The time was just reset to 0 on
                    // completion, so the next emission comes on frame 1 of the new action.
                    if (HumanPlayTime[HumanIndex] == 1 || HumanPlayTime[HumanIndex] == 19 || HumanPlayTime[HumanIndex] == 21 || HumanPlayTime[HumanIndex] == 46 || HumanPlayTime[HumanIndex] == 54)
                    {
                        AddOnpu(56 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 0) + 4, 142 + ActionPlay(HumanPlayNow[HumanIndex], HumanPlayTime[HumanIndex], 1) - 10, -8 + 17 * Rndm(2) - 2 + (Rndm(3) * 2), -30, Rndm(4), 25);
                    }
                    HumanPlayTime[HumanIndex]++;
                }

                // Audience excitement meter
                if (FormX == 2)
                {
                    // The meter starts 10 to 12 frames into the stage and steps while below
                    // AudiPointMax.
                    if (FormTime >= 10 + Rndm(3) && AudiPointNow < AudiPointMax)
                    {
                        uaa = 0;
                        if (AudiPointNow <= 10)
                        {
                            // Up to 10 points, the draw range is 25 minus the frames since the
                            // last step, minus 120 percent of the points still missing. With max
                            // 8, now 3 and 5 frames elapsed, that is 25 - 5 - 6 = 14. As time
                            // passes the range shrinks, and once it falls below 1 the step happens
                            // on that frame.
                            if ((FormTime - AudiPointZenkaiTime) >= 0 && (25 - (FormTime - AudiPointZenkaiTime) - ((AudiPointMax - AudiPointNow) * 120 / 100)) >= 1)
                            {
                                if (Rndm(25 - (FormTime - AudiPointZenkaiTime) - ((AudiPointMax - AudiPointNow) * 120 / 100)) == 0)
                                {
                                    uaa = 1;
                                }
                            }
                            else if ((FormTime - AudiPointZenkaiTime) >= 0)
                            {
                                uaa = 1;
                            }
                        }
                        else if (AudiPointNow >= 11 && (FormTime - AudiPointZenkaiTime) >= 5)
                        {
                            uaa = 1;
                        }
                        if (uaa == 1)
                        {
                            AudiPointNow++;
                            SoundPlay(1, 3);
                            AudiPointZenkaiTime = FormTime;
                            if (AudiPointNow == 10)
                            {
                                // Reaching exactly 10 pushes the last-step time 25 frames ahead,
                                // so the elapsed time is negative and neither branch above can
                                // step; the meter pauses for 25 frames.
                                AudiPointZenkaiTime = AudiPointZenkaiTime + 25;
                            }
                        }
                    }

                    // Finish
                    if (((AudiPointNow <= 10 && AudiPointNow >= AudiPointMax) && ((AudiPointZenkaiTime + 35) <= FormTime)) || ((AudiPointNow >= 11 && AudiPointNow >= AudiPointMax) && ((AudiPointZenkaiTime + 5) <= FormTime)))
                    {
                        // The meter reached its maximum, and 35 frames have passed since its last
                        // step at 10 points or less, or 5 frames above 10. The assignment clamps
                        // any overshoot, and a result above 10 plays sound 1 instead of 2.
                        AudiPointNow = AudiPointMax;
                        FormTime = 0;
                        FormX = 3;
                        if (AudiPointNow >= 11)
                        {
                            SoundPlay(1, 1);
                        }
                        else
                        {
                            SoundPlay(1, 2);
                        }
                    }
                }
                // FormTime was just reset when stage 3 began, so the result holds for 60 frames
                // before unloading.
                if (FormX == 3 && FormTime >= 60)
                {
                    FormUnload = 1;
                }
            }

            // Fan service text for Live
            if (ModeForm == 83 && serviceEffect == 1)
            {
                // frame2_ rises by 2 per frame while the effect is on, and PosY follows it only
                // while frame_, which the venue walk below advances, is between 10 and 20.
                frame2_ += 2;
                if (frame_ >= 10 && frame_ <= 20) PosY = frame2_ - 20;

                int parameterValue = 0;
                string parameterString = string.Empty;

                switch (serviceType)
                {
                    case 0:
                    case 1:
                    case 2:
                        // Turns the value into a table index: below 9 it is value / 3, and from 9
                        // on it is value / 3 - 1. So 5 gives 1, 8 and 9 both give 2, and 12 gives
                        // 3.
                        parameterValue = serviceVal >= 9 ? serviceVal / 3 - 1 : serviceVal / 3;
                        parameterString = LT("<0> <1>アップ", serviceTypeStr[serviceType] + "\t" + serviceUpStr[parameterValue]);
                        break;
                    case 3:
                        parameterValue = serviceVal;
                        // Type 3 shows the raw value as a percentage; any type outside 0 to 3
                        // leaves the text empty.
                        parameterString = LT("<0> +<1>％", serviceTypeStr[serviceType] + "\t" + parameterValue);
                        break;
                }

                // Rewritten on every frame while the effect is on.
                FanService = parameterString;
            }

            if (ModeForm == 62 || ModeForm == 83)
            {
                int TsurBL = 0;
                SceneTime++;

                // Advances only once other code has made it positive.
                if (SceneTimeNow > 0)
                {
                    SceneTimeNow++;
                }

                // Scene start
                if (SceneTime == 1 && SceneMode == 8)
                {
                    // Builds the caption once, at scene start. Record points 10 and 11 use the
                    // record name as it is, any other point wraps the name, and mode 83 replaces
                    // the whole text.
                    SceneStringTime = -1;
                    SceneStringMode = 0;
                    text = string.Empty;
                    if (RecordPoint[RecordIndex] == 10 || RecordPoint[RecordIndex] == 11)
                    {
                        text = text + RecordName[RecordIndex] + string.Empty;
                    }
                    else
                    {
                        text += LT("<0>音楽賞の", RecordName[RecordIndex]);
                    }
                    text += LT("|発表会場へ入ります");

                    // Text shown when entering a live venue
                    if (ModeForm == 83)
                    {
                        text = LT("ライブ会場へ入ります");
                    }

                    SceneStringMemo = text;
                    HumanSceneMax = 0;
                    // Each slot marked with LiveHumanZisya gets a performer at X (220 + n * 40) *
                    // 10, so 2200, 2600, 3000 and 3400. The target equals the start, so the first
                    // move step counts as an arrival and sets the route. Mode 83 places only
                    // ZyuminIndex's graphic and stops after the first slot.
                    for (i = 0; i < 4; i++)
                    {
                        if (LiveHumanZisya[i] == 1 || ModeForm == 83)
                        {
                            HumanSceneX[HumanSceneMax] = (220 + (HumanSceneMax * 40)) * 10;
                            HumanSceneY[HumanSceneMax] = 1320;
                            HumanScenePX[HumanSceneMax] = HumanSceneX[HumanSceneMax];
                            HumanScenePY[HumanSceneMax] = HumanSceneY[HumanSceneMax];
                            if (ModeForm == 83)
                            {
                                HumanSceneGraph[HumanSceneMax] = ZyuminGraph[ZyuminIndex];
                            }
                            else
                            {
                                HumanSceneGraph[HumanSceneMax] = ZyuminGraph[LiveHumanZyumin[i]];
                            }
                            HumanSceneWalk[HumanSceneMax] = 0;
                            HumanSceneMax++;
                            if (ModeForm == 83) break;
                        }
                    }
                }

                if (SceneStringTime > 0)
                {
                    SceneStringTime--;
                }

                for (i = 0; i < HumanSceneMax; i++)
                {
                    TsurBL = 0;

                    // If it's not moving, move
                    if (HumanSceneMode[i] == 0)
                    {
                        HumanSceneMode[i] = 1;
                        HumanSceneTime[i] = 0;
                    }
                    HumanSceneTime[i]++;

                    // Move speed
                    if (SceneMode == 8)
                    {
                        // Reapplied on every frame, so the step uses speed 6 even though the step
                        // itself sets the speed to 8 afterwards.
                        HumanSceneSpeed[i] = 6;
                        HumanSceneDirecAnime[i] = 4;
                    }

                    // The speech timer counts down, and on reaching 0 it clears the balloon mode
                    // and offset.
                    if (HumanSceneFukiTime[i] > 0)
                    {
                        HumanSceneFukiTime[i]--;
                        if (HumanSceneFukiTime[i] == 0)
                        {
                            HumanSceneFukiMode[i] = 0;
                            HumanSceneFukiPlus[i] = 0;
                        }
                    }

                    // Arrived at the target point
                    int ky = 0;
                    // Within 30 units by Distan, the performer snaps onto the target and takes the
                    // next waypoint: from mode 1 to (1120, 1320), then from mode 2 to (-200,
                    // 1320). Mode 3 has no further target.
                    if (Distan(HumanSceneX[i], HumanSceneY[i], HumanScenePX[i], HumanScenePY[i]) <= 30)
                    {
                        HumanSceneX[i] = HumanScenePX[i];
                        HumanSceneY[i] = HumanScenePY[i];

                        if (SceneMode == 8)
                        {
                            // If she arrived in the middle, move to the second stop
                            if (HumanSceneMode[i] == 1)
                            {
                                HumanSceneMode[i] = 2;
                                HumanScenePX[i] = 1120;
                                HumanScenePY[i] = 1320;
                            }

                            // If she arrives at the second stop, move off screen
                            else if (HumanSceneMode[i] == 2)
                            {
                                HumanSceneMode[i] = 3;
                                HumanScenePX[i] = -200;
                                HumanScenePY[i] = 1320;
                            }
                        }
                    }

                    // Walk towards the target point
                    else if (HumanSceneSpeed[i] > 0)
                    {
                        ky = 1;
                        if (ky == 1)
                        {
                            // Measures the gap between the stored heading and direc going either
                            // way round, so 350 and 10 give 20. It turns by a third of that gap,
                            // capped at HumanRange, and wraps the result into -90 to 269.
                            int direc = Atan2(HumanSceneX[i], HumanSceneY[i], HumanScenePX[i], HumanScenePY[i]);
                            int daridousu = (HumanSceneDegree[i] + 360) % 360;
                            int narabidousu = (direc + 360) % 360;
                            int sa = 0;
                            if (daridousu < narabidousu)
                            {
                                daridousu += 360;
                                sa = daridousu - narabidousu;
                            }
                            if (daridousu > narabidousu)
                            {
                                narabidousu += 360;
                                sa = narabidousu - daridousu;
                            }
                            int ws1 = 0;
                            int daridna = HumanSceneDegree[i];
                            int unw = 0;
                            if (sa < 180)
                            {
                                ws1 = (sa / 3);
                                if (ws1 >= HumanRange)
                                {
                                    ws1 = HumanRange;

                                }
                                daridna += ws1;
                            }
                            else
                            {
                                ws1 = ((360 - sa) / 3);
                                if (ws1 >= HumanRange)
                                {
                                    ws1 = HumanRange;
                                }
                                unw = -ws1;
                            }
                            daridna += unw;
                            if (daridna < -90)
                            {
                                daridna += 360;
                            }
                            else if (daridna >= 270)
                            {
                                daridna -= 360;
                            }
                            // The heading used for this step is direc itself, normalised to 0 to
                            // 359.
                            HumanSceneDegree[i] = direc;
                            HumanSceneDegree[i] = (HumanSceneDegree[i] + 360) % 360;
                            // The tables have 240 entries, 1.5 degrees each, after a 90-degree
                            // offset; heading 180 reads index 630 * 2 / 3 % 240 = 180. Each step
                            // is the table value scaled by speed / 100.
                            int Nusasuna = sintbl[((HumanSceneDegree[i] + 90 + 360) * 2 / 3) % 240] * HumanSceneSpeed[i] / 100;
                            int Udopuri = costbl[((HumanSceneDegree[i] + 90 + 360) * 2 / 3) % 240] * HumanSceneSpeed[i] / 100;
                            // Snaps the horizontal step: 10 to 14 becomes 10, 15 to 24 becomes 20,
                            // and the same for negatives, so the step is a whole screen unit in
                            // these ranges.
                            if (Nusasuna >= 10 && Nusasuna < 15) Nusasuna = 10;
                            if (Nusasuna >= 15 && Nusasuna < 25) Nusasuna = 20;
                            if (Nusasuna > -15 && Nusasuna <= -10) Nusasuna = -10;
                            if (Nusasuna > -25 && Nusasuna <= -15) Nusasuna = -20;
                            // In mode 83 the performer stops moving horizontally at screen X 120
                            // or less while frame_ counts up past 35, which gives the fan-service
                            // pause.
                            if ((HumanSceneX[i] / 10) <= 120 && frame_ <= 35 && (ModeForm == 83))
                            {
                                frame_++;
                            }
                            else
                            {
                                HumanSceneX[i] += Nusasuna;
                            }
                            HumanSceneY[i] += Udopuri;
                            HumanSceneSpeed[i] = 8;

                            // Scene mode 8 sets direction 4 on every frame, so the animation uses
                            // heading 225: (360 - 225 + 90) % 360 / 90 * 3 = 6 selects the walk
                            // row. The value is cleared after this step, and the next frame
                            // recomputes the heading from Atan2.
                            if (HumanSceneDirecAnime[i] == 1)
                            {
                                HumanSceneDegree[i] = 135;
                            }
                            else if (HumanSceneDirecAnime[i] == 2)
                            {
                                HumanSceneDegree[i] = 45;
                            }
                            else if (HumanSceneDirecAnime[i] == 3)
                            {
                                HumanSceneDegree[i] = 315;
                            }
                            else if (HumanSceneDirecAnime[i] == 4)
                            {
                                HumanSceneDegree[i] = 225;
                            }
                            if ((HumanSceneX[i] / 10) <= 120 && frame_ <= 35 && (ModeForm == 83))
                            {
                                // Live fan service animation
                                serviceEffect = 1;

                                // Poses change every 3 frames of the pause, and
                                // serviceEffectSelect is called once, at frame_ 2. Setting
                                // serviceEffect lets the fan-service text block run on the
                                // following frames.
                                if (frame_ == 2) { HumanSceneAnime[i] = 9; serviceEffectSelect(); }
                                else if (frame_ == 5) HumanSceneAnime[i] = 0;
                                else if (frame_ == 8) HumanSceneAnime[i] = 3;
                                else if (frame_ == 11) HumanSceneAnime[i] = 6;
                                else if (frame_ == 14) HumanSceneAnime[i] = 9;
                                else if (frame_ == 17) HumanSceneAnime[i] = 0;
                                else if (frame_ == 20) HumanSceneAnime[i] = 19;

                            }
                            else if (TsurBL == 0)
                            {
                                // The walk counter cycles 0 to 15, so each of the four WalkAnime
                                // entries holds for 4 frames.
                                HumanSceneWalk[i]++;
                                if (HumanSceneWalk[i] >= 16)
                                {
                                    HumanSceneWalk[i] = 0;
                                }
                                HumanSceneAnime[i] = WalkAnime[HumanSceneWalk[i] / 4] + ((360 - HumanSceneDegree[i] + 90) % 360 / 90 * 3);
                            }
                            HumanSceneDirecAnime[i] = 0;
                        }
                    }
                }

                // Number of idols still on screen
                int gameArena = 0; 
                // Counts performers whose screen X is within 0 to 220; the first one starts at 220
                // and so counts from the start.
                for (i = 0; i < HumanSceneMax; i++)
                {
                    if (HumanSceneX[i] / 10 >= 0 && HumanSceneX[i] / 10 <= 220)
                    {
                        gameArena++;
                    }
                }

                // 終了
                if (SceneMode == 8 && gameArena == 0 && FormTime >= 75)
                {
                    // Unloads only when every performer has walked off screen and at least 75
                    // frames have passed.
                    FormUnload = 1;
                }
            }
            // Runs on every frame after all the mode blocks, so notes added during this frame are
            // included.
            OnpuAnime();
            return;
        }
    }
}
