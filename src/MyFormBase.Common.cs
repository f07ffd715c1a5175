/*
 * Shared game routines for the forms, working on static slot arrays. AddHuman claims the first
 * free human and object slots and resets every per-human table, and DelHuman releases them again.
 * Events, messages and notes each go into the first slot marked 0 in EventMode, MessageTime or
 * OnpuEnabled. AddKaiwa splits dialogue text into KaiwaLine rows grouped in pages of THeight.
 * ActionPlay maps a mode and a frame count to one of five values, and Atan2 and Distan give the
 * direction and distance between two points. The level-up finishers add the stored gains, load a
 * form and open a dialogue that returns to it.
 */
using bririlin;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;

//=============================================================================
/** フォーム共通 */
//=============================================================================
namespace form
{
	public partial class MyFormBase : FormBase
	{
		
		//=============================================================================
		/** アクションチェック */
		//=============================================================================
		public static int ActionPlay(int TMode, int TTime, int TPoint)
		{
			// Five output slots, and TPoint picks one. Slot 1 is never written and stays 0; slot 0
			// is set only in mode 1 and slot 3 only in mode 6. A TMode outside 0 to 7 returns 0
			// for every TPoint.
			int[] a = new int[5];

			if (TMode == 0)
			{
				a[4] = 1;				// 得に無し
			}
			if (TMode == 1)
			{
				// The range checks run in order, so TTime lands in the first bound it meets: 50
				// passes 44 and stops at 52, and values above 80 leave slot 2 at 0.
				if (TTime < 40)
				{
					// Below 40 the value alternates every 10 frames: TTime 25 gives 25 / 10 = 2,
					// which is even, so NEWS_SIGNKAI; TTime 15 gives NEWS_ENCORE.
					if ((TTime / 10 % 2) == 0)
					{
						a[2] = NEWS_SIGNKAI;
					}
					else
					{
						a[2] = NEWS_ENCORE;
					}
				}
				else if (TTime <= 44)
				{
					a[2] = 28;
				}
				else if (TTime <= 52)
				{
					a[2] = NEWS_ENCORE;
				}
				else if (TTime <= FALL_TIME)
				{
					a[2] = NEWS_KUTIPAKU;
				}
				else if (TTime <= 64)
				{
					a[2] = NEWS_TROPHY5;
				}
				else if (TTime <= 71)
				{
					a[2] = 6;
				}
				else if (TTime <= 74)
				{
					a[2] = 9;
				}
				else if (TTime <= 77)
				{
					a[2] = 0;
				}
				else if (TTime <= 80)
				{
					a[2] = 3;
				}
				// Slot 0 rises by one every two frames up to 19 at TTime 39. From 40 it counts
				// down from NEWS_SERVICE, so TTime 50 gives NEWS_SERVICE - 5, and from 80 on it
				// stays 0.
				if (TTime < 40)
				{
					a[0] = TTime / 2;
				}
				else if (TTime < 80)
				{
					a[0] = NEWS_SERVICE - (TTime - 40) / 2;
				}
				if (TTime >= 80)
				{
					a[4] = 1;				// 得に無し
				}
			}
			if (TMode == 2)
			{
				// Cycles through four values every 10 frames and repeats every 40: TTime 23 gives
				// 23 / 10 % 4 = 2, so NEWS_RANC5.
				if ((TTime / 10 % 4) == 0)
				{
					a[2] = NEWS_SIGNKAI;
				}
				else if ((TTime / 10 % 4) == 1)
				{
					a[2] = NEWS_ENCORE;
				}
				else if ((TTime / 10 % 4) == 2)
				{
					a[2] = NEWS_RANC5;
				}
				else if ((TTime / 10 % 4) == 3)
				{
					a[2] = NEWS_50MAN;
				}
				if (TTime >= 40)
				{
					a[4] = 1;				// 得に無し
				}
			}
			if (TMode == 3)
			{
				// Only phases 0 and 1 of each 40-frame cycle set slot 2; phases 2 and 3 leave it
				// at 0.
				if ((TTime / 10 % 4) == 0)
				{
					a[2] = 28;
				}
				else if ((TTime / 10 % 4) == 1)
				{
					a[2] = NEWS_TROPHY5;
				}
				if (TTime >= NEWS_SERVICE)
				{
					a[4] = 1;				// 得に無し
				}
			}
			if (TMode == 4)
			{
				// Steps every 4 frames through a four-phase cycle in which phases 1 and 3 share a
				// value; TTime 9 gives 9 / 4 % 4 = 2, so NEWS_SERVICE.
				if ((TTime / 4 % 4) == 0)
				{
					a[2] = NEWS_500MAN;
				}
				else if ((TTime / 4 % 4) == 1)
				{
					a[2] = 3;
				}
				else if ((TTime / 4 % 4) == 2)
				{
					a[2] = NEWS_SERVICE;
				}
				else if ((TTime / 4 % 4) == 3)
				{
					a[2] = 3;
				}
				if (TTime >= NEWS_FAN1)
				{
					a[4] = 1;				// 得に無し
				}
			}
			if (TMode == 5)
			{
				// Alternates in blocks of NEWS_SERVICE frames; the else-if covers the odd blocks.
				if ((TTime / NEWS_SERVICE % 2) == 0)
				{
					a[2] = 3;
				}
				else if ((TTime / NEWS_SERVICE % 2) == 1)
				{
					a[2] = NEWS_SIGNNAGE;
				}
				if (TTime >= 40)
				{
					a[4] = 1;				// 得に無し
				}
			}
			if (TMode == 6)
			{
				// Slot 3 follows this 24-entry curve and wraps with TTime % 24, so TTime 30 reads
				// b[6] = 6.
				int[] b = { 1, 2, 2, 3, 4, 5, 6, 7, 8, 8, 9, 9, 9, 8, 8, 7, 6, 5, 4, 3, 2, 2, 1, 1 };
				a[3] = b[TTime % b.Length];
				a[2] = NEWS_KUTIPAKU;
				// At 95 the curve would give b[23] = 1; it is forced to 2, so the last two frames
				// step 2 and then 1.
				if (TTime == 95)
				{
					a[3] = 2;
				}
				if (TTime == 96)
				{
					// 最後はガオーと閉じて終わり
					a[3] = 1;
				}
				if (TTime >= 96)
				{
					a[4] = 1;				// 得に無し
				}
			}
			if (TMode == 7)
			{
				// TTime / 4 selects a 4-frame step. Steps 3 to 7 hold one value, and the values of
				// steps 0 to 2 repeat at steps 8 to 10.
				if ((TTime / 4) == 0)
				{
					a[2] = 6;
				}
				else if ((TTime / 4) == 1)
				{
					a[2] = 9;
				}
				else if ((TTime / 4) == 2)
				{
					a[2] = 0;
				}
				else if ((TTime / 4) >= 3 && (TTime / 4) < 8)
				{
					a[2] = NEWS_FAN4;
				}
				else if ((TTime / 4) == 8)
				{
					a[2] = 6;
				}
				else if ((TTime / 4) == 9)
				{
					a[2] = 9;
				}
				else if ((TTime / 4) == 10)
				{
					a[2] = 0;
				}
				else if ((TTime / 4) >= NEWS_RANC3 && (TTime / 4) < NEWS_FAN1)
				{
					a[2] = 29;
				}
				if (TTime >= 64)
				{
					a[4] = 1;				// 得に無し
				}
			}

			// A TPoint outside 0 to 4 throws IndexOutOfRangeException.
			return a[TPoint];
		}

