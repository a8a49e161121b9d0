using UnityEngine;
using UnityEngine.UI;


public class AdvancedToggle : MonoBehaviour {

    public GameObject Enabled;
    public GameObject Disabled;
    public Toggle T;

	// Use this for initialization
	void Start () {
		

        // Replaces any Toggle assigned in the inspector with this object's own.
        T = GetComponent<Toggle>();
        SetValues();
	}

    /// <summary>
    /// Shows exactly one of Enabled or Disabled; call again whenever isOn changes.
    /// </summary>
    public void SetValues()
    {
        Enabled.SetActive(T.isOn);
        Disabled.SetActive(!T.isOn);
    }
	// Update is called once per frame
	void Update () {
		
	}

}
