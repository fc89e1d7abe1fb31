/*
 * Runs a real-time fight screen between the hero and one enemy, built on the alert view it
 * extends. The state field moves from READY to ATTACK and then to DEAD or WON. LoadDetails
 * rebuilds the buttons for the current state, and ReactToButtonTap moves the state on. During
 * ATTACK, a coroutine makes the enemy strike after a fixed delay, Update advances each action's
 * recovery and the stun timer, and taps on action buttons resolve hero attacks, stuns and heals.
 * OnGUI draws health, names and fading hit text from fields those paths fill, and the result
 * leaves through fightOverDelegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class AttackViewScript : AlertViewScript {
	
	/// <summary>
	/// READY moves to ATTACK through the ready button. The enemy coroutine moves ATTACK to DEAD,
	/// and a killing blow moves it to WON. DEAD and WON both end with a tap that calls
	/// fightOverDelegate.
	/// </summary>
	public enum ATTACK_STATE { READY, ATTACK, DEAD, WON};
	
	private string attackImpactOnHero = string.Empty;
	private string attackImpactOnEnemy = string.Empty;
	private string heroName = "@";
	private string enemyName = "E";
	
	/// <summary>
	/// Number of OnGUI calls a hit or miss text stays visible. The text's alpha is the remaining
	/// count divided by this value, so the text fades from 1 to 0 as the counter runs down.
	/// </summary>
	private const int MAX_COUNT = 155;
	/// <summary>
	/// Gets the AttackObject when the hero won and null when the hero died.
	/// </summary>
	public delegate void FightOverDelegate(AttackObject obj);
	
	
	
	private Rect attackImpactOnHerorRect;
	private Rect attackImpactOnEnemyRect;
	private Rect heroHealthScoreRect;
	private Rect enemyHealthScoreRect;
	private Rect heroNameRect;
	private Rect enemyNameRect;
	private string heroHealthScore;
	private string enemyHealthScore;
	
	private int enemyHealth;
	private int enemyHealthMax;
	private bool isEnemyStunnable = true;
	private int enemyDamage;
	private int heroHealthMax;
	private float enemyRecoveryTime;
	private int showCounterHero = MAX_COUNT;
	private int showCounterEnemy = MAX_COUNT;
	
	private bool isEnemyDead;
	private bool isHeroDead;
	
	public FightOverDelegate fightOverDelegate;
	
	/// <summary>
	/// Entry i drives the action at index i of hero.ProgressiveObjects(), so Update depends on both
	/// lists having the same order and length.
	/// </summary>
	List<ProgressButtonScript> progressScripts = new List<ProgressButtonScript>();

	Color originalColor;

	
	public new virtual void Start () {
		heroName = GS(LanguageManager.StringKey.AP_PLAYER);
		enemyName = GS(LanguageManager.StringKey.AP_ENEMY);
		buttonLabels = new List<string> {GS(LanguageManager.StringKey.AP_READY)};
		
		base.Start ();
		originalColor = new Color(1.0f,0.0f,0.0f,1.0f);
		
		title = attackObject.title;
		subtitle = attackObject.subtitle;
		
		// Taking the camera centre in screen pixels, half the device width to the left gives the
		// left edge and half the height up gives the top edge. GUI rects have a top-left origin,
		// so each y below is Screen.height minus the distance from that top.
		float leftX = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x - deviceWidthInPixels/2;
		float topY = Camera.main.WorldToScreenPoint(Camera.main.transform.position).y + deviceHeightInPixels/2;
		titleRect = new Rect(leftX + 2*paddingInPixels,Screen.height - (topY-paddingInPixels),deviceWidthInPixels - 4*paddingInPixels,1*buttonHeightInPixels);
		subTitleRect = new Rect(leftX + 2*paddingInPixels,Screen.height - (topY-(2*paddingInPixels + buttonHeightInPixels)),deviceWidthInPixels - 4*paddingInPixels,1*buttonHeightInPixels);	
		
		
		// Rows stack downward, each half a button high: impact text at 3 paddings plus 2 button
		// heights, health at 2.5 heights, names at 3 heights. The hero column starts 2 paddings in
		// and the enemy column starts at the middle of the screen.
		attackImpactOnHerorRect = new Rect(leftX + 2*paddingInPixels, Screen.height - (topY-(3*paddingInPixels + 2*buttonHeightInPixels)), (deviceWidthInPixels-4*paddingInPixels)/2,1*buttonHeightInPixels/2);
		attackImpactOnEnemyRect = new Rect(leftX + deviceWidthInPixels/2, Screen.height - (topY-(3*paddingInPixels + 2*buttonHeightInPixels)), (deviceWidthInPixels-4*paddingInPixels)/2,1*buttonHeightInPixels/2);
		
		heroHealthScoreRect = new Rect(leftX + 2*paddingInPixels, Screen.height - (topY-(3*paddingInPixels + 2.5f*buttonHeightInPixels)), (deviceWidthInPixels-4*paddingInPixels)/2,1*buttonHeightInPixels/2);
		enemyHealthScoreRect = new Rect(leftX + deviceWidthInPixels/2, Screen.height - (topY-(3*paddingInPixels + 2.5f*buttonHeightInPixels)), (deviceWidthInPixels-4*paddingInPixels)/2,1*buttonHeightInPixels/2);		
		
		heroNameRect = new Rect(leftX + 2*paddingInPixels, Screen.height - (topY-(3*paddingInPixels + 3*buttonHeightInPixels)), (deviceWidthInPixels-4*paddingInPixels)/2,1*buttonHeightInPixels/2);
		enemyNameRect = new Rect(leftX + deviceWidthInPixels/2, Screen.height - (topY-(3*paddingInPixels + 3*buttonHeightInPixels)), (deviceWidthInPixels-4*paddingInPixels)/2,1*buttonHeightInPixels/2);
	
		enemyHealth = attackObject.enemyHP;
		enemyHealthMax = attackObject.enemyHP;
		// Enemies with more than 200 max HP ignore stunner hits.
		if (enemyHealthMax > 200) {
			isEnemyStunnable = false;
		}		
		enemyRecoveryTime = attackObject.enemyRecoveryTime;
		enemyDamage = attackObject.enemyDamage;
		
		heroHealthMax = attackObject.hero.maxHealth;
		
	}
	
	
	
	private void PlaceProgressButton(int weaponNum, string weaponDetail) {
		Transform weapon = PlaceButton();	
		ProgressButtonScript script = AddProgressButtonScript(weapon , weaponDetail, weaponNum);
		
		script.touchDownDelegate = ReactToProgressButtonTap;	
		// Buttons form two columns by weaponNum % 2, with one row per pair by weaponNum / 2. For
		// example, weaponNum 3 is the right column of the second row: 2 paddings plus 1.5 button
		// widths right, and 4 paddings plus 5 button heights down from topLeft.
		weapon.transform.position = topLeft + new Vector3((1+weaponNum % 2)* padding + ((weaponNum % 2)+0.5f)*buttonSize.x,-(3+weaponNum/2) * padding -  (4+weaponNum/2) * buttonSize.y,0);
		
		
		progressScripts.Add(script);
	}
	
	void Update() {
		if(state == ATTACK_STATE.ATTACK)
		{
			// Clamped at 0 so that the enemy coroutine's exact check against 0 becomes true once
			// the stun runs out.
			enemyStunTimeLeft = Mathf.Max(0,enemyStunTimeLeft - Time.deltaTime);
			// Recovery advances for every action first, then each button shows its completion and
			// current supply count.
			foreach (AttackProgressiveObject obj in attackObject.hero.ProgressiveObjects()) {
				obj.Update(Time.deltaTime);
			}
			for (int i=0; i < attackObject.hero.ProgressiveObjects().Count; i++) {
				
				AttackProgressiveObject obj = attackObject.hero.ProgressiveObjects()[i];
				ProgressButtonScript script = progressScripts[i];
				script.barDisplay = obj.CompletionPercentage();
				string label = obj.actionName;
				if (obj.usesResource) {
					label += " (" + SupplyManager.Instance.nameDictionary[obj.resource] + ": " + attackObject.hero.supplies[obj.resource] + ")";
				}else if (obj.isConsumable) {
					label += " (" + SupplyManager.Instance.nameDictionary[obj.type] + ": " + attackObject.hero.supplies[obj.type] + ")";
				}
				script.text = label;
			}
		}	
		
		// Rebuilt every frame in every state, so OnGUI always shows current HP.
		heroHealthScore = attackObject.hero.currentHealth + SupplyManager.SlashString() + heroHealthMax + " " + GS(LanguageManager.StringKey.AP_HP);
		enemyHealthScore = enemyHealth + SupplyManager.SlashString() + enemyHealthMax + " " + GS(LanguageManager.StringKey.AP_HP);
		
	}
	
	Transform readyButton;
	public ATTACK_STATE state = ATTACK_STATE.READY;
	public override void LoadDetails() {
		
		
		// Each call builds the UI for the current state only, so callers set state first and then
		// call this.
		if(state == ATTACK_STATE.READY) {
			readyButton = PlaceAlertButton(0);
		} else if(state == ATTACK_STATE.ATTACK) {
			for (int i=0; i < attackObject.hero.ProgressiveObjects().Count; i++) {
				AttackProgressiveObject obj = attackObject.hero.ProgressiveObjects()[i];
				string label = obj.actionName;
				if (obj.usesResource) {
					// Seeds a missing resource count with 0, so this lookup and the later ones in
					// Update and ReactToProgressButtonTap find the key.
					if (!attackObject.hero.supplies.ContainsKey(obj.resource)) {
						attackObject.hero.supplies[obj.resource] = 0;
					}
					label += " (" + SupplyManager.Instance.nameDictionary[obj.resource] + SupplyManager.ColonString() + attackObject.hero.supplies[obj.resource] + ")";
				}else if (obj.isConsumable) {
					label += " (" + SupplyManager.Instance.nameDictionary[obj.type] + SupplyManager.ColonString() + attackObject.hero.supplies[obj.type] + ")";
				}				
				PlaceProgressButton(i,label);	
			}			
			// Started when entering ATTACK; enemyRecoveryTime is the wait between enemy attacks.
			StartCoroutine(AttackByEnemy(attackObject.enemyRecoveryTime));
		} else if (state == ATTACK_STATE.DEAD) {
			buttonLabels[0] = GS(LanguageManager.StringKey.AP_DEATH);
			
			// Action buttons are destroyed and one alert button is placed with the death label.
			for (int i=0; i < progressScripts.Count; i++) {
				ProgressButtonScript script = progressScripts[i];
				if (script != null && script.gameObject != null) {
					GameObject.Destroy(script.gameObject);	
				}
			}
			
			PlaceAlertButton(0);
		} else if (state == ATTACK_STATE.WON) {
			
			
			buttonLabels[0] = GS(LanguageManager.StringKey.AP_LOOT);
				
			for (int i=0; i < progressScripts.Count; i++) {
				ProgressButtonScript script = progressScripts[i];
				if (script != null && script.gameObject != null) {
					GameObject.Destroy(script.gameObject);	
				}
			}
						
			PlaceAlertButton(0);
			
		}
		
		
	}
	
	
	public AttackObject attackObject;
	
	private IEnumerator AttackByEnemy(float delay) {
		 // The loop checks again after each wait, so a fight that ends during the delay stops
		 // without a final strike.
		 while (!isEnemyDead && !isHeroDead) {
			yield return new WaitForSeconds(delay);
			if (isEnemyDead || isHeroDead) {
				break;	
			}
			if (enemyStunTimeLeft == 0) {
				// Integer Random.Range gives 0 to 9. The enemy hits 9 times in 10, or 8 in 10 once
				// the evasion perk event is done.
				int attackProb = UnityEngine.Random.Range(0,10);
				int requiredProb = EventManager.Instance.IsEventDone(EventManager.DREVENT.EVEASION_PERK_EARNED)?8:9;
				// Reset for hits and misses alike, so either text shows.
				showCounterHero = MAX_COUNT;
				if (attackProb < requiredProb) {
					attackObject.hero.currentHealth -= enemyDamage;	
					attackImpactOnHero = SupplyManager.MinusString() + enemyDamage;
				} else {
					attackImpactOnHero = GS(LanguageManager.StringKey.AP_MISSED);
				}
				if (attackObject.hero.currentHealth <= 0) {
					isHeroDead = true;
					state = ATTACK_STATE.DEAD;
					LoadDetails();	
				}
			}
		}
	}	
		

	float enemyStunTimeLeft;
	
	void OnGUI() {
		if (title != null) {
			style.fontSize = (int)(0.07*Screen.width * LanguageManager.Instance.fontSizeMultiplier);
			style.fontStyle = FontStyle.Bold;
			GUI.Label(titleRect,title,style);
			style.fontSize = (int)(0.05*Screen.width * LanguageManager.Instance.fontSizeMultiplier);
			style.fontStyle = FontStyle.Normal;
			
			GUI.Label(subTitleRect,subtitle,style);	
		}
		
		// Before the fight starts, only the title and subtitle are drawn.
		if (state == ATTACK_STATE.READY) {
			return;
				
		}
		
		Color drawColor = new Color(0,0,0,1);
		// Heal text, which starts with the plus string, fades in green. Damage and miss text fade
		// in originalColor red.
		if (attackImpactOnHero.StartsWith(SupplyManager.PlusString()))
			drawColor = new Color(0,1,0,(float)showCounterHero/((float)MAX_COUNT));
		else
			drawColor = new Color(originalColor.r, originalColor.g, originalColor.b, (float)showCounterHero/((float)MAX_COUNT));

		 style.normal.textColor = drawColor; 
		
		// Falls by one per OnGUI call, and Unity can make several calls a frame, so the fade
		// length counts GUI events rather than frames.
		if (showCounterHero > 0) {
			showCounterHero -=1;	
			GUI.Label(attackImpactOnHerorRect,attackImpactOnHero,style);
		}

		drawColor = new Color(originalColor.r, originalColor.g, originalColor.b, (float)showCounterEnemy/((float)MAX_COUNT));
		style.normal.textColor = drawColor; 
		if (showCounterEnemy > 0) {
			showCounterEnemy -=1;	
			GUI.Label(attackImpactOnEnemyRect,attackImpactOnEnemy,style);
		}
		style.normal.textColor = Color.black;
		// Hero HP below 10 is drawn red. The colour is set back to black afterwards so the enemy
		// score and names stay black.
		if (attackObject.hero.currentHealth < 10) {
			style.normal.textColor = Color.red;	
		}
		GUI.Label(heroHealthScoreRect,heroHealthScore,style);
		style.normal.textColor = Color.black;
		GUI.Label(enemyHealthScoreRect,enemyHealthScore,style);

		GUI.Label(heroNameRect,heroName,style);
		GUI.Label(enemyNameRect,enemyName,style);
	}
	
	public override void ReactToButtonTap (int num)
	{
		// The ready tap removes the ready button, then LoadDetails places the action buttons and
		// starts enemy attacks.
		if (state == ATTACK_STATE.READY) {
			state = ATTACK_STATE.ATTACK;
			GameObject.Destroy(readyButton.gameObject);
			LoadDetails();
		} else if(state == ATTACK_STATE.DEAD) {
			fightOverDelegate(null);
		} else if (state == ATTACK_STATE.WON) {
			fightOverDelegate(attackObject);	
		}
			
	}
	
	public void ReactToProgressButtonTap (int num)
	{
		List<AttackProgressiveObject> progressiveObjs = attackObject.hero.ProgressiveObjects();
		AttackProgressiveObject obj = progressiveObjs[num];
		// Taps on an action that is still recovering are ignored.
		if (obj.isReady()) {
			bool hasAvailable = false;
			// Resource actions and consumables spend one unit from supplies, and other actions are
			// free. With zero units nothing happens, except that recovery still restarts below.
			if (obj.usesResource) {
				if (attackObject.hero.supplies[obj.resource] > 0) {
					attackObject.hero.supplies[obj.resource]-=1;
					hasAvailable = true;	
				}
			} else if (obj.isConsumable) {
				if (attackObject.hero.supplies[obj.type] > 0) {
					attackObject.hero.supplies[obj.type]-=1;
					hasAvailable = true;		
				}
			}else {
				hasAvailable = true;
			}
			if (hasAvailable) {
				PlayWeaponSound(obj.type);
				
				if (obj.isWeapon) {
					int attackProb = UnityEngine.Random.Range(0,10);
					// The hero hits 8 times in 10, or 9 in 10 with the precision perk.
					int requiredProb = EventManager.Instance.IsEventDone(EventManager.DREVENT.PRECISION_PERK_EARNED)?9:8;
					if (attackProb < requiredProb) {
						if (obj.isStunner) {
							if (isEnemyStunnable) {
								// A stunner's damage value becomes the stun duration in seconds,
								// counted down in Update.
								enemyStunTimeLeft = obj.damage;	
							}
						} else {
							enemyHealth -= obj.damage;
							showCounterEnemy = MAX_COUNT;
							attackImpactOnEnemy = SupplyManager.MinusString() + obj.damage;
							// Weapons are reloaded and LoadDetails shows the loot button. The
							// return skips StartRecovery once the fight is won.
							if (enemyHealth <= 0) {
								isEnemyDead = true;
								state = ATTACK_STATE.WON;
								subtitle = GS(LanguageManager.StringKey.AP_LIFE_TAKEN);
								attackObject.hero.ReloadWeapons();
								LoadDetails();
								return;
							}
						}
					} else {
						showCounterEnemy = MAX_COUNT;	
						attackImpactOnEnemy = GS(LanguageManager.StringKey.AP_MISSED);
					}
				} else if (obj.isHealth) {
					// Capped at max health: with max 50, current 45 and heal 10 the result is 50,
					// while the text still shows +10.
					attackObject.hero.currentHealth = Mathf.Min(attackObject.hero.maxHealth,attackObject.hero.currentHealth+obj.damage);
					showCounterHero = MAX_COUNT;
					attackImpactOnHero = SupplyManager.PlusString() + obj.damage;
				}
				
			}
			obj.StartRecovery();
		}
	}
	
	/// <summary>
	/// Maps supply types to sounds; types not listed play nothing.
	/// </summary>
	private void PlayWeaponSound(SupplyManager.SUPPLY weapon) {
		if (weapon == SupplyManager.SUPPLY.CURED_MEAT)
			SoundManagerScript.Instance.MakeEatingSound();
		else if (weapon == SupplyManager.SUPPLY.BONE_SPEAR)
			SoundManagerScript.Instance.MakeStabbingSound();
		else if (weapon == SupplyManager.SUPPLY.IRON_SWORD)
			SoundManagerScript.Instance.MakeSwordSound();
		else if (weapon == SupplyManager.SUPPLY.STEEL_SWORD)
			SoundManagerScript.Instance.MakeSwordSound();
		else if (weapon == SupplyManager.SUPPLY.RIFLE)
			SoundManagerScript.Instance.MakeRifleSound();
		else if ( weapon == SupplyManager.SUPPLY.BOLAS)
			SoundManagerScript.Instance.MakeBolasSound();
		else if (weapon == SupplyManager.SUPPLY.KATANA)
			SoundManagerScript.Instance.MakeSwordSound();
		else if (weapon == SupplyManager.SUPPLY.GRANADE)
			SoundManagerScript.Instance.MakeGranadeSound();
		else if (weapon == SupplyManager.SUPPLY.CARBINE)
			SoundManagerScript.Instance.MakeCarbineSound();
		else if (weapon == SupplyManager.SUPPLY.CANNON)
			SoundManagerScript.Instance.MakeCannonSound();
	}
}
