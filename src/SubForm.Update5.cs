/*
 * Processes one frame of key input for the SubForm mode held in ModeForm, with one branch per
 * mode. Each branch moves cursor fields shared with the rest of the class (StatusX, StatusY,
 * FormX, FormY), mostly with wrap-around. On Accept or Cancel a branch changes ModeForm, pays
 * costs through Calcu or posts a message with AddKaiwa. Many branches store the current mode in
 * ModeFormBack and switch to mode 15 with a ModeCaption number. Modes 75, 76 and 77 chain together
 * to pick unit members, passing the list position through FormX and returning through
 * EventModoriForm. The method returns false only when a member pick cannot go ahead.
 */
using System.Collections.Generic;
using bririlin.unity.ui;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		//サブルーチン

		public bool Update5()
		{
			int i;
			int i2;
			int i3;
			string s;


			if((ModeForm == 53))
			{
				// SizeX is the highest StatusY row in the scrolling window. It is 5, giving six
				// rows, and drops to 4 when ListMax is 5 or less.
				int SizeX;
				SizeX = 5;
				
				if((ListMax <= SizeX))
				{
					SizeX--;
				}
				
				//キー入力
				if(canvas_.CheckKeyRepeat(Canvas.Key.Up))
				{
					// Moving up past the top row scrolls the window through FormY. Past the start
					// it wraps to the end: with ListMax 8 and SizeX 5, StatusY becomes 5 and FormY
					// becomes 8-5-1 = 2, which selects item 7, the last one.
					StatusY--;
					if((StatusY < 0))
					{
						StatusY = 0;
						FormY--;
						if((FormY < 0))
						{
							StatusY = SizeX;
							// For short lists this goes negative and is raised to 0. The cursor
							// can then rest beyond the list end, and the FormY + StatusY < ListMax
							// test on Accept ignores such rows.
							FormY = ((ListMax - (SizeX )) - 1);
							if((FormY < 0))
							{
								FormY = 0;
								
							}
							
						}
						
					}
					
				}
				//キー入力
				if(canvas_.CheckKeyRepeat(Canvas.Key.Down))
				{
					StatusY++;
					if((StatusY > SizeX))
					{
						StatusY = SizeX;
						FormY++;
						// Scrolling past the last window position wraps back to the first item
						// (FormY 0, StatusY 0).
						if((FormY > ((ListMax - (SizeX )) - 1)))
						{
							StatusY = 0;
							FormY = 0;
							
						}
						
					}
					
				}
				//キー入力
				if(canvas_.CheckKeyPulse(Canvas.Key.Cancel))
				{
					
					// Cancel only posts the closing message and leaves ModeForm as it is.
					AddKaiwa(LT("毎度ありがとうございました。"), 0, 1, 14, 4, LT("パンプキン商事"), -36);
					
				}
				
				//キー入力
				if((canvas_.CheckKeyPulse(Canvas.Key.Accept) && ((FormY + StatusY) < ListMax)))
				{
					GoodsIndex = List[(FormY + StatusY)];
					// If Shikin cannot cover the cost from CallGoodsKaihatu, no purchase is made
					// and mode 15 opens with caption 52.
					if((Shikin < CallGoodsKaihatu(GoodsIndex)))
					{
						ModeFormBack = ModeForm;
						ModeForm = 15;
						ModeCaption = 52;
						
					} else {
						Calcu(-CallGoodsKaihatu(GoodsIndex), 4);
						// State 4 is one of the two states that mode 540 toggles between (4 and
						// 3).
						GoodsEnabled[GoodsIndex] = 4;
						
						ItemKounyuMax--;
						s = LT("はい、<0>ですね。|", GoodsName[GoodsIndex]);
						
						// GoodsKouka chooses one effect. Values outside 0 to 5 apply nothing, but
						// the purchase and message still go through.
						if((GoodsKouka[GoodsIndex] == 0))
						{
							//全員の気力が全快する
							for(i = 0 ; i < (HumanMax) ; i++)
							{
								// Only humans with HumanZyumin >= 0 and HumanEnabled > 0 receive
								// the effect. The same filter is used in the three loops below.
								if((HumanZyumin[i] >= 0 && HumanEnabled[i] > 0))
								{
									HumanKiryokuNow[i] = HumanKiryokuMax[i];
									
								}
								
							}
							
							s += LT("今回の制作により所属歌手の気力が全回復いたしました。");
							
						} else if((GoodsKouka[GoodsIndex] == 1))
						{
							//全員の最大気力が増える
							for(i = 0 ; i < (HumanMax) ; i++)
							{
								if((HumanZyumin[i] >= 0 && HumanEnabled[i] > 0))
								{
									HumanKiryokuMax[i] += 40;
								}
								
							}
							
							s += LT("今回の制作により所属歌手の最大気力が 4ポイント上がりました。");
							
						} else if((GoodsKouka[GoodsIndex] == 2))
						{
							
							//全員のモチベがあがる
							for(i = 0 ; i < (HumanMax) ; i++)
							{
								if((HumanZyumin[i] >= 0 && HumanEnabled[i] > 0))
								{   //全員にモチベーション増加

									HumanYarukiNow[i] += 5;
								}
								
							}
							
							s += LT("今回の制作により所属歌手のﾓﾁﾍﾞｰｼｮﾝが少しｱｯﾌﾟしました。");
							
						} else if((GoodsKouka[GoodsIndex] == 3))
						{
							
							//全員のオーラがあがる
							for(i = 0 ; i < (HumanMax) ; i++)
							{
								
								// Only humans whose HumanFire is still 0 get a new value, so an
								// existing value is kept.
								if((((HumanZyumin[i] >= 0 && HumanEnabled[i] > 0)) && HumanFire[i] == 0))
								{
									//全員にオーラ発生

									HumanFire[i] = (sbyte)((1 + Rndm(4)));
								}
								
							}
							
							s += LT("今回の制作により所属歌手からオーラが発生いしました。");
							
						} else if((GoodsKouka[GoodsIndex] == 4))
						{
							
							//全員のコンセプトポイントが上がる
							KaishaData += 20;
							// KaishaData is capped at 99. For example, 85 + 20 = 105 is clamped to
							// 99.
							if((KaishaData > 99))
							{
								KaishaData = 99;
								
							}
							
							s += LT("今回の制作によりコンセプトポイントが 20 増加しました。");
							
						} else if((GoodsKouka[GoodsIndex] == 5))
						{
							
							//全員のコンセプトポイントが上がる
							KaishaData += 40;
							if((KaishaData > 99))
							{
								KaishaData = 99;
								
							}
							
							s += LT("今回の制作によりコンセプトポイントが 40 増加しました。");
						}
						
						s += "";
						AddKaiwa(s, 0, 1, 14, 4, LT("パンプキン商事"), -36);
						// Set after the message so the dialog flow continues with action 13.
						KaiwaNextAction = 13;
						
					}
					
				}
				
				return true;
				
			} else if((ModeForm == 54))
			{
				
			} else if((ModeForm == 540))
			{
				// StatusX walks through all ListMax entries one at a time and wraps at both ends.
				if(canvas_.CheckKeyRepeat(Canvas.Key.Right))
				{
					//ページを右スライド
					StatusX++;
					if((StatusX > (ListMax - 1)))
					{
						StatusX = 0;
						
					}
					
				}
				
				if(canvas_.CheckKeyRepeat(Canvas.Key.Left))
				{
					//ページを左スライド
					StatusX--;
					if((StatusX < 0))
					{
						StatusX = (ListMax - 1);
						
					}
					
				}
				
				//キー入力
				if(canvas_.CheckKeyPulse(Canvas.Key.Cancel))
				{
					
					ModeForm = 53;
					// Cancel returns to mode 53 and reloads that form through LoadForm.
					LoadForm(ModeForm);
					
				}
				
				//キー入力
				if(canvas_.CheckKeyPulse(Canvas.Key.Accept))
				{
					
					GoodsIndex = List[StatusX];
					
					// Accept acts by the goods state. State 4 becomes 3 with caption 100, state 3
					// becomes 4 with caption 101, and state 2 asks through caption 252 with YesNoX
					// 0. Any other state does nothing.
					if((GoodsEnabled[GoodsIndex] == 4))
					{
						//グッズを使用し、ユニット費用を増やす
						GoodsEnabled[GoodsIndex] = 3;
						
						ModeFormBack = ModeForm;
						ModeForm = 15;
						ModeCaption = 100;
						
					} else if((GoodsEnabled[GoodsIndex] == 3))
					{
						//グッズを不使用にし、ユニット費用を減らす
						GoodsEnabled[GoodsIndex] = 4;
						
						ModeFormBack = ModeForm;
						ModeForm = 15;
						ModeCaption = 101;
						
					} else if((GoodsEnabled[GoodsIndex] == 2))
					{
						//グッズを売却する
						YesNoX = 0;
						ModeFormBack = ModeForm;
						ModeCaption = 252;
						ModeForm = 15;
						
					}
					
					
				}
				
				return true;
				
			} else if((ModeForm == 55))
			{
				// Rows 0 to 3 raise four parameters, and row 4 is the confirm row.
				int MaxBand = 0;
				if (lvupFlag == 0)
				{
					MaxBand = 9;
				}
				else
				{
					MaxBand = 2;
				}
				
				// Maps each row to the parameter index passed to CallZyuminParaNow. Row 0 uses
				// parameter 9, or parameter 2 when lvupFlag is set.
				int[] BandParaIndex = new int[] { MaxBand, 10, 4, 5};
				scrollValue_ = 0;
				
				//徐々に上がる
				if(StatusY < 4)
				{
					
					if(canvas_.CheckKeyRepeat(Canvas.Key.Right))
					{
						// Right moves one point from the BandUpParaMax pool into the row. This is
						// allowed only while current value plus allocated points is below 999, so
						// the total tops out at 999. For example, 997 plus 1 allocated is 998, so
						// one more point fits; at 999 the test fails.
						if(((CallZyuminParaNow(ZyuminIndex, BandParaIndex[StatusY]) + BandUpParaNow[StatusY]) < 999 && (BandUpParaMax > 0)))
						{
							
							
							BandUpParaMax--;
							BandUpParaNow[StatusY]++;
							
							
						}
						
					}
					
					if(canvas_.CheckKeyRepeat(Canvas.Key.Left))
					{
						// Left returns one allocated point to the pool, so BandUpParaNow plus
						// BandUpParaMax stays constant.
						if(((BandUpParaNow[StatusY] > 0)))
						{
							
							
							BandUpParaNow[StatusY]--;
							BandUpParaMax++;
							
							
						}
						
					}
					
				}
				
				if(canvas_.CheckKeyRepeat(Canvas.Key.Up))
				{
					StatusY--;
					
					if((StatusY < 0))
					{
						StatusY = 4;
					}
					
				}
				
				if(canvas_.CheckKeyRepeat(Canvas.Key.Down))
				{
					StatusY++;
					
					if((StatusY > 4))
					{
						StatusY = 0;
					}
					
				}
				
				if(canvas_.CheckKeyPulse(Canvas.Key.Accept))
				{
					// Accept on a parameter row only jumps the cursor to the confirm row.
					if (StatusY < 4) {
						StatusY = 4;
						
					} else if ((StatusY == 4)) {
						//確認
						if (BandUpParaMax > 0) {
							YesNoX = 1;
							ModeFormBack = ModeForm;
							ModeForm = 15;
							ModeCaption = 201;
						} else {
							if (lvupFlag == 0)
							{
								CallBandLevelEnd();
							}
							else
							{
								CallUnitLevelEnd();
							}
						}
						
					}
					
				}
				
				return true;
				
			} else if((ModeForm == 56))
			{
				// Uses the same window scrolling as mode 53, but always with six rows (StatusY 0
				// to 5).
				if((canvas_.CheckKeyRepeat(Canvas.Key.Up)))
				{
					StatusY--;
					if((StatusY < 0))
					{
						StatusY = 0;
						FormY--;
						if((FormY < 0))
						{
							StatusY = 5;
							FormY = ((ListMax - 5) - 1);
							if((FormY < 0))
							{
								FormY = 0;
							}
						}
					}
					
				}
				if((canvas_.CheckKeyRepeat(Canvas.Key.Down)))
				{
					StatusY++;
					if((StatusY > 5))
					{
						StatusY = 5;
						FormY++;
						if((FormY > ((ListMax - 5) - 1)))
						{
							StatusY = 0;
							FormY = 0;
						}
					}
					
				}
				if((canvas_.CheckKeyPulse(Canvas.Key.Cancel)))
				{
					
				}
				if((canvas_.CheckKeyPulse(Canvas.Key.Accept) && ((FormY + StatusY) < ListMax)))
				{
					// The index is taken from FormY + StatusY, the same as the bound check above.
					SendenIndex = List[(FormY + StatusY)];
					
					// If Shikin is below SendenHiyou for the chosen entry, mode 15 opens with
					// caption 52. Otherwise the cost is paid through Calcu.
					if((Shikin < SendenHiyou[SendenIndex]))
					{
						ModeFormBack = ModeForm;
						ModeForm = 15;
						ModeCaption = 52;
						
					} else {
						Calcu(-SendenHiyou[SendenIndex], 4);
						
					}
					
				}
				
				return true;
				
			} else if((ModeForm == 57))
			{
				//キー入力
				if(canvas_.CheckKeyRepeat(Canvas.Key.Up))
				{
					StatusY--;
					if((StatusY < 0))
					{
						StatusY = 2;
					}
					
				}
				//キー入力
				if(canvas_.CheckKeyRepeat(Canvas.Key.Down))
				{
					
					StatusY++;
					if((StatusY > 2))
					{
						StatusY = 0;
					}
					
				}
				//キー入力
				if(canvas_.CheckKeyPulse(Canvas.Key.Accept))
				{
					// The chosen row, 0 to 2, is carried into mode 51 through StatusX.
					StatusX = StatusY;
					StatusY = 0;
					ModeForm = 51;
					
				}
				
				return true;
				
			} else if((ModeForm == 75))
			{
				//ユニットのメンバー枠選択
				int UnitMax = StatusMax(4, 4, 0);
				if((canvas_.CheckKeyRepeat(Canvas.Key.Left)))
				{
					// Adding UnitMax before the modulo keeps the slot index from going negative.
					// From slot 0, Left gives UnitMax - 1.
					UnitStatusX = ((UnitStatusX - 1 + UnitMax) % UnitMax);
				}
				if((canvas_.CheckKeyRepeat(Canvas.Key.Right)))
				{
					UnitStatusX = ((UnitStatusX + 1) % UnitMax);
				}
				// キー入力
				if((canvas_.CheckKeyPulse(Canvas.Key.Accept)))
				{
					// Mode 77 sets ButtonFlag_ to true on Accept. The first Accept seen here
					// afterwards therefore skips the selection and only clears the flag.
					if((!ButtonFlag_))
					{
						StatusY = 0;
						// If UnitCheck does not return -1 for the slot's member, FormX is set to
						// that member's position in List. Control then goes straight to mode 77
						// with EventModoriForm 75.
						if((UnitCheck(UnitZyumin[HumanIndex][UnitStatusX]) != -1))
						{
							for(int j = 0 ; j < ZyuminRetirementMax ; j++)
							{
								if((UnitZyumin[HumanIndex][UnitStatusX] == List[j]))
								{
									FormX = j;
								}
							}
							ModeForm = 77;
							EventModoriForm = 75;
							UnitStatusFlag = 1;
							StatusX = 1;
						} else {
							s = LT("ユニットに参加できるアーティストが1人もいません…。");
							// With no candidates, the message adds a hint once if any retired
							// artist is in state 4.
							if((ListMax <= 0))
							{
								// Only entries in ZyuminRetirement up to ZyuminRetirementMax are
								// checked.
								for(i = 0 ; i < ZyuminRetirementMax ; i++)
								{
									if((ZyuminEnabled[ZyuminRetirement[i]] == 4))
									{
										s += LT("/現在引退したアーティストはバンドに所属しているようですので、ユニットに参加させる場合はバンドから外しましょう。");
										break;
									}
								}
								AddKaiwa(s, ModeForm);
								ButtonFlag_ = false;
								// With an empty list the message is shown, the mode stays at 75,
								// and the method returns false.
								return false;
							}
							// Otherwise control goes to mode 76 to choose from the list.
							ModeForm = 76;
						}
					}
					ButtonFlag_ = false;
				}
				if((canvas_.CheckKeyPulse(Canvas.Key.Option)))
				{
					//ユニット名変更
					YesNoX = 1;
					ModeFormBack = ModeForm;
					ModeCaption = 257;
					
					// The first use shows the help text and sets HelpTalk[16], and later uses go
					// straight to mode 15 with caption 257. In both cases ModeFormBack and YesNoX
					// are already set.
					if((HelpTalk[16] == 0))
					{
						HelpTalk[16] = 1;
						AddKaiwa(LT("ここではユニット名の変更ができます。"), 15);
					} else {
						ModeForm = 15;
					}
					
				}
				return true;
				
			} else if((ModeForm == 76))
			{
				if((canvas_.CheckKeyRepeat(Canvas.Key.Right)))
				{
					FormX++;
					// The list is laid out in pages of six rows. FormX is the page number and runs
					// from 0 to (ListMax - 1) / 6, so ListMax 13 gives pages 0 to 2.
					if(FormX > ((ListMax - 1)/6))
					{
						FormX = 0;
					}
				}
				if((canvas_.CheckKeyRepeat(Canvas.Key.Left)))
				{
					FormX--;
					if(FormX < 0)
					{
						FormX = ((ListMax - 1)/6);
					}
					
				}
				
				int ROW = 6;
				if((canvas_.CheckKeyRepeat(Canvas.Key.Up)))
				{
					StatusY = ((StatusY - 1 + ROW) % ROW);
				}
				if((canvas_.CheckKeyRepeat(Canvas.Key.Down)))
				{
					StatusY = ((StatusY + 1) % ROW);
				}
				
				if((canvas_.CheckKeyPulse(Canvas.Key.Cancel)))
				{
					ModeForm = 75;
					StatusY = 0;
					StatusX = 0;
					scrollValue_ = 0;
					select_ = 0;
				}
				if((canvas_.CheckKeyPulse(Canvas.Key.Accept)))
				{
					
					// Picking an empty row past the list end returns false without changing mode.
					// For example, with ListMax 13, page 2 row 1 gives 13.
					if(((FormX * ROW) + StatusY) >= ListMax)
					{
						return false;
					}
					
					// From here FormX holds the absolute list position rather than the page. Mode
					// 77 turns it back into page and row on Cancel.
					FormX = (FormX * ROW) + StatusY;
					TalentStatusY = StatusY;
					EventModoriForm = 76;
					ModeForm = 77;
					StatusX = 1;
					
				}
				return true;
				
			} else if((ModeForm == 77))
			{
				if((canvas_.CheckKeyRepeat(Canvas.Key.Right)))
				{
					// FormX steps through every list entry with wrap-around, using the same modulo
					// pattern as the unit slots.
					FormX = ((FormX + 1) % ListMax);
				}
				if((canvas_.CheckKeyRepeat(Canvas.Key.Left)))
				{
					FormX = ((FormX - 1 + ListMax) % ListMax);
				}
				if((canvas_.CheckKeyRepeat(Canvas.Key.Up)))
				{
					FormY--;
					if(FormY < 0)
					{
						FormY = 0;
					}
				}
				if((canvas_.CheckKeyRepeat(Canvas.Key.Down)))
				{
					FormY++;
					// FormY is limited to 0 through 2 + SyogoListMax / 6.
					if(FormY > (2 + (SyogoListMax / 6)))
					{
						FormY = (2 + (SyogoListMax / 6));
					}
				}
				if((canvas_.CheckKeyPulse(Canvas.Key.Cancel)))
				{
					ModeForm = EventModoriForm;
					// Splits the absolute position back into row (FormX % 6) and page (FormX / 6)
					// for mode 76. For example, position 13 becomes row 1 on page 2.
					StatusY = (FormX % 6);
					scrollValue_ = 0;
					select_ = 0;
					FormX = (FormX / 6);
				}
				// キー入力
				if((canvas_.CheckKeyPulse(Canvas.Key.Accept)))
				{
					//ユニット加入、脱退
					i2 = UnitCheck(ZyuminIndex);
					ButtonFlag_ = true ;
					
					// i2 is used as a slot index in this unit, with -1 meaning ZyuminIndex is in
					// none. If ZyuminIndex already sits in the selected slot, that slot is
					// cleared. If it sits in another slot, it moves to the selected slot.
					// Otherwise it is placed in the selected slot.
					if((UnitZyumin[HumanIndex][UnitStatusX] == ZyuminIndex ))
					{
						//脱退
						UnitZyumin[HumanIndex][i2] = -1;
						
		            }
					else if((i2 > -1 ))
					{
						//入れ替え
						UnitZyumin[HumanIndex][i2] = -1;
						UnitZyumin[HumanIndex][UnitStatusX] = ZyuminIndex;
						
					} else {
						UnitZyumin[HumanIndex][UnitStatusX] = ZyuminIndex;
						
					}
					
					// Always returns to mode 75 and resets the cursor and page fields. StatusY is
					// taken from FormX before FormX is cleared.
					ModeForm = 75;
					StatusY = ((FormX % 6));
					scrollValue_ = 0;
					StatusX = 0;
					select_ = 0;
					FormX = 0;
					ButtonFlag = false;
				}
				return true;
				
			} else if((ModeForm == 59))
			{
				if((canvas_.CheckKeyPulse(Canvas.Key.Cancel)))
				{
					
					ModeForm = 13;
					
				}
				
				return true;
				
			} else if((ModeForm == 60))
			{
				//全員の登録終了アドバイス
				if((canvas_.CheckKeyPulse(Canvas.Key.Accept)))
				{
					// The message is added only when FormUnload is 1.
					if((FormUnload == 1))
					{
						
						s = LT("この後も引き続きよろしくお願いします。");
						AddKaiwa(s, 0);
					}
					
				}
				
				return true;
				
				
			} else if((ModeForm == 61))
			{
				
				//CD作成
				if((FormPageNow == 0))
				{
					// Left and Right both toggle StatusX between 0 and 1.
					if((canvas_.CheckKeyRepeat(Canvas.Key.Right) || canvas_.CheckKeyRepeat(Canvas.Key.Left)))
					{
						StatusX++;
						StatusX %= 2;
					}
					
					if((canvas_.CheckKeyPulse(Canvas.Key.Accept)))
					{
						
						if((StatusX == 0))
						{
							// Starting requires nonzero KaishaData and Shikin of at least
							// ChosenHiyou. The checks run in that order, so only the first failure
							// is reported.
							if((KaishaData == 0))
							{
								AddKaiwa(LT("コンセプトがありません…"), ModeForm);
								
							}
							else if((Shikin < ChosenHiyou))
							{
								AddKaiwa(LT("資金が足りません…"), ModeForm);
								
							}
							else
							{
								// The starting amount is 20, or KaishaData if that is smaller.
								ChosenData = 20;
								
								if((ChosenData > KaishaData))
								{
									ChosenData = KaishaData;
								}
								
								StatusX = 1;
								FormPageNow = 1;
								
							}
							
						} else {
							ModeForm = 0;
						}
						
					}
					
				} else if((FormPageNow == 1))
				{
					// StatusX picks the digit to change: 0 for ones, 1 for tens, 2 for hundreds.
					// Right lowers it and Left raises it, both with wrap-around.
					if((canvas_.CheckKeyRepeat(Canvas.Key.Right)))
					{
						StatusX--;
						if((StatusX < 0))
						{
							StatusX = 2;
						}
					}
					
					if((canvas_.CheckKeyRepeat(Canvas.Key.Left)))
					{
						StatusX++;
						if((StatusX > 2))
						{
							StatusX = 0;
						}
					}
					
					// Cancel goes back only before the result is produced, while ChosenTime is 0.
					if((canvas_.CheckKeyPulse(Canvas.Key.Cancel) && (ChosenTime == 0)))
					{
						StatusX = 0;
						FormPageNow = 0;
					}
					
					if((canvas_.CheckKeyRepeat(Canvas.Key.Up)))
					{
						if((StatusX == 0))
						{
							ChosenData++;
						}
						else if((StatusX == 1))
						{
							ChosenData += 10;
						}
						else if((StatusX == 2))
						{
							ChosenData += 100;
						}
						
					}
					
					if((canvas_.CheckKeyRepeat(Canvas.Key.Down)))
					{
						if((StatusX == 0))
						{
							ChosenData--;
						}
						else if((StatusX == 1))
						{
							ChosenData -= 10;
						}
						else if((StatusX == 2))
						{
							ChosenData -= 100;
						}
					}
				
					// The cap to KaishaData comes before the floor of 1, so the floor wins. For
					// example, with KaishaData 35, tens Up from 30 gives 40 and is capped to 35,
					// and hundreds Down from 35 gives -65 and is raised to 1.
					if((ChosenData > KaishaData))
					{
						ChosenData = KaishaData;
					}
					
					if((ChosenData < 1))
					{
						ChosenData = 1;
					}
					
					if((canvas_.CheckKeyRepeat(Canvas.Key.Up) || canvas_.CheckKeyRepeat(Canvas.Key.Down)))
					{
					}
					
					if((canvas_.CheckKeyPulse(Canvas.Key.Accept)))
					{
						
						// The first Accept pays the cost, spends ChosenData from KaishaData and
						// rolls the result. ChosenTime 1 then blocks Cancel and another roll.
						if((ChosenTime == 0))
						{
							Calcu(-ChosenHiyou, 6);
							KaishaData -= ChosenData;
							ChosenSuccessPer += (-5 + Rndm(11));
							
							if((Rndm(100) < ChosenSuccessPer))
							{
								ChosenSuccessOK = 1;
							}
							else
							{
								ChosenSuccessOK = 0;
							}
							
							// The amount adds half of ChosenData with integer division, up to 20
							// at 40 or more. For example, 25 adds 12.
							if((ChosenData >= 40))
							{
								ChosenPoint += 20;
							}
							else
							{
								ChosenPoint += (ChosenData / 2);
							}
							
							ChosenPoint += (-5 + Rndm(11));
							if((Rndm(5) == 0))
							{
								// Integer scaling by 130 percent: 20 becomes 26.
								ChosenPoint = ((ChosenPoint * 130)/100);
							}
							
							// A total below 12 is replaced with 11 + Rndm(6). On a failed roll, a
							// total of 18 or more is replaced with 18 + Rndm(5).
							if((ChosenPoint < 12))
							{
								ChosenPoint = (11 + Rndm(6));
							}
							
							if((((ChosenSuccessOK == 0) && ChosenPoint >= 18)))
							{
								ChosenPoint = (18 + Rndm(5));
							}
							
							ChosenTime = 1;
							ModeFormZenkai = -1;
							
							
						}
						else
						{
							// After the roll, Accept only finishes once FormUnload is 1. It then
							// resets ChosenTime and returns to mode 0.
							if((FormUnload == 1))
							{
								FormUnload = 0;
								ChosenTime = 0;
								ModeForm = 0;
							}
							
						}
						
						
						
					}
				}
				
				return true;
				
				
			} else if((ModeForm == 62))
			{
				//終了
				if((canvas_.CheckKeyPulse(Canvas.Key.Accept)))
				{
					if((FormUnload == 1 ))
					{
						FormUnload = 0;
						
						ModeForm = 0;
						// When SceneMode is 8, StartZyusyo is also called with RecordIndex.
						if((SceneMode == 8))
						{
							//コメント出す
							StartZyusyo(RecordIndex);
						}
						
					}
					
				}
				
				return true;
				
			} else if((ModeForm == 63))
			{
				//最高販売記録
				if((canvas_.CheckKeyPulse(Canvas.Key.Accept)))
				{
					s = LT("では引き続き最高販売記録の更新を狙ってCD制作を進めていきましょう!!");
					AddKaiwa(s, 0);
				}
				
				return true;
				
			} else if((ModeForm == 64))
			{
				//設定資料
				
				if((canvas_.CheckKeyRepeat(Canvas.Key.Up)))
				{
					StatusY--;
					if((StatusY < 0))
					{
						StatusY = 2;
					}
				}
				if((canvas_.CheckKeyRepeat(Canvas.Key.Down)))
				{
					StatusY++;
					if((StatusY > 2))
					{
						StatusY = 0;
					}
				}
				// Each page shows six entries in three rows (StatusY 0 to 2) and two columns
				// (StatusX 0 to 1). Moving past a column edge turns the page in FormX, and pages
				// wrap at both ends.
				if((canvas_.CheckKeyRepeat(Canvas.Key.Right)))
				{
					StatusX++;
					
					if((StatusX > 1))
					{
						FormX++;
						if((FormX > ((ZyuminAllListMax - 1) / 6)))
						{
							FormX = 0;
						}
						StatusX = 0;
					}
				}
				if((canvas_.CheckKeyRepeat(Canvas.Key.Left)))
				{
					StatusX--;
					
					if((StatusX < 0))
					{
						FormX--;
						
						if((FormX < 0))
						{
							FormX = ((ZyuminAllListMax - 1) / 6);
						}
						StatusX = 1;
						
					}
					
				}
				if((canvas_.CheckKeyPulse(Canvas.Key.Accept)))
				{
					// Position on the page becomes a list index. For example, page 1, row 2,
					// column 1 gives 6 + 4 + 1 = 11.
					i = FormX * 6 + StatusY * 2 + StatusX;
					
					if((i < ZyuminAllListMax))
					{
						// Only entries with ZyuminEnabled 3, 4 or 5 and ZyuminSyurui 0 or 2 open
						// mode 38. The current mode is saved first with SaveForm.
						if((((ZyuminEnabled[ZyuminAllList[i]] == 3 || ZyuminEnabled[ZyuminAllList[i]] == 4)) || ZyuminEnabled[ZyuminAllList[i]] == 5))
						{
							if((ZyuminSyurui[ZyuminAllList[i]] == 0 || ZyuminSyurui[ZyuminAllList[i]] == 2))
							{
								SaveForm(ModeForm);
								GotoForm(ModeForm = 38);
								
								
								// StatusX gets the entry's position in ZyuminList, and the last
								// match wins. If nothing matches, this loop leaves StatusX
								// unchanged.
								for(i3 = 0 ; i3 < (ZyuminListMax) ; i3++)
								{
									if((ZyuminList[i3] == ZyuminAllList[i]))
									{
										StatusX = i3;
									}
									
								}
								
							}
							
						}
					}
					
				}
				
				return true;
				
			} else if((ModeForm == 91))
			{
				
				//キー入力 : []の移動
				if(( canvas_.CheckKeyRepeat(Canvas.Key.Up) || canvas_.CheckKeyRepeat(Canvas.Key.Down)))
				{
					// Any vertical key toggles StatusY between 0 and 1, and any horizontal key
					// toggles StatusX the same way.
					StatusY++;
					StatusY %= 2;
					
				}
				
				//キー入力 : []の移動
				if(( canvas_.CheckKeyRepeat(Canvas.Key.Left) || canvas_.CheckKeyRepeat(Canvas.Key.Right)))
				{
					StatusX++;
					StatusX %= 2;
					
				}
				
				//キー入力 : 取り消し
				if((canvas_.CheckKeyPulse(Canvas.Key.Cancel)))
				{
					ModeForm = 0;
					StatusY = 1;
				}
				
				return true;
				
			}

			// Modes not handled above, and mode 54, do nothing and report true.
			return true;
		}
	}
}
