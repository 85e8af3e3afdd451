using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Opens the shared dialog in main_add mode, where Yes shows an ad.
/// </summary>
public class popupOpenInGame : MonoBehaviour
{
    static UnityAction eh;

	// Use this for initialization
	void Start () {
        GetComponent<Button>().onClick.AddListener(()=>
        {
            SoundController.Instance.Play("click");
            popupInitText.Instance.Init(popupType.main_add);
        });
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
