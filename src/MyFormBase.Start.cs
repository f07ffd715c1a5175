/*
 * Sets up the game's main scenes: a live concert, the goods list, the record list, a new CD
 * release, an audition and a scripted scene. Each Start method reads indexes already held in
 * shared static state (ZyuminIndex, HumanIndex, LiveIndex, RecordIndex, ArtistIndex). It derives
 * scores through integer bands and caps and writes the results back into shared arrays, and
 * several then set ModeForm or MainMode to hand control to the screen that uses them. StartLive
 * lays out its crowd with LiveHumanDexX, LiveHumanDexY, HumanDexTypeProg, HumanDexTypeCheck and
 * HumanStallRow, so those helpers must keep its seat numbering. NextPoint moves a walker to its
 * next route point and then calls NextTarget.
 */
using System.Collections.Generic;
using bririlin.unity.form;
using UnityEngine;

namespace form
{
    public partial class MyFormBase : FormBase
    {
        /// <summary>
        /// Builds a live concert in one pass: a demand total and target from the artist's standing,
        /// satisfaction, cleared performer and crowd state, seat and stall layout, starting energy,
        /// and finally the switch to MainMode 3. It writes HumanZenkaiLive at the end, so the next
        /// show sees this one.
        /// </summary>
        public void StartLive()
        {
            EventGChange(1, LiveInsideGraph[LiveIndex]);
            int a, b, c;
            int tInNeed = 0;
            int tTarget = 0;
            int tFFlag = 0;
            a = 0;
            // Adds the eight popularity cells, row a%4 and column a/4, each divided by
            // NEWS_100MAN.
            for (; a < 8; a++)
            {
                tFFlag += ZyuminNinki[ZyuminIndex][(a%4)][(a/4)]/NEWS_100MAN;
            }
            // At the venue numbered NEWS_RANC5, 40 comes off the popularity part, the CD part
            // counts once per CD and not three times, and NEWS_SERVICE comes off the record part.
            if (LiveIndex == NEWS_RANC5)
            {
                tFFlag -= 40;
            }
            tInNeed += tFFlag;
            LogD(LT("", tFFlag));
            // Caps only the popularity part at 180; the CD, parameter and record parts added later
            // can take the total past it.
            if (tInNeed > 180)
            {
                tInNeed = 180;
            }
            int tNinki = 0;
            // Elsewhere a CD count above 5 adds nothing at all, so a sixth CD removes the whole CD
            // bonus of 15.
            if (LiveIndex == NEWS_RANC5)
            {
                tNinki += (ZyuminCDMax[ZyuminIndex]);
            }
            else
                if (ZyuminCDMax[ZyuminIndex] <= 5)
                {
                    tNinki += (ZyuminCDMax[ZyuminIndex]*3);
                }
            tInNeed += tNinki;
            LogD(LT("", tNinki));
            int tPara = 0;
            tPara += (CallZyuminParaNow(ZyuminIndex, 0)/NEWS_SIGNNAGE);
            tPara += (CallZyuminParaNow(ZyuminIndex, 1)/NEWS_SIGNKAI);
            tPara += (CallZyuminParaNow(ZyuminIndex, 2)/NEWS_FAN2);
            tPara += (CallZyuminParaNow(ZyuminIndex, 3)/NEWS_500MAN);
            tInNeed += tPara;
            LogD(LT("", tPara));
            int tRecord = 0;
            a = 0;
            // Every record held adds 8, and the record at RecordPointIndex[10] adds another 10 on
            // top of its 8.
            for (; a < RecordMax; a++)
            {
                if (ZyuminToroRecord[ZyuminIndex][a] > 0)
                {
                    tRecord += 8;
                }
            }
            if (ZyuminToroRecord[ZyuminIndex][RecordPointIndex[10]] > 0)
            {
                tRecord += 10;
            }
            if (LiveIndex == NEWS_RANC5)
            {
                tRecord -= NEWS_SERVICE;
            }
            tInNeed += tRecord;
            LogD(LT("", tRecord));
            // Recent shows shrink the total: within 2 days of the last live it keeps 30%, within 5
            // days 50%, within 10 days 80%. For example, 150 four days after the last show becomes
            // 75.
            if (((TimeDay - HumanZenkaiLive[HumanIndex]) <= 2))
            {
                tInNeed = (tInNeed*30/100);
            }
            else
                if (((TimeDay - HumanZenkaiLive[HumanIndex]) <= 5))
                {
                    tInNeed = (tInNeed*50/100);
                }
                else
                    if (((TimeDay - HumanZenkaiLive[HumanIndex]) <= 10))
                    {
                        tInNeed = (tInNeed*80/100);
                    }
            // When LiveDokyo for this venue is above LiveDokyoMax, the total is scaled by
            // FALL_TIME percent.
            if (LiveDokyo[LiveIndex] > LiveDokyoMax)
            {
                tInNeed = (tInNeed*FALL_TIME)/100;
            }
            // The NEWS_SERVICE floor comes after every reduction, so the bands below never see a
            // smaller total.
            if (tInNeed < NEWS_SERVICE)
            {
                tInNeed = NEWS_SERVICE;
            }
            // Maps the total onto tTarget in 40-point bands. Below 80 it passes through, from 80
            // to 119 each point counts fully, and each higher band adds 30 per 40 points. For
            // example, 170 lands in the 160 band: 140 + 10*30/40 = 147.
            if (tInNeed < 80)
            {
                tTarget = tInNeed;
            }
		else
			if (tInNeed < 120)
			{
				tTarget = (80 + ((tInNeed - 80) * 40 / 40));
			}
		else
			if (tInNeed < 160)
			{
				tTarget = (110 + ((tInNeed - 120) * 30 / 40));
			}
		else
			if (tInNeed < 200)
			{
				tTarget = (140 + ((tInNeed - 160) * 30 / 40));
			}
		else
			if (tInNeed < 240)
			{
				tTarget = (170 + ((tInNeed - 200) * 30 / 40));
			}
		else
			{
				// From 240 up the slope is 40 per FALL_TIME points; the result is then held to
				// 30..300.
				tTarget = (200 + ((tInNeed - 240) * 40 / FALL_TIME));
			}
            if (tTarget > 300)
            {
                tTarget = 300;
            }
            if (tTarget < 30)
            {
                tTarget = 30;
            }
            // The point copy in ELiveNinkiPoint is cast to long before dividing by 6, so a total
            // of 150 gives 25.
            LiveNinkiLong = tTarget;
            LiveNinkiPoint = tInNeed;
            ELiveNinkiLong = tTarget;
            ELiveNinkiPoint = ((long) (tInNeed)/6);
            LogD((("tlong=" + tTarget) + " tkihon=" + tInNeed));
            LiveManzoku = 25;
            // Satisfaction is a base plus a share of parameter 2 plus Rndm(10): a LivePoint of 3
            // or less uses LIVE_MANZOKU_2 and a fifth, others 30 and a sixth.
            if (LivePoint[LiveIndex] <= 3)
            {
                LiveManzoku = (LIVE_MANZOKU_2 + CallZyuminParaNow(ZyuminIndex, 2)/5 + Rndm(10));
            }
            else
            {
                LiveManzoku = (30 + CallZyuminParaNow(ZyuminIndex, 2)/6 + Rndm(10));
            }
            // The cap of 80 comes before the venue penalties, which stack: index 5 or more loses
            // 10, 10 or more also loses NEWS_SERVICE, NEWS_RANC5 or more loses another 10. For
            // example, 80 at LiveIndex 7 becomes 70. The result is floored at 0.
            if (LiveManzoku > 80)
            {
                LiveManzoku = 80;
            }
            if (LiveIndex >= 5)
            {
                LiveManzoku -= 10;
            }
            if (LiveIndex >= 10)
            {
                LiveManzoku -= NEWS_SERVICE;
            }
            if (LiveIndex >= NEWS_RANC5)
            {
                LiveManzoku -= 10;
            }
            if (LiveManzoku <= 0)
            {
                LiveManzoku = 0;
            }
            // Show clock and sales restart; GoodsBuy adds to LiveGoodsSales in mode 0, so it must
            // start each show at zero.
            LiveTimeMax = 480;
            LiveOpenTime = NEWS_SERVICE;
            LiveCloseTime = 0;
            LiveTicketSales = 0;
            LiveGoodsSales = 0;
            // Expected visitors are NEWS_500MAN percent of LiveSyuyoMax, multiplied before the
            // division so no fraction is lost early.
            LiveInHumanMax = ((LiveSyuyoMax[LiveIndex]*NEWS_500MAN)/100);
            // A LiveSyuyoMax of 50000 or more gives 6 rows, 10000 or more gives 5, others 4.
            // LiveHumanMaxY feeds the crowd size and the spot weights below.
            if (LiveSyuyoMax[LiveIndex] >= 50000)
            {
                LiveHumanMaxY = 6;
            }
            else
                if (LiveSyuyoMax[LiveIndex] >= 10000)
                {
                    LiveHumanMaxY = 5;
                }
                else
                {
                    LiveHumanMaxY = 4;
                }
            a = 0;
            for (; a < HumanDexTime.Length; a++)
            {
                HumanDexMode[a] = 0;
                HumanDexTime[a] = 0;
                // Each heart timer starts at Rndm(HumanDexHeartTiming), so the hearts do not start
                // in step.
                HumanDexHeartTime2[a] = Rndm(HumanDexHeartTiming);
            }
            a = 0;
            for (; a < HumanGoodsStallSpot.Length; a++)
            {
                HumanDexStallMode[a] = 0;
                HumanGoodsStallTime[a] = 0;
            }
            a = 0;
            for (; a < HumanDexStallSpot.Length; a++)
            {
                HumanGoodsStallMode[a] = 0;
                HumanDexStallTime[a] = 0;
            }
            a = 0;
            for (; a < LiveHumanX.Length; a++)
            {
                LiveHumanX[a] = 0;
                LiveHumanY[a] = 0;
                LiveHumanAnime[a] = 0;
                LiveHumanSmile[a] = 0;
                LiveHumanJump[a] = 0;
                LiveHumanActionMode[a] = 0;
                LiveHumanActionTime[a] = 0;
                LiveHumanFukiIndex[a] = 0;
                LiveHumanFukiTime[a] = 0;
                LiveHumanMode[a] = 0;
                LiveHumanTime[a] = 0;
            }
            // Performer slot 0 is the artist at HumanIndex, placed at (112, 63).
            LiveHumanMax = 0;
            LiveHumanX[LiveHumanMax] = 112;
            LiveHumanY[LiveHumanMax] = 63;
            // When service slot 4 of the artist at ArtistIndex is 0, the artist starts at x -30
            // and y NEWS_50MAN, and heliFlag, PosY and PosYFlag are set. ServiceReset sets every
            // slot to 1.
            if (ZyuminService[ArtistIndex][4] == 0 && LiveHumanMax == 0)
            {
                LiveHumanY[LiveHumanMax] = NEWS_50MAN;
                LiveHumanX[LiveHumanMax] = -30;
                heliFlag = 1;
                PosY = -20;
                PosYFlag = 0;
            }
            LiveHumanX_[LiveHumanMax] = LiveHumanX[LiveHumanMax];
            LiveHumanZisya[LiveHumanMax] = 0;
            LiveHumanZyumin[LiveHumanMax] = HumanZyumin[HumanIndex];
            LiveHumanMax++;
            HumanGoodsBuyCount = 0;
            int tAX;
            int tAY;
            tAX = LIVE_MANZOKU_2;
            tAY = 38;
            // In a unit, each filled member slot adds a performer on row 63; -1 slots are skipped
            // but keep their place in the spacing. Items 0 and 1 sit at tAX and tAX+38, and items
            // from 2 skip one step, so item 2 is at tAX+114 and item 3 at tAX+152.
            if (UnitFlag == 1)
            {
                for (int item = 0; item < UnitZyumin[HumanIndex].Length; item++)
                {
                    if (UnitZyumin[HumanIndex][item] == -1)
                    {
                        continue;
                    }
                    LiveHumanZyumin[LiveHumanMax] = UnitZyumin[HumanIndex][item];
                    if (item >= 2)
                    {
                        LiveHumanX[LiveHumanMax] = (tAX + (tAY * (item + 1)));
                    }
                    else
                    {
                        LiveHumanX[LiveHumanMax] = (tAX + (tAY * item));
                    }
                    LiveHumanX_[LiveHumanMax] = LiveHumanX[LiveHumanMax];
                    LiveHumanY[LiveHumanMax] = 63;
                    LiveHumanZisya[LiveHumanMax] = 0;
                    LiveHumanMax++;
                }
            }
            // Scales the LiveHumanMaxX by LiveHumanMaxY grid by visitors over capacity; since
            // LiveInHumanMax is capacity times NEWS_500MAN/100, this comes to about NEWS_500MAN
            // percent of the grid. LiveSyuyoMax for the venue must not be 0.
            HumanDexMax = ((LiveInHumanMax*(LiveHumanMaxX*LiveHumanMaxY))/LiveSyuyoMax[LiveIndex]);

            // -1 marks every seat and stall spot as unassigned before spots are handed out.
            a = 0;
            for (; a < HumanDexX.Length; a++)
            {
                HumanDexSpot[a] = -1;
            }
            a = 0;
            for (; a < HumanGoodsStallSpot.Length; a++)
            {
                HumanGoodsStallSpot[a] = -1;
            }
            a = 0;
            for (; a < HumanDexStallSpot.Length; a++)
            {
                HumanDexStallSpot[a] = -1;
            }
            // tFlag marks spots already taken, so members get distinct spots while any are free.
            // Members 0, 1 and 2 draw from fixed sets 4-6, 4-8 and 3-7; later members draw from
            // all free spots, spot b entered (LiveHumanMaxY - b/NEWS_100MAN)*6 times, so lower
            // values of b/NEWS_100MAN are drawn more often. tFlag needs at least 9 entries.
            int[] tFlag = new int[HumanDexTime.Length];
            a = 0;
            for (; a < HumanDexTime.Length; a++)
            {
                TListMax = 0;
                if (a == 0)
                {
                    if (tFlag[4] == 0)
                    {
                        TList[TListMax++] = 4;
                    }
                    if (tFlag[5] == 0)
                    {
                        TList[TListMax++] = 5;
                    }
                    if (tFlag[6] == 0)
                    {
                        TList[TListMax++] = 6;
                    }
                }
                else
                    if (a == 1)
                    {
                        if (tFlag[4] == 0)
                        {
                            TList[TListMax++] = 4;
                        }
                        if (tFlag[5] == 0)
                        {
                            TList[TListMax++] = 5;
                        }
                        if (tFlag[6] == 0)
                        {
                            TList[TListMax++] = 6;
                        }
                        if (tFlag[7] == 0)
                        {
                            TList[TListMax++] = 7;
                        }
                        if (tFlag[8] == 0)
                        {
                            TList[TListMax++] = 8;
                        }
                    }
                    else
                        if (a == 2)
                        {
                            if (tFlag[3] == 0)
                            {
                                TList[TListMax++] = 3;
                            }
                            if (tFlag[4] == 0)
                            {
                                TList[TListMax++] = 4;
                            }
                            if (tFlag[5] == 0)
                            {
                                TList[TListMax++] = 5;
                            }
                            if (tFlag[6] == 0)
                            {
                                TList[TListMax++] = 6;
                            }
                            if (tFlag[7] == 0)
                            {
                                TList[TListMax++] = 7;
                            }
                        }
                        else
                        {
                            for (b = 0; b < HumanDexTime.Length; b++)
                            {
                                if (tFlag[b] == 0)
                                {
                                    for (c = 0; c < ((LiveHumanMaxY - b /NEWS_100MAN)*6); c++)
                                    {
                                        TList[TListMax++] = b;
                                    }
                                }
                            }
                        }
                // With no spot left, TListMax is forced to 1 and the draw takes TList[0] as it
                // stands from the previous member.
                if (TListMax <= 0)
                {
                    TListMax = 1;
                }
                int tLIndex = TList[Rndm(TListMax)];
                tFlag[tLIndex] = 1;
                HumanDexSpot[a] = tLIndex;
            }
            a = 0;
            // Positions are kept in tenths, the seat formula's units times 10. Each member starts
            // 250 plus Rndm(10) units down and 1 plus Rndm(NEWS_SERVICE) units left or right of
            // its seat x, the side chosen by (spot % NEWS_100MAN)/7.
            for (; a < HumanDexX.Length; a++)
            {
                if (((HumanDexSpot[a]%NEWS_100MAN)/7) == 0)
                {
                    HumanDexX[a] = ((LiveHumanDexX(HumanDexSpot[a]) - 1 - Rndm(NEWS_SERVICE))*10);
                }
                else
                {
                    HumanDexX[a] = ((LiveHumanDexX(HumanDexSpot[a]) + 1 + Rndm(NEWS_SERVICE))*10);
                }
                HumanDexY[a] = ((220 + Rndm(10) + 30)*10);
                b = (1 + Rndm(50));
                // Member 55 and, at a venue whose LivePoint is NEWS_RANC5, every figure are forced
                // to graph NEWS_SERVICE and type 1 after the weighted draw.
                HumanDexType[a] = HumanDexTypeProg();
                HumanDexGraph[a] = HumanDexTypeCheck(HumanDexType[a]);
                if (a == 55)
                {
                    HumanDexGraph[a] = NEWS_SERVICE;
                    HumanDexType[a] = 1;
                }
                if (LivePoint[LiveIndex] == NEWS_RANC5)
                {
                    HumanDexGraph[a] = NEWS_SERVICE;
                    HumanDexType[a] = 1;
                }
            }
            a = 0;
            for (; a < HumanDexStallX.Length; a++)
            {
                // Sign-stall figures start at x (100 + Rndm(100))*10 and y 3000, with the same
                // type and figure rules as the seats.
                HumanDexStallX[a] = ((100 + Rndm(100))*10);
                HumanDexStallY[a] = 3000;
                HumanDexStallType[a] = HumanDexTypeProg();
                HumanDexStallGraph[a] = HumanDexTypeCheck(HumanDexStallType[a]);
                if (LivePoint[LiveIndex] == NEWS_RANC5)
                {
                    HumanDexStallGraph[a] = NEWS_SERVICE;
                    HumanDexStallType[a] = 1;
                }
            }
            // goodsStallSwitch1 flips at every a divisible by 4, so row 0 runs forward with 0 and
            // the rows then alternate. For example, a=5 is row 1 in reverse: HumanStallRow gives
            // 2070 - 2*160 - 50 = 1700, and PY is 2600 + 100 = 2700.
            goodsStallSwitch1 = 1;
            a = 0;
            for (; a < HumanGoodsStallX.Length; a++)
            {
                HumanGoodsStallX[a] = ((100 + Rndm(100))*10);
                HumanGoodsStallY[a] = 3000;
                if (a%4 == 0 || a%8 == 0)
                {
                    goodsStallSwitch1 = (goodsStallSwitch1 + 1)%2;
                }
                HumanGoodsStallPX[a] = HumanStallRow(a, 2070, 4, ((a/4)*50),
                    goodsStallSwitch1);
                HumanGoodsStallPY[a] = (2600 + ((a/4)*100));
                HumanGoodsStallType[a] = HumanDexTypeProg();
                HumanGoodsStallGraph[a] = HumanDexTypeCheck(HumanGoodsStallType[a]);
                if (LivePoint[LiveIndex] == NEWS_RANC5)
                {
                    HumanGoodsStallGraph[a] = NEWS_SERVICE;
                    HumanGoodsStallType[a] = 1;
                }
            }
            HumanGoodsFlag = 0;
            HumanGoodsStallSorting3 = 0;
            HumanGoodsStallMax = 0;
            // Only the first HumanDexMax members are put on their seats at full alpha; the rest
            // keep the entry positions set above.
            a = 0;
            for (; a < HumanDexX.Length; a++)
            {
                if (a < HumanDexMax)
                {
                    HumanDexX[a] = (LiveHumanDexX(HumanDexSpot[a])*10);
                    HumanDexY[a] = (LiveHumanDexY(HumanDexSpot[a])*10);
                    HumanDexPX[a] = HumanDexX[a];
                    HumanDexPY[a] = HumanDexY[a];
                    HumanDexAlpha[a] = 255;
                }
            }
            // Written after the score has read it, so this show counts only against the next one.
            HumanZenkaiLive[HumanIndex] = TimeDay;
            // Energy starts at NEWS_SERVICE percent of the maximum, plus 50 when service slot 5 is
            // 0, or plus serviceVal*10 when slot 0 is 0 and serviceType is 3. Slot 5 is checked
            // first, so it wins when both apply.
            if (ZyuminService[ArtistIndex][5] == 0)
            {
                HumanKiryokuNow[HumanIndex] = ((HumanKiryokuMax[HumanIndex]*NEWS_SERVICE/100) + 50);
            }
            else
                if (((ZyuminService[ArtistIndex][0] == 0) && (serviceType == 3)))
                {
                    HumanKiryokuNow[HumanIndex] = ((HumanKiryokuMax[HumanIndex]*NEWS_SERVICE/100) + (serviceVal*10));
                }
                else
                {
                    HumanKiryokuNow[HumanIndex] = ((HumanKiryokuMax[HumanIndex]*NEWS_SERVICE)/100);
                }
            // goodsStallSwitch1 goes back to 1 here because the stall layout loop changed it.
            SoundBGM = 4;
            SoundPlay(0, SoundBGM);
            MainMode = 3;
            ModeForm = 0;
            FormTime = 0;
            FormTime2 = 0;
            FormTime3 = 0;
            EncoreFlag = 0;
            LiveDoubt = 0;
            SignFukiTime = 0;
            FormUnload = 0;
            liveSelectCDFlag = false;
            signStallSwitch = 1;
            goodsStallSwitch1 = 1;
            goodsStallSwitch2 = 0;
            LiveGoodsSales = 0;
            HumanDexStallMax = 0;
            FallFlag = 0;
            a = 0;
            for (; a < 5; a++)
            {
                Fall[a] = 0;
                FallVar[a] = 0;
            }
            a = 0;
            // GoodsBuy in mode 0 counts each show's goods sales in GoodsLive, so it is zeroed per
            // show.
            for (; a < GoodsMax; a++)
            {
                GoodsLive[a] = 0;
            }
        }


