/*
 * Shared game state; whichMap and difficult start at -1, meaning nothing is chosen.
 */
using UnityEngine;

public static class Global {

	public static int money;
	public static SwordPlayer player;
	public static Maps[] maps;
	public static Items[] items;
	public static string listPath;

	public static int whichMap = -1;
	public static int difficult = -1;
}
