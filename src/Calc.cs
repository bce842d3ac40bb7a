/*
 * Damage, price and number-format rules. Tap damage is the level with a floor of 1, and chara
 * damage is base times level, with a negative level counted as 0. Price is base times the chara
 * table's RISE column raised to the count held. Format writes large values in groups of 10^4 with
 * Japanese unit names.
 */
using System;
using System.Text;

namespace SylaRiaFramework {

	// ゲームの計算
	public static class Calc {

		static readonly string[] units = { "", "万", "億", "兆", "京", "垓", "秭", "穣", "溝", "澗", "正", "載", "極" };

		// タップの攻撃力
		public static double GetTapDamage(int level) {
			return Math.Max(level, 1);
		}

		// キャラの攻撃力（毎秒）
		public static double GetCharaDamage(int id, int level, double baseDamage) {
			return baseDamage * Math.Max(level, 0);
		}

		// 次のレベルの価格：基本値 × 上昇率(3列目) ^ 所持数
		public static double CostChara(double baseCost, long num, int id) {
			double rise = 1;
			double.TryParse(App.chara[id][(int)CHARA_CSV.RISE], out rise);
			return Math.Floor(baseCost * Math.Pow(rise, Math.Max(num, 0)));
		}

		// 上位2単位（isDecimal：1万未満の小数を残す）
		public static string FormatDoubleUnit(double value, bool isDecimal) {
			return Format(value, 2, isDecimal);
		}

		// 上位3単位
		public static string FormatTripleUnit(double value) {
			return Format(value, 3, false);
		}

		static string Format(double value, int parts, bool isDecimal) {
			if (value < 10000) return isDecimal ? value.ToString("0.##") : Math.Floor(value).ToString("0");
			// For 123456789, top = floor(8.09 / 4) = 2; two parts give 1 then 12345 % 10000 =
			// 2345, so the result is "1億2345万".
			int top = Math.Min((int)Math.Floor(Math.Log10(value) / 4), units.Length - 1);
			StringBuilder sb = new StringBuilder();
			for (int u = top; u > top - parts && u >= 0; u--) {
				double n = Math.Floor(value / Math.Pow(10000, u));
				if (u < top) n %= 10000;
				if (n > 0) sb.Append(n.ToString("0")).Append(units[u]);
			}
			return sb.ToString();
		}
	}
}