        /// <summary>
        /// Opens the goods screen, ModeForm 45, with cursor and page at zero after GoodsList
        /// refills the list.
        /// </summary>
        public static void StartGoodsForm()
        {
            FormX = 0;
            FormY = 0;
            StatusX = 0;
            StatusY = 0;
            GoodsList();
            ModeForm = 45;
        }

        /// <summary>
        /// Lists goods with GoodsEnabled of 2 or more, except 5, in index order. List and ListMax
        /// are shared with other screens, so this replaces any list built before.
        /// </summary>
        public static void GoodsList()
        {
            ListMax = 0;
            for (int a = 0; a < GoodsMax; a++)
            {
                if (GoodsEnabled[a] >= 2 && GoodsEnabled[a] != 5)
                {
                    List[ListMax++] = a;
                }
            }
        }

        /// <summary>
        /// Lists records enabled at 3 or more, or with a star rating within KaishaStar, then opens
        /// ModeForm NEWS_TROPHY5. StatusX lands on the artist's current record; if that record is
        /// not listed it stays 0.
        /// </summary>
        public static void StartRecordIseki()
        {
            EventGChange(2, 4);
            StatusX = 0;
            StatusY = 0;
            ListMax = 0;
            for (int a = 0; a < RecordMax; a++)
            {
                if ((RecordEnabled[a] >= 3 || RecordStar[a] <= KaishaStar))
                {
                    if (HumanRecord[HumanIndex] == a)
                    {
                        StatusX = ListMax;
                    }
                    List[ListMax++] = a;
                }
            }
            ModeForm = NEWS_TROPHY5;
        }