		//=============================================================================
		/** 事務所に火をつける */
		//=============================================================================
		public void CallHumanFireOn(int THumanIndex, int TFireIndex)
		{
			// The sound plays only when the stored index is higher than the new one and MainMode
			// and MainForm are both 0; the new index is stored either way.
			if (HumanFire[THumanIndex] > TFireIndex)
			{
				if ((MainMode == 0) && (MainForm == 0))
				{
					SoundPlay(1, 9);
				}
			}
			// The sbyte cast keeps only 8 bits, so TFireIndex must stay within -128 to 127.
			HumanFire[THumanIndex] = (sbyte)TFireIndex;
			HumanZenkaiFireDay[THumanIndex] = TimeDay;

			// HelpTalk[2] makes this event fire once: it is set to 1 before AddEvent, so later
			// calls skip it while the flag stays 1.
			if (HelpTalk[2] == 0)
			{
				HelpTalk[2] = 1;
				AddEvent(NEWS_100MAN, 2, THumanIndex);
			}
		}

		//=============================================================================
		/** 火を消す */
		//=============================================================================
		public static void CallHumanFireOff(int THumanIndex)
		{
			// Only the fire index is cleared; HumanZenkaiFireDay keeps the day set by
			// CallHumanFireOn.
			HumanFire[THumanIndex] = 0;
		}

		//=============================================================================
		/** 目的地設定 */
		//=============================================================================
		public void NextTarget(int TPos, int THumanIndex, int TMode)
		{
			// With TMode 0 the human is placed on target TPos at once. With any other mode only
			// HumanPX and HumanPY change, and HumanX and HumanY keep their values.
			if (TMode == 0)
			{
				HumanX[THumanIndex] = TargetX[TPos];
				HumanY[THumanIndex] = TargetY[TPos];
			}
			HumanPX[THumanIndex] = TargetX[TPos];
			HumanPY[THumanIndex] = TargetY[TPos];
		}

		//=============================================================================
		/** 方角検出 */
		//=============================================================================
		public static int Atan2(int tx1, int ty1, int tx2, int ty2)
		{
			// dy is negated so that positive dy points up on a screen whose y grows downward: from
			// (0,0) to (0,-5) gives dy = 5.
			int dx = (-tx1) + tx2;
			int dy = (-((-ty1) + ty2));
			int rd = 0;

			// Equal points leave rd at 0.
			if (dx == 0 && dy == 0)
			{
				//無し
			}
			else
			{
				int dx1 = dx;
				int dy1 = dy;

				if (dx1 < 0)
				{
					dx1 = -dx1;
				}
				if (dy1 < 0)
				{
					dy1 = -dy1;
				}

				// Dividing by the larger magnitude rescales the vector for the atantbl lookup:
				// that component becomes ±NEWS_500MAN and the other stays within that size. For
				// example, (10, 4) becomes (NEWS_500MAN, 4 * NEWS_500MAN / 10).
				if (dx1 >= dy1)
				{
					dx = dx * NEWS_500MAN / dx1;
					dy = dy * NEWS_500MAN / dx1;
				}
				else
				{
					dx = dx * NEWS_500MAN / dy1;
					dy = dy * NEWS_500MAN / dy1;
				}

				// atantbl is read with non-negative [dy][dx] and converted by 360 / 4096, so 4096
				// units make a full turn. The other quadrants are mirrored: 180 minus the angle on
				// the left, 180 plus it lower left, and 360 minus it lower right.
				if (dx >= 0 && dy >= 0)
				{
					rd = atantbl[dy][dx] * 360 / 4096;
				}
				else if (dx < 0 && dy >= 0)
				{
					rd = -atantbl[dy][-dx] * 360 / 4096 + 180;
				}
				else if (dx < 0 && dy < 0)
				{
					rd = atantbl[-dy][-dx] * 360 / 4096 + 180;
				}
				else if (dx >= 0 && dy < 0)
				{
					rd = -atantbl[-dy][dx] * 360 / 4096 + 360;
				}
			}
			// rd %= 360 turns a lower-right result of 360, which comes from a table value of 0,
			// into 0.
			rd %= 360;

			return rd;
		}

