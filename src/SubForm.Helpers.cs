/*
 * Helper methods for this part of SubForm, all reading and writing the form's shared fields.
 * LiveEnd settles a finished live: it updates attendance records, works out the concept points
 * found, picks a dialogue line for AddKaiwa and queues at most one news event per call. lvupSet
 * spends concept points on a member level-up and sets up the stat-raise mode. The remaining
 * methods build text layouts, count bonus and service slots, fill the live list, page status
 * lists, format bonus text and draw small aligned strings.
 */
namespace form
{
    using bririlin.unity.ui;
    using bririlin.unity.util;

    public partial class SubForm : MyFormBase
    {
        #region ローカル変数


        #endregion
        #region プライベート メソッド

        /// <summary>
        /// Must run after the live's sales and attendance fields are final, because it reads them
        /// and ServiceReset at its end clears the service state.
        /// </summary>
        private void LiveEnd()
        {
            int Adock;
            string str = string.Empty;
            // Adock first holds total sales. From the fill-rate step onward it is reused to hold
            // the fill rate as a percentage.
            Adock = LiveTicketSales + LiveGoodsSales;
            Calcu(Adock, 3);
            int Newsyubetsu = 0;
            LiveHakkenConcept = 0;
            // A "new" sellout is reported only when this member beats their own record for this
            // live and the new record also reaches the venue capacity LiveSyuyoMax.
            if( HumanLiveMax[HumanIndex][LiveIndex] < LiveInHumanMax )
            {
                HumanLiveMax[HumanIndex][LiveIndex] = LiveInHumanMax;
                if( LiveSyuyoMax[LiveIndex] <= LiveInHumanMax ) Newsyubetsu = 1;
            }
            if( LiveKankyakuMax[LiveIndex] < LiveInHumanMax ) LiveKankyakuMax[LiveIndex] = LiveInHumanMax;
            LiveHakkenConcept = 0;

            // Both branches give 10 at 140, so the curve has no jump. For example, 70 gives 3 +
            // 490/140 = 6, and 240 gives 10 + 100*5/100 = 15.
            if( LiveEnsoMax <= 140 ) LiveHakkenConcept = 3 + LiveEnsoMax * 7 / 140;
            else LiveHakkenConcept = 10 + (LiveEnsoMax - 140) * 5 / 100;

            int BonusClearNum = BonusClearCheck(LiveIndex);
            int isBonusAll = BonusCheck();
            int BonusClearMax = LiveBonusClearYear[LiveIndex].Length;

            // 3 means every bonus slot is cleared and BonusCheck is nonzero. 2 means every slot is
            // cleared but BonusCheck returned 0. 1 means at least one slot is not cleared.
            int BonusClearCode = 0;
            if(BonusClearNum >= BonusClearMax && isBonusAll != 0){
                BonusClearCode = 3;
            }else if(BonusClearNum >= BonusClearMax && isBonusAll == 0){
                BonusClearCode = 2;
            }else{
                BonusClearCode = 1;
            }

            if( Newsyubetsu == 1 )
            {
                LiveHakkenConcept += 20;
                if (BonusClearCode == 3)
                {
                    str = LT("ついにソールドアウトできたうえ、ボーナスまで100％達成できました!!/コンセプトも大量に <0>ポイントも発見できました。/今後も頑張っていきます!!", LiveHakkenConcept);
                }else if(BonusClearCode == 2){
                    str = LT("ついにソールドアウトできました!!/コンセプトも大量に <0>ポイントも発見できました。/今後も頑張っていきます!!", LiveHakkenConcept);
                }else if(BonusClearCode == 1){
                    str = LT("ついにソールドアウトできました!!/コンセプトも大量に <0>ポイントも発見できました。/今後はボーナス達成率100％を目指して頑張っていきます!!", LiveHakkenConcept);
                }
                AddKaiwa(str,0,1,14,4,ZyuminName[ZyuminIndex],ZyuminGraph[ZyuminIndex]);
            }
            else
            {
                // Outside a new sellout, a random bonus is added. The whole amount is then
                // cancelled once KaishaData reaches 26 + LivePoint*10 after a sellout, or 26 +
                // LivePoint*4 otherwise. With LivePoint 2 those limits are 46 and 34.
                LiveHakkenConcept += Rndm(1 + LivePoint[LiveIndex]);
                if( LiveInHumanMax >= LiveSyuyoMax[LiveIndex] )
                {
                    if( KaishaData >= 26 + LivePoint[LiveIndex] * 10 ) LiveHakkenConcept = 0;
                }
                else
                {
                    if( KaishaData >= 26 + LivePoint[LiveIndex] * 4 ) LiveHakkenConcept = 0;
                }

                // Fill percentage with integer division. For example, 300 of 1000 seats gives 30,
                // which lands in the "<= 50" message.
                Adock = LiveInHumanMax * 100 / LiveSyuyoMax[LiveIndex];
                str = string.Empty;

                if (BonusClearCode == 3)
                {
                    if (LiveInHumanMax >= LiveSyuyoMax[LiveIndex])
                    {
                        if (Rndm(2) == 0)
                        {
                            str = LT("ばっちりソールドアウトできたうえ、ボーナスも100％達成できました!!/");
                        }
                        else
                        {
                            str = LT("今回も無事にソールドアウトできたうえ、ボーナスも100％達成できました!!/");
                        }
                    }
                    else if (Adock <= 25)
                    {
                        str = LT("空席ばかりでしたが…それでもボーナスは100％達成することが出来ました!/");
                    }
                    else if (Adock <= 50)
                    {
                        str = LT("ちょっと空席が目立ちましたが、ボーナスは100％達成することが出来ました!/");
                    }
                    else if (Adock <= 85)
                    {
                        str = LT("実に感動的なライブでした。おまけにボーナスも100％達成することが出来ました!/");
                    }
                    else
                    {
                        str = LT("惜しくもソールドアウトはなりませんでしたが、ボーナスは100％達成することが出来ました!/");
                    }
                }
                else if (BonusClearCode != 3)
                {
                    if (LiveInHumanMax >= LiveSyuyoMax[LiveIndex])
                    {
                        if (Rndm(2) == 0)
                        {
                            str = LT("ばっちりソールドアウトできました!!/");
                        }
                        else
                        {
                            str = LT("今回も無事にソールドアウトできました!!/");
                        }
                    }
                    else if (Adock <= 25)
                    {
                        str = LT("空席ばかりでしたが…それでも来てくれたファンの方々には感激しました!!/");
                    }
                    else if (Adock <= 50)
                    {
                        str = LT("ちょっと空席が目立ちましたが、次こそはもっと多くの席が埋まるよう頑張ります。/");
                    }
                    else if (Adock <= 85)
                    {
                        str = LT("実に感動的なライブでした。わたしの方が元気をもらっちゃいました。/");
                    }
                    else
                    {
                        str = LT("惜しくもソールドアウトはなりませんでしたが、とてもステキなライブでした。/");
                    }

                    // The fall hint replaces the whole line built so far. It shows every time
                    // while HelpTalk[20] is still 0. Once the hint has set that flag, it shows
                    // again only when Rndm(8) returns 0.
                    if( FallFlag == 1 && Rndm(8) == 0 || HelpTalk[20] == 0 && FallFlag == 1 )
                    {
                        HelpTalk[20] = 1;
                        str = LT("ライブ中何度か転ぶことがありました…ﾚﾍﾞﾙｱｯﾌﾟでメンバーのダンスを上げるとなんとかなるかもしれません。/");
                    }
                }
                int Exptmp = 0;
                // Sets the hint flag if any equipped goods slot (-1 means empty) holds enough
                // experience for its next level in nextExpTable_.
                for(int j = 0; j < ZyuminSlot[ZyuminIndex]; j++ )
                {
                    int IGX = ZyuminGoods[ZyuminIndex][j];
                    if( IGX == -1 ) continue;
                    if( GoodsExp[IGX] >= nextExpTable_[GoodsLevel[IGX]] ) Exptmp = 1;
                }
                if( Exptmp == 1 ) str += LT("グッズをレベルアップすると、売上を更に伸ばすことができるかもしれません。/");

                if( LiveHakkenConcept == 0 )
                    str += LT("コンセプトは発見できませんでしたが、");
                else
                    str += LT("コンセプトも <0>ポイントほど発見できました。", LiveHakkenConcept);

               // Code 2 and the fallback both add the same "next live" sentence. Code 1 gets the
               // bonus-rate sentence only when Rndm(3) returns 0, and code 3 always takes the
               // fallback.
               if( Rndm(3) == 0 && BonusClearCode != 3)
                {
                    if (BonusClearCode == 2)
                    {
                        str += LT("次のライブも頑張ります。");
                    }
                    if (BonusClearCode == 1)
                    {
                        str += LT("達成率も上げられるように頑張ります。");
                    }
                }
                else
                    str += LT("次のライブも頑張ります。");

                AddKaiwa(str,0,1,14,4,ZyuminName[ZyuminIndex],ZyuminGraph[ZyuminIndex]);
            }
            // LiveDoubtFlag is only ever set here, never cleared, so a value from an earlier call
            // remains when LiveDoubt is below 5.
            if (LiveDoubt >= 5)
            {
                if (Rndm(5) == 0) LiveDoubtFlag = 2;
                else LiveDoubtFlag = 1;
            }
            // Service slots 0 to 5 of ArtistIndex are checked in order, each paired with its own
            // NewsTalk flag. The first unused slot whose flag is still 0 fires its event and sets
            // the flag, so each of these news items is queued at most once. The LiveIndex 6 item
            // comes last, as a fallback.
            if( ZyuminService[ArtistIndex][0] == 0 && NewsTalk[20] == 0 )
            {
                NewsTalk[20] = 1;
                AddEvent(21, 20, 0);
            }
            else if( ZyuminService[ArtistIndex][1] == 0 && NewsTalk[21] == 0 )
            {
                NewsTalk[21] = 1;
                AddEvent(21, 21, 0);
            }
            else if( ZyuminService[ArtistIndex][2] == 0 && NewsTalk[22] == 0 )
            {
                NewsTalk[22] = 1;
                AddEvent(21, 22, 0);
            }
            else if( ZyuminService[ArtistIndex][3] == 0 && NewsTalk[23] == 0 )
            {
                NewsTalk[23] = 1;
                AddEvent(21, 23, 0);
            }
            else if( ZyuminService[ArtistIndex][4] == 0 && NewsTalk[6] == 0 )
            {
                NewsTalk[6] = 1;
                AddEvent(21, 6, 0);
            }
            else if( ZyuminService[ArtistIndex][5] == 0 && NewsTalk[24] == 0 )
            {
                NewsTalk[24] = 1;
                AddEvent(21, 24, 0);
            }
            else if( LiveIndex == 6 && NewsTalk[19] == 0 )
            {
                NewsTalk[19] = 1;
                AddEvent(21, 19, 0);
            }
            ServiceReset();
            // KaiwaNextAction is left untouched when BonusConceptFlag is nonzero.
            if( BonusConceptFlag == 0 ) KaiwaNextAction = 11;
        }

