/*
 * Keeps one shared instance that swaps full-screen views. Each Load method destroys the view it is
 * handed, instantiates a prefab at the origin, and records it in currentView and activeMainView.
 * ShowAlertView replaces the current view with a screen-sized transparent sprite carrying an
 * AlertViewScript. AlertViewDismissed later rebuilds the screen named by activeMainView, which the
 * alert never changes. The class also counts play time and saves it to PlayerPrefs on pause and
 * quit, sets the sound level from a stored flag, and wires Soomla store events that record or
 * delete purchase keys.
 */
using UnityEngine;
using Soomla.Store;

public class GameManagerScript : MonoBehaviour {
	// Our instance to allow this script to be called without a direct connection.
	public static GameManagerScript Instance;


	// Our fonts
	public Font font;

	// Our Images
	public Texture2D emptyTex;
	public Texture2D fullTex;
	public Texture2D fullTexBlue;
	public Texture2D fullTexRed;
	public Texture2D fullTexBlack;
	public Texture2D emptyTexBlack;

	// Our Prefabs

	public Transform buttonBGPrefab;
	public Transform transparentPrefab;
	public Transform BuilderPrefab;
	public Transform WorkShopPrefab;
	public Transform MerchantPrefab;
	public Transform SupplyPrefab;
	public Transform DustyPathPrefab;
	public Transform SpacePrefab;
	public Transform StarShipPrefab;
	public Transform GameOverPrefab;
	public Transform SettingsPrefab;
	public Transform FarmPrefab;
	public Transform AttackVenueInfoPrefab;
	public Transform AttackPrefab;
	public Transform AttackLootPrefab;
	public Transform PerksListPrefab;
	public Transform SilentForestPrefab;
	public Transform cartNotificationPrefab;

	public Transform MainPrefab;
	/// <summary>
	/// Only LoadMainView sets this; the other Load methods leave it unchanged.
	/// </summary>
	public GameObject mainView;

	public Transform StepperPlusPrefab;
	public Transform StepperMinusPrefab;

	public Transform mapPrefab;


	// map objects and tags
	public Transform atPrefab;
	public Transform hFencePrefab;
	public Transform vFencePrefab;
	public Transform treePrefab;
	public Transform bushLandPrefab;
	public Transform desertPrefab;
	public Transform roadPrefab;
	public Transform startPrefab;
	public Transform coalMinePrefab;
	public Transform coalMineNAPrefab;
	public Transform battleFieldPrefab;
	public Transform battleFieldNAPrefab;
	public Transform iornMinePrefab;
	public Transform iornMineNAPrefab;
	public Transform sulpherMinePrefab;
	public Transform sulpherMineNAPrefab;
	public Transform housePrefab;
	public Transform houseNAPrefab;
	public Transform desertedTownPrefab;
	public Transform desertedTownNAPrefab;
	public Transform dampCavePrefab;
	public Transform dampCaveNAPrefab;
	public Transform murkySwampPrefab;
	public Transform murkySwampNAPrefab;
	public Transform outpostPrefab;
	public Transform outpostNAPrefab;
	public Transform alienshipPrefab;
	public Transform alienshipNAPrefab;
	public Transform boreholePrefab;
	public Transform boreholeNAPrefab;
	public Transform ruinedCityPrefab;
	public Transform ruinedCityNAPrefab;
	public Transform meterorPrefab;

	/// <summary>
	/// Names the screen to return to after an alert; AlertViewDismissed maps each value to its Load
	/// method.
	/// </summary>
	public enum View {
	    Main,
	    SilentForest,
	    DustyPath,
		Supply,
		Builder,
		Merchant,
		Workshop,
		Perks,
		Map,
		Spaceview,
		StarShipView,
		GameOver,
		Settings,
		Farm
	};

	// Our visible, current layout.
	public GameObject currentView;
	/// <summary>
	/// ShowAlertView does not change this, so while an alert is up it still names the screen
	/// beneath.
	/// </summary>
	public View activeMainView;
	/// <summary>
	/// While true, Update stops adding to totalTime; this class never sets it itself.
	/// </summary>
	public bool isGameOver;

