/*
 * Keeps this button's Image sprite in step with the shared WebCamera playing state: Stop while the
 * camera runs, Play otherwise. The subscription is released when the component is destroyed.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class UICameraButton : MonoBehaviour
{
    public Sprite Play;
    public Sprite Stop;

    // Use this for initialization
    private void Start()
    {
        WebCamera.IsPlaying
            .Select(play => play ? Stop : Play)
            .Subscribe(sprite => GetComponent<Image>().sprite = sprite).AddTo(this);
    }
}