        /// <summary>
        /// Counts the nonzero entries in LiveBonusClearYear for the given live. LiveEnd compares
        /// this count with the array length to decide whether all bonuses are cleared.
        /// </summary>
        private int BonusClearCheck(int index)
        {
            int bonusClearCount = 0;
            for(int i=0;i<LiveBonusClearYear[index].Length;i++){
                if(LiveBonusClearYear[index][i] != 0){
                    bonusClearCount ++;
                }
            }
            return bonusClearCount;
        }

        /// <summary>
        /// Counts the slots equal to 0 in the member's ZyuminService row.
        /// </summary>
        private int ServiceCheck(int index)
        {
            int check = 0;
            for( int i = 0; i < ZyuminService[index].Length; i++ )
            {
                if( ZyuminService[index][i] == 0 )
                    check++;
            }
            return check;
        }

        /// <summary>
        /// Picks a random effect type from Rndm(4) and a strength of Rndm(10) + 1.
        /// </summary>
        private void serviceEffectSelect()
        {
            serviceType = Rndm(4);
            serviceVal = Rndm(10) + 1;
        }

        /// <summary>
        /// テキストレイアウトのセットアップ
        /// </summary>
        /// <param name="size1">横幅</param>
        /// <param name="size2">縦幅</param>
        /// <param name="fsize">フォントのサイズ</param>
        /// <param name="space">行間隔</param>
        /// <param name="color1">色変数1</param>
        /// <param name="color2">色変数2</param>
        /// <param name="color3">色変数3</param>
        /// <param name="text">テキストのデータ</param>
        private void TextLayoutSet(int size1, int size2, int fsize, int space, int color1, int color2, int color3, string text)
        {
            // Each call replaces textLay_ with a new layout, discarding the previous one and its
            // text.
            this.textLay_ = new TextLayout();
            this.textLay_.SetSize(size1, size2);
            this.textLay_.SetFontSize(fsize);
            this.textLay_.SetLineSpace(space);
            this.textLay_.SetColor(Graphics.GetColorOfRGB(color1, color2, color3));
            this.textLay_.SetText(text);
            this.textLay_.Flush();
        }