        /// <summary>
        /// Releases the pending new CD: raises the company's best parameters, pushes the artist's
        /// CD history down one slot, writes the new CD into slot 0, links a sales slot and works
        /// out its popularity total and sales periods.
        /// </summary>
        public static void StartNewCD()
        {
            int a = 0;
            // KaishaNewCDMaxPara keeps the running maximum of each of the four new-CD parameters.
            for (; a < 4; a++)
            {
                if (KaishaNewCDMaxPara[a] < HumanNewCDPara[HumanIndex][a])
                {
                    KaishaNewCDMaxPara[a] = HumanNewCDPara[HumanIndex][a];
                }
            }
            KaishaProjectMax++;
            ZyuminCDMax[ZyuminIndex]++;
            a = 0;
            int b, c;
            // Shifts every history array down one, starting from the end so each entry is copied
            // before it is overwritten; the last entry is dropped. With a length of 3, a=0 copies
            // 1 to 2, then a=1 copies 0 to 1. Row 0's length is used for every artist, so all rows
            // must be at least that long.
            for (; a < (HumanCDName[0].Length - 1); a++)
            {
                HumanCDName[HumanIndex][(HumanCDName[0].Length - a - 1)] = HumanCDName[HumanIndex][
                    (HumanCDName[0].Length - a - 2)];
                HumanCDUriage[HumanIndex][(HumanCDName[0].Length - a - 1)] = HumanCDUriage[HumanIndex][
                    (HumanCDName[0].Length - a - 2)];
                HumanCDRieki[HumanIndex][(HumanCDName[0].Length - a - 1)] = HumanCDRieki[HumanIndex][
                    (HumanCDName[0].Length - a - 2)];
                HumanCDThemaIndex[HumanIndex][(HumanCDName[0].Length - a - 1)] = HumanCDThemaIndex[HumanIndex][
                    (HumanCDName[0].Length - a - 2)];
                HumanCDThemaLevel[HumanIndex][(HumanCDName[0].Length - a - 1)] = HumanCDThemaLevel[HumanIndex][
                    (HumanCDName[0].Length - a - 2)];
                HumanCDDay[HumanIndex][(HumanCDName[0].Length - a - 1)] = HumanCDDay[HumanIndex][
                    (HumanCDName[0].Length - a - 2)];
                HumanCDTopChart[HumanIndex][(HumanCDName[0].Length - a - 1)] = HumanCDTopChart[HumanIndex][
                    (HumanCDName[0].Length - a - 2)];
                c = 0;
                for (; c < HumanCDPara[0][0].Length; c++)
                {
                    HumanCDPara[HumanIndex][(HumanCDName[0].Length - a - 1)][c] = HumanCDPara[HumanIndex][
                        (HumanCDName[0].Length - a - 2)][c];
                }
            }
            HumanCDName[HumanIndex][0] = NewCDNameTemp;
            HumanCDUriage[HumanIndex][0] = 0;
            HumanCDRieki[HumanIndex][0] = 0;
            HumanCDThemaIndex[HumanIndex][0] = HumanNewCDThemaIndex[HumanIndex];
            HumanCDThemaLevel[HumanIndex][0] = HumanNewCDThemaLevel[HumanIndex];
            // The new CD's day is set to TimeDay + 1.
            HumanCDDay[HumanIndex][0] = TimeDay + 1;
            HumanCDTopChart[HumanIndex][0] = 0;
            b = 0;
            for (; b < HumanCDPara[0][0].Length; b++)
            {
                HumanCDPara[HumanIndex][0][b] = HumanNewCDPara[HumanIndex][b];
            }
            HumanNewCDTime[HumanIndex] = 0;
            HumanNewCDNow[HumanIndex] = 0;
            HumanNewCDMax[HumanIndex] = 0;
            // An artist with no sales slot takes the first HanbaiHuman entry that is -1, linked
            // both ways; a free entry must exist.
            if (HumanHanbai[HumanIndex] == -1)
            {
                HanbaiIndex = -1;
                a = 0;
                for (; a < HanbaiHuman.Length; a++)
                {
                    if (HanbaiHuman[a] == -1)
                    {
                        HanbaiIndex = a;
                        break;
                    }
                }
                HumanHanbai[HumanIndex] = HanbaiIndex;
                HanbaiHuman[HanbaiIndex] = HumanIndex;
            }
            else
            {
                HanbaiIndex = HumanHanbai[HumanIndex];
            }
            LogD(LT("歌手にｺﾝｾﾌﾟﾄ追加"));
            // Adds the CD's eight concept values to the artist's totals, logging each before and
            // after.
            a = 0;
            for (; a < 8; a++)
            {
                string tLog = (ConceptName[a] + "\t" + ZyuminConceptAllNow[ZyuminIndex][a]);
                ZyuminConceptAllNow[ZyuminIndex][a] += HumanNewCDConcept[HumanIndex][a];
                tLog += LT("→\t<0>", ZyuminConceptAllNow[ZyuminIndex][a]);
                LogD(tLog);
            }
            // The slot's weekly, chart and event records restart for the new CD.
            a = 0;
            for (; a < HanbaiWeekly[0].Length; a++)
            {
                HanbaiWeekly[HanbaiIndex][a] = 0;
                HanbaiChart[HanbaiIndex][a] = 0;
            }
            a = 0;
            for (; a < HanbaiEvent[0].Length; a++)
            {
                HanbaiEvent[HanbaiIndex][a] = 0;
            }
            HanbaiRieki[HanbaiIndex] = 0;
            HanbaiTime[HanbaiIndex] = 1;
            HanbaiProject[HanbaiIndex] = KaishaProjectMax;
            HanbaiNinkiMax[HanbaiIndex] = 0;
            int tTNinki = 0;
            int tHantei = 0;
            // tTNinki, stored later as HanbaiNinkiMax, sums the parts in turn: theme popularity
            // counted twice plus theme level, then expectation counted twice.
            tHantei += (ThemaNinki[HumanCDThemaIndex[HumanIndex][0]]*2);
            LogD(("TKiso0=" + tHantei));
            tHantei += HumanCDThemaLevel[HumanIndex][0];
            tTNinki += tHantei;
            LogD(("TKiso1=" + tHantei));
            int tTKitai = 0;
            tTKitai += (HumanNewCDKitai[HumanIndex]*2);
            tTNinki += tTKitai;
            LogD(("TKitai=" + tTKitai));
            int tTCDPara = 0;
            // Each of the four CD parameters is scored in bands: below NEWS_SERVICE one for one,
            // below 40 two per point above NEWS_SERVICE, from 40 up 80 plus three per point above
            // 40. For example, 50 scores 80 + 30 = 110.
            a = 0;
            if (HumanNewCDPara[HumanIndex][a] < NEWS_SERVICE)
            {
                tTCDPara += HumanNewCDPara[HumanIndex][a];
            }
            else
                if (HumanNewCDPara[HumanIndex][a] < 40)
                {
                    tTCDPara += (NEWS_SERVICE + ((HumanNewCDPara[HumanIndex][a] - NEWS_SERVICE)*2));
                }
                else
                {
                    tTCDPara += (80 + ((HumanNewCDPara[HumanIndex][a] - 40)*3));
                }
            a = 1;
            if (HumanNewCDPara[HumanIndex][a] < NEWS_SERVICE)
            {
                tTCDPara += HumanNewCDPara[HumanIndex][a];
            }
            else
                if (HumanNewCDPara[HumanIndex][a] < 40)
                {
                    tTCDPara += (NEWS_SERVICE + ((HumanNewCDPara[HumanIndex][a] - NEWS_SERVICE)*2));
                }
                else
                {
                    tTCDPara += (80 + ((HumanNewCDPara[HumanIndex][a] - 40)*3));
                }
            a = 2;
            if (HumanNewCDPara[HumanIndex][a] < NEWS_SERVICE)
            {
                tTCDPara += HumanNewCDPara[HumanIndex][a];
            }
            else
                if (HumanNewCDPara[HumanIndex][a] < 40)
                {
                    tTCDPara += (NEWS_SERVICE + ((HumanNewCDPara[HumanIndex][a] - NEWS_SERVICE)*2));
                }
                else
                {
                    tTCDPara += (80 + ((HumanNewCDPara[HumanIndex][a] - 40)*3));
                }
            a = 3;
            if (HumanNewCDPara[HumanIndex][a] < NEWS_SERVICE)
            {
                tTCDPara += HumanNewCDPara[HumanIndex][a];
            }
            else
                if (HumanNewCDPara[HumanIndex][a] < 40)
                {
                    tTCDPara += (NEWS_SERVICE + ((HumanNewCDPara[HumanIndex][a] - NEWS_SERVICE)*2));
                }
                else
                {
                    tTCDPara += (80 + ((HumanNewCDPara[HumanIndex][a] - 40)*3));
                }
            tTNinki += tTCDPara;
            LogD(("TCDPara=" + tTCDPara));
            // The six current parameters are summed; below 400 a tenth counts, so 300 gives 30,
            // and from 400 it is 100 plus one per NEWS_SERVICE above 400.
            int tNowPara = 0;
            b = 0;
            a = 0;
            for (; a < 6; a++)
            {
                b += CallZyuminParaNow(ZyuminIndex, a);
            }
            if (b < 400)
            {
                tNowPara = (b/10);
            }
            else
            {
                tNowPara = (100 + ((b - 400)/NEWS_SERVICE));
            }
            LogD(("TNowPara=" + tNowPara));
            tTNinki += tNowPara;
            // Titles at level 6 or more give 5 each below 10, then 50 plus 2 per title above 10,
            // so 12 titles give 54.
            int tSPara = 0;
            b = 0;
            a = 0;
            for (; a < SyogoMax; a++)
            {
                if (ZyuminSyogoLevel[ZyuminIndex][a] >= 6)
                {
                    b++;
                }
            }
            if (b < 10)
            {
                tSPara = (b*5);
            }
            else
            {
                tSPara = (50 + ((b - 10)*2));
            }
            LogD(("TSyogoPara=" + tSPara));
            tTNinki += tSPara;
            // Records held give 10 each below 8, then 100 plus 2 per record above 8, so 9 give
            // 102. The records at RecordPointIndex[9] and [10] add 10 and NEWS_SERVICE on top.
            int tRPara = 0;
            b = 0;
            a = 0;
            for (; a < RecordMax; a++)
            {
                if (ZyuminToroRecord[ZyuminIndex][a] > 0)
                {
                    b++;
                }
            }
            if (b < 8)
            {
                tRPara = (b*10);
            }
            else
            {
                tRPara = (100 + ((b - 8)*2));
            }
            if (ZyuminToroRecord[ZyuminIndex][RecordPointIndex[9]] > 0)
            {
                tRPara += 10;
            }
            if (ZyuminToroRecord[ZyuminIndex][RecordPointIndex[10]] > 0)
            {
                tRPara += NEWS_SERVICE;
            }
            LogD(("TToroPara=" + tRPara));
            tTNinki += tRPara;
            HanbaiNinkiMax[HanbaiIndex] = tTNinki;
            LogD(("HanbaiNinkiMax=" + HanbaiNinkiMax[HanbaiIndex]));
            // The length factor starts at 50, adds up to 10 for months signed and up to 30 for the
            // popularity total, and is capped at 100. For example, 25 months give 2 and a total of
            // 500 gives 15, so 67.
            int tLong = 50;
            LogD(LT("", tLong));
            c = 0;
            b = ZyuminSyozokuMonth[ZyuminIndex];
            if (b <= 40)
            {
                c = (b/10);
            }
            else
                if (b <= 80)
                {
                    c = (4 + ((b - 40)/NEWS_SERVICE));
                }
                else
                {
                    c = 10;
                }
            LogD(LT("", c));
            tLong += c;
            c = 0;
            if (tTNinki >= 1000)
            {
                c = 30;
            }
            else
            {
                c = ((tTNinki*30)/1000);
            }
            LogD(LT("", c));
            tLong += c;
            if (tLong >= 100)
            {
                tLong = 100;
            }
            // HanbaiLong is TimeWeekHanbai times tLong/10, minus one; the bonus is 70% of it and
            // the popularity period is 30 shorter, floored at 0. A HanbaiLong of 99 gives a bonus
            // of 69 and a popularity period of 69.
            HanbaiLong[HanbaiIndex] = (TimeWeekHanbai*tLong/10 - 1);
            LogD(LT("販売期間=<0>", HanbaiLong[HanbaiIndex]));
            HanbaiBonus[HanbaiIndex] = (HanbaiLong[HanbaiIndex]*7/10);
            HanbaiNinkiLong[HanbaiIndex] = (HanbaiLong[HanbaiIndex] - 30);
            if (HanbaiNinkiLong[HanbaiIndex] < 0)
            {
                HanbaiNinkiLong[HanbaiIndex] = 0;
            }
            LogD((((((("HanbaiLong=" + HanbaiLong[HanbaiIndex] + " HanbaiBonus=") + HanbaiBonus[HanbaiIndex]) +
                    " HanbaiNinkiLong") + HanbaiNinkiLong[HanbaiIndex]))));
        }