		//=============================================================================
		/** 距離検出 */
		//=============================================================================
		public static int Distan(int tx1, int ty1, int tx2, int ty2)
		{
			// Returns the Manhattan distance |dx| + |dy| rather than the straight-line one: (0,0)
			// to (3,-4) gives 7, and the sign flip on dy does not change the result.
			int rd = 0;
			int dx = (-tx1) + tx2;
			int dy = (-((-ty1) + ty2));

			if (dx == 0 && dy == 0)
			{
				//無し
			}
			else
			{
				int dx1 = dx;
				int dy1 = dy;

				if (dx1 < 0)
				{
					dx1 = -dx1;
				}
				if (dy1 < 0)
				{
					dy1 = -dy1;
				}

				rd = dx1 + dy1;
			}

			return rd;
		}

		//=============================================================================
		/** 人の削除 */
		//=============================================================================
		public static void DelHuman(int THuman)
		{
			// UnitFlag, the retirement entry and the cleared unit slots are applied for any
			// THuman; only the block under HumanEnabled > 0 depends on the slot being in use.
			UnitFlag = 1;

			// ZyuminRetirementMax must be below the length of ZyuminRetirement for this append.
			ZyuminRetirement[ZyuminRetirementMax] = HumanZyumin[THuman];
			ZyuminRetirementMax++;

			for (int i = 0; i < UnitZyumin[THuman].Length; i++)
			{
				UnitZyumin[THuman][i] = -1;
			}

			int a;
			if (HumanEnabled[THuman] > 0)
			{
				if (HelpTalk[7] == 0)
				{
					HelpTalk[7] = 1;
					AddEvent(NEWS_100MAN, 7, ZyuminIndex);
				}
				AddMessage(LT("<0>さんが引退", ZyuminName[ZyuminIndex]), ZyuminGraph[ZyuminIndex]);
				// HumanZyumin[THuman] is read here, before it is set to -1 below; reversing that
				// order would index ZyuminEnabled with -1.
				ZyuminEnabled[HumanZyumin[THuman]] = 5;
				// Every artist slot that points at this human is cleared, not just the first one.
				for (a = 0; a < ArtistHuman.Length; a++)
				{
					if (THuman == ArtistHuman[a])
					{
						ArtistHuman[a] = -1;
					}
				}
				// The sale link is cleared on both sides, so neither HanbaiHuman nor HumanHanbai
				// refers to the freed slot.
				if (HumanHanbai[THuman] >= 0)
				{
					HanbaiHuman[HumanHanbai[THuman]] = -1;
					HumanHanbai[THuman] = -1;
				}

				HumanEnabled[THuman] = 0;
				HumanZyumin[THuman] = -1;

				HumanNewCDTime[THuman] = 0;
				HumanNewCDNow[THuman] = 0;
				HumanNewCDMax[THuman] = 0;

				// Frees the object slot paired with this human by AddHuman and sets ObjecRefresh,
				// as AddHuman does.
				ObjecEnabled[HumanObjec[THuman]] = 0;
				ObjecFukidasiTime[HumanObjec[THuman]] = 0;
				ObjecFukidasiMode[HumanObjec[THuman]] = 0;
				ObjecRefresh = 1;
			}
		}

