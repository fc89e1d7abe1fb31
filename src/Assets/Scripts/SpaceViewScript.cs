/*
 * Runs the flight stage: the ship is steered sideways by two buttons while meteors fall from above
 * the view at a shrinking interval, and a timed coroutine fades a sequence of captions in and out.
 * Start measures the camera's world-space view, turns a placeholder sprite into a screen rect, and
 * starts the caption coroutine. Update wraps the ship horizontally, spawns meteors, watches for a
 * crash and advances the fade counters. OnGUI draws the caption at the current alpha plus a
 * thrusters/hull status line. The coroutine and Update share the three fade counters, and setting
 * all three to zero restarts the fade. When the caption sequence reaches its last entry it sets
 * gameWon, sends the ship upward and ends at the game-over view.
 */
using System.Collections;
using UnityEngine;

public class SpaceViewScript : BaseViewScript
{
	public GameObject spaceShip;
	public GameObject wButton;
	public GameObject eButton;

	/// <summary>
	/// Fade timings in seconds. They are not const because the ending lengthens MAX_KEEP_COUNT for
	/// the final captions.
	/// </summary>
	private float MAX_UP_COUNT = 0.5f;
	private float MAX_KEEP_COUNT = 2.0f;
	private float MAX_DOWN_COUNT = 1.0f;
	
	private Rect notificationRect  = new Rect();
	
	/// <summary>
	/// Update fills these in order: up, then keep, then down. Resetting all three to zero replays
	/// the fade from transparent.
	/// </summary>
	private float upCounter;
	private float keepCounter;
	private float downCounter;
	private float alpha;
	private Color originalColor;
	
	private Transform meterorPrefab;
	private float timeLeftToShoot;
	/// <summary>
	/// Delay before the next meteor. Each spawn shrinks it by 20% down to a floor of 0.2s (2.0,
	/// 1.6, 1.28, ...), so the floor is reached after 11 spawns.
	/// </summary>
	private float shootTime = 2.0f;
	/// <summary>
	/// Set by the button handlers and applied to the ship in every playing frame.
	/// </summary>
	private Vector2 velocity = new Vector2(0.0f, 0.0f);
	
	private bool moveRight;
	private float width;
	private float height;
	
	private float meterorY;
	private float minX;
	private float maxX;
	
	private bool gameWon;
	private Rect resultNotification;
	
	private bool shouldShow;
	private string not = string.Empty;
	public GameObject notificationPlaceHolder;
	
	private SpaceShipScript spaceshipScript;
	
	private Rect statusRect;
	
	private bool isGameLost;
	
	public override void Start ()
	{	
		base.Start ();	
		
		// Ids 1 and 2 are read by ReactToButtonTap as right and left.
		AddButtonScript(eButton.transform, string.Empty, 1);
		AddButtonScript(wButton.transform, string.Empty, 2);
		
		Camera cam = Camera.main;  
        // For an orthographic camera the visible height is twice orthographicSize. For example,
        // size 5 with aspect 0.5625 gives height 10 and width 5.625.
        height = 2f * cam.orthographicSize;  
        width = height * cam.aspect;
		
		meterorPrefab = GameManagerScript.Instance.meterorPrefab;
		// Meteors start three paddings above the top edge, so they enter from off-screen.
		meterorY = Camera.main.transform.position.y + height/2.0f + 3 * padding;
		minX = Camera.main.transform.position.x - width/2.0f;
		maxX = Camera.main.transform.position.x + width/2.0f;		
		
		// The placeholder only marks where captions go; it is measured and then removed.
		notificationRect = RectOfSprite(notificationPlaceHolder);
		Destroy(notificationPlaceHolder);
		originalColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		style.alignment = TextAnchor.MiddleCenter;
		
		StartCoroutine( SetConversation() );
		
		// The status label takes its size and vertical position from the left-move button, but its
		// x is moved to the view's left edge plus padding.
		float leftX = Camera.main.WorldToScreenPoint(Camera.main.transform.position).x - deviceWidthInPixels / 2.0f;
		statusRect = RectOfSprite(wButton);
		statusRect.x = leftX + paddingInPixels;
		
		spaceshipScript = spaceShip.GetComponent<SpaceShipScript>();
	}
  	
