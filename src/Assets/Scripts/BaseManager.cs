using UnityEngine;

public class BaseManager : MonoBehaviour
{

	// Use this for initialization

    void Start()
    {
      
    }
	
	// Update is called once per frame
	void Update ()
    {
	}
    /// <summary>
    /// Returns LanguageManager's string for key, looked up again on every call.
    /// </summary>
    public string GS(LanguageManager.StringKey key)
    {
        return LanguageManager.Instance.StringForKey(key);
    }
}
