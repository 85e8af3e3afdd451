/*
 * Shows the device camera feed on this object's RawImage whenever the object is enabled, once
 * Android camera permission is held. If permission is granted, enabling starts a coroutine that
 * waits one frame, clears the old texture and camera, and starts a fresh WebCamTexture. If it is
 * not granted, a request is made: a grant retries startup and a denial deactivates the object.
 * Each frame the image is rotated, mirrored and aspect-fitted to the camera's reported orientation
 * and size. Disabling stops the camera and clears isEnable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class rawBtn : MonoBehaviour
{
    public WebCamTexture CameraTexture;
    /// <summary>
    /// Each Awake overwrites this, so it refers to the most recently woken instance.
    /// </summary>
    public static rawBtn inst;
    public bool isEnable;
    
    private void Awake()
    {
        inst = this;
    }

    // Use this for initialization
    private void Start()
    {
        
    }

    IEnumerator StartNewCameraTexture()
    {
        yield return null;
            RawImage BackgroundTexture = GetComponent<RawImage>();

	    if (BackgroundTexture.texture != null)
            BackgroundTexture.texture = null;

        if (CameraTexture != null && CameraTexture.isPlaying)
            CameraTexture.Stop();

        if (CameraTexture != null)
        {
            Destroy(CameraTexture);
            CameraTexture = null;
        }

        // A new WebCamTexture on the default device is made on every enable, after the previous
        // one is stopped and destroyed.
        CameraTexture = new WebCamTexture();
        CameraTexture.Play();
        BackgroundTexture.texture = CameraTexture;
        isEnable = true;
	}
	
	void OnEnable ()
    {
        StartCamAndroid();
	}
	// Update is called once per frame
    void Update()
    {
        // Layout updates are skipped until a camera texture exists.
        if (CameraTexture != null)
            UpdateCameraBackground();
        
    }

    void StartCamAndroid()
    {
        
        if(!PermisionRequest())
            return;
        
            StartCoroutine(StartNewCameraTexture());
    }

    bool PermisionRequest()
    {
        if (UniAndroidPermission.IsPermitted(AndroidPermission.CAMERA))
            return true;

        UniAndroidPermission.RequestPremission
            (AndroidPermission.CAMERA,
                () =>
                {
                    StartCamAndroid();
                },
                () =>
                {
                    gameObject.SetActive(false);
                });
        // Returning false ends this attempt, and startup resumes only from the grant callback.
        return false;
    }
    
	void OnDisable()
    {
        if (CameraTexture != null)
            CameraTexture.Stop();
        isEnable = false;
    }

    void UpdateCameraBackground()
    {
        // Counter-rotates by the camera's clockwise angle; for example, 90 gives -90, and a
        // vertically mirrored feed adds 180, giving 90.
        int cwNeeded = CameraTexture.videoRotationAngle;
        int ccwNeeded = -cwNeeded;

        if (CameraTexture.videoVerticallyMirrored)
            ccwNeeded += 180;

        GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, ccwNeeded);

        // For example, 1280x720 gives about 1.78, which the AspectRatioFitter applies to the rect.
        float videoRatio = (float)CameraTexture.width / CameraTexture.height;
        GetComponent<AspectRatioFitter>().aspectRatio = videoRatio;

        // A uv rect starting at x=1 with width -1 flips the image horizontally, and together with
        // the extra 180 degrees this undoes a vertical mirror.
        if (CameraTexture.videoVerticallyMirrored)
			GetComponent<RawImage>().uvRect = new Rect(1f, 0f, -1f, 1f);
		else
			GetComponent<RawImage>().uvRect = new Rect(0f, 0f, 1f, 1f);
    }
}
