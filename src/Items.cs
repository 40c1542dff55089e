/*
 * Holds one item's type, stack count, stat bonuses and enchant level.
 */
using UnityEngine;

public class Items : MonoBehaviour {

	public ItemsTypes type;

	public int count;
	public int addATK;
	public int addMAT;
	public int addHP;
	public int addMP;
	public float addARI;
	public int enchantLVL;

}