        private void NewsTextLayoutSet(int size1, int size2, int fsize, int space, int co1, int co2, int co3, string text)
        {
            this.textLay_ = new TextLayout(false, true);
            this.textLay_.SetSize(size1, size2);
            this.textLay_.SetFontSize(fsize);
            int NTMP = space;
            // English and Simplified Chinese always use a line spacing of 8 and ignore the space
            // argument.
            if( En() || Language.GetLanguageCode() == "zh-CN" ) NTMP = 8;
            this.textLay_.SetLineSpace(NTMP);
            this.textLay_.SetColor(Graphics.GetColorOfRGB(co1, co2, co3));
            this.textLay_.SetText(text);
            this.textLay_.Flush();
            _page = 0;
            // The number of lines is rounded up into six-line pages. For example, height 200,
            // spacing 8 and line step 26 give 208/26 = 8 lines, and (8+5)/6 = 2 pages.
            _pagesNum = ((this.textLay_.GetHeight() + NTMP) / this.textLay_.GetLineStep() + 5) / 6;
        }

        /// <summary>
        /// Saves form state 77 before any branch, so the save also happens when the level-up is
        /// refused.
        /// </summary>
        private void lvupSet()
        {
            SaveForm(77);
            // Parameter 8 is the level, and 5 is the cap. The cap is checked on ZyuminIndex, but
            // when lvupFlag is 0 the reply is spoken by the band member at StatusX.
            if( CallZyuminParaNow(ZyuminIndex, 8) >= 5 )
            {
                string Anam = string.Empty;
                sbyte Anum = 0;
                if( lvupFlag == 0 )
                {
                    Anam = ZyuminName[BandZyumin[StatusX]];
                    Anum = ZyuminGraph[BandZyumin[StatusX]];
                }
                else
                {
                    Anam = ZyuminName[ZyuminIndex];
                    Anum = ZyuminGraph[ZyuminIndex];
                }
                AddKaiwa(LT("おかげさまで私は既に上限Lvに達しています。他のメンバーをレベルアップしてあげて下さい。"), ModeForm, 1, 14, 4, Anam, Anum);
            }
            else
            {
                // LevelUp is indexed by the current level. KaishaData serves here as the
                // concept-point balance that pays for it.
                if( KaishaData < LevelUp[CallZyuminParaNow(ZyuminIndex, 8)] )
                {
                    AddKaiwa(LT("レベルアップにはコンセプトポイントが足りません…"), ModeForm);
                }
                else
                {
                    SoundPlay(1, 0);
                    SoundBGM = 8;
                    SoundPlay(0, SoundBGM);
                    KaishaData -= LevelUp[CallZyuminParaNow(ZyuminIndex, 8)];
                    ZyuminParaNow[ZyuminIndex][8]++;
                    for(int j = 0; j < BandUpParaNow.Length; j++ )
                    {
                        BandUpParaNow[j] = 0;
                    }
                    // Uses the level after the increment. For example, level 3 gives 16 + Rndm(6).
                    // Reaching level 5 adds 16 more, giving 44 + Rndm(6).
                    BandUpParaMax = 10 + (ZyuminParaNow[ZyuminIndex][8] - 2) * 6 + Rndm(6);
                    if( ZyuminParaNow[ZyuminIndex][8] == 5 ) BandUpParaMax += 16;
                    // Cursor and timer state is cleared before switching to mode 55, so the
                    // stat-raise screen starts from its first item.
                    FormTime = 0;
                    StatusX = 0;
                    StatusY = 0;
                    FormX = 0;
                    FormY = 0;
                    ModeForm = 55;
                }
            }
        }

