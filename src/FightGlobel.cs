/*
 * Holds the battle state shared across scripts: the current stage, the live monster list, the
 * experience and gold earned, and the current HP and MP.
 */
using System.Collections;
using UnityEngine;

//FightGlobel这个类是一个静态类，只允许含有静态成员和静态函数
//这个类用来用来保存信息
public static class FightGlobel
{
    public static int part = 0;
    public static System.Collections.ArrayList monstersArray = new System.Collections.ArrayList();
    public static float GetEXP = 0;
    public static int GetGold = 0;
    public static float Nowhp = 0; 
    public static float Nowmp = 0;
}
