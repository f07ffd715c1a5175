/*
 * Reads key input for the debug and inspection screens selected by MyFormBase.ModeForm values 96
 * to 99, moving cursors with wrap-around and, on A, applying debug actions or switching mode. Mode
 * 99 is a two-page debug menu (DebugFormY 0 or 1). Up/down pick a row, left/right cycle that row's
 * value, and A carries out the row, often queuing events through AddEvent and returning to
 * DebugBackForm. Rows 11 and 12 fill List or ZyuminList and enter modes 97 or 96, whose browsing
 * is handled by the earlier branches of this same method, and row 10 fills ZyuminList before
 * entering mode 43. All state lives in static MyFormBase fields plus fukiIndex_, and the method
 * returns true on every path.
 */
using bririlin.unity.ui;
using System.Collections.Generic;

namespace form
{
	public partial class SubForm : MyFormBase
	{

		/// <summary>
		/// Only one ModeForm branch runs per call. Inside modes 98 and 99 the if blocks run in
		/// sequence, so a row changed by up/down is already in effect when left/right and A are
		/// tested in the same call.
		/// </summary>
		public bool Update6()
		{
			// FormY is not bounded here, while FormX wraps over the ZyuminListMax entries that row
			// 10 or row 12 of mode 99 put into ZyuminList.
			if (MyFormBase.ModeForm == 96)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					MyFormBase.FormY--;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					MyFormBase.FormY++;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					// With 5 entries, FormX 4 moves right to (4+1)%5 = 0.
					MyFormBase.FormX = (MyFormBase.FormX + 1) % MyFormBase.ZyuminListMax;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					// Adding ZyuminListMax before the modulo keeps the result non-negative: with 5
					// entries, FormX 0 moves left to (0-1+5)%5 = 4.
					MyFormBase.FormX = (MyFormBase.FormX - 1 + MyFormBase.ZyuminListMax) % MyFormBase.ZyuminListMax;
				}
			}
			else if (MyFormBase.ModeForm == 97)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					MyFormBase.StatusX++;
					// StatusX stays in 0..ListMax-1 over the List built by row 11 of mode 99; with
					// ListMax 3, StatusX 2 moves right to 0.
					if (MyFormBase.StatusX > (sbyte)(MyFormBase.ListMax - 1))
					{
						MyFormBase.StatusX = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					MyFormBase.StatusX--;
					if (MyFormBase.StatusX < 0)
					{
						// With ListMax 3, StatusX 0 moves left to the last entry, 2.
						MyFormBase.StatusX = (sbyte)(MyFormBase.ListMax - 1);
					}
				}
			}
			else if (MyFormBase.ModeForm == 98)
			{
				// Mode 98 has six rows, 0 to 5, that wrap at both ends. Rows 0 to 3 cycle a value
				// in either direction, and rows 4 and 5 toggle a flag.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					MyFormBase.DebugStatusY--;
					if (MyFormBase.DebugStatusY < 0)
					{
						MyFormBase.DebugStatusY = 5;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					MyFormBase.DebugStatusY++;
					if (MyFormBase.DebugStatusY > 5)
					{
						MyFormBase.DebugStatusY = 0;
					}
				}
				if (MyFormBase.DebugStatusY == 0)
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{
						MyFormBase.DebugGraphIndex++;
						// DebugGraphIndex covers 0..DDHumanMax-1.
						if (MyFormBase.DebugGraphIndex >= MyFormBase.DDHumanMax)
						{
							MyFormBase.DebugGraphIndex = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{
						MyFormBase.DebugGraphIndex--;
						if (MyFormBase.DebugGraphIndex < 0)
						{
							MyFormBase.DebugGraphIndex = MyFormBase.DDHumanMax - 1;
						}
					}
				}
				if (MyFormBase.DebugStatusY == 1)
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{
						MyFormBase.DebugHumanSmile++;
						// DebugHumanSmile takes five values, 0 to 4.
						if (MyFormBase.DebugHumanSmile >= 5)
						{
							MyFormBase.DebugHumanSmile = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{
						MyFormBase.DebugHumanSmile--;
						if (MyFormBase.DebugHumanSmile < 0)
						{
							MyFormBase.DebugHumanSmile = 4;
						}
					}
				}
				if (MyFormBase.DebugStatusY == 2)
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{
						MyFormBase.DebugHumanMask++;
						// DebugHumanMask takes two values, 0 and 1.
						if (MyFormBase.DebugHumanMask >= 2)
						{
							MyFormBase.DebugHumanMask = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{
						MyFormBase.DebugHumanMask--;
						if (MyFormBase.DebugHumanMask < 0)
						{
							MyFormBase.DebugHumanMask = 1;
						}
					}
				}
				if (MyFormBase.DebugStatusY == 3)
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{
						MyFormBase.DebugHumanDirec++;
						// DebugHumanDirec takes four values, 0 to 3.
						if (MyFormBase.DebugHumanDirec >= 4)
						{
							MyFormBase.DebugHumanDirec = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{
						MyFormBase.DebugHumanDirec--;
						if (MyFormBase.DebugHumanDirec < 0)
						{
							MyFormBase.DebugHumanDirec = 3;
						}
					}
				}
				// With only two values, stepping up or down gives the same result, so either key
				// toggles. The || stops after a right key, so left is not read in that case.
				if (MyFormBase.DebugStatusY == 4 && (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)))
				{
					MyFormBase.DebugVisKage++;
					if (MyFormBase.DebugVisKage >= 2)
					{
						MyFormBase.DebugVisKage = 0;
					}
				}
				if (MyFormBase.DebugStatusY == 5 && (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)))
				{
					MyFormBase.DebugVisNumber++;
					if (MyFormBase.DebugVisNumber >= 2)
					{
						MyFormBase.DebugVisNumber = 0;
					}
				}
			}
			else if (MyFormBase.ModeForm == 99 && MyFormBase.DebugFormY != 99)
			{
				// This branch is skipped when DebugFormY is 99, and then no mode 99 input is read,
				// B included. Up from row 0 moves to row 12 of the page before. On page 0 the page
				// is clamped back to 0, so row 0 wraps to row 12 of the same page.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					MyFormBase.DebugStatusY--;
					if (MyFormBase.DebugStatusY < 0)
					{
						MyFormBase.DebugStatusY = 12;
						MyFormBase.DebugFormY--;
						if (MyFormBase.DebugFormY < 0)
						{
							MyFormBase.DebugStatusY = 12;
							MyFormBase.DebugFormY = 0;
						}
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					// Down from row 12 moves to row 0 of the next page. On page 1 the page stays
					// 1, so the rows wrap within it.
					MyFormBase.DebugStatusY++;
					if (MyFormBase.DebugStatusY > 12)
					{
						MyFormBase.DebugStatusY = 0;
						MyFormBase.DebugFormY++;
						if (MyFormBase.DebugFormY > 1)
						{
							MyFormBase.DebugFormY = 1;
						}
					}
				}
				if (MyFormBase.DebugFormY == 0)
				{
					// Rows 1 and 2 toggle DM_On[0] and DM_On[1] between 0 and 1, using index
					// DebugStatusY-1.
					if (MyFormBase.DebugStatusY >= 1 && MyFormBase.DebugStatusY <= 2 && (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)))
					{
						MyFormBase.DM_On[MyFormBase.DebugStatusY - 1]++;
						if (MyFormBase.DM_On[MyFormBase.DebugStatusY - 1] > 1)
						{
							MyFormBase.DM_On[MyFormBase.DebugStatusY - 1] = 0;
						}
					}
					// Row 3 cycles DM_On[3] over 0..DDBGM, where 0 selects silence and n plays BGM
					// track n-1 when A is pressed.
					if (MyFormBase.DebugStatusY == 3)
					{
						if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
						{
							MyFormBase.DM_On[MyFormBase.DebugStatusY]++;
							if (MyFormBase.DM_On[MyFormBase.DebugStatusY] > MyFormBase.DDBGM)
							{
								MyFormBase.DM_On[MyFormBase.DebugStatusY] = 0;
							}
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
						{
							MyFormBase.DM_On[MyFormBase.DebugStatusY]--;
							if (MyFormBase.DM_On[MyFormBase.DebugStatusY] < 0)
							{
								MyFormBase.DM_On[MyFormBase.DebugStatusY] = MyFormBase.DDBGM;
							}
						}
					}
					// Row 4 cycles DM_On[4] over 0..DDSE in the same way for sound effects.
					if (MyFormBase.DebugStatusY == 4)
					{
						if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
						{
							MyFormBase.DM_On[MyFormBase.DebugStatusY]++;
							if (MyFormBase.DM_On[MyFormBase.DebugStatusY] > MyFormBase.DDSE)
							{
								MyFormBase.DM_On[MyFormBase.DebugStatusY] = 0;
							}
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
						{
							MyFormBase.DM_On[MyFormBase.DebugStatusY]--;
							if (MyFormBase.DM_On[MyFormBase.DebugStatusY] < 0)
							{
								MyFormBase.DM_On[MyFormBase.DebugStatusY] = MyFormBase.DDSE;
							}
						}
					}
					if (MyFormBase.DebugStatusY == 5)
					{
						// Row 5 picks which of the A actions below runs, with DebugZougakuX
						// covering 0..24.
						int zougakuCount = 25;
						if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
						{
							MyFormBase.DebugZougakuX++;
							if (MyFormBase.DebugZougakuX > zougakuCount - 1)
							{
								MyFormBase.DebugZougakuX = 0;
							}
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
						{
							MyFormBase.DebugZougakuX--;
							if (MyFormBase.DebugZougakuX < 0)
							{
								MyFormBase.DebugZougakuX = zougakuCount - 1;
							}
						}
					}
					// Row 9 picks a position 0..EigyoMax-1, which A maps through EigyoPointIndex.
					if (MyFormBase.DebugStatusY == 9)
					{
						if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
						{
							MyFormBase.DebugAddEigyoPoint++;
							if (MyFormBase.DebugAddEigyoPoint > MyFormBase.EigyoMax - 1)
							{
								MyFormBase.DebugAddEigyoPoint = 0;
							}
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
						{
							MyFormBase.DebugAddEigyoPoint--;
							if (MyFormBase.DebugAddEigyoPoint < 0)
							{
								MyFormBase.DebugAddEigyoPoint = MyFormBase.EigyoMax - 1;
							}
						}
					}
					if (MyFormBase.DebugStatusY == 6)
					{
						// Row 6 picks DebugEventX in 0..16 for the event display test run by A.
						int eventCount = 17;
						if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
						{
							MyFormBase.DebugEventX++;
							if (MyFormBase.DebugEventX > eventCount - 1)
							{
								MyFormBase.DebugEventX = 0;
							}
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
						{
							MyFormBase.DebugEventX--;
							if (MyFormBase.DebugEventX < 0)
							{
								MyFormBase.DebugEventX = eventCount - 1;
							}
						}
					}
					// A is read with CheckKeyPulse, while the cursor keys use CheckKeyRepeat.
					if (canvas_.CheckKeyPulse(Canvas.KEY_A))
					{
						if (MyFormBase.DebugStatusY == 3)
						{
							// A muted BGM channel is raised to volume 3 so the choice can be
							// heard, but choice 0 forces volume 0. For example, DM_On[3] = 2 sets
							// SoundBGM to 1 and plays track 1 on channel 0, while DM_On[3] = 0
							// passes -1.
							if (MyFormBase.SoundVolume[0] == 0)
							{
								MyFormBase.SoundVolume[0] = 3;
							}
							if (MyFormBase.DM_On[MyFormBase.DebugStatusY] == 0)
							{
								MyFormBase.SoundVolume[0] = 0;
							}
							MyFormBase.SoundBGM = MyFormBase.DM_On[MyFormBase.DebugStatusY] - 1;
							SoundPlay(0, MyFormBase.DM_On[MyFormBase.DebugStatusY] - 1);
						}
						if (MyFormBase.DebugStatusY == 4)
						{
							// This is the same rule for channel 1, which is raised to volume 4 and
							// plays effect DM_On[4]-1.
							if (MyFormBase.SoundVolume[1] == 0)
							{
								MyFormBase.SoundVolume[1] = 4;
							}
							if (MyFormBase.DM_On[4] == 0)
							{
								MyFormBase.SoundVolume[1] = 0;
							}
							SoundPlay(1, MyFormBase.DM_On[4] - 1);
						}
						if (MyFormBase.DebugStatusY == 5)
						{
							if (MyFormBase.DebugZougakuX == 0)
							{
								// Action 0 adds 1,000,000 to Shikin each time A is pressed.
								MyFormBase.Shikin += 1000000;
							}
							else if (MyFormBase.DebugZougakuX >= 1 && MyFormBase.DebugZougakuX <= 3)
							{
								// Actions 1 to 3 queue event 9 with argument 0, 1 or 2.
								MyFormBase.AddEvent(9, MyFormBase.DebugZougakuX - 1, 0);
							}
							else if (MyFormBase.DebugZougakuX == 4)
							{
								for (int i = 0; i < MyFormBase.RecordMax; i++)
								{
									MyFormBase.RecordEnabled[i] = 3;
								}
							}
							else if (MyFormBase.DebugZougakuX == 5)
							{
								for (int j = 0; j < MyFormBase.LiveMax; j++)
								{
									MyFormBase.LiveEnabled[j] = 3;
								}
							}
							else if (MyFormBase.DebugZougakuX == 6)
							{
								// Only non-negative ArtistHuman entries are used as human indices.
								// For each of those humans, every HumanEigyoMax slot that is not
								// negative is set to 5, so negative slots stay as they are.
								for (int k = 0; k < MyFormBase.ArtistHuman.Length; k++)
								{
									if (MyFormBase.ArtistHuman[k] >= 0)
									{
										for (int l = 0; l < MyFormBase.EigyoMax; l++)
										{
											if (MyFormBase.HumanEigyoMax[MyFormBase.ArtistHuman[k]][l] >= 0)
											{
												MyFormBase.HumanEigyoMax[MyFormBase.ArtistHuman[k]][l] = 5;
											}
										}
									}
								}
							}
							else if (MyFormBase.DebugZougakuX == 7)
							{
								MyFormBase.KaishaData = 99;
							}
							else if (MyFormBase.DebugZougakuX == 8)
							{
								for (int m = 0; m < MyFormBase.SendenMax; m++)
								{
									MyFormBase.SendenEnabled[m] = 3;
								}
							}
							else if (MyFormBase.DebugZougakuX == 9)
							{
								// This loop is bounded by ArtistMax rather than ArtistHuman.Length
								// and queues event 7 once for each non-negative entry.
								for (int n = 0; n < MyFormBase.ArtistMax; n++)
								{
									if (MyFormBase.ArtistHuman[n] >= 0)
									{
										MyFormBase.AddEvent(7, MyFormBase.ArtistHuman[n], 0);
									}
								}
							}
							else if (MyFormBase.DebugZougakuX == 10)
							{
								MyFormBase.AddEvent(4, 0, 0);
							}
							else if (MyFormBase.DebugZougakuX == 11)
							{
								for (int themaIndex = 0; themaIndex < MyFormBase.ThemaMax; themaIndex++)
								{
									// Action 11 raises only the themes at level 0 to level 1,
									// while action 12 sets every theme to 50.
									if (MyFormBase.ThemaLevel[themaIndex] == 0)
									{
										MyFormBase.ThemaLevel[themaIndex] = 1;
									}
								}
							}
							else if (MyFormBase.DebugZougakuX == 12)
							{
								for (int themaIndex = 0; themaIndex < MyFormBase.ThemaMax; themaIndex++)
								{
									MyFormBase.ThemaLevel[themaIndex] = 50;
								}
							}
							else if (MyFormBase.DebugZougakuX == 13)
							{
								MyFormBase.AddEvent(10, 0, 0);
							}
							else if (MyFormBase.DebugZougakuX == 14)
							{
								for (int goodsIndex = 0; goodsIndex < MyFormBase.GoodsMax; goodsIndex++)
								{
									MyFormBase.GoodsEnabled[goodsIndex] = 4;
								}
							}
							else if (MyFormBase.DebugZougakuX == 15)
							{
								MyFormBase.AddEvent(12, 0, 0);
							}
							else if (MyFormBase.DebugZougakuX == 16)
							{
								MyFormBase.AddEvent(15, 0, 0);
							}
							else if (MyFormBase.DebugZougakuX == 17)
							{
								// Action 17 promotes each SyogoEnabled entry of 1 to 2. It then
								// logs each syogo's point and SyogoName[...][5], followed by every
								// other syogo that SyogoNewSyogoP marks with 1 at that other
								// syogo's SyogoPointIndex.
								for (int syogoIndex = 0; syogoIndex < MyFormBase.SyogoMax; syogoIndex++)
								{
									if (MyFormBase.SyogoEnabled[syogoIndex] == 1)
									{
										MyFormBase.SyogoEnabled[syogoIndex] = 2;
									}
								}
								for (int syogo = 0; syogo < MyFormBase.SyogoMax; syogo++)
								{
									MyFormBase.LogD(MyFormBase.LT("<0>は、", MyFormBase.SyogoPoint[syogo] + "\t" + MyFormBase.SyogoName[syogo][5]));
									for (int other = 0; other < MyFormBase.SyogoMax; other++)
									{
										if (MyFormBase.SyogoNewSyogoP[syogo][MyFormBase.SyogoPointIndex[other]] == 1)
										{
											MyFormBase.LogD(MyFormBase.LT("\t<0>必要", MyFormBase.SyogoPoint[other] + "\t" + MyFormBase.SyogoName[other][5]));
										}
									}
								}
							}
							else if (MyFormBase.DebugZougakuX == 18)
							{
								// For each enabled record that at least one enabled human has as
								// HumanRecord, event 16 is queued once, however many members there
								// are.
								for (int record = 0; record < MyFormBase.RecordMax; record++)
								{
									if (MyFormBase.RecordEnabled[record] > 0)
									{
										int memberCount = 0;
										for (int human = 0; human < MyFormBase.HumanMax; human++)
										{
											if (MyFormBase.HumanEnabled[human] > 0 && MyFormBase.HumanRecord[human] == record)
											{
												memberCount++;
											}
										}
										if (memberCount > 0)
										{
											MyFormBase.AddEvent(16, record, 0);
										}
									}
								}
							}
							else if (MyFormBase.DebugZougakuX == 19)
							{
								// Event 16 for record RecordPointIndex[10] is queued once per
								// enabled human, so 3 enabled humans give three identical events,
								// and none are queued when KaishaOffice is negative.
								if (MyFormBase.KaishaOffice >= 0)
								{
									for (int human = 0; human < MyFormBase.HumanMax; human++)
									{
										if (MyFormBase.HumanEnabled[human] > 0)
										{
											MyFormBase.AddEvent(16, MyFormBase.RecordPointIndex[10], 0);
										}
									}
								}
							}
							else if (MyFormBase.DebugZougakuX == 20)
							{
								for (int bosyuIndex = 0; bosyuIndex < MyFormBase.BosyuMax; bosyuIndex++)
								{
									MyFormBase.BosyuEnabled[bosyuIndex] = 3;
								}
							}
							else if (MyFormBase.DebugZougakuX == 21)
							{
								for (int syogo = 0; syogo < MyFormBase.SyogoMax; syogo++)
								{
									for (int thema = 0; thema < MyFormBase.ThemaMax; thema++)
									{
										MyFormBase.KumiSyogoThemaKako[syogo][thema] = 1;
									}
								}
							}
							else if (MyFormBase.DebugZougakuX == 22)
							{
								// Event 22 is queued for each enabled human, with that human's
								// index.
								for (int human = 0; human < MyFormBase.HumanMax; human++)
								{
									if (MyFormBase.HumanEnabled[human] > 0)
									{
										MyFormBase.AddEvent(22, human, 0);
									}
								}
							}
							else if (MyFormBase.DebugZougakuX == 23)
							{
								MyFormBase.UnitFlag = 1;
							}
						}
						// Row 6 handles only DebugEventX 0 and 1. Each plays a sound, queues a
						// two-page message, sets the event graphic and switches to mode 25 with
						// EventModoriForm 0.
						if (MyFormBase.DebugStatusY == 6)
						{
							if (MyFormBase.DebugEventX == 0)
							{
								SoundPlay(1, 1);
								MyFormBase.AddKaiwa(MyFormBase.LT("喜びイベントの表示テストです!!/２ページ目"), 0, 0, 14, 3);
								MyFormBase.EventGraphic = 0;
								MyFormBase.EventGChange(2, MyFormBase.EventGraphic);
								MyFormBase.EventModoriForm = 0;
								MyFormBase.ModeForm = 25;
							}
							else if (MyFormBase.DebugEventX == 1)
							{
								SoundPlay(1, 2);
								MyFormBase.AddKaiwa(MyFormBase.LT("悲しみイベントの表示テストです…/２ページ目"), 0, 0, 14, 3);
								MyFormBase.EventGraphic = 1;
								MyFormBase.EventGChange(2, MyFormBase.EventGraphic);
								MyFormBase.EventModoriForm = 0;
								MyFormBase.ModeForm = 25;
							}
						}
						// Row 7 opens mode 98 at its first row and returns at once, so none of the
						// later row checks run.
						if (MyFormBase.DebugStatusY == 7)
						{
							MyFormBase.DebugStatusY = 0;
							MyFormBase.ModeForm = 98;
							return true;
						}
						if (MyFormBase.DebugStatusY == 8)
						{
							// CallHumanFireOn is called for every index up to HumanMax, whether or
							// not that human is enabled.
							for (int human = 0; human < MyFormBase.HumanMax; human++)
							{
								CallHumanFireOn(human, 4);
							}
						}
						if (MyFormBase.DebugStatusY == 9)
						{
							// The event-5 argument is the EigyoPointIndex entry chosen on row 9,
							// applied to the current HumanIndex.
							MyFormBase.AddEvent(5, MyFormBase.HumanIndex, MyFormBase.EigyoPointIndex[MyFormBase.DebugAddEigyoPoint]);
						}
						if (MyFormBase.DebugStatusY == 10)
						{
							// Row 10 lists every zyumin index 0..ZyuminMax-1 and resets all
							// cursors before entering mode 43.
							MyFormBase.ZyuminListMax = 0;
							for (int zyumin = 0; zyumin < MyFormBase.ZyuminMax; zyumin++)
							{
								MyFormBase.ZyuminList[MyFormBase.ZyuminListMax++] = zyumin;
							}
							MyFormBase.StatusX = 0;
							MyFormBase.StatusY = 0;
							MyFormBase.FormX = 0;
							MyFormBase.FormY = 0;
							MyFormBase.ModeForm = 43;
						}
						if (MyFormBase.DebugStatusY == 11)
						{
							MyFormBase.StatusX = 0;
							MyFormBase.StatusY = 0;
							MyFormBase.FormX = 0;
							MyFormBase.FormY = 0;
							// Row 11 fills List with 0..EigyoMax-1, which mode 97 then cycles
							// StatusX over.
							MyFormBase.ListMax = 0;
							for (int eigyo = 0; eigyo < MyFormBase.EigyoMax; eigyo++)
							{
								MyFormBase.List[MyFormBase.ListMax++] = eigyo;
							}
							MyFormBase.ModeForm = 97;
						}
						if (MyFormBase.DebugStatusY == 12)
						{
							MyFormBase.StatusX = 0;
							MyFormBase.StatusY = 0;
							MyFormBase.FormX = 0;
							MyFormBase.FormY = 0;
							MyFormBase.ZyuminListMax = 0;
							// Row 12 collects the non-negative HumanZyumin values of enabled
							// humans, keeping duplicates. If none qualify, ModeForm stays 99, so
							// mode 96 is only entered with a non-empty list for its modulo.
							for (int human = 0; human < MyFormBase.HumanMax; human++)
							{
								if (MyFormBase.HumanZyumin[human] >= 0 && MyFormBase.HumanEnabled[human] > 0)
								{
									MyFormBase.ZyuminList[MyFormBase.ZyuminListMax++] = MyFormBase.HumanZyumin[human];
								}
							}
							if (MyFormBase.ZyuminListMax > 0)
							{
								MyFormBase.ModeForm = 96;
							}
						}
						// After A, rows 0, 1, 2, 5, 8 and 9 return to DebugBackForm. Rows 3 and 4
						// stay in the menu so sounds can be tried again, and rows 6, 10, 11 and 12
						// keep whatever mode they set, or stay at 99 if they set none.
						if (MyFormBase.DebugStatusY != 3 && MyFormBase.DebugStatusY != 4 && MyFormBase.DebugStatusY != 6 && MyFormBase.DebugStatusY != 7 && MyFormBase.DebugStatusY != 10 && MyFormBase.DebugStatusY != 11 && MyFormBase.DebugStatusY != 12)
						{
							MyFormBase.ModeForm = MyFormBase.DebugBackForm;
						}
					}
				}
				else if (MyFormBase.DebugFormY == 1)
				{
					// Page 1 rows use left/right as follows: row 0 picks a news index in 0..27,
					// row 1 toggles kiryokuDebug, and row 2 cycles fukiIndex_ over fukidasiText.
					int newsCount = 28;
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{
						if (MyFormBase.DebugStatusY == 0)
						{
							MyFormBase.DebugNewsX = (MyFormBase.DebugNewsX + 1) % newsCount;
						}
						else if (MyFormBase.DebugStatusY == 1)
						{
							MyFormBase.kiryokuDebug = (MyFormBase.kiryokuDebug + 1) % 2;
						}
						else if (MyFormBase.DebugStatusY == 2)
						{
							fukiIndex_ = (fukiIndex_ + 1) % MyFormBase.fukidasiText.Length;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{
						if (MyFormBase.DebugStatusY == 0)
						{
							MyFormBase.DebugNewsX = (MyFormBase.DebugNewsX - 1 + newsCount) % newsCount;
						}
						else if (MyFormBase.DebugStatusY == 1)
						{
							// Left also adds 1 modulo 2, because with two values this is the same
							// toggle as right.
							MyFormBase.kiryokuDebug = (MyFormBase.kiryokuDebug + 1) % 2;
						}
						else if (MyFormBase.DebugStatusY == 2)
						{
							// With 4 texts, fukiIndex_ 0 moves left to (0-1+4)%4 = 3.
							fukiIndex_ = (fukiIndex_ - 1 + MyFormBase.fukidasiText.Length) % MyFormBase.fukidasiText.Length;
						}
					}
					if (canvas_.CheckKeyPulse(Canvas.KEY_A))
					{
						// A on page 1 always sets ModeForm, by default to DebugBackForm. Row 0
						// queues news event 21 with DebugModeFlag set, row 3 goes to mode 200, and
						// row 4 clears every ServiceEnabled entry.
						int modeForm = MyFormBase.DebugBackForm;
						if (MyFormBase.DebugStatusY == 0)
						{
							MyFormBase.DebugModeFlag = 1;
							MyFormBase.AddEvent(21, MyFormBase.DebugNewsX, 0);
						}
						else if (MyFormBase.DebugStatusY == 3)
						{
							modeForm = 200;
						}
						else if (MyFormBase.DebugStatusY == 4)
						{
							for (int service = 0; service < MyFormBase.ServiceEnabled.Length; service++)
							{
								MyFormBase.ServiceEnabled[service] = 0;
							}
						}
						MyFormBase.ModeForm = modeForm;
					}
				}
				// B sets ModeForm to 0 from either page. It is tested after A, so if both fire in
				// one call, B decides the mode, except when row 7 has already returned.
				if (canvas_.CheckKeyPulse(Canvas.KEY_B))
				{
					MyFormBase.ModeForm = 0;
				}
			}
			return true;
		}
	}
}