        /// <summary>
        /// Prepares the audition for the record at RecordIndex: clears the Hato arrays and play
        /// state, scores the artist into AudiPointMax, charges RecordHiyou through Calcu and opens
        /// dialogue with KaiwaNextAction 5.
        /// </summary>
        public static void StartAudition()
        {
            int a = 0;
            for (; a < HatoX.Length; a++)
            {
                HatoX[a] = 0;
                HatoY[a] = 0;
                HatoPowerY[a] = 0;
                HatoTime[a] = 0;
            }
            HumanPlayMode[HumanIndex] = 0;
            HumanPlayNow[HumanIndex] = 0;
            HumanPlayTime[HumanIndex] = 0;
            AudiPointNow = 0;
            AudiPointZenkaiTime = 0;
            AudiPointMax = 0;
            int tPara;
            // HumanFire levels 1 to 4 raise every parameter by 3, 5, 7 or 10 percent; any other
            // value leaves 100.
            int tFireP = 100;
            if (HumanFire[HumanIndex] == 1)
            {
                tFireP = (100 + 3);
            }
            else
                if (HumanFire[HumanIndex] == 2)
                {
                    tFireP = (100 + 5);
                }
                else
                    if (HumanFire[HumanIndex] == 3)
                    {
                        tFireP = (100 + 7);
                    }
                    else
                        if (HumanFire[HumanIndex] == 4)
                        {
                            tFireP = (100 + 10);
                        }
            // The boosted six-parameter sum earns up to 7 points in proportion to
            // RecordGokakuPara; 150 against 300 gives 3.
            int tAP = 0;
            a = 0;
            for (; a < 6; a++)
            {
                tAP += ((CallZyuminParaNow(HumanZyumin[HumanIndex], a)*tFireP)/100);
            }
            tPara = 0;
            if (tAP >= RecordGokakuPara[RecordIndex])
            {
                tPara = 7;
            }
            else
            {
                tPara = ((tAP*7)/RecordGokakuPara[RecordIndex]);
            }
            AudiPointMax += tPara;
            LogD(LT("パラメータ分=<0> 合格最低パラメータ=<1> = <2>", ((tAP + "\t" + RecordGokakuPara[RecordIndex]) + "\t") +
                                                                   tPara));
            // The lowest boosted parameter earns 4 points per RecordGokakuMin with no cap, so
            // twice the required minimum gives 8. The search starts at 999, so only a value below
            // it replaces it.
            int tMinPara = 999;
            a = 0;
            for (; a < 6; a++)
            {
                if (tMinPara > ((CallZyuminParaNow(HumanZyumin[HumanIndex], a)*tFireP)/100))
                {
                    tMinPara = ((CallZyuminParaNow(HumanZyumin[HumanIndex], a)*tFireP)/100);
                }
            }
            tPara = ((tMinPara*4)/RecordGokakuMin[RecordIndex]);
            AudiPointMax += tPara;
            LogD(LT("最低能力=<0> 合格最低能力水準=<1> = <2>", ((tMinPara + "\t" + RecordGokakuMin[RecordIndex]) + "\t") + tPara));
            int tRcnt = 0;
            a = 0;
            for (; a < RecordMax; a++)
            {
                if (ZyuminToroRecord[HumanZyumin[HumanIndex]][a] > 0)
                {
                    tRcnt++;
                }
            }
            LogD(LT("", tRcnt));
            // Raw points are replaced by tier values tested from NEWS_FAN1 down, first match
            // winning; points below NEWS_RANC5 keep their value, and the result is at least 4.
            if (AudiPointMax >= NEWS_FAN1)
            {
                AudiPointMax = NEWS_50MAN;
            }
            else
                if (AudiPointMax >= NEWS_100MAN)
                {
                    AudiPointMax = NEWS_RANC5;
                }
                else
                    if (AudiPointMax >= NEWS_RANC5)
                    {
                        AudiPointMax = NEWS_RANC3;
                    }
            if (AudiPointMax < 4)
            {
                AudiPointMax = 4;
            }
            RecordToroHituyo = 0;
            // At the top tier each record rank needs held records: rank 5 at least 1, 6 at least
            // 2, 7 at least 5, 8 at least 4, 9 at least 8. Short of that the score drops to 10 and
            // RecordToroHituyo is set.
            if (AudiPointMax >= NEWS_RANC3)
            {
                if (RecordPoint[RecordIndex] == 5 && tRcnt <= 0)
                {
                    AudiPointMax = 10;
                    RecordToroHituyo = 1;
                }
                if (RecordPoint[RecordIndex] == 6 && tRcnt <= 1)
                {
                    AudiPointMax = 10;
                    RecordToroHituyo = 1;
                }
                if (RecordPoint[RecordIndex] == 7 && tRcnt <= 4)
                {
                    AudiPointMax = 10;
                    RecordToroHituyo = 1;
                }
                if (RecordPoint[RecordIndex] == 8 && tRcnt <= 3)
                {
                    AudiPointMax = 10;
                    RecordToroHituyo = 1;
                }
                if (RecordPoint[RecordIndex] == 9 && tRcnt <= 7)
                {
                    AudiPointMax = 10;
                    RecordToroHituyo = 1;
                }
            }
            FormTime = 0;
            FormX = 0;
            EventGChange(2, 6);
            // The fee goes to Calcu as a negative amount with 6 as its second argument.
            Calcu(-RecordHiyou[RecordIndex], 6);
            AddKaiwa(LT("緊張しますが日頃のレッスンを思い出して頑張って参ります!!"), 0, 1, NEWS_100MAN, 4, ZyuminName[ZyuminIndex],
                 ZyuminGraph[ZyuminIndex]);
            KaiwaNextAction = 5;
        }

