namespace SylaRiaFramework {

	//----------------------------------------------
	// csvの列（番号で読まれる列はその番号のまま）
	//----------------------------------------------

	// Assets/Resources/csv/chara.csv
	public enum CHARA_CSV {
		ID = 0,
		NAME,
		BASE,			// 2 基本値（攻撃力・価格）
		RISE,			// 3 価格の上昇率
		COL_4,
		COL_5,
		COL_6,
		TITLE,			// 7 称号 "a|b|c"
		TEXT,			// 8 説明
		LOCKED_TEXT,	// 9 未開放の説明
		MAX_LEVEL		// 初期レベル（-2 非表示, -1 未開放）
	}

	// Assets/Resources/csv/item.csv
	public enum ITEM_CSV {
		ID = 0,
		NAME,
		COL_2,
		COL_3,
		COL_4,
		LIMIT,			// 5 最大所持数（-1 無制限）
		TEXT,			// 6 説明
		HELD_TEXT,		// 7 所持時の説明
		LOCKED_TEXT,	// 8 未開放の説明
		MAX				// 初期所持数（-1 未開放）
	}

	// Assets/Resources/csv/stage.csv
	public enum STAGE_CSV {
		ID = 0,
		ENEMY,			// 敵のキャラID（21〜26 ボス）
		STORY_TITLE,	// 2 ストーリーのタイトル（"" なし）
		HP,
		GOLD,
		EVO,			// 敵の進化 0〜2
		BG,				// 背景ID
		STORY,			// ストーリーID（"-" なし）
		POPUP			// ポップアップ（"-" なし）
	}

	public enum CHARA_ID {
		FENARINAA = 0
	}
}