	public Rect RectOfSprite(GameObject objectToBeRendered)
	{
        // Converts the renderer's world bounds to a GUI rect. Screen y grows upward and GUI y
        // grows downward, so the top is Screen.height minus the center's y minus half the height.
        Vector3 center = Camera.main.WorldToScreenPoint(objectToBeRendered.renderer.bounds.center);
        Vector3 extents = Camera.main.WorldToScreenPoint(objectToBeRendered.renderer.bounds.max) - Camera.main.WorldToScreenPoint(objectToBeRendered.renderer.bounds.min);
        return new Rect(center.x - extents.x / 2.0f, Screen.height - center.y - extents.y / 2.0f, extents.x, extents.y);
    }
	
	private void Update ()
	{	
		if(spaceShip != null)
		{			
			// Once the ship climbs past 3/5 of the view height above the camera center (the top
			// edge is at 1/2), it is destroyed, and every ship-dependent block below is skipped
			// from then on.
			if(spaceShip.transform.position.y > Camera.main.transform.position.y + 3 * height/5.0f)
			{
				Destroy(spaceShip);
			}
		}
		
		if(spaceShip != null)
		{			
			// Fires only when isCrashed changes. The counters reset so the crash message fades in,
			// and a return to the starship view is scheduled.
			if(isGameLost != spaceshipScript.isCrashed)
			{
				upCounter = 0.0f;
				keepCounter = 0.0f;
				downCounter = 0.0f;
			
				StartCoroutine( LoadStarShipLauncher() );
			}
			
			isGameLost = spaceshipScript.isCrashed;
		}		
		
		if(!gameWon 
			&& spaceShip != null
			&& !spaceshipScript.isCrashed)
		{
			// Leaving one side of the view puts the ship at the opposite edge.
			if(spaceShip.transform.position.x > Camera.main.transform.position.x + width/2.0f)
			{
				spaceShip.transform.position = 
					new Vector3(Camera.main.transform.position.x - width/2.0f, 
								spaceShip.transform.position.y,
								spaceShip.transform.position.z);
			}
			else if(spaceShip.transform.position.x < Camera.main.transform.position.x - width/2.0f)
			{
				spaceShip.transform.position = 
					new Vector3(Camera.main.transform.position.x + width/2.0f,
								spaceShip.transform.position.y,
								spaceShip.transform.position.z);
			}
			// Overwrites the body's velocity every frame, so only the button-driven horizontal
			// speed applies. After gameWon this block is skipped, so the upward velocity set by
			// the coroutine persists.
			spaceShip.rigidbody2D.velocity = velocity;
			
			// timeLeftToShoot starts at zero, so the first meteor spawns on the first playing
			// frame.
			if(timeLeftToShoot <= 0.0f)
			{
				Transform meteor = Instantiate(meterorPrefab) as Transform;
				meteor.position = new Vector3(Random.Range(minX, maxX), meterorY, 0.0f);
				meteor.parent = transform;
				timeLeftToShoot = shootTime;
				shootTime = Mathf.Max(shootTime * 0.8f, 0.2f);
			}
			else
			{
				timeLeftToShoot -= Time.deltaTime;
			}
		}
		
		// With the default timings, alpha rises from 0 to 1 over 0.5s, holds for 2s, then falls to
		// 0 over 1s. After that, no branch runs and alpha stays at 0.
		if(upCounter < MAX_UP_COUNT)
		{
			upCounter += Time.deltaTime;
			alpha = Mathf.Min(1.0f, upCounter/MAX_UP_COUNT);
		}
		else if(keepCounter < MAX_KEEP_COUNT)
		{
			keepCounter += Time.deltaTime;
			alpha = 1.0f;
		}
		else if(downCounter < MAX_DOWN_COUNT)
		{
			downCounter += Time.deltaTime;
			alpha = Mathf.Max(0.0f, (MAX_DOWN_COUNT - downCounter)/MAX_DOWN_COUNT);
		}
	}
	
