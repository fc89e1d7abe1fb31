using UnityEngine;

public class AttackProgressiveObject {

	public SupplyManager.SUPPLY type;
	public string actionName;
	public bool isConsumable;
	public bool usesResource;
	public SupplyManager.SUPPLY resource;
	public float recoveryTime, currentlyElapsedTime;
	public bool isWeapon, isHealth, isStunner;
	public int damage;

	public AttackProgressiveObject () {

	}

    public bool isReady()
    {
        // Exact equality holds because Update clamps with Mathf.Min, which returns recoveryTime
        // itself once reached.
        return (recoveryTime == currentlyElapsedTime);
    }

	public void Update(float time) {
		// Clamped so the elapsed time never passes recoveryTime.
		currentlyElapsedTime = Mathf.Min(recoveryTime, currentlyElapsedTime + time);
	}


	public float CompletionPercentage() {
		//this magic number should be in sync with the contents of the wood_health_bar.prefab.  Right now that contains 97% of the wood_health_bar_empty image
		return (currentlyElapsedTime / recoveryTime) * 0.97f; 
	}

	public void StartRecovery() {
		currentlyElapsedTime = 0f;
	}

}
