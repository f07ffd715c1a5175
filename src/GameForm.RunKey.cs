/*
 * Reads the controller once per call and turns key presses into game-state changes for whichever
 * main screen is active: the info list (MainMode 0), the per-artist sub-menu (MainMode 1), the
 * live-result goods sales (MainMode 3) and the step-by-step announcement or award ceremony
 * (MainMode 4). Each screen reacts only while ModeForm and ModeMenu are both 0, so an open form or
 * menu blocks its keys. One key toggles a debug form regardless of mode. The shared scratch list
 * TList is rebuilt from scratch by each branch that uses it. CallDexRecordName supplies the label
 * name shown for outside award nominees.
 */
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.common.cfg;
using main;
using System;
using UnityEngine;


namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Called once per frame. The branches write only shared fields such as ModeForm, MainMode
		/// and the cursor indexes, which later forms and drawing read.
		/// </summary>
		public void RunKey()
		{
			// Toggles the debug form 99. On entry it stores the current form in DebugBackForm and
			// resets both debug scroll positions; a second press restores the stored form.
			if (canvas_.CheckKeyPulse (1))
			{
				if (ModeForm == 99) {
					ModeForm = DebugBackForm;
				} else {
					DebugBackForm = ModeForm;
					DebugFormY = 0;
					DebugStatusY = 0;
					ModeForm = 99;
				}
			}

			int i;
			// Info list: up and down clamp at the ends instead of wrapping. A move that changes
			// InfoIndex sets InfoKeyFlag, InfoTime and, for an artist entry with a human, points
			// at that human for 60 ticks.
			if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0) {
				if (canvas_.CheckKeyRepeat (Canvas.KEY_UP)) {
					int preInfoIndex1 = InfoIndex;
					InfoIndex--;
					if (InfoIndex < 0)
						InfoIndex = 0;
					if (preInfoIndex1 != InfoIndex) {
						// InfoKeyFlag is 1 for an upward move and 3 for a downward move.
						InfoKeyFlag = 1;
						InfoTime = 10;
						PointerObjec = -1;
						if (InfoMode [InfoIndex] == 0 && ArtistHuman [InfoList [InfoIndex]] >= 0) {
							PointerObjec = HumanObjec [ArtistHuman [InfoList [InfoIndex]]];
							PointerTime = 60;
						}
					}
				}
				if (canvas_.CheckKeyRepeat (Canvas.KEY_DOWN)) {
					int preInfoIndex2 = InfoIndex;
					InfoIndex++;
					// With InfoMax of 0 this clamp yields -1.
					if (InfoIndex > InfoMax - 1)
						InfoIndex = InfoMax - 1;
					if (preInfoIndex2 != InfoIndex) {
						InfoKeyFlag = 3;
						InfoTime = 10;
						PointerObjec = -1;
						if (InfoMode [InfoIndex] == 0 && ArtistHuman [InfoList [InfoIndex]] >= 0) {
							PointerObjec = HumanObjec [ArtistHuman [InfoList [InfoIndex]]];
							PointerTime = 60;
						}
					}
				}
				// Keeps the index non-negative after the down clamp.
				if (InfoIndex < 0)
					InfoIndex = 0;
				if (canvas_.CheckKeyRepeat (Canvas.KEY_RIGHT)) {
				}
				else if (canvas_.CheckKeyRepeat (Canvas.KEY_LEFT)) {
				}
				if (canvas_.CheckKeyPulse (Canvas.Key.Option)) {
					BottomBerScroll (0, 0);
				}
				// B opens the menu with its first timer reset, the same in MainMode 0 and 1.
				if (canvas_.CheckKeyPulse (Canvas.KEY_B)) {
					MenuTime [0] = 0;
					ModeMenu = 1;
				}
				// A on an artist entry either opens that artist's status form (form 20) when
				// StatusXFlag is 1 and a selling human exists, or calls CallArtist; both paths
				// clear StatusXFlag. A on a goods entry starts the goods form.
				if (canvas_.CheckKeyPulse (Canvas.KEY_A)) {
					if (InfoMode [InfoIndex] == 0) {
						if (view_.StatusXFlag == 1 && ArtistHuman [InfoIndex] >= 0 && HumanHanbai [ArtistHuman [InfoIndex]] >= 0) {
							HumanIndex = ArtistHuman [InfoIndex];
							ZyuminIndex = HumanZyumin [ArtistHuman [InfoIndex]];
							// Places the status cursor on the second-to-last column of the weekly
							// sales row: a row length of 10 gives StatusX 8.
							StatusX = HanbaiWeekly [0].Length - 1 - 1;
							ModeForm = 20;
							view_.StatusXFlag = 0;
						} else {
							CallArtist (InfoIndex);
							view_.StatusXFlag = 0;
						}
					} else if (InfoMode [InfoIndex] == 1) {
						StartGoodsForm ();
					}
				}
			} else if (MainMode == 1 && ModeForm == 0 && ModeMenu == 0) {
				if (canvas_.CheckKeyRepeat (Canvas.KEY_UP)) {
					MainSubY--;
					if (MainSubY < 0) {
						MainSubY = 2;
						MainSubArtistIndex--;
						if (MainSubArtistIndex < 0) 
						{
							MainSubArtistIndex = ArtistMax - 1;
						}
					}
				}
				if (canvas_.CheckKeyRepeat (Canvas.KEY_DOWN))
				{
					MainSubY++;
					if (MainSubY > 2) 
					{
						MainSubY = 0;
						MainSubArtistIndex++;
						if (MainSubArtistIndex > ArtistMax - 1)
							MainSubArtistIndex = 0;
					}
				}
				// Left or right returns to the info list with the cursor on the first artist entry
				// for this artist. If there is no such entry, InfoIndex keeps its old value.
				if (canvas_.CheckKeyRepeat (Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat (Canvas.KEY_LEFT))
				{
					for (i = 0; i < InfoMax;i++) {
						if (InfoMode [i] == 0 && InfoList [i] == MainSubArtistIndex) {
							InfoIndex = i;
							break;
						}
					}
					MainMode = 0;
				}
				// Option saves. HiScoreSave runs before SaveGame. On success the current form is
				// kept in ModeFormBack and caption 51 is shown in form 15. On an exception a
				// failure message is queued and the exception is logged only when Config.PRINT is
				// set.
				if (canvas_.CheckKeyPulse (Canvas.Key.Option)) {
					KirokuLoad = 1;
					HiScoreSave ();
					try {
						apdat_.SaveGame ();
						LogD (LT ("セーブ完了"));
						ModeFormBack = ModeForm;
						ModeForm = 15;
						ModeCaption = 51;
					} catch (Exception e) {
						AddKaiwa (LT ("セーブに失敗しました…"), ModeForm);
						if (Config.PRINT) {
							Log.Info (e);
						}
					}

				}
				if (canvas_.CheckKeyPulse (Canvas.KEY_B)) {
					MenuTime [0] = 0;
					ModeMenu = 1;
				}
				// A acts on the selected row: row 0 calls the artist, row 1 opens status form 20
				// and row 2 shows the title hint. Rows 1 and 2 do nothing when the artist has no
				// human (index below 0).
				if (canvas_.CheckKeyPulse (Canvas.KEY_A)) {
					ArtistIndex = MainSubArtistIndex;
					HumanIndex = ArtistHuman [ArtistIndex];
					if (MainSubY == 0) {
						CallArtist (ArtistIndex);
					} else if (MainSubY == 1) {
						if (HumanIndex >= 0) {
							ZyuminIndex = HumanZyumin [HumanIndex];
							StatusX = HanbaiWeekly [0].Length - 1 - 1;
							ModeForm = 20;
						}
					} else if (MainSubY == 2) {
						if (HumanIndex >= 0) {
							ZyuminIndex = HumanZyumin [HumanIndex];
							CallSyogoHint ();
						}
					}
				}
			} else if (MainMode == 3 && ModeForm == 0 && ModeMenu == 0) {
				// The arrow keys shift the TEMPLiveOnpu position by 4 per repeat.
				if (canvas_.CheckKeyRepeat (Canvas.KEY_UP)) {
					TEMPLiveOnpuY -= 4;
				}
				if (canvas_.CheckKeyRepeat (Canvas.KEY_DOWN)) {
					TEMPLiveOnpuY += 4;
				}
				if (canvas_.CheckKeyRepeat (Canvas.KEY_RIGHT)) {
					TEMPLiveOnpuX += 4;
				}
				if (canvas_.CheckKeyRepeat (Canvas.KEY_LEFT)) {
					TEMPLiveOnpuX -= 4;
				}
				if (canvas_.CheckKeyRepeat (Canvas.KEY_A)) {
				}
				// Clearing FormUnload makes the result run only once per live, even if A is held.
				if (canvas_.CheckKeyPulse (Canvas.KEY_A) && FormUnload == 1) {
					FormUnload = 0;
					// Ticket revenue is capacity times price over 10000. Example: 3000 people at
					// 5000 gives 1500.
					LiveTicketSales = LiveInHumanMax * LiveTicket [LiveIndex] / 10000;
					ZyuminLiveAll [ZyuminIndex] += LiveInHumanMax;
					ZyuminLiveYearAll [ZyuminIndex] += LiveInHumanMax;

					// wOnpu is the number of goods purchase attempts. Example: LiveIndex 2 gives a
					// divider of 46, so (sales + LiveEnsoMax) / 46 plus a random share of
					// LiveEnsoMax / 9.
					int wDivider = LiveIndex * 13 + 20;
					int wOnpu = (LiveTicketSales + LiveEnsoMax) / wDivider + Rndm (LiveEnsoMax / (wDivider / 5));

					LogD(LT("グッズ<0>:<1>:<2>:<3>", 
						LiveTicketSales + "\t" + LiveEnsoMax + "\t" + LiveEnsoMax + "\t" + LiveEnsoMax / (wDivider / 5)));

                    // Counts the filled goods slots of the performer.
                    int wCombiCnt = 0;
					for (int i2 = 0; i2 < ZyuminSlot[ZyuminIndex]; i2++) {
						if (ZyuminGoods [ZyuminIndex] [i2] != -1) {
							wCombiCnt++;
						}
					}

					// Scales attempts to 70% and adds a tenth for each filled slot beyond the
					// first. With wOnpu 100: 3 slots give 70 + 10 * 2 = 90, and 1 slot gives 70.
					wOnpu = (int)(wOnpu * 0.7) + (wOnpu / 10) * (wCombiCnt - 1);
					if (ZyuminService[ArtistIndex][2] == 0) {
						// When that service entry is 0, wOnpu grows by a fifth.
						wOnpu += wOnpu / 5;
					}

					// Collects goods whose GoodsEnabled is 4. Only the count TListMax is read
					// below; 0 ends the loop after one pass.
					TListMax = 0;
					for (int i3 = 0; i3 < GoodsMax; i3++) {
						if (GoodsEnabled [i3] == 4)
							TList [TListMax++] = i3;
					}
					// Holds the items of the filled slots, so at most four filled slots fit.
					int[] wRndmRange = new int[4];
					LogD (LT ("", wOnpu));
					int item;
					int buyChance;
					int bought;
					int done;
					item = -1;
					done = 0;
					// Each pass picks one filled slot at random, rolls against buyChance out of
					// 10000 and, if the roll succeeds and stock remains, buys one. Every pick uses
					// up one attempt. The loop ends when no goods are enabled, no slot is filled,
					// or attempts reach 0.
					for (buyChance = 0; done == 0;) {

						item = -1;
						int rndRange = 0;
						bought = 0;
						if (TListMax > 0) {

							for (int ii3 = 0; ii3 < ZyuminSlot[ZyuminIndex]; ii3++) {
								if (ZyuminGoods [ZyuminIndex] [ii3] != -1) {
									wRndmRange [rndRange] = ZyuminGoods [ZyuminIndex] [ii3];
									rndRange++;
								}
							}
							
							if (rndRange == 0) {
								done = 1;
								break;
							}
								
							int tResultRndm = Rndm (rndRange);
							item = wRndmRange [tResultRndm];
							if (item != -1) {
								// Example: GoodsProb 5 and a combo value of 2 give 500 + 2 * 125 =
								// 750, a 7.5% chance.
								buyChance = GoodsProb [item] * 100 + GoodsCombi [item] [SyogoIndex] * (GoodsProb [item] * 100 / 4);
							}

							if (Rndm (10000) < buyChance) {
								bought = 1;
							}

							if (bought != 0) {
								LogD(LT("", buyChance));
							} else {
								LogD(LT("", buyChance));
							}
						}

						if (item >= 0 && (GoodsZaiko [item] > 0 && bought != 0)) {
							GoodsBuy (item, 1, 0);
						}
						if (item >= 0) {
							wOnpu--;
						}
						if (TListMax == 0 || wOnpu <= 0) {
							done = 1;
						}
					}
                    // Leaves the live screen for result form 30 with the status cursor and form
                    // timer reset.
                    SoundPlay (0, -1);
					MainMode = 0;
					StatusX = 0;
					StatusY = 0;
					FormTime = 0;
					ModeForm = 30;
					// NewsTalk flags make each news event fire only once.
					for (int i2 = 0; i2 < ZyuminSlot [ZyuminIndex]; i2++) {
						if (ZyuminGoods [ZyuminIndex] [i2] == -1)
							continue;
						item = ZyuminGoods [ZyuminIndex] [i2];
						if (GoodsCombi [ZyuminGoods [ZyuminIndex] [i2]] [SyogoIndex] >= 1 && GoodsLive [item] >= 50 && NewsTalk [5] == 0) {
							newsGoods = GoodsName [ZyuminGoods [ZyuminIndex] [i2]];
							NewsTalk [5] = 1;
							AddEvent (21, 5, 0);
						}
						if (item == 22 && GoodsLive [item] >= 1 && NewsTalk [8] == 0) {
							NewsTalk [8] = 1;
							AddEvent (21, 8, 0);
						}
						if (item == 23 && GoodsLive [item] >= 1 && NewsTalk [9] == 0) {
							NewsTalk [9] = 1;
							AddEvent (21, 9, 0);
						}
                        // Stops after the first filled slot, so only that item is checked for
                        // news.
                        break;
                    }
                }
			} else if (MainMode == 4 && ModeForm == 0 && ModeMenu == 0) {
				// A advances the ceremony only after the current step has had its time. Steps 4 to
				// 7 need FormTime 10, step 10 waits for DexSpotMode 2, step 11 needs
				// PINCH_SACLE_PADDING, step 13 needs DexToroTime 36, and the rest need 7. The step
				// checked is the one before the increment.
				if (canvas_.CheckKeyPulse (Canvas.KEY_A)) {
					int wBAction = 0;
					if (HardHappyouMode == 4 || HardHappyouMode == 5 || HardHappyouMode == 6 || HardHappyouMode == 7) {
						if (FormTime >= 10) {
							wBAction = 1;
						}
					} else if (HardHappyouMode == 10) {
						if (DexSpotMode == 2) {
							wBAction = 1;
						}
					} else if (HardHappyouMode == 11) {
						if (FormTime >= PINCH_SACLE_PADDING) {
							wBAction = 1;
						}
					} else if (HardHappyouMode == 13) {
						if (DexToroTime >= 36) {
							wBAction = 1;
						}
					} else {
						if (FormTime >= 7) {
							wBAction = 1;
						}
					}
					if (wBAction == 1) {
						FormTime = 0;
						HardHappyouMode++;
                        // DexIndex 0 runs the short hardware announcement through step 5; any
                        // other value runs the award ceremony.
                        if (DexIndex == 0) {
							if (HardHappyouMode == 1) {
								HardHappyouMemo = LT ("本日は弊社最新ハードの…");
							}
							if (HardHappyouMode == 2) {
								HardHappyouMemo = LT ("の発表です！！");
							}
							if (HardHappyouMode == 3) {
								HardHappyouMemo = LT ("次々とおもしろいゲームを出すので");
							}
							if (HardHappyouMode == 4)
							{
								HardHappyouMemo = LT ("皆さん楽しみにお待ち下さい!!");
							}
							if (HardHappyouMode == 5) {
								HardHappyouMemo = LT ("なお初回出荷台数は <0>万台の予定です", 
									Unit (100));
							}
                        } else {
							if (HardHappyouMode == 1) {
								DexTaisyoMode = 0;
								DexPanelMode = 1;
								// RecordPoint 10 and 11 use the record name alone; others add a
								// music-award suffix.
								if (RecordPoint [RecordIndex] == 10 || RecordPoint [RecordIndex] == 11) {
									HardHappyouMemo = LT ("<0>の発表式です", RecordName [RecordIndex]);
								} else {
									HardHappyouMemo = LT ("<0>音楽賞の発表式です", RecordName [RecordIndex]);
								}
							}
							if (HardHappyouMode == 2) {
								DexPanelMode = 2;
								HardHappyouMemo = LT ("激戦を勝ち抜き今年ｴﾝﾄﾘｰされたのは");
							}
							if (HardHappyouMode == 3) {
								HardHappyouMemo = LT ("こちらの4名です!!");
							}
							// Steps 4 to 7 each introduce one of the four nominees (i from 0 to
							// 3), placed at x 60 + 32i: i 3 gives 156. Own-office nominees get
							// sound 1,0 and the office name; others get sound 1,7 and a label from
							// CallDexRecordName.
							if (HardHappyouMode == 4 || HardHappyouMode == 5 || HardHappyouMode == 6 || HardHappyouMode == 7) {
								i = HardHappyouMode - 4;
								LiveHumanX [i] = 60 + i * 32;
								LiveHumanY [i] = 84;
								LiveHumanAnime [i] = 22;
								LiveHumanMode [i] = 1;
								LiveHumanTime [i] = 0;
								if (LiveHumanZisya [i] == 1) {
									SoundPlay (1, 0);
									HardHappyouMemo = LT ("<0> <1>さん", 
										OfficeName + "\t" + ZyuminName [LiveHumanZyumin [i]]);
								} else {
									SoundPlay (1, 7);
									HardHappyouMemo = LT ("<0> <1>さん", 
										CallDexRecordName (LiveHumanZyumin [i]) + "\t" + ZyusyoKouhoName [LiveHumanZyumin [i]]);
								}

								// Picks one audience member to react: someone not on a listed
								// spot, with no bubble showing and a spot of 0 or above.
								TListMax = 0;
								for (int ii3 = 0; ii3 < HumanDexMax; ii3++) {

									// NOTE skip
									if (HumanDexSpot [ii3] == 5 
										|| HumanDexSpot [ii3] == 6 
										|| HumanDexSpot [ii3] == 7 
										|| HumanDexSpot [ii3] == 8 
										|| HumanDexSpot [ii3] == 0 
										|| HumanDexSpot [ii3] == 12 
										|| HumanDexSpot [ii3] == 13 
										|| HumanDexSpot [ii3] == 14 
										|| HumanDexSpot [ii3] == 27 
										|| HumanDexSpot [ii3] == 28
										|| HumanDexSpot [ii3] == 41
										|| HumanDexSpot [ii3] == 42
										|| HumanDexSpot [ii3] == 55
									)
										continue;
									if (HumanDexFukiTime [ii3] == 0 && HumanDexSpot [ii3] >= 0)
										TList [TListMax++] = ii3;
								}

								if (TListMax > 0) {
									int wIndex = TList [Rndm (TListMax)];
									HumanDexFukiTime [wIndex] = 50;
									// Five outcomes. The last one splits evenly between bubble 27
									// and a bubble chosen by the gender that CallGraphSeibetu
									// reports for this nominee's graphic.
									int wRndm = Rndm (5);
									if (wRndm == 0) {
										HumanDexFukiIndex [wIndex] = 16;
									} else if (wRndm == 1) {
										HumanDexFukiIndex [wIndex] = 17;
									} else if (wRndm == 2) {
										HumanDexFukiIndex [wIndex] = 18;
									} else if (wRndm == 3) {
										HumanDexFukiIndex [wIndex] = 56;
									} else if (wRndm == 4) {
										if (Rndm (2) == 0) {
											HumanDexFukiIndex [wIndex] = 27;
										} else {
											int wGraph = 0;
											if (LiveHumanZisya [i] == 1) {
												wGraph = ZyuminGraph [LiveHumanZyumin [i]];
											} else {
												wGraph = ZyusyoKouhoGraph [LiveHumanZyumin [i]];
											}
											if (CallGraphSeibetu (wGraph) == 0) {
												HumanDexFukiIndex [wIndex] = 22;
											} else {
												HumanDexFukiIndex [wIndex] = 30;
											}
										}
									}
								}
							}

							if (HardHappyouMode == 8)
							{
								HardHappyouMemo = LT ("はたして誰が栄冠を手にするか…");
							}
							if (HardHappyouMode == 9)
							{
								HardHappyouMemo = LT ("ついに発表です!!");
							}
							if (HardHappyouMode == 10)
							{
								if (RecordPoint [RecordIndex] == 10 || RecordPoint [RecordIndex] == 11) {
									HardHappyouMemo = LT ("今年の<0>は…", RecordName [RecordIndex]);
								} else {
									HardHappyouMemo = LT ("今年の<0>音楽賞は…", RecordName [RecordIndex]);
								}
								// Starts the spotlight that step 10 waits on reaching DexSpotMode
								// 2.
								DexSpotDegree = 0;
								DexSpotTime = 1;
								DexSpotMode = 1;
							}
							if (En () && HardHappyouMode == 12)
								HardHappyouMode = 13; // Skip
							if (HardHappyouMode == 12)
							{
								string wName = string.Empty;
								if (LiveHumanZisya [DexZyusyoIndex] == 1) {
									wName = ZyuminName [LiveHumanZyumin [DexZyusyoIndex]];
								} else {
									wName = ZyusyoKouhoName [LiveHumanZyumin [DexZyusyoIndex]];
								}

								HardHappyouMemo = LT ("<0>さんには賞金<1>万円と", 
									wName + "\t" + Unit (RecordSyokin [RecordIndex]));
							}
							if (HardHappyouMode == 13)
							{
								// Starts the trophy timer that gates the next press at 36.
								DexToroTime = 1;
								if (RecordPoint [RecordIndex] == 10 || RecordPoint [RecordIndex] == 11) {
									LiveHumanAnime [DexZyusyoIndex] = 29;
									HardHappyouMemo = LT ("とてもすばらしいﾄﾛﾌｨｰが授与されます");
								} else {
									LiveHumanAnime [DexZyusyoIndex] = 19;
									HardHappyouMemo = LT ("すばらしいトロフィーが授与されます");
								}
							}
							if (HardHappyouMode == 14)
							{
								HardHappyouMemo = LT ("更に副賞としてｺﾝｾﾌﾟﾄ <0>ﾎﾟｲﾝﾄも!!", RecordZyusyoConcept [RecordIndex]);
							}
							if (HardHappyouMode == 15)
							{
								HardHappyouMemo = LT ("いやー実に感動的でしたね");
							}
							if (HardHappyouMode == 16)
							{
								HardHappyouMemo = LT ("ではまた次回まで");
							}
							if (HardHappyouMode == 17)
							{
								HardHappyouMemo = LT ("ごきげんよう");
							}
							// Final step: FormTime 999 ends the step timing. An own-office winner
							// pays out the prize through Calcu, adds the concept points (capped at
							// 99) and, for RecordPoint 9, raises live venue 12 to state 3 if it is
							// at 2 or below.
							if (HardHappyouMode == 18)
							{
								FormTime = 999;
								string wMessage;
								if (LiveHumanZisya [DexZyusyoIndex] == 1) {
									Calcu (RecordSyokin [RecordIndex], 6);
									KaishaData += RecordZyusyoConcept [RecordIndex];
									if (KaishaData > 99)
										KaishaData = 99;
									
									wMessage = LT ("みごと<0>さんが|", ZyuminName [LiveHumanZyumin [DexZyusyoIndex]]);
									if (RecordPoint [RecordIndex] == 9 && LiveEnabled [LivePointIndex [12]] <= 2) {
										LiveEnabled [LivePointIndex [12]] = 3;
										LogD (LT ("カイロシアター出現"));
									}
									if (RecordPoint [RecordIndex] == 10 || RecordPoint [RecordIndex] == 11) {
										wMessage += LT ("<0>を受賞しました!!", RecordName [RecordIndex]);
									} else {
										wMessage += LT ("<0>音楽賞を受賞しました!!", RecordName [RecordIndex]);
									}
								} else {
									wMessage = LT ("惜しくも受賞を逃しましたが、次回こそ獲得を狙いましょう!!");
								}

								// Only own-office nominees react: the winner gets bubble 62 and
								// HumanFire 4 if it was 0, the others get 66 or 67 at random.
								for (int i2 = 0; i2 < 4; i2++) {
									if (LiveHumanZisya [i2] == 1) {
										if (i2 == DexZyusyoIndex) {
											CallFuki (0, 62, 50, 0, HumanObjec [ZyuminHuman [LiveHumanZyumin [i2]]]);
											if (HumanFire [ZyuminHuman [LiveHumanZyumin [i2]]] == 0) {
												HumanFire [ZyuminHuman [LiveHumanZyumin [i2]]] = 4;
											}
										} else if (Rndm (2) == 0) {
											CallFuki (0, 66, 50, 0, HumanObjec [ZyuminHuman [LiveHumanZyumin [i2]]]);
										} else {
											CallFuki (0, 67, 50, 0, HumanObjec [ZyuminHuman [LiveHumanZyumin [i2]]]);
										}
									}
								}

								AddKaiwa (wMessage, 0);
								// The message is queued together with follow-up action 7.
								KaiwaNextAction = 7;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 候補者のレコード会社名
		/// </summary>
		public static string CallDexRecordName (int TKouho)
		{
			// A label's own award names that label; the national awards give each outside nominee
			// one of the labels (those under RecordPoint 10), the same one every time.
			if (RecordPoint [RecordIndex] < 10) {
				return RecordName [RecordIndex];
			}
			// Counts the labels (RecordPoint below 10) so the nominee number can be reduced modulo
			// that count.
			int n = 0;
			for (int i = 0; i < RecordMax; i++) {
				if (RecordPoint [i] < 10) {
					n++;
				}
			}
			if (n > 0) {
				// Example: RecordPoint values 3, 10, 5, 11, 7 give n 3, and TKouho 7 gives 7 % 3 =
				// 1, which selects the second label, index 2.
				n = TKouho % n;
				for (int i = 0; i < RecordMax; i++) {
					if (RecordPoint [i] < 10 && n-- == 0) {
						return RecordName [i];
					}
				}
			}
			// Reached when no label exists, and falls back to the current record name.
			return RecordName [RecordIndex];
		}
	}
}
