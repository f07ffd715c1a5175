/*
 * Turns touch events into camera, side-window and performer-selection state, and runs one frame of
 * the live routine. OnTouchEvent routes by MainMode: in mode 3, component 32 goes to OnTouchLive;
 * in other modes, component 17 goes to OnTouchCamera. OnTouchCamera scales screen coordinates by
 * scale_ and writes flgDrag_, dragDir_, subWndX_/subWndY_ and the touch-down fields, which
 * UpdateSubWindow and ResetDrag later read. SetScale clamps the zoom, and the width and height
 * getters recompute the cached game size from it. Dance1 takes a frame count and sets animations,
 * walking, jumps and spawned effects for each performer.
 */
using bririlin.unity.ui;
using bririlin.unity.surface;
using main;
using java.lang;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Alpha cycles every 60 ticks: it fades in over 0–19, holds at 128 over 20–29, fades out
		/// over 30–49 and is 0 for 50–59. For example, ttimer 75 gives phase 15 and alpha 128*15/20
		/// = 96.
		/// </summary>
		public static void DrawFillTouch(Graphics g, int x, int y, int wx, int wy, int ttimer)
		{
			int alpha = 128;
			if(ttimer%60<20)
			{
				alpha=128*(ttimer%60)/20;
			}
			else if(ttimer%60<30)
			{
				alpha=128;
			}
			else if(ttimer%60<50)
			{
				alpha=128*(20-(ttimer%60-30))/20;
			}
			else
			{
				alpha=0;
			}
			
			MyFormBase.LogD(alpha+" "+ttimer+" "+ttimer%50);
			g.SetRenderMode(1, alpha);
			g.FillRect(x, y, wx, wy);
			g.SetRenderMode(0, 255, 0);
		}
		
		/// <summary>
		/// Returns one shared array that every call overwrites, so read both entries before calling
		/// again.
		/// </summary>
		private int[] GetScaleRange()
		{
			getScaleRange_tmp[0] = GetScaleMin();
			getScaleRange_tmp[1] = GetScaleMax();
			return getScaleRange_tmp;
		}
		
		private int GetScaleMin()
		{
			// Views wider than 240 can zoom out only to 75 percent; smaller views can go to 60.
			if(view_.GetGameWidth() > 240)
			{
				return 75;
			}
			return 60;
		}
		
		private int GetScaleMax()
		{
			return 200;
		}
		
		/// <summary>
		/// Clamps the zoom percent and returns early if it is unchanged. Otherwise it stores the
		/// new value and calls the getters to refresh GameWidth and GameHeight. For example, on a
		/// 320-wide view, SetScale(50) becomes 75.
		/// </summary>
		private void SetScale(int scale)
		{
			int[] range = GetScaleRange();
			scale = AppData.Clamp(scale, range[0], range[1]);
			
			if(scale == scale_)
			{
				return;
			}
			
			int preWidth = GetGameWidth();
			int preHeight = GetGameHeight();
			scale_ = scale;
			GetGameWidth();
			GetGameHeight();
		}
		
		/// <summary>
		/// Converts the view width to game units at scale_ percent and caches it; view width 320 at
		/// scale 200 gives 160.
		/// </summary>
		public int GetGameWidth()
		{
			GameWidth = ( ( view_.GetGameWidth() * 100 ) / scale_ );
			return GameWidth;
		}
		
		public int GetGameHeight()
		{
			GameHeight = ( ( view_.GetGameHeight() * 100 ) / scale_ );
			return GameHeight;
		}
		
		/// <summary>
		/// Returns false for the two routed cases and true for every other event.
		/// </summary>
		public override bool OnTouchEvent(TouchEvent e)
		{
			if(MyFormBase.MainMode==3)
			{
				if(e.component.id == 32)
				{
					OnTouchLive(e.type, e.component.value, e);
					return false;
				}
			}
			else
			{
				if(e.component.id == 17)
				{
					OnTouchCamera(e.type, e.component.value, e);
					return false;
				}
			}
			return true;
		}
		
		
		public void OnTouchCamera(int type, int v, TouchEvent e)
		{
			TouchComponent component = e.component;
			
			int[] a = null;
			// Dividing by the zoom percent gives game units. Y is then shifted by half of the view
			// height above 240; a view 320 high at scale 100 subtracts 40.
			int touchX = e.x * 100 / scale_;
			int touchY = e.y * 100 / scale_ - (view_.GetGameHeight() - 240) / 2;
			float touchDx = e.dx * 100 / scale_;
			float touchDy = e.dy * 100 / scale_;
			switch(type)
			{
				case 0: // TYPE_DOWN
				{
					// DOWN stores the scaled and raw positions, clears drag flags and camera
					// speed, and arms camera dragging. The SCROLL, CLICK and UP cases read these
					// values.
					touchDownX_ = touchX;
					touchDownY_ = touchY;
					TDownX = e.x;
					TDownY = e.y;
					TDragOn = 0;
					TDragStart = 0;
					TDown = 1;
				
					touchCameraPoint_.RemoveAllElements();
					touchCameraSpeed_.Set(0, 0, 0);
					touchDragCamera_ = true;
					touchBuildDrag_ = false;
					
					buildDownX_ = e.x;
					buildDownY_ = e.y;
					
					isBuildTrack_ = false;
					buildLock_ = true;
					touchBuildDragFrame_ = 0;
					
					// Objects are tested in ObjecUpDown order, and the break makes the first hit
					// win.
					if(MyFormBase.MainMode == 0 && MyFormBase.ModeForm == 0)
					{
						// アーティストを選択
						PointerObjec = -1;
						int infoId = -1;
						for(int objectIndex = 0; objectIndex < ObjecMax; objectIndex++)
						{
							// The hit box is the object rectangle widened by 4 on the left and top
							// and by 2 on the right and bottom. Only enabled, visible objects with
							// ObjecSyurui 0 count. An object at X 100 with width 16 accepts touchX
							// from 96 to 118.
							if(ObjecEnabled[ObjecUpDown[objectIndex]] == 1 && ObjecVisible[ObjecUpDown[objectIndex]] == 1 && ObjecX[ObjecUpDown[objectIndex]] - 4 <= touchX && ObjecX[ObjecUpDown[objectIndex]] + ObjecWX[ObjecUpDown[objectIndex]] + 2 >= touchX && ObjecY[ObjecUpDown[objectIndex]] - 4 <= touchY && ObjecY[ObjecUpDown[objectIndex]] + ObjecWY[ObjecUpDown[objectIndex]] + 2 >= touchY && ObjecSyurui[ObjecUpDown[objectIndex]] == 0)
							{
								PointerObjec = ObjecUpDown[objectIndex];
								PointerTime = 60;
								TouchEffect effect = view_.AddEffect(2, ObjecX[ObjecUpDown[objectIndex]], ObjecY[ObjecUpDown[objectIndex]] + ((view_.GetGameHeight() - 240) / 2), -1, null);
								effect.arg_ = new int[]
								{
									0, 
									0, 
									ObjecUpDown[objectIndex]
								};
								break;
							}
						}
						// With no hit, infoId takes the first slot in mode 1. With a hit, it takes
						// the first mode-0 slot whose InfoList entry matches the picked artist.
						if(PointerObjec == -1)
						{
							for(int infoIndex = 0; infoIndex < InfoMax; infoIndex++)
							{
								if(InfoMode[infoIndex] == 1)
								{
									infoId = infoIndex;
									break;
								}
							}
						}
						else
						{
							for(int infoIndex = 0; infoIndex < InfoMax; infoIndex++)
							{
								if(InfoMode[infoIndex] == 0 && InfoList[infoIndex] == HumanArtist(ObjecHuman[PointerObjec]))
								{
									infoId = infoIndex;
									break;
								}
							}
						}
					}
	
					
				}
				break;
				
				case 8: // TYPE_SCROLL
				{
					// The UP case applies camera inertia only after this flag is set.
					TDragStart = 1;
					if(state_ == 0)
					{
						int xDownTimes = java.lang.JMath.Abs(touchDownX_ - touchX);
						int yDownTimes = java.lang.JMath.Abs(touchDownY_ - touchY);
						int DRAG_PX = 20;
					
						if(flgDrag_ == 0)
						{
							// Before a direction is locked, a horizontal drag starts when one step
							// exceeds 15 or the total drift passes DRAG_PX (20).
							if(java.lang.JMath.Abs(touchDx) > 15F || touchDx != 0 && xDownTimes > DRAG_PX)
							{
								DragStartHorizontal(touchDx);
								subWndX_ += (int) touchDx;
							}
						}
						else
						{
							
							// While the horizontal drag is locked, the left/right bits of dragDir_
							// follow each step: 8 for negative dx, 4 for positive. The other bits
							// (mask 3) are kept.
							if((flgDrag_ & 2) != 0)
							{
								if(touchDx < 0)
								{
									dragDir_ &= 3;
									dragDir_ |= 8;
								}
								else if(touchDx > 0)
								{
									dragDir_ &= 3;
									dragDir_ |= 4;
								}
								subWndX_ += (int) touchDx;
							}
							if(state_ == 0 && (flgDrag_ & 1) != 0)
							{
	
								if(subWndY_ + touchDy > 0 || subWndY_ + touchDy < 0)
								{
									DragStartVertical(touchDy);
								}
								
								subWndY_ += (int) touchDy;
								
								// Vertical offset stays within ±60; for example, 55 plus a step of
								// 10 ends at 60.
								if(subWndY_ < -60)
								{
									subWndY_ = -60;
								}
								else if(subWndY_ > 60)
								{
									subWndY_ = 60;
								}
							}
							else
							{
	
							}
						}
						frameWndBtn_ = 60;
					}
				
					
				}
				break;
				
				case 5: // TYPE_CLICK
				{
					MyFormBase.LogD("TYPE_CLICK " + touchX + "," + touchY + " " + touchCameraPoint_.Size() + " dx=" + touchDx + "," + touchDy + " TDragStart=" + TDragStart);
					
					// アーティストを選択
					if(touchCameraPoint_.Size() < 5 && MyFormBase.MainMode == 0 && MyFormBase.ModeForm == 0 && PointerObjec >= 0 && touchInfoChange_ == 0)
					{
						// A click selects the artist picked on DOWN only if fewer than five camera
						// points were recorded and touchInfoChange_ is 0.
						MyFormBase.CallArtist(HumanArtist(ObjecHuman[PointerObjec]));
						MyFormBase.BottomBerScroll(1, ArtistIndex);
					}
	
					
					// When the current artist's ArtistHuman is negative, artist 0 is called.
					if(MyFormBase.InfoMode[MyFormBase.InfoIndex] == 0 && MyFormBase.ArtistHuman[MyFormBase.ArtistIndex] < 0 && MyFormBase.MainMode == 0 && MyFormBase.ModeForm == 0)
					{
						MyFormBase.CallArtist(0);
					}
				}
				break;
				
				case 1: // TYPE_UP
				{
					TDragOn = 0;
					TDown = 0;
					TRoadSkip = 0;
					touchInfoChange_ = 0;
					MyFormBase.LogD("TYPE_UP " + touchX + "," + touchY + "    " + touchCameraPoint_.Size() + "  dx=" + touchDx + "," + touchDy);
					
					// 平面の上下スクロール
					if(touchCameraPoint_.Size() > 0 && touchDragCamera_ && TDragStart == 1)
					{
						// Inertia is the final step minus the first recorded camera point, placed
						// in X and Z. For example, a last dx of 12 with a first point of 4 gives
						// 8. The decimal accumulator is zeroed.
						a = (int[]) touchCameraPoint_.FirstElement();
						if(TDragStart == 1)
						{
							touchCameraSpeed_.Set((int) touchDx - a[0], 0, (int) touchDy - a[1]);
							touchCameraDecimal_.Set(0, 0, 0);
							
							
						}
					}
	
					
					TDragStart = 0;
				}
				break;
				
				case 6: // TYPE_LOST
				{
					MyFormBase.LogD("TYPE_LOST");
					// A lost touch lets UpdateSubWindow settle the side window.
					UpdateSubWindow(touchX, touchY);
				}
				break;
				
				case 12: // TYPE_MOTION
				{
				}
				break;
			}
			// samePosCount_ resets whenever a scroll step moves more than 4 from the previous
			// position; UpdateSubWindow uses it to detect a resting finger.
			if(type == 8)
			{
				if(touchX >= preDragX_ - 4 && touchX <= preDragX_ + 4 && touchY >= preDragY_ - 4 && touchY <= preDragY_ + 4)
				{
					
				}
				else
				{
					samePosCount_ = 0;
				}
				preDragX_ = touchX;
				preDragY_ = touchY;
			}
		}
		
		
		/// <summary>
		/// Only the down position is recorded; the other touch types do nothing here.
		/// </summary>
		public void OnTouchLive(int type, int v, TouchEvent e)
		{
			TouchComponent component = e.component;
			
			int touchX = (e.x * 100) / scale_;
			int touchY = ((e.y * 100) / scale_) - ((view_.GetGameHeight() - 240) / 2);
			float touchDx = (e.dx * 100) / scale_;
			float touchDy = (e.dy * 100) / scale_;
			switch(type)
			{
				case 0: // TYPE_DOWN
				{
					touchDownX_ = touchX;
					touchDownY_ = touchY;
					TDownX = e.x;
					TDownY = e.y;
				}
				break;
				
				case 8: // TYPE_SCROLL
				{
					
				}
				break;
				
				case 5: // TYPE_CLICK
				{
				}
				break;
				
				case 1: // TYPE_UP
				{
				}
				break;
				
				case 6: // TYPE_LOST
				{
				}
				break;
				
				case 12: // TYPE_MOTION
				{
				}
				break;
			}
		}

		/// <summary>
		/// Sets flag bit 2 and replaces the left/right direction bits, keeping bits 1 and 2; dx of
		/// 0 changes nothing.
		/// </summary>
		private void DragStartHorizontal(float dx)
		{
			if(dx < 0)
			{
				flgDrag_ |= 2;
				dragDir_ &= 3;
				dragDir_ |= 8;
			}
			else if(dx > 0)
			{
				flgDrag_ |= 2;
				dragDir_ &= 3;
				dragDir_ |= 4;
			}
		}

		/// <summary>
		/// Sets flag bit 1 and replaces bits 1/2 of dragDir_ (1 for negative dy, 2 for positive),
		/// keeping bits 4 and 8.
		/// </summary>
		private void DragStartVertical(float dy)
		{
			if(dy < 0)
			{
				flgDrag_ |= 1;
				dragDir_ &= 12;
				dragDir_ |= 1;
			}
			else if(dy > 0)
			{
				flgDrag_ |= 1;
				dragDir_ &= 12;
				dragDir_ |= 2;
			}

		}


		private void UpdateSubWindow(int touchX, int touchY)
		{
			if(flgDrag_ != 0)
			{
				// Once the finger has rested for more than 4 counts, the window snaps. A pull of
				// 80 or more keeps its direction; a shorter pull reverses it. subWndX_ -90 gives
				// dragDir_ 8, and -30 gives 4.
				if(samePosCount_ > 4)
				{
					if(subWndX_ < 0)
					{
						flgDrag_ |= 2;
						if(JMath.Abs(subWndX_) >= 80)
						{
							dragDir_ = 8;
						}
						else
						{
							dragDir_ = 4;
						}
					}
					else
					{
						flgDrag_ |= 2;
						if(JMath.Abs(subWndX_) >= 80)
						{
							dragDir_ = 4;
						}
						else
						{
							dragDir_ = 8;
						}
					}
				}
				// When both axes are locked, the one with the larger travel from the down point
				// wins, and the other axis's offset is zeroed.
				if((flgDrag_ & 2) != 0 && (flgDrag_ & 1) != 0)
				{
					int xDownTimes = JMath.Abs(touchDownX_ - touchX);
					int yDownTimes = JMath.Abs(touchDownY_ - touchY);
					if(xDownTimes >= yDownTimes)
					{
						subWndY_ = 0;
						flgDrag_ &= ~1;
					}
					else
					{
						subWndX_ = 0;
						flgDrag_ &= ~2;
					}
				}
				// Any horizontal offset left replaces all flags with 4 and restarts
				// subWndDragFrame_; otherwise the drag is fully reset.
				if(subWndX_ != 0)
				{
					subWndDragFrame_ = 0;
					flgDrag_ = 4;
				}
				else
				{
					ResetDrag();
				}
			}
		}

		public void ResetDrag()
		{
			subWndX_ = 0;
			subWndY_ = 0;
			flgDrag_ = 0;
			leftState_ = -1;
			rightState_ = -1;
			dragDir_ = 0;
		}	
		
		public override int GetTouchValue(int type, int index)
		{
			// Only the high 16 bits choose the value, so the low bits and index are ignored for
			// these keys.
			type = (int)(type & 0xFFFF0000);
			switch(type)
			{
				case 131072:
					return select_;
				case 1179648:
					return bottomBarScrollMode_ ? (1) : (0);
				case 1245184:
					return MyFormBase.MainSubY;
				default:
					return base.GetTouchValue(type, index);
			}
		}
		
		public override void SetTouchValue(int type, int value)
		{
			type = (int)(type & 0xFFFF0000);
			switch(type)
			{
				case 131072:
					select_ = value;
					break;
				case 1179648:
					// This key writes both StatusX and the scroll mode; only value 1 turns the
					// mode on.
					MyFormBase.StatusX = value;
					bottomBarScrollMode_ = (value == 1);
					break;
				case 1245184:
					MyFormBase.MainSubY = value;
					break;
				default:
					base.SetTouchValue(type, value);
					break;
			}
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Runs one frame for up to LiveHumanMax performers. Slot 0 is the lead, and later slots
		/// hold unit members. TTime drives walking and sign calls, while each performer's Time
		/// picks animation windows. Returns 1 if any performer is in a flashing window.
		/// </summary>
		int Dance1(int TTime)
		{
			int[] Time=new int[5];
			int j;
			int k= 0;
			int DanceType=0;
			int[] DanceArt= new int[5];
			int Artnum=1;
			int[] kId = new int[5];
			// Slots start at 1 and skip -1 entries, while kId keeps the member position. Members
			// at positions 1 and 3 fill slots 1 and 2 with kId 1 and 3.
			for(int i=1;i<5;i++)
			{
				if(UnitZyumin[MyFormBase.HumanIndex][i-1]!=-1)
				{
					DanceArt[Artnum]=(int)(CallZyuminParaNow(UnitZyumin[MyFormBase.HumanIndex][i-1],2)*0.75)+CallZyuminParaNow(UnitZyumin[MyFormBase.HumanIndex][i-1],10)/4;
					kId[Artnum]=i;
					Artnum++;
				}
			}
			for(int i=0;i<LiveHumanMax;i++)
			{
				// タイム
				int Ping = 0;
				// When heliFlag is not 0, Time keeps the 0 it had when the array was created.
				if(heliFlag==0)
				{
					Time[i]=LiveOpenTime+FormTime;
				}
				// From 404, positions 1 and 4 lag 4 frames and positions 2 and 3 lag 2, which
				// staggers the final jump.
				if(Time[i]>=404)
				{
					if(kId[i]==1||kId[i]==4)
					{
						Ping=4;
					}
					else if(kId[i]==2||kId[i]==3)
					{
						Ping=2;
					}
					else
					{
						Ping=0;
					}
				}
				Time[i]-=Ping;
				int Dancing=0;
				if(i!=0)
				{
					Dancing=DanceArt[i];
				}
				if(i==0)
				{
					Dancing=(int)(CallZyuminParaNow(MyFormBase.ZyuminIndex,2)*0.75)+CallZyuminParaNow(MyFormBase.ZyuminIndex,10)/4;
				}
				int[] Jump;
				int onpuInterval=10;
				int signCount=2;
				int jumpOnpuSpan=3;
				// Skill sets the tier. Up to 50, the jump peaks at 10 with slower effects, and
				// members lag 2 more frames. Up to 100, it peaks at 15. Above 100, it peaks at 20,
				// with effects every 8 frames and 6 sign calls.
				if(Dancing<=50)
				{
					if(i!=0)
					{
						Time[i]-=2;
					}
					onpuInterval=12;signCount=2;jumpOnpuSpan=4;
					
					Jump = new int[]{2, 4, 6, 7, 8, 9, 10, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, -1};
				}
				else if(Dancing<=100)
				{
					onpuInterval=10;signCount=4;jumpOnpuSpan=3;
					Jump=new int[]{3,6,9,11,13,14,15,15,14,13,12,11,10,8,6,4,2,0,-1};
				}
				else
				{
					onpuInterval=8;signCount=6;jumpOnpuSpan=2;
					Jump=new int[]{4,8,12,15,17,19,20,20,18,16,14,12,10,8,6,4,2,0,-1};
				}
				// 光ったりする
				if((Time[i]>=60 && Time[i]<=110)||(heliFlag==1 && (FormTime+LiveOpenTime)>=60))
				{
					MyFormBase.LiveHumanAnime[i] = 22;
					// 点滅フラグ
					if(Time[i]>=72 && Time[i]<=95)
					{
						DanceType=1;
					}
				}
	
				// '情景'歩いて移動
				if(TTime>=130 && TTime<160)
				{
					LiveHumanX_[i] -= 1;
				}
				if(TTime>=160 && TTime<220)
				{
					LiveHumanX_[i] += 1;
				}
				if(TTime>=220 && TTime<250)
				{
					LiveHumanX_[i] -= 1;
				}
				if(TTime == 260)
				{
					liveSelectCDFlag=true;
				}
				if(TTime>=260 && TTime<280)
				{
					LiveHumanX_[i] -= 1;
				}
				if(TTime>=295 && TTime<315)
				{
					LiveHumanX_[i] += 1;
				}
				if(TTime>=330 && TTime<350)
				{
					LiveHumanX_[i] += 1;
				}
				if(TTime>=365 && TTime<385)
				{
					LiveHumanX_[i] -= 1;
				}
				
				
				// A non-zero Fall freezes the displayed X while LiveHumanX_ keeps changing.
				if(Fall [i]== 0)
				{
					MyFormBase.LiveHumanX [i]= LiveHumanX_ [i];
				}

				if(TTime == 160 || TTime == 220)
				{
					if(MyFormBase.ZyuminService[MyFormBase.ArtistIndex][1] == 0)
					{
						if(TTime == 160)
						{
							MyFormBase.LiveHumanFukiIndex [0] =71;
							MyFormBase.LiveHumanFukiTime [0] = 30;
						}
						// サイン - 歩く時の人間とサイン配る人間と一緒に
						
						for(int yj112=0;yj112<2;yj112++)
						{
							// This sits inside the performer loop, so CallSign runs twice for each
							// performer on these frames.
							CallSign(yj112);
						}
					}
				}
	
				// 移動のモーション
				if((Time[i] >= 130 && Time[i] < 250))
				{
					// アニメ
					j = Time[i] - 130;
					// The walk changes frame every 10 ticks; Time 165 gives j 35 and (35/10)%4 =
					// 3, so DanceAnim[3] is used.
					if((j / 10) % 4 == 0)
					{
						LiveHumanAnime[i] = DanceAnim[0];
					}
					else if((j / 10) % 4 == 1)
					{
						LiveHumanAnime[i] = DanceAnim[1];
					}
					else if((j / 10) % 4 == 2)
					{
						LiveHumanAnime[i] = DanceAnim[2];
					}
					else
					{
						LiveHumanAnime [i]= DanceAnim [3];
					}
	
					// '情景'飛ばす音符
					if(Time[i] % onpuInterval == 0 && Fall [i]== 0)
					{
						// The lead's horizontal value is random. Positions 1–2 use base -12 and
						// positions 3–4 use base 18.
						if(i == 0)
						{
							MyFormBase.AddOnpu(LiveHumanX[i] + 4, LiveHumanY[i] - 10, -10 + 30 * Rndm(2) - 2 + Rndm(3) * 2, -30, Rndm(4), 25);
						}
						else if(kId[i] <= 2)
						{
							MyFormBase.AddOnpu(LiveHumanX[i] + 4, LiveHumanY[i] - 10, -12 + Rndm(3) * 2, -30, Rndm(4), 25);
						}
						else if(kId[i] >= 3)
						{
							MyFormBase.AddOnpu(LiveHumanX[i] + 4, LiveHumanY[i] - 10, 18 + Rndm(3) * 2, -30, Rndm(4), 25);
						}
					}
				}
				// ブレイク
				if(Time[i] >= 250 && Time[i] < 260)
				{
					LiveHumanAnime [i]= DanceAnim [4];
				}
				if(Time[i] >= 260 && Time[i] < 263)
				{
					LiveHumanAnime [i]= DanceAnim [5];
				}
				if(Time[i] >= 263 && Time[i] < 268)
				{
					LiveHumanAnime [i]= DanceAnim [6];
				}
				if(Time[i] >= 268 && Time[i] < 273)
				{
					LiveHumanAnime [i]= DanceAnim [7];
				}
				if(Time[i] >= 273 && Time[i] < 278)
				{
					LiveHumanAnime [i]= DanceAnim [8];
				}
				// サビ
				if(Time[i] >= 278 && Time[i] < 295 && Fall [i]== 0)
				{
					// Comparing against 12 makes the burst fire once on entering the window. Even
					// steps go left for positions 1–2, odd steps go right for the lead and
					// positions 3–4, and the vertical value grows by 5 per step.
					if(LiveHumanAnime[i] != 12){
						LiveHumanAnime [i]= 12;
					// サイン - 歩く時の人間とサイン配る人間と一緒に
					for(int yj112=0;yj112<signCount;yj112++)
					{
						if(MyFormBase.ZyuminService[MyFormBase.ArtistIndex][1] == 0)
						{
							CallSign(yj112);
						}
						// '音符：上
						if(yj112%2==0 && kId[i]<=2)
						{
							MyFormBase.AddOnpu(LiveHumanX[i] + 4, LiveHumanY[i] - 10, -10, -30+yj112*5, MyFormBase.Rndm(4), 25);							
						}
						// 音符：上
						else if(yj112%2==1)
						{
							// 'ファン
							if(i == 0 || kId[i] >= 3)
							{
								MyFormBase.AddOnpu(LiveHumanX[i] + 4, LiveHumanY[i] - 10, 10, -30+yj112*5, MyFormBase.Rndm(4), 25);
							}
						}
					}
					}
				}
				
				if(Time[i] >= 278 && Time[i] <= 288)
				{
					DanceType=1;
				}
				if(Time[i] >= 295 && Time[i] < 300)
				{
					LiveHumanAnime [i]= DanceAnim [9];
				}
				if(Time[i] >= 300 && Time[i] < 305)
				{
					LiveHumanAnime [i]= DanceAnim [10];
				}
				if(Time[i] >= 305 && Time[i] < 320)
				{
					LiveHumanAnime [i]= DanceAnim [11];
				}
				if(Time[i] >= 320 && Time[i] < 330)
				{
					LiveHumanAnime [i]= DanceAnim [12];
				}
				if(Time[i] >= 330 && Time[i] < 333)
				{
					LiveHumanAnime [i]= DanceAnim [13];
				}
				if(Time[i] >= 333 && Time[i] < 338)
				{
					LiveHumanAnime [i]= DanceAnim [14];
				}
				if(Time[i] >= 338 && Time[i] < 343)
				{
					LiveHumanAnime [i]= DanceAnim [15];
				}
				if(Time[i] >= 343 && Time[i] < 348)
				{
					LiveHumanAnime [i]= DanceAnim [16];
				}
				if(Time[i] >= 348 && Time[i] < 365 && Fall [i]== 0)
				{
					// The same one-time burst as above, keyed on animation 22.
					if(LiveHumanAnime[i] != 22){
						LiveHumanAnime [i]= 22;
						// サイン - 歩く時の人間とサイン配る人間と一緒に
						for(int yj112=0;yj112<signCount;yj112++)
						{
							if(MyFormBase.ZyuminService[MyFormBase.ArtistIndex][1] == 0)
							{
								CallSign(yj112);
							}
							// 音符:上
							if(yj112%2==0 && kId[i]<=2)
							{
								MyFormBase.AddOnpu(LiveHumanX[i] + 4, LiveHumanY[i] - 10, -10, -30+yj112*5, MyFormBase.Rndm(4), 25);
							}
							// 音符:上
							else if(yj112%2==1)
							{
								if(i == 0 || kId[i] >= 3)
								{
									MyFormBase.AddOnpu(LiveHumanX[i] + 4, LiveHumanY[i] - 10, 10, -30+yj112*5, MyFormBase.Rndm(4), 25);
								}
							}
						}
					}
				}
				if(Time[i] >= 348 && Time[i] <= 358)
				{
					DanceType=1;
				}
				if(Time[i] >= 365 && Time[i] < 370)
				{
					LiveHumanAnime [i]= DanceAnim [17];
				}
				if(Time[i] >= 370 && Time[i] < 375)
				{
					LiveHumanAnime [i]= DanceAnim [18];
				}
				if(Time[i] >= 375 && Time[i] < 390)
				{
					LiveHumanAnime [i]= DanceAnim [19];
				}
				if(Time[i] >= 390 && Time[i] < 404)
				{
					LiveHumanAnime [i]= DanceAnim [20];
				}
				// '最後の跳んで回るモーション
				if(Time[i] >= 404 && Time[i] < 424)
				{
					LiveHumanAnime [i]= DanceAnim [21];
				}
				if(Time[i] >= 404 && Time[i] <= 424 && Fall [i]== 0)
				{
					// Jump height is indexed by frames since 404 and clamped to the table's last
					// entry. Time 410 reads index 6, which is 10 on the lowest tier and 20 on the
					// top tier.
					j = Time[i] - 404;
					k = j;
					if(k >= Jump.Length)
					{
						k = Jump.Length-1;
					}
					LiveHumanJump[i] = Jump[k];
					// From 410 on, effects leave every jumpOnpuSpan frames, and their spread grows
					// by 1 for each frame past 410.
					if(Time[i] >= 410 && Time[i] % jumpOnpuSpan == 0)
					{
						// '音符:上
						if(kId[i] <= 2)
						{
							MyFormBase.AddOnpu(LiveHumanX[i] + 4, LiveHumanY[i] - 10, -10 - (Time[i] - 410), -30 - (Time[i] - 410), MyFormBase.Rndm(4), 25);
						}
						// 音符:上
						if(i == 0 || kId[i] >= 3)
						{
							MyFormBase.AddOnpu(LiveHumanX[i] + 4, LiveHumanY[i] - 10, 10 + (Time[i] - 410), -30 - (Time[i] - 410), MyFormBase.Rndm(4), 25);
						}
					}
				}
				if(Time[i] == 423)
				{
					LiveHumanAnime [i]= 23;
					// 火薬
					if(MyFormBase.ZyuminService[MyFormBase.ArtistIndex][3] != 0)
					{
						MyFormBase.HumanFire [MyFormBase.ZyuminHuman [MyFormBase.LiveHumanZyumin[i]]]= 0;
					}
				}
				
				if(Time[i] == 436)
				{
					LiveHumanAnime [i]= 19;
				}
				if(Time[i] == 470)
				{
					LiveHumanAnime [i]= 3;
				}
				
				if(Time[i] >= 480)
				{
					// From 480, the animation alternates every 14 frames; 490/14 = 35 is odd, so
					// it shows 22.
					if(Time[i]/14%2==0)
					{
						LiveHumanAnime [i]= 12;	
					}
					else
					{
						LiveHumanAnime [i]= 22;
					}
				}
				this.fall(i,TTime,Dancing,390);
			}
			// After the loop, frame 260 overrides the lead's bubble once liveSelectCDFlag is set.
			if(liveSelectCDFlag==true&&TTime==260)
			{
				MyFormBase.LiveHumanFukiIndex [0] =999;
				MyFormBase.LiveHumanFukiTime [0] = PINCH_SACLE_PADDING;
			}

			if(Time[0] == 490)
			{
				k = Rndm(3);
				// 幼稚園の子供
				if(k == 0)
				{
					LiveHumanFukiIndex[0] = 24;
				}
				// お巡りさん
				else if(k == 1)
				{
					LiveHumanFukiIndex[0] = 25;
				}
				// わんわん
				else if(k == 2)
				{
					// The third choice depends on the lead's CallGraphSeibetu result.
					if(CallGraphSeibetu(ZyuminGraph[LiveHumanZyumin[0]]) == 0)
					{
						LiveHumanFukiIndex[0] = 26;
					}
					else
					{
						LiveHumanFukiIndex[0] = 23;
					}
					
				}
				LiveHumanFukiTime[0] = PINCH_SACLE_PADDING;
			}
			
			// Returns 1 if any performer hit a flash window this frame, otherwise 0.
			return DanceType;
		}

		/// <summary>
		/// A performer throws sign t into the crowd: it flies on a curve from the stage to a member
		/// of the audience, whose neighbours then react.
		/// </summary>
		public static void CallSign(int t)
		{
			int i = t % MyFormBase.SignMem;
			if(MyFormBase.SignEnabled[i] == 1 || MyFormBase.HumanDexMax <= 0 || MyFormBase.LiveHumanMax <= 0)
			{
				return;
			}
			int p = t % MyFormBase.LiveHumanMax;
			int j = MyFormBase.Rndm(MyFormBase.HumanDexMax);
			MyFormBase.SignEnabled[i] = 1;
			MyFormBase.SignTime[i] = 0;
			MyFormBase.SignSX[i] = (MyFormBase.LiveHumanX[p] + 8) * 10;
			MyFormBase.SignSY[i] = (MyFormBase.LiveHumanY[p] + 10) * 10;
			MyFormBase.SignGX[i] = MyFormBase.HumanDexX[j] - 90;
			MyFormBase.SignGY[i] = MyFormBase.HumanDexY[j] - 300;
			MyFormBase.SignPX[i] = (MyFormBase.SignSX[i] + MyFormBase.SignGX[i]) / 2;
			MyFormBase.SignPY[i] = System.Math.Min(MyFormBase.SignSY[i], MyFormBase.SignGY[i]) - 600;
			MyFormBase.SignX[i] = MyFormBase.SignSX[i];
			MyFormBase.SignY[i] = MyFormBase.SignSY[i];
		}
	}
}
