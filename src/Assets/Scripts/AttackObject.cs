/*
 * Carries the setup for one fight: the hero, its texts, and the enemy's health, damage, recovery
 * time and loot.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttackObject {

	public Hero hero;
	public string title, subtitle;
	public int enemyHP;
	public float enemyRecoveryTime;
	public int enemyDamage;
    public bool isRunawayHidden;
	public Dictionary<SupplyManager.SUPPLY, int> enemySupply; //loot
	
	public AttackObject () {

	}

}
