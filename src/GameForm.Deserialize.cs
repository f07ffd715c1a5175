/*
 * Restores the game's static state from a save stream by reading every value back in one fixed
 * sequence, with no tags or lengths beyond the counts it reads for itself. Each read's width
 * (byte, short, int, long or string) and its position must match whatever wrote the stream, since
 * a single mismatch shifts every later value. Several counts read early, such as ThemaMax and
 * EigyoMax, bound loops much further down. Some blocks are present only when a flag read just
 * before says they were stored. Arrays are filled in place, so they must already be allocated at
 * full size before this runs.
 */
using UnityEngine;
using bririlin.unity.util;
namespace form
{
    public partial class GameForm :MyFormBase
    {
        /// <summary>
        /// Being static, it assigns straight into the class's static members and needs no instance.
        /// If any read throws partway, the fields before it are already replaced and the rest keep
        /// their old values.
        /// </summary>
        public static void Deserialize(java.io.InputStream var_is)
        {
			SaveVersion = StreamUtil.ReadInt(var_is);
			GameSpeed = StreamUtil.ReadInt(var_is);
            TimeDay = StreamUtil.ReadInt(var_is);
            TimeHour = StreamUtil.ReadInt(var_is);
            OfficeName = StreamUtil.ReadString(var_is);
            KaishaOffice = StreamUtil.ReadInt(var_is);
            KaishaStar = StreamUtil.ReadInt(var_is);
            KaishaData = StreamUtil.ReadInt(var_is);
            UnitFlag = StreamUtil.ReadInt(var_is);
            // The inner bound comes from row 0, so every row is read with that width. The stream
            // holds KaishaFan.Length times KaishaFan[0].Length ints, row by row: 3 rows of 4 means
            // 12 ints.
            for(int i = 0; i < KaishaFan.Length; ++i){
                for(int j = 0; j < KaishaFan[0].Length; ++j){
                    KaishaFan[i][j] = StreamUtil.ReadInt(var_is);
                }
            }
            // One pass fills four parallel arrays per index, so the stream interleaves them as
            // bool, int, int, int. GoodsMonthHanbaiSave, MessageID and MessageVal must each be at
            // least as long as MessageFlag.
            for(int i = 0; i < MessageFlag.Length; ++i){
                MessageFlag[i] = StreamUtil.ReadBoolean(var_is);
                GoodsMonthHanbaiSave[i] = StreamUtil.ReadInt(var_is);
                MessageID[i] = StreamUtil.ReadInt(var_is);
                MessageVal[i] = StreamUtil.ReadInt(var_is);
            }
            KaishaBestCD = StreamUtil.ReadInt(var_is);
            KaishaProjectMax = StreamUtil.ReadInt(var_is);
            // Loops bounded by an array's own Length have no count in the stream, so resizing such
            // an array changes the save layout itself.
            for(int i = 0; i < KaishaNewCDMaxPara.Length; ++i){
                KaishaNewCDMaxPara[i] = StreamUtil.ReadInt(var_is);
            }
            // The bound is KaishaBestHonsu.Length, and each index reads two strings, then two
            // ints. KaishaBestCDName, KaishaBestZyuminName and KaishaBestProject must be at least
            // that long.
            for(int i = 0; i < KaishaBestHonsu.Length; ++i){
                KaishaBestCDName[i] = StreamUtil.ReadString(var_is);
                KaishaBestZyuminName[i] = StreamUtil.ReadString(var_is);
                KaishaBestHonsu[i] = StreamUtil.ReadInt(var_is);
                KaishaBestProject[i] = StreamUtil.ReadInt(var_is);
            }
            RoyalCDMax = StreamUtil.ReadInt(var_is);
            RoyalCDMoney = StreamUtil.ReadInt(var_is);
            RoyalMedia1 = StreamUtil.ReadInt(var_is);
            RoyalMedia2 = StreamUtil.ReadInt(var_is);
            KaraokeNinkiFlag1 = StreamUtil.ReadInt(var_is);
            KaraokeNinkiFlag2 = StreamUtil.ReadInt(var_is);
            RoyalKaraoke = StreamUtil.ReadInt(var_is);
            // RecordMax comes from the stream and bounds the loop. A stored count larger than
            // RecordEnabled's length throws IndexOutOfRangeException, and slots at RecordMax or
            // beyond keep whatever they held before the load.
            RecordMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < RecordMax; ++i){
                RecordEnabled[i] = StreamUtil.ReadInt(var_is);
                RecordZyusyoMax[i] = StreamUtil.ReadInt(var_is);
                // Width is taken from row 0, and the two arrays alternate per column. With 5
                // columns, each record is 2 + 10 = 12 ints.
                for(int j = 0; j < RecordZyusyoZyumin[0].Length; ++j){
                    RecordZyusyoZyumin[i][j] = StreamUtil.ReadInt(var_is);
                    RecordZyusyoDay[i][j] = StreamUtil.ReadInt(var_is);
                }
            }
            // Same pattern as RecordMax: the count read here decides how many ItemHave entries
            // follow, and entries past it are left untouched.
            ItemMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < ItemMax; ++i){
                ItemHave[i] = StreamUtil.ReadInt(var_is);
            }
            SendenMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < SendenMax; ++i){
                SendenEnabled[i] = StreamUtil.ReadInt(var_is);
            }

            // ThemaMax is read here, ahead of the Syogo loop, because it bounds both that loop's
            // inner reads and the ThemaEnabled loop much later. Until this line it holds whatever
            // value it had before the load.
            SyogoMax = StreamUtil.ReadInt(var_is);
            ThemaMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < SyogoMax; ++i){
                SyogoEnabled[i] = StreamUtil.ReadInt(var_is);
                for(int j = 0; j < ThemaMax; ++j){
                    // These are read with ReadByte, not ReadInt, so they take a different width in
                    // the stream from their neighbours. The row holds ThemaMax of them.
                    KumiSyogoThemaKako[i][j] = StreamUtil.ReadByte(var_is);
                }
            }
            for(int i = 0; i < ThemaLevel.Length; ++i){
                ThemaLevel[i] = StreamUtil.ReadInt(var_is);
            }

            // LessonKeiyakuMax bounds no loop here, but its place before LessonMax in the stream
            // is fixed.
            LessonKeiyakuMax = StreamUtil.ReadInt(var_is);
            LessonMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < LessonMax; ++i){
                LessonEnabled[i] = StreamUtil.ReadInt(var_is);
                LessonKeiyaku[i] = StreamUtil.ReadInt(var_is);
            }

            LiveMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < LiveMax; ++i){
                LiveEnabled[i] = StreamUtil.ReadInt(var_is);
                LiveKankyakuMax[i] = StreamUtil.ReadInt(var_is);
                LiveGoodsOK[i] = StreamUtil.ReadInt(var_is);
                LiveTaibo[i] = StreamUtil.ReadInt(var_is);
            }
            // For each i, two interleaved int runs of LiveBonusClearYear[0].Length come first. A
            // separate run of LiveBonusRewardCategory[0].Length ints follows.
            for(int i = 0; i < LiveBonusClearYear.Length; ++i){
                for(int j = 0; j < LiveBonusClearYear[0].Length; ++j){
                    LiveBonusClearYear[i][j] = StreamUtil.ReadInt(var_is);
                    LiveBonusClearHuman[i][j] = StreamUtil.ReadInt(var_is);
                }
                for(int j = 0; j < LiveBonusRewardCategory[0].Length; ++j){
                    LiveBonusRewardCategory[i][j] = StreamUtil.ReadInt(var_is);
                }
            }

            // EigyoMax also bounds each staff record's HumanEigyo loop further down, so it must be
            // read before the Human block.
            EigyoMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < EigyoMax; ++i){
                EigyoEnabled[i] = StreamUtil.ReadInt(var_is);
            }
            BosyuMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < BosyuMax; ++i){
                BosyuEnabled[i] = StreamUtil.ReadInt(var_is);
            }
            // This loop reuses the ThemaMax read earlier, not a new count.
            for(int i = 0; i < ThemaMax; ++i){
                ThemaEnabled[i] = StreamUtil.ReadInt(var_is);
                ThemaHave[i] = StreamUtil.ReadInt(var_is);
            }

            GoodsMax = StreamUtil.ReadInt(var_is);
            GoodsKenkyuIndex = StreamUtil.ReadInt(var_is);
            GoodsKenkyuNow = StreamUtil.ReadInt(var_is);
            GoodsKenkyuMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < GoodsMatomeKingaku.Length; ++i){
                GoodsMatomeKingaku[i] = StreamUtil.ReadInt(var_is);
                GoodsMatomeHanbai[i] = StreamUtil.ReadInt(var_is);
            }
            // Each goods record reads three ints, then the full GoodsNinki grid sized from its row
            // 0 and that row's first element. Two more ints and paired GoodsHanbai/GoodsUriage
            // columns follow, then GoodsCombiHidden.
            for(int i = 0; i < GoodsMax; ++i){
                GoodsEnabled[i] = StreamUtil.ReadInt(var_is);
                GoodsLevel[i] = StreamUtil.ReadInt(var_is);
                GoodsZaiko[i] = StreamUtil.ReadInt(var_is);
                for(int j = 0; j < GoodsNinki[0].Length; ++j){
                    for(int k = 0; k < GoodsNinki[0][0].Length; ++k){
                        GoodsNinki[i][j][k] = StreamUtil.ReadInt(var_is);
                    }
                }
                GoodsRieki[i] = StreamUtil.ReadInt(var_is);
                GoodsExp[i] = StreamUtil.ReadInt(var_is);
                for(int j = 0; j < GoodsHanbai[0].Length; ++j){
                    GoodsHanbai[i][j] = StreamUtil.ReadInt(var_is);
                    GoodsUriage[i][j] = StreamUtil.ReadInt(var_is);
                }
                for(int j = 0; j < GoodsCombiHidden[0].Length; ++j){
                    GoodsCombiHidden[i][j] = StreamUtil.ReadInt(var_is);
                }
            }
            // HelpTalk and NewsTalk are read as shorts over their full array lengths.
            for(int i = 0; i < HelpTalk.Length; ++i){
                HelpTalk[i] = StreamUtil.ReadShort(var_is);
            }
            for(int i = 0; i < NewsTalk.Length; ++i){
                NewsTalk[i] = StreamUtil.ReadShort(var_is);
            }
            for(int i = 0; i < EventCall.Length; ++i){
                EventCall[i] = StreamUtil.ReadInt(var_is);
            }
            EventMax = StreamUtil.ReadInt(var_is);
            // The loop covers all of EventMode. A slot whose mode reads as zero has no EventTemp
            // or EventTemp2 in the stream, so those two keep their earlier values and the next
            // read is the following slot's short.
            for(int i = 0; i < EventMode.Length; ++i){
                EventMode[i] = StreamUtil.ReadShort(var_is);
                if(EventMode[i] != 0){
                    EventTemp[i] = StreamUtil.ReadInt(var_is);
                    EventTemp2[i] = StreamUtil.ReadInt(var_is);
                }
            }
            Shikin = StreamUtil.ReadInt(var_is);
            // All three dimensions come from the first row and element, so the stream holds a full
            // rectangular block of ints.
            for(int i = 0; i < SyusiList.Length; ++i){
                for(int j = 0; j < SyusiList[0].Length; ++j){
                    for(int k = 0; k < SyusiList[0][0].Length; ++k){
                        SyusiList[i][j][k] = StreamUtil.ReadInt(var_is);
                    }
                }
            }
            // A negative HanbaiHuman is stored as that single int alone: -1 at index 2 means the
            // next int is HanbaiHuman[3]. Zero or above pulls eight more ints, then three per
            // HanbaiWeekly column. With 4 columns, that record is 1 + 8 + 12 = 21 ints.
            for(int i = 0; i < HanbaiHuman.Length; ++i){
                HanbaiHuman[i] = StreamUtil.ReadInt(var_is);
                if(HanbaiHuman[i] >= 0){           
                    HanbaiTime[i] = StreamUtil.ReadInt(var_is);
                    HanbaiBonus[i] = StreamUtil.ReadInt(var_is);
                    HanbaiLong[i] = StreamUtil.ReadInt(var_is);
                    HanbaiMaxLong[i] = StreamUtil.ReadInt(var_is);
                    HanbaiNinkiLong[i] = StreamUtil.ReadInt(var_is);
                    HanbaiNinkiMax[i] = StreamUtil.ReadInt(var_is);
                    HanbaiRieki[i] = StreamUtil.ReadInt(var_is);
                    HanbaiProject[i] = StreamUtil.ReadInt(var_is);
                    for(int j = 0; j < HanbaiWeekly[0].Length; ++j){
                        HanbaiWeekly[i][j] = StreamUtil.ReadInt(var_is);
                        HanbaiChart[i][j] = StreamUtil.ReadInt(var_is);
                        HanbaiEvent[i][j] = StreamUtil.ReadInt(var_is);
                    }
                }
            }
            for(int i = 0; i < BandZyumin.Length; ++i){
                BandZyumin[i] = StreamUtil.ReadInt(var_is);
            }
            // Unlike most loops here, the inner bound is each row's own length, so rows may differ
            // in size. Each row's ints are followed by that unit's name string.
            for(int i = 0; i < UnitZyumin.Length; ++i){
                for(int j = 0; j < UnitZyumin[i].Length; ++j){
                    UnitZyumin[i][j] = StreamUtil.ReadInt(var_is);
                }
                UnitName[i] = StreamUtil.ReadString(var_is);
            }
            // Only ZyuminMax bounds the loop below; ZyuminRetirementMax is read for its place in
            // the sequence.
            ZyuminMax = StreamUtil.ReadInt(var_is);
            ZyuminRetirementMax = StreamUtil.ReadInt(var_is);
            // Each record mixes widths: a string, two bytes, an int, a short, a byte, an int, a
            // short and three longs. An int, a short and a byte come next, then the row-0-sized
            // int blocks.
            for(int i = 0; i < ZyuminMax; ++i){
                ZyuminName[i] = StreamUtil.ReadString(var_is);
                ZyuminHuman[i] = StreamUtil.ReadByte(var_is);
                ZyuminEnabled[i] = StreamUtil.ReadByte(var_is);
                ZyuminRetirement[i] = StreamUtil.ReadInt(var_is);
                ZyuminAge[i] = StreamUtil.ReadShort(var_is);
                ZyuminSuperMax[i] = StreamUtil.ReadByte(var_is);
                ZyuminGoodsVal[i] = StreamUtil.ReadInt(var_is);
                ZyuminCDMax[i] = StreamUtil.ReadShort(var_is);
                ZyuminCDAllHanbai[i] = StreamUtil.ReadLong(var_is);
                ZyuminLiveAll[i] = StreamUtil.ReadLong(var_is);
                ZyuminZisseki[i] = StreamUtil.ReadLong(var_is);
                ZyuminLiveYearAll[i] = StreamUtil.ReadInt(var_is);
                ZyuminSyozokuMonth[i] = StreamUtil.ReadShort(var_is);
                ZyuminTopRank[i] = StreamUtil.ReadByte(var_is);
                for(int j = 0; j < ZyuminParaNow[0].Length; ++j){
                    ZyuminParaNow[i][j] = StreamUtil.ReadInt(var_is);
                    ZyuminParaTuika[i][j] = StreamUtil.ReadInt(var_is);
                }
                for(int j = 0; j < ZyuminGoods[0].Length; ++j){
                    ZyuminGoods[i][j] = StreamUtil.ReadInt(var_is);
                }
                ZyuminSyogoIndex[i] = StreamUtil.ReadInt(var_is);
                for(int j = 0; j < ZyuminSyogoLevel[0].Length; ++j){
                    ZyuminSyogoLevel[i][j] = StreamUtil.ReadInt(var_is);
                }
                for(int j = 0; j < ZyuminToroRecord[0].Length; ++j){
                    ZyuminToroRecord[i][j] = StreamUtil.ReadInt(var_is);
                }
                for(int j = 0; j < ZyuminConceptMoto[0].Length; ++j){
                    ZyuminConceptMoto[i][j] = StreamUtil.ReadInt(var_is);
                }
                for(int j = 0; j < ZyuminConceptAllNow[0].Length; ++j){
                    ZyuminConceptAllNow[i][j] = StreamUtil.ReadInt(var_is);
                }
                // ZyuminNinki is present only when the byte read for ZyuminEnabled is 3, 4, 5 or
                // 6. For any other value, such as 0 or 2, nothing is read and that slot's array is
                // left unchanged.
                if(ZyuminEnabled[i] == 3 || ZyuminEnabled[i] == 4 || ZyuminEnabled[i] == 5 || ZyuminEnabled[i] == 6){
                    for(int j = 0; j < ZyuminNinki[0].Length; ++j){
                        for(int k = 0; k < ZyuminNinki[0][0].Length; ++k){
                            ZyuminNinki[i][j][k] = StreamUtil.ReadShort(var_is);
                        }
                    }
                }
            }
            ConceptPointMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < ConceptPoint.Length; ++i){
                ConceptPoint[i] = StreamUtil.ReadInt(var_is);
            }

            ArtistMax = StreamUtil.ReadInt(var_is);
            // The bound is ArtistBosyuIndex.Length, not ArtistMax. ArtistBosyuMobMax[i], read just
            // before, sets how many mob entries follow: a value of 2 means 8 ints. It must not
            // exceed the mob rows' length.
            for(int i = 0; i < ArtistBosyuIndex.Length; ++i){
                ArtistBosyuIndex[i] = StreamUtil.ReadInt(var_is);
                ArtistHuman[i] = StreamUtil.ReadInt(var_is);
                ArtistBosyuNow[i] = StreamUtil.ReadInt(var_is);
                ArtistBosyuMax[i] = StreamUtil.ReadInt(var_is);
                ArtistBosyuMobMax[i] = StreamUtil.ReadInt(var_is);
                for(int j = 0; j < ArtistBosyuMobMax[i]; ++j){
                    ArtistBosyuMobAnime[i][j] = StreamUtil.ReadInt(var_is);
                    ArtistBosyuMobTime[i][j] = StreamUtil.ReadInt(var_is);
                    ArtistBosyuMobGraph[i][j] = StreamUtil.ReadInt(var_is);
                    ArtistBosyuMobDirec[i][j] = StreamUtil.ReadInt(var_is);
                }
            }
            
            // A HumanEnabled of zero or less stores only that int, and the slot's other fields
            // keep their previous values.
            HumanMax = StreamUtil.ReadInt(var_is);
			for(int i = 0; i < HumanMax; ++i){
				HumanEnabled[i] = StreamUtil.ReadInt(var_is);
				if(HumanEnabled[i] > 0){
					HumanDegree[i] = StreamUtil.ReadInt(var_is);
					HumanKakoNinki[i] = StreamUtil.ReadShort(var_is);
					for(int j = 0; j < HumanLiveMax[0].Length; ++j){
						HumanLiveMax[i][j] = StreamUtil.ReadInt(var_is);
					}
					HumanRecord[i] = StreamUtil.ReadByte(var_is);
					HumanFire[i] = StreamUtil.ReadByte(var_is);
					HumanNewCDTime[i] = StreamUtil.ReadShort(var_is);
					HumanNewCDNow[i] = StreamUtil.ReadShort(var_is);
					HumanNewCDMax[i] = StreamUtil.ReadShort(var_is);
					HumanNewCDKitai[i] = StreamUtil.ReadShort(var_is);
					HumanNewCDThemaIndex[i] = StreamUtil.ReadShort(var_is);
					HumanNewCDThemaLevel[i] = StreamUtil.ReadShort(var_is);
					for(int j = 0; j < HumanNewCDZyumin[0].Length; ++j){
						HumanNewCDZyumin[i][j] = StreamUtil.ReadShort(var_is);
					}
					for(int j = 0; j < HumanNewCDPara[0].Length; ++j){
						HumanNewCDPara[i][j] = StreamUtil.ReadShort(var_is);
					}
					for(int j = 0; j < HumanNewCDConcept[0].Length; ++j){
						HumanNewCDConcept[i][j] = StreamUtil.ReadShort(var_is);
					}
					for(int j = 0; j < HumanNewCDZenkaiThema[0].Length; ++j){
						HumanNewCDZenkaiThema[i][j] = StreamUtil.ReadShort(var_is);
					}
					// Uses the EigyoMax read earlier, so each staff record's size depends on that
					// count. Each entry is one byte followed by two shorts.
					for(int j = 0; j < EigyoMax; ++j){
						HumanEigyoMax[i][j] = StreamUtil.ReadByte(var_is);
						HumanEigyoNew[i][j] = StreamUtil.ReadShort(var_is);
						HumanEigyoWait[i][j] = StreamUtil.ReadShort(var_is);
					}
					HumanHanbai[i] = StreamUtil.ReadInt(var_is);
					HumanZenkaiLive[i] = StreamUtil.ReadInt(var_is);
					HumanYearUriage[i] = StreamUtil.ReadInt(var_is);
					
					HumanDataYoyaku[i] = StreamUtil.ReadInt(var_is);
					HumanCDMax[i] = StreamUtil.ReadInt(var_is);
					// Every HumanCDName column is read regardless of HumanCDMax. Each holds a
					// string, six ints and HumanCDPara[0][0].Length more ints.
					for(int j = 0; j < HumanCDName[0].Length; ++j){
						HumanCDName[i][j] = StreamUtil.ReadString(var_is);
						HumanCDUriage[i][j] = StreamUtil.ReadInt(var_is);
						HumanCDRieki[i][j] = StreamUtil.ReadInt(var_is);
						HumanCDThemaIndex[i][j] = StreamUtil.ReadInt(var_is);
						HumanCDThemaLevel[i][j] = StreamUtil.ReadInt(var_is);
						HumanCDDay[i][j] = StreamUtil.ReadInt(var_is);
						HumanCDTopChart[i][j] = StreamUtil.ReadInt(var_is);
						for(int k = 0; k < HumanCDPara[0][0].Length; ++k){
							HumanCDPara[i][j][k] = StreamUtil.ReadInt(var_is);
						}
					}
					
					HumanTime[i] = StreamUtil.ReadInt(var_is);
					HumanStop[i] = StreamUtil.ReadInt(var_is);
					HumanWalkLong[i] = StreamUtil.ReadInt(var_is);
					HumanAnime[i] = StreamUtil.ReadByte(var_is);
					HumanTempAnime[i] = StreamUtil.ReadByte(var_is);
					HumanMeetMode[i] = StreamUtil.ReadInt(var_is);
					HumanNowPoint[i] = StreamUtil.ReadInt(var_is);
					HumanGoalPoint[i] = StreamUtil.ReadInt(var_is);
					HumanX[i] = StreamUtil.ReadInt(var_is);
					HumanY[i] = StreamUtil.ReadInt(var_is);
					HumanGoOn[i] = StreamUtil.ReadInt(var_is);
					HumanGoalX[i] = StreamUtil.ReadInt(var_is);
					HumanGoalY[i] = StreamUtil.ReadInt(var_is);
					HumanMode[i] = StreamUtil.ReadShort(var_is);
					for(int j = 0; j < HumanAverageX[0].Length; ++j){
						HumanAverageX[i][j] = StreamUtil.ReadInt(var_is);
						HumanAverageY[i][j] = StreamUtil.ReadInt(var_is);
					}
					
					HumanZyumin[i] = StreamUtil.ReadByte(var_is);
					HumanGraph[i] = StreamUtil.ReadByte(var_is);
					HumanObjec[i] = StreamUtil.ReadShort(var_is);
					HumanPlayMode[i] = StreamUtil.ReadInt(var_is);
					HumanPlayTime[i] = StreamUtil.ReadInt(var_is);
					HumanPlayStop[i] = StreamUtil.ReadInt(var_is);
					HumanPlayNow[i] = StreamUtil.ReadInt(var_is);
					HumanSyurui[i] = StreamUtil.ReadInt(var_is);
					HumanKiryokuNow[i] = StreamUtil.ReadInt(var_is);
					HumanKiryokuMax[i] = StreamUtil.ReadInt(var_is);
					HumanYarukiNow[i] = StreamUtil.ReadInt(var_is);
					HumanMuzukasiMax[i] = StreamUtil.ReadInt(var_is);
					HumanDirec[i] = StreamUtil.ReadByte(var_is);
					HumanZenkaiDirec[i] = StreamUtil.ReadByte(var_is);
					
					HumanPNow[i] = StreamUtil.ReadByte(var_is);
					HumanPMax[i] = StreamUtil.ReadByte(var_is);
					HumanPX[i] = StreamUtil.ReadInt(var_is);
					HumanPY[i] = StreamUtil.ReadInt(var_is);
					
					HumanZenkaiFireDay[i] = StreamUtil.ReadInt(var_is);
					for(int j = 0; j < HumanPara[0].Length; ++j){
						HumanPara[i][j] = StreamUtil.ReadInt(var_is);
					}
				}
			}
            // ObjecEnabled is read as a byte. Zero stores nothing more, while a positive value
            // pulls a mixed run of shorts, bytes and ints in the order below.
            ObjecMax = StreamUtil.ReadInt(var_is);
            for(int i = 0; i < ObjecMax; ++i){
                ObjecEnabled[i] = StreamUtil.ReadByte(var_is);
                if(ObjecEnabled[i] > 0){
                    ObjecUpDown[i] = StreamUtil.ReadShort(var_is);
                    ObjecHuman[i] = StreamUtil.ReadShort(var_is);
                    ObjecSyurui[i] = StreamUtil.ReadByte(var_is);
                    ObjecBill[i] = StreamUtil.ReadInt(var_is);
                    ObjecX[i] = StreamUtil.ReadInt(var_is);
                    ObjecY[i] = StreamUtil.ReadInt(var_is);
                    ObjecCX[i] = StreamUtil.ReadShort(var_is);
                    ObjecCY[i] = StreamUtil.ReadShort(var_is);
                    ObjecTX[i] = StreamUtil.ReadShort(var_is);
                    ObjecTY[i] = StreamUtil.ReadShort(var_is);
                    ObjecWX[i] = StreamUtil.ReadShort(var_is);
                    ObjecWY[i] = StreamUtil.ReadShort(var_is);
                    ObjecSY[i] = StreamUtil.ReadShort(var_is);
                    ObjecVisible[i] = StreamUtil.ReadByte(var_is);
                    ObjecFukidasiMode[i] = StreamUtil.ReadByte(var_is);
                    ObjecFukidasiIndex[i] = StreamUtil.ReadByte(var_is);
                    ObjecFukidasiTime[i] = StreamUtil.ReadShort(var_is);
                    ObjecFukidasiPlus[i] = StreamUtil.ReadInt(var_is);
                }
            }

            // These trailing scalars come last, so any earlier width or count mismatch shows up as
            // wrong values here or as a read past the end of the stream.
            BonusEventFlag = StreamUtil.ReadInt(var_is);
            BonusStrFlag = StreamUtil.ReadInt(var_is);
            BonusEigyo = StreamUtil.ReadInt(var_is);
            InfoIndex = StreamUtil.ReadInt(var_is);
            RoyalRecordCDMax = StreamUtil.ReadInt(var_is);
            RoyalRecordCDMoney = StreamUtil.ReadInt(var_is);
            RoyalRecordMedia = StreamUtil.ReadInt(var_is);
            RoyalRecordKaraoke = StreamUtil.ReadInt(var_is);
            RoyalRecordAll = StreamUtil.ReadInt(var_is);

            notHttyuFlag = StreamUtil.ReadInt(var_is);
            notHttyuZiki = StreamUtil.ReadInt(var_is);

            // Reached only after every read above returned normally. Nothing checks whether the
            // stream has bytes left.
            LogD(LT("ゲームのセーブデータの読み込み完了"));
        }
    }
}