		//=============================================================================
		/** 人の追加 */
		//=============================================================================
		public static int AddHuman(int TZyumin, int TSyurui)
		{
			int a = -1;

			// ObjecIndex and HumanIndex are shared fields, so they keep these search results, or
			// -1, after the call.
			ObjecIndex = -1;
			for (int i = 0; i < ObjecEnabled.Length; i++)
			{
				if (ObjecEnabled[i] == 0)
				{
					ObjecIndex = i;
					break;
				}
			}

			HumanIndex = -1;
			for (int i = 0; i < HumanTime.Length; i++)
			{
				if (HumanEnabled[i] == 0)
				{
					HumanIndex = i;
					break;
				}
			}

			// If either slot is missing, nothing changes except ObjecIndex and HumanIndex, and -1
			// is returned.
			if (ObjecIndex >= 0 && HumanIndex >= 0)
			{
				if (HelpTalk[NEWS_100MAN] == 1)
				{
					HelpTalk[NEWS_100MAN] = 0;
				}
				HumanEnabled[HumanIndex] = 1;
				// Links both ways: ZyuminHuman points to the new slot and HumanZyumin points back
				// to TZyumin. The sbyte casts require both indices to fit in -128 to 127.
				ZyuminEnabled[TZyumin] = 3;
				ZyuminHuman[TZyumin] = (sbyte)HumanIndex;
				ZyuminSyozokuMonth[TZyumin] = 1;
				for (int i = 0; i < ZyuminSyogoLevel[TZyumin].Length; i++)
				{
					ZyuminSyogoLevel[TZyumin][i] = 0;
				}
				HumanZyumin[HumanIndex] = (sbyte)TZyumin;
				HumanSyurui[HumanIndex] = TSyurui;
				HumanStop[HumanIndex] = 0;
				HumanRecord[HumanIndex] = -1;
				HumanZenkaiLive[HumanIndex] = 0;
				HumanYearUriage[HumanIndex] = 0;
				HumanDataYoyaku[HumanIndex] = 0;
				HumanCDMax[HumanIndex] = 0;
				HumanZenkaiFireDay[HumanIndex] = TimeDay;

				// Every per-human table row is reset so nothing from the slot's previous occupant
				// remains, since DelHuman clears only a few of them.
				for (int i = 0; i < HumanEigyoMax[0].Length; i++)
				{
					HumanEigyoMax[HumanIndex][i] = 0;
				}
				for (int i = 0; i < HumanEigyoNew[0].Length; i++)
				{
					HumanEigyoNew[HumanIndex][i] = 0;
				}
				for (int i = 0; i < HumanPara[0].Length; i++)
				{
					HumanPara[HumanIndex][i] = 0;
				}
				for (int i = 0; i < HumanNewCDZyumin[0].Length; i++)
				{
					HumanNewCDZyumin[HumanIndex][i] = 0;
				}
				for (int i = 0; i < HumanEigyoWait[0].Length; i++)
				{
					HumanEigyoWait[HumanIndex][i] = 0;
				}
				for (int i = 0; i < HumanCDName[0].Length; i++)
				{
					HumanCDName[HumanIndex][i] = "";
					HumanCDUriage[HumanIndex][i] = 0;
					HumanCDRieki[HumanIndex][i] = 0;
					HumanCDThemaIndex[HumanIndex][i] = 0;
					HumanCDThemaLevel[HumanIndex][i] = 0;
					HumanCDDay[HumanIndex][i] = 0;
					HumanCDTopChart[HumanIndex][i] = 0;
					for (int j = 0; j < HumanCDPara[0][0].Length; j++)
					{
						HumanCDPara[HumanIndex][i][j] = 0;
					}
				}
				for (int i = 0; i < HumanLiveMax[HumanIndex].Length; i++)
				{
					HumanLiveMax[HumanIndex][i] = 0;
				}
				for (int i = 0; i < HumanNewCDConcept[HumanIndex].Length; i++)
				{
					HumanNewCDConcept[HumanIndex][i] = 0;
				}
				// HumanNewCDZenkaiThema starts at -1 rather than 0, unlike the tables around it.
				for (int i = 0; i < HumanNewCDZenkaiThema[0].Length; i++)
				{
					HumanNewCDZenkaiThema[HumanIndex][i] = -1;
				}

				HumanKakoNinki[HumanIndex] = 0;
				// Sums eight entries: i % 4 picks 0 to 3 and i / 4 picks 0 or 1, so the total
				// covers ZyuminNinki[TZyumin][0..3][0..1].
				for (int i = 0; i < 8; i++)
				{
					HumanKakoNinki[HumanIndex] = HumanKakoNinki[HumanIndex] + ZyuminNinki[TZyumin][i % 4][i / 4];
				}

				HumanHanbai[HumanIndex] = -1;
				HumanNewCDTime[HumanIndex] = 0;
				HumanNewCDNow[HumanIndex] = 0;
				HumanNewCDMax[HumanIndex] = 0;
				HumanNewCDKitai[HumanIndex] = 0;
				HumanNewCDThemaIndex[HumanIndex] = 0;
				HumanNewCDThemaLevel[HumanIndex] = 0;
				// The maximum starts from parameter 7 and gains 40 for each goods item with
				// GoodsEnabled 4 and GoodsKouka 1, and the current value starts at half. For
				// example, 70 with two such items gives 150 and 75.
				HumanKiryokuMax[HumanIndex] = ZyuminParaNow[HumanZyumin[HumanIndex]][7];	// 最大気力
				for (int i = 0; i < GoodsMax; i++)
				{
					if (GoodsEnabled[i] == 4)
					{
						if (GoodsKouka[i] == 1)
						{
							HumanKiryokuMax[HumanIndex] = HumanKiryokuMax[HumanIndex] + 40;
						}
					}
				}
				HumanKiryokuNow[HumanIndex] = HumanKiryokuMax[HumanIndex] / 2;					// 気力
				HumanYarukiNow[HumanIndex] = 40;
				HumanMuzukasiMax[HumanIndex] = 0;
				HumanObjec[HumanIndex] = (short)ObjecIndex;
				ObjecHuman[ObjecIndex] = (short)HumanIndex;
				// The new human starts at (-500, -500), with HumanPX and HumanPY equal to that
				// point.
				HumanX[HumanIndex] = -500;
				HumanY[HumanIndex] = -500;
				HumanPX[HumanIndex] = HumanX[HumanIndex];
				HumanPY[HumanIndex] = HumanY[HumanIndex];
				ObjecX[ObjecIndex] = -30;
				ObjecWX[ObjecIndex] = NEWS_SERVICE;
				ObjecWY[ObjecIndex] = 30;
				for (int i = 0; i < HumanAverageX[HumanIndex].Length; i++)
				{
					HumanAverageX[HumanIndex][i] = 0;
					HumanAverageY[HumanIndex][i] = 0;
				}
				ObjecVisible[ObjecIndex] = 1;
				ObjecEnabled[ObjecIndex] = 1;
				ObjecSY[ObjecIndex] = 28;
				ObjecSyurui[ObjecIndex] = 0;
				ObjecRefresh = 1;
				// ObjecMax and HumanMax are raised to one past the highest slot ever used;
				// DelHuman does not lower them.
				if (ObjecIndex + 1 > ObjecMax)
				{
					ObjecMax = ObjecIndex + 1;
				}
				a = HumanIndex;

				if (HumanIndex + 1 > HumanMax)
				{
					HumanMax = HumanIndex + 1;
				}

				for (int i = 0; i < UnitZyumin[HumanIndex].Length; i++)
				{
					UnitZyumin[HumanIndex][i] = -1;
				}

				// LT fills <0> with the zyumin's name.
				UnitName[HumanIndex] = LT("<0>ｵｰﾙｽﾀｰｽﾞ", ZyuminName[TZyumin]);
			}

			return a;
		}