	/// <summary>
	/// Ignored after the win. Speed is 0.275 per thruster, capped at 2.2, so 4 thrusters give 1.1
	/// and 8 or more reach the cap.
	/// </summary>
	public override void ReactToButtonTap(int num)
	{
		if(gameWon)
		{
			return;
		}
		
		if(num == 1)
		{
		   	moveRight = true;
			velocity = new Vector2(Mathf.Min(0.275f * spaceshipScript.thrusters, 2.2f), 0.0f);
		}
		else
		{
			moveRight = false;
		    velocity = new Vector2(-1.0f * Mathf.Min(0.275f * spaceshipScript.thrusters, 2.2f), 0.0f);
		}
	}
	
	/// <summary>
	/// Releasing either button stops horizontal movement.
	/// </summary>
	public override void ReactToButtonUp(int num)
	{
		if(gameWon)
		{
			return;
		}
		
		velocity = new Vector2(0.0f, 0.0f);
	}
	
	private IEnumerator LoadStarShipLauncher()
	{
		yield return new WaitForSeconds(3.0f);
		GameManagerScript.Instance.LoadStarShipView(this.gameObject);
	}
		
	/// <summary>
	/// Shows a new caption every 5 seconds; resetting the counters replays the fade for each one.
	/// </summary>
	private IEnumerator SetConversation()
	{
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_TAUNTING_SKY);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_AIR_THINS);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_TEMPERATURE_DROPS);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_ALONE_WITH_CREATURE);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_SCARS_HISTORY);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_STARSHIP_SPUTTERS);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_MUST_FIND_BLACKHOLE);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_WALL_OF_ASTEROIDS);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_SO_COLD);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_MUST_BE_BLACKHOLE);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_UNIMAGINED_END);
		yield return new WaitForSeconds(5.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_POWER_CEASE);
		// Marks the win and pushes the ship straight up. Update no longer overrides this velocity
		// once gameWon is set.
		if(!gameWon)
		{
			gameWon = true;
			spaceShip.rigidbody2D.velocity = new Vector2(0.0f, 2.2f);			
		}
		yield return new WaitForSeconds(5.0f);
		
		// Game Won
		MAX_UP_COUNT = 0.5f;
		// Longer hold for the closing captions: 0.5 + 5 + 1 = 6.5s, which fits inside the 7-second
		// wait.
		MAX_KEEP_COUNT = 5.0f;
		MAX_DOWN_COUNT = 1.0f;
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_SORRY_FOR_EVERYTHING);
		yield return new WaitForSeconds(7.0f);
		
		upCounter = 0.0f;
		keepCounter = 0.0f;
		downCounter = 0.0f;
		
		not = GS(LanguageManager.StringKey.SVP_SILENT_SINK);
		yield return new WaitForSeconds(10.0f);
		
		// Sets the game-over flag before loading the game-over view.
		GameManagerScript.Instance.isGameOver = true;
		GameManagerScript.Instance.LoadGameOverView(this.gameObject);
	}
	
	private void OnGUI()
	{
		Color c = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);
		style.normal.textColor = c;
		
		style.fontSize = (int)((0.05 * Screen.width) * LanguageManager.Instance.fontSizeMultiplier);
		style.alignment = TextAnchor.MiddleCenter;
		// After a crash, the crash message replaces the caption and uses the same fade alpha.
		if(!isGameLost)
		{
			GUI.Label(notificationRect, not, style);
		}
		else
		{
			GUI.Label(notificationRect, GS(LanguageManager.StringKey.SVP_SHIP_CRASH), style);
		}
		
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = (int)((0.035 * Screen.width) * LanguageManager.Instance.fontSizeMultiplier);
		style.normal.textColor = Color.grey;
		// Hull values below 5 are drawn in red instead of grey.
		if(spaceshipScript.hullHP < 5)
		{
			style.normal.textColor = Color.red;
		}
		GUI.Label(statusRect, 
			GS(LanguageManager.StringKey.SVP_THRUSTERS) + " " + spaceshipScript.thrusters + 
			"\n" + GS(LanguageManager.StringKey.SVP_HULL_HP) + " " + spaceshipScript.hullHP, style);
	}
}
