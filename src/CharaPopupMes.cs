/*
 * Rebuilds the popup text for App.selectPopupCharaID every 0.2 seconds. The first line is a title
 * from column 7 of App.chara, picked by evolution stage. When the count is -1, the next line is
 * column 9 with the previous character's title filled in. Otherwise it is column 8 with touch
 * power, speed, cost, owned count and title substituted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using SylaRiaFramework;

public class CharaPopupMes : MonoBehaviour {

	//----------------------------------------------
	// フィールド
	//----------------------------------------------

	private TextMesh uText;	// uitext
	private string nowEvo = "";
	private int evo;

	//----------------------------------------------
	// メソッド
	//----------------------------------------------
	
	// Use this for initialization
	void Start () {
		uText = GetComponent<TextMesh>();
		StartCoroutine(IUpdate());
	}

	IEnumerator IUpdate () {
		StringBuilder sb = new StringBuilder();

		while(true){
			// コルーチン処理
			yield return new WaitForSeconds(0.2f);

			sb = new StringBuilder();
			nowEvo = App.JudgeCharaEvo(App.selectPopupCharaID);
			// Turns the prefix from App.JudgeCharaEvo into an index into the '|'-separated title
			// list; any other value keeps the previous evo.
			switch(nowEvo){
			case "":
				evo = 0;
				break;
			case "v1_":
				evo = 1;
				break;
			case "v2_":
				evo = 2;
				break;
			default:
				break;
			}

			string[] title = App.chara[App.selectPopupCharaID][7].Split("|"[0]);
			// 改行を加える
			sb.AppendLine(
				title[evo]
			);

			// With a count of -1, the text names the previous character's title, so the stage and
			// title list are recomputed for id-1.
			if(App.charaNum[App.selectPopupCharaID] == -1){
				nowEvo = App.JudgeCharaEvo(App.selectPopupCharaID-1);
				switch(nowEvo){
				case "":
					evo = 0;
					break;
				case "v1_":
					evo = 1;
					break;
				case "v2_":
					evo = 2;
					break;
				default:
					break;
				}
				
				string[] title2 = App.chara[App.selectPopupCharaID-1][7].Split("|"[0]);
				// 改行を加える
				sb.AppendLine(
					App.Rep(App.chara[App.selectPopupCharaID][9]).Replace("%chara_title%", "" + title2[evo] 
					)
				);
			}else{
				double cost = 0d;
				double up = 0d;
				long num = App.charaNum[App.selectPopupCharaID];

				// Columns 2 and 3 are parsed as numbers; a failed parse leaves 0.
				double.TryParse(App.chara[App.selectPopupCharaID][2], out cost);
				double.TryParse(App.chara[App.selectPopupCharaID][3], out up);

				// Calc.CostChara turns the parsed base cost into the price for the current owned
				// count.
				cost = Calc.CostChara(cost, num, App.selectPopupCharaID);

				// 改行を加える
				sb.AppendLine(
					App.Rep(App.chara[App.selectPopupCharaID][8])
						.Replace("%touchPower%", "" + Calc.FormatDoubleUnit(App.touchPower,false)
								)
						.Replace("%charaSpeed_" + App.selectPopupCharaID + "%", "" + Calc.FormatDoubleUnit(App.charaSpeed[App.selectPopupCharaID],false)
								)
						.Replace("%chara_cost%","" + Calc.FormatDoubleUnit(cost,false)
								)
						.Replace("%chara_have%", "" + num
								)
						.Replace("%chara_title%", "" + title[evo]
								)
				);
			}


			// Replaces the whole text on each tick.
			uText.text = sb.ToString();
		}
	}
}
