/*
 * Runs the character attribute screen. Each add button spends one of Global.player.attribute's
 * unspent points on a base stat and its derived stat, and each reduce button gives one back.
 * Per-stat counters for this session cap how far reductions can go. Changes go straight into
 * Global.player; OnClickSureButton zeroes the counters and saves, while OnClickResetButton
 * rebuilds the player from defaults. OnClickPlayerReset redraws every label and is called after
 * each change.
 */
using UnityEngine;

public class PlayerReset : MonoBehaviour
{
	
	public UnityEngine.UI.Text strength;
	public UnityEngine.UI.Text attack;
	public UnityEngine.UI.Text physicalEffort;
	public UnityEngine.UI.Text blood;
	public UnityEngine.UI.Text wit;
	public UnityEngine.UI.Text magicAttack;
	public UnityEngine.UI.Text magicPower;
	public UnityEngine.UI.Text magicPoint;
	public UnityEngine.UI.Text agile;
	public UnityEngine.UI.Text criticalStrike;

	public UnityEngine.UI.Text strengthView;
	public UnityEngine.UI.Text physicalEffortView;
	public UnityEngine.UI.Text witView;
	public UnityEngine.UI.Text magicPowerView;
	public UnityEngine.UI.Text agileView;

	public UnityEngine.UI.Text attribute;

	/// <summary>
	/// Points added to each stat since the last confirm or reset. They never go below zero, so only
	/// this session's additions can be taken back.
	/// </summary>
	private int addStrength;
	private int addPhysicalEffort;
	private int addWit;
	private int addMagicPower;
	private int addAgile;
	
	public AudioSource ButtonAudio;

	/// <summary>
	/// The combat figures shown include equipment: attack and magic attack add the weapon
	/// (items[0]), blood adds the belt (items[2]), magic points add the clothing (items[1]) and
	/// critical adds the shoes (items[3]).
	/// </summary>
	public void OnClickPlayerReset(){
		ButtonAudio.Play();
		attack.text = "攻击 " + (Global.player.attack + Global.items[0].addATK);
		blood.text = "血量 " + (Global.player.blood + Global.items[2].addHP);
		magicAttack.text = "魔攻 " + (Global.player.magicAttack + Global.items[0].addMAT);
		magicPoint.text = "魔法 " + (Global.player.magicPoint + Global.items[1].addMP);
		criticalStrike.text = "暴击 " + (Global.player.criticalStrike + Global.items[3].addARI);

		strength.text = "力量 " + Global.player.strength;
		physicalEffort.text = "体力 " + Global.player.physicalEffort;
		wit.text = "智力 " + Global.player.wit;
		magicPower.text = "魔力 " + Global.player.magicPower;
		agile.text = "敏捷 " + Global.player.agile;

		attribute.text = "属性点 " + Global.player.attribute;

		strengthView.text = addStrength.ToString();
		physicalEffortView.text = addPhysicalEffort.ToString();
		witView.text = addWit.ToString();
		magicPowerView.text = addMagicPower.ToString();
		agileView.text = addAgile.ToString();
	}

	/// <summary>
	/// Per point, strength gives 10 attack, physical effort 10 blood, wit 2 magic attack, magic
	/// power 10 magic points and agile 2 critical; the reduce buttons undo exactly these amounts.
	/// </summary>
	public void OnClickAddStrengthButton(){
		if(Global.player.attribute > 0){
			ButtonAudio.Play();
			addStrength++;
			Global.player.attribute--;
			strengthView.text = addStrength.ToString();
			
			Global.player.strength++;
			Global.player.attack += 10;
			OnClickPlayerReset();
		}
	}

	public void OnClickAddPhysicalEffortButton(){
		if(Global.player.attribute > 0){
			ButtonAudio.Play();
			addPhysicalEffort++;
			Global.player.attribute--;
			physicalEffortView.text = addPhysicalEffort.ToString();
			
			Global.player.physicalEffort++;
			Global.player.blood += 10;
			OnClickPlayerReset();
		}
	}

	public void OnClickAddWitButton(){
		if(Global.player.attribute > 0){
			ButtonAudio.Play();
			addWit++;
			Global.player.attribute--;
			witView.text = addWit.ToString();
			
			Global.player.wit++;
			Global.player.magicAttack += 2;
			OnClickPlayerReset();
		}
	}