        /// <summary>
        /// Returns (j+1)/2 for the last index j whose ServiceEnabled entry is 0. A last zero at
        /// index 4 gives 2, and one at index 5 gives 3. Both "no zero at all" and "only index 0 is
        /// zero" return 0.
        /// </summary>
        private int serviceEnabledCheck()
        {
            int num = 0;
            for( int j = 0; j < ServiceEnabled.Length; j++ )
            {
                if( ServiceEnabled[j] == 0 )
                    num = (j + 1) / 2;
            }
            return num;
        }

        /// <summary>
        /// ステータスの最大数を算出する
        /// </summary>
        /// <param name="list">現在の項目数</param>
        /// <param name="max">一画面内で表示できる最大数</param>
        /// <param name="form">現在のページ番号 </param>
        private int StatusMax(int list, int max, int form)
        {
            var count = 0;

            // When at least a full page remains, the page holds max items. Otherwise it holds the
            // remainder. For example, with 23 items and a page size of 10, page 0 gives 10 and
            // page 2 gives 3. With 20 items, page 1 still gives 10.
            count = (list - (form * max)) / max;
            if (count == 0) {
                count = (list - (form * max)) % max;
            }else {
                count = max;
            }

            return count;
        }
        private void LiveListSet()
        {
            // List is refilled from index 0 in live order. A live is listed once it is enabled (3
            // or more) or once its required star rating is within KaishaStar.
            ListMax = 0;
            for(int j = 0; j < LiveMax; ++j)
            {
                if( LiveEnabled[j] >= 3 || LiveStar[j] <= KaishaStar )
                    List[ListMax++] = j;
            }
        }

