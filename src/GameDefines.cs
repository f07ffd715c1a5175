/*
 ゲームの定義値
*/

public static class GameDefines
{
	/** 公式サイト */
	public const string URL_SITE = "http://www.game-site.example/";

	/** 海外版なら1 */
	public const int IsForeign = 0;

	/** 言語選択を出さない(日本語のみ) */
	public const bool NoLanguageFrom = true;

	/** 終了時にSDKの終了を呼ぶ */
	public const bool B_NeedCallSDKQuit = false;
}
