/*
 * Writes the static game state held by GameForm to an OutputStream through StreamUtil, in one
 * fixed sequence with no field names or tags. The byte layout is therefore set entirely by the
 * order and width (int, short, byte, long, boolean, string) of these calls, and any reader must
 * consume values in exactly the same order. Sections follow three patterns: a count is written and
 * then used as the loop bound; a loop runs over an array's own length with no count recorded; or a
 * slot marker is written and the slot's body follows only when that marker says the slot is in
 * use. Serialize only reads the shared static fields and changes none of them, and it logs a
 * message once every write has returned.
 */
using java.io;


using bririlin.unity.util;

namespace form
{
  public partial class GameForm : MyFormBase
  {

    //=======================================================================================//
    //　クラス
    //=======================================================================================//

    //■セーブデータの作成
    public static void Serialize(OutputStream os)
    {
      // Written first, so it is the one value that can be read without knowing anything else about
      // this layout.
      StreamUtil.WriteInt(os, SaveVersion);

      // Speed, day and hour are separate ints in this fixed order, so a positional reader that
      // swapped any two would swap their values without any error.
      StreamUtil.WriteInt(os, GameSpeed);
      StreamUtil.WriteInt(os, TimeDay);
      StreamUtil.WriteInt(os, TimeHour);

      StreamUtil.WriteString(os, OfficeName);
      StreamUtil.WriteInt(os, KaishaOffice);
      StreamUtil.WriteInt(os, KaishaStar);
      StreamUtil.WriteInt(os, KaishaData);
      StreamUtil.WriteInt(os, UnitFlag);

      // No size precedes this grid. The outer size comes from KaishaFan.Length, and every row is
      // written with row 0's length, so all rows must be at least that long. For a 3 by 4 grid
      // this writes 12 ints, row by row.
      for (int i = 0; i < KaishaFan.Length; i++)
      {
        for (int n = 0; n < KaishaFan[0].Length; n++)
        {
          StreamUtil.WriteInt(os, KaishaFan[i][n]);
        }
      }

      // A single loop sized by MessageFlag walks four parallel arrays, so GoodsMonthHanbaiSave,
      // MessageID and MessageVal must each be at least as long. Each index writes one boolean and
      // then three ints, interleaved rather than written array by array.
      for (int i = 0; i < MessageFlag.Length; i++)
      {
        StreamUtil.WriteBoolean(os, MessageFlag[i]);
        StreamUtil.WriteInt(os, GoodsMonthHanbaiSave[i]);
        StreamUtil.WriteInt(os, MessageID[i]);
        StreamUtil.WriteInt(os, MessageVal[i]);
      }

      StreamUtil.WriteInt(os, KaishaBestCD);
      StreamUtil.WriteInt(os, KaishaProjectMax);

      for (int i = 0; i < KaishaNewCDMaxPara.Length; i++)
      {//■注文
        StreamUtil.WriteInt(os, KaishaNewCDMaxPara[i]);
      }

      // KaishaBestHonsu's length bounds four parallel arrays. Each entry writes two strings and
      // then two ints, in that order.
      for (int i = 0; i < KaishaBestHonsu.Length; i++)
      {
        StreamUtil.WriteString(os, KaishaBestCDName[i]);
        StreamUtil.WriteString(os, KaishaBestZyuminName[i]);
        StreamUtil.WriteInt(os, KaishaBestHonsu[i]);
        StreamUtil.WriteInt(os, KaishaBestProject[i]);
      }

      StreamUtil.WriteInt(os, RoyalCDMax);
      StreamUtil.WriteInt(os, RoyalCDMoney);
      StreamUtil.WriteInt(os, RoyalMedia1);
      StreamUtil.WriteInt(os, RoyalMedia2);
      StreamUtil.WriteInt(os, KaraokeNinkiFlag1);
      StreamUtil.WriteInt(os, KaraokeNinkiFlag2);
      StreamUtil.WriteInt(os, RoyalKaraoke);

      // The record count is stored in the stream, but the inner loop always writes every column of
      // row 0's length for both RecordZyusyoZyumin and RecordZyusyoDay, whatever
      // RecordZyusyoMax[i] holds.
      StreamUtil.WriteInt(os, RecordMax);
      for (int i = 0; i < RecordMax; i++)
      {
        StreamUtil.WriteInt(os, RecordEnabled[i]);
        StreamUtil.WriteInt(os, RecordZyusyoMax[i]);

        for (int n = 0; n < RecordZyusyoZyumin[0].Length; n++)
        {
          StreamUtil.WriteInt(os, RecordZyusyoZyumin[i][n]);
          StreamUtil.WriteInt(os, RecordZyusyoDay[i][n]);
        }
      }

      // Count first, then exactly that many values: with ItemMax of 5 this writes 6 ints in all.
      // The SendenMax block below uses the same shape.
      StreamUtil.WriteInt(os, ItemMax);
      for (int i = 0; i < ItemMax; i++)
      {
        StreamUtil.WriteInt(os, ItemHave[i]);
      }

      StreamUtil.WriteInt(os, SendenMax);
      for (int i = 0; i < SendenMax; i++)
      {
        StreamUtil.WriteInt(os, SendenEnabled[i]);
      }

      // Both counts come before the loop because each SyogoEnabled int is followed by ThemaMax
      // bytes from KumiSyogoThemaKako. With SyogoMax 3 and ThemaMax 4, this writes 3 ints and 12
      // bytes after the two counts.
      StreamUtil.WriteInt(os, SyogoMax);
      StreamUtil.WriteInt(os, ThemaMax);
      for (int i = 0; i < SyogoMax; i++)
      {
        StreamUtil.WriteInt(os, SyogoEnabled[i]);

        for (int n = 0; n < ThemaMax; n++)
        {
          StreamUtil.WriteByte(os, KumiSyogoThemaKako[i][n]);
        }
      }

      // ThemaLevel has no count of its own, so its size is fixed by the array and is not tied to
      // ThemaMax.
      for (int i = 0; i < ThemaLevel.Length; i++)
      {
        StreamUtil.WriteInt(os, ThemaLevel[i]);
      }


      // LessonKeiyakuMax is stored as a plain value. Only LessonMax bounds the loop, which pairs
      // LessonEnabled with LessonKeiyaku for each index.
      StreamUtil.WriteInt(os, LessonKeiyakuMax);
      StreamUtil.WriteInt(os, LessonMax);
      for (int i = 0; i < LessonMax; i++)
      {
        StreamUtil.WriteInt(os, LessonEnabled[i]);
        StreamUtil.WriteInt(os, LessonKeiyaku[i]);
      }

      // LiveMax bounds the loop, and each entry writes four ints, so 3 entries give 12 ints after
      // the count.
      StreamUtil.WriteInt(os, LiveMax);
      for (int i = 0; i < LiveMax; i++)
      {
        StreamUtil.WriteInt(os, LiveEnabled[i]);
        StreamUtil.WriteInt(os, LiveKankyakuMax[i]);
        StreamUtil.WriteInt(os, LiveGoodsOK[i]);
        StreamUtil.WriteInt(os, LiveTaibo[i]);
      }

      // The outer size comes from LiveBonusClearYear. For each outer index, the year/human pairs
      // come first and then the reward categories, and both inner widths are taken from row 0 of
      // their arrays.
      for (int i = 0; i < LiveBonusClearYear.Length; i++)
      {
        for (int n = 0; n < LiveBonusClearYear[0].Length; n++)
        {
          StreamUtil.WriteInt(os, LiveBonusClearYear[i][n]);
          StreamUtil.WriteInt(os, LiveBonusClearHuman[i][n]);
        }

        for (int n = 0; n < LiveBonusRewardCategory[0].Length; n++)
        {
          StreamUtil.WriteInt(os, LiveBonusRewardCategory[i][n]);
        }
      }

      // EigyoMax is written here and is used again as the inner bound of every human's Eigyo block
      // further down, so the two sections must agree.
      StreamUtil.WriteInt(os, EigyoMax);
      for (int i = 0; i < EigyoMax; i++)
      {
        StreamUtil.WriteInt(os, EigyoEnabled[i]);
      }

      // Same count-then-values shape as the items: BosyuMax, followed by that many BosyuEnabled
      // ints.
      StreamUtil.WriteInt(os, BosyuMax);
      for (int i = 0; i < BosyuMax; i++)
      {
        StreamUtil.WriteInt(os, BosyuEnabled[i]);
      }

      // No count is written here: the loop reuses ThemaMax, which was already stored before the
      // Syogo section.
      for (int i = 0; i < ThemaMax; i++)
      {
        StreamUtil.WriteInt(os, ThemaEnabled[i]);
        StreamUtil.WriteInt(os, ThemaHave[i]);
      }

      // GoodsMax is written before the GoodsKenkyu values and the GoodsMatome pairs, so those sit
      // between the count and the per-goods records it governs.
      StreamUtil.WriteInt(os, GoodsMax);
      StreamUtil.WriteInt(os, GoodsKenkyuIndex);
      StreamUtil.WriteInt(os, GoodsKenkyuNow);
      StreamUtil.WriteInt(os, GoodsKenkyuMax);

      for (int i = 0; i < GoodsMatomeKingaku.Length; i++)
      {//■まとめ買い
        StreamUtil.WriteInt(os, GoodsMatomeKingaku[i]);
        StreamUtil.WriteInt(os, GoodsMatomeHanbai[i]);
      }

      // Each goods record writes enabled, level and stock, then the whole GoodsNinki block for
      // that item with row-0 dimensions (2 by 3 gives 6 ints), then Rieki and Exp, the
      // Hanbai/Uriage pairs, and the GoodsCombiHidden values.
      for (int i = 0; i < GoodsMax; i++)
      {
        StreamUtil.WriteInt(os, GoodsEnabled[i]);
        StreamUtil.WriteInt(os, GoodsLevel[i]);
        StreamUtil.WriteInt(os, GoodsZaiko[i]);
        for (int n = 0; n < GoodsNinki[0].Length; n++)
        {
          for (int m = 0; m < GoodsNinki[0][0].Length; m++)
          {
            StreamUtil.WriteInt(os, GoodsNinki[i][n][m]);
          }
        }
        StreamUtil.WriteInt(os, GoodsRieki[i]);
        StreamUtil.WriteInt(os, GoodsExp[i]);

        for (int n = 0; n < GoodsHanbai[0].Length; n++)
        {
          StreamUtil.WriteInt(os, GoodsHanbai[i][n]);
          StreamUtil.WriteInt(os, GoodsUriage[i][n]);
        }

        for (int n = 0; n < GoodsCombiHidden[0].Length; n++)
        {//C商品組み合わせ
          StreamUtil.WriteInt(os, GoodsCombiHidden[i][n]);
        }
      }


      // HelpTalk, and NewsTalk below, are written as shorts with no count, so their lengths come
      // only from the array sizes.
      for (int i = 0; i < HelpTalk.Length; i++)
      {
        StreamUtil.WriteShort(os, HelpTalk[i]);
      }

      for (int i = 0; i < NewsTalk.Length; i++)
      {
        StreamUtil.WriteShort(os, NewsTalk[i]);
      }

      for (int i = 0; i < EventCall.Length; i++)
      {
        StreamUtil.WriteInt(os, EventCall[i]);
      }

      // EventMax is stored, but the loop runs over EventMode.Length. The two temp ints follow only
      // a non-zero mode, so a zero mode writes just one short. With modes 0, 2, 0 this section is
      // three shorts plus two ints.
      StreamUtil.WriteInt(os, EventMax);
      for (int i = 0; i < EventMode.Length; i++)
      {
        StreamUtil.WriteShort(os, EventMode[i]);

        if (EventMode[i] != 0)
        {
          StreamUtil.WriteInt(os, EventTemp[i]);
          StreamUtil.WriteInt(os, EventTemp2[i]);
        }
      }

      StreamUtil.WriteInt(os, Shikin);

      // Three nested levels, each sized from index 0 of the level above, are flattened in i, n, m
      // order. For 2 by 12 by 3 that gives 72 ints.
      for (int i = 0; i < SyusiList.Length; i++)
      {
        for (int n = 0; n < SyusiList[0].Length; n++)
        {
          for (int m = 0; m < SyusiList[0][0].Length; m++)
          {
            StreamUtil.WriteInt(os, SyusiList[i][n][m]);
          }
        }
      }


      // A negative HanbaiHuman marks an empty slot, and only that int is written. Zero or above
      // adds eight ints plus three per HanbaiWeekly column, so an active slot with 4 columns
      // writes 1 + 8 + 12 = 21 ints.
      for (int i = 0; i < HanbaiHuman.Length; i++)
      {//▼販売担当
        StreamUtil.WriteInt(os, HanbaiHuman[i]);
        if (HanbaiHuman[i] >= 0)
        {
          StreamUtil.WriteInt(os, HanbaiTime[i]);
          StreamUtil.WriteInt(os, HanbaiBonus[i]);
          StreamUtil.WriteInt(os, HanbaiLong[i]);
          StreamUtil.WriteInt(os, HanbaiMaxLong[i]);
          StreamUtil.WriteInt(os, HanbaiNinkiLong[i]);
          StreamUtil.WriteInt(os, HanbaiNinkiMax[i]);
          StreamUtil.WriteInt(os, HanbaiRieki[i]);
          StreamUtil.WriteInt(os, HanbaiProject[i]);
          for (int n = 0; n < HanbaiWeekly[0].Length; n++)
          {
            StreamUtil.WriteInt(os, HanbaiWeekly[i][n]);
            StreamUtil.WriteInt(os, HanbaiChart[i][n]);
            StreamUtil.WriteInt(os, HanbaiEvent[i][n]);
          }
        }
      }


      for (int i = 0; i < BandZyumin.Length; i++)
      {
        StreamUtil.WriteInt(os, BandZyumin[i]);
      }

      // Unlike the grids above, each UnitZyumin row uses its own length, and that length is not
      // written. Rows of different sizes therefore produce entries of different sizes, and each
      // row is followed by its UnitName string.
      for (int i = 0; i < UnitZyumin.Length; i++)
      {
        for (int n = 0; n < UnitZyumin[i].Length; n++)
        {
          StreamUtil.WriteInt(os, UnitZyumin[i][n]);
        }

        StreamUtil.WriteString(os, UnitName[i]);
      }

      // ZyuminMax bounds the loop. ZyuminRetirementMax is written next to it as a plain value
      // only.
      StreamUtil.WriteInt(os, ZyuminMax);
      StreamUtil.WriteInt(os, ZyuminRetirementMax);
      for (int i = 0; i < ZyuminMax; i++)
      {
        StreamUtil.WriteString(os, ZyuminName[i]);
        StreamUtil.WriteByte(os, ZyuminHuman[i]);
        StreamUtil.WriteByte(os, ZyuminEnabled[i]);

        StreamUtil.WriteInt(os, ZyuminRetirement[i]);
        StreamUtil.WriteShort(os, ZyuminAge[i]);
        StreamUtil.WriteByte(os, ZyuminSuperMax[i]);
        StreamUtil.WriteInt(os, ZyuminGoodsVal[i]);
        StreamUtil.WriteShort(os, ZyuminCDMax[i]);
        StreamUtil.WriteLong(os, ZyuminCDAllHanbai[i]);
        StreamUtil.WriteLong(os, ZyuminLiveAll[i]);
        StreamUtil.WriteLong(os, ZyuminZisseki[i]);
        StreamUtil.WriteInt(os, ZyuminLiveYearAll[i]);
        StreamUtil.WriteShort(os, ZyuminSyozokuMonth[i]);
        StreamUtil.WriteByte(os, ZyuminTopRank[i]);
        // Now and Tuika values are interleaved per column instead of being written as two separate
        // runs.
        for (int n = 0; n < ZyuminParaNow[0].Length; n++)
        {
          StreamUtil.WriteInt(os, ZyuminParaNow[i][n]);
          StreamUtil.WriteInt(os, ZyuminParaTuika[i][n]);
        }

        for (int n = 0; n < ZyuminGoods[0].Length; n++)
        {
          StreamUtil.WriteInt(os, ZyuminGoods[i][n]);
        }


        StreamUtil.WriteInt(os, ZyuminSyogoIndex[i]);
        for (int n = 0; n < ZyuminSyogoLevel[0].Length; n++)
        {
          StreamUtil.WriteInt(os, ZyuminSyogoLevel[i][n]);
        }


        for (int n = 0; n < ZyuminToroRecord[0].Length; n++)
        {
          StreamUtil.WriteInt(os, ZyuminToroRecord[i][n]);
        }

        for (int n = 0; n < ZyuminConceptMoto[0].Length; n++)
        {
          StreamUtil.WriteInt(os, ZyuminConceptMoto[i][n]);
        }

        for (int n = 0; n < ZyuminConceptAllNow[0].Length; n++)
        {
          StreamUtil.WriteInt(os, ZyuminConceptAllNow[i][n]);
        }

        // ZyuminNinki is appended only for ZyuminEnabled values 3 to 6. For any other value the
        // record ends after ZyuminConceptAllNow, so the record's size depends on the enabled byte
        // written near its start.
        if (ZyuminEnabled[i] == 3 || ZyuminEnabled[i] == 4 || ZyuminEnabled[i] == 5 || ZyuminEnabled[i] == 6)
        {
          for (int n = 0; n < ZyuminNinki[0].Length; n++)
          {
            for (int m = 0; m < ZyuminNinki[0][0].Length; m++)
            {
              StreamUtil.WriteShort(os, ZyuminNinki[i][n][m]);
            }
          }
        }
      }

      // ConceptPointMax is a separate value. The ConceptPoint loop is bounded by the array length,
      // not by this count.
      StreamUtil.WriteInt(os, ConceptPointMax);

      for (int i = 0; i < ConceptPoint.Length; i++)
      {
        StreamUtil.WriteInt(os, ConceptPoint[i]);
      }


      // ArtistMax is stored, but the loop runs over ArtistBosyuIndex.Length. ArtistBosyuMobMax[i]
      // is written just before its inner loop, so the mob count travels in the stream: a value of
      // 2 adds 8 ints.
      StreamUtil.WriteInt(os, ArtistMax);
      for (int i = 0; i < ArtistBosyuIndex.Length; i++)
      {
        StreamUtil.WriteInt(os, ArtistBosyuIndex[i]);
        StreamUtil.WriteInt(os, ArtistHuman[i]);
        StreamUtil.WriteInt(os, ArtistBosyuNow[i]);
        StreamUtil.WriteInt(os, ArtistBosyuMax[i]);
        StreamUtil.WriteInt(os, ArtistBosyuMobMax[i]);
        for (int n = 0; n < ArtistBosyuMobMax[i]; n++)
        {
          StreamUtil.WriteInt(os, ArtistBosyuMobAnime[i][n]);
          StreamUtil.WriteInt(os, ArtistBosyuMobTime[i][n]);
          StreamUtil.WriteInt(os, ArtistBosyuMobGraph[i][n]);
          StreamUtil.WriteInt(os, ArtistBosyuMobDirec[i][n]);
        }
      }


      // Only slots with HumanEnabled above zero get a body. Zero or a negative value writes just
      // the enabled int.
      StreamUtil.WriteInt(os, HumanMax);
      for (int i = 0; i < HumanMax; i++)
      {
        StreamUtil.WriteInt(os, HumanEnabled[i]);
        if (HumanEnabled[i] > 0)
        {//空白でない
          StreamUtil.WriteInt(os, HumanDegree[i]);
          StreamUtil.WriteShort(os, HumanKakoNinki[i]);

          for (int n = 0; n < HumanLiveMax[0].Length; n++)
          {
            StreamUtil.WriteInt(os, HumanLiveMax[i][n]);
          }

          StreamUtil.WriteByte(os, HumanRecord[i]);
          StreamUtil.WriteByte(os, HumanFire[i]);
          StreamUtil.WriteShort(os, HumanNewCDTime[i]);//経過日数or開始までの日数
          StreamUtil.WriteShort(os, HumanNewCDNow[i]);//現在主数
          StreamUtil.WriteShort(os, HumanNewCDMax[i]);
          StreamUtil.WriteShort(os, HumanNewCDKitai[i]);
          StreamUtil.WriteShort(os, HumanNewCDThemaIndex[i]);
          StreamUtil.WriteShort(os, HumanNewCDThemaLevel[i]);
          for (int n = 0; n < HumanNewCDZyumin[0].Length; n++)
          {
            StreamUtil.WriteShort(os, HumanNewCDZyumin[i][n]);//【注文】
          }
          for (int n = 0; n < HumanNewCDPara[0].Length; n++)
          {
            StreamUtil.WriteShort(os, HumanNewCDPara[i][n]);//【注文】
          }
          for (int n = 0; n < HumanNewCDConcept[0].Length; n++)
          {
            StreamUtil.WriteShort(os, HumanNewCDConcept[i][n]);//【注文】
          }
          for (int n = 0; n < HumanNewCDZenkaiThema[0].Length; n++)
          {
            StreamUtil.WriteShort(os, HumanNewCDZenkaiThema[i][n]);//【注文】
          }
          // The inner bound is EigyoMax from the earlier section, not HumanEigyoMax's row length.
          // Each step writes one byte and two shorts.
          for (int n = 0; n < EigyoMax; n++)
          {
            StreamUtil.WriteByte(os, HumanEigyoMax[i][n]);
            StreamUtil.WriteShort(os, HumanEigyoNew[i][n]);
            StreamUtil.WriteShort(os, HumanEigyoWait[i][n]);
          }

          StreamUtil.WriteInt(os, HumanHanbai[i]);
          StreamUtil.WriteInt(os, HumanZenkaiLive[i]);
          StreamUtil.WriteInt(os, HumanYearUriage[i]);
          StreamUtil.WriteInt(os, HumanDataYoyaku[i]);
          StreamUtil.WriteInt(os, HumanCDMax[i]);
          // Every HumanCDName column of row 0's length is written, whatever HumanCDMax holds. Each
          // CD entry ends with its HumanCDPara row, sized from index [0][0].
          for (int n = 0; n < HumanCDName[0].Length; n++)
          {
            StreamUtil.WriteString(os, HumanCDName[i][n]);
            StreamUtil.WriteInt(os, HumanCDUriage[i][n]);
            StreamUtil.WriteInt(os, HumanCDRieki[i][n]);
            StreamUtil.WriteInt(os, HumanCDThemaIndex[i][n]);
            StreamUtil.WriteInt(os, HumanCDThemaLevel[i][n]);
            StreamUtil.WriteInt(os, HumanCDDay[i][n]);
            StreamUtil.WriteInt(os, HumanCDTopChart[i][n]);
            for (int m = 0; m < HumanCDPara[0][0].Length; m++)
            {
              StreamUtil.WriteInt(os, HumanCDPara[i][n][m]);
            }
          }
          StreamUtil.WriteInt(os, HumanTime[i]);
          StreamUtil.WriteInt(os, HumanStop[i]);
          StreamUtil.WriteInt(os, HumanWalkLong[i]);
          StreamUtil.WriteByte(os, HumanAnime[i]);
          StreamUtil.WriteByte(os, HumanTempAnime[i]);
          StreamUtil.WriteInt(os, HumanMeetMode[i]);
          StreamUtil.WriteInt(os, HumanNowPoint[i]);
          StreamUtil.WriteInt(os, HumanGoalPoint[i]);
          StreamUtil.WriteInt(os, HumanX[i]);
          StreamUtil.WriteInt(os, HumanY[i]);
          StreamUtil.WriteInt(os, HumanGoOn[i]);
          StreamUtil.WriteInt(os, HumanGoalX[i]);
          StreamUtil.WriteInt(os, HumanGoalY[i]);
          StreamUtil.WriteShort(os, HumanMode[i]);
          for (int n = 0; n < HumanAverageX[0].Length; n++)
          {
            StreamUtil.WriteInt(os, HumanAverageX[i][n]);
            StreamUtil.WriteInt(os, HumanAverageY[i][n]);
          }
          StreamUtil.WriteByte(os, HumanZyumin[i]);
          StreamUtil.WriteByte(os, HumanGraph[i]);
          StreamUtil.WriteShort(os, HumanObjec[i]);
          StreamUtil.WriteInt(os, HumanPlayMode[i]);
          StreamUtil.WriteInt(os, HumanPlayTime[i]);
          StreamUtil.WriteInt(os, HumanPlayStop[i]);
          StreamUtil.WriteInt(os, HumanPlayNow[i]);

          StreamUtil.WriteInt(os, HumanSyurui[i]);
          StreamUtil.WriteInt(os, HumanKiryokuNow[i]);
          StreamUtil.WriteInt(os, HumanKiryokuMax[i]);
          StreamUtil.WriteInt(os, HumanYarukiNow[i]);
          StreamUtil.WriteInt(os, HumanMuzukasiMax[i]);

          StreamUtil.WriteByte(os, HumanDirec[i]);
          StreamUtil.WriteByte(os, HumanZenkaiDirec[i]);
          StreamUtil.WriteByte(os, HumanPNow[i]);
          StreamUtil.WriteByte(os, HumanPMax[i]);
          StreamUtil.WriteInt(os, HumanPX[i]);
          StreamUtil.WriteInt(os, HumanPY[i]);
          StreamUtil.WriteInt(os, HumanZenkaiFireDay[i]);

          // HumanPara is the last part of each human record, so the next value is either the
          // following slot's enabled int or ObjecMax.
          for (int n = 0; n < HumanPara[0].Length; n++)
          {
            StreamUtil.WriteInt(os, HumanPara[i][n]);
          }
        }
      }

      // ObjecEnabled is a byte marker. Zero writes only that byte, while a positive value adds the
      // remaining Objec fields as a mix of shorts, bytes and ints.
      StreamUtil.WriteInt(os, ObjecMax);
      for (int i = 0; i < ObjecMax; i++)
      {
        StreamUtil.WriteByte(os, ObjecEnabled[i]);
        if (ObjecEnabled[i] > 0)
        {//空白でない
          StreamUtil.WriteShort(os, ObjecUpDown[i]);
          StreamUtil.WriteShort(os, ObjecHuman[i]);
          StreamUtil.WriteByte(os, ObjecSyurui[i]);
          StreamUtil.WriteInt(os, ObjecBill[i]);

          StreamUtil.WriteInt(os, ObjecX[i]);
          StreamUtil.WriteInt(os, ObjecY[i]);
          StreamUtil.WriteShort(os, ObjecCX[i]);
          StreamUtil.WriteShort(os, ObjecCY[i]);
          StreamUtil.WriteShort(os, ObjecTX[i]);
          StreamUtil.WriteShort(os, ObjecTY[i]);
          StreamUtil.WriteShort(os, ObjecWX[i]);
          StreamUtil.WriteShort(os, ObjecWY[i]);
          StreamUtil.WriteShort(os, ObjecSY[i]);

          StreamUtil.WriteByte(os, ObjecVisible[i]);
          StreamUtil.WriteByte(os, ObjecFukidasiMode[i]);
          StreamUtil.WriteByte(os, ObjecFukidasiIndex[i]);
          StreamUtil.WriteShort(os, ObjecFukidasiTime[i]);
          StreamUtil.WriteInt(os, ObjecFukidasiPlus[i]);
        }
      }
      // After the object list come four single ints, with no count, and then five RoyalRecord
      // totals.
      StreamUtil.WriteInt(os, BonusEventFlag);
      StreamUtil.WriteInt(os, BonusStrFlag);
      StreamUtil.WriteInt(os, BonusEigyo);
      StreamUtil.WriteInt(os, InfoIndex);

      StreamUtil.WriteInt(os, RoyalRecordCDMax);
      StreamUtil.WriteInt(os, RoyalRecordCDMoney);
      StreamUtil.WriteInt(os, RoyalRecordMedia);
      StreamUtil.WriteInt(os, RoyalRecordKaraoke);
      StreamUtil.WriteInt(os, RoyalRecordAll);

      // These two ints are the last values in the stream, so nothing written after them can be
      // located without reading every section above.
      StreamUtil.WriteInt(os, notHttyuFlag);
      StreamUtil.WriteInt(os, notHttyuZiki);
      // This runs only after every write above has returned, so the message marks a completed pass
      // over the whole state.
      LogD(LT("ゲームのセーブデータの準備完了"));
    }
  }
}