		//=============================================================================
		/** 人間のアーティスト番号取得 */
		//=============================================================================
		public static int HumanArtist(int THuman)
		{
			// Only the first ArtistMax entries are searched, while DelHuman clears matches across
			// the whole ArtistHuman array.
			int rc = -1;
			for (int i = 0; i < ArtistMax; i++)
			{
				if (ArtistHuman[i] == THuman)
				{
					rc = i;
					break;
				}
			}

			return rc;
		}

		//=============================================================================
		/** イベント追加 */
		//=============================================================================
		public static void AddEvent(int T_Mode, int T_Temp, int T_Temp2)
		{
			// An EventMode of 0 marks a free slot, so a T_Mode of 0 would be stored as if the slot
			// were empty. When every slot is in use, the event is dropped without notice.
			for (int i = 0; i < EventMode.Length; i++)
			{
				if (EventMode[i] == 0)
				{
					EventMode[i] = (short)T_Mode;
					EventTemp[i] = T_Temp;
					EventTemp2[i] = T_Temp2;
					break;
				}
			}
		}

		//=============================================================================
		/** メッセージ追加 */
		//=============================================================================
		public static void AddMessage(string TText)
		{
			AddMessage(TText, -1);
		}

		//=============================================================================
		/** メッセージ追加 */
		//=============================================================================
		public static void AddMessage(string TText, int TGraph)
		{
			// Takes the first slot whose MessageTime is 0 and gives it 96, with MessageMaxTime
			// holding that starting value; when the table is full, the message is dropped.
			for (int i = 0; i < MessageTime.Length; i++)
			{
				if (MessageTime[i] == 0)
				{
					MessageText[i] = TText;
					MessageTime[i] = 96;
					MessageMaxTime[i] = MessageTime[i];
					MessageGraph[i] = TGraph;
					break;
				}
			}
		}

		//=============================================================================
		/** メッセージ追加 */
		//=============================================================================
		public static void AddMessage(string TText, int TGraph, int wait)
		{
			for (int i = 0; i < MessageTime.Length; i++)
			{
				if (MessageTime[i] == 0)
				{
					MessageText[i] = TText;
					MessageTime[i] = 96;
					MessageMaxTime[i] = MessageTime[i];
					MessageGraph[i] = TGraph;
					break;
				}
			}
		}

		//=============================================================================
		/** 音符の追加 */
		//=============================================================================
		public static int AddOnpu(int x, int y, int TPowerX, int TPowerY, int TSyurui, int TZyumyo)
		{
			int a;
			int rc = -1;

			// Returns the claimed slot, or -1 when every OnpuEnabled slot is in use.
			for (a = 0; a < OnpuEnabled.Length; a++)
			{
				if (OnpuEnabled[a] == 0)
				{
					rc = a;
					break;
				}
			}

			if (rc >= 0)
			{
				OnpuEnabled[rc] = 1;
				// OnpuUp is not set here. OnpuAnime resets it to 0 when it frees a slot, so a
				// reused slot starts with it cleared.
				OnpuJump[rc] = 0;
				// Positions are kept in tenths, and OnpuAnime divides by 10 to get back the
				// caller's units. The powers are added to these scaled values unchanged.
				OnpuX[rc] = x * 10;
				OnpuY[rc] = y * 10;
				OnpuPowerX[rc] = TPowerX;
				OnpuPowerY[rc] = TPowerY;
				OnpuSyurui[rc] = TSyurui;
				OnpuZyumyo[rc] = TZyumyo;
			}

			return rc;
		}

		//=============================================================================
		/** 音符の動き */
		//=============================================================================
		public static void OnpuAnime()
		{
			for (int a = 0; a < OnpuEnabled.Length; a++)
			{
				if (OnpuEnabled[a] == 0)
				{
					continue;
				}
				// Notes fly on a gravity arc drawn as an offset (OnpuJump) above their line.
				OnpuX[a] += OnpuPowerX[a];
				OnpuJump[a] += OnpuPowerY[a];
				// OnpuPowerY grows by 2 each frame, which pulls the offset back down. Starting at
				// -10, the offset changes by -10, -8, -6 and so on, and is back to 0 after 11
				// frames.
				OnpuPowerY[a] += 2;
				OnpuZyumyo[a]--;
				// On the song-making form a note carrying a count lands in a free OnpuMake slot,
				// which then slides to its meter.
				if (ModeForm == 24 && OnpuUp[a] > 0 && OnpuPowerY[a] > 0 && OnpuJump[a] >= 0)
				{
					// A note lands only while falling (OnpuPowerY > 0) and at or below its line
					// (OnpuJump >= 0); OnpuMakeY takes the note's OnpuUp.
					for (int i = 0; i < OnpuMakeX.Length; i++)
					{
						if (OnpuMakeX[i] == 0)
						{
							// An OnpuMakeX of 0 means free, so the stored value is clamped to at
							// least 1. OnpuX 1000 gives 100 - 78 = 22, while OnpuX 500 would give
							// -28 and is stored as 1.
							OnpuMakeX[i] = OnpuX[a] / 10 - 78 < 1 ? 1 : OnpuX[a] / 10 - 78;
							OnpuMakeY[i] = OnpuUp[a];
							OnpuMakeSyurui[i] = OnpuSyurui[a];
							OnpuMakeJump[i] = 0;
							break;
						}
					}
					// The note is retired whether or not a free OnpuMake slot was found.
					OnpuZyumyo[a] = 0;
				}
				if (OnpuZyumyo[a] <= 0)
				{
					OnpuEnabled[a] = 0;
					// OnpuUp is cleared together with the slot, so a later AddOnpu that reuses it
					// does not inherit the value.
					OnpuUp[a] = 0;
				}
			}
		}

