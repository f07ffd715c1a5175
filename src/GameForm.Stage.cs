/*
 * Runs the stage show and a few related speech-bubble and event helpers. Dance2 derives each
 * performer's phase from LiveOpenTime plus FormTime, picks a skill tier, and sets pose, position,
 * jump height and music notes for that phase. It then hands each performer to fall, which may
 * knock them down and walk them back to their mark. Dance2 returns 1 once any performer is inside
 * the crowd-excitement window. SeasonFuki, NinkiCustomer and KaraokeEvent act alone on shared game
 * state.
 */
using UnityEngine;
using System.IO;

using Stream = System.IO.Stream;
using form;

namespace form{
    public partial class GameForm : MyFormBase{

//+-------------------+
//|通常時のメイン画面　|
//+-------------------+
//ModeForm:0の時
//アパート、会社、喫茶での共通画面制御プログラム

private int Dance2(int TTime){
	int[] LiveTime = new int[5];
	int Amari = 0;
	int LiveCount = 0;
	int Na2 = 0;
	
	// LPara and ZNo are filled from index 1 because slot 0 is the user. For example, if only
	// member slots 1 and 3 are filled, ZNo[1]=1 and ZNo[2]=3.
	int[] LPara = new int[5];
	int zi = 1;
	int[] ZNo = new int[5];
	
	
	for( int t1 = 1 ; t1 < 5 ; t1++ ){
		if( UnitZyumin[HumanIndex][t1 - 1] != -1 ){
			// Skill is three quarters of parameter 2 plus a quarter of parameter 10, using integer
			// division. For example, 80 and 40 give 60+10=70.
			LPara[zi] = CallZyuminParaNow( UnitZyumin[HumanIndex][t1 - 1],2) * 3 / 4 + CallZyuminParaNow( UnitZyumin[HumanIndex][t1 - 1], 10 ) / 4;
			ZNo[zi] = t1;
			zi++;
		}
	}
	
//ライブをする
	for( int t = 0 ; t < LiveHumanMax ; t++ ){
		int Ban = 0;
		// When heliFlag is not 0, LiveTime[t] stays at its initial 0, and only the heliFlag clause
		// below can trigger the wild pose.
		if( heliFlag == 0 ){
			LiveTime[t] = LiveOpenTime + FormTime;
		}
		
	//オープンと共にライブが始まる	
	//テンション高いゲストの場合早く始まる
		if( LiveTime[t] >= 404 ){
			if( ZNo[t] == 1 || ZNo[t] == 4 ){
				Ban = 4;		//ビートの効いた音楽に変わり、テンション上がり始める
			}
			else if( ZNo[t] == 2 || ZNo[t] == 3 ){
				Ban = 2;		//アイドルに若干興味ない場合遅く始まる
			}
			else{
				Ban = 0;
			}
		}
		LiveTime[t] = LiveTime[t] - Ban;
		
		int MaxTack = 0;
		//他人はLPara
		if( t != 0 ){
			MaxTack = LPara[t];
		}
		//ユーザー
		if( t == 0 ){
			MaxTack = CallZyuminParaNow( ZyuminIndex,2) * 3 / 4 + CallZyuminParaNow( ZyuminIndex,10 ) / 4;
		}
		int[] LiveWait = {2,4,6,7,8,9,10,10,9,8,7,6,5,4,3,2,1,0,-1};
		int LiveTack = 12;
		int LiveTack2 = 2;
		int HumanFookipoint = 4;
		
		//magicianのテックが50以下の場合、
		if( MaxTack <= 50 ){
			if( t != 0 ){
				LiveTime[t] = LiveTime[t] - 2;
			}
		LiveTack = 12;
		LiveTack2 = 2;
		HumanFookipoint = 4;
		int[] LiveWait_ = {2,4,6,7,8,9,10,10,9,8,7,6,5,4,3,2,1,0,-1};
		LiveWait = LiveWait_;
		//magicianのテックが100以下の場合
		} else if( MaxTack <= 100 ){
			LiveTack = 10;
			LiveTack2 = 4;
			HumanFookipoint = 3;
			int[] LiveWait_ = {3,6,9,11,13,14,15,15,14,13,12,11,10,8,6,4,2,0,-1};
			LiveWait = LiveWait_;
		} else{
		//magicianのテックが100より大きい場合
			LiveTack = 8;
			LiveTack2 = 6;
			HumanFookipoint = 2;
			int[] LiveWait_ = {4,8,12,15,17,19,20,20,18,16,14,12,10,8,6,4,2,0,-1}; 
			LiveWait = LiveWait_;
		}
		
//---------- ライブパフォーマンスの制御 ----------
	//magicianのポーズを決める
		//GOGO!
		if( (LiveTime[t] >= 60 && LiveTime[t] <= 110)
		|| (heliFlag == 1 && (FormTime + LiveOpenTime >= 60)) ){  //magicianが暴れ出す
			LiveHumanAnime[t] = 22;
			if( LiveTime[t] >= 72 && LiveTime[t] <= 95 ){
				LiveCount = 1;	//ゲストが盛り上がる
			}
		}
		
		//magicianのX座標を移動
		//飛び跳ね終了間際に移動開始
		if( TTime >= 130 && TTime < 160 ){ 
			LiveHumanX_[t]--;
		}
		if( TTime >= 160 && TTime < 190 ){
			LiveHumanX_[t]++;
		}
		if( Fall[t] == 0 ){
			LiveHumanX[t] = LiveHumanX_[t];
		}
		
//---------- magicianのライブ ------------
	//タイミングに合わせて首を振る
		if( LiveTime[t] >= 130 && LiveTime[t] < 190 ){
			Amari = LiveTime[t] - 130;
			// Cycles through four frames, ten ticks each. For example, LiveTime 165 gives Amari
			// 35, then 3, then DanceAnim[3].
			if( ((Amari/10) % 4) == 0 ){
				LiveHumanAnime[t] = DanceAnim[0];
			}
			else if( ((Amari/10) % 4) == 1 ){
				LiveHumanAnime[t] = DanceAnim[1];
			}
			else if( ((Amari/10) % 4) == 2 ){
				LiveHumanAnime[t] = DanceAnim[2];
			}
			else{
				LiveHumanAnime[t] = DanceAnim[3];
			}
	//音符の表示
			if( LiveTime[t] % LiveTack == 0 && Fall[t] == 0 ){
				if( t == 0 ){
					AddOnpu( LiveHumanX[t] + 4, LiveHumanY[t] - 10, -10 + 30 * Rndm(2) - 2 + Rndm(3) * 2, -30, Rndm(4), 25 );
				}else if( ZNo[t] <= 2 ){
					AddOnpu( LiveHumanX[t] + 4, LiveHumanY[t] - 10, -12 + Rndm(3) * 2, -30, Rndm(4), 25 );
				}else if( ZNo[t] >= 3 ){
					AddOnpu( LiveHumanX[t] + 4, LiveHumanY[t] - 10, 18 + Rndm(3) * 2, -30, Rndm(4), 25 );
				}
			}
		}
		
	//盛り上がり時は激しく動く
		//ウィンク
		if( LiveTime[t] >= 204 && LiveTime[t] < 224 ){
			LiveHumanAnime[t] = DanceAnim[21];
		}
		//フリ(途中で止めた方が良い)
		if( LiveTime[t] >= 204 && LiveTime[t] <= 224 && Fall[t] == 0 ){
			Amari = LiveTime[t] - 204;
			Na2 = Amari;
			// Amari runs 0 to 20, but the table has 19 entries, so ticks 223 and 224 clamp to the
			// last value, -1.
			if( Na2 >= LiveWait.Length ){
				Na2 = LiveWait.Length - 1;
			}
			LiveHumanJump[t] = LiveWait[Na2];
			// From tick 210 the note spread grows with time. At 216 the offset is 6, so x speed is
			// -16 or 16 and y speed is -36.
			if( LiveTime[t] >= 210 && (LiveTime[t] % HumanFookipoint == 0) ){
				if( ZNo[t] <= 2 ){
					AddOnpu( LiveHumanX[t] + 4, LiveHumanY[t] - 10, -10 - (LiveTime[t] - 210) , -30 - (LiveTime[t] - 210), Rndm(4), 25 );
				}
				if( t == 0 || ZNo[t] >= 3 ){
					AddOnpu( LiveHumanX[t] + 4, LiveHumanY[t] - 10, 10 + (LiveTime[t] - 210), -30 - (LiveTime[t] - 210), Rndm(4), 25 );
				}
			}
		}
		
//---------- 終了 -----------
		//Human 終了
		if( LiveTime[t] == 223 ){
			LiveHumanAnime[t] = 23;
			HumanFire[ ZyuminHuman[ LiveHumanZyumin[t] ] ] = 0;
		}
		
		if( LiveTime[t] == 236 ){
			LiveHumanAnime[t] = 19;
		}
		//拍手
		if( LiveTime[t] == 250 ){
			LiveHumanAnime[t] = 3;
		}
		
		//ポーズ
		if( LiveTime[t] == 259 ){
			// FormTime3 restarts here so the pose at 260 and after alternates between 12 and 22
			// every 14 ticks.
			FormTime3 = 0;
		}
		if( LiveTime[t] >= 260 ){
			if( ( ( FormTime3 / 14 ) % 2) == 0 ){
				LiveHumanAnime[t] = 12;
			}
			else{
				LiveHumanAnime[t] = 22;
			}
		}
		fall(t , TTime, MaxTack, 180);
	}

	//感動したら特技の吹き出しを表示
	if( LiveTime[0] == 270 ){
		Na2 = Rndm(3);
		if( Na2 == 0 ){
			LiveHumanFukiIndex[0] = 24;
		}
		else if( Na2 == 1 ){
			LiveHumanFukiIndex[0] = 25;
		}
		else if( Na2 == 2 ){
			if( CallGraphSeibetu( ZyuminGraph[LiveHumanZyumin[0]] ) == 0 ){
				LiveHumanFukiIndex[0] = 26;
			}
			else{
				LiveHumanFukiIndex[0] = 23;
			}
		}
		LiveHumanFukiTime[0] = 40;
	}
	return LiveCount;
}

//ライブの転倒
//転ぶかどうかの判定はここで行われる
private void fall(	int t,
					int TTime,
					int para,
					int endTime ){
	bool zb = false;
	// The roll uses skill plus FallRate, minus 30 per LiveIndex, as its bound, and it is only
	// taken on even FormTime.
	int uu = para + FallRate - LiveIndex * 30;
	if( Rndm( uu ) == 0 && FormTime % 2 == 0 ){
		zb = true;
	}
	
	// A performer whose skill is at or above LiveDance for this show never falls.
	if( LiveDance[LiveIndex] <= para ){
		zb = false;
	}
	
	// The user never falls, and a fall can only start while TTime lies between 140 and endTime
	// minus 60.
	if( t != 0 && zb == true && Fall[t] == 0 && 
	TTime >= 140 && TTime <= (endTime - 60)  ){
		FallFlag = 1;
		Fall[t] = 1;
		FallVar[t]++;
		LiveManzoku -= FallVar[t] == 3 ? 4:2;
	}
	
	// The third fall turns into state 3, which nothing in this method resets, so the performer
	// stays down.
	if( FallVar[t] >= 3 ){
		Fall[t] = 3;
	}
	
	//思いっきりしりもち
	if( Fall[t] == 3 ){
		if( FallCount[t] <= 2 ){
			LiveHumanAnime[t] = 25;
		}
		else{ 
			LiveHumanAnime[t] = 26;
		}
		FallCount[t] += 1;
	}
	
	//しりもち
	if( Fall[t] == 1 && FallCount[t] <= 60 ){
		if( FallCount[t] <= 2 ){
			LiveHumanAnime[t] = 25;
		}
		else{ 
			LiveHumanAnime[t] = 25;
		}
		if( FallCount[t] >= 58 ){
			LiveHumanAnime[t] = 3;
		}
		
		FallCount[t] += 1;
	}
	else if( FallCount[t] >= 60 && Fall[t] != 3 ){
		Fall[t] = 2;
		FallCount[t] = 0;
	}
	
	//移動する2
	if( Fall[t] == 2 ){
		if( LiveHumanX[t] == LiveHumanX_[t] ){
			Fall[t] = 0;
		}
		else{
			FallCount[t]++;
			// The walk cycle lasts 12 ticks: frame 15 for ticks 0 to 2, then 3, then 20, then 3.
			if( (FallCount[t] % 12) <= 2 ){
				LiveHumanAnime[t] = 15;
			}
			else if( (FallCount[t] % 12) <= 5 ){
				LiveHumanAnime[t] = 3;
			}
			else if( (FallCount[t] % 12) <= 8 ){
				LiveHumanAnime[t] = 20;
			}
			else{
				LiveHumanAnime[t] = 3;
			}
			// The performer moves at most 2 pixels per call toward the target and stands again
			// once on the mark.
			for( int i = 0 ; i < 2 ; i++ ){
				if( LiveHumanX[t] > LiveHumanX_[t] ){
					LiveHumanX[t]--;
				}
				if( LiveHumanX[t] < LiveHumanX_[t] ){
					LiveHumanX[t]++;
				}
				if( LiveHumanX[t] == LiveHumanX_[t] ){
					FallCount[t] = 0;
					Fall[t] = 0;
					break;
				}
			}
		}
	}
}

//+---------------+
//|季節の吹き出し |
//+---------------+
public int SeasonFuki( int t ){
	// Month is (TimeDay/4)%12+1 and week is TimeDay%4+1. For example, TimeDay 47 gives month 12,
	// week 4, and returns 48. Branch order matters, so month 12 in other weeks gives 47, and
	// months 4 and 6 fall through to 53.
	if( (TimeDay / 4) % 12 + 1 == 12 && TimeDay % 4 + 1 == 4 ){
		HumanDataYoyaku[t] = 1;
		return 48;
	}
	else if( (TimeDay / 4) % 12 + 1 == 7 || (TimeDay / 4) % 12 + 1 == 8 ){
		return 46;
	} else if( (TimeDay / 4) % 12 + 1 == 12 || (TimeDay / 4) % 12 + 1 == 1 ){
		return 47;
	} else if( (TimeDay / 4) % 12 + 1 == 2 ){
		return 50;
	} else if( (TimeDay / 4) % 12 + 1 == 8 ){
		return 74;
	} else if( (TimeDay / 4) % 12 + 1 == 9 ){
		HumanDataYoyaku[t] = 1;
		return 75;
	} else if( (TimeDay / 4) % 12 + 1 == 10 ){
		return 76;
	} else if( (TimeDay / 4) % 12 + 1 == 11 ){
		return 77;
	} else if( (TimeDay / 4) % 12 + 1 == 3 ){
		return 78;
	} else if( (TimeDay / 4) % 12 + 1 == 5 ){
		return 79;
	} else{
		HumanDataYoyaku[t] = 1;
		return 53;
	}
}

//+-------------+
//|好きな要素　 |
//+-------------+
//ゲストに好きな要素を訊く
public int NinkiCustomer( int index ){
	int netmp = 0;
	int nemax = 0;
	for( int i = 0 ; i < 4 ; i++ ){
		// Each of the 4 categories scores the sum of its two counters. The strict comparison keeps
		// the first category on a tie and returns 0 when no score is positive.
		int ne = ZyuminNinki[index][i][0] + ZyuminNinki[index][i][1];
		if( nemax < ne ){
			nemax = ne;
			netmp = i;
		}
	}
	return netmp;
}


//カラオケ話題イベント
//media 曲ジャンル
//val   ファン層
public void KaraokeEvent(	int media,
							int val,
							int human ){
	string val2;
	// Nothing happens below the KaraokeNinkiVal threshold or for negative val. A val above 3
	// leaves the group name empty.
	if( media >= KaraokeNinkiVal && val >= 0 ){
		val2 = string.Empty;
		switch( val ){
		case 0:val2 = LT( "子供" );break;
		case 1:val2 = LT( "若者" );break;
		case 2:val2 = LT( "中年層" );break;
		case 3:val2 = LT( "年配層" );break;
		}
		string tc1 = LT( "<0>が<1>の間で|話題になっています!!|カラオケで人気が出そうです!!",
		HumanCDName[human][0] + "\t" + val2 );
		SoundPlay( 1, 1 );
		AddKaiwa( tc1, 0, 0, 14, 3 );
		EventGraphic = 0;
		EventStringCenter = -1;
		EventGChange( 2, EventGraphic );
		// EventModoriForm is set to 0 before ModeForm switches to 25, and KaraokeNinkiFlag1 is
		// reset to -1.
		EventModoriForm = 0;
		ModeForm = 25;
		KaraokeNinkiFlag1 = -1;
	}
}
	};
}
