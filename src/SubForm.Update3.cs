/*
 * Runs one input step for a group of screen modes picked by ModeForm (19 to 36, plus 79, 81 and
 * 200). Each branch reads repeat or pulse keys from canvas_, moves cursor fields with wraparound,
 * and on confirm changes shared game state and queues dialogue through AddKaiwa. A branch that
 * sets ModeForm to another value leaves the work for that mode to a later call, so a single call
 * handles at most one transition. The method returns false only when Enter is pressed in mode 81
 * before FormTime reaches 16; every other path returns true.
 */
using UnityEngine;
using java.lang;

using dalviren.input ;

using dalviren;


using data;
using dalviren.panel;



namespace form {
public partial class SubForm : MyFormBase {
	
	//////// body ////////

	public bool Update3() {
				//////// mode 19 /////////////////
				if (ModeForm == 19) {
					// StatusY cycles through the three rows 0 to 2: Up from 0 wraps to 2, and Down
					// from 2 wraps to 0.
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_UP)) {
						StatusY--;
						if (StatusY < 0) {
							StatusY = 2;
						} //End If
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_DOWN)) {
						StatusY++;
						if (StatusY > 2) {
							StatusY = 0;
						} //End If
					} //End If
					// Start or Left both leave the menu, and KeyPress is cleared so the keypress
					// does not carry over into mode 0.
					if ((canvas_.CheckKeyPulse(KeyEvent.KEY_START)) || (canvas_.CheckKeyRepeat(KeyEvent.KEY_LEFT))) {
						ModeForm = 0;
						KeyPress = 0;
					} //End If
					if ((canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) || (canvas_.CheckKeyRepeat(KeyEvent.KEY_RIGHT))) {
						// The chosen row is saved in MenuZenkaiY[1] before ModeMenu is reset, so
						// the cursor position is kept.
						MenuZenkaiY[1] = StatusY;
						if (StatusY == 0) {
			
						} else if (StatusY == 1) {
			
						} //End If
						ModeMenu = 0;
					} //End If
					return true;
				} //End If
		
				if (ModeForm == 20) {
					// StatusX wraps over ten columns, 0 to 9, in both directions.
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_RIGHT)) {
						StatusX++;
						if (StatusX > 9) {
							StatusX = 0;
						} //End If
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_LEFT)) {
						StatusX--;
						if (StatusX < 0) {
							StatusX = 9;
						} //End If
					} //End If
					return true;
				} //End If
				// 新曲作成
				if (ModeForm == 21) {

					// Either arrow toggles StatusX between 0 and 1, because ++ followed by %2
					// flips the value. For example, 1 becomes 2 and then 0.
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_RIGHT) || canvas_.CheckKeyRepeat(KeyEvent.KEY_LEFT)) {
						StatusX++;
						StatusX %= 2;
					} //End If
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						if (StatusX == 0) {
							// PanelMode 3 marks that the text panel is open. The callback sets it
							// back to 0 once the panel closes.
							PanelMode = 3 ;
				
							// Opens a text entry panel that starts with the current NewCDNameTemp
							// and is given 20 as its third argument. Show returns at once, and the
							// lambda runs later with the entered string.
							var titlePanel = new dalviren.panel.MainPanel(LT("新曲のタイトル"), NewCDNameTemp, 20) ;
							titlePanel.Show(canvas_, (name) => {
								// These lines run on every close of the panel, including a cancel,
								// so the form redraws and the panel mode is cleared before any
								// validation happens.
								ModeFormZenkai = -1 ;
								formMan_.DrawAllForms() ;
													PanelMode = 0;
													if (name == null) { // キャンセル
														return;
													} //End If
							

													// NGワードチェック
													var data = global::data.StreamingData.GetInstance() ;
													// A title containing a banned word is rejected with
													// a message, and NewCDNameTemp keeps its previous
													// value.
													if (data.CheckIfHaveBanWord(name)) {
														Push("不可使用禁用词，请重试");
														return;
													}
							
													// The loop scans existing titles up to
													// ZyuminCDMax[ZyuminIndex] entries, capped at
													// PARA_TEXT_LIMIT_WIDTH. checkI becomes 1 if any
													// title equals the input exactly.
													int checkI = 0;
													for (int i = 0; i < ZyuminCDMax[ZyuminIndex]; i++) {
														if (i >= PARA_TEXT_LIMIT_WIDTH) {
															break;
														} //End If

														if (HumanCDName[HumanIndex][i] == name) {
															// 既存のタイトルが入力された！
															checkI = 1;
														} //End If
													} //End If
													if (checkI == 0) {
														NewCDNameTemp = name;
													} else {
														// ModeForm is read when the callback runs, not when
														// the panel opened. The duplicate message is tied to
														// whatever mode is current at that moment.
														AddKaiwa(LT("以前のタイトルと重複しているようです…"), ModeForm);
													} //End If
											
								});

							return true ;
						} else if (StatusX == 1) {
							// Confirms the release. The new-song flag for the current human is
							// cleared after StartNewCD runs.
							StartNewCD();
							AddKaiwa(LT("新曲の発売日は来週です。" + "|楽しみですね!!"), 0);
							SinkyokuFlag[HumanIndex] = 0;
						} //End If
					} //End If
					return true;
				} //End If
		
				if (ModeForm == 200) {
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_RIGHT) || 
						 canvas_.CheckKeyRepeat(KeyEvent.KEY_LEFT)) {
			
						// Left or Right toggles StatusX between column 0 (theme) and column 1
						// (title).
						StatusX++;
						StatusX %= 2;
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_UP)) {
						if (StatusX == 0) { // テーマ
							// Adding the modulus before % keeps the result non-negative. For
							// example, teemaInd 0 gives (0-1+142)%142 = 141, which wraps to the
							// last of the 142 entries. syogoInd wraps over 240 the same way.
							teemaInd = ((teemaInd - 1 + 142) % 142);
						} //End If
						if (StatusX == 1) { // 称号
							syogoInd = ((syogoInd - 1 + 240) % 240);
						} //End If
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_DOWN)) {
						if (StatusX == 0) { // テーマ
							teemaInd = ((teemaInd + 1) % 142);
						} //End If
						if (StatusX == 1) { // 称号
							syogoInd = ((syogoInd + 1) % 240);
						} //End If
					} //End If
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						if (StatusX == 0) {
				
						} else if (StatusX == 1) {
				
						} //End If
					} //End If
					return true;
				} //End If
		
				// ライブ会場 - 選択時
				if (ModeForm == 22) {
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_RIGHT)) {
						// FormX wraps over ListMax entries in both directions. ListMax must be
						// above zero, because % by zero throws DivideByZeroException.
						FormX = ((FormX + 1) % ListMax);
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_LEFT)) {
						FormX = ((FormX - 1 + ListMax) % ListMax);
					} //End If
					// Up and Down walk a three-stop cycle over (FormY, StatusY). Down goes
					// (0,0)→(0,1)→(1,0)→(0,0). Up goes (0,0)→(1,1)→(0,1)→(0,0). In row FormY 1,
					// StatusY is left as it was, so its value there depends on the direction of
					// arrival.
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_UP)) {
						if (FormY == 0) {
							StatusY = ((StatusY - 1 + 2) % 2);
							if (StatusY == 1) {
								FormY = ((FormY - 1 + 2) % 2);
							} //End If
						} else {
							FormY = ((FormY - 1 + 2) % 2);
						} //End If
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_DOWN)) {
						if (FormY == 0) {
							StatusY = ((StatusY + 1) % 2);
							if (StatusY == 0) {
								FormY = ((FormY + 1) % 2);
							} //End If
						} else {
							FormY = ((FormY + 1) % 2);
						} //End If
					} //End If
					// Start returns to mode 3, reloads its form and resets the scroll offset.
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_START)) {
						ModeForm = 3;
						LoadForm(ModeForm);
						scrollValue_ = 0;
					} //End If
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						// LiveIndex is taken from the list at the cursor before either action
						// runs. Both the detail view and the booking path rely on it.
						LiveIndex = List[FormX];
						if ((StatusY == 0) && (selectFlag == 0)) {
							// Opens mode 82 only when selectFlag is 0. FormXBack keeps the cursor
							// so the list can be restored later.
							ModeForm = 82;
							FormXBack = FormX;
						} else if (StatusY == 1) {
							if (Shikin < LiveHiyou_) {
								AddKaiwa(LT("資金が足りません…"), ModeForm);
							} else {
								// Sums parameter 9 into LiveEnsoMax and parameter 10 into
								// LiveDokyoMax across the three BandZyumin slots. The totals start
								// from zero each time.
								LiveEnsoMax = 0;
								LiveDokyoMax = 0;
								int bandIdx = 0;
								while (bandIdx < 3) {
									int i = bandIdx;
									bandIdx++;
									LiveEnsoMax += CallZyuminParaNow(BandZyumin[i], 9);
									LiveDokyoMax += CallZyuminParaNow(BandZyumin[i], 10);
								} //End For
					
					
								string str = string.Empty;
					
								// A human with no previous shows at this venue (HumanLiveMax of 0)
								// gets the first-live wording.
								if (HumanLiveMax[HumanIndex][LiveIndex] == 0) {
									str += LT("いよいよ、<0>で初ライブの開催ですね!!", LiveName[LiveIndex]);
								} else {
									str += LT("<0>でライブの開催ですね!!", LiveName[LiveIndex]);
								} //End If
						
								// hit counts audience rows where the song's theme popularity and
								// the venue's share are both at least 30. At venue 12, row 1
								// popularity of 30 or more sets hit straight to 2. Two or more
								// hits add the confidence line.
								int hit = 0;
								for (int j = 0; j < LiveHumanType.Length; j++) {
									var ht = LiveHumanType[j];
									// The song's theme index comes from HumanCDThemaIndex through
									// the song chosen in LiveSelectSong[ArtistIndex].
									if (LiveIndex == 12 && ThemaHumanPop[1][HumanCDThemaIndex[HumanIndex][LiveSelectSong[ArtistIndex]]] >= 30) {
										hit = 2 ;
									}
									else if (ThemaHumanPop[j][HumanCDThemaIndex[HumanIndex][LiveSelectSong[ArtistIndex]]] >= 30 && ht[LiveIndex] >= 30) {
										hit++ ;
									}
								} //End For
								if (hit >= 2) {
									str += LT("|会場とテーマがマッチしている気がして自信が持てます!!") ;
								} //End If
								
								// If the venue's LiveDokyo exceeds the band's summed LiveDokyoMax,
								// the worried line replaces the sold-out line.
								if (LiveDokyo[LiveIndex] > LiveDokyoMax) {
									str += LT("/会場が大きくてバンドメンバーが本来の実力を発揮できるか心配ですが…行ってきます!!") ;
								} else {
									str += LT("/ソールドアウトできるよう頑張って来ます!!") ;
								} //End If
					
					
								AddKaiwa(str, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
					
								// KaiwaNextAction 1 is the action that follows this dialogue.
								KaiwaNextAction = 1;
							} //End If
						} //End If
						// selectFlag is reset after every Enter in this mode, so a blocked detail
						// view is blocked for one press only.
						selectFlag = 0;
					} //End If
					return true;
				} //End If
		
				if (ModeForm == 23) {
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_RIGHT)) {
						StatusX++;
						// StatusX wraps across ListMax entries. The bound is cast to sbyte to
						// match StatusX's comparisons.
						if (StatusX > (sbyte)(ListMax - 1)) {
							StatusX = 0;
						} //End If
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_LEFT)) {
						StatusX--;
						if (StatusX < 0) {
							StatusX = (sbyte)(ListMax - 1);
						} //End If
					} //End If
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_START)) {
						ModeForm = 4;
						LoadForm(ModeForm);
					} //End If
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						// Stores the chosen member id as a short in the current page's slot of
						// HumanNewCDZyumin, then returns to mode 4.
						HumanNewCDZyumin[HumanIndex][FormPageNow] = (short)List[StatusX];
						ModeForm = 4;
						LoadForm(ModeForm);
					} //End If
					return true;
				} //End If
		
				// 作曲中
				if (ModeForm == 24) {
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						if (FormUnload == 0) {
							// Starting needs no start or end already in progress. The member in
							// slot HumanNewCDTime-1 must have ZyuminEnabled 3, and their human
							// must have HumanFire above 0. HumanNewCDTime must be at least 1, or
							// the index is -1.
							if ( // 開始
							(OnpuMakeItemUse == 0) && 
							(OnpuMakeEnd == 0) && 
							(ZyuminEnabled[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]] == 3) &&
							(HumanFire[ZyuminHuman[HumanNewCDZyumin[HumanIndex][HumanNewCDTime[HumanIndex] - 1]]] > 0)) {
								SoundPlay(1, 0);
								OnpuMakeItemUse = 1;
								OnpuMakeFireTime = 0;
								OnpuMakeNext = 0;
							} //End If
						} else if (FormUnload == 1) {
							// FormUnload 1 means the step finished. The sound stops, the step
							// counter advances, and SinkyokuFlag is set for the human.
							SoundPlay(0, -1);
							FormUnload = 0;
							HumanNewCDNow[HumanIndex] = 0;
							HumanNewCDTime[HumanIndex] += 1;
							SinkyokuFlag[HumanIndex] = 1;
							// The fourth completed step finishes the song. Earlier steps just
							// return to mode 0.
							if (HumanNewCDTime[HumanIndex] == 4) {
								NewCDNameTemp = MakeSongTitle(ZyuminSyogoIndex[ZyuminIndex], ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]], HumanNewCDThemaIndex[HumanIndex]);
					
								// titleNo stays 1 when the generated title is unused. The first
								// loop only detects a clash, which makes it 2.
								int titleNo = 1;
					
								for (int i = 0; i < ZyuminCDMax[ZyuminIndex]; i++) {
									if (i >= PARA_TEXT_LIMIT_WIDTH) {
										break;
									} //End If
									if (HumanCDName[HumanIndex][i] == NewCDNameTemp) {
										titleNo++;
										break;
									} //End If
								} //End For
					
								if (titleNo > 1) {
									for (int i = 0; i < ZyuminCDMax[ZyuminIndex]; i++) {
										if (i >= PARA_TEXT_LIMIT_WIDTH) {
											break;
										} //End If
										// Setting i to -1 restarts the scan at 0 after each match,
										// so every numbered name is checked again. For example,
										// with "X" and "X2" taken, titleNo goes 2→3 and the title
										// becomes "X3".
										if (HumanCDName[HumanIndex][i] == NewCDNameTemp + JString.ValueOf(titleNo)) {
											titleNo++;
											i = -1;
										} //End If
									} //End For
									NewCDNameTemp += JString.ValueOf(titleNo);
								} //End If
					
								string str = string.Empty;
					
								if (ZyuminCDMax[ZyuminIndex] == 0) {
									str += LT("デビュー曲が完成しました!!" + "|タイトル候補は『<0>』です。", NewCDNameTemp);
								} else {
									// LT takes several arguments packed into one tab-separated
									// string, as elsewhere in this method. Here they are the next
									// song number and the title.
									str += LT("ついに<0>作目の曲が完成しました。タイトル候補は…『<1>』です。", ZyuminCDMax[ZyuminIndex] + 1 + "\t" + NewCDNameTemp);
								} //End If
					
								str += LT("リリース準備に取り掛かりましょう。");
					
								// StatusX 1 puts the mode 21 cursor on the release option. The
								// dialogue is paired with mode 21 through AddKaiwa's second
								// argument.
								StatusX = 1;
								StatusY = 0;
					
								AddKaiwa(str, 21);
							} else {
								ModeForm = 0;
					        } //End If
						} //End If
					} //End If
					return true;
				} //End If
		
				// イベント4
				if (ModeForm == 25) {
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_RIGHT) || canvas_.CheckKeyRepeat(KeyEvent.KEY_LEFT)) {
						// The yes/no choice toggles only on the last page and only while
						// EventYesNo is 0 or above, so -1 means the event offers no choice.
						if ((KaiwaPage >= (KaiwaMax - 1) / 3) && (EventYesNo >= 0)) {
							EventYesNo++;
							EventYesNo %= 2;
						} //End If
					} //End If
					// Enter is ignored until EventTextTime reaches 17. The last page index is
					// (KaiwaMax-1)/3 with integer division, so KaiwaMax 7 gives pages 0 to 2.
					if ((canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) && (EventTextTime >= 17)) {
						if (KaiwaPage < (KaiwaMax - 1) / 3) {
							EventTextTime = 0;
							KaiwaPage++;
							// When the new page equals EventNextLoad, the queued graphic is
							// swapped in.
							if (EventNextLoad == KaiwaPage) {
								EventGraphic = EventNextGraph;
								EventGChange(2, EventGraphic);
							} //End If
						} else {
							EventStringCenter = 0;
							EventNextLoad = 0;
							KaiwaPage = 0;
							// A pending money change is applied once with its mode, then cleared
							// so it is not applied again.
							if (EventNextShikin != 0) {
								Calcu(EventNextShikin, EventNextShikinMode);
							} //End If
							EventNextShikin = 0;
							if (EventActionMode == 0) {
								ModeForm = EventModoriForm;
								// A queued BGM takes effect only when leaving the event back to
								// EventModoriForm.
								if (SoundNextBGM > 0) {
									SoundBGM = SoundNextBGM;
									SoundNextBGM = 0;
									SoundPlay(0, SoundBGM);
								} //End If
								EventActionMode = 0;
							} else if (EventActionMode == 1) {
								if (EventYesNo == 0) { // 金一封はいる
									// Accepting pays EventBonus from Shikin. roll picks one of
									// four replies by range: up to 1, up to 3, up to 6, or above.
									// The human's motivation then rises by 8.
									Shikin -= EventBonus;
									int roll = Rndm(12);
									string str = string.Empty;
									if (roll <= 1) {
										str += LT("わぁ、ありがとうございます!!" + "/頂いたボーナスで実家の両親に家をプレゼントしたいと思います。" + "/こんなに大切にしてもらえる事務所に所属できて幸せです。");
									} else if (roll <= 3) {
										str += LT("わがままを言って申し訳ありませんでした…" + "/こんなに大切に思って頂けていたとは…" + "/これからも頑張って事務所に役立ちたいと思います。");
									} else if (roll <= 6) {
										str += LT("あ、ありがとうございます!!まさかボーナスを頂けるなんて…" + "/引退するなんて気の迷いでした!!ご迷惑をおかけしてごめんなさい。");
									} else {
										str += LT("いままでの実績を認めて頂きありがとうございます。" + "/これからも人々の心に響く楽曲を提供していきたいと思います。");
									} //End If
									str += LT("/今後もよろしくお願いします!!");
									AddKaiwa(str, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
					
									HumanYarukiNow[HumanIndex] += 8;
								} else { // 金一封拒否
									string str = string.Empty;
									int roll = Rndm(12);
									str = string.Empty;
									if (roll <= 1) {
										str += LT("そうですか…" + "|それもしかたありません。" + "/しかし今までお世話になりました。" + "/");
									} else if (roll <= 3) {
										str += LT("わがままを言って申し訳ありません…" + "/今後は新しい人生を歩んでいきたいと思いますが、" + "/");
									} else if (roll <= 6) {
										str += LT("いままで本当にお世話になりました…" + "/別に歌が嫌になったわけではありませんし、" + "/");
									} else {
										str += LT("実績を認めて頂けなくて残念です…" + "/しかし今までお世話になりました。" + "/");
									} //End If
									str += LT("事務所で過ごした日々は一生の思い出です。" + "/引退後も色んな場面で協力できれば幸いです。" + "失礼します。");
									AddKaiwa(str, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
					
									// Refusing sets follow-up action 10 after the farewell
									// dialogue.
									KaiwaNextAction = 10;
								} //End If
							} else if (EventActionMode == 2) { // 受賞イベント
								// For a record with RecordPoint 10, the record at
								// RecordPointIndex[9] moves from state 2 to 3. A count of 1 in
								// ZyuminToroRecord picks the first-award text, and a higher count
								// uses the numbered text.
								if (RecordPoint[RecordIndex] == 10) {
									if (RecordEnabled[RecordPointIndex[9]] == 2) {
										RecordEnabled[RecordPointIndex[9]] = 3;
										LogD(LT("カイロレコード発見"));
									} //End If
									if (ZyuminToroRecord[ZyuminIndex][RecordIndex] == 1) {
										string str = LT("ついに<0>を受賞することが出来ました!!" + "/すごい嬉しいです!!ありがとうございました!!" + "/今後も良い活動ができるように頑張りますので、よろしくお願いします!!" + "/ほんと嬉しい!!", RecordName[RecordIndex]);
					
										AddKaiwa(str, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
									} else {
										string str = LT("<0>回目の<1>を受賞することが出来ました!!" + "/嬉しいです!!ありがとうございました!!" + "/今後も良い活動ができるように頑張りますので、よろしくお願いします!!", ZyuminToroRecord[ZyuminIndex][RecordIndex] + "\t" + RecordName[RecordIndex]);
					
										AddKaiwa(str, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
									} //End If
								} else if (ZyuminToroRecord[ZyuminIndex][RecordIndex] == 1) {
									string str = LT("ついに<0>音楽賞を受賞することが出来ました!!" + "/ここまで成長させて頂きありがとうございました。" + "/今後も良い活動ができるように頑張りますので、よろしくお願いします!!", RecordName[RecordIndex]);
					
									AddKaiwa(str, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
								} else {
									string str = LT("<0>回目の<1>音楽賞を受賞することが出来ました!!" + "/ここまで成長させて頂きありがとうございました。" + "/今後も良い活動ができるように頑張りますので、よろしくお願いします!!", ZyuminToroRecord[ZyuminIndex][RecordIndex] + "\t" + RecordName[RecordIndex]);
					
									AddKaiwa(str, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
								} //End If
							} //End If
							// Action mode 3 only redirects to mode 53. The event fields are reset
							// afterwards for every action mode.
							if (EventActionMode == 3) {
								ModeForm = 53;
							} //End If
							EventActionMode = 0;
							EventYesNo = -1;
							EventHyouzyou = 0;
							{ // 人気変化
								int hantei = 0;
								int idx = 0;
								// NinkiHenka is scanned as a flat 8-entry loop over [i%4][i/4], so
								// i 5 reads [1][1]. Any nonzero change opens mode 26.
								while (idx < 8) {
									int i = idx++;
									if (NinkiHenka[i % 4][i / 4] != 0) {
										hantei = 1;
									} //End If
								} //End While
								if (hantei == 1) {
									FormTime = 0;
									// HenkaBackForm stores the mode already chosen above, which
									// may be EventModoriForm or 53, so mode 26 returns there.
									HenkaBackForm = ModeForm;
									FormX = 0;
									ModeForm = 26;
								} //End If
							}
						} //End If
					} //End If
					return true;
				} //End If
		
				// 人気変化
				if (ModeForm == 26) {
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER) && FormUnload == 1) {
						FormUnload = 0;
						int i = 0;
						while (i < 8) {
							// Each pending change is added to the current human's popularity table
							// and then zeroed, so it is applied only once.
							ZyuminNinki[HumanZyumin[HumanIndex]][i % 4][i / 4] += (short)NinkiHenka[i % 4][i / 4];
							NinkiHenka[i % 4][i / 4] = 0;
							i++;
						} //End While
						ModeForm = HenkaBackForm;
						// Only mode 39 needs its form reloaded on return.
						if (ModeForm == 39) {
							LoadForm(ModeForm);
						} //End If
					} //End If
					return true;
				} //End If
		
				// オーディション
				if (ModeForm == 27) {
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_RIGHT)) {
						StatusX++;
						if (StatusX > (sbyte)(ListMax - 1)) {
							StatusX = 0;
						} //End If
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_LEFT)) {
						StatusX--;
						if (StatusX < 0) {
							StatusX = (sbyte)(ListMax - 1);
						} //End If
					} //End If
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_START)) {
						ModeForm = 3;
						LoadForm(ModeForm);
					} //End If
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						RecordIndex = List[StatusX];
						// The record the human already belongs to is refused before the fee check.
						// The audition starts only if Shikin covers RecordHiyou.
						if (HumanRecord[HumanIndex] == RecordIndex) {
							AddKaiwa(LT("現在この<0>にお世話になっています。", RecordName[RecordIndex]), ModeForm); 
						} else if (Shikin < RecordHiyou[RecordIndex]) {
							AddKaiwa(LT("資金が足りません…"), ModeForm);
						} else {
							StartAudition();
						} //End If
					} //End If
					return true;
				} //End If
				if (ModeForm == 28) {
					// This is a five-row window: StatusY 0 to 4 is the row and FormY is the top
					// offset. Moving up past the top row scrolls, and past FormY 0 it wraps to the
					// bottom. With ListMax 8 that is FormY 3, StatusY 4, which is item 7. FormY is
					// clamped to 0 for lists shorter than five.
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_UP)) {
						StatusY--;
						if (StatusY < 0) {
							StatusY = 0;
							FormY--;
							if (FormY < 0) {
								StatusY = 4;
								FormY = ListMax - 4 - 1;
								if (FormY < 0) {
									FormY = 0;
								} //End If
							} //End If
						} //End If
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_DOWN)) {
						StatusY++;
						if (StatusY > 4) {
							StatusY = 4;
							FormY++;
							// Scrolling past the last full window wraps to the top. With short
							// lists StatusY can point past the end, which the Enter guard below
							// blocks.
							if (FormY > ListMax - 4 - 1) {
								StatusY = 0;
								FormY = 0;
							} //End If
						} //End If
					} //End If
					// Start leaves only from the first page.
					if ((canvas_.CheckKeyPulse(KeyEvent.KEY_START)) && (FormPageNow == 0)) {
						ModeForm = 3;
						LoadForm(ModeForm);
						scrollValue_ = 0;
					} //End If
					if ((canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) && (FormY + StatusY < ListMax)) {
						SyogoIndex = List[FormY + StatusY];
						if (ZyuminSyogoIndex[ZyuminIndex] == SyogoIndex) {
							AddKaiwa(LT("現在この<0>への道を目指しています!!", SyogoName[ZyuminSyogoIndex[ZyuminIndex]][5]), ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
						} else {
							// Switching to a new title starts it at level 1 if it has never been
							// taken.
							ZyuminSyogoIndex[ZyuminIndex] = SyogoIndex;
							if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] == 0) {
								ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] = 1;
							} //End If
							{
								int idx = 0;
								while (idx < 8) {
									int i = idx++;

									string log = string.Empty;
									log += LT("<0>\t<1>\t→\t", ConceptName[i] + "\t" + ZyuminConceptAllNow[ZyuminIndex][i]);

									// Every concept value loses 30% through integer arithmetic, so
									// 55 becomes 55*70/100 = 38.
									ZyuminConceptAllNow[ZyuminIndex][i] = ZyuminConceptAllNow[ZyuminIndex][i] * 70 / 100 ; // 峠ポイントの30%喪失
									
									log += LT("<0>\t→\t", ZyuminConceptAllNow[ZyuminIndex][i]);

									// At level 2 or above, the value is raised back to the table
									// entry for the previous level (index level-2) if the cut
									// dropped it below.
									if (ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] > 1) { // レベル2以上なら
										if (ZyuminConceptAllNow[ZyuminIndex][i] < SyogoConcepPoint[ZyuminSyogoIndex[ZyuminIndex]][ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] - 2][i]) {
											// 矯正
											ZyuminConceptAllNow[ZyuminIndex][i] = SyogoConcepPoint[ZyuminSyogoIndex[ZyuminIndex]][ZyuminSyogoLevel[ZyuminIndex][ZyuminSyogoIndex[ZyuminIndex]] - 2][i];
										} //End if
									} // End If
							

									
									log += LT("\t最終 <0>", ZyuminConceptAllNow[ZyuminIndex][i]) ;

									// Each concept logs its old value, its cut value and its final
									// value.
									LogD(log) ;
								} //End For
							}
							FormTime = 0;
							ModeForm = 40;
						} //End If
					} //End If
					return true;
				} //End If
		
				// コンセプトポイント
				if (ModeForm == 29) {
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER) && FormUnload == 1) {
						FormUnload = 0;
						// ConceptPointUp is added to parameter 6 only when the unload stage is
						// confirmed, and the result is capped at 99.
						ZyuminParaNow[ZyuminIndex][6] += ConceptPointUp; // 実際に上げる
						if (ZyuminParaNow[ZyuminIndex][6] > 99) { // 上限調整
							ZyuminParaNow[ZyuminIndex][6] = 99;
						} //End If
						ModeForm = 0;
					} //End If
					return true;
				} //End If
		
				if (ModeForm == 30) {
					// Enter is accepted only once FormTime reaches 104. It then switches to the
					// live result mode with the timer reset.
					if ((FormTime >= 104) && (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER))) {

						ModeForm = 79 ; // ライブ結果
						FormTime = 0 ;
						return true;
					} //End If
				} //End If
				if (ModeForm == 81) {
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						if (FormTime < 16) {
							return false;
						} //End If
						var bonusResult = BonusClearCheck(LiveIndex);
						// indx 0 is picked when the result is at least 3. indx 1 is picked when it
						// reaches the length of LiveBonusClearYear[LiveIndex], and that overrides
						// the first when both hold. For a length of 5, result 3 gives 0 and result
						// 5 gives 1.
						if (bonusResult >= 3 || bonusResult >= LiveBonusClearYear[LiveIndex].Length) {
							var indx = 0;
							if (bonusResult >= 3) {
								indx = 0 ;
							}
							if (bonusResult >= LiveBonusClearYear[LiveIndex].Length) {
								indx = 1 ;
							}
							// Category 0 unlocks an eigyo entry, 1 a theme, and 2 a goods item.
							// Each granted reward sets its category to -1, so the next check skips
							// it.
							switch (LiveBonusRewardCategory[LiveIndex][indx]) {
								case 0:
									BonusStrFlag = 1;
									BonusEigyo = LiveBonusRewardType[LiveIndex][indx];
									EigyoEnabled[LiveBonusRewardType[LiveIndex][indx]] = 1;
									LiveBonusRewardCategory[LiveIndex][indx] = -1;
									break;
								case 1:
									BonusStrFlag = 2;
									// A theme that is already enabled sets BonusConceptFlag
									// instead of resetting its level.
									if (ThemaEnabled[LiveBonusRewardType[LiveIndex][indx]] != 2) {
										ThemaEnabled[LiveBonusRewardType[LiveIndex][indx]] = 2;
										ThemaLevel[LiveBonusRewardType[LiveIndex][indx]] = 1;
									} else {
										BonusConceptFlag = 1;
									}
									
									LiveBonusRewardCategory[LiveIndex][indx] = -1;
									break;
								case 2:
									BonusEventFlag = 2;
									GoodsEnabled[LiveBonusRewardType[LiveIndex][indx]] = 1;
									LiveBonusRewardCategory[LiveIndex][indx] = -1;
									break;
								case -1:
									break;
							}
							

						} //End if
						LiveEnd();
						return true;
					} //End If
				} //End If
                
				if (ModeForm == 79) {
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						// The first Enter moves to the second stage and restarts both timers, with
						// FormTime2 starting at -20.
						if (StatusX == 0) {
							StatusX = 1;
							FormTime = 0;
							FormTime2 = -20;
						} else if (StatusX == 1) {
							// The second stage proceeds only once nextFlag is set. If BonusCheck
							// returns 0 the live ends directly, otherwise mode 81 is shown.
							if (nextFlag) {
								if (BonusCheck() == 0) {
									LiveEnd();
								} else {
									ModeForm = 81;
								}	 //End If
								FormTime = 0;
								FormTime2 = 0;
								return true;
							} //End If
						} //End If
					} //End If
				} //End If
		
				if (ModeForm == 31) {
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						if (FormUnload == 1) {
							FormUnload = 0;
							SoundPlay(0, -1);
							// An AudiPointNow of 11 or more passes. A first contract adds 60
							// motivation, and a harder record than any before adds 25.
							if (AudiPointNow >= 11) {
								if (HumanRecord[HumanIndex] == -1) {
									HumanYarukiNow[HumanIndex] += 60;
								} else {
									// This comparison must come before HumanMuzukasiMax is raised
									// below, or the +25 bonus could never apply.
									if ( HumanMuzukasiMax[HumanIndex] < RecordMuzukasi[RecordIndex]) {
										HumanYarukiNow[HumanIndex] += 25;
									} //End If
								} // End If
								HumanRecord[HumanIndex] = ((sbyte)RecordIndex);
								HumanYearUriage[HumanIndex] = 0;
								if (HumanMuzukasiMax[HumanIndex] < RecordMuzukasi[RecordIndex]) {
									HumanMuzukasiMax[HumanIndex] = RecordMuzukasi[RecordIndex];
								} //End If
								string str = string.Empty;
								str = LT("合格おめでとう!!" + "|君のような人材を探していた。" + "/今後は我が社と専属契約を結ぶことになる。");
					
					
					
								{
									int roll = Rndm(3);
									// A record with RecordPoint of 3 or less always gets the debut
									// line, whatever the roll.
									if ((roll == 0) || (RecordPoint[RecordIndex] <= 3)) {
										str += LT("/デビューまで頑張って行こう。");
									} else if (roll == 1) {
										str += LT("/新たな伝説を作って行こう。");
									} else if (roll == 2) {
										str += LT("/ミリオンセールスを目指して頑張って行こう。");
									} //End If
								}
						
								// The speaker is the record's executive. A negated RecordSenmuG is
								// passed as the graphic value.
								AddKaiwa(str, 0, 1, 14, 4, LT("<0>専務", RecordName[RecordIndex]), -RecordSenmuG[RecordIndex]);
					
								CallFuki(0, 3, 50, 0, HumanObjec[HumanIndex]);
							} else {
								if (Rndm(2) == 0) {
									CallFuki(0, 61, 50, 0, HumanObjec[HumanIndex]);
								} else {
									CallFuki(0, 66, 50, 0, HumanObjec[HumanIndex]);
								} //End If
					
								int roll = Rndm(3);
								string str = string.Empty;
								if (roll == 0) {
									str = LT("ちょっと床がすべり気味だったので本来の実力を出せませんでした。無念です…" + "/しっかりレッスンして、いつかリベンジしたいです。");
								} else if (roll == 1) {
									str = LT("ちょっと緊張しすぎちゃいまして…昨日も3時間しか寝れませんでした。" + "/もっとレッスンをつんで次回こそはしっかりと実力を発揮したいです。");
								} else if (roll == 2) {
									str = LT("せっかくの機会だったのに申し訳ありませんでした。" + "/もっと実力をあげてから再度挑戦させてもらえると嬉しいです。");
								} //End If
					
								// A trophy requirement adds a hint line to the failure message.
								if (RecordToroHituyo == 1) {
									str += LT("/もしかしたら他社でのトロフィーの獲得数も関係してるかもしれません…");
								} //End If
					
								AddKaiwa(str, 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
							} //End If
						} //End If
					} //End If
					return true;
				} //End If
		
				if (ModeForm == 32) {
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						if (FormUnload == 1) {
							FormUnload = 0;
							// The three royalty sources are summed and applied with Calcu mode 2.
							// Each record field keeps the highest value seen, and the counters are
							// then zeroed for the next period.
							int total = RoyalCDMoney + RoyalMediaVal + RoyalKaraoke;
							Calcu(total, 2);
							if (RoyalCDMax > RoyalRecordCDMax) {
								RoyalRecordCDMax = RoyalCDMax;
							} //End If
							if (RoyalCDMoney > RoyalRecordCDMoney) {
								RoyalRecordCDMoney = RoyalCDMoney;
							} //End If
							if (RoyalMediaVal > RoyalRecordMedia) {
								RoyalRecordMedia = RoyalMediaVal;
							} //End If
							if (RoyalKaraoke > RoyalRecordKaraoke) {
								RoyalRecordKaraoke = RoyalKaraoke;
							} //End If
							if (total > RoyalRecordAll) {
								RoyalRecordAll = total;
							} //End If
							RoyalCDMax = 0;
							RoyalCDMoney = 0;
							RoyalMedia1 = 0;
							RoyalMediaVal = 0;
							RoyalKaraoke = 0;
							ModeForm = 0;
						} //End If
					} //End If
					return true;
				} //End If
		
				if (ModeForm == 33) {
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						if (FormUnload == 1) {
							FormUnload = 0;
							// FormX 1 advances to a second stage with the timer reset. FormX 2
							// closes and clears SyogoLvFlag.
							if (FormX == 1) {
								FormX = 2;
								FormTime = 0;
							} else if (FormX == 2) {
								ModeForm = 0;
								SyogoLvFlag[HumanIndex] = 0;
								// HelpTalk entries act as one-time flags: the help text shows only
								// while entry 15 is still 0.
								if (HelpTalk[15] == 0) {
									HelpTalk[15] = 1;
									AddKaiwa(LT("おめでとうございます!!|新曲に割振ったコンセプトポイントが見事に当たったようですね!!" + "/道を進むごとに少しずつ能力も上がります。" + "/目指す道を極めると新しい道を発見することもあるようです。"), ModeForm);
								} //End If
								if (HelpTalk[14] == 0) {
									HelpTalk[14] = 1;
								} //End If
							} //End If
						} //End If
					} //End If
					return true;
				} //End If
		
				if (ModeForm == 34) {
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_UP)) {
						StatusY--;
						if (StatusY < 0) {
							StatusY = 0;
							FormY--;
							if (FormY < 0) {
								StatusY = 4;
								FormY = ListMax - 4 - 1;
								if (FormY < 0) {
									FormY = 0;
								} //End If
							} //End If
						} //End If
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_DOWN)) {
						StatusY++;
						if (StatusY > 4) {
							StatusY = 4;
							FormY++;
							if (FormY > ListMax - 4 - 1) {
								StatusY = 0;
								FormY = 0;
							} //End If
						} //End If
					} //End If
					// Left or Right toggles the highlighted lesson's contract between 0 and 1.
					// This only happens when the cursor is on a real item, since the scroll code
					// above can leave it past the list end.
					if (FormY + StatusY < ListMax) {
						if (canvas_.CheckKeyRepeat(KeyEvent.KEY_RIGHT) || canvas_.CheckKeyRepeat(KeyEvent.KEY_LEFT)) {
							LessonKeiyaku[List[FormY + StatusY]]++;
							LessonKeiyaku[List[FormY + StatusY]] %= 2;
						} //End If
					} //End If
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_START)) {
						var LessonKeiyakuNum = 0 ;
						var LessonKeiyakuPrice = 0 ;
						// Counts the selected lessons and totals their renewal cost through
						// CallLessonKousin.
						for (int i = 0; i < LessonMax; i++) {
							if (LessonKeiyaku[i] == 1) {
								LessonKeiyakuNum ++ ;
								LessonKeiyakuPrice += CallLessonKousin(i) ;
							} // if 
						}

						if (LessonKeiyakuMax < LessonKeiyakuNum) {
							AddKaiwa(LT("現在の事務所で契約できるレッスンは <0>個までです。/ちょっと上限を超えてるのでいくつか我慢しましょう。", LessonKeiyakuMax), ModeForm);
						} else if (Shikin > 0 && LessonKeiyakuNum > 0 && Shikin < LessonKeiyakuPrice && TimeDay / 48 + 1 > 1) {
							AddKaiwa(LT("レッスンの更新費用が足りません…/契約するレッスン数を減らして次回まで我慢しましょう…"), ModeForm);
						} else {
							// When neither check blocks, the confirmation mode 15 opens with
							// caption 254. ModeFormBack remembers this mode.
							YesNoX = 0;
							ModeFormBack = ModeForm;
							ModeCaption = 254;
							ModeForm = 15;
						}
					} //End If
					return true;
				} //End If
		
				// ニュース	
				if (ModeForm == 35) {
					int pflag = 0;
					// Right wraps pages without closing. Enter, or the debug fire key while
					// DEBUG_CMD is set, also advances, but wrapping past the last page sets pflag
					// to close. Right takes precedence because of the else-if.
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_RIGHT)) {
						_page++;
						if (_page >= _pagesNum) {
							_page = 0;
						} //End If
					} else if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER) || 
							   (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(KeyEvent.KEY_FIRE))) {
						_page++;
						if (_page >= _pagesNum) {
							_page = 0;
							pflag = 1;
						} //End If
					} //End If
					if (canvas_.CheckKeyRepeat(KeyEvent.KEY_LEFT)) {
						_page--;
						if (_page < 0) {
							_page = _pagesNum - 1;
						} //End If
					} //End If
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_START) || (pflag == 1)) {
						// A pending NewsNextMode keeps the current ModeForm, otherwise the news
						// returns to mode 0.
						if (NewsNextMode > 0) {
						} else {
							ModeForm = 0;
						} //End If
						NewsMode = 0;
						NewsNextMode = 0;
						_page = 0;
						int hantei = 0;
						int henkahyou = 0;
						int i = 0;
						// Sums all eight pending popularity changes. The sign picks the losing or
						// gaining sound, graphic and message.
						while (i < 8) {
							if (NinkiHenka[i % 4][i / 4] != 0) {
								henkahyou += NinkiHenka[i % 4][i / 4];
								hantei = 1;
							} //End If
							i++;
						} //End While
						if (hantei == 1) {
							if (HenkaMode == 0) {
								if (henkahyou < 0) {
									SoundPlay(1, 2);
									EventGraphic = 1;
									AddKaiwa(LT("記事の影響により|<0>さんのﾌｧﾝが|減少傾向にあります…", ZyuminName[ZyuminIndex]), 0, 0, 14, 3);
								} else {
									SoundPlay(1, 1);
									EventGraphic = 0;
									AddKaiwa(LT("記事の影響により|<0>さんのﾌｧﾝが|増えているようです!!", ZyuminName[ZyuminIndex]), 0, 0, 14, 3);
								} //End If
							} else if (HenkaMode == 1) {
								if (henkahyou < 0) {
									SoundPlay(1, 2);
									EventGraphic = 1;
									AddKaiwa(LT("各地で<0>さんのﾌｧﾝが|減少傾向にあります…", ZyuminName[ZyuminIndex]), 0, 0, 14, 3);
								} else {
									SoundPlay(1, 1);
									EventGraphic = 0;
									AddKaiwa(LT("各地で<0>さんのﾌｧﾝが|増えているようです!!", ZyuminName[ZyuminIndex]), 0, 0, 14, 3);
									HumanIndex = ArtistIndex;
								} //End If
							} //End If
							// The fan-change notice is shown as an event (mode 25) that returns to
							// mode 0. Mode 25 then routes to mode 26, which applies the changes.
							HenkaMode = 0;
							EventGChange(2, EventGraphic);
							EventModoriForm = 0;
							ModeForm = 25;
						} //End If
					} //End If
					return true;
				} //End If
		
				if (ModeForm == 36) {
					if (canvas_.CheckKeyPulse(KeyEvent.KEY_ENTER)) {
						if (FormUnload == 1) {
							FormUnload = 0;
							// After the carry-over message, follow-up action 8 runs.
							AddKaiwa(LT("ファンの数と極めた道の引継ぎが完了しました!!" + "/今までの路線を引継ぎつつ更に飛躍したいですね。" + "/さて、次に<0>さんはどの道を目指すことにしましょう。", ZyuminName[ZyuminIndex]), 0);
							KaiwaNextAction = 8;
						} //End If
					} //End If
					return true;
				} //End If

                
                // Modes not handled here, and the non-transition paths of modes 30, 79 and 81, end
                // here.
                return true ;
                
                
	}
	//////// end ////////

} //END CLASS
} //END NAMESPACE
