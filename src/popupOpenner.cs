/*
 * Toggles a linked popup object with this object's Button. The open or closed state is read
 * directly from the popup's active flag.
 */
using UnityEngine;
using UnityEngine.UI;

public enum popup_stat{
fruit_openned,
glass_openned,
all_close
}
public class popupOpenner : MonoBehaviour
{

    public GameObject ObjPOPUP;
    
    /// <summary>
    /// No separate flag is kept, so a change made elsewhere to ObjPOPUP is reflected on the next
    /// click.
    /// </summary>
    bool status {
        get
        {
            return ObjPOPUP.activeSelf;
        }
        set
        {
            ObjPOPUP.SetActive(value);
        }
    }

	// Use this for initialization
	void Start () {
        
	    	gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            status = !status;
        });
    }
	
}