		//=============================================================================
		/** 会話追加 */
		//=============================================================================
		public static void AddKaiwa(string TK, int TModori)
		{
			// TName "-2" selects the default speaker name, and TWindow 1 switches ModeForm to
			// NEWS_100MAN.
			AddKaiwa(TK, TModori, 1, NEWS_100MAN, 4, "-2", -2);
		}

		//=============================================================================
		/** 会話追加 */
		//=============================================================================
		public static void AddKaiwa(string TK, int TModori, int TWindow, int TWidth, int THeight)
		{
			AddKaiwa(TK, TModori, TWindow, TWidth, THeight, "", -1);
		}

		//=============================================================================
		/** 会話追加 */
		//=============================================================================
		public static void AddKaiwa(string TK, int TModori, int TWindow, int TWidth, int THeight, string TName)
		{
			AddKaiwa(TK, TModori, TWindow, TWidth, THeight, TName, -1);
		}

		//=============================================================================
		/** 会話追加 */
		//=============================================================================
		public static void AddKaiwa(string TK, int TModori, int TWindow, int TWidth, int THeight, string TName, int TFaceG)
		{
			Canvas gm_ = Canvas.GetInstance();
			// Measures with the shared MyFormBase.font_, which the Graphics overloads replace with
			// the font of the Graphics they receive.
			Font font_ = MyFormBase.font_;

			TK = LT(TK);
			int f = 0;
			int si;
			int w;

			// KaiwaMax counts the filled rows and is the write index into KaiwaLine.
			KaiwaMax = 0;
			KeyPress = 0;
			KaiwaNextNews = -1;

			KaiwaName = TName;
			if (KaiwaName.Equals("-2"))
			{
				KaiwaName = LT("秘山ひしょ子");
			}
			KaiwaFaceG = TFaceG;

			// A fresh 80-row buffer is filled with empty strings, so the text, the page padding
			// and the trailing blank rows must all fit in 80 rows.
			KaiwaLine = new string[80];

			for (int i = 0; i < KaiwaLine.Length; i++)
			{
				if (KaiwaLine[i] == null)
					KaiwaLine[i] = "";
			}

			// Non-English text is scanned one character at a time. '|' ends the row; '/' ends the
			// row and pads with blank rows up to the next multiple of THeight; a row that grows
			// past the width limit is broken.
			if (!En())
			{
				int j = 0;
				int i = 0;
				while (f == 0)
				{
					// At the end of the text the remainder is stored as the last row, even when it
					// is empty.
					if (j >= java.lang.StringEx.Length(TK))
					{
						KaiwaLine[KaiwaMax++] = TK.SubstringJ(i, j);
						f = 1;
					}
					else if (TK.SubstringJ(j, j + 1).Equals("|"))
					{
						KaiwaLine[KaiwaMax++] = TK.SubstringJ(i, j);
						i = j + 1;
					}
					else if (TK.SubstringJ(j, j + 1).Equals("/"))
					{
						KaiwaLine[KaiwaMax++] = TK.SubstringJ(i, j);
						// Page padding with THeight 4: after the row is stored KaiwaMax is 5, and
						// 5 % 4 = 1, so 3 blank rows follow and the next text starts at row 8.
						if (KaiwaMax % THeight != 0)
						{
							si = THeight - KaiwaMax % THeight;
							for (w = 0; w < si; w = w + 1)
							{
								KaiwaLine[KaiwaMax++] = "";
							}
						}
						i = j + 1;
					}
					else if (font_.StringWidth(TK.SubstringJ(i, j)) >= TWidth * NEWS_RANC5)
					{
						// The limit is TWidth * NEWS_RANC5. When TK[i..j) is wider than the limit,
						// the row ends one character earlier and that character starts the next
						// row; at exactly the limit, the whole span is kept.
						if (font_.StringWidth(TK.SubstringJ(i, j)) > TWidth * NEWS_RANC5)
						{
							KaiwaLine[KaiwaMax++] = TK.SubstringJ(i, j - 1);
							i = j - 1;
						}
						else
						{
							KaiwaLine[KaiwaMax++] = TK.SubstringJ(i, j);
							i = j;
						}
					}
					j = j + 1;
				}
			}
			else
			{
				// English text is laid out word by word with the font set to size NEWS_RANC5, and
				// the size saved in oz is restored at the end.
				int oz = font_.GetSize();
				font_.SetSize(NEWS_RANC5, true);
				// Spaces become tabs, so both split the text into words. '|' and then '/' are
				// split out as separate tokens, and each loop removes the marker it adds after the
				// last piece.
				TK = TK.Replace(" ", "\t");
				string[] a = StringUtil.Split(TK, "\t");
				java.util.Vector<string> b = new java.util.Vector<string>();
				for (int ii = 0; ii < a.Length; ii = ii + 1)
				{
					string k = a[ii];
					string[] c = StringUtil.Split(k, "|");
					for (int i = 0; i < c.Length; i = i + 1)
					{
						b.AddElement(c[i]);
						b.AddElement("|");
					}
					if (b.Size() > 0)
					{
						b.RemoveElementAt(b.Size() - 1);
					}
				}
				java.util.Vector<string> d = new java.util.Vector<string>();
				for (int ii = 0; ii < b.Size(); ii = ii + 1)
				{
					string l = b.ElementAt(ii);
					string[] e = StringUtil.Split(l, "/");
					for (int i = 0; i < e.Length; i = i + 1)
					{
						d.AddElement(e[i]);
						d.AddElement("/");
					}
					if (d.Size() > 0)
					{
						d.RemoveElementAt(d.Size() - 1);
					}
				}

				// row tracks the width used on the current line. A word that pushes it past TWidth
				// * 11.8 moves to a new row, where row restarts at the width of that word plus its
				// trailing space.
				int row = 0;
				for (int ii = 0; ii < d.Size(); ii = ii + 1)
				{
					string m = d.ElementAt(ii);
					if (m.Equals("|"))
					{
						KaiwaMax = KaiwaMax + 1;
						row = 0;
					}
					else if (m.Equals("/"))
					{
						// '/' moves to the next row and pads to the next page boundary, the same
						// way as the non-English branch.
						KaiwaMax = KaiwaMax + 1;
						if (KaiwaMax % THeight != 0)
						{
							si = THeight - KaiwaMax % THeight;
							for (int n = 0; n < si; n = n + 1)
							{
								KaiwaLine[KaiwaMax++] = "";
							}
						}
						row = 0;
					}
					else
					{
						row += font_.StringWidth(m);
						if (row > TWidth * 11.8)
						{
							KaiwaMax = KaiwaMax + 1;
							KaiwaLine[KaiwaMax] = m + " ";
							row = font_.StringWidth(m + " ");
						}
						else
						{
							if (KaiwaLine[KaiwaMax] == null)
								KaiwaLine[KaiwaMax] = "";
							KaiwaLine[KaiwaMax] += m + " ";
							row += font_.StringWidth(" ");
						}
					}
				}
				// The English loop leaves KaiwaMax on the row being written rather than after it,
				// so it is raised by one to match the count used in the other branch.
				KaiwaMax = KaiwaMax + 1;
				font_.SetSize(oz, true);
			}

			// THeight extra empty rows follow the text, so a full page of blank rows sits after
			// the last text row.
			si = THeight;
			for (w = 0; w < si; w = w + 1)
			{
				KaiwaLine[KaiwaMax + w] = "";
			}

			KaiwaPage = 0;
			KaiwaMoforiForm = TModori;

			// TWindow 1 switches ModeForm to NEWS_100MAN; any other value leaves ModeForm as it
			// was.
			if (TWindow == 1)
			{
				ModeForm = NEWS_100MAN;
			}
		}