	/// <summary>
	/// This class only gives these flags their false defaults and never reads them.
	/// </summary>
	public bool buttonTitleSilentForestNew = false;
	public bool buttonTitleWorkshopNew = false;
	public bool buttonTitleMerchantNew = false;
	public bool buttonTitleBuilderNew = false;
	public bool buttonTitleDustyPathNew = false;


	/// <summary>
	/// Seconds played, restored from the totaltime key in Start and written back on pause and on
	/// quit.
	/// </summary>
	public float totalTime = 0.0f;
	
	// Use this for initialization

	void Start () {
		// Set the default layout to the Main screen.
		activeMainView = View.Main;
		// Reads the stored play time, defaulting to 0, and writes it straight back so the key
		// exists from the first run.
		totalTime = PlayerPrefs.GetFloat("totaltime", 0.0f);
		PlayerPrefs.SetFloat("totaltime", totalTime);
		// A stored 1 under isSoundOff mutes all audio through the listener's global volume; any
		// other value, or a missing key, plays at full volume.
		bool isSoundOff = PlayerPrefs.GetInt("isSoundOff", 0) == 1;
		if(isSoundOff){
			AudioListener.volume = 0.0f;
		} else {
			AudioListener.volume = 1.0f;
		}
		// The handlers are attached before SoomlaStore.Initialize, so they are in place when the
		// store starts.
		StoreEvents.OnMarketPurchase += onMarketPurchase;
		StoreEvents.OnMarketRefund += onMarketRefund;
		StoreEvents.OnItemPurchased += onItemPurchased;
		StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
		StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
		StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
		StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
		StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
		StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;

 		SoomlaStore.Initialize(new SilentWoodAssetStore());
	}
	
	void Update() {

		//This will prevent the totaltime from counting if the game is over
		if(!isGameOver) {
			// Adds the real frame time each frame; for example, at 60 frames per second about one
			// second accrues every 60 calls.
			totalTime += Time.deltaTime;
		}

	}


	/// <summary>
	/// Unity runs Awake before any Start, so Instance is set before other scripts use it in Start;
	/// a second copy logs an error and then replaces the reference.
	/// </summary>
	void Awake () {
		if (Instance != null) {
			Debug.LogError("Multiple instances of GameManagerScript!");
		}
		
		Instance = this; // Point our instance to this instance.
	}



	// Various layout Load functions
	public void LoadSilentForestView(GameObject sender) {

		// Each Load method keeps the same order: it destroys the sender view, records the new View
		// value, instantiates the prefab and places it at the origin. Destroy is deferred to the
		// end of the frame, so the old and new views briefly coexist.
		Destroy(sender);


		activeMainView = View.SilentForest;
		Transform newSilentForestView = Instantiate(SilentForestPrefab) as Transform;
		currentView = newSilentForestView.gameObject;
		newSilentForestView.position = new Vector3(0, 0, 0);
	}


	public void LoadBuilderView(GameObject sender) {
		
		Destroy(sender);
		
		
		activeMainView = View.Builder;
		Transform newBuilderView = Instantiate(BuilderPrefab) as Transform;
		currentView = newBuilderView.gameObject;
		newBuilderView.position = new Vector3(0, 0, 0);
	}

	public void LoadWorkshopView(GameObject sender) {

		Destroy(sender);


		activeMainView = View.Workshop;
		Transform newWorkshopView = Instantiate(WorkShopPrefab) as Transform;
		currentView = newWorkshopView.gameObject;
		newWorkshopView.position = new Vector3(0, 0, 0);
	}

	public void LoadMainView(GameObject sender) {

		Destroy(sender);


		activeMainView = View.Main;
		Transform newMainView = Instantiate(MainPrefab) as Transform;
		currentView = newMainView.gameObject;
		// Keeps a reference to the latest main screen alongside currentView.
		mainView = newMainView.gameObject;
		newMainView.position = new Vector3(0, 0, 0);
		
	}

	public void LoadMerchantView(GameObject sender) {
		
		Destroy(sender);

		activeMainView = View.Merchant;
		Transform newMerchantView = Instantiate(MerchantPrefab) as Transform;
		currentView = newMerchantView.gameObject;
		newMerchantView.position = new Vector3(0, 0, 0);
	}
	
