/*
 * Saved player state: 100 slots of bonus and progress flags.
 */
using UnityEngine;

public class Hero  {
	public int[] Bonus = new int[100];
}