		//=============================================================================
		/** 会話追加 */
		//=============================================================================
		public static void AddKaiwa(Graphics g, string TK, int TModori)
		{
			AddKaiwa(g, TK, TModori, 1, NEWS_100MAN, 4, "-2", -2);
		}

		//=============================================================================
		/** 会話追加 */
		//=============================================================================
		public static void AddKaiwa(Graphics g, string TK, int TModori, int TWindow, int TWidth, int THeight)
		{
			AddKaiwa(g, TK, TModori, TWindow, TWidth, THeight, "", -1);
		}

		//=============================================================================
		/** 会話追加 */
		//=============================================================================
		public static void AddKaiwa(Graphics g, string TK, int TModori, int TWindow, int TWidth, int THeight, string TName)
		{
			AddKaiwa(g, TK, TModori, TWindow, TWidth, THeight, TName, -1);
		}

		//=============================================================================
		/** 会話追加 */
		//=============================================================================
		public static void AddKaiwa(Graphics g, string TK, int TModori, int TWindow, int TWidth, int THeight, string TName, int TFaceG)
		{
			Canvas gm_ = Canvas.GetInstance();
			// Takes the font from g and also stores it in MyFormBase.font_, so later calls of the
			// overloads without Graphics measure with the same font.
			Font font_ = g.GetFont(null);
			MyFormBase.font_ = g.GetFont(null);

			TK = LT(TK);
			int f = 0;
			int si;
			int w;

			KaiwaMax = 0;
			KeyPress = 0;
			KaiwaNextNews = -1;

			KaiwaName = TName;
			if (KaiwaName.Equals("-2"))
			{
				KaiwaName = LT("秘山ひしょ子");
			}
			KaiwaFaceG = TFaceG;

			KaiwaLine = new string[80];
			for (int i = 0; i < KaiwaLine.Length; i++)
			{
				if (KaiwaLine[i] == null)
					KaiwaLine[i] = "";
			}

			// The wrapping below matches the overload without Graphics line for line, except that
			// it measures with g's font.
			if (!En())
			{
				int j = 0;
				int i = 0;
				while (f == 0)
				{
					if (j >= java.lang.StringEx.Length(TK))
					{
						KaiwaLine[KaiwaMax++] = TK.SubstringJ(i, j);
						f = 1;
					}
					else if (TK.SubstringJ(j, j + 1).Equals("|"))
					{
						KaiwaLine[KaiwaMax++] = TK.SubstringJ(i, j);
						i = j + 1;
					}
					else if (TK.SubstringJ(j, j + 1).Equals("/"))
					{
						KaiwaLine[KaiwaMax++] = TK.SubstringJ(i, j);
						if (KaiwaMax % THeight != 0)
						{
							si = THeight - KaiwaMax % THeight;
							for (w = 0; w < si; w = w + 1)
							{
								KaiwaLine[KaiwaMax++] = "";
							}
						}
						i = j + 1;
					}
					else if (font_.StringWidth(TK.SubstringJ(i, j)) >= TWidth * NEWS_RANC5)
					{
						if (font_.StringWidth(TK.SubstringJ(i, j)) > TWidth * NEWS_RANC5)
						{
							KaiwaLine[KaiwaMax++] = TK.SubstringJ(i, j - 1);
							i = (j - 1);
						}
						else
						{
							KaiwaLine[KaiwaMax++] = TK.SubstringJ(i, j);
							i = j;
						}

					}
					j = j + 1;
				}
			}
			else
			{ //英語モード
				int oz = font_.GetSize();
				font_.SetSize(NEWS_RANC5, true);
				TK = TK.Replace(" ", "\t");
				string[] a = StringUtil.Split(TK, "\t");
				java.util.Vector<string> b = new java.util.Vector<string>();

				for (int ii = 0; ii < a.Length; ii = ii + 1)
				{
					string k = a[ii];
					string[] c = StringUtil.Split(k, "|");

					for (int i = 0; i < c.Length; i = i + 1)
					{
						b.AddElement(c[i]);
						b.AddElement("|");
					}
					if (b.Size() > 0)
					{
						b.RemoveElementAt(b.Size() - 1);
					}
				}

				java.util.Vector<string> d = new java.util.Vector<string>();
				for (int ii = 0; ii < b.Size(); ii = ii + 1)
				{
					string l = b.ElementAt(ii);
					string[] e = StringUtil.Split(l, "/");
					for (int i = 0; i < e.Length; i = i + 1)
					{
						d.AddElement(e[i]);
						d.AddElement("/");
					}
					if (d.Size() > 0)
					{
						d.RemoveElementAt(d.Size() - 1);
					}
				}

				int row = 0;
				for (int ii = 0; ii < d.Size(); ii = ii + 1)
				{
					string m = d.ElementAt(ii);
					if (m.Equals("|"))
					{
						KaiwaMax = KaiwaMax + 1;
						row = 0;
					}
					else if (m.Equals("/"))
					{
						KaiwaMax = KaiwaMax + 1;
						if (KaiwaMax % THeight != 0)
						{
							si = THeight - KaiwaMax % THeight;
							for (int n = 0; n < si; n = n + 1)
							{
								KaiwaLine[KaiwaMax++] = "";
							}
						}
						row = 0;
					}
					else
					{
						row = row + font_.StringWidth(m);
						if (row > TWidth * 11.8)
						{
							KaiwaMax = KaiwaMax + 1;
							KaiwaLine[KaiwaMax] = m + " ";
							row = font_.StringWidth(m + " ");
						}
						else
						{
							if (KaiwaLine[KaiwaMax] == null)
								KaiwaLine[KaiwaMax] = "";
							KaiwaLine[KaiwaMax] = KaiwaLine[KaiwaMax] + m + " ";
							row = row + font_.StringWidth(" ");
						}
					}
				}
				KaiwaMax = KaiwaMax + 1;
				font_.SetSize(oz, true);
			}

			si = THeight;
			for (w = 0; w < si; w = w + 1)
			{
				KaiwaLine[KaiwaMax + w] = "";
			}

			KaiwaPage = 0;
			KaiwaMoforiForm = TModori;

			if (TWindow == 1)
			{
				ModeForm = NEWS_100MAN;
			}
		}

