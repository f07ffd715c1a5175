/*
 * Handles one frame of key input for the screens selected by ModeForm values 9 through 18, and
 * returns true on almost every path. Each branch reads keys through canvas_, moves shared cursor
 * fields such as select_, StatusY, FormX and FormY, and changes game state. Screens pass control
 * to one another by setting ModeForm. For example, lesson selection (11) computes a result and
 * moves to 16, which returns to 11. Dialogue paging (14) runs the pending KaiwaNextAction once the
 * last page closes, and the yes/no caption (15) runs an action chosen by ModeCaption. Any other
 * ModeForm has no effect.
 */
using dalviren.panel;
namespace form
{
	using StringEx = java.lang.StringEx;
	using Canvas = bririlin.unity.ui.Canvas;
	using IApplication = bririlin.unity.ui.IApplication;
	using StreamingData = data.StreamingData;
	using Config = bririlin.common.cfg.Config;
	using Log = bririlin.unity.util.Log;

	public partial class SubForm : MyFormBase
	{
		public bool Update2()
		{
			// These scratch locals are shared by every branch, and a holds different things:
			// lesson headroom, a compatibility result or a random pick.
			string T_S;
			int t;
			int a;
			int b;
			// Mode 9 edits the entries of CONFIG_VALUES. Up and down move select_, and left and
			// right change the selected value, wrapping within CONFIG_VALUE_MAX.
			if (ModeForm == 9)
			{
				// frame_ cycles from 0 to 19, and ModeFormZenkai is cleared to -1 on every frame
				// spent here.
				frame_ = (frame_ + 1) % 20;
				ModeFormZenkai = -1;
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					// Adding Length before the modulo keeps the index non-negative: with 5 names,
					// (0 - 1 + 5) % 5 = 4, so the cursor wraps to the bottom.
					select_ = (select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					select_ = (select_ + 1) % CONFIG_NAMES.Length;
				}
				// For reversed entries the stored 0 or 1 is flipped for editing and flipped back
				// before saving. For example, stored 1 shows as 0, right with a max of 2 gives 1,
				// and 0 is stored.
				int c = GetTouchValue(CONFIG_VALUES[select_], 0);
				if (CONFIG_VALUE_REVERSE[select_])
				{
					c = (c + 1) % 2;
				}
				int d = c;
				// The CONFIG_SPEED entry can only be changed while apdat_.sysSave_.ints[11] is
				// nonzero. Every other entry is always editable.
				if (select_ != CONFIG_SPEED || apdat_.sysSave_.ints[11] != 0)
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{
						c = (c - 1 + CONFIG_VALUE_MAX[select_]) % CONFIG_VALUE_MAX[select_];
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{
						c = (c + 1) % CONFIG_VALUE_MAX[select_];
					}
				}
				// The value is written back only when it changed, and the comparison uses the
				// displayed value.
				if (d != c)
				{
					if (CONFIG_VALUE_REVERSE[select_])
					{
						c = (c + 1) % 2;
					}
					SetTouchValue(CONFIG_VALUES[select_], c);
				}
				// KEY_B saves the system data. A failure is logged only when Config.PRINT is set
				// and is otherwise swallowed, and the screen returns to mode 0 either way.
				if (canvas_.CheckKeyPulse(Canvas.KEY_B))
				{
					try
					{
						apdat_.SaveSystem();
					}
					catch (System.Exception e)
					{
						if (Config.PRINT)
						{
							Log.Info(e);
						}
					}
					ModeForm = 0;
					return true;
				}
				return true;
			}
			// Mode 10 moves FormY between 0 and 2, clamping at both ends without wrapping.
			if (ModeForm == 10)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					FormY--;
					if (FormY < 0)
					{
						FormY = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					FormY++;
					if (FormY > 2)
					{
						FormY = 2;
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.Key.Option))
				{
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_A) && FormY == 0)
				{
				}
				return true;
			}
			// Mode 11 is a lesson grid. StatusY is the row (0 to 4) and FormX the column, both
			// wrapping, and the chosen entry is List[FormX * 5 + StatusY].
			if (ModeForm == 11)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					StatusY--;
					if (StatusY < 0)
					{
						StatusY = 4;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					StatusY++;
					if (StatusY > 4)
					{
						StatusY = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					FormX++;
					// The last column is (ListMax - 1) / 5. With ListMax 12, FormX runs 0 to 2,
					// and column 2 only holds entries 10 and 11.
					if (FormX > (ListMax - 1) / 5)
					{
						FormX = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					FormX--;
					if (FormX < 0)
					{
						FormX = (ListMax - 1) / 5;
					}
				}
				// B leaves for mode 3 without returning, so the A check below still runs in the
				// same frame.
				if (canvas_.CheckKeyPulse(Canvas.KEY_B))
				{
					ModeForm = 3;
					LoadForm(ModeForm);
				}
				// The bound check rejects empty cells on a partial last column, such as rows 2 to
				// 4 of column 2 when ListMax is 12.
				if (canvas_.CheckKeyPulse(Canvas.KEY_A) && FormX * 5 + StatusY < ListMax)
				{
					SaveForm(ModeForm);
					LessonIndex = List[FormX * 5 + StatusY];
					// Funds are checked before energy. Either failure only shows a message and
					// leaves the mode unchanged, and the low-energy message is one of two lines
					// chosen by Rndm(2).
					if (Shikin < LessonHiyou[LessonIndex])
					{
						AddKaiwa(LT("資金が足りません…"), ModeForm);
					}
					else if (HumanKiryokuNow[HumanIndex] < LessonKiryoku[LessonIndex])
					{
						if (Rndm(2) == 0)
						{
							AddKaiwa(LT("ちょっと気力がわかないんです…少し休ませて下さい。"), ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
						}
						else
						{
							AddKaiwa(LT("ちょっと疲れちゃいました。|休息を頂きたいです…"), ModeForm, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
						}
					}
					else
					{
						// On success the cost is charged through Calcu with mode 0 and the play
						// fields are reset. The energy cost is subtracted with a floor of 1, so 5
						// - 8 gives 1 rather than -3.
						Calcu(-LessonHiyou[LessonIndex], 0);
						HumanPlayMode[HumanIndex] = 0;
						HumanPlayTime[HumanIndex] = 0;
						HumanPlayNow[HumanIndex] = 0;
						HumanKiryokuNow[HumanIndex] -= LessonKiryoku[LessonIndex];
						if (HumanKiryokuNow[HumanIndex] < 1)
						{
							HumanKiryokuNow[HumanIndex] = 1;
						}
						// para1 keeps the displayed values from CallZyuminParaNow before the
						// lesson. The reported gains are later taken from the displayed values,
						// not from the internal ZyuminParaNow changes.
						int[] para1 = new int[6];
						for (t = 0; t < 6; t++)
						{
							para1[t] = CallZyuminParaNow(ZyuminIndex, t);
						}
						// ParaUp must start at zero, because stats with no lesson effect or no
						// headroom add ParaUp unchanged further down.
						for (t = 0; t < 6; t++)
						{
							ParaUp[t] = 0;
						}
						LogD(LT("<0> <1>開始", ZyuminName[ZyuminIndex] + "\t" + LessonName[LessonIndex]));
						SceneKekka = 0;
						int headup = 0;
						int syogo = 0;
						// A big success (headup) happens whenever HumanFire is positive, or when
						// ZyuminSuperMax is positive and Rndm(7) returns 0.
						if ((ZyuminSuperMax[ZyuminIndex] > 0 && Rndm(7) == 0) || HumanFire[HumanIndex] > 0)
						{
							headup = 1;
						}
						LogD(LT("名前\t\t内部\t内部最大\t表示"));
						for (t = 0; t < 6; t++)
						{
							LogD(ParaName[t] + "\t\t" + ZyuminParaNow[ZyuminIndex][t] + "\t" + ZyuminParaMax[ZyuminIndex][t] + "\t" + CallZyuminParaNow(ZyuminIndex, t));
						}
						// The cap starts at LessonParaMax, where 0 means 999. It is lowered to
						// ZyuminParaMax and then scaled by HumanFire values 1 to 4 to 130% through
						// 160%. For example, 0 becomes 999, is lowered to a max of 200, and with
						// fire 2 becomes 200 * 14000 / 10000 = 280.
						for (t = 0; t < 6; t++)
						{
							if (LessonParaUp[LessonIndex][t] != 0)
							{
								int max = LessonParaMax[LessonIndex][t];
								if (LessonParaMax[LessonIndex][t] == 0)
								{
									max = 999;
								}
								if (max > ZyuminParaMax[ZyuminIndex][t])
								{
									max = ZyuminParaMax[ZyuminIndex][t];
								}
								if (HumanFire[HumanIndex] == 1)
								{
									max = max * 13000 / 10000;
								}
								else if (HumanFire[HumanIndex] == 2)
								{
									max = max * 14000 / 10000;
								}
								else if (HumanFire[HumanIndex] == 3)
								{
									max = max * 15000 / 10000;
								}
								else if (HumanFire[HumanIndex] == 4)
								{
									max = max * 16000 / 10000;
								}
								// a is the headroom left under the cap. Above 23 the gain is the
								// full LessonParaUp plus Rndm of half plus Rndm(2). From 9 to 23
								// it is 40% plus Rndm of 20% plus Rndm(2). At 8 or less it is only
								// Rndm(2). With no headroom ParaUp stays 0.
								a = max - ZyuminParaNow[ZyuminIndex][t];
								if (a > 0)
								{
									if (a > 23)
									{
										LogD(LT("まだまだ"));
										ParaUp[t] = LessonParaUp[LessonIndex][t] * 100 / 100;
										// Integer percentages can reach zero, as with LessonParaUp
										// 1 giving 50 / 100 = 0, and this guard skips Rndm in that
										// case.
										if (LessonParaUp[LessonIndex][t] * 50 / 100 > 0)
										{
											ParaUp[t] += Rndm(LessonParaUp[LessonIndex][t] * 50 / 100);
										}
										ParaUp[t] += Rndm(2);
									}
									else if (a > 8)
									{
										LogD(LT("もうちょい"));
										ParaUp[t] = LessonParaUp[LessonIndex][t] * 40 / 100;
										if (LessonParaUp[LessonIndex][t] * 20 / 100 > 0)
										{
											ParaUp[t] += Rndm(LessonParaUp[LessonIndex][t] * 20 / 100);
										}
										ParaUp[t] += Rndm(2);
									}
									else
									{
										LogD(LT("限界付近"));
										ParaUp[t] = Rndm(2);
									}
								}
								// When HumanFire is 0, a negative LessonParaUp replaces whatever
								// gain was computed above.
								if (HumanFire[HumanIndex] == 0 && LessonParaUp[LessonIndex][t] < 0)
								{
									ParaUp[t] = LessonParaUp[LessonIndex][t];
								}
								// This clamp keeps the stat from dropping below zero: a stat of 3
								// with a change of -5 gets a change of -3.
								if (ZyuminParaNow[ZyuminIndex][t] + ParaUp[t] < 0)
								{
									ParaUp[t] = -ZyuminParaNow[ZyuminIndex][t];
								}
								// A big success scales each positive gain by (160 + Rndm(70)) /
								// 100, so 10 with a roll of 40 becomes 20. Losses are zeroed, and
								// syogo is set only when some gain was positive.
								if (headup == 1)
								{
									if (ParaUp[t] > 0)
									{
										ParaUp[t] = ParaUp[t] * (160 + Rndm(70)) / 100;
										syogo = 1;
									}
									if (ParaUp[t] < 0)
									{
										ParaUp[t] = 0;
									}
								}
								LogD(LT("<0>\t<1>\t限界迄<2>\tL_Up <3>\tL_Max <4>\t最終 <5>", ParaName[t] + "\t" + max + "\t" + a + "\t" + LessonParaUp[LessonIndex][t] + "\t" + LessonParaMax[LessonIndex][t] + "\t" + ParaUp[t]));
							}
							// This runs for all six stats, and stats the lesson does not touch add
							// the zero left from the reset above.
							ZyuminParaNow[ZyuminIndex][t] += ParaUp[t];
						}
						// para1 becomes new minus old displayed value: old 50 and new 57 give 50 -
						// 57 = -7, negated to 7.
						for (t = 0; t < 6; t++)
						{
							para1[t] -= CallZyuminParaNow(ZyuminIndex, t);
							para1[t] = -para1[t];
						}
						int totalUp = 0;
						// ParaUp now holds the displayed changes. SceneKekka becomes 1 if any of
						// them is nonzero, and totalUp adds only the gains.
						for (t = 0; t < 6; t++)
						{
							ParaUp[t] = para1[t];
							if (ParaUp[t] != 0)
							{
								SceneKekka = 1;
							}
							if (ParaUp[t] > 0)
							{
								totalUp += ParaUp[t];
							}
						}
						// A big success uses up one ZyuminSuperMax and marks the result as 2. The
						// speech bubble is shown only when HumanFire is set.
						if (syogo == 1)
						{
							if (HumanFire[HumanIndex] > 0)
							{
								SceneFukiTime = 30;
								SceneFukiIndex = 13;
							}
							ZyuminSuperMax[ZyuminIndex]--;
							SceneKekka = 2;
						}
						LogD(LT("残り大成功 <0>回", ZyuminSuperMax[ZyuminIndex]));
						SceneTimeMax = LessonTimeMax[LessonIndex];
						headup = 1;
						OnpuTime = 0;
						// OnpuTime is set to the total gain only when something changed, and
						// otherwise stays 0.
						if (SceneKekka == 1 || SceneKekka == 2)
						{
							OnpuTime = totalUp;
						}
						FormTime = 0;
						ModeForm = 16;
					}
				}
				return true;
			}
			// Mode 12 is a scrolling list. FormY is the first visible entry and StatusY the cursor
			// (0 to 4) inside a five-row window, so the chosen entry is FormY + StatusY.
			if (ModeForm == 12)
			{
				// Left and right both toggle FormX between 0 and 1.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					FormX++;
					FormX %= 2;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					StatusY--;
					if (StatusY < 0)
					{
						StatusY = 0;
						// Moving up from the top row scrolls the window. Moving up past the first
						// entry wraps to the last window, FormY = ListMax - 5 (at least 0), with
						// the cursor on row 4.
						FormY--;
						if (FormY < 0)
						{
							StatusY = 4;
							FormY = ListMax - 4 - 1;
							if (FormY < 0)
							{
								FormY = 0;
							}
						}
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					StatusY++;
					if (StatusY > 4)
					{
						StatusY = 4;
						FormY++;
						// With ListMax 8, FormY runs 0 to 3. Pressing down on row 4 at FormY 3
						// wraps to FormY 0, row 0.
						if (FormY > ListMax - 4 - 1)
						{
							StatusY = 0;
							FormY = 0;
						}
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_A) && FormY + StatusY < ListMax)
				{
					if (Shikin < BosyuHiyou[List[FormY + StatusY]])
					{
						AddKaiwa(LT("資金が足りません…"), ModeForm);
					}
					else
					{
						// The recruiting cost is charged through Calcu with mode 6, and the chosen
						// List entry is stored for ArtistIndex.
						Calcu(-BosyuHiyou[List[FormY + StatusY]], 6);
						ArtistBosyuIndex[ArtistIndex] = List[FormY + StatusY];
						ArtistBosyuNow[ArtistIndex] = 1;
						// BosyuStar indexes starpara, so it must be 0 to 5. The value found bounds
						// the Rndm used to pick each crowd figure's ZyuminGraph.
						int[] starpara = new int[] {16, 27, 42, 48, 53, 81};
						int starCommon = starpara[BosyuStar[List[FormY + StatusY]]];
						for (t = 0; t < ArtistBosyuMobTime[ArtistIndex].Length; t++)
						{
							ArtistBosyuMobAnime[ArtistIndex][t] = Rndm(20);
							// Each crowd entry t starts at Rndm(30) + t * 30, so entry 2 starts
							// somewhere from 60 to 89 if Rndm(30) yields 0 to 29.
							ArtistBosyuMobTime[ArtistIndex][t] = Rndm(30) + t * 30;
							ArtistBosyuMobGraph[ArtistIndex][t] = ZyuminGraph[Rndm(starCommon)];
							ArtistBosyuMobDirec[ArtistIndex][t] = Rndm(50) % 2;
						}
						ArtistBosyuMobMax[ArtistIndex] = BosyuHumanVal[List[FormY + StatusY]];
						// Type 0 runs for TimeDayWidth * 14 / 7, which is twice TimeDayWidth, and
						// other types run three times it. With a width of 7 that is 14 or 21.
						if (BosyuSyurui[List[FormY + StatusY]] == 0)
						{
							ArtistBosyuMax[ArtistIndex] = TimeDayWidth * 14 / 7;
						}
						else
						{
							ArtistBosyuMax[ArtistIndex] = TimeDayWidth * 21 / 7;
						}
						T_S = string.Empty;
						if (BosyuSyurui[List[FormY + StatusY]] == 0)
						{
							T_S += LT("事務所の優秀なスタッフが<0>でスカウト開始しました。/しばらくすると有望な人材を発見してくると思います!!", BosyuName[ArtistBosyuIndex[ArtistIndex]]);
						}
						else
						{
							T_S += LT("事務所の優秀なスタッフが<0>を開始しました。/しばらくすると有望な人材から応募があると思います!!", BosyuName[ArtistBosyuIndex[ArtistIndex]]);
						}
						AddKaiwa(T_S, 0);
					}
				}
				return true;
			}
			// Mode 13 moves FormY between 0 and 1. Down is checked first, so up is ignored on a
			// frame where down repeats.
			if (ModeForm == 13)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					if (FormY <= 0)
					{
						FormY++;
					}
				}
				else if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					if (FormY >= 1)
					{
						FormY--;
					}
				}
				return true;
			}
			// Mode 14 pages dialogue four lines at a time. KaiwaTime counts revealed characters,
			// so the first A press reveals the rest of the page and the next one turns the page.
			if (ModeForm == 14)
			{
				if (canvas_.CheckKeyPulse(Canvas.KEY_A))
				{
					if (StringEx.Length(KaiwaLine[KaiwaPage * 4]) + StringEx.Length(KaiwaLine[KaiwaPage * 4 + 1]) + StringEx.Length(KaiwaLine[KaiwaPage * 4 + 2]) + StringEx.Length(KaiwaLine[KaiwaPage * 4 + 3]) > KaiwaTime)
					{
						KaiwaTime = StringEx.Length(KaiwaLine[KaiwaPage * 4]) + StringEx.Length(KaiwaLine[KaiwaPage * 4 + 1]) + StringEx.Length(KaiwaLine[KaiwaPage * 4 + 2]) + StringEx.Length(KaiwaLine[KaiwaPage * 4 + 3]);
					}
					else
					{
						KaiwaTime = 0;
						// The last page is (KaiwaMax - 1) / 4, so 9 lines give pages 0 to 2.
						if (KaiwaPage < (KaiwaMax - 1) / 4)
						{
							KaiwaPage++;
						}
						else
						{
							// After the last page the screen returns to KaiwaMoforiForm, pending
							// funds are applied once and cleared, and then any queued action runs.
							KaiwaPage = 0;
							ModeForm = KaiwaMoforiForm;
							FormTime = 0;
							if (KaiwaNextShikin != 0)
							{
								Calcu(KaiwaNextShikin, KaiwaNextShikinMode);
							}
							KaiwaNextShikin = 0;
							if (KaiwaNextAction > 0)
							{
								// The action is copied and cleared before it runs, so an action
								// that queues another one, as action 6 queues 8, keeps it.
								int kanouAction = KaiwaNextAction;
								KaiwaNextAction = 0;
								if (kanouAction == 1)
								{
									// Action 1 opens caption 251 with 22 as the form to go back
									// to. Action 3 opens caption 253 and goes back to the form
									// just restored from KaiwaMoforiForm.
									YesNoX = 0;
									ModeFormBack = 22;
									ModeCaption = 251;
									ModeForm = 15;
								}
								if (kanouAction == 2)
								{
									SoundBGM = 7;
									SoundPlay(0, SoundBGM);
									ModeForm = 24;
								}
								if (kanouAction == 3)
								{
									YesNoX = 0;
									ModeFormBack = ModeForm;
									ModeCaption = 253;
									ModeForm = 15;
								}
								if (kanouAction == 4)
								{
									StartRecordIseki();
								}
								if (kanouAction == 5)
								{
									SoundBGM = 8;
									SoundPlay(0, SoundBGM);
									ModeForm = 31;
								}
								if (kanouAction == 6)
								{
									// Action 6 collects the type-0 residents whose enabled state
									// is 4 or 5. If there are none, it shows another prompt and
									// queues action 8.
									ZyuminListMax = 0;
									for (t = 0; t < ZyuminMax; t++)
									{
										if (ZyuminSyurui[t] == 0)
										{
											if (ZyuminEnabled[t] == 4 || ZyuminEnabled[t] == 5)
											{
												ZyuminList[ZyuminListMax++] = t;
											}
										}
									}
									if (ZyuminListMax > 0)
									{
										StatusX = 0;
										StatusY = 0;
										FormX = 0;
										FormY = 0;
										FormPageNow = 1;
										AddKaiwa(LT("<0>さんは誰の能力を引き継ぐことにしましょう。", ZyuminName[ZyuminIndex]), 38);
									}
									else
									{
										AddKaiwa(LT("<0>さんはどの道を目指すことにしましょう。", ZyuminName[ZyuminIndex]), 0);
										KaiwaNextAction = 8;
									}
								}
								if (kanouAction == 7)
								{
									// Action 7 stops the background music and resets MainMode. The
									// award event opens only when LiveHumanZisya for
									// DexZyusyoIndex is 1.
									SoundPlay(0, -1);
									MainMode = 0;
									if (LiveHumanZisya[DexZyusyoIndex] == 1)
									{
										ZyuminIndex = LiveHumanZyumin[DexZyusyoIndex];
										HumanIndex = ZyuminHuman[ZyuminIndex];
										SoundPlay(1, 1);
										T_S = LT("受賞の効果で今後の|CD売上やライブ動員数が|大幅にアップしそうです!!");
										AddKaiwa(T_S, 0, 0, 14, 3);
										EventActionMode = 2;
										EventStringCenter = -1;
										EventGraphic = 0;
										EventGChange(2, EventGraphic);
										EventModoriForm = 0;
										ModeForm = 25;
									}
								}
								if (kanouAction == 8)
								{
									FormPageNow = 1;
									StartChangeSyogo();
								}
								if (kanouAction == 9)
								{
									StartScene(8);
								}
								if (kanouAction == 10)
								{
									DelHuman(HumanIndex);
								}
								if (kanouAction == 11)
								{
									if (LiveHakkenConcept > 0)
									{
										CallFuki(2, 0, LiveHakkenConcept, 50, HumanObjec[HumanIndex]);
										BonusConceptFlag = 0;
									}
								}
								if (kanouAction == 12)
								{
									// Action 12 shows one of three events for CallSyogoThema
									// results 1, 2 and 3. Any other result does nothing.
									a = CallSyogoThema(ZyuminSyogoIndex[ZyuminIndex], HumanNewCDThemaIndex[HumanIndex]);
									if (a == 1)
									{
										SoundPlay(1, 1);
										AddKaiwa(LT("目指す道とテーマの|相性が良いですね!!|期待が持てます"), 0, 0, 14, 3);
										EventGraphic = 0;
										EventGChange(2, EventGraphic);
										EventStringCenter = -1;
										EventModoriForm = 0;
										ModeForm = 25;
									}
									else if (a == 2)
									{
										SoundPlay(1, 2);
										AddKaiwa(LT("目指す道とテーマの|相性が悪いようです…|制作で挽回しましょう…"), 0, 0, 14, 3);
										EventGraphic = 1;
										EventGChange(2, EventGraphic);
										EventStringCenter = -1;
										EventModoriForm = 0;
										ModeForm = 25;
									}
									else if (a == 3)
									{
										AddKaiwa(LT("目指す道とテーマの|相性が絶妙なようです…|どっちに転ぶでしょうか…"), 0, 0, 14, 3);
										EventGraphic = 9;
										EventGChange(2, EventGraphic);
										EventStringCenter = -1;
										EventModoriForm = 0;
										ModeForm = 25;
									}
								}
								if (kanouAction == 13)
								{
									// Action 13 lists goods not in state 4 or 5 that are either in
									// state 2 or have a star at most KaishaStar. The offer to
									// continue appears only if that list is non-empty and
									// ItemKounyuMax is nonzero.
									ListMax = 0;
									for (t = 0; t < GoodsMax; t++)
									{
										if (GoodsEnabled[t] != 4 && GoodsEnabled[t] != 5)
										{
											if (GoodsEnabled[t] == 2 || GoodsStar[t] <= KaishaStar)
											{
												List[ListMax++] = t;
											}
										}
									}
									if (ItemKounyuMax == 0 || ListMax == 0)
									{
										AddKaiwa(LT("おっと、次の営業に行く時間になってしまいました。/またのご利用を|お待ちしております。"), 0, 1, 14, 4, LT("パンプキン商事"), -36);
									}
									else
									{
										FormY = 0;
										StatusY = 0;
										AddKaiwa(LT("他にも何か制作しますか？"), 53, 1, 14, 4, LT("パンプキン商事"), -36);
									}
								}
								if (kanouAction == 14)
								{
									SoundPlay(1, 1);
									AddKaiwa(LT("全歌手の体力が回復しました"), 0, 0, 14, 3);
									EventGraphic = 0;
									EventGChange(2, EventGraphic);
									EventModoriForm = 0;
									ModeForm = 25;
								}
								if (kanouAction == 15)
								{
									AddKaiwa(LT("<0>さんを|<1>万円で引き止めますか", ZyuminName[ZyuminIndex] + "\t" + Unit(EventBonus)), 0, 0, 14, 3);
									EventYesNo = 0;
									EventActionMode = 1;
									EventGraphic = 9;
									EventStringCenter = -1;
									EventGChange(2, EventGraphic);
									EventModoriForm = 0;
									ModeForm = 25;
								}
								if (kanouAction == 16)
								{
									AddMessage(LT("<0> <1>依頼", ZyuminName[HumanZyumin[EventSuzi]] + "\t" + EigyoName[EventSuzi2]), ZyuminGraph[HumanZyumin[EventSuzi]]);
								}
								if (kanouAction == 31)
								{
									formMan_.RemoveAllForms();
									string packageName = IApplication.GetCurrentApp().GetPackageName();
									// Action 31 drops the last character of the package name and
									// opens its store page. It returns at once, so KaiwaNextNews
									// is not reset on this path.
									packageName = StringEx.SubstringJ(packageName, 0, StringEx.Length(packageName) - 1);
									Canvas.OpenBrowser("market://details?id=" + packageName);
									return true;
								}
							}
							// Every other finished dialogue clears KaiwaNextNews to -1.
							KaiwaNextNews = -1;
						}
					}
				}
				return true;
			}
			if (ModeForm == 15)
			{
				// Mode 15 is a yes/no caption. Left and right toggle YesNoX between 0 and 1, and
				// only 0 runs the caption's action.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					YesNoX++;
					if (YesNoX > 1)
					{
						YesNoX = 0;
					}
				}
				// Captions 150 and above accept only the confirm key KEY_A. The KEY_B key
				// closes only captions below 150.
				if ((canvas_.CheckKeyPulse(Canvas.KEY_B) && ModeCaption < 150) || canvas_.CheckKeyPulse(Canvas.KEY_A))
				{
					// Captions below 150 never reach the actions here. They, and any press with
					// YesNoX at 1, go to the fallbacks below.
					if (ModeCaption >= 150 && canvas_.CheckKeyState(Canvas.KEY_A) && YesNoX == 0)
					{
						if (ModeCaption == 150)
						{
							// This is the only path that returns the result of a call rather than
							// true.
							return formMan_.RemoveAllForms();
						}
						else if (ModeCaption == 151)
						{
						}
						else if (ModeCaption == 200)
						{
							ModeForm = 0;
						}
						else if (ModeCaption == 201)
						{
							if (lvupFlag == 0)
							{
								CallBandLevelEnd();
							}
							else
							{
								CallUnitLevelEnd();
							}
						}
						else if (ModeCaption == 250)
						{
							AddKaiwa(LT("いままでありがとうございました。/今後はバンドや楽曲提供などでお役に立てれば嬉しいです。"), 0, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
							KaiwaNextAction = 10;
						}
						else if (ModeCaption == 251)
						{
							// Caption 251 charges LiveHiyou_ through Calcu with mode 3. It then
							// starts scene 8 and moves to mode 83 when
							// ZyuminService[ArtistIndex][0] is 0, and otherwise starts the live.
							Calcu(-LiveHiyou_, 3);
							if (ZyuminService[ArtistIndex][0] == 0)
							{
								StartScene(8);
								ModeForm = 83;
								PosY = 0;
							}
							else
							{
								StartLive();
							}
						}
						else if (ModeCaption == 252)
						{
							GoodsKenkyuIndex = GoodsIndex;
							GoodsKenkyuNow = 1;
							GoodsKenkyuMax = 20;
							AddMessage(LT("<0>の開発開始", GoodsName[GoodsIndex]), -2);
							ModeForm = 0;
						}
						else if (ModeCaption == 253)
						{
							// Caption 253 completes the move and resets the mode and time of every
							// artist with ArtistHuman of 0 or more. One of them, picked at random,
							// gets a speech bubble.
							Calcu(-HikkosiHiyou[HikkosiIndex], 6);
							KaishaOffice = HikkosiIndex;
							CallHikkosi(KaishaOffice, 0);
							SoundPlay(1, 1);
							TListMax = 0;
							for (t = 0; t < ArtistMax; t++)
							{
								if (ArtistHuman[t] >= 0)
								{
									HumanMode[ArtistHuman[t]] = 0;
									HumanTime[ArtistHuman[t]] = 0;
									TList[TListMax++] = ArtistHuman[t];
								}
							}
							if (TListMax > 0)
							{
								a = TList[Rndm(TListMax)];
								CallFuki(0, 65, 50, 0, HumanObjec[a]);
							}
							T_S = string.Empty;
							if (KaishaOffice == 1)
							{
								T_S += LT("中堅事務所への引っ越しが|完了しました!!/雇える歌手の数や|レッスンの数が増えました!!");
							}
							else if (KaishaOffice == 2)
							{
								T_S += LT("高級事務所への引っ越しが|完了しました!!/レコード会社の数や|レッスンの数が増えました!!");
							}
							else
							{
								T_S += LT("完了しました!!");
							}
							AddKaiwa(T_S, 0, 0, 14, 3);
							EventGraphic = 0;
							EventStringCenter = -1;
							EventGChange(2, EventGraphic);
							EventModoriForm = 0;
							ModeForm = 25;
						}
						else if (ModeCaption == 254)
						{
							// Caption 254 totals CallLessonKousin over the lessons with
							// LessonKeiyaku 1. It is charged only once TimeDay reaches 48, when
							// TimeDay / 48 + 1 exceeds 1.
							b = 0;
							a = 0;
							for (t = 0; t < LessonMax; t++)
							{
								if (LessonKeiyaku[t] == 1)
								{
									b++;
									a += CallLessonKousin(t);
								}
							}
							if (TimeDay / 48 + 1 > 1)
							{
								Calcu(-a, 0);
							}
							T_S = LT("レッスンの更新が完了しました。/このレッスンで一年間がんばっていきましょう!!");
							if (TimeDay / 48 + 1 == 1)
							{
								// Before that point the message names the month TimeDay / 4 % 12 +
								// 1: TimeDay 20 gives 5 % 12 + 1 = 6.
								T_S += LT("/なお来年からはレッスンの更新料がかかりますので、<0>月までに資金を貯めておくようにしましょう!!", TimeDay / 4 % 12 + 1);
							}
							AddKaiwa(T_S, 0);
						}
						else if (ModeCaption == 255)
						{
							// Caption 255 releases the old member before BandZyumin is
							// overwritten: type 0 goes to state 5 and others to 2. The newcomer is
							// set to state 4.
							Calcu(-ZyuminKeiyaku[ZyuminList[FormY + StatusY]], 5);
							if (ZyuminSyurui[BandZyumin[BandIndex]] == 0)
							{
								ZyuminEnabled[BandZyumin[BandIndex]] = 5;
							}
							else
							{
								ZyuminEnabled[BandZyumin[BandIndex]] = 2;
							}
							BandZyumin[BandIndex] = ZyuminList[FormY + StatusY];
							ZyuminEnabled[BandZyumin[BandIndex]] = 4;
							ModeForm = 51;
							LoadForm(ModeForm);
							T_S = string.Empty;
							if (ZyuminSyurui[BandZyumin[BandIndex]] == 0)
							{
								T_S += LT("また<0>に戻ってこれて嬉しいです!!頑張って演奏します。", OfficeName);
							}
							else
							{
								// Type-0 members get a fixed line, and others get one of three
								// lines chosen by Rndm(3).
								a = Rndm(3);
								if (a == 0)
								{
									T_S += LT("契約ありがとうございます。期待に応えられるよう頑張ります。");
								}
								else if (a == 1)
								{
									T_S += LT("採用ありがとうございました!!頑張って演奏します。");
								}
								else if (a == 2)
								{
									T_S += LT("<0>の所属歌手の方々を盛り上げられるよう頑張ります!!", OfficeName);
								}
							}
							AddKaiwa(T_S, ModeForm, 1, 14, 4, ZyuminName[BandZyumin[BandIndex]], ZyuminGraph[BandZyumin[BandIndex]]);
						}
						else
						{
							if (ModeCaption == 256)
							{
								// The panel calls the delegate later and this branch returns at
								// once, so KeyNext107 is not set on this path. A null name means
								// cancel, and a banned word shows a message and stops.
								PanelMode = 3;
								MainPanel panel = new MainPanel(LT("新しい芸名"), ZyuminName[ZyuminIndex], 12); panel.Show(canvas_, delegate (string name)
								{
									formMan_.DrawAllForms();
									PanelMode = 0;
									if (name == null)
									{
										return;
									}
									StreamingData banWordData = StreamingData.GetInstance();
									if (banWordData.CheckIfHaveBanWord(name))
									{
										Push("不可使用禁用词，请重试");
										return;
									}
									if (ZyuminName[ZyuminIndex] == name)
									{
										ModeForm = ModeFormBack;
									}
									else
									{
										int deg = 0;
										// The unit name is compared with the name-based form
										// before the rename and rebuilt afterwards. This keeps a
										// default unit name in step with the new name.
										if (UnitName[HumanIndex] == LT("<0>ｵｰﾙｽﾀｰｽﾞ", ZyuminName[ZyuminIndex]))
										{
											deg = 1;
										}
										ZyuminName[ZyuminIndex] = name;
										if (deg == 1)
										{
											UnitName[HumanIndex] = LT("<0>ｵｰﾙｽﾀｰｽﾞ", ZyuminName[ZyuminIndex]);
										}
										T_S = string.Empty;
										T_S = LT("<0>ですか…|いい名前ですね!!/今までのファンが少し減っちゃうかもしれませんが…これから<1>として頑張っていきます!!", ZyuminName[ZyuminIndex] + "\t" + ZyuminName[ZyuminIndex]);
										AddKaiwa(T_S, 26, 1, 14, 4, ZyuminName[ZyuminIndex], ZyuminGraph[ZyuminIndex]);
										double syogoRatio = 0.0;
										ListMax = 0;
										// The fan loss is 30% if the artist has any entry in
										// HumanCDDay above 0, and nothing otherwise.
										for (t = 0; t < HumanCDDay[HumanIndex].Length; t++)
										{
											if (HumanCDDay[HumanIndex][t] > 0)
											{
												List[ListMax++] = t;
											}
										}
										if (ListMax == 0)
										{
											syogoRatio = 0.0;
										}
										else
										{
											syogoRatio = 0.3;
										}
										// p % 4 and p / 4 cover the 4 by 2 entries, so a
										// popularity of 1000 gives a change of -300.
										for (int p = 0; p < 4 * 2; p++)
										{
											NinkiHenka[p % 4][p / 4] = -(int)(ZyuminNinki[ZyuminIndex][p % 4][p / 4] * syogoRatio);
										}
										HenkaBackForm = 3;
									}
								}); return true; }
							else if (ModeCaption == 257)
							{
								// ZyuminIndex is set from FormX / 2. A changed unit name moves to
								// mode 75, and an unchanged one returns to ModeFormBack.
								ZyuminIndex = FormX / 2;
								PanelMode = 4;
								MainPanel panel = new MainPanel(LT("新しいユニット名"), UnitName[HumanIndex], 20); panel.Show(canvas_, delegate (string name)
								{
									formMan_.DrawAllForms();
									PanelMode = 0;
									if (name == null)
									{
										return;
									}
									StreamingData banWordData = StreamingData.GetInstance();
									if (banWordData.CheckIfHaveBanWord(name))
									{
										Push("不可使用禁用词，请重试");
										return;
									}
									if (UnitName[HumanIndex] == name)
									{
										ModeForm = ModeFormBack;
									}
									else
									{
										UnitName[HumanIndex] = name;
										ModeForm = 75;
									}
								}); return true; }
						}
					}
					else if (ModeCaption == 253)
					{
						// Declining caption 253 gets its own reply, caption 51 returns to mode 0,
						// and all other cases go back to ModeFormBack.
						AddKaiwa(LT("そうですか…堅実な経営をしていて、今後も楽しみですね。/しばらくしたら再度伺うと思いますので、その際はよろしくお願いします。"), 0, 1, 14, 4, LT("ｸﾏｯｸｽ不動産"), 23);
					}
					else if (ModeCaption == 51)
					{
						ModeForm = 0;
					}
					else
					{
						ModeForm = ModeFormBack;
					}
					KeyNext107 = 1;
				}
				return true;
			}
			// Mode 16 responds to A only when FormUnload is 1. It returns to the lesson grid, and
			// the first lesson with no change shows a one-time help line through HelpTalk[8].
			if (ModeForm == 16)
			{
				if (canvas_.CheckKeyPulse(Canvas.KEY_A))
				{
					if (FormUnload == 1)
					{
						FormUnload = 0;
						ModeForm = 11;
						LoadForm(ModeForm);
						if (SceneKekka == 0 && HelpTalk[8] == 0)
						{
							HelpTalk[8] = 1;
							AddKaiwa(LT("<0>さんの能力の限界にきてしまったかもしれません…/しかし他のレッスンでは上がる可能性がありますし、オーラを使えばまだまだ伸びると思います!!", ZyuminName[ZyuminIndex]), ModeForm);
						}
					}
				}
				return true;
			}
			if (ModeForm == 17)
			{
				// Mode 17 is a two-item menu whose StatusY wraps between 0 and 1. B or left goes
				// to mode 0, and A or right records the choice in MenuZenkaiY[2].
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					StatusY--;
					if (StatusY < 0)
					{
						StatusY = 1;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					StatusY++;
					if (StatusY > 1)
					{
						StatusY = 0;
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_B) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					ModeForm = 0;
					KeyPress = 0;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					MenuZenkaiY[2] = StatusY;
					if (StatusY == 0)
					{
						// The owned-item list holds the indices with ItemHave above 0. An empty
						// list only shows a message, and otherwise mode 50 opens with its cursors
						// reset.
						ListMax = 0;
						for (t = 0; t < ItemMax; t++)
						{
							if (ItemHave[t] > 0)
							{
								List[ListMax++] = t;
							}
						}
						if (ListMax == 0)
						{
							AddKaiwa(LT("アイテムをひとつも持っていません。"), 0);
						}
						else
						{
							FormX = 0;
							FormY = 0;
							StatusX = 0;
							StatusY = 0;
							FormPageNow = 0;
							ModeForm = 50;
						}
					}
					else if (StatusY == 1)
					{
						StartGoodsForm();
					}
					ModeMenu = 0;
				}
				return true;
			}
			// Mode 18 settles a job: it pays the fee plus the bonus through Calcu with mode 1 and
			// adds the discovered amount to KaishaData.
			if (ModeForm == 18)
			{
				if (canvas_.CheckKeyPulse(Canvas.KEY_A))
				{
					if (FormUnload == 1)
					{
						FormUnload = 0;
						Calcu(SceneHousyu + SceneBonusHousyu, 1);
						// The amount is trimmed so that KaishaData stops at 99: 95 plus 10 becomes
						// 95 plus 4.
						if (KaishaData + SceneHakkenConcept > 99)
						{
							SceneHakkenConcept = 99 - KaishaData;
						}
						if (SceneHakkenConcept > 0)
						{
							KaishaData += SceneHakkenConcept;
						}
						// If any of the eight NinkiHenka entries is nonzero, mode 26 shows the fan
						// change and goes back to mode 39 afterwards.
						a = 0;
						for (t = 0; t < 8; t++)
						{
							if (NinkiHenka[t % 4][t / 4] != 0)
							{
								a = 1;
							}
						}
						if (a == 1)
						{
							FormTime = 0;
							HenkaBackForm = 39;
							ModeForm = 26;
							int index = 0;
							// The search stops before the last index, so an ArtistIndex that is
							// not found leaves index on the last element.
							for (index = 0; index < HanbaiHuman.Length - 1; index++)
							{
								if (ArtistIndex == HanbaiHuman[index])
								{
									break;
								}
							}
							if (HanbaiTime[index] == 2 && ArtistIndex == 0)
							{
								RoyalMedia1++;
							}
							else if (HanbaiTime[index] == 2 && ArtistIndex == 1)
							{
								RoyalMedia2++;
							}
						}
						else if (HelpTalk[6] == 0)
						{
							HelpTalk[6] = 1;
							AddKaiwa(LT("ファンの変化はありませんでした…/すでにこの営業で開拓できるファンは獲得してしまったようです。/今後はもっと大きな仕事をこなしてファンを開拓したいですね!!"), 39);
						}
						else
						{
							if (EigyoIndex == 15 || EigyoIndex == 16)
							{
								if (NewsTalk[18] == 0)
								{
									NewsTalk[18] = 1;
									AddEvent(21, 18, 0);
								}
							}
							ModeForm = 39;
						}
					}
				}
				return true;
			}
			return true;
		}
	}
}