	public void LoadSupplyView(GameObject sender) {
		
		Destroy(sender);

		
		activeMainView = View.Supply;
		Transform newSupplyView = Instantiate(SupplyPrefab) as Transform;
		currentView = newSupplyView.gameObject;
		newSupplyView.position = new Vector3(0, 0, 0);
	}

	public void LoadDustyPathView(GameObject sender) {

		Destroy(sender);

		activeMainView = View.DustyPath;
		Transform newDustyPathView = Instantiate(DustyPathPrefab) as Transform;
		currentView = newDustyPathView.gameObject;
		newDustyPathView.position = new Vector3(0, 0, 0);
	}


	public void LoadMapView(GameObject sender) {

		Destroy(sender);

		activeMainView = View.Map;
		Transform newMapView = Instantiate(mapPrefab) as Transform;
		currentView = newMapView.gameObject;
		newMapView.position = new Vector3(0, 0, 0);
	}



	public void LoadPerksView(GameObject sender) {
		
		Destroy(sender);
		
		activeMainView = View.Perks;
		Transform newPerksView = Instantiate(PerksListPrefab) as Transform;
		currentView = newPerksView.gameObject;
		newPerksView.position = new Vector3(0, 0, 0);
	}

	public void LoadSpaceView(GameObject sender) {

		Destroy(sender);

		activeMainView = View.Spaceview;
		Transform newSpaceView = Instantiate(SpacePrefab) as Transform;
		currentView = newSpaceView.gameObject;
		newSpaceView.position = new Vector3(0, 0, 0);
	}

	public void LoadStarShipView(GameObject sender) {

		Destroy(sender);
		
		activeMainView = View.StarShipView;
		Transform newStarShipView = Instantiate(StarShipPrefab) as Transform;
		currentView = newStarShipView.gameObject;
		newStarShipView.position = new Vector3(0, 0, 0);
	}

	public void LoadGameOverView(GameObject sender) {

		Destroy(sender);
		
		activeMainView = View.GameOver;
		Transform newGameOverView = Instantiate(GameOverPrefab) as Transform;
		currentView = newGameOverView.gameObject;
		newGameOverView.position = new Vector3(0, 0, 0);
	}

	public void LoadSettingsView(GameObject sender) {
		
		Destroy(sender);
		
		activeMainView = View.Settings;
		Transform newSettingsView = Instantiate(SettingsPrefab) as Transform;
		currentView = newSettingsView.gameObject;
		newSettingsView.position = new Vector3(0, 0, 0);
	}

	public void LoadFarmView(GameObject sender) {
		
		Destroy(sender);
		
		activeMainView = View.Farm;
		Transform newFarmView = Instantiate(FarmPrefab) as Transform;
		currentView = newFarmView.gameObject;
		newFarmView.position = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// Unlike the Load methods, it destroys currentView itself rather than a passed sender, and it
	/// leaves activeMainView alone so that dismissal can rebuild the screen underneath.
	/// </summary>
	public AlertViewScript ShowAlertView() {

		Destroy(currentView);

		
		// Get render bounds
		Camera cam = Camera.main;
		
		// Screen size in pixels, used to stretch the backdrop over the whole screen.
		float px = cam.pixelWidth;
		float py = cam.pixelHeight;

		// Instantiate the background sprite
		Transform transParentSprite = Instantiate(transparentPrefab) as Transform;
		// The sprite's on-screen size in pixels, found by projecting its bounds' corners to screen
		// space.
		Vector3 parentSize = Camera.main.WorldToScreenPoint(transParentSprite.renderer.bounds.max) - Camera.main.WorldToScreenPoint(transParentSprite.renderer.bounds.min);
		Vector3 parentScale = transParentSprite.localScale;
		// Each axis scale is screen pixels over sprite pixels; for example, a sprite at scale 1
		// spanning 480 pixels on a 960-pixel-wide screen gets an x scale of 2.
		parentScale.x = px / parentSize.x;
		parentScale.y = py / parentSize.y;
		transParentSprite.localScale = parentScale;
		// Centres the backdrop on the camera in x and y, at depth 0.
		transParentSprite.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);

		
		// Instantiate our AlertView with a component and get that component to return it.
		transParentSprite.gameObject.AddComponent("AlertViewScript");
		AlertViewScript av = transParentSprite.gameObject.GetComponent<AlertViewScript>();
		// The backdrop becomes currentView, so AlertViewDismissed passes it as the sender that the
		// Load method destroys.
		currentView = transParentSprite.gameObject;



		return av;
	}