        /// <summary>
        /// Clears scene timing, text state and every scene figure (x -200, no human, spot -1, speed
        /// 8), then sets SceneMode to TIndex, loads background 3 and opens ModeForm 62.
        /// </summary>
        public static void StartScene(int TIndex)
        {
            FormTime = 0;
            SceneTime = 0;
            SceneMode = 0;
            SceneHome = -1;
            SceneCount = 0;
            SceneTimeNow = 0;
            SceneTimeMax = 0;
            SceneStringTime = -1;
            SceneStringMode = 0;
            SceneStringMemo = string.Empty;
            EventStringCenter = 1;
            HumanSceneMax = 0;
            for (int a = 0; a < HumanSceneX.Length; a++)
            {
                HumanSceneX[a] = -200;
                HumanSceneY[a] = 0;
                HumanScenePX[a] = -200;
                HumanScenePY[a] = 0;
                HumanSceneHuman[a] = -1;
                HumanSceneGraph[a] = 0;
                HumanSceneMode[a] = 0;
                HumanSceneWalk[a] = 0;
                HumanSceneTime[a] = 0;
                HumanSceneSpeed[a] = 8;
                HumanSceneSpot[a] = -1;
                HumanSceneFukiIndex[a] = 0;
                HumanSceneFukiTime[a] = 0;
                HumanSceneFukiMode[a] = 0;
                HumanSceneFukiPlus[a] = 0;
                HumanSceneFukiY[a] = 0;
            }
            FormPageNow = 0;
            SceneMode = TIndex;
            SceneTimeNow = 1;
            SceneGraph = 3;
            EventGChange(2, SceneGraph);
            ModeForm = 62;
        }

