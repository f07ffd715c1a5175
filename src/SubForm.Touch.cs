/*
 * Maps packed touch codes to and from the form's state and routes touch events for the SubForm
 * screen. A touch code keeps its kind in the upper 16 bits and an index or value in the lower 16.
 * GetTouchValue and SetTouchValue mask off the low half, switch on the kind, and hand unknown
 * kinds to the base form. DrawMenu registers each row as 0x20000|row, so a later SetTouchValue of
 * that kind sets select_ and, depending on ModeForm, StatusX and StatusY. OnTouchEvent adds press
 * effects, sends component 17 to OnTouchCamera, then dispatches on ModeForm, where clicks edit
 * shared arrays and change ModeForm.
 */
using System;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.ui;
using bririlin.unity.util;
using surface;
using bririlin.unity.surface;
namespace form {
	public partial class SubForm : MyFormBase {
		/// <summary>
		/// Returns the stored value for a touch kind. Because the low 16 bits are dropped, 0x20005
		/// and 0x20000 both return select_; kind 0x10000 always reads 0, and 0x120000 reads the
		/// game form's bottom-bar flag as 1 or 0.
		/// </summary>
		public override int GetTouchValue(int type, int index) {
			type &= unchecked((int)0x0FFFF0000);
			switch(type) {
			default:
				return base.GetTouchValue(type, index);
			case 0x10000:
				return 0;
			case 0x20000:
				return select_;
			case 0xC0000:
				return MenuSubY;
			case 0xD0000:
				return YesNoX;
			case 0xE0000:
				return EventYesNo;
			case 0xF0000:
				return StatusX;
			case 0x40000:
				return scrollValue_;
			case 0x50000:
				return FormX;
			case 0x120000:
				return apdat_.frmGame_.bottomBarScrollMode_ ? 1 : 0;
			}
		}
		/// <summary>
		/// Draws a vertical menu at (tx, ty) with one 27-pixel row per entry, a highlight on row
		/// TStatusY and a cursor, and registers each row as a touch area. The drawing origin and
		/// the linear filter are saved first and restored at the end.
		/// </summary>
		public void DrawMenu(Graphics g, string[] T_Menu, int tx, int ty, int TStatusY) {
			int i;
			int rate = 130;
			int x = g.GetOriginX();
			int y = g.GetOriginY();
			g.SetOrigin(0, 0);
			bool orgFilter = canvas_.IsLinearFilterEnable();
			canvas_.SetLinearFilterEnable(false);
			Font font = g.GetFont(null);
			// MenuSubTime counts draws since SetTouchValue(0xC0000) reset it, and stops at 3.
			MenuSubTime++;
			if(MenuSubTime > 3) {
				MenuSubTime = 3;
			}
			// Rows are as wide as the widest label, at least 60 pixels, then scaled by rate; a
			// 100-pixel label gives rows 100*130/100 = 130 pixels wide.
			int Max = 60;
			for(i = 0; i < T_Menu.Length; ++i) {
				if(Max < font.StringWidth(T_Menu[i])) {
					Max = font.StringWidth(T_Menu[i]);
				}
			}
			for(i = 0; i < T_Menu.Length; ++i) {
				// The background and the touch rectangle share the same coordinates, so the hit
				// area matches the drawn row; row i starts at ty - 2 + 27*i.
				g.DrawScaledImage(imgInterface, tx + 1, ty + 20 - 22 + i * 27, Max * rate / 100, 22 * rate / 100,
				                  66, 135, 75, 22);
				GameView.AddTouch(g, 9, tx + 1, ty + 20 - 22 + i * 27, Max * rate / 100, 22 * rate / 100,
				                            0x20000 | i);
			}
			// The selected row is drawn again on top with another source region of imgInterface.
			g.DrawScaledImage(imgInterface, tx + 1, ty + 20 - 22 + 27 * TStatusY, Max * rate / 100, 22 * rate / 100,
			                  66, 113, 75, 22);
			g.SetColor(0x17, 40, 91);
			for(i = 0; i < T_Menu.Length; ++i) {
				// The offset terms add up to 7, so label i is drawn at ty + 7 + 27*i.
				g.DrawString(T_Menu[i], tx + 10, ty + 20 - 22 + 27 * i + 12 + 5 - 12 + 1 + 3);
			}
			// x_ moves the cursor right by the amount the widest label exceeds 54 pixels; since
			// Max is at least 60, x_ is at least 6.
			int x_ = 0;
			if(Max > 54) {
				x_ = Max - 54;
			}
			canvas_.SetLinearFilterEnable(orgFilter);
			// Adding KeyAnimeT/6 % 2 nudges the cursor one pixel every 6 ticks: KeyAnimeT 0-5 adds
			// 0 and 6-11 adds 1.
			g.DrawImage(imgMain, tx - 52 + 122 + x_ + KeyAnimeT / 6 % 2,ty + 20 - 22 + TStatusY * 27 + 4 + 3, 66, 0, 16,10);
			g.SetOrigin(x, y);
		}
		/// <summary>
		/// Stores a touch value by kind and mirrors GetTouchValue. Kind 0x10000 stores nothing and
		/// instead forwards a key press to the canvas as bit 1 &lt;&lt; value.
		/// </summary>
		public override void SetTouchValue(int type, int value) {
			type &= unchecked((int)0x0FFFF0000);
			switch(type) {
			default:
				base.SetTouchValue(type, value);
				break;
			case 0x10000:
				canvas_.KeyClick(1 << value);
				break;
			case 0x20000:
				select_ = value;
				// When type_ is 1, only select_ changes; otherwise the row index becomes cursor
				// coordinates according to ModeForm.
				if(type_ == 1) {
				} else {
					switch(ModeForm) {
					case 85:
					case 64:
					case 68:
						// Two-column grid: select_ 5 gives StatusX 1 and StatusY 2.
						StatusX = select_ % 2;
						StatusY = select_ / 2;
						break;
					case 84:
					case 51:
						StatusY = select_;
						break;
					case 49:
						// In mode 49, any row tap toggles StatusX between 0 and 1, whichever row
						// was tapped.
						StatusX = (StatusX + 1) % 2;
						break;
					case 75:
						if(UnitStatusFlag == 0) {
							// Wraps the row into the length of the current unit row of UnitZyumin;
							// a tap while UnitStatusFlag is set only clears the flag.
							UnitStatusX = select_ % UnitZyumin[HumanIndex].Length;
						} else {
							UnitStatusFlag = 0;
						}
						break;
					case 82:
						// Offset by one: select_ 0 gives StatusX 1, StatusY 0, and select_ 1 gives
						// StatusX 0, StatusY 1.
						StatusX = (select_ + 1) % 2;
						StatusY = (select_ + 1) / 2;
						break;
					default:
						// Keeps StatusY relative to the visible page and FormY as the scroll
						// offset; select_ 7 with scrollValue_ 3 gives StatusY 4.
						StatusY = select_ - scrollValue_;
						FormY = scrollValue_;
						break;
					}
				}
				break;
			case 0xC0000:
				// Restarts MenuSubTime so DrawMenu's counter begins again, and sets ModeForm back
				// to 0.
				MenuSubY = value;
				MenuSubTime = 0;
				ModeForm = 0;
				break;
			case 0xD0000:
				YesNoX = value;
				break;
			case 0xE0000:
				EventYesNo = value;
				break;
			case 0xF0000:
				StatusX = value;
				break;
			case 0x40000:
				scrollValue_ = value;
				// In mode 1, the scroll counts rows of two items: select_ 9 with scrollValue_ 3
				// leaves an offset of 3, giving StatusX 1 and StatusY 1, while FormY is fixed at
				// 1.
				if(ModeForm == 1) {
					FormY = 1;
					StatusX = (select_ - scrollValue_ * 2) % 2;
					StatusY = (select_ - scrollValue_ * 2) / 2;
					FormPageNow = scrollValue_;
				} else {
					StatusY = select_ - scrollValue_;
					FormY = scrollValue_;
				}
				break;
			case 0x50000:
				FormX = value;
				break;
			case 0x120000:
				// Any value other than 1 turns bottomBarScrollMode_ off.
				apdat_.frmGame_.bottomBarScrollMode_ =  value == 1;
				break;
			}
		}
		/// <summary>
		/// The first switch only adds press effects. The ModeForm branch then decides the result:
		/// true when nothing in the active mode handled the event, false for most handled cases.
		/// </summary>
		public override bool OnTouchEvent(TouchEvent e) {
			TouchComponent c = e.component;
			switch(c.id) {
			case 1:
			case 18:
				if(TouchEvent.TYPE_DOWN == e.type) {
					// On press, components 1 and 18 spawn a sliding effect that moves left for
					// value 16 and right otherwise.
					TouchEffect eff = view_.AddEffect(0, c.paintX, c.paintY, (c.paintFrame == 3) ? 2 : 3, c);
					eff.vx_ = 10f;
					if(c.value == 16) {
						eff.vx_ *= -1;
					}
				}
				break;
			case 27:
			case 28:
				if(TouchEvent.TYPE_DOWN == e.type) {
					// Components 27 and 28 get the same effect drawn 2 pixels lower, using frame 2
					// for 28 and frame 3 for 27.
					TouchEffect eff = view_.AddEffect(0, c.paintX, c.paintY + 2, (c.id == 28) ? 2 : 3, c);
					eff.vx_ = 10f;
					if(c.value == 16) {
						eff.vx_ *= -1;
					}
				}
				break;
			}
			// Component 17 is handled only by OnTouchCamera and never reaches the mode handlers.
			if(e.component.id == 17) {
				OnTouchCamera(e.type, e.component.value,e);
				return false;
			}
			if(ModeForm == 1) {
				bool result = true;
				// TOffset is the tab step to apply. A tap or drag on a tab (component 3, kind
				// 0x50000) gives its distance from FormX; arrow 18 gives -1 for value 0x10 and +1
				// otherwise.
				int TOffset = 0;
				switch(c.id) {
				case 3:
					if((c.value & unchecked((int)0x0FFFF0000)) == 0x50000) {
						if(TouchEvent.TYPE_UP == e.type || TouchEvent.TYPE_DRAG == e.type) {
							TOffset = (c.value & 0x0FFFF) - FormX;
						}
						result = false;
					}
					break;
				case 18:
					if(e.type == TouchEvent.TYPE_CLICK) {
						TouchEffect eff = view_.AddEffect(0,
								c.paintX, c.paintY, (c.value == 0x10)? 2: 3 , c);
						if(c.value == 0x10) {
							eff.vx_ = -10;
							TOffset = -1;
						} else {
							eff.vx_ = 10;
							TOffset = 1;
						}
						result = false;
					}
					break;
				}
				if(TOffset != 0) {
					// Three tabs wrap around, and adding 3 keeps the sum non-negative: FormX 0
					// with TOffset -1 gives (0-1+3)%3 = 2. Changing tabs resets the cursor, page,
					// scroll and selection.
					FormX = (FormX + TOffset + 3) % 3;
					StatusX = 0;
					StatusY = 0;
					FormPageNow = 0;
					scrollValue_ = 0;
					select_ = 0;
					// The new tab's component, found by its value 0x50000|FormX, gets a highlight
					// effect when it exists.
					TouchComponent tmp = view_.GetComponent(3, (0x50000|FormX));
					if(tmp != null) {
						view_.AddEffect(1, tmp.paintX, tmp.paintY, -1, tmp);
					}
				}
				return result;
			} else if(ModeForm == 34) {
				bool result = true;
				switch(c.id) {
				case 18:
					switch(e.type) {
					case TouchEvent.TYPE_DOWN:
						result = false;
						return false;
					case TouchEvent.TYPE_UP:
						result = false;
						return false;
					case TouchEvent.TYPE_CLICK:
						// Arrows 16 and 18 flip the lesson List[FormY+StatusY] between 0 and 1;
						// positions at or past ListMax are left alone.
						if(c.value == 16 || c.value == 18) {
							if(FormY + StatusY < ListMax) {
								LessonKeiyaku[List[FormY + StatusY]]++;
								LessonKeiyaku[List[FormY + StatusY]] %= 2;
							}
						}
						result = false;
						return false;
					default:
						break;
					}
					break;
				}
				return result;
			} else if(ModeForm == 49) {
				bool result = true;
				switch(c.id) {
				case 1:
					switch(e.type) {
					case TouchEvent.TYPE_DOWN:
						result = false;
						return false;
					case TouchEvent.TYPE_UP:
						result = false;
						return false;
					case TouchEvent.TYPE_CLICK:
						if(c.value == 16) {
							// Adding ListMax before the modulo wraps index 0 back to ListMax-1.
							GoodsIndex = (GoodsIndex - 1 + ListMax) % ListMax;
						} else if(c.value == 18) {
							GoodsIndex = (GoodsIndex + 1) % ListMax;
						}
						result = false;
						return false;
					default:
						break;
					}
					break;
				case 2:
					switch(e.type) {
					case TouchEvent.TYPE_LEAVE:
						ButtonFlag = false;
						break;
					case TouchEvent.TYPE_DOWN:
						ButtonFlag = true;
						result = false;
						return false;
					case TouchEvent.TYPE_UP:
						ButtonFlag = false;
						result = false;
						return false;
					case TouchEvent.TYPE_CLICK:
						// When GoodsEnabled is 2 or 3, slot 0 is cleared; otherwise the first slot
						// already holding these goods is cleared. Only when neither applies are
						// the goods placed in slot ItemStatusY. Both paths go to mode 65 with
						// StatusY set to ItemStatusY.
						for(int i = 0; i < ZyuminSlot[ZyuminIndex]; i++) {
							if(GoodsEnabled[List[GoodsIndex]] == 2 || GoodsEnabled[List[GoodsIndex]] == 3 || ZyuminGoods[ZyuminIndex][i] == List[GoodsIndex]) {
								GoodsInfoFlag = 0;
								GoodsInfoFlag2 = 1;
								ZyuminGoods[ZyuminIndex][i] = -1;
								scrollValue_ = 0;
								ModeForm = 65; LoadForm(ModeForm);
								StatusY = ItemStatusY;
								ButtonFlag = false;
								return true;
							}
						}
						ZyuminGoods[ZyuminIndex][ItemStatusY] = List[GoodsIndex];
						GoodsInfoFlag = 0;
						GoodsInfoFlag2 = 1;
						scrollValue_ = 0;
						ModeForm = 65; LoadForm(ModeForm);
						StatusY = ItemStatusY;
						// Equipping sets the GoodsCombiHidden entry for these goods and SyogoIndex
						// to 1 if it was 0.
						if(GoodsCombiHidden[ ZyuminGoods[ZyuminIndex][ItemStatusY] ][ SyogoIndex ] == 0)
							GoodsCombiHidden[ ZyuminGoods[ZyuminIndex][ItemStatusY] ][ SyogoIndex ] = 1;
						ButtonFlag = false;
						result = false;
						return false;
					}
					break;
				case 11:
					// The level-up row asks first, with the cost, in mode 68.
					if(e.type == TouchEvent.TYPE_CLICK) {
						SaveForm(ModeForm);
						GotoForm(ModeForm = 68);
						result = false;
					}
					break;
				}
				return result;
			} else if(ModeForm == 38) {
				bool result = true;
				switch(c.id) {
				case 2:
					switch(e.type) {
					case TouchEvent.TYPE_LEAVE:
						Button2Flag = false;
						ButtonFlag = false;
						break;
					case TouchEvent.TYPE_DOWN:
						ButtonFlag = true;
						result = false;
						return false;
					case TouchEvent.TYPE_UP:
						Button2Flag = false;
						ButtonFlag = false;
						result = false;
						return false;
					case TouchEvent.TYPE_CLICK:
						// Only page 1 copies anything; on other pages the click just returns
						// false.
						if(FormPageNow == 1) {
							ZyuminIndex = HumanZyumin[ArtistHuman[ArtistIndex]];
							HumanIndex = ZyuminHuman[ZyuminIndex];
							// Index 0 of the HumanDex arrays holds ZyuminIndex, the receiver, and
							// index 1 holds ZyuminList[StatusX], the source; the loops below read
							// and write ZyuminSyogoLevel through these two.
							HumanDexX[0] = 60;
							HumanDexY[0] = 118;
							HumanDexZyumin[0] = ZyuminIndex;
							HumanDexSmile[0] = 0;

							HumanDexX[1] = 160;
							HumanDexY[1] = 118;
							HumanDexZyumin[1] = ZyuminList[StatusX];
							HumanDexSmile[1] = 0;

							FormX = 0;
							FormTime = 0;

							// flag marks which of the source's level-6-or-higher Syogo keep their
							// full level; TList is filled here only to count them in TListMax.
							bool[] flag = new bool[SyogoEnabled.Length];
							TListMax = 0;
							for(int i = 0; i < SyogoMax; i++) {
								if(ZyuminSyogoLevel[HumanDexZyumin[1] ][i] >= 6) {
									TList[TListMax++] = i;
								}
							}
							//6以上の称号の半分を6以下確率で新人に教える
							if((TListMax/2) > 0) {
								// Each pass picks at random among qualifying Syogo not yet
								// flagged, so none is picked twice; with 5 qualifying Syogo there
								// are 2 passes.
								for (int i = 0; i < TListMax/2; ++i) {
									int pos = 0;
									int[] TList2 = new int[SyogoEnabled.Length];
									for (int j = 0; j < SyogoMax; j++) {
										if(flag[j] == false && ZyuminSyogoLevel[HumanDexZyumin[1] ][j] >= 6) {
											TList2[pos++] = j;
										}
									}
									if(pos>0)	flag[ TList2[Rndm(pos)] ] = true;
								}
							}
							//新人の称号作成
							for( int i = 0; i < SyogoMax; i++) {
								// Only Syogo above level 2 are copied. Flagged ones keep the
								// source level, and the rest get one level less, so 7 becomes 6;
								// entries at level 2 or below leave the receiver unchanged.
								if(ZyuminSyogoLevel[HumanDexZyumin[1] ][i] > 2) {
									if(flag[i] == true) {
										ZyuminSyogoLevel[HumanDexZyumin[0] ][i] = ZyuminSyogoLevel[HumanDexZyumin[1] ][i];
									} else {
										ZyuminSyogoLevel[HumanDexZyumin[0] ][i] = ZyuminSyogoLevel[HumanDexZyumin[1] ][i] - 1;
									}
								}
							}
							//人気下降
							for(int i = 0; i < 8; i++) {
								// Each of the 8 (i%4, i/4) entries becomes 70% of the source's
								// value, truncated: 95 gives 95*7/10 = 66.
								ZyuminNinki[HumanDexZyumin[0]][i % 4][i / 4] = (short)(ZyuminNinki[HumanDexZyumin[1]][i % 4][i / 4] * 7 /10);
							}

							ModeForm = 36;
							ButtonFlag = false;
						}
						result = false;
						return false;
					}
					break;
				}
				return result;
			} else if(ModeForm == 77) {
				bool result = true;
				switch(c.id) {
				case 1:
					switch(e.type) {
					case TouchEvent.TYPE_DOWN:
						if(c.value == 16) {
							// Arrow presses step FormX through ListMax entries and wrap at both
							// ends.
							FormX--;
							if(FormX < 0) {
								FormX = ListMax - 1;
							}
							result = false;
						}
						if(c.value == 18) {
							FormX++;
							FormX %= ListMax;
							result = false;
						}
						return false;
					case TouchEvent.TYPE_UP:
						result = false;
						return false;
					case TouchEvent.TYPE_CLICK:
						result = false;
						return false;
					default:
						break;
					}
					break;
				case 2:
					switch(e.type) {
					case TouchEvent.TYPE_LEAVE:
						Button2Flag = false;
						ButtonFlag = false;
						break;
					case TouchEvent.TYPE_DOWN:
						ButtonFlag = true;
						result = false;
						return false;
					case TouchEvent.TYPE_UP:
						Button2Flag = false;
						ButtonFlag = false;
						result = false;
						return false;
					case TouchEvent.TYPE_CLICK:
						if(StatusX == 1) {
							// c_ is the slot where ZyuminIndex already sits in the current unit,
							// or -1 if it is not there.
							int c_ = UnitCheck(ZyuminIndex);
							ButtonFlag_ = true;
							// Tapping the slot that already holds this member clears it. A member
							// found in another slot moves to UnitStatusX; otherwise the member is
							// added at UnitStatusX.
							if(UnitZyumin[HumanIndex][UnitStatusX] == ZyuminIndex) {
								UnitZyumin[HumanIndex][c_] = -1;
							} else if(c_ > -1) {
								UnitZyumin[HumanIndex][c_] =-1;
								UnitZyumin[HumanIndex][UnitStatusX] = ZyuminIndex;
							} else {
								UnitZyumin[HumanIndex][UnitStatusX] = ZyuminIndex;
							}
							// Goes back to mode 75 with StatusY taken from FormX before FormX is
							// reset.
							ModeForm = 75;
							StatusY = FormX;
							scrollValue_ = 0;
							select_ = 0;

							ButtonFlag = false;
							FormX = 0;
							result = false;
						} else {
							// Parameter 8 below 5 opens mode 85 with the lvup flags set; otherwise
							// KaiwaFlag is set to 1.
							if(CallZyuminParaNow(ZyuminIndex, 8) < 5) {
								lvupFlag = 1;
								ModeForm = 85;
								lvupDialogFlag = 1;
							} else {
								KaiwaFlag = 1;
							}
							ButtonFlag = false;
						}
						return false;
					}
					break;
				}
				return result;
			} else if(ModeForm == 82) {
				bool result = true;
				switch(c.id) {
				case 2:
					switch(e.type) {
					case TouchEvent.TYPE_LEAVE:
						ButtonFlag = false;
						break;
					case TouchEvent.TYPE_DOWN:
						ButtonFlag = true;
						result = false;
						return false;
					case TouchEvent.TYPE_UP:
						ButtonFlag = false;
						result = false;
						return false;
					case TouchEvent.TYPE_CLICK:
						// Switches to mode 22, rebuilds its list through LiveListSet, then resets
						// the cursor.
						selectFlag = 1;
						ModeForm = 22;
						LiveListSet();
						StatusY = 0;
						StatusX = 0;
						ButtonFlag = false;
						result = false;
						return false;
					default:
						break;
					}
					break;
				}
				return result;
			} else if(ModeForm == 45) {
				bool result = true;
				switch(c.id) {
				case 2:
					switch(e.type) {
					case TouchEvent.TYPE_LEAVE:
						ButtonFlag = false;
						break;
					case TouchEvent.TYPE_DOWN:
						ButtonFlag = true;
						result = false;
						return false;
					case TouchEvent.TYPE_UP:
						ButtonFlag = false;
						result = false;
						return false;
					case TouchEvent.TYPE_CLICK:
						// The item index is page FormX times 6 rows plus StatusY, so page 2, row 3
						// gives 15.
						int goods = List[FormX * 6 + StatusY];
						if(FormX * 6 + StatusY >= ListMax) {
							ButtonFlag = false;
							result = false;
							return false;
						}
						// Ordering needs GoodsEnabled 4 and at least one ArtistHuman entry at 0 or
						// above. hatyu 0 below level 10 sets KaiwaFlag to 100+ModeForm, and too
						// little Shikin sets 101+ModeForm; when both apply, the later assignment
						// wins.
						if(GoodsEnabled[goods] == 4 && (ArtistHuman[0] >= 0 || ArtistHuman[1] >= 0)) {
							int hatyu = GoodsHatyu[goods];
							int shikin = CallGoodsSeisan(goods, hatyu);
							if(hatyu == 0 && GoodsLevel[goods] != 10) {
								selectFlag = 1;
								ButtonFlag = false;
								KaiwaFlag = 100 + ModeForm;
							}
							if(Shikin < shikin) {
								selectFlag = 1;
								ButtonFlag = false;
								KaiwaFlag = 101 + ModeForm;
							} else {
								if(hatyu > 0) {
									// With enough Shikin and a positive hatyu, the cost goes
									// through Calcu and hatyu units are added to GoodsZaiko.
									Calcu(-shikin, 4);
									GoodsZaiko[goods] = GoodsZaiko[goods] + hatyu;
								} else {
									// This early return skips the flag resets below unless the
									// level check above already cleared ButtonFlag.
									return false;
								}
							}
						} else if(ArtistHuman[0] < 0 && ArtistHuman[1] < 0) {
							// With both ArtistHuman entries negative, KaiwaFlag is set to ModeForm
							// itself.
							KaiwaFlag = ModeForm;
						}
						selectFlag = 1;
						ButtonFlag = false;
						result = false;
						return false;
					default:
						break;
					}
					break;
				}
				return result;
			}else if(ModeForm == 66) {
				bool result = true;
				switch(c.id) {
				case 2:
					switch(e.type) {
					case TouchEvent.TYPE_LEAVE:
						ButtonFlag = false;
						break;
					case TouchEvent.TYPE_DOWN:
						ButtonFlag = true;
						result = false;
						return false;
					case TouchEvent.TYPE_UP:
						ButtonFlag = false;
						result = false;
						return false;
					case TouchEvent.TYPE_CLICK:
						int goods = List[FormX * 6 + StatusY];
						if(FormX * 6 + StatusY >= ListMax) {
							ButtonFlag = false;
							result = false;
							return false;
						}
						// Uses the same ordering flow as mode 45, except that no KaiwaFlag is set
						// when both ArtistHuman entries are negative.
						if(GoodsEnabled[goods] == 4) {
							if(ArtistHuman[0] >= 0 || ArtistHuman[1] >= 0) {
								int hatyu = GoodsHatyu[goods];
								int shikin = CallGoodsSeisan(goods, hatyu);
								if(hatyu == 0 && GoodsLevel[goods] != 10) {
									selectFlag = 1;
									ButtonFlag = false;
									KaiwaFlag = 100 + ModeForm;
								}
								if(Shikin < shikin) {
									selectFlag = 1;
									ButtonFlag = false;
									KaiwaFlag = 101 + ModeForm;
								} else {
									if(hatyu > 0) {
										Calcu(-shikin, 4);
										GoodsZaiko[goods] = GoodsZaiko[goods] + hatyu;
									} else {
										return false;
									}
								}
							}
						}
						selectFlag = 1;
						ButtonFlag = false;
						result = false;
						return false;
					}
					break;
				}
				return result;
			} else if(ModeForm == 64) {
				bool result = true;
				switch(c.id) {
				case 1:
					switch(e.type) {
					case TouchEvent.TYPE_DOWN:
						if(c.value == 18) {
							FormX++;
							// Pages through ZyuminAllListMax entries six at a time; with 13
							// entries the last page is (13-1)/6 = 2, and stepping past it returns
							// to 0.
							if(FormX > (ZyuminAllListMax - 1) / 6) {
								FormX = 0;
							}
							result = false;
						}
						if(c.value == 16) {
							FormX--;
							if(FormX < 0) {
								FormX = (ZyuminAllListMax - 1) / 6;
							}
							result = false;
						}
						return false;
					case TouchEvent.TYPE_UP:
						result = false;
						return false;
					case TouchEvent.TYPE_CLICK:
						result = false;
						return false;
					default:
						break;
					}
					break;
				}
				return result;
			}
			return true;
		}
		/// <summary>
		/// A press resets the drag state. A grid drag of at least 2 on either axis sets TDragStart
		/// while touchBuildDrag_ is on. A click with no drag started sends key 0x100000 only when
		/// touchBuildDrag_ is set.
		/// </summary>
		public void OnTouchCamera(int type, int v, TouchEvent e) {
			// x_ and y_ are the touch position relative to the view centre, shifted by 120; they
			// are used only in the log output.
			int x_=e.x - view_.GetGameWidth() / 2 + 120;
			int y_=e.y - view_.GetGameHeight() / 2 + 120;
			float dx=e.dx;
			float dy=e.dy;
			switch(type) {
			case TouchEvent.TYPE_DOWN:
				TDragOn=0;
				TDragStart=0;
				LogD("TYPE_DOWN "+x_+","+y_);
				// A new press clears the recorded points and camera speed so an earlier gesture
				// doesn't carry over.
				touchCameraPoint_.RemoveAllElements();
				touchCameraSpeed_.Set(0, 0, 0);
				touchDragCamera_ = true;
				touchBuildDrag_ = false;
				break;
			case TouchEvent.TYPE_GRID_DRAG:
				LogD("TYPE_GRID_DRAG "+x_+","+y_+" "+dx+","+dy);
				if(touchBuildDrag_) {
					if(dx>=2 || dx<=-2 || dy >= 2 || dy <=-2) {
						TDragStart=1;
					}
				}
				break;
			case TouchEvent.TYPE_CLICK:
				LogD("TYPE_CLICK "+x_+","+y_+" "+touchCameraPoint_.Size()+" dx="+dx+","+dy);
				if(TDragStart==0) {
					if(touchBuildDrag_) {
						canvas_.KeyClick(0x100000);
					}
				}
				break;
			case TouchEvent.TYPE_UP:
				LogD("TYPE_UP "+x_+","+y_+"    "+touchCameraPoint_.Size() +"  dx="+dx+","+dy);
				touchBuildDrag_ = false;
				TDragStart=0;
				break;
			case TouchEvent.TYPE_PINCH:
				LogD("TYPE_PINCH "+x_+","+y_);
				break;
			}
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		/// <summary>
		/// Returns the first slot of unit UnitZyumin[HumanIndex] that holds num, or -1 when num is
		/// -1 or not found.
		/// </summary>
		private int UnitCheck(int num) {
			if(num == -1) return -1;
			for(int i=0; i<UnitZyumin[HumanIndex].Length; i++) {
				if(UnitZyumin[HumanIndex][i] == num) {
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// Returns the slot when num is first found in the HumanIndex unit, -2 when it is first
		/// found in another unit, and -1 when num is -1 or in no unit.
		/// </summary>
		private int UnitCheck_(int num) {
			if(num == -1) return -1;
			for(int i=0; i<UnitZyumin.Length; i++) {
				for(int j=0; j<UnitZyumin[i].Length; j++) {
					if(UnitZyumin[i][j] == num) {
						if(i==HumanIndex)	return j;
						return -2;
					}
				}
			}
			return -1;
		}
		/// <summary>
		/// Tests each bonus of live LiveIndex that is not yet cleared, records a clear value and
		/// ZyuminIndex for each one met, and returns the number newly met. BeforeClearYear receives
		/// a copy of the clear values taken before any change.
		/// </summary>
		private int BonusCheck() {
			int flag = 0;
			LiveBonusClearYear[LiveIndex].CopyTo(BeforeClearYear,0);
			for(int i=0; i<LiveBonus[LiveIndex].Length; i++) {
				// A nonzero entry means the bonus is already cleared, so it is never retested or
				// overwritten.
				if(LiveBonusClearYear[LiveIndex][i] != 0)	continue;
				bool temp = false;
				switch(LiveBonusType[LiveIndex][i]) {
				case 0: {
						// Type 0 is met when any equipped goods has the bonus string as its name
						// and GoodsLive of at least Val1; empty slots (-1) are skipped.
						for(int j=0; j<ZyuminSlot[ZyuminIndex]; j++) {
							if(ZyuminGoods[ZyuminIndex][j] == -1)	continue;
							if(GoodsName[ ZyuminGoods[ZyuminIndex][j] ] == LiveBonusStr[LiveIndex][i] && LiveBonusVal1[LiveIndex][i] <= GoodsLive[ ZyuminGoods[ZyuminIndex][j] ]) {
								temp = true;
							}
						}
					}
					break;
				case 1: {
						int int_ = 0;
						for(int j=0; j<UnitZyumin[HumanIndex].Length; j++) {
							if(UnitZyumin[HumanIndex][j] != -1) {
								int_ ++;
							}
						}
						// Type 1 compares Val1 with the filled unit slots plus one, so two filled
						// slots meet Val1 3; it also needs LiveInHumanMax of at least Val2.
						if(LiveBonusVal1[LiveIndex][i] == int_ + 1 &&
						   LiveBonusVal2[LiveIndex][i] <= LiveInHumanMax) {
							temp = true;
						}
					}
					break;
				case 2: {
						// Type 2 needs LiveManzoku of at least Val1 and, for a non-empty string, a
						// Syogo name match read at index current level minus one.
						if(LiveBonusVal1[LiveIndex][i] <= LiveManzoku) {
							if(LiveBonusStr[LiveIndex][i] != "" &&
							   (SyogoName[ZyuminSyogoIndex[ZyuminIndex] ][ZyuminSyogoLevel[ZyuminIndex][ ZyuminSyogoIndex[ZyuminIndex] ]-1]) == LiveBonusStr[LiveIndex][i]) {
								temp = true;
							} else if(LiveBonusStr[LiveIndex][i] == "") {
								temp = true;
							}
						}
					}
					break;
				case 3: {
						// Type 3 with Val1 -1 needs only LiveInHumanMax to reach LiveSyuyoMax;
						// otherwise ZyuminSyozokuMonth must also be at most Val1.
						if(LiveBonusVal1[LiveIndex][i] != -1) {
							if(LiveBonusVal1[LiveIndex][i] >= ZyuminSyozokuMonth[ZyuminIndex] &&
							   LiveInHumanMax >= LiveSyuyoMax[LiveIndex] ) {
								temp = true;
							}
						} else {
							if(LiveInHumanMax >= LiveSyuyoMax[LiveIndex] ) {
								temp = true;
							}
						}
					}
					break;
				case 4: {
						// Type 4 checks the result of ticket plus goods sales minus LiveHiyou_:
						// 500 + 300 - 600 = 200 meets any Val1 up to 200.
						int int_ = 0 - LiveHiyou_ + LiveTicketSales + LiveGoodsSales;
						if(LiveBonusVal1[LiveIndex][i] <= int_) {
							temp = true;
						}
					}
					break;
				case 5: {
						if(LiveInHumanMax >= LiveSyuyoMax[LiveIndex] &&
						   (SyogoName[ZyuminSyogoIndex[ZyuminIndex] ][ZyuminSyogoLevel[ZyuminIndex][ ZyuminSyogoIndex[ZyuminIndex] ]-1]) == LiveBonusStr[LiveIndex][i]) {
							temp = true;
						}
					}
					break;
				}
				if(temp) {
					// For a non-negative TimeDay the stored value is at least 1, so a cleared
					// entry never reads as 0.
					LiveBonusClearYear[LiveIndex][i] = TimeDay / 48 + 1;
					LiveBonusClearHuman[LiveIndex][i] = ZyuminIndex;
					flag++;
				}
			}
			return flag;
		}

		// Cost (万円) of ordering TNum of goods TGoods: half their base profit per piece,
		// rounded up.
		public static int CallGoodsSeisan(int TGoods, int TNum) {
			return (GoodsRiekiDefa[TGoods] * TNum + 1) / 2;
		}
	}
}
