/*
 * Plays one-shot sound effects through one scene-wide instance reached via Instance. Clips come
 * from fields set on the component. Fixed-event methods always play one assigned clip, while the
 * others pick a random clip from their list. Every method ends in MakeSound, which plays at this
 * object's position, so nothing here tracks or stops a sound once it has started.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManagerScript : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake by each instance, so the last instance to wake is the one callers reach.
	/// </summary>
	public static SoundManagerScript Instance;
	//	clips
	public AudioClip thunderSound;
	public AudioClip wolfSound;
	public AudioClip stokeFireSound;
	public AudioClip finalCannonFireSound;
	public AudioClip sheEntersSound;
	public AudioClip silentWoodIntroSound;
	public AudioClip dustypathIntroSound;
	public AudioClip cowSound;
	public AudioClip chickenSound;
	public AudioClip introSound;

	/// <summary>
	/// Each list needs at least one clip before its matching method is called, because the random
	/// pick has no guard for an empty list.
	/// </summary>
	public List<AudioClip> shufflingSounds;
	public List<AudioClip> beastSounds;
	public List<AudioClip> beastDistantSounds;
	public List<AudioClip> scratchingSounds;
	public List<AudioClip> knockSounds;
	public List<AudioClip> gunshotDistantSounds;
	public List<AudioClip> gunshotSounds;
	public List<AudioClip> gunshotGroupSounds;
	
	public List<AudioClip> birdSounds;
	public List<AudioClip> lizardSounds;
	public List<AudioClip> manSounds;
	public List<AudioClip> manScreamingSounds;
	public List<AudioClip> sniperSounds;
	public List<AudioClip> rifleSounds;
	public List<AudioClip> swordSounds;
	
	public List<AudioClip> houseSounds;
	public List<AudioClip> caveSounds;
	public List<AudioClip> citySounds;

	public List<AudioClip> bolasSounds;
	public List<AudioClip> grenadeSounds;
	public List<AudioClip> carbineSounds;
	public List<AudioClip> eatingSounds;
	public List<AudioClip> stabbingSounds;

	public List<AudioClip> cannonSounds;


	//functions
	void Awake()
	{
		// A second instance only logs an error and still replaces Instance.
		if(Instance != null)
			Debug.LogError("Multiple instances of GameManagerScript!");
		
		Instance = this;
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayIntroSound()
	{
		MakeSound(introSound);
	}

	public void MakeHerIntroSound()
	{
		MakeSound(sheEntersSound);
	}

	public void MakeSilentWoodIntroSound()
	{
		MakeSound(silentWoodIntroSound);
	}

	public void MakeDustyPathIntroSound()
	{
		MakeSound(dustypathIntroSound);
	}

	public void MakeCowSound()
	{
		MakeSound(cowSound);
	}

	public void MakeChickenSound()
	{
		MakeSound(chickenSound);
	}

	public void MakeCannonSound()
	{
		// Random.Range with int arguments excludes the maximum, so with 3 clips i is 0, 1 or 2.
		// With an empty list it returns 0, and the index throws ArgumentOutOfRangeException.
		int i = Random.Range(0, cannonSounds.Count);
		AudioClip sound = cannonSounds[i];
		MakeSound(sound);
	}

	public void MakeBeastSound()
	{
		// Same random pick as the cannon sound. Every list-based method below follows this
		// pattern.
		int i = Random.Range(0, beastSounds.Count);
		AudioClip sound = beastSounds[i];
		MakeSound(sound);
	}

	public void MakeDistantBeastSound()
	{
		int i = Random.Range(0, beastDistantSounds.Count);
		AudioClip sound = beastDistantSounds[i];
		MakeSound(sound);
	}

	public void MakeShufflingSound()
	{
		int i = Random.Range(0, shufflingSounds.Count);
		AudioClip sound = shufflingSounds[i];
		MakeSound(sound);
	}

	public void MakeScratchingSound()
	{
		int i = Random.Range(0, scratchingSounds.Count);
		AudioClip sound = scratchingSounds[i];
		MakeSound(sound);
	}

	public void MakeKnockSound()
	{
		int i = Random.Range(0, knockSounds.Count);
		AudioClip sound = knockSounds[i];
		MakeSound(sound);
	}

	public void MakeDistantGunshotSound()
	{
		int i = Random.Range(0, gunshotDistantSounds.Count);
		AudioClip sound = gunshotDistantSounds[i];
		MakeSound(sound);
	}

	public void MakeGunshotSound()
	{
		int i = Random.Range(0, gunshotSounds.Count);
		AudioClip sound = gunshotSounds[i];
		MakeSound(sound);
	}

	public void MakeGroupGunshotSound()
	{
		int i = Random.Range(0, gunshotGroupSounds.Count);
		AudioClip sound = gunshotGroupSounds[i];
		MakeSound(sound);
	}

	public void MakeBirdSound()
	{
		int i = Random.Range(0, birdSounds.Count);
		AudioClip sound = birdSounds[i];
		MakeSound(sound);
	}

	public void MakeLizardSound()
	{
		int i = Random.Range(0, lizardSounds.Count);
		AudioClip sound = lizardSounds[i];
		MakeSound(sound);
	}

	public void MakeManSound()
	{
		int i = Random.Range(0, manSounds.Count);
		AudioClip sound = manSounds[i];
		MakeSound(sound);
	}

	public void MakeScreamingManSound()
	{
		int i = Random.Range(0, manScreamingSounds.Count);
		AudioClip sound = manScreamingSounds[i];
		MakeSound(sound);
	}

	public void MakeSniperSound()
	{
		int i = Random.Range(0, sniperSounds.Count);
		AudioClip sound = sniperSounds[i];
		MakeSound(sound);
	}

	public void MakeRifleSound()
	{
		int i = Random.Range(0, rifleSounds.Count);
		AudioClip sound = rifleSounds[i];
		MakeSound(sound);
	}

	public void MakeSwordSound()
	{
		int i = Random.Range(0, swordSounds.Count);
		AudioClip sound = swordSounds[i];
		MakeSound(sound);
	}

	public void MakeHouseSound()
	{
		int i = Random.Range(0, houseSounds.Count);
		AudioClip sound = houseSounds[i];
		MakeSound(sound);
	}

	public void MakeCaveSound()
	{
		int i = Random.Range(0, caveSounds.Count);
		AudioClip sound = caveSounds[i];
		MakeSound(sound);
	}

	public void MakeCitySound()
	{
		int i = Random.Range(0, citySounds.Count);
		AudioClip sound = citySounds[i];
		MakeSound(sound);
	}

	public void MakeBolasSound()
	{
		int i = Random.Range(0, bolasSounds.Count);
		AudioClip sound = bolasSounds[i];
		MakeSound(sound);
	}

	public void MakeGranadeSound()
	{
		int i = Random.Range(0, grenadeSounds.Count);
		AudioClip sound = grenadeSounds[i];
		MakeSound(sound);
	}

	public void MakeCarbineSound()
	{
		int i = Random.Range(0, carbineSounds.Count);
		AudioClip sound = carbineSounds[i];
		MakeSound(sound);
	}

	public void MakeStabbingSound()
	{
		int i = Random.Range(0, stabbingSounds.Count);
		AudioClip sound = stabbingSounds[i];
		MakeSound(sound);
	}

	public void MakeEatingSound()
	{
		int i = Random.Range(0, eatingSounds.Count);
		AudioClip sound = eatingSounds[i];
		MakeSound(sound);
	}

	/// <summary>
	/// Single-clip methods resume here: stoke fire, thunder, the wolf howl and the final cannon
	/// shot each play their one clip.
	/// </summary>
	public void MakeStokeFireSound()
	{
		MakeSound(stokeFireSound);
	}

	public void MakeThunderSound()
	{
		MakeSound(thunderSound);
	}

	public void MakeHowlSound()
	{
		MakeSound(wolfSound);
	}

	public void MakeFinalCannonSound()
	{
		MakeSound(finalCannonFireSound);
	}

	private void MakeSound(AudioClip originalClip)
	{
		// PlayClipAtPoint creates a temporary audio source that removes itself when the clip ends,
		// so sounds can overlap and need no cleanup.
		AudioSource.PlayClipAtPoint(originalClip, transform.position);
	}
}