        private string BonusTextSet(Graphics g, int i, int y)
        {
            string str = string.Empty;
            // Most types wrap the value in a colour tag and return text for the caller to lay out.
            // Types 0 and 1 put the label or first value before a tab. Type 2 translates through
            // LT and drops the label when it is empty.
            switch (LiveBonusType[FormX][i])
            {
                case 0:
                    str = Replace(LiveBonus[FormX][i], LiveBonusStr[FormX][i] + "\t<po=m><co=3c64c8>" + LiveBonusVal1[FormX][i] + "</co>");
                    break;

                case 1:
                    str = Replace(LiveBonus[FormX][i], LiveBonusVal1[FormX][i] + "\t<po=m><co=3c64c8>" + LiveBonusVal2[FormX][i] + "</co>");
                    break;

                case 2:
                    str = ( LiveBonusStr[FormX][i] != string.Empty )
                            ? LT(LiveBonus[FormX][i], LiveBonusStr[FormX][i] + "\t<po=m><co=3c64c8>" + LiveBonusVal1[FormX][i] + "</co>")
                            : LT(LiveBonus[FormX][i], "<po=m><co=3c64c8>" + LiveBonusVal1[FormX][i] + "</co>");
                    break;

                default:
                    // For types without their own case, a Val1 of -1 means there is no value. The
                    // bonus text is then drawn at once at y = 0x60 + i*0x12 + y (row 2 at y 0
                    // lands on 132), and the empty return tells the caller there is nothing left
                    // to lay out.
                    if (LiveBonusVal1[FormX][i] != -1)
                    {
                        str = Replace(LiveBonus[FormX][i], "<po=m><co=3c64c8>" + LiveBonusVal1[FormX][i] + "</co>");
                        break;
                    }
                    str = string.Empty;
                    g.SetColor(30, 30, 30);
                    if (En())
                    {
                        g.DrawString(LiveBonus[FormX][i], 25f, 0x60 + (i * 0x12) + y);
                        break;
                    }
                    g.DrawString(LiveBonus[FormX][i], 28f, 0x60 + (i * 0x12) + y);
                    break;

                // Case labels after default still match normally in C#, so types 4 and 5 never
                // reach the default code.
                case 4:
                    str = Replace(LiveBonus[FormX][i], "<po=m><co=3c64c8>" + LiveBonusVal1[FormX][i] + "</co>");
                    break;

                case 5:
                    str = Replace(LiveBonus[FormX][i], "<po=m><co=3c64c8></co>" + LiveBonusStr[FormX][i]);
                    break;
            }
            return str;
        }

        public void DrawStringS(Graphics g, string Str, int X, int Y)
        {
            DrawStringS(g, Str, X, Y, 0);
        }

        /// <summary>
        /// Draws at font size 10 and then restores the earlier size. TMode -1 centres the text on
        /// X, 0 left-aligns it at X and 1 right-aligns it to X. Any other TMode draws nothing but
        /// still restores the font. Every drawn string is raised by 12 pixels.
        /// </summary>
        public void DrawStringS(Graphics g, string Str, int X, int Y, int TMode)
        {
            int TSize = font.GetSize();
            font.SetSize(10, true);
            g.SetFont(font);
            if(TMode == -1)
            {
                g.DrawString(Str, X - font.StringWidth(Str) / 2, Y - 12);
            }
            else if(TMode == 0)
            {
                g.DrawString(Str, X, Y - 12);
            }
            else if(TMode == 1)
            {
                g.DrawString(Str, X - font.StringWidth(Str), Y - 12);
            }
            font.SetSize(TSize, true);
            g.SetFont(font);
        }

        #endregion
    }
}
