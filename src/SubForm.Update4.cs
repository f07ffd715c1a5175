/*
 * Runs one input step for the sub-form screens numbered 37 to 52, picking a block by the current
 * ModeForm value; every exit returns true. Each block reads repeated arrow keys to move the shared
 * cursor fields (StatusX, StatusY, FormX, FormY), then treats KEY_SOFT_1 as back and KEY_SOFT_2 as
 * confirm. Confirm handlers change game state held in the class's parallel arrays, queue dialogue
 * through AddKaiwa, and switch screens by assigning ModeForm, often calling SaveForm before
 * leaving a screen and LoadForm when switching to one. Because the cursor fields are shared, a
 * handler that switches screens clears or sets them for the next one. Most blocks return at once;
 * modes 47 and 49 fall through to the later tests, none of which match the modes they can switch
 * to.
 */
using System;
using System.Collections.Generic;
using model;

namespace form
{
    public partial class SubForm	: MyFormBase
    {
		/// <summary>シーン4処理</summary>
		public bool Update4()
		{
            // *************************************************************
            // *** アリーナ選択*************
            // *************************************************************

            if (ModeForm == 37)
            {
                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    // Moving right cycles the arena cursor through ListMax entries and wraps from
                    // the last back to 0; with ListMax 4, index 3 becomes 4, exceeds 3 and resets
                    // to 0.
                    StatusX++;
                    if (StatusX > (sbyte)(ListMax - 1))
                    {
                        StatusX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    // Moving left wraps the other way, from 0 to the last entry at ListMax - 1.
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = (sbyte)(ListMax - 1);
                    }
                }
                // Mode 37 only moves the cursor; neither soft key is handled in this block.
                return true;
            }
            // *************************************************************
            // *** メンバー紹介*************
            // *************************************************************