		//=============================================================================
		/** 共通コード */
		//=============================================================================
		public void CommonCode(int TIndex)
		{
			CommonCode(TIndex, 0, 0);
		}

		//=============================================================================
		/** 共通コード */
		//=============================================================================
		public void CommonCode(int TIndex, int TPara0, int TPara1)
		{
		}

		//=============================================================================
		/** 曲の評価終了 */
		//=============================================================================
		public void CallBandLevelEnd()
		{
			SoundPlay(0, -1);
			// BandUpParaNow[0..3] are added to the zyumin's ZyuminParaTuika entries 9, 10, 4 and
			// 5, in that order.
			int[] para = { 9, 10, 4, 5 };
			for (int i = 0; i < 4; i++)
			{
				ZyuminParaTuika[ZyuminIndex][para[i]] = ZyuminParaTuika[ZyuminIndex][para[i]] + BandUpParaNow[i];
			}
			// ModeForm is set and the form loaded before AddKaiwa. AddKaiwa receives 51 as TModori
			// and, because TWindow is 1, then switches ModeForm to NEWS_100MAN.
			ModeForm = 51;
			LoadForm(ModeForm);
			string d = LT("", OfficeName);
			d += LT("/また私の持ち味である、|");
			int iz = 0;
			for (int i = 0; i < ConceptName.Length; i++)
			{
				// Each concept the zyumin already has grows by 1 plus Rndm(2), capped at 10, and
				// its name is appended. The first name is followed by "と" and later ones by "も".
				if (ZyuminConceptMoto[ZyuminIndex][i] > 0)
				{
					ZyuminConceptMoto[ZyuminIndex][i] = (short)(ZyuminConceptMoto[ZyuminIndex][i] + (short)(1 + Rndm(2)));
					if (ZyuminConceptMoto[ZyuminIndex][i] > 10)
					{
						ZyuminConceptMoto[ZyuminIndex][i] = 10;
					}
					d += LT(ConceptName[i]);
					if (iz == 0)
					{
						d += LT("と");
					}
					else
					{
						d += LT("も");
					}
					iz++;
				}
			}
			d += LT("成長できました。ぜひ作詞作曲でご指名下さい。");

			AddKaiwa(d, ModeForm, 1, NEWS_100MAN, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
		}

		//=============================================================================
		/** ユニットのレベルアップ終了 */
		//=============================================================================
		public void CallUnitLevelEnd()
		{
			SoundPlay(0, -1);
			// The unit's first row raises parameter 2 where the band raises 9.
			int[] para = { 2, 10, 4, 5 };
			for (int i = 0; i < 4; i++)
			{
				ZyuminParaTuika[ZyuminIndex][para[i]] = ZyuminParaTuika[ZyuminIndex][para[i]] + BandUpParaNow[i];
			}
			ModeForm = 77;
			LoadForm(ModeForm);
			// The name and the level from CallZyuminParaNow(ZyuminIndex, 8) are joined by a tab as
			// the arguments for <0> and <1>.
			AddKaiwa(LT("<0>さんがLv.<1>になりました!!/これからもユニットを盛り上げていきます!!", ZyuminName[ZyuminIndex] + "\t" + CallZyuminParaNow(ZyuminIndex, 8)), ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
		}

	}
}
