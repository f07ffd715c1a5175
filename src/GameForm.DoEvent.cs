/*
 * Runs at most one pending game event per call. It scans the EventMode queue for the first slot
 * above zero, but only while ModeForm is 0 and MainMode is at most 1. It copies that slot's two
 * parameters from EventTemp and EventTemp2 into the shared EventSuzi and EventSuzi2, then runs the
 * branch for the event code. Branches fill shared list buffers and cursor fields, switch ModeForm,
 * and queue dialogue through AddKaiwa, often setting KaiwaNextAction for what follows it. The
 * handled slot is then cleared and EventMax recounted, even when no branch matches the code.
 */
using System.Collections.Generic;
using UnityEngine;

namespace form
{
	public partial class GameForm : MyFormBase 
	{
		public void DoEvent()
		{
			int i;
			int zisyaListMax;
			int zisyaList;
			int eventIndex;
			string event_str;

			// The loop stops at the first qualifying slot because of the break at its end, so
			// lower indices are served first. Any later pending events wait for another call.
			for (eventIndex = 0; eventIndex < EventMode.Length; eventIndex++) {
				if (EventMode [eventIndex] > 0 && ModeForm == 0 && MainMode <= 1) {
					// EventSuzi and EventSuzi2 are shared fields, so the branches below and any
					// follow-up action read the parameters of the event handled last.
					EventSuzi = EventTemp [eventIndex];
					EventSuzi2 = EventTemp2 [eventIndex];

					// Event 1 reports the result of a recruiting drive for ArtistIndex. It draws
					// candidate residents into ZyuminList and ZyuminListMax, then shows either a
					// failure message or a selection dialogue.
					if (EventMode [eventIndex] == 1) {
						ArtistIndex = EventSuzi;
						ArtistBosyuNow [ArtistIndex] = 0;
						// The number of draws is the recruiting method's BosyuHakkenMax plus
						// Rndm(2). Each draw adds at most one candidate.
						int num = BosyuHakkenMax [ArtistBosyuIndex [ArtistIndex]] + Rndm (2);
						// This is a local copy of the enabled states. A drawn resident is marked 3
						// here, which excludes them from later draws in this event while the
						// shared ZyuminEnabled keeps its value.
						int[] zuminEnabled = new int[ZyuminEnabled.Length];
						for (i = 0; i < ZyuminMax; i++) {
							zuminEnabled [i] = ZyuminEnabled [i];
						}
						// seiroMax counts the Record entries that have been won at least once. The
						// special candidates below use it as a threshold.
						int seiroMax = 0;
						for (i = 0; i < RecordMax; i++) {
							if (RecordZyusyoMax [i] > 0) {
								seiroMax++;
							}
						}
						int bosyuHakkenRank = BosyuHakkenRank [ArtistBosyuIndex [ArtistIndex]];
						ZyuminListMax = 0;
						for (zisyaListMax = 0; zisyaListMax < num; zisyaListMax++) {
							TListMax = 0;
							for (i = 0; i < ZyuminMax; i++) {
								// A resident is eligible when their rank is within the method's
								// rank, they are enabled (2) both globally and locally, and their
								// ZyuminSyurui is 0 or 2.
								if (ZyuminRank [i] <= bosyuHakkenRank && ZyuminEnabled [i] == 2 && zuminEnabled [i] == 2
									&& (ZyuminSyurui [i] == 0 || ZyuminSyurui [i] == 2)) {
									TList [TListMax++] = i;
								}
							}
							// When no resident qualifies, the draw adds nothing. ZyuminListMax can
							// therefore end below num, or at 0.
							if (TListMax > 0) {
								zisyaList = TList [Rndm (TListMax)];
								zuminEnabled [zisyaList] = 3;
								ZyuminList [ZyuminListMax++] = zisyaList;
							}
						}


						/*応募条件があれば追加*/
						if(bosyuHakkenRank >= 4 && ZyuminEnabled[ZyuminPointIndex[94]] == 2 && seiroMax >= 3
							&& Rndm (4) == 0 && TimeDay/48+1>=10)
							ZyuminList [ZyuminListMax++] = ZyuminPointIndex [94];

						// Each special resident found through ZyuminPointIndex needs a minimum
						// method rank, a count of won records, a random chance and a game year.
						// The year is TimeDay/48+1, so TimeDay 480 gives year 11. These checks
						// read only the global ZyuminEnabled and ignore ZyuminSyurui.
						if(bosyuHakkenRank >= 5 && ZyuminEnabled[ZyuminPointIndex[95]] == 2 && seiroMax >= 3
							&& Rndm (4) == 0 && TimeDay/48+1>=11)
							ZyuminList [ZyuminListMax++] = ZyuminPointIndex [95];

						if(bosyuHakkenRank >= 5 && ZyuminEnabled[ZyuminPointIndex[96]] == 2 && seiroMax >= 4
							&& Rndm (4) == 0 && TimeDay/48+1>=12)
							ZyuminList [ZyuminListMax++] = ZyuminPointIndex [96];

						if(bosyuHakkenRank >= 5 && ZyuminEnabled[ZyuminPointIndex[97]] == 2 && seiroMax >= 5
							&& Rndm (5) == 0 && TimeDay/48+1>=13)
							ZyuminList [ZyuminListMax++] = ZyuminPointIndex [97];

						// This entry and the next also require that a specific record
						// (RecordPointIndex 7 or 10) has been won at least once.
						if(bosyuHakkenRank >= 5 && ZyuminEnabled[ZyuminPointIndex[98]] == 2 && seiroMax >= 6
							&& Rndm (5) == 0 && RecordZyusyoMax[RecordPointIndex[7]] > 0 && TimeDay/48+1>=15)
							ZyuminList [ZyuminListMax++] = ZyuminPointIndex [98];

						if(bosyuHakkenRank >= 5 && ZyuminEnabled[ZyuminPointIndex[99]] == 2 && seiroMax >= 7
							&& Rndm (5) == 0 && RecordZyusyoMax[RecordPointIndex[10]] > 0 && TimeDay/48+1>=15)
							ZyuminList [ZyuminListMax++] = ZyuminPointIndex [99];

						// zenkokuGraph is an offset from ZyuminPointIndex[100] that chooses which
						// resident is offered as the last special candidate. That candidate needs
						// at least nine won records.
						int zenkokuGraph = Rndm(2)*9;
						if(zenkokuGraph > 109)
							zenkokuGraph = 109;
						
						if(bosyuHakkenRank >= 5 && ZyuminEnabled[ZyuminPointIndex[100+zenkokuGraph]] == 2 && seiroMax >= 9
							&& Rndm (5) == 0 && RecordZyusyoMax[RecordPointIndex[10]] > 0 && TimeDay/48+1>=15)
							ZyuminList [ZyuminListMax++] = ZyuminPointIndex [100+zenkokuGraph];

						LogD (bosyuHakkenRank + " " + seiroMax);



						event_str = string.Empty;
						// BosyuSyurui 0 uses the scouting wording; any other value uses the
						// audition wording.
						if (BosyuSyurui [ArtistBosyuIndex [ArtistIndex]] == 0) {
							event_str += LT ("<0>で新人をスカウトしたところ…", BosyuName [ArtistBosyuIndex [ArtistIndex]]);
						} else {
							event_str += LT ("オーディションを<0>したところ…", BosyuName [ArtistBosyuIndex [ArtistIndex]]);
						}
						// With no candidates, plain dialogue mode 0 is queued. Otherwise mode 43,
						// the selection dialogue, is queued and the cursor fields are reset to the
						// top-left.
						if (ZyuminListMax == 0) {
							event_str += LT ("/残念ながら良い人材が発見出来なかったようです…他の方法を模索しましょう。");
							AddKaiwa (event_str, 0);
						} else {
							if (BosyuSyurui [ArtistBosyuIndex [ArtistIndex]] == 0) {
								event_str += LT ("/なんと<0>人の新人を発見してきました!!", ZyuminListMax);
							} else {
								event_str += LT ("/なんと<0>人が書類審査を合格しました!!", ZyuminListMax);
							}
							event_str += LT ("誰を選びましょう。");
							AddKaiwa (event_str, 43);
							StatusX = 0;
							StatusY = 0;
							FormX = 0;
							FormY = 0;
						}
					}

					// Event 2 starts one production step of an artist's new song. HumanNewCDTime
					// selects the step: 1 is lyrics, 2 is composition and 3 is recording.
					if (EventMode [eventIndex] == 2) {
						ArtistIndex = EventSuzi;
						HumanIndex = ArtistHuman [ArtistIndex];
						LogD (LT ("制作進行 <0> <1> <2>", ArtistIndex + "\t" + HumanIndex + "\t" + ZyuminIndex));
						// A negative ArtistHuman value means no human is linked, so nothing is
						// queued and the event is simply consumed.
						if (HumanIndex >= 0) {
							ZyuminIndex = HumanZyumin [HumanIndex];
							// The OnpuMake counters are zeroed so the production step starts from
							// a clean state.
							OnpuMakeTime = 0;
							OnpuMakeNext = 0;
							OnpuMakeEnd = 0;
							OnpuMakeItemUse = 0;
							OnpuMakeFireTime = 0;
							OnpuMakeFireOnpu = 0;
							event_str = string.Empty;
							if (HumanNewCDTime [HumanIndex] == 1) {
								event_str = LT ("<0>さんの新曲の作詞を行います。", ZyuminName [ZyuminIndex]);
								AddKaiwa (event_str, 24);
							} else if (HumanNewCDTime [HumanIndex] == 2) {
								event_str = LT ("<0>さんの新曲の作曲を行います。", ZyuminName [ZyuminIndex]);
								AddKaiwa (event_str, 24);
							} else if (HumanNewCDTime [HumanIndex] == 3) {
								event_str = LT ("いよいよ、新曲のﾚｺｰﾃﾞｨﾝｸﾞですね!!/");

								HumanOnaziThema [HumanIndex] = 0;
								// The theme is flagged as repeated only when all three previous
								// themes in HumanNewCDZenkaiThema are equal.
								if (HumanNewCDZenkaiThema [HumanIndex] [0] == HumanNewCDZenkaiThema [HumanIndex] [1]
									&& HumanNewCDZenkaiThema [HumanIndex] [0] == HumanNewCDZenkaiThema [HumanIndex] [2]) {
									HumanOnaziThema [HumanIndex] = 1;
								}
								if (HumanOnaziThema [HumanIndex] == 1) {
									event_str += LT ("ちょっと同じテーマが続いていて不安ですが…なんとか歌ってみます!!");
								} else {
									// CallSyogoThema rates the match between the artist's current
									// path and the chosen theme. Results 0 to 3 pick a line; any
									// other result adds nothing after the opening sentence.
									i = CallSyogoThema (ZyuminSyogoIndex [ZyuminIndex], HumanNewCDThemaIndex [HumanIndex]);
									if (i == 0) {
										event_str += LT ("ステキな曲に仕上がるよう頑張ります!!");
									} else if (i == 1) {
										event_str += LT ("目指す道とテーマの相性も良いですし、張り切って歌います!!");
									} else if (i == 2) {
										event_str += LT ("ちょっと目指す道とテーマの相性が悪いですが…私の歌声で挽回してみせます!!");
									} else if (i == 3) {
										event_str += LT ("目指す道とテーマの相性が絶妙ですが…もしかしたら名曲になるかもしれません!!");
									}
								}
								AddKaiwa (event_str, 24, 1, 14, 4, ZyuminName [ZyuminIndex], ZyuminGraph [ZyuminIndex]);
							}
							// KaiwaNextAction 2 is set even when HumanNewCDTime is outside 1 to 3,
							// in which case no dialogue was queued.
							KaiwaNextAction = 2;
						}
					}

					// Event 3 shows the royalty notice only when the royalty count or royalty
					// money is nonzero.
					if (EventMode [eventIndex] == 3) {
						if (RoyalCDMax != 0 ||
						   RoyalCDMoney != 0) {
							FormTime = 0;
							// The period shown starts at the last 12-week boundary, with 48 weeks
							// per year and 4 weeks per month. For TimeDay 30, (30+48)/12*12%48 is
							// 24, giving month 24/4%12+1 = 7, week 1. The period ends 11 weeks
							// later at 35, giving month 9, week 4.
							AddKaiwa (LT ("<0>月<1>週 から <2>月<3>週の|ロイヤリティ通知書が到着しました。", (TimeDay + 48) / 12 * 12 % 48 / 4 % 12 + 1 + "\t" + ((TimeDay + 48) / 12 * 12 % 48 % 4 + 1) + "\t" + (((TimeDay + 48) / 12 * 12 % 48 + 11) / 4 % 12 + 1) + "\t" + (((TimeDay + 48) / 12 * 12 % 48 + 11) % 4 + 1)), 32);
							ZyuminIndex = HumanZyumin [0];

							// KaraokeSet is called for every sales slot that has a human assigned,
							// that is, where HanbaiHuman is not negative.
							for (i = 0; i < HanbaiHuman.Length; i++) {
								if (HanbaiHuman [i] >= 0) {
									KaraokeSet(i);
								}
							}

						}
					}
					// Event 4 opens the goods maker's offer. The goods list excludes states 4 and
					// 5 and includes goods that are in state 2 or whose star level is at most
					// KaishaStar.
					if (EventMode [eventIndex] == 4) {
						ItemKounyuMax = 3;
						ListMax = 0;
						for (i = 0; i < GoodsMax; i++) {
							if (GoodsEnabled [i] != 4 && GoodsEnabled [i] != 5) {
								if (GoodsEnabled [i] == 2 || GoodsStar [i] <= KaishaStar) {
									List [ListMax++] = i;
								}
							}
						}
						// With an empty goods list, no dialogue is queued and the event is
						// consumed silently.
						if (ListMax > 0) {
							// HelpTalk[4] records that the long introduction has been shown, so
							// later visits use the short greeting.
							if(HelpTalk[4] == 0) {
								HelpTalk[4] = 1;
								event_str = LT ("はじめまして、私はタレント事務所向けのグッズ制作を手がけるパンプキン商事の者です。/おかげさまで創業30年を達成し、全国の駄菓子屋への納品率もトップシェアを誇っていると言っても過言ではありません。/さて本日は、おたくの事務所の歌手にぴったりなグッズを作りませんか？というお伺いに来ました。/簡単な手続きでグッズは完成しますし、制作時に歌手にさまざまな効果をもたらす場合がありますよ。");
							} else {
								event_str = LT ("こんにちは、/グッズ制作のパンプキン商事ですが、何か制作しますか？");
							}
							AddKaiwa (event_str, 53, 1, 14, 4, LT ("パンプキン商事"), -36);
							FormPageNow = 0;
							StatusX = 0;
							StatusY = 0;
							FormX = 0;
							FormY = 0;
						}
					}

					// Event 5 is a sales request for human EventSuzi and client EventSuzi2. A
					// negative HumanEigyoMax value is left unchanged, while the new-request
					// counter always grows.
					if (EventMode [eventIndex] == 5) {
						if (HumanEigyoMax [EventSuzi] [EventSuzi2] >= 0) {
							HumanEigyoMax [EventSuzi] [EventSuzi2] += 1;
						}
						HumanEigyoNew [EventSuzi] [EventSuzi2] += 1;
						// The request dialogue appears only when the counter first reaches 1.
						// Repeated requests for the same pair only raise the counters.
						if (HumanEigyoNew [EventSuzi] [EventSuzi2] == 1) {
							event_str = string.Empty;
							i = Rndm (3);
							if (i == 0) {
								event_str += LT ("どうも、こんにちわ。/");
							} else if (i == 1) {
								event_str += LT ("こんにちわ。ちょっとお話を聞いてもらえるでしょうか。/");
							} else if (i == 2) {
								event_str += LT ("いつもお世話になっております。/");
							}
							event_str += Replace (EigyoMemo [EventSuzi2], ZyuminName [HumanZyumin [EventSuzi]]);
							AddKaiwa (event_str, 0, 1, 14, 4, EigyoClient [EventSuzi2], -EigyoIraiGraph [EventSuzi2]);
							KaiwaNextAction = 16;

							/*説明タグ*/
							if(HelpTalk[1] == 0) {
								// AddEvent(14,1,0) queues the one-time explanation of sales work,
								// which is handled by branch 14 with EventSuzi 1. HelpTalk[1]
								// stops it from being queued again.
								HelpTalk[1] = 1;
								AddEvent(14,1,0);
							}

						}
					}

					// Event 6 hands EventSuzi2 to the concept-point screen as ConceptPointUp and
					// switches to form 29.
					if (EventMode [eventIndex] == 6) {
						HumanIndex = EventSuzi;
						ZyuminIndex = HumanZyumin [HumanIndex];
						ConceptPointUp = EventSuzi2;
						FormTime = 0;

						ModeForm = 29;
					}
					// Event 7 raises the level of the artist's current path, capped at 6, and
					// prepares the level-up screen, form 33.
					if (EventMode [eventIndex] == 7) {
						HumanIndex = EventSuzi;
						ZyuminIndex = HumanZyumin [HumanIndex];
						ZyuminSyogoLevel [ZyuminIndex] [ZyuminSyogoIndex [ZyuminIndex]] += 1;
						if (ZyuminSyogoLevel [ZyuminIndex] [ZyuminSyogoIndex [ZyuminIndex]] >= 6) {
							ZyuminSyogoLevel [ZyuminIndex] [ZyuminSyogoIndex [ZyuminIndex]] = 6;
						}
						// This sets 20 note positions in two rings of ten, 36 degrees apart. The
						// second ring is turned by 18 degrees and sits 50 units further out. For
						// example, i=13 gives a degree of 126 and a distance of 180.
						for (i = 0; i < 20; i++) {
							OnpuLevelDegree [i] = 36 * (i % 10) + 18 * (i / 10);
							OnpuLevelSpeed [i] = 10;
							OnpuLevelKyori [i] = 130 + (i / 10) * 50;
						}
						HumanDexX [0] = 110;
						HumanDexY [0] = 118;
						FormX = 0;
						FormTime = 0;
						ModeForm = 33;
						SyogoLvFlag[HumanIndex] = 1;
						SoundPlay (1, 1);
					}
					// Event 8 marks goods EventSuzi as finished by setting its state to 3.
					if (EventMode [eventIndex] == 8) {
						GoodsIndex = EventSuzi;
						GoodsEnabled[GoodsIndex] = 3;
						event_str = LT("<0>のグッズが完成しました!!", GoodsName[GoodsIndex]);
						AddKaiwa(event_str, 0);
					}
					// Event 9 is the offer to move the office. HikkosiIndex 1 uses the
					// introduction wording, and EventCall[11] chooses between the first greeting
					// and a repeat greeting.
					if (EventMode [eventIndex] == 9) {
						HikkosiIndex = EventSuzi;
						event_str = string.Empty;
						if(HikkosiIndex == 1) {
							if(EventCall[11] == 0) {
								EventCall[11] = 1;
								event_str = LT("初めまして、わたしは近所で不動産業を営む者です。/");
							} else {
								event_str = LT("こんにちは、わたしは近所で不動産業を営む者です。/");
							}
							event_str += LT("そろそろこの音楽事務所も手狭になっていませんでしょうか。/良い物件を知っていますので、よろしければ事務所の移転を検討してください。");
						} else {
							event_str += LT("どうも御無沙汰してます。|いつも<0>から発売される新曲を楽しみにしています。/", OfficeName);
							event_str += LT("さて、いよいよ次の事務所に引っ越して更なる高みを目指してはいかがでしょうか。");
						}
						// ModeForm is passed as the dialogue mode, so the offer keeps the current
						// form, and KaiwaNextAction 3 handles the reply.
						AddKaiwa(event_str, ModeForm, 1, 14, 4, LT("ｸﾏｯｸｽ不動産"), 23);
						KaiwaNextAction = 3;
					}
					// Event 10 renews lessons. A lesson is listed if its state is at least 3 or
					// its star level is at most KaishaStar, and the form switches to 34.
					if (EventMode [eventIndex] == 10) {
						ListMax = 0;
						for (i = 0; i < LessonMax; i++) {
							if (LessonEnabled [i] >= 3 || LessonStar [i] <= KaishaStar) {
								List [ListMax++] = i;
							}
						}
						StatusX = 0;
						StatusY = 0;
						FormX = 0;
						FormY = 0;
						ModeForm = 34;
						event_str = LT ("レッスンの更新時期がやってきました。/今後 1年間どのレッスンを行うか選びましょう。/いまの事務所の規模だと|最大<0>個まで契約できますよ。", LessonKeiyakuMax);
						// The subsidy note is added only in year 1, that is, while TimeDay is
						// below 48.
						if (TimeDay / 48 + 1 == 1) {
							event_str += LT ("/なお今回の更新は特別に音楽協会から補助金が出てますので、お金を気にせず選んでください。");
						}
						AddKaiwa (event_str, 34);
					}

					// Event 11 reports first-week sales for sales slot EventSuzi. Its artist is
					// found through HanbaiHuman.
					if (EventMode [eventIndex] == 11) {
						HumanIndex = HanbaiHuman[EventSuzi];
						ZyuminIndex = HumanZyumin [HumanIndex];
						event_str = LT ("<0>さんの新曲|「<1>」の売上速報が届きました。一週目の販売は、|<2>枚で、|音楽ﾋｯﾄﾁｬｰﾄは…/", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + HumanCDName[HumanIndex][0] + "\t" + Unit(HanbaiWeekly[EventSuzi][0]));
						// The chart rank picks a message from ascending bands. For example, rank
						// 12 fails the tests up to 10 and matches the band up to 15; ranks above
						// 100 get the off-chart message.
						if(HanbaiChart[EventSuzi][0] == 1)
							event_str += LT("みごと1位でした!!/どのくらいまで売れるか楽しみです!!");
						else if(HanbaiChart[EventSuzi][0] == 2)
							event_str += LT("2位でした!!/惜しくもトップは逃しましたが、どこまで売れるか楽しみです!!");
						else if(HanbaiChart[EventSuzi][0] == 3)
							event_str += LT("3位でした!!/もうちょっとでトップでしたね!!このあともどれくらい売れるか楽しみです!!");
						else if(HanbaiChart[EventSuzi][0] <= 10)
							event_str += LT("<0>位でした!!/みごとトップ10に入れました!!注目度もアップして販売本数が期待できます。", HanbaiChart[EventSuzi][0]);
						else if(HanbaiChart[EventSuzi][0] <= 15)
							event_str += LT("<0>位でした。/惜しくもトップ10入りは逃しましたが、今後注文の伸びがあるかもしれません。", HanbaiChart[EventSuzi][0]);
						else if(HanbaiChart[EventSuzi][0] <= 20)
							event_str += LT("<0>位でした。/営業等を行ってファンを開拓して、次回は更に上位を目指したいですね。", HanbaiChart[EventSuzi][0]);
						else if(HanbaiChart[EventSuzi][0] <= 30)
							event_str += LT("<0>位でした。/かなり上位にはあがってきましたが…次回はさらに上を狙いたいですね!!", HanbaiChart[EventSuzi][0]);
						else if(HanbaiChart[EventSuzi][0] <= 50)
							event_str += LT("<0>位でした。/なかなか好調なものの、やはりもう一段上に入れるよう頑張っていきましょう。", HanbaiChart[EventSuzi][0]);
						else if(HanbaiChart[EventSuzi][0] <= 60)
							event_str += LT("<0>位でした。/しっかりレッスンを行っていけば、更に売れる曲が作れるようになると思います。", HanbaiChart[EventSuzi][0]);
						else if(HanbaiChart[EventSuzi][0] <= 70)
							event_str += LT("<0>位でした。/なんとも絶妙な位置ですが、着実にファンは開拓できていると思います。", HanbaiChart[EventSuzi][0]);
						else if(HanbaiChart[EventSuzi][0] <= 85)
							event_str += LT("<0>位でした。/チャートインはできましたが、今後もレッスンや営業を行って上を目指しましょう。", HanbaiChart[EventSuzi][0]);
						else if(HanbaiChart[EventSuzi][0] <= 100)
							event_str += LT("<0>位でした。/なんとかチャートインすることができました…ここから上を目指して頑張っていきたいですね。", HanbaiChart[EventSuzi][0]);
						else
							event_str += LT("圏外だったようです…|めげずに頑張りましょう…制作中にオーラを使えば何とかなるかもしれません。");

						AddKaiwa(event_str, 0);
						KaiwaNextAction = 18;
					}
					// Event 12 raises the office star rating, capped at 5, and shows it on the
					// event graphic form 25. EventModoriForm 0 is the form to return to.
					if (EventMode [eventIndex] == 12) {
						KaishaStar += 1;
						if (KaishaStar > 5) {
							KaishaStar = 5;
						}
						SoundPlay (1, 1);
						AddKaiwa(LT ("事務所のランクが|<0>ツ星になりました!!|おめでとうございます。", KaishaStar), 0, 0, 14, 3);
						EventGraphic = 10;
						EventStringCenter = -1;
						EventGChange (2, EventGraphic);
						EventModoriForm = 0;
						ModeForm = 25;
					}
					// Event 13 announces a newly found path, SyogoIndex, and marks it enabled (2).
					if (EventMode [eventIndex] == 13) {
						HumanIndex = EventSuzi;
						ZyuminIndex = HumanZyumin[HumanIndex];
						SyogoIndex = EventSuzi2;
						SyogoEnabled[SyogoIndex] = 2;
						TListMax = 0;
						// The paths flagged in this path's SyogoNewSyogoP row are named as
						// mastered. When there are more than three, generic wording replaces the
						// list.
						for (i = 0; i < SyogoMax; i++) {
							if (SyogoNewSyogoP [SyogoIndex] [i] == 1) {
								TList [TListMax++] = i;
							}
						}
						event_str = LT ("<0>さんが、|", ZyuminName [ZyuminIndex]);
						if (TListMax <= 3) {
							for (i = 0; i < TListMax; i++) {
								event_str += LT ("『<0>』、|", SyogoName [TList [i]] [5]);
							}
						} else {
							event_str += LT ("さまざまな道");
						}
						event_str += LT ("を極めたところ…/");
						event_str += LT ("新たに、|");
						event_str += LT ("『<0>』の道を発見しました!!/", SyogoName [SyogoIndex] [5]);

						// SyogoPoint 14 and 15 get special wording, and any value up to 14 also
						// hints that more paths remain.
						if (SyogoPoint [SyogoIndex] == 14) {
							event_str += LT ("こ、これは私も初めて聞いた目指す道です…はたして極められるでしょうか…");
						} else if (SyogoPoint [SyogoIndex] == 15) {
							event_str += LT ("ま、まさかこんな道があるなんて…どうやら最後の道のようです!!極められるでしょうか…");
						} else {
							event_str += LT ("新しい道は誰でも目指すことができます!!");
						}
						if (SyogoPoint [SyogoIndex] <= 14) {
							event_str += LT ("まだ他にも隠れた道があるかも知れませんよ…");
						}
						AddMessage (LT ("<0>発見", SyogoName [SyogoIndex] [5]));
						AddKaiwa (event_str, 0);
					}
					// Event 14 shows tutorial text chosen by EventSuzi. A value with no branch,
					// such as 4 or 6, queues an empty message.
					if (EventMode [eventIndex] == 14) {
						event_str = string.Empty;
						if (EventSuzi == 0) {
							event_str = Replace (LT ("こんにちわ!!/これから、<0>の秘書を務めさせてもらう、秘山ひしょ子と申します。/ここはソロ歌手の集う小さな音楽事務所です。今後は日本ミリオン大賞を狙って一緒に頑張りましょう!!/ゲームで困ったことがあれば、いつでもメニューから「ｼｽﾃﾑ」の「遊び方」を開いてくださいね。/まずはタレントがいないので、メイン画面の下部をタッチして新人を募集しましょう!!"), OfficeName);
						} else if (EventSuzi == 1) {
							event_str = LT ("初めての営業依頼が来ました!!じょじょに知名度が上がっている印です。/今後も特別な営業が舞い込むことがあるので、気力を見ながら実行してきましょう。/営業を行うと報酬がもらえたりファンが増えたりと良いことずくめです!!");
						} else if (EventSuzi == 2) {
							event_str = Replace (LT ("なんと、<0>さんからオーラが出ました!!/オーラが出ると次のレッスンや営業、レコーディング等がいつもよりうまくいきます。/オーラは一度使うと消えてしまいますので、うまいタイミングで使いましょう。/色は黄⇒赤⇒青⇒？の順に強いオーラとなっています。"), ZyuminName [HumanZyumin [EventSuzi2]]);
						} else if (EventSuzi == 3) {
							event_str = Replace (LT ("無事に、<0>へ初の所属アーティストが誕生しましたね!!/さっそくレッスンをしてデビューを目指していきましょう!!/事務所にいるアーティストをタッチしてレッスンを行ってみましょう。"), OfficeName);
						} else if (EventSuzi == 5) {
							event_str = Replace (LT ("<0>さんがコンセプトポイントを発見しました!!/コンセプトは新曲の制作やバンドメンバーのレベルアップ等に使える貴重なポイントです。/事務所での生活中に浮かぶだけでなく、営業中に発見する場合があります。/能力によって浮かぶ上限がありますが、作詞や作曲能力が高い人ほど多く発見できる傾向にあるようです。"), ZyuminName [HumanZyumin [EventSuzi2]]);
						} else if (EventSuzi == 7) {
							ZyuminIndex = EventSuzi2;
							event_str = Replace (LT ("<0>さんが引退しました。/しかしご安心下さい。/<0>さんの路線は次の人に引継ぐことが出来ます!!/ファンの数や目指す道の称号を、ある程度他の方に引継ぐことができるのです。/また、なんと現在所属しているアーティストとユニットを組むことができるようになります!!/詳しくはメニュー項目に追加された「ﾕﾆｯﾄ」を開いてください。"), ZyuminName [ZyuminIndex]);
						}
						AddKaiwa (event_str, 0);
					}
					// Event 15 ends the game. The records carried to a new game keep the highest
					// path state and theme level reached so far.
					if (EventMode [eventIndex] == 15) {
						for (i=0; i < KirokuSyogoEnabled.Length; i++) {
							if (KirokuSyogoEnabled [i] < SyogoEnabled [i]) {
								KirokuSyogoEnabled [i] = SyogoEnabled [i];
							}
						}
						for (i=0; i < KirokuThemaLevel.Length; i++) {
							if (KirokuThemaLevel [i] < ThemaLevel [i]) {
								KirokuThemaLevel [i] = ThemaLevel [i];
							}
						}
						// System save slot 11 is set and the system data is written immediately,
						// so the carried-over records survive even without a normal save.
						apdat_.sysSave_.ints[11] = 1;
						apdat_.SaveSystem();
						event_str = Replace (LT("ついに<0>年目が終了しました。|これにてゲームは一区切りになります。/"), GameEndYear+"");
						event_str += LT ("次回ニューゲームではここまでに発見された目指す道と、/テーマのレベルが引き継がれていて全ての道を極めやすくなります!!");
						AddKaiwa (event_str, 63);
						FormX = 0;
						FormTime = 0;
						FormUnload = 0;
						// Each clear slot is zeroed, and ClearMax is indexed by ClearPoint's
						// length, so it needs at least as many entries.
						for (i = 0; i < ClearPoint.Length; i++) {
							ClearPoint [i] = 0;
							ClearMax [i] = 0;
						}
					}
					// Event 16 runs an award for Record EventSuzi. It collects the office's
					// nominees, picks a winner and fills the remaining nominee slots with outside
					// candidates.
					if (EventMode [eventIndex] == 16) {
						RecordIndex = EventSuzi;
						LogD (LT ("<0>の候補者選定", RecordName [RecordIndex]));
						// There are four nominee slots. LiveHumanZyumin holds -1 when a slot is
						// empty, and LiveHumanZisya is 1 for the office's own artists.
						for (i = 0; i < 4; i++) {
							LiveHumanZyumin [i] = -1;
							LiveHumanZisya [i] = 0;
						}
						int zenkokuKouhoMax2 = 0;
						int[] zenkokuKouho = new int[4];
						int[] fName = new int[DDHumanMax];
						TListMax = 0;
						for (i = 0; i < HumanMax; i++) {
							if (HumanZyumin [i] >= 0 && HumanEnabled [i] > 0) {
								// When RecordPoint is below 10, only artists signed to this record
								// company qualify. When it is 10 or more, the award is nationwide
								// and every active artist qualifies.
								if ((RecordPoint [RecordIndex] < 10 && HumanRecord [i] == RecordIndex) || RecordPoint [RecordIndex] >= 10) {
									LogD (LT ("所属 <0>さん CD売上<1>枚", ZyuminName [HumanZyumin [i]] + "\t" + Unit (HumanYearUriage [i])));
									TList [TListMax++] = i;
									zenkokuKouho [zenkokuKouhoMax2++] = i;
									// fName marks the portraits used by the office's nominees so
									// that outside candidates with the same portrait are skipped.
									fName [ZyuminGraph [HumanZyumin [i]]] = 1;
									// Own nominees fill the slots from the last one downward: the
									// first goes to slot 3, the second to slot 2, and so on.
									LiveHumanZisya [4 - TListMax] = 1;
									LiveHumanZyumin [4 - TListMax] = HumanZyumin [i];
								}
							}
						}
						// This default is drawn over the number of slots left for outsiders. It is
						// replaced below by the winner's slot when one of the office's artists
						// wins.
						DexZyusyoIndex = Rndm (4 - TListMax);
						LogD (LT ("候補集計 <0>人", TListMax));
						for (i = 0; i < TListMax; i++) {
							LogD (LT ("候補<0> <1> <2> <3>", i + "\t" + ZyuminName [HumanZyumin [TList [i]]] + "\t" + HumanYearUriage [TList [i]] + "\t" + ZyuminLiveYearAll [HumanZyumin [TList [i]]]));
						}
						if (TListMax > 0) {
							// An insertion sort orders TList by yearly sales, highest first. For
							// example, sales of 100, 300 and 200 end up as 300, 200, 100.
							for (zisyaListMax = 0; zisyaListMax < TListMax; zisyaListMax++) {
								zisyaList = zisyaListMax;
								while (zisyaList > 0) {
									if (HumanYearUriage [TList [zisyaList]] > HumanYearUriage [TList [zisyaList - 1]]) {
										int wakushi = TList [zisyaList - 1];
										TList [zisyaList - 1] = TList [zisyaList];
										TList [zisyaList] = wakushi;
										zisyaList--;
									} else {
										break;
									}
								}
							}
							// Because of the sort and the break, the winner is the best seller who
							// meets both the sales threshold and the live-count threshold. At most
							// one winner is chosen.
							for (i = 0; i < TListMax; i++) {
								if (HumanYearUriage [TList [i]] >= RecordToroUriage [RecordIndex] && ZyuminLiveYearAll [HumanZyumin [TList [i]]] >= RecordToroLiveMax [RecordIndex]) {
									LogD (LT ("<0>さん受賞!!", ZyuminName [HumanZyumin [TList [i]]]));
									HumanIndex = TList [i];
									ZyuminIndex = HumanZyumin [HumanIndex];
									ZyuminToroRecord [ZyuminIndex] [RecordIndex] += 1;
									// The award history is shifted one place toward the end,
									// dropping its last entry, before the winner is stored at
									// index 0. With five entries, 3 moves to 4, 2 to 3, 1 to 2 and
									// 0 to 1. Every row is assumed to be as long as row 0.
									for (zisyaListMax = 0; zisyaListMax < RecordZyusyoZyumin [0].Length - 1; zisyaListMax++) {
										RecordZyusyoZyumin [RecordIndex] [RecordZyusyoZyumin [0].Length - zisyaListMax - 1] = RecordZyusyoZyumin [RecordIndex] [RecordZyusyoZyumin [0].Length - zisyaListMax - 2];
										RecordZyusyoDay [RecordIndex] [RecordZyusyoZyumin [0].Length - zisyaListMax - 1] = RecordZyusyoDay [RecordIndex] [RecordZyusyoZyumin [0].Length - zisyaListMax - 2];
									}
									RecordZyusyoZyumin [RecordIndex] [0] = ZyuminIndex;
									RecordZyusyoDay [RecordIndex] [0] = TimeDay;
									RecordZyusyoMax [RecordIndex] += 1;
									HumanYarukiNow [HumanIndex] += 50;
									for (zisyaListMax = 0; zisyaListMax < 4; zisyaListMax++) {
										if (LiveHumanZyumin [zisyaListMax] == HumanZyumin [TList [i]]) {
											DexZyusyoIndex = zisyaListMax;
										}
									}
									break;
								}
							}
						}
						int[] checkDupilicate = new int[ZyuminMax];
						// Empty slots receive indices into the ZyusyoKouho candidate list, not
						// resident indices. checkDupilicate stops the same candidate from filling
						// two slots.
						for (i = 0; i < 4; i++) {
							if (LiveHumanZyumin [i] == -1) {
								TListMax = 0;
								for (zisyaListMax = 0; zisyaListMax < ZyusyoKouhoMax; zisyaListMax++) {
									if (checkDupilicate [zisyaListMax] == 0 && fName [ZyusyoKouhoGraph [zisyaListMax]] == 0) {
										TList [TListMax++] = zisyaListMax;
									}
								}
								if (TListMax > 0) {
									LiveHumanZyumin [i] = TList [Rndm (TListMax)];
									checkDupilicate [LiveHumanZyumin [i]] = 1;
								}
							}
						}
						event_str = string.Empty;
						if(RecordPoint [RecordIndex] >= 10) {
							event_str = Replace (LT("今年もついに最高峰の名誉|『<0>』の発表日がきました。/<0>ではこの一年に全ての音楽活動において、/最も活躍した歌手にとてもすばらしいのトロフィーが授与されます。/"), RecordName [RecordIndex]);
						} else {
							event_str = Replace (LT("今年も各社音楽賞が発表される季節になりました。/<0>社音楽賞では一年で最も活躍した、所属歌手にトロフィーが授与されます。/"), RecordName [RecordIndex]);
						}
						event_str += Replace(LT("<0>からのエントリーは…/"), OfficeName);
						// Only when the office has nominees does KaiwaNextAction 9 lead on to the
						// ceremony. Otherwise, only the "no entry" message is shown.
						if (zenkokuKouhoMax2 > 0) {
							event_str += LT ("なんと");
							for (i = 0; i < zenkokuKouhoMax2; i++) {
								if (i == 0) {
									event_str += LT ("<0>さん", ZyuminName [HumanZyumin [zenkokuKouho [i]]]);
								} else {
									event_str += LT ("と、<0>さん", ZyuminName [HumanZyumin [zenkokuKouho [i]]]);
								}
							}
							event_str += LT ("がエントリーされました!!/ついにこのあと帝都ホテル「鳳凰の間」で発表があります。/さっそく応援に行ってみましょう!!");
							KaiwaNextAction = 9;
							AddKaiwa (event_str, 0);
						} else {
							event_str += LT ("残念ながらいませんでした…/来年こそはエントリーされるといいですね!!");
							AddKaiwa (event_str, 0);
						}
					}
					// Event 17 celebrates a sales milestone. EventSuzi2 values 1 to 10 map to 5
					// through 5000 in units of 10,000 copies, and any other value shows 0.
					if (EventMode [eventIndex] == 17) {
						SoundPlay (1, 1);
						HumanIndex = EventSuzi;
						int hanbaiAAA = 0;
						if (EventSuzi2 == 1) {
							hanbaiAAA = 5;
						} else if (EventSuzi2 == 2) {
							hanbaiAAA = 10;
						} else if (EventSuzi2 == 3) {
							hanbaiAAA = 30;
						} else if (EventSuzi2 == 4) {
							hanbaiAAA = 50;
						} else if (EventSuzi2 == 5) {
							hanbaiAAA = 100;
						} else if (EventSuzi2 == 6) {
							hanbaiAAA = 300;
						} else if (EventSuzi2 == 7) {
							hanbaiAAA = 500;
						} else if (EventSuzi2 == 8) {
							hanbaiAAA = 1000;
						} else if (EventSuzi2 == 9) {
							hanbaiAAA = 2000;
						} else if (EventSuzi2 == 10) {
							hanbaiAAA = 5000;
						}
						AddKaiwa (Replace (LT ("<0>の販売が|<1>万枚を突破しました!!|おめでとうございます。/このまま販売枚数がどこまで|伸びるか楽しみですね!!"), HumanCDName [HumanIndex] [0] + "\t" + hanbaiAAA), 0, 0, 14, 3);
						EventGraphic = 0;
						EventStringCenter = -1;
						EventGChange (2, EventGraphic);
						EventModoriForm = 0;
						ModeForm = 25;
					}
					// Event 18 handles retirement. EventSuzi2 0 is the retirement itself, followed
					// by KaiwaNextAction 10, while 1 to 3 are warnings of falling motivation.
					if (EventMode [eventIndex] == 18) {
						HumanIndex = EventSuzi;
						ZyuminIndex = HumanZyumin [HumanIndex];
						event_str = string.Empty;
						// KeyDown[5] is cleared before the dialogue.
						KeyDown [5] = 0;
						if (EventSuzi2 == 0) {
							event_str += LT ("社長、長年お世話になりましたが…おかげさまで燃え尽きました。/さすがにそろそろ引退をして若い世代にバトンタッチすることにします。/");
							event_str += LT ("事務所で過ごした日々は一生の思い出です。/引退後も色んな場面で協力できれば幸いです。失礼します。");
							AddKaiwa (event_str, 0, 1, 14, 4, ZyuminName [ZyuminIndex], ZyuminGraph [ZyuminIndex]);
							KaiwaNextAction = 10;
						} else if (EventSuzi2 == 1) {
							AddKaiwa (Replace (LT ("社長…/どうやら<0>さんのモチベーションが下がり、本気で引退を考えているようです…/数ヶ月以内に決断を下してしまうかもしれません…/格上のレコード会社に移籍したりライブをソールドアウトするとモチベーションが上がるかもしれませんよ!!"), ZyuminName [ZyuminIndex]), 0);
						} else if (EventSuzi2 == 2) {
							AddKaiwa (Replace (LT ("社長…/どうやら<0>さんのモチベーションが下がってきて、ぼんやりと引退を考えているようです…/まだしばらくは大丈夫だと思いますが…何か新しい刺激を与えると良いかもしれません。"), ZyuminName [ZyuminIndex]), 0);
						} else if (EventSuzi2 == 3) {
							AddKaiwa (Replace (LT ("社長…/どうやら<0>さんがそろそろ引退を考えているようです。/長年所属して満足しているものの若手に後を譲ると言ってます…/まだしばらくは大丈夫だと思いますが…"), ZyuminName [ZyuminIndex]), 0);
						}
					}
					// Event 21 shows news item EventSuzi. NewsTextSet supplies the filled-in text
					// unless DebugModeFlag is set, and when that text differs from the template,
					// it is substituted into the template.
					if (EventMode [eventIndex] == 21) {
						event_str = string.Empty;
						int xa = 0;
						HumanIndex = EventSuzi2;
						string text = string.Empty;
						if (DebugModeFlag == 0) {
							text = NewsTextSet (EventSuzi);
						}
						if (text == NewsText [EventSuzi]) {
							event_str = text;
						} else {
							event_str = Replace (NewsText [EventSuzi], text);
						}
						if (NewsType [EventSuzi] == 1) {
							FanLetterNinkiSet (EventSuzi);
						}
						AddKaiwa (event_str, 0, 0, 13, 6);
						HenkaMode = 0;
						if (NewsType [EventSuzi] == 1) {
							HenkaMode = 1;
						}
						// This walks the 4×2 popularity changes using i%4 and i/4, so i=5
						// addresses [1][1]. Each positive entry shifts by Rndm(4)-2 but is kept at
						// a minimum of 1.
						for (i = 0; i < 8; i++) {
							if ((NinkiHenka [i % 4] [i / 4] != 0) && (NinkiHenka [i % 4] [i / 4] > 0)) {
								NinkiHenka [i % 4] [i / 4] += -2 + Rndm (4);
								if (NinkiHenka [i % 4] [i / 4] < 1) {
									NinkiHenka [i % 4] [i / 4] = 1;
								}
								if (xa > 0 && xa < ZyuminNinki [ZyuminIndex] [i % 4] [i / 4]) {
									NinkiHenka [i % 4] [i / 4] = 0;
								}
							}
						}
						// The news is displayed on form 15, and form 35 is recorded as the form to
						// go back to.
						ModeFormBack = 35;
						ModeForm = 15;
						ModeCaption = 5;
					}
					// Event 22 offers a bonus to keep an artist from retiring. The bonus is the
					// artist's total CD sales divided by 600, capped at 35% of Shikin, and set to
					// 300 if it ends above Shikin or below 300. For example, 600,000 sales give
					// 1000, which with a Shikin of 2000 is cut to 700.
					if (EventMode [eventIndex] == 22) {
						HumanIndex = EventSuzi;
						ZyuminIndex = HumanZyumin [HumanIndex];
						EventBonus = (int)(ZyuminCDAllHanbai [ZyuminIndex] / 600L);
						if (EventBonus >= Shikin * 35 / 100) {
							EventBonus = Shikin * 35 / 100;
						}
						if (EventBonus > Shikin || EventBonus < 300) {
							EventBonus = 300;
						}
						// The anniversary shown is ZyuminSyozokuMonth/12+1.
						event_str = Replace (LT ("社長。|<0>さんが所属 <1>周年を迎えました。/今までさまざまな活動をしてきましたが、ここで一区切りをつけて引退を考えているようです…/ボーナスを与えて引き止めますか？"), ZyuminName [ZyuminIndex] + "\t" + (ZyuminSyozokuMonth [ZyuminIndex] / 12 + 1));
						AddKaiwa (event_str, 0);
						KaiwaNextAction = 15;
					}
					// Event 23 announces a theme level-up on form 25. The displayed level is
					// ThemaLevel divided by 10.
					if (EventMode [eventIndex] == 23) {
						SoundPlay (1, 1);
						HumanIndex = EventSuzi;
						ZyuminIndex = HumanZyumin [HumanIndex];
						ThemaIndex = EventSuzi2;
						event_str = Replace (LT ("新曲のｺﾝｾﾌﾟﾄがﾃｰﾏと合い|『<0>』が Lv.<1>に|ﾚﾍﾞﾙｱｯﾌﾟしました!!"), ThemaName [ThemaIndex] + "\t" + ThemaLevel [ThemaIndex] / 10);
						AddKaiwa (event_str, 0, 0, 14, 3);
						EventGraphic = 0;
						EventStringCenter = -1;
						EventGChange (2, EventGraphic);
						EventModoriForm = 0;
						ModeForm = 25;
					}
					// Event 24 builds the same goods list as event 4. When the list is not empty,
					// it sets EventActionMode 3 for the announcement of new goods.
					if (EventMode [eventIndex] == 24) {
						ItemKounyuMax = 3;
						ListMax = 0;
						for (i = 0; i < GoodsMax; i++) {
							if (GoodsEnabled [i] != 4 && GoodsEnabled [i] != 5) {
								if (GoodsEnabled [i] == 2 || GoodsStar [i] <= KaishaStar) {
									List [ListMax++] = i;
								}
							}
						}
						if (ListMax > 0) {
							event_str = LT ("こんにちは、/グッズ制作のパンプキン商事です。/今回新しいグッズが制作可能になりましたので是非一度御覧ください。");
							AddKaiwa (event_str, 0, 1, 14, 4, LT ("パンプキン商事"), -36);
							FormPageNow = 0;
							StatusX = 0;
							StatusY = 0;
							FormX = 0;
							FormY = 0;
							EventActionMode = 3;
						}
					}


					// Event 32 queues a closing message and passes control on with KaiwaNextAction
					// 31.
					if (EventMode [eventIndex] == 32) {
						AddKaiwa ("おつかれさまでした。ここで|Lite版は終了となります。/なお正式版では年数制限なく心ゆくまでゲームが遊べますよ。/このあと正式版のサイトにアクセスすることが出来ます。/それではまた会いましょう。", 0);
						KaiwaNextAction = 31;
					}

					// The handled slot is cleared and EventMax is recounted from the whole queue
					// rather than decremented, which keeps the count right whatever the branch
					// queued through AddEvent.
					EventMode [eventIndex] = 0;
					EventMax = 0;
					for (i = 0; i < EventMode.Length; i++) {
						if (EventMode [i] > 0) {
							EventMax += 1;
						}
					}
					break;
				}
			}
		}
	}
}
