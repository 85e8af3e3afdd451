/*
 * Toggles the looping idle sound with a button and shows the matching sprite every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class soumdMuteButton : MonoBehaviour
{

    public Image img;
    public Sprite mute, notMute;
    /// <summary>
    /// Starts as true, meaning muted, so the first click plays idle on a loop.
    /// </summary>
    bool muteBool = true;
	// Use this for initialization
	void Start () {
	    GetComponent<Button>().onClick.AddListener(() =>
	    {
	        SoundController.Instance.Play("click");
	        muteBool = !muteBool;
            if (muteBool)
            {
                SoundController.Instance.Stop("idle");
            }
            else
                SoundController.Instance.Play("idle",true);
	    });
	}
	
	// Update is called once per frame
	void Update () {
	    img.sprite = muteBool ? mute : notMute;

	}
}