        /// <summary>
        /// For example, spot 15 is row 1, column 1: x = 22 + 15 + 7 = 44 and, from LiveHumanDexY, y
        /// = 150 + 13 = 163. StartLive multiplies both by 10.
        /// </summary>
        public static int LiveHumanDexX(int TSpot)
        {
            // Seats run 14 to a row; every other row is shifted half a seat.
            return 22 + (TSpot%14)*15 + ((TSpot/14)%2)*7;
        }

        public static int LiveHumanDexY(int TSpot)
        {
            // Row 0 is nearest the stage.
            return 150 + (TSpot/14)*13;
        }

        public static int HumanDexTypeProg()
        {
            // Picks an audience type (fan group a: age a % 4, sex a / 4), weighted by the venue's
            // share of that type plus the artist's share of fans in it.
            int total = 0;
            for (int a = 0; a < 8; a++)
            {
                total += ZyuminNinki[ZyuminIndex][a%4][a/4];
            }
            int[] w = new int[8];
            int sum = 0;
            for (int a = 0; a < w.Length; a++)
            {
                // The added 1 keeps each type drawable when both its venue value and its
                // popularity share are 0; the share is skipped when total is 0 to avoid dividing
                // by it.
                w[a] = 1 + LiveHumanType[a][LiveIndex];
                if (total > 0)
                {
                    w[a] += ZyuminNinki[ZyuminIndex][a%4][a/4]*100/total;
                }
                sum += w[a];
            }
            // Roulette draw: with weights 2 and 3 and r = 4, type 0 leaves 2 and type 1 takes it
            // below 0, so 1 is picked. The final return 0 covers a draw that passes every weight.
            int r = Rndm(sum);
            for (int a = 0; a < w.Length; a++)
            {
                r -= w[a];
                if (r < 0)
                {
                    return a;
                }
            }
            return 0;
        }