	/// <summary>
	/// Rebuilds the screen stored in activeMainView and hands it the alert backdrop as the view to
	/// destroy. Every View value has a branch here; a value without one would leave the backdrop on
	/// screen.
	/// </summary>
	public void AlertViewDismissed() {
		if (activeMainView == View.Main)
		{
			LoadMainView (currentView);
		}
		        else if (activeMainView == View.SilentForest)
                {
                        LoadSilentForestView(currentView);
                }
		        else if (activeMainView == View.DustyPath)
                {
                        LoadDustyPathView(currentView);
                }
		        else if (activeMainView == View.Supply)
                {
                        LoadSupplyView(currentView);
                }
		        else if (activeMainView == View.Builder)
                {
                        LoadBuilderView(currentView);
                }
		        else if (activeMainView == View.Merchant)
                {
                        LoadMerchantView(currentView);
                }
		        else if (activeMainView == View.Workshop)
                {
                        LoadWorkshopView(currentView);
                }
		        else if (activeMainView == View.Perks)
                {
                        LoadPerksView(currentView);
                }
		        else if (activeMainView == View.Map) 
                {
                        LoadMapView(currentView);
                }
		        else if (activeMainView == View.GameOver) 
                {
                        LoadGameOverView(currentView);
                }
		        else if (activeMainView == View.StarShipView) 
                {
                        LoadStarShipView(currentView);
                }
		        else if (activeMainView == View.Spaceview) 
                {
                        LoadSpaceView(currentView);
                }
                else if (activeMainView == View.Settings) 
                {
                        LoadSettingsView(currentView);
                }
                else if (activeMainView == View.Farm) 
                {
                        LoadFarmView(currentView);
                } 
	}



	/// <summary>
	/// Only going into pause (paused true) saves the play time; resuming does nothing.
	/// </summary>
	void OnApplicationPause(bool paused) {

		if (!paused) {

		} else {
			PlayerPrefs.SetFloat("totaltime", totalTime);
		}


	}

	void OnApplicationQuit() {
		// Saves the play time once more when the application exits.
		PlayerPrefs.SetFloat("totaltime", totalTime);
	}


	
	/// <summary>
	/// Records the purchased item id through a new store instance, not the one given to
	/// SoomlaStore.Initialize.
	/// </summary>
	public void onItemPurchased(PurchasableVirtualItem pvi, string payload){

		SilentWoodAssetStore store = new SilentWoodAssetStore();
		store.setItemBeenPurchased(pvi.ItemId);
	}
	
	/// <summary>
	/// The started, error and restore handlers are subscribed in Start but have empty bodies.
	/// </summary>
	public void onItemPurchaseStarted(PurchasableVirtualItem pvi){
		
		
	}
	
	public void onUnexpectedErrorInStore(string message){
		
	}
	
	public void onRestoreTransactionsStarted() {
	}
	
	
	public void onRestoreTransactionsFinished(bool success){
	}

	/// <summary>
	/// Has an empty body; purchases are recorded in onItemPurchased instead.
	/// </summary>
	public void onMarketPurchase(PurchasableVirtualItem pvi, string purchaseToken, string payload, string orderId){
	}

	public void onMarketRefund(PurchasableVirtualItem pvi){
		//if there is a refund we delete the key.
		UnityEngine.PlayerPrefs.DeleteKey(pvi.ItemId);
	}
	
	
	public void onMarketPurchaseStarted(PurchasableVirtualItem pvi){
		
		
	}
	
	
	
	public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
		//if the purchase is cancelled we delet the key.
		UnityEngine.PlayerPrefs.DeleteKey(pvi.ItemId);
	}


}
