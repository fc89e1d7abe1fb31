/*
 * Holds the layout metrics and helpers shared by the view screens. The helpers instantiate the
 * shared button prefab, size it, and attach button components. Those components send taps to the
 * virtual ReactToButtonTap, ReactToButtonUp and StepperButtonTapped, which subclasses override.
 * Start fetches the prefab and builds the text style, so it has to run before the helpers are
 * used.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class BaseViewScript : MonoBehaviour {
	
	public Transform buttonBGPrefab;	
	/// <summary>
	/// Static, so one assignment sets them for every view. World-unit values such as topLeft,
	/// padding and buttonSize sit beside pixel versions used for OnGUI rects.
	/// </summary>
	public static Vector3 topLeft;
	public static float deviceWidth;
	public static float deviceHeight;
	public static float deviceWidthInPixels;
	public static float deviceHeightInPixels;
	public static float padding;
	public static Vector3 buttonSize;
	public static float buttonWidthInPixels;
	public static float buttonHeightInPixels;
	public static float paddingInPixels;
	public static float notificationHeight;
	public static float notificationWidth;
	public static Vector2 scaleButton;
	
	
	
	public static float paddingPercentage = 0.05f;
	public static int maxNumOfNotifications = 6;
	
	public GUIStyle style;
	public string currentLine = string.Empty;
	public string currentFullLine = string.Empty;
	public float updateTimeFull = 0.05f;
	public float updateTimeElapsed = 0.05f;

	
	public virtual void Start () {
		
		style = new GUIStyle();
		style.normal.textColor = Color.black;
		// Font size is 5% of screen width times the language multiplier. For example, 800 pixels
		// wide with multiplier 1 gives 40.
		style.fontSize = (int)(0.05f*Screen.width * LanguageManager.Instance.fontSizeMultiplier);
		style.font = GameManagerScript.Instance.font;
		style.alignment = TextAnchor.UpperLeft;
		
		buttonBGPrefab = GameManagerScript.Instance.buttonBGPrefab;

	}
	
	/// <summary>
	/// Applies the shared scaleButton and parents the button to this view; positioning is left to
	/// the caller.
	/// </summary>
	public Transform PlaceButton() {
		Transform buttonBG = Instantiate(buttonBGPrefab) as Transform;
		buttonBG.parent = gameObject.transform;

		Vector3 newScale = buttonBG.localScale;
		newScale.x = scaleButton.x;
		newScale.y = scaleButton.y;
		buttonBG.localScale = newScale;

		return buttonBG;
	}
	
	public Transform PlaceBackButton(int id) {
		float width = deviceWidthInPixels - 2 * paddingInPixels;
		float height = buttonHeightInPixels;
	
		Transform backButton = Instantiate(buttonBGPrefab) as Transform;
		
		// Measures the prefab's size on screen in pixels by projecting its bounds. The new scale
		// is target pixels over this measure; for example, 300 wanted and 100 measured gives 3.
		Vector3 screenSize = Camera.main.WorldToScreenPoint(backButton.renderer.bounds.max) - Camera.main.WorldToScreenPoint(backButton.renderer.bounds.min);

		Vector3 newScale = backButton.localScale;
		newScale.x = width/screenSize.x;
		newScale.y = height/screenSize.y;
		
		
		backButton.localScale = newScale;
		
		//now the actualsize
		Vector3 size = backButton.renderer.bounds.max - backButton.renderer.bounds.min;
		
		// Centred horizontally, with its top edge one padding below topLeft, using the world size
		// measured after scaling.
		backButton.transform.position = topLeft + new Vector3(deviceWidth/2, -padding - 0.5f*size.y, 0);
		
		
		backButton.parent = gameObject.transform;
		
		AddBackButtonScript(backButton,GS(LanguageManager.StringKey.GLB_BACK), id);
		
		return backButton;
	}
	
	public Transform PlaceStepper(int id) {
		float width = (deviceWidthInPixels - 3 * paddingInPixels)/2;
		// With buttonHeightInPixels 120 and paddingInPixels 10, this is (60 - 30) / 6 = 5 pixels.
		float height = (buttonHeightInPixels/2 - 6*(paddingInPixels/2))/6;
	
		Transform stepperTransform = Instantiate(buttonBGPrefab) as Transform;
		
		Vector3 screenSize = Camera.main.WorldToScreenPoint(stepperTransform.renderer.bounds.max) - Camera.main.WorldToScreenPoint(stepperTransform.renderer.bounds.min);
		
	
		Vector3 newScale = stepperTransform.localScale;
		newScale.x = width/screenSize.x;
		newScale.y = height/screenSize.y;
		
		
		stepperTransform.localScale = newScale;
		
		//now the actualsize
		Vector3 size = stepperTransform.renderer.bounds.max - stepperTransform.renderer.bounds.min;
		
		// Placed at the same top-centre spot as the back button.
		stepperTransform.transform.position = topLeft + new Vector3(deviceWidth/2, -padding - 0.5f*size.y, 0);
		
		
		stepperTransform.parent = gameObject.transform;
		
		return stepperTransform;
	}
	
	
	public StepperScript AddStepperScript(Transform stepper, string text, int id) {
		
		
		
		// The component is added by type name, then fetched by type so its text, id and callback
		// can be set.
		stepper.gameObject.AddComponent("StepperScript");
		StepperScript script = stepper.gameObject.GetComponent<StepperScript>();
		
		script.text = text;
		script.id = id;
		script.stepperDelegate = StepperButtonTapped;

		return script;

	}
	
	public void AddBackButtonScript(Transform button, string text, int id) {
		
		
		
		button.gameObject.AddComponent("BackButtonScript");
		ButtonScript script = button.gameObject.GetComponent<BackButtonScript>();
		
		script.text = text;
		script.id = id;
		script.touchDownDelegate = ReactToButtonTap;
		
	}

	public ButtonScript AddButtonScript(Transform button, string text, int id) {
		
		
		
		button.gameObject.AddComponent("ButtonScript");
		ButtonScript script = button.gameObject.GetComponent<ButtonScript>();
		
		script.text = text;
		script.id = id;
		script.touchDownDelegate = ReactToButtonTap;
		script.touchUpDelegate = ReactToButtonUp;
		
		return script;
	}
	
	public FarmButtonScript AddFarmButtonScript(Transform button, string text, int id) {
		
		
		
		button.gameObject.AddComponent("FarmButtonScript");
		FarmButtonScript script = button.gameObject.GetComponent<FarmButtonScript>();
		
		script.text = text;
		script.id = id;
		script.touchDownDelegate = ReactToButtonTap;
		script.touchUpDelegate = ReactToButtonUp;
		
		return script;
	}	
	
	public ColoredLabelScript AddColoredLabelScript(Transform button, string text, Color color) {
		
		
		
		button.gameObject.AddComponent("ColoredLabelScript");
		ColoredLabelScript script = button.gameObject.GetComponent<ColoredLabelScript>();
		
		script.color = color;
		script.text = text;
		script.touchDownDelegate = ReactToButtonTap;
		
		return script;
	}


	public ProgressButtonScript AddProgressButtonScript(Transform button, string text, int id) {
		
		
		button.gameObject.AddComponent("ProgressButtonScript");
		ProgressButtonScript script = button.gameObject.GetComponent<ProgressButtonScript>();
		
		script.text = text;
		script.id = id;
		// Fixed at 128 pixels wide and half a button high, and the background sprite is made fully
		// transparent below.
		script.size = new Vector2(128,buttonHeightInPixels/2);
		
		script.touchDownDelegate = ReactToButtonTap;
		
		button.gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.0f);
		
		return script;
	}

	
	void Update() {
		
	}
	
	public virtual void ReactToButtonTap(int num) {
		
		
	}
	
	public virtual void ReactToButtonUp(int num) {
		
	}
	
	public virtual void StepperButtonTapped(int num, bool isPlus) {
		
		
	}	
	
	
	public Color HexToColor(string hex) {
		// Reads the first six characters as RR, GG and BB pairs, with alpha fixed at 255. For
		// example, "FF8000" gives 255, 128, 0. Strings shorter than six characters, or with
		// non-hex digits, throw.
		byte r = byte.Parse(hex.Substring(0,2),System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2),System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2),System.Globalization.NumberStyles.HexNumber);
		return new Color32(r,g,b,255);
	}
	
	

	public virtual void NewNotificationRecieved() {
		
	}
	
	public string GS(LanguageManager.StringKey key) {
		return LanguageManager.Instance.StringForKey(key);	
	}
}