        public static int HumanDexTypeCheck(int TType)
        {
            // Two figures per audience type.
            return TType*2 + Rndm(2);
        }

        public static void HeartSet(int t)
        {
            // The heart rises and fades in over 20 frames, then the burst effect plays.
            HumanDexHeartTime[t] = 20;
            HumanDexHeartX[t] = 0;
            HumanDexHeartAlpha[t] = 0;
            // The burst restarts from frame 0 on every call.
            HumanDexEffectEnable[t] = 1;
            HumanDexEffectFrame[t] = 0;
        }

        /// <summary>
        /// At its goal and within HumanWidthDistan of its point, walker t stops and drops meet
        /// modes 1 and 2; a type 2 walker at point 100 moves on to 101. Otherwise, only when
        /// KaishaOffice is 0, points cycle 0, 1, 2, 3, 0, and point 100 goes to 66 unless the goal
        /// is one of the listed points. NextTarget runs in every case with the point as it now
        /// stands.
        /// </summary>
        public void NextPoint(int t)
        {
            int g = HumanGoalPoint[t];
            if (HumanNowPoint[t] == g)
            {
                if (Distan(HumanX[t], HumanY[t], HumanPX[t], HumanPY[t]) <= HumanWidthDistan)
                {
                    if (HumanMeetMode[t] == 1 || HumanMeetMode[t] == 2)
                    {
                        HumanMeetMode[t] = 0;
                    }
                    HumanStop[t] = 1;
                    if (HumanNowPoint[t] == 100 && HumanSyurui[t] == 2)
                    {
                        HumanNowPoint[t] = 101;
                    }
                }
            }
            else
                if (KaishaOffice == 0)
                {
                    if (HumanNowPoint[t] == 0)
                    {
                        HumanNowPoint[t] = 1;
                    }
                    else
                        if (HumanNowPoint[t] == 1)
                        {
                            HumanNowPoint[t] = 2;
                        }
                        else
                            switch (HumanNowPoint[t])
                            {
                                case 2:
                                    HumanNowPoint[t] = 3; break;
                                case 3:
                                    HumanNowPoint[t] = 0; break;
                                case 100:
                                    if (!((g == 5 || g == 6 || g == 7 || g == 8 || g == NEWS_RANC3 || g == NEWS_RANC5 || g == 101)))
                                    {
                                        HumanNowPoint[t] = 66;
                                    }
                                    break;
                            }
                }
            NextTarget(HumanNowPoint[t], t, 1);
        }
    }
}