            if (ModeForm == 38)
            {
                // 上
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_UP))
                {
                    // FormY scrolls the member page and is clamped at both ends rather than
                    // wrapped.
                    FormY--;
                    if (FormY < 0)
                    {
                        FormY = 0;
                    }
                }
                // 下
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_DOWN))
                {
                    FormY++;
                    // The lowest scroll position grows by one step per six titles, plus two fixed
                    // steps, so SyogoListMax 13 allows FormY from 0 to 4.
                    if (FormY > 2 + SyogoListMax / 6)
                    {
                        FormY = 2 + SyogoListMax / 6;
                    }
                }
                
                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    // StatusX picks the partner from ZyuminList and wraps across ZyuminListMax
                    // entries in both directions.
                    StatusX++;
                    if (StatusX > ZyuminListMax - 1)
                    {
                        StatusX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = ZyuminListMax - 1;
                    }
                }

                // 決定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                    // The back key depends on FormPageNow: page 0 switches to mode 64 and calls
                    // LoadForm for it, while page 1 ignores the press.
                    if (FormPageNow == 0)
                    {
                        ModeForm = 64;
                        LoadForm(ModeForm);
                    }
                    else if (FormPageNow == 1)
                    {
                    }
                }

                // 確定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2))
                {
                    // 決定ボタン
                    if (FormPageNow == 1)
                    {
                        // 現在の歌手を記録
                        ZyuminIndex = HumanZyumin[ArtistHuman[ArtistIndex]];
                        // 現在の歌手の人間データ
                        HumanIndex = ZyuminHuman[ZyuminIndex];
                        // キャラ登録
                        HumanDexX[0] = 60;
                        // Slot 0 of the HumanDex arrays holds the current singer at (60,118) and
                        // slot 1 the partner at (160,118); the inheritance below copies from slot
                        // 1 into slot 0, so both slots must be filled before it runs.
                        HumanDexY[0] = 118;
                        HumanDexZyumin[0] = ZyuminIndex;
                        HumanDexSmile[0] = 0;
                        HumanDexX[1] = 160;
                        HumanDexY[1] = 118;
                        // The partner is the entry under the cursor, ZyuminList[StatusX], so the
                        // cursor position chosen on this screen decides whose titles and
                        // popularity are copied.
                        HumanDexZyumin[1] = ZyuminList[StatusX];
                        HumanDexSmile[1] = 0;
                        // フォーム用変数
                        FormX = 0;
                        FormTime = 0;
                        
                        // 半分はマスター引き継ぎ
                        int[] check = new int[SyogoEnabled.Length];
                        // TList collects every title index whose level for the partner is 6 or
                        // more, the mastered titles that may be copied at full level.
                        TListMax = 0;
                        for (int i = 0; i < SyogoMax; i++)
                        {
                            if (ZyuminSyogoLevel[HumanDexZyumin[1]][i] >= 6)
                            {
                                TList[TListMax++] = i;
                            }
                        }
                        // Half of the mastered titles, rounded down, get marked in check: five
                        // mastered titles mark two, while zero or one marks none, so every copied
                        // title then loses a level.
                        if (TListMax / 2 > 0)
                        {
                            for (int i = 0; i < TListMax / 2; i++)
                            {
                                // Each pass rebuilds the list of still-unmarked mastered titles
                                // and marks one at Rndm(n), so no title is marked twice; check and
                                // list are sized by SyogoEnabled.Length while the loops run to
                                // SyogoMax, so SyogoMax must not exceed that length.
                                int n = 0;
                                int[] list = new int[SyogoEnabled.Length];
                                for (int j = 0; j < SyogoMax; j++)
                                {
                                    if (check[j] == 0 && ZyuminSyogoLevel[HumanDexZyumin[1]][j] >= 6)
                                    {
                                        list[n++] = j;
                                    }
                                }
                                if (n > 0)
                                {
                                    check[list[Rndm(n)]] = 1;
                                }
                            }
                        }
                        // Only titles above level 2 for the partner are written: marked ones at
                        // the partner's level, the rest one level lower; titles at level 2 or
                        // below keep the singer's own value. Partner levels 6, 6, 4, 2 with the
                        // first marked give 6, 5, 3 and the old value.
                        for (int i = 0; i < SyogoMax; i++)
                        {
                            if (ZyuminSyogoLevel[HumanDexZyumin[1]][i] > 2)
                            {
                                if (check[i] == 1)
                                {
                                    ZyuminSyogoLevel[HumanDexZyumin[0]][i] = ZyuminSyogoLevel[HumanDexZyumin[1]][i];
                                }
                                else
                                {
                                    ZyuminSyogoLevel[HumanDexZyumin[0]][i] = ZyuminSyogoLevel[HumanDexZyumin[1]][i] - 1;
                                }
                            }
                        }
                        // 二軍はセンターの70%の知名度
                        for (int i = 0; i < 8; i++)
                        {
                            // The eight popularity values are ZyuminNinki[...][0..3][0..1], walked
                            // as i % 4 and i / 4; the singer gets 70% of the partner's value by
                            // integer division, so 105 becomes 735 / 10 = 73.
                            ZyuminNinki[HumanDexZyumin[0]][i % 4][i / 4] = (short)(ZyuminNinki[HumanDexZyumin[1]][i % 4][i / 4] * 7 / 10);
                        }
                        int n8 = 0;
                        for (int i = 0; i < 8; i++)
                        {
                            n8 += ZyuminNinki[HumanDexZyumin[0]][i % 4][i / 4];
                        }
                        // 画面遷移
                        ModeForm = 36;
                    }
                }
                // Mode 38 ends here for every key combination, including a confirm that switched
                // ModeForm to 36.
                return true;
            }

            // *************************************************************
            // *** 出張選択*************
            // *************************************************************

            if (ModeForm == 39)
            {
                // 上
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_UP))
                {
                    // StatusY is the row within a page of six jobs and wraps between 0 and 5.
                    StatusY--;
                    if (StatusY < 0)
                    {
                        StatusY = 5;
                    }
                }
                // 下
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_DOWN))
                {
                    StatusY++;
                    if (StatusY > 5)
                    {
                        StatusY = 0;
                    }
                }
                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    // FormX is the page number and (ListMax - 1) / 6 the last page, so 14 jobs
                    // give pages 0 to 2 and moving right from page 2 wraps to page 0.
                    FormX++;
                    if (FormX > (ListMax - 1) / 6)
                    {
                        FormX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    FormX--;
                    if (FormX < 0)
                    {
                        FormX = (ListMax - 1) / 6;
                    }
                }
                
                // 決定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                    // Back returns to mode 3 and calls LoadForm for it.
                    ModeForm = 3;
                    LoadForm(ModeForm);
                }

                // 確定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2))
                {
                    // The flat index FormX * 6 + StatusY can point past the end on a partly filled
                    // last page, and the confirm is then ignored; with 14 jobs, page 2 row 3 gives
                    // 15, which is out of range.
                    if (FormX * 6 + StatusY < ListMax)
                    {
                        // 営業選択
                        EigyoIndex = List[FormX * 6 + StatusY];
                        // When the singer's current energy is below the job's cost, only a message
                        // in the singer's name is queued and no state changes.
                        if (HumanKiryokuNow[HumanIndex] < EigyoKiryoku[EigyoIndex])
                        {
                            AddKaiwa(LT("ちょっと気力がわかないんです…少し休ませて下さい。"), ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                        }
                        else
                        {
                            // Only positive remaining counts are decremented; a count of -1, as
                            // mode 43 sets for the EigyoPointIndex jobs, is never reduced and,
                            // being nonzero, stays in the rebuilt list.
                            if (HumanEigyoMax[HumanIndex][EigyoIndex] > 0)
                            {
                                HumanEigyoMax[HumanIndex][EigyoIndex]--;
                            }
                            // 一ヶ月全部こなしていたら仕事リストから外す
                            if (HumanEigyoMax[HumanIndex][EigyoIndex] == 0)
                            {
                                // A job whose count has just reached 0 is dropped by rebuilding
                                // List from every job with a nonzero count.
                                ListMax = 0;
                                for (int i = 0; i < EigyoMax; i++)
                                {
                                    if (HumanEigyoMax[HumanIndex][i] != 0)
                                    {
                                        List[ListMax++] = i;
                                    }
                                }
                                // After the removal the cursor shifts up one row; from row 0 it
                                // goes to row 5 of the previous page, and on page 0 it stays on
                                // page 0 at row 5. Page 1 row 0 becomes page 0 row 5.
                                StatusY--;
                                if (StatusY < 0)
                                {
                                    StatusY = 5;
                                    FormX--;
                                    if (FormX < 0)
                                    {
                                        FormX = 0;
                                    }
                                }
                            }
                            // 遷移前に選択位置保存
                            SaveForm(ModeForm);
                            // 気力消費
                            HumanKiryokuNow[HumanIndex] -= EigyoKiryoku[EigyoIndex];
                            // Energy is reduced by the job's cost and floored at 1; the check
                            // above already requires energy at least equal to the cost, so the
                            // floor acts only when they are equal, as 10 - 10 gives 0, raised to
                            // 1.
                            if (HumanKiryokuNow[HumanIndex] < 1)
                            {
                                HumanKiryokuNow[HumanIndex] = 1;
                            }

                            // 会社用の変数
                            SceneKekka = 1;
                            // SceneKekka starts at 1 and SceneThemaIndex at -1, meaning no theme;
                            // the steps below may raise the result.
                            SceneThemaIndex = -1;
                            // テーマが可能なら選択する
                            TListMax = 0;
                            // A theme qualifies when its category equals the job's
                            // EigyoHakkenCate, its ThemaLevel is still 0, its ThemaEnabled is 2
                            // and the singer's level in the theme's required title reaches
                            // ThemaSyogoLv.
                            for (int i = 0; i < ThemaMax; i++)
                            {
                                if (EigyoHakkenCate[EigyoIndex] == ThemaCate[i])
                                {
                                    if (ThemaLevel[i] == 0)
                                    {
                                        if (ThemaEnabled[i] == 2)
                                        {
                                            if (ZyuminSyogoLevel[ZyuminIndex][ThemaSyogoIndex[i]] >= ThemaSyogoLv[i])
                                            {
                                                TList[TListMax++] = i;
                                            }
                                        }
                                    }
                                }
                            }
                            // 確率によりテーマが出現
                            if (TListMax > 0 && Rndm(3) <= 3)
                            {
                                // The drawn theme's level becomes 1, which removes it from the
                                // candidates of later jobs because only level 0 qualifies.
                                SceneThemaIndex = TList[Rndm(TListMax)];
                                ThemaLevel[SceneThemaIndex] = 1;
                                LogD(LT("テーマ発見 <0>", ThemaName[SceneThemaIndex]));
                            }

                            // 会社コンセプトの状態
                            SceneHakkenConcept = 0;
                            // テーマが発見できない状態だったら★に強化
                            if (SceneThemaIndex == -1)
                            {
                                // A concept upgrade is tried only when no theme was found and
                                // KaishaData is at most 30 plus 4 per HumanFire step, so the limit
                                // is 42 at HumanFire 3.
                                if (KaishaData <= 30 + HumanFire[HumanIndex] * 4)
                                {
                                    // With HumanFire above 0 the random gate is skipped; 2 +
                                    // Rndm(3) is kept for HumanFire 0 and any value above 4, while
                                    // steps 1 to 4 replace it with ranges starting at 2, 3, 4 and
                                    // 5.
                                    if (Rndm(10) <= 3 || HumanFire[HumanIndex] > 0)
                                    {
                                        SceneHakkenConcept = 2 + Rndm(3);
                                        if (HumanFire[HumanIndex] == 1)
                                        {
                                            SceneHakkenConcept = 2 + Rndm(2);
                                        }
                                        else if (HumanFire[HumanIndex] == 2)
                                        {
                                            SceneHakkenConcept = 3 + Rndm(2);
                                        }
                                        else if (HumanFire[HumanIndex] == 3)
                                        {
                                            SceneHakkenConcept = 4 + Rndm(3);
                                        }
                                        else if (HumanFire[HumanIndex] == 4)
                                        {
                                            SceneHakkenConcept = 5 + Rndm(3);
                                        }
                                    }
                                }
                            }
                            // The result follows a fixed priority: 4 for a concept, 3 for a theme,
                            // 2 on a random success, otherwise it stays 1.
                            if (SceneHakkenConcept > 0)
                            {
                                SceneKekka = 4;
                            }
                            else if (SceneThemaIndex >= 0)
                            {
                                SceneKekka = 3;
                            }
                            else if (Rndm(10) <= 2)
                            {
                                SceneKekka = 2;
                            }
                            // The base pay is always the job's EigyoHousyu; the bonus starts at 0
                            // and is filled only below.
                            SceneHousyu = EigyoHousyu[EigyoIndex];
                            SceneBonusHousyu = 0;
                            // 成功時か★MAXなら算出する
                            if (SceneKekka == 2 || HumanFire[HumanIndex] > 0)
                            {
                                // The bonus is computed for result 2 or any positive HumanFire: 0
                                // to 2 add the base pay once more, 3 doubles it, 4 triples it, so
                                // base 100 at HumanFire 4 gives 300; other values leave the bonus
                                // at 0.
                                if (HumanFire[HumanIndex] == 0 || HumanFire[HumanIndex] == 1 || HumanFire[HumanIndex] == 2)
                                {
                                    SceneBonusHousyu = EigyoHousyu[EigyoIndex];
                                }
                                else if (HumanFire[HumanIndex] == 3)
                                {
                                    SceneBonusHousyu = EigyoHousyu[EigyoIndex] * 2;
                                }
                                else if (HumanFire[HumanIndex] == 4)
                                {
                                    SceneBonusHousyu = EigyoHousyu[EigyoIndex] * 3;
                                }
                            }

                            // The job's fan gains and caps are passed in four groups, each two
                            // EigyoFanPlus values followed by the matching two EigyoFanMax values,
                            // for the index pairs 0-1, 2-3, 4-5 and 6-7.
                            CallNinkiUp(HumanIndex,
                                EigyoFanPlus[EigyoIndex][0],
                                EigyoFanPlus[EigyoIndex][1],
                                EigyoFanMax[EigyoIndex][0],
                                EigyoFanMax[EigyoIndex][1],
                                EigyoFanPlus[EigyoIndex][2],
                                EigyoFanPlus[EigyoIndex][3],
                                EigyoFanMax[EigyoIndex][2],
                                EigyoFanMax[EigyoIndex][3],
                                EigyoFanPlus[EigyoIndex][4],
                                EigyoFanPlus[EigyoIndex][5],
                                EigyoFanMax[EigyoIndex][4],
                                EigyoFanMax[EigyoIndex][5],
                                EigyoFanPlus[EigyoIndex][6],
                                EigyoFanPlus[EigyoIndex][7],
                                EigyoFanMax[EigyoIndex][6],
                                EigyoFanMax[EigyoIndex][7]
                                );
                            // The work scene's length comes from the job's EigyoTimeMax.
                            SceneTimeMax = EigyoTimeMax[EigyoIndex];
                            // 次の画面遷移前の設定
                            HumanPlayNow[HumanIndex] = 0;
                            // The singer's play state is cleared and OnpuTime set to 6 before the
                            // switch to mode 18, which starts from these values.
                            HumanPlayMode[HumanIndex] = 0;
                            HumanPlayTime[HumanIndex] = 0;
                            OnpuTime = 6;
                            // ★MAXなら昇天フキ出し
                            if (HumanFire[HumanIndex] > 0)
                            {
                                // A positive HumanFire shows balloon 13 for 30 on the work screen.
                                SceneFukiTime = 30;
                                SceneFukiIndex = 13;
                            }
                            // フォーム用変数
                            FormX = 0;
                            // The form counters are zeroed and mode 18 is entered without
                            // LoadForm, so it begins from these cleared values.
                            FormTime = 0;
                            FormTime2 = 0;
                            // 仕事画面に遷移
                            ModeForm = 18;
                        }
                    }
                }
                // Mode 39 ends here whether or not a job was started.
                return true;
            }
            // *************************************************************
            // *** テーマ表示*************
            // *************************************************************

            if (ModeForm == 40)
            {
                // 確定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2) && FormUnload == 1)
                {
                    // The message is built only while FormUnload is 1; clearing it means a further
                    // press does nothing until FormUnload is set to 1 again.
                    FormUnload = 0;
                    // テーマ表示
                    String et = string.Empty;
                    // Level 1 in the singer's current title ZyuminSyogoIndex is worded as a new
                    // choice and any other level as a change of path; SyogoName[title][5] is the
                    // level 6 name, since names are indexed by level - 1.
                    if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] == 1)
                    {
                        et = LT("『<0>』への道を目指すことにしました。", SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5]);
                    }
                    else
                    {
                        et = LT("目指す道を、|『<0>』への道に変更しました。", SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5]);
                    }
                    // The second part depends on the level: 1 names the level 1 title, 6 says the
                    // path is already mastered, and other levels show the level and its name, with
                    // extra wording at level 5.
                    if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] == 1)
                    {
                        et += LT("/まずは、|Lv.1「<0>」からスタートのようです。頑張ってこの道を極めていきましょう!!", SyogoName[ZyuminSyogoIndex[ZyuminIndex]][ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] - 1]);
                    }
                    else if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] == 6)
                    {
                        et += LT("/すでにこの道は極めていますが、一応さらに頑張ってみましょう。");
                    }
                    else
                    {
                        // The level number and its name are passed to LT as one string joined by a
                        // tab, for the placeholders 0 and 1.
                        et += LT("/現在は、Lv.<0>「<1>」です。", ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] + "\t" + SyogoName[ZyuminSyogoIndex[ZyuminIndex]][ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] - 1]);
                        if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] == 5)
                        {
                            et += LT("あと一歩でマスターできそうですね!!");
                        }
                        else
                        {
                            et += LT("早くこの道を極められるよう頑張りましょう!!");
                        }
                    }
                    // HelpTalk[14] moves from 1 to 2, so the hint about stored concept points is
                    // appended only the first time.
                    if (HelpTalk[14] == 1)
                    {
                        HelpTalk[14] = 2;
                        et += LT("/なお今まで新曲時に割振ったコンセプトポイントは歌手に蓄積されています。/もしかするとこの後すぐに目指す道が進むかもしれませんよ。");
                    }
                    // The whole message goes out as a single AddKaiwa call with target 0.
                    AddKaiwa(et, 0);
                }
                // Mode 40 handles only the confirm key and ends here.
                return true;
            }
            // *************************************************************
            // *** お仕事完了*************
            // *************************************************************

            if (ModeForm == 41)
            {
                // 上
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_UP))
                {
                    // Adding 3 before taking % 3 keeps the result non-negative, so moving up from
                    // row 0 gives row 2.
                    FormY = (FormY - 1 + 3) % 3;
                }
                // 下
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_DOWN))
                {
                    FormY = (FormY + 1) % 3;
                }

                // 決定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                    // ModeForm is set to 3 and passed to LoadForm in one expression.
                    LoadForm(ModeForm = 3);
                }

                // 確定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2))
                {
                    // 楽曲確認
                    if (FormY == 2)
                    {
                        // Only row 2 is handled on confirm: List receives every song slot whose
                        // HumanCDDay is positive, and with none a message names the singer while
                        // the mode stays 41.
                        SaveForm(ModeForm);
                        ListMax = 0;
                        for (int i = 0; i < HumanCDDay[HumanIndex].Length; i++)
                        {
                            if (HumanCDDay[HumanIndex][i] > 0)
                            {
                                List[ListMax++] = (short)i;
                            }
                        }
                        if (ListMax == 0)
                        {
                            AddKaiwa(LT("まだ<0>さんは一曲も発売していません。", ZyuminName[HumanZyumin[HumanIndex]]), ModeForm);
                        }
                        else
                        {
                            SaveForm(ModeForm);
                            // FormX 1 tells mode 47 to return to mode 41 on back; mode 47 returns
                            // to mode 3 when FormX is 0.
                            FormX = 1;
                            ModeForm = 47;
                        }
                    }
                    // The cursor fields are cleared after any confirm, whatever the row, so mode
                    // 47 starts at StatusX 0.
                    StatusX = 0;
                    StatusY = 0;
                    FormY = 0;
                }
                // Mode 41 ends here, including after the switch to mode 47.
                return true;
            }
            if (ModeForm == 42)
            {
                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    // StatusX toggles between 0 and 1 in both directions.
                    StatusX++;
                    if (StatusX > 1)
                    {
                        StatusX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = 1;
                    }
                }

                // 決定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                }
                // The back press in this block does nothing, so only the cursor changes in mode
                // 42.
                return true;
            }
            // *************************************************************
            // *** キャラクター採用*************
            // *************************************************************

            if (ModeForm == 43)
            {
                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    // StatusX walks the hiring candidates and wraps across ZyuminListMax entries.
                    StatusX++;
                    if (StatusX > ZyuminListMax - 1)
                    {
                        StatusX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = ZyuminListMax - 1;
                    }
                }
                // 左
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                    // 不採用
                    YesNoX = 0;
                    // A refusal stores the current mode in ModeFormBack, sets caption 200 and
                    // queues the dialogue with target 15, the mode the other blocks use to show
                    // captions.
                    ModeFormBack = ModeForm;
                    ModeCaption = 200;
                    AddKaiwa(LT("そうですか、今回は採用を見送りましょう。"), 15);
                }

                // 決定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2))
                {
                    // 採用
                    HumanIndex = AddHuman(ZyuminIndex, 0);
                    // AddHuman's result becomes the singer for ArtistIndex, and every later array
                    // access in this handler uses it as HumanIndex.
                    ArtistHuman[ArtistIndex] = HumanIndex;
                    LiveSelectSong[ArtistIndex] = 0;
                    // Three EigyoPointIndex jobs get a count of -1; mode 39 never decrements a
                    // count at or below 0 and lists every nonzero one, so these jobs stay in its
                    // list.
                    HumanEigyoMax[HumanIndex][EigyoPointIndex[0]] = -1;
                    HumanEigyoMax[HumanIndex][EigyoPointIndex[1]] = -1;
                    HumanEigyoMax[HumanIndex][EigyoPointIndex[2]] = -1;
                    HumanGoalPoint[HumanIndex] = 4;
                    CallFuki(0, 37, 50, 0, HumanObjec[HumanIndex]);
                    BosyuSaiyoTime = 0;

                    String et=string.Empty;
                    // Both random values are drawn up front; etRndm2 matters only when etRndm1 is
                    // 1 or 2, and its value 0 picks the alternative line only when KaishaOffice is
                    // 1 or more.
                    int etRndm1 = Rndm(3);
                    int etRndm2 = Rndm(2);
                    if(etRndm1==0){
                        et=LT("しっかりレッスンをして早くデビューできるよう頑張ります!!");
                    }else if(etRndm1==1){
                        if(etRndm2==0 && KaishaOffice>=1){
                            et=LT("<0>に所属するのが夢でした!!これから頑張っていきます。", OfficeName);
                        }else{
                            et=LT("ありがとうございます!!<0>の名を全国にとどろかせたいと思います!!", OfficeName);
                        }
                    }else if(etRndm1==2){
                        if(etRndm2==0 && KaishaOffice>=1){
                            et=LT("こんな立派な事務所に入れて嬉しいです。先輩達に負けない活躍をします!!");
                        }else{
                            et=LT("あら、これは嬉しいです。ステキな歌で人々の心を癒したいと思います。");
                        }
                    }
                    AddKaiwa(et, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
                    // KaiwaNextAction 6 is set after the greeting is queued.
                    KaiwaNextAction = 6;
                }
                // Mode 43 ends here for both hire and refusal.
                return true;
            }
            // *************************************************************
            // *** 活動実績*************
            // *************************************************************

            if (ModeForm == 45)
            {

                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    // FormX pages through the achievements six at a time, wrapping at the last
                    // page (ListMax - 1) / 6.
                    FormX++;
                    if (FormX > (ListMax - 1) / 6)
                    {
                        FormX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    FormX--;
                    if (FormX < 0)
                    {
                        FormX = (ListMax - 1) / 6;
                    }
                }
                // Rows always wrap over a fixed 6 here, unlike mode 46, so the cursor can rest on
                // an empty row of the last page; the confirm check below ignores such rows.
                int index = 6;
                // 上
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_UP))
                {
                    StatusY = (StatusY - 1 + index) % index;
                }
                // 下
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_DOWN))
                {
                    StatusY = (StatusY + 1) % index;
                }
                
                // 確定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2))
                {
                    if (StatusY + FormX * 6 < ListMax)
                    {
                        // GoodsIndex is stored as a flat index, so page 2 row 3 gives 15; mode 49
                        // later splits it back into page and row.
                        GoodsIndex = StatusY + FormX * 6;
                        SaveForm(ModeForm);
                        GotoForm(ModeForm = 49);
                        // StatusX is set to 1 after the GotoForm call.
                        StatusX = 1;
                    }
                }
                // Mode 45 ends here whether or not an entry was opened.
                return true;
            }
            
            // *************************************************************
            // *** CDタイトル候補選択*************
            // *************************************************************

            if (ModeForm == 46)
            {

                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    FormX++;
                    if (FormX > (ListMax - 1) / 6)
                    {
                        FormX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    FormX--;
                    if (FormX < 0)
                    {
                        FormX = (ListMax - 1) / 6;
                    }
                }
                // StatusY wraps over the count returned by StatusMax(ListMax, 6, FormX), and the
                // modulo needs that count to be positive.
                int index = StatusMax(ListMax, 6, FormX);
                // 上
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_UP))
                {
                    StatusY = (StatusY - 1 + index) % index;
                }
                // 下
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_DOWN))
                {
                    StatusY = (StatusY + 1) % index;
                }

                // 決定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                    // Back switches to mode 4 and calls LoadForm for it.
                    ModeForm = 4;
                    LoadForm(ModeForm);
                }

                // 確定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2))
                {
                    // 遷移前に選択位置保存
                    if (FormX * 6 + StatusY < ListMax)
                    {
                        SaveForm(ModeForm);
                        // 採用したテーマを設定
                        HumanNewCDThemaIndex[HumanIndex] = (short)List[FormX * 6 + StatusY];
                        HumanNewCDThemaLevel[HumanIndex] = (short)ThemaLevel[List[FormX * 6 + StatusY]];
                        // 画面遷移前の設定
                        ModeForm = 4;
                        LoadForm(ModeForm);
                    }
                }
                // Mode 46 ends here with or without a selection.
                return true;
            }
            // *************************************************************
            // *** 楽曲一覧*************
            // *************************************************************

            if (ModeForm == 47)
            {
                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    // Right lowers StatusX and left raises it, wrapping over the 32 positions 0 to
                    // 31.
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = 31;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    StatusX++;
                    if (StatusX > 31)
                    {
                        StatusX = 0;
                    }
                }

                // 決定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                    // FormX names the screen that opened this list: 0 returns to mode 3 and 1 to
                    // mode 41; any other value leaves ModeForm at 47 and only calls LoadForm. This
                    // block has no return, so control reaches the later tests, none of which match
                    // 3 or 41.
                    if (FormX == 0)
                    {
                        ModeForm = 3;
                    }
                    else if (FormX == 1)
                    {
                        ModeForm = 41;
                    }
                    LoadForm(ModeForm);
                }
            }
            // *************************************************************

            if (ModeForm == 48)
            {
                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    // StatusX cycles over three positions, 0 to 2.
                    StatusX++;
                    if (StatusX > 2)
                    {
                        StatusX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = 2;
                    }
                }
                // Mode 48 only moves the cursor and ends here.
                return true;
            }
            // *************************************************************
            // *** 買い物*************
            // *************************************************************
            if (ModeForm == 50)
            {
                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    // StatusX selects an item from List and wraps across ListMax entries.
                    StatusX++;
                    if (StatusX > ListMax - 1)
                    {
                        StatusX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = ListMax - 1;
                    }
                }

                // 左
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                    // Back on page 0 leaves to mode 0; on page 1 it only shows the shop's farewell
                    // line.
                    if (FormPageNow == 0)
                    {
                        // 買い物をやめる
                        ModeForm = 0;
                    }
                    else
                    {
                        AddKaiwa(LT("毎度ありがとうございました。"), 0, 1, 14, 4, LT("パンプキン商事"), -36);
                    }
                }
                // 決定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2))
                {
                    // ItemIndex is read from List at the cursor before the page check, so both
                    // pages act on the same item.
                    ItemIndex = List[StatusX];
                    if (FormPageNow == 0)
                    {
                        // Only items whose ItemHeruka is 1 are consumed on use; others remain in
                        // ItemHave.
                        if (ItemHeruka[ItemIndex] == 1)
                        {
                            ItemHave[ItemIndex]--;
                        }
                        String et = LT("<0>を使いました。", ItemName[ItemIndex]);
                        if (ItemPoint[ItemIndex] == 5)
                        {
                        }
                        else if (ItemPoint[ItemIndex] == 6)
                        {
                            // ItemPoint 6 restores each assigned artist's energy to its maximum,
                            // skipping slots whose ArtistHuman is below 0, and sets
                            // KaiwaNextAction 14; ItemPoint 5 adds nothing beyond the message.
                            for (int i = 0; i < ArtistMax; i++)
                            {
                                if (ArtistHuman[i] >= 0)
                                {
                                    HumanKiryokuNow[ArtistHuman[i]] = HumanKiryokuMax[ArtistHuman[i]];
                                }
                            }
                            KaiwaNextAction = 14;
                        }
                        AddKaiwa(et, 0);
                    }
                    // 購入
                    else if (FormPageNow == 1)
                    {
                        // 資金がない場合
                        if ((Shikin < CallItemHiyou(ItemIndex)))
                        {
                            // Short funds store the mode in ModeFormBack and switch to mode 15
                            // with caption 52, the same caption mode 52 uses when funds are short.
                            ModeFormBack = ModeForm;
                            ModeForm = 15;
                            ModeCaption = 52;
                        }
                        // 持ち物已り
                        else if (ItemHave[ItemIndex] >= 99)
                        {
                            // Stock is capped at 99, checked only after funds are sufficient.
                            AddKaiwa(LT("おっと、|<0>はこれ以上所有できないようです。|ごめんなさい。", ItemName[ItemIndex]), ModeForm, 1, 14, 4, LT("パンプキン商事"), -36);
                        }
                        else
                        {
                            // 資金を消費
                            Calcu(-CallItemHiyou(ItemIndex), 4);
                            // After Calcu takes the cost with code 4, ItemKounyuMax drops by one
                            // and the stock rises by one, followed by KaiwaNextAction 13.
                            ItemKounyuMax--;
                            ItemHave[ItemIndex]++;
                            AddKaiwa(LT("はい、|<0>ですね。|ありがとうございました。", ItemName[ItemIndex]), 0, 1, 14, 4, LT("パンプキン商事"), -36);
                            KaiwaNextAction = 13;
                        }
                    }
                }

                // Mode 50 ends here for use and purchase alike.
                return true;
            }
            // *************************************************************
            // ***     販売情報*************
            // *************************************************************
            if (ModeForm == 49)
            {
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_UP))
                {
                    // FormY is clamped to the two rows 0 and 1.
                    FormY -= 1;
                    if (FormY < 0) { FormY = 0; }
                }

                if (canvas_.CheckKeyRepeat(CIOInput.KEY_DOWN))
                {
                    FormY += 1;
                    if (FormY > 1){ FormY = 1; }
                }

                if (FormY == 0)
                {
                    if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                    {
                        // GoodsIndex cycles modulo ListMax; adding ListMax before % keeps it
                        // non-negative, so left from 0 with 5 goods gives 4, and ListMax must be
                        // positive.
                        GoodsIndex = (GoodsIndex + 1) % ListMax;
                    }
                    if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                    {
                        GoodsIndex = (GoodsIndex - 1 + ListMax) % ListMax;
                    }
                    // 左
                    if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2))
                    {
                        // GoodsIndex is already a flat index, set by mode 45.
                        int gi = List[GoodsIndex];
                        // Level 10 is tested first, so the later branches index nextExpTable_ only
                        // with levels below 10.
                        if (GoodsLevel[gi] >= 10)
                        {
                            AddKaiwa(LT("これ以上レベルを上げることはできません。"),49);
                        }
                        else if (GoodsExp[gi] >= nextExpTable_[GoodsLevel[gi]] && Shikin >= goodsLvUpCost)
                        {
                            // Funds are reduced only after the state is saved and the move to mode
                            // 67 is made. The check requires funds at least equal to the cost.
                            SaveForm(ModeForm);
                            GotoForm(ModeForm = 67);
                            Shikin -= goodsLvUpCost;
                        }
                        else if (GoodsExp[gi] < nextExpTable_[GoodsLevel[gi]])
                        {
                            // The remaining branches report which requirement failed, experience
                            // before funds.
                            AddKaiwa(LT("レベルアップするにはまだ販売個数が足りないようです…"), 49);
                        }
                        else if (Shikin < goodsLvUpCost)
                        {
                            AddKaiwa(LT("資金が足りません…"),ModeForm);
                        }
                    }
                }
                else if (FormY == 1)
                {
                    if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                    {
                        GoodsIndex = (GoodsIndex + 1) % ListMax; ;
                    }
                    if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                    {
                        GoodsIndex = (GoodsIndex - 1 + ListMax) % ListMax;
                    }
                }

                // 決定
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                    // Back goes to mode 66 when GoodsInfoFlag is nonzero and to 45 otherwise; the
                    // flag is cleared below so the next back defaults to 45.
                    int nextScreen = GoodsInfoFlag == 0 ? 45 : 66;
                    GotoForm(ModeForm = nextScreen);
                    LoadForm(ModeForm);
                    scrollValue_ = 0;
                    // These run after LoadForm and so replace what it set: GoodsIndex 15 gives
                    // StatusX 2 and StatusY 3. The block has no return, and the later tests for 51
                    // and 52 match none of 45, 66 or 67.
                    StatusX = (sbyte)(GoodsIndex / 6);
                    StatusY = (sbyte)(GoodsIndex % 6);
                    GoodsInfoFlag = 0;
                }
            }
            // *************************************************************
            // *** バンド編成*************
            // *************************************************************

            if (ModeForm == 51)
            {
                // 上下
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_UP) || canvas_.CheckKeyRepeat(CIOInput.KEY_DOWN))
                {
                    // Up and down both toggle StatusY between row 0 and row 1.
                    StatusY++;
                    StatusY %= 2;
                }
                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    // StatusX chooses one of three band slots, 0 to 2, wrapping at both ends.
                    StatusX++;
                    if (StatusX > 2)
                    {
                        StatusX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = 2;
                    }
                }

                // 決定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                    // 次の画面
                    ModeForm = 57;
                    // Back goes to mode 57 and carries the chosen slot over in StatusY.
                    StatusY = StatusX;
                }

                // 決定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2))
                {
                    // 外した時の処理
                    SaveForm(ModeForm);
                    // 現在の歌手を記録
                    BandIndex = StatusX;
                    // The confirm first saves the form, then takes BandIndex from StatusX; StatusY
                    // is read below before it is cleared, so row 0 runs lvupSet after clearing
                    // lvupFlag and row 1 opens candidate selection.
                    ZyuminIndex = BandZyumin[BandIndex];
                    if (StatusY == 0)
                    {
                        lvupFlag = 0;
                        lvupSet();
                    }
                    else if (StatusY == 1)
                    {
                        // フォーム用変数
                        StatusX = 0;
                        // The cursor and scroll fields are cleared so mode 52 opens at the top of
                        // its list.
                        StatusY = 0;
                        FormX = 0;
                        FormY = 0;
                        // 選択候補リストの作成（現在契約中を一番上において被らないように下に表示する）
                        ZyuminListMax = 0;
                        // The current member always sits at index 0, and mode 52 compares against
                        // it to refuse re-signing.
                        ZyuminList[ZyuminListMax++] = BandZyumin[BandIndex];
                        for (int i = 0; i < ZyuminMax; i++)
                        {
                            // Candidates with ZyuminEnabled 2 must also have ZyuminSyurui 1 or 2
                            // and rank at most KaishaStar; those with ZyuminEnabled 5 need only
                            // UnitCheck_ to return -1, which both cases require.
                            if (ZyuminEnabled[i] == 2)
                            {
                                if ((ZyuminSyurui[i] == 1 || ZyuminSyurui[i] == 2) && ZyuminRank[i] <= KaishaStar)
                                {
                                    if (UnitCheck_(i) == -1)
                                    {
                                        ZyuminList[ZyuminListMax++] = (short)i;
                                    }
                                }
                            }
                            else if (ZyuminEnabled[i] == 5)
                            {
                                if (UnitCheck_(i) == -1)
                                {
                                    ZyuminList[ZyuminListMax++] = (short)i;
                                }
                            }
                        }
                        // 画面遷移
                        ModeForm = 52;
                    }
                }
                return true;
            }
            // *************************************************************
            // *** キャラクター選択*************
            // *************************************************************

            if (ModeForm == 52)
            {
                // StatusY is the visible row and FormY the scroll offset, so the selected entry is
                // FormY + StatusY; line is the last visible row, 5 with six or more entries,
                // otherwise ZyuminListMax - 1.
                int line = ZyuminListMax > 6 ? 5 : ZyuminListMax - 1;
                // 上
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_UP))
                {
                    StatusY--;
                    if (StatusY < 0)
                    {
                        StatusY = 0;
                        // Moving up past row 0 scrolls up one; past the first entry it jumps to
                        // the end, so 10 entries give row 5 at offset 4, entry 9.
                        FormY--;
                        if (FormY < 0)
                        {
                            StatusY = (sbyte)line;
                            FormY = ZyuminListMax - line - 1;
                            if (FormY < 0)
                            {
                                FormY = 0;
                            }
                        }
                    }
                }
                // 下
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_DOWN))
                {
                    StatusY++;
                    if (StatusY > line)
                    {
                        StatusY = (sbyte)line;
                        // Moving down past the last row scrolls until FormY exceeds ZyuminListMax
                        // - 6, then wraps to row 0 at offset 0; 10 entries reach offsets 0 to 4,
                        // and 4 entries wrap at once from row 3.
                        FormY++;
                        if (FormY > ZyuminListMax - 5 - 1)
                        {
                            StatusY = 0;
                            FormY = 0;
                        }
                    }
                }
                // 右
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_RIGHT))
                {
                    StatusX++;
                    if (StatusX > 1)
                    {
                        StatusX = 0;
                    }
                }
                // 左
                if (canvas_.CheckKeyRepeat(CIOInput.KEY_LEFT))
                {
                    StatusX--;
                    if (StatusX < 0)
                    {
                        StatusX = 1;
                    }
                }

                // 左
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_1))
                {
                    // 前の画面に戻る
                    ModeForm = 51;
                    // Back returns to mode 51 with LoadForm and resets the scroll value.
                    LoadForm(ModeForm);
                    scrollValue_ = 0;
                }

                // 確定ボタン
                if (canvas_.CheckKeyPulse(CIOInput.KEY_SOFT_2))
                {
                    // The selected entry is bounds-checked, and choosing the current member only
                    // shows a message.
                    if (FormY + StatusY < ZyuminListMax)
                    {
                        if (ZyuminList[FormY + StatusY] == BandZyumin[BandIndex])
                        {
                            AddKaiwa(LT("すでに現在<0>さんと契約中です。", ZyuminName[ZyuminList[FormY + StatusY]]), ModeForm);
                        }
                        else if (Shikin < ZyuminKeiyaku[ZyuminList[FormY + StatusY]])
                        {
                            // メッセージ表示
                            ModeFormBack = ModeForm;
                            // A contract fee above the funds opens mode 15 with caption 52 and
                            // ModeFormBack 52.
                            ModeForm = 15;
                            ModeCaption = 52;
                            scrollValue_ = 0;
                        }
                        else
                        {
                            // 確認メッセージ表示
                            YesNoX = 0;
                            // Otherwise YesNoX is cleared and caption 255 is shown in mode 15,
                            // with ModeFormBack recording mode 52.
                            ModeFormBack = ModeForm;
                            ModeCaption = 255;
                            scrollValue_ = 0;
                            // 画面遷移
                            ModeForm = 15;
                        }
                    }
                }
                return true;
            }
            // Reached when no block matched the current mode, and after modes 47 and 49 fall
            // through.
            return true;
        }
    }
}