	public void OnClickAddMagicPowerButton(){
		if(Global.player.attribute > 0){
			ButtonAudio.Play();
			addMagicPower++;
			Global.player.attribute--;
			magicPowerView.text = addMagicPower.ToString();
			
			Global.player.magicPower++;
			Global.player.magicPoint += 10;
			OnClickPlayerReset();
		}
	}

	public void OnClickAddAgileButton(){
		if(Global.player.attribute > 0){
			ButtonAudio.Play();
			addAgile++;
			Global.player.attribute--;
			agileView.text = addAgile.ToString();
			
			Global.player.agile++;
			Global.player.criticalStrike += 2;
			OnClickPlayerReset();
		}
	}

	/// <summary>
	/// Guarded by the session counter rather than by the stat itself, so points loaded from the
	/// save cannot be refunded here.
	/// </summary>
	public void OnClickReduceStrengthButton(){
		if(addStrength > 0){
			ButtonAudio.Play();
			addStrength -= 1;
			Global.player.attribute++;
			strengthView.text = addStrength.ToString();

			Global.player.strength--;
			Global.player.attack -= 10;
			OnClickPlayerReset();
		}
	}

	public void OnClickReducePhysicalEffortButton(){
		if(addPhysicalEffort > 0){
			ButtonAudio.Play();
			addPhysicalEffort -= 1;
			Global.player.attribute++;
			physicalEffortView.text = addPhysicalEffort.ToString();

			Global.player.physicalEffort--;
			Global.player.blood -= 10;
			OnClickPlayerReset();
		}
	}

	public void OnClickReduceWitButton(){
		if(addWit > 0){
			ButtonAudio.Play();
			addWit -= 1;
			Global.player.attribute++;
			witView.text = addWit.ToString();

			Global.player.wit--;
			Global.player.magicAttack -= 2;
			OnClickPlayerReset();
		}
	}

	public void OnClickReduceMagicPowerButton(){
		if(addMagicPower > 0){
			ButtonAudio.Play();
			addMagicPower -= 1;
			Global.player.attribute++;
			magicPowerView.text = addMagicPower.ToString();

			Global.player.magicPower--;
			Global.player.magicPoint -= 10;
			OnClickPlayerReset();
		}
	}

	public void OnClickReduceAgileButton(){
		if(addAgile > 0){
			ButtonAudio.Play();
			addAgile -= 1;
			Global.player.attribute++;
			agileView.text = addAgile.ToString();

			Global.player.agile--;
			Global.player.criticalStrike -= 2;
			OnClickPlayerReset();
		}
	}

	/// <summary>
	/// Clearing the counters makes the current allocation permanent: nothing can be reduced until
	/// more points are added. The whole player record is then saved.
	/// </summary>
	public void OnClickSureButton(){
		ButtonAudio.Play();
		addStrength = 0;
		addPhysicalEffort = 0;
		addWit = 0;
		addMagicPower = 0;
		addAgile = 0;
		strengthView.text = 0.ToString();
		physicalEffortView.text = 0.ToString();
		witView.text = 0.ToString();
		magicPowerView.text = 0.ToString();
		agileView.text = 0.ToString();

		WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"),Global.player,Global.maps,Global.money,Global.items);
		OnClickPlayerReset();
	}

	/// <summary>
	/// Keeps only EXP and Level, replaces every other stat with the SwordPlayer.Init defaults and
	/// grants Level * 5 points; Level 3 gives 15 points. Nothing is saved here, so the result lasts
	/// only once a later save runs, such as OnClickSureButton.
	/// </summary>
	public void OnClickResetButton(){
		ButtonAudio.Play();
		addStrength = 0;
		addPhysicalEffort = 0;
		addWit = 0;
		addMagicPower = 0;
		addAgile = 0;

		float tmpEXP = Global.player.EXP;
		float tmpLevel = Global.player.Level;
		SwordPlayer tmpSwordPlayer = new SwordPlayer();
		tmpSwordPlayer.Init();
		Global.player = tmpSwordPlayer;
		Global.player.EXP = tmpEXP;
		Global.player.Level = tmpLevel;
		Global.player.attribute = tmpLevel*5;


		OnClickPlayerReset();

	}

}
