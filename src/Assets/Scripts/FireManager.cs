/*
 * Drives a fire whose heat fades over time and is restored by stoking, showing its stage through
 * the camera background colour and notifications. Update advances two timers: one for time since
 * the last stoke, which sets the fire stage, and a short cooldown timer that gates Stroke. Stroke
 * spends one wood to set the stage timer back by a quarter of its span. Start must scale the span
 * before LoadData restores both timers, and SaveData writes them under the keys LoadData reads.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class FireManager : BaseManager
{
  public enum StateOfFire
  {
    Roaring,
    Burning,
    Flickering,
    Smoldering,
    Dead,
    Unknown
  }
  
  /// <summary>
  /// Last instance to run Awake; other scripts reach the fire through it.
  /// </summary>
  public static FireManager Instance;

  // Places to keep track of data
  float timeElapsedSinceLastStroke = 0f;
  public StateOfFire stateOfFire;

  // Color updates to go over time
  float h;
  float s;
  float v;
  Color originalColor = new Color(57/255.0f, 61/255.0f, 88/255.0f);

  // After manipulation, staying lit for a certain duration
  private float timeElapsedFire = 0f;

  // Adjustable constants
  private int speedFactor = 1;
  /// <summary>
  /// Seconds from a fresh stoke to Dead; each stage covers a quarter of it, so 420 s gives bands at
  /// 105, 210 and 315 s.
  /// </summary>
  private float TimeToLitAFire = 60f * 7f; // In seconds, last long enough for Flickering time limit
  /// <summary>
  /// Cooldown after a stoke; Stroke works only once timeElapsedFire has climbed back up to exactly
  /// this value.
  /// </summary>
  private float fullTimeFire = 6f; // In second, how long it takes to press the Poke button again
  
  // Data saved
  private string filePath = "fire.dat";

  private void Awake ()
  {
    // A duplicate is only logged; Instance still moves to the newest object.
    if (Instance != null)
    {
      Debug.LogError("Multiple instances of GameManagerScript!");
    }
    Instance = this;
  }

  // Initialization
  void Start ()
  {
    // Must run before LoadData, whose no-file branch copies the scaled value into the stage timer.
    TimeToLitAFire = TimeToLitAFire / speedFactor;
    camera.backgroundColor = new Color(0f, 0f, 0f);
    ColorToHSV(originalColor, out h, out s, out v);

    // Load data
    LoadData();
  }

  public bool IsFullFire() {
    return stateOfFire == StateOfFire.Roaring;
  }

  public float FlameReadyPercentage() {
    // Maps the cooldown to 0..0.97, so 3 s of 6 gives 0.485, and the value never reaches 1.
    return timeElapsedFire / fullTimeFire * 0.97f;
  }

  private void Update ()
  {

    // Update state
    if (timeElapsedSinceLastStroke < TimeToLitAFire)
    {
      // Update time
      timeElapsedSinceLastStroke = Mathf.Min(TimeToLitAFire, timeElapsedSinceLastStroke + Time.deltaTime);

      // Updating the state
      if (timeElapsedSinceLastStroke > TimeToLitAFire * 3f / 4f)
      {
        // A notification fires only when the stage changes, because stateOfFire is compared before
        // pushing. With TimeToLitAFire at 420, the range 315–420 s lands here.
        if (stateOfFire != StateOfFire.Smoldering)
        {
          PushNotificationForState(StateOfFire.Smoldering);
        }
        camera.backgroundColor = ColorFromHSV(h, s, v * 0.25f);
     } else if (timeElapsedSinceLastStroke > TimeToLitAFire * 2f / 4f) {
        if (stateOfFire != StateOfFire.Flickering)
        {
          PushNotificationForState(StateOfFire.Flickering);
        }
        camera.backgroundColor = ColorFromHSV(h, s, v * 0.75f);
      } else if (timeElapsedSinceLastStroke > TimeToLitAFire * 1f / 4f) {
        if (stateOfFire != StateOfFire.Burning)
        {
          PushNotificationForState(StateOfFire.Burning);
        }
        camera.backgroundColor = originalColor;
      } else {
        if (stateOfFire != StateOfFire.Roaring)
        {
          PushNotificationForState(StateOfFire.Roaring);
        }
        camera.backgroundColor = Color.white;
      }

    } else
    {
      // Reached once the timer is clamped to exactly TimeToLitAFire, since the outer test uses a
      // strict less-than.
      if (stateOfFire != StateOfFire.Dead)
      {
        PushNotificationForState(StateOfFire.Dead);
      }
      camera.backgroundColor = new Color(0f, 0f, 0f);
    }

    // Full time elapsed
    if (timeElapsedFire < fullTimeFire) {
      // Clamped so it lands exactly on fullTimeFire, which lets Stroke's equality test succeed.
      timeElapsedFire = Mathf.Min(timeElapsedFire + Time.deltaTime, fullTimeFire);
    }
  }
  
  private void PushNotificationForState(StateOfFire state)
  {
    stateOfFire = state;
    switch (state)
    {
      case StateOfFire.Roaring:
        NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.SWM_FIRE_ROARING), true);
        break;
      case StateOfFire.Burning:
        NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.SWM_FIRE_BURNING), true);
        break;
      case StateOfFire.Flickering:
        NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.SWM_FIRE_FLIKERING), true);
        break;
      case StateOfFire.Smoldering:
        NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.SWM_FIRE_SMOLERING), true);
        break;
      case StateOfFire.Dead:
        NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.SWM_FIRE_DEAD), true);
        break;
    }
  }

  IEnumerator AddNotificationAfterDelay(string notification, bool isAnimated, float delay) {
    yield return new WaitForSeconds(delay);
    NotificationManager.Instance.AddNotification(notification, isAnimated);
  }

  // Saving progress and loading
  public void Save()
  {
  }

  // Timekeeping
  public void Stroke() {

    // If the fire is ready to be stroke
    if (timeElapsedFire == fullTimeFire) {

      // Get wood from storage
      SerializableDictionary<SupplyManager.SUPPLY, int> costs = new SerializableDictionary<SupplyManager.SUPPLY, int>();
      costs[SupplyManager.SUPPLY.WOOD] = 1;
      // A non-null return means the wood could not be taken, and nothing else changes.
      string error = SupplyManager.Instance.RemoveStock(costs, false);
      if (error != null) {
        NotificationManager.Instance.AddNotification(GS(LanguageManager.StringKey.SWM_ENOUGH_WOOD), false);
      } else {
        SoundManagerScript.Instance.MakeStokeFireSound();
        // Unknown matches no stage, so the next Update pushes a notification even when the stoke
        // leaves the fire in the same band.
        stateOfFire = StateOfFire.Unknown;
        // Takes off a quarter span, floored at 0, so with a 420 s span 330 s becomes 225 s, moving
        // the fire from Smoldering to Flickering.
        timeElapsedSinceLastStroke = Mathf.Max(timeElapsedSinceLastStroke - 0.25f * TimeToLitAFire, 0);
        timeElapsedSinceLastStroke = Mathf.Min(timeElapsedSinceLastStroke, TimeToLitAFire);
        // Restarts the cooldown, blocking further stokes for fullTimeFire seconds.
        timeElapsedFire = 0;
        if (!EventManager.Instance.IsEventDone(EventManager.DREVENT.FIRST_FIRE_LIT)) {
          EventManager.Instance.SetFirstFire();
        }
      }

    }

  }

  // From: http://forum.unity3d.com/threads/hsv-color-selector-with-source.143731/
  public static Color ColorFromHSV(float h, float s, float v, float a=1)
  {
    // With no saturation the hue is ignored, so the -1 hue from ColorToHSV for greys is harmless
    // here.
    if (s == 0f)
    {
      return new Color(v, v, v, a);
    }
    else {
      // Splits the hue in degrees into a 60° sector hi and a position f within it. For example, h
      // = 0, s = 1 and v = 1 give hi = 0, p = t = 0, which is pure red.
      float hh = h / 60.0f;
      int hi = (int)hh;
      float f = hh - hi;
      float p = v * (1.0f - s);
      float q = v * (1.0f - s * f);
      float t = v * (1.0f - s * (1.0f - f));

      Color color = new Color(0f, 0f, 0f, a);
      switch (hi)
      {
        case 0:
          color.r = v;
          color.g = t;
          color.b = p;
          break;
        case 1:
          color.r = q;
          color.g = v;
          color.b = p;
          break;
        case 2:
          color.r = p;
          color.g = v;
          color.b = t;
          break;
        case 3:
          color.r = p;
          color.g = q;
          color.b = v;
          break;
        case 4:
          color.r = t;
          color.g = p;
          color.b = v;
          break;
        // Sector 5, and also h = 360, which gives hi = 6.
        default:
          color.r = v;
          color.g = p;
          color.b = q;
          break;
      }
      return color;
    }
  }

  public static void ColorToHSV(Color color, out float h, out float s, out float v)
  {
      float cmin = Mathf.Min(Mathf.Min(color.r, color.g), color.b);
      float cmax = Mathf.Max(Mathf.Max(color.r, color.g), color.b);
      float diff = cmax - cmin;
      // Hue comes out in degrees 0–360 and s and v in 0–1. Blue (0,0,1) gives v = 1, s = 1 and h =
      // 4 · 60 = 240.
      v = cmax;

      // if Max is 0, then r = g = b = 0              
      // s = 0, h is undefined
      if (!Mathf.Approximately(cmax, 0))
      {
          s = diff / cmax;
      }
      else
      {
          s = 0; h = -1;
          return;
      }

      // if cmin and cmax are the same then r = g = b
      // s is zero and h is undefined
      if (Mathf.Approximately(cmin, cmax))
      {
          v = cmax;
          s = 0;
          h = -1;
          return;
      }

      // Find which color has the max value and calculate h
      if (color.r == cmax)
          h = (color.g - color.b) / diff;
      else if (color.g == cmax)
          h = 2 + (color.b - color.r) / diff;
      else
          h = 4 + (color.r - color.g) / diff;

      h = h * 60;
      // A red maximum with blue above green gives a negative hue, which is wrapped into range.
      if (h < 0)
          h = h + 360;
  }

  private Color HexToColor(string hex) { 
    // Expects at least six hex digits in RRGGBB order with no prefix; alpha is always opaque.
    byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber); 
    byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber); 
    byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber); 
    return new Color32(r, g, b, 255); 
  }

  // Save and Load methods
  private void LoadData ()
  {
    string dataPath = Application.persistentDataPath + "/" + this.filePath;
    FileInfo fileInfo = new FileInfo(dataPath);
    // Without a save file the stage timer is set to the full span, so the first Update reports
    // Dead. The Unknown stage makes sure that notification is shown.
    if (fileInfo == null || !fileInfo.Exists)
    {
      this.timeElapsedFire = 0;
      this.timeElapsedSinceLastStroke = this.TimeToLitAFire;
      this.stateOfFire = StateOfFire.Unknown;
    } else
    {
      SerializableDictionary<string, object> data = (SerializableDictionary<string, object>)EasySerializer.DeserializeObjectFromFile(dataPath);
      // The casts require the file to hold the types SaveData stored under these exact keys.
      this.timeElapsedFire = (float)data["timeElapsedFire"];
      this.timeElapsedSinceLastStroke = (float)data["timeElapsedSinceLastStroke"];
      this.stateOfFire = (StateOfFire)((int)data["stateOfFire"]);
    }
  }

  public void SaveData ()
  {
    string dataPath = Application.persistentDataPath + "/" + this.filePath;
    SerializableDictionary<string, object> data = new SerializableDictionary<string, object>();
    // Keys must match the names read in LoadData.
    data["timeElapsedFire"] = this.timeElapsedFire;
    data["timeElapsedSinceLastStroke"] = this.timeElapsedSinceLastStroke;
    data["stateOfFire"] = this.stateOfFire;
    EasySerializer.SerializeObjectToFile(data, dataPath);
  }

  public void DeleteData ()
  {
    string dataPath = Application.persistentDataPath + "/" + this.filePath;
    // File.Delete does not throw when the file is already absent.
    File.Delete(dataPath);
  }

}
