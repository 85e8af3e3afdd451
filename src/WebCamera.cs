/*
 * Shows a device camera feed in a RawImage, started and stopped through PlayStop. Play first
 * settles camera permission, asking for it if needed. It then opens the first device whose
 * front-facing flag matches IsFrontFacing and plays it into the image. One frame later it reports
 * playback on the static IsPlaying stream and fits the image's rotation, mirroring and aspect
 * ratio to the feed. Stop, also run from OnDisable, halts and destroys the texture and reports
 * false on the same stream.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AspectRatioFitter))]
[RequireComponent(typeof(RawImage))]
public class WebCamera : MonoBehaviour
{
    /// <summary>
    /// BehaviorSubject holding the latest known permission, so Take(1) in Play reads the current
    /// value at once and Skip(1) waits for the next one.
    /// </summary>
    private readonly BehaviorSubject<bool> cameraPermission = new BehaviorSubject<bool>(false);
    public BoolReactiveProperty IsFrontFacing = new BoolReactiveProperty(false);
    private RawImage raw;
    private AspectRatioFitter ratio;
    private WebCamTexture cameraTexture;
    private RectTransform rect;
    /// <summary>
    /// Static, so every WebCamera instance and any observer such as UICameraButton share one
    /// playing flag.
    /// </summary>
    private static readonly BehaviorSubject<bool> isPlaying = new BehaviorSubject<bool>(false);
    public static IObservable<bool> IsPlaying => isPlaying;

    private void Awake()
    {
        raw = GetComponent<RawImage>();
        ratio = GetComponent<AspectRatioFitter>();
        rect = GetComponent<RectTransform>();
        // Seeds the permission subject with the current grant state before any Play can read it.
        cameraPermission.OnNext(UniAndroidPermission.IsPermitted(AndroidPermission.CAMERA));
    }

    public void PlayStop()
    {
        if (cameraTexture != null && cameraTexture.isPlaying)
        {
            Stop();
        }
        else
        {
            Play();
        }
    }

    private void OnDisable()
    {
        if (cameraTexture != null) Stop();
    }

    private void Stop()
    {
        cameraTexture.Stop();
        Destroy(cameraTexture);
        isPlaying.OnNext(false);
        raw.texture = null;
    }

    private void RequestPermission()
    {
        UniAndroidPermission.RequestPremission(AndroidPermission.CAMERA, () => { cameraPermission.OnNext(true); },
            () => { cameraPermission.OnNext(false); });
    }

    private void Play()
    {
        // Publish makes one shared pipeline for both subscribers below, so a single texture is
        // created. DelayFrame(1) lets the texture run a frame before its size and rotation are
        // read and playback is announced. If permission is refused, or no device matches
        // IsFrontFacing, nothing is emitted and the image stays empty.
        var createTexture = cameraPermission
            .Take(1)
            .GroupBy(permitted => permitted)
            .SelectMany(
                go => go.Key
                    ? go
                    : cameraPermission.Skip(1)
                        .Take(1)
                        .DoOnSubscribe(RequestPermission)
                        .Where(permitted => permitted)
            )
            .SelectMany(_ => WebCamTexture.devices.ToObservable()
                .Where(dev => dev.isFrontFacing == IsFrontFacing.Value)
                .Take(1)
                .Select(dev => new WebCamTexture(dev.name))
            )
            .Do(tex =>
            {
                tex.Play();
                raw.texture = cameraTexture = tex;
            })
            .DelayFrame(1)
            .Do(_ => isPlaying.OnNext(true))
            .Publish();

        createTexture
            .Subscribe(
                tex =>
                {
                    print(tex.videoVerticallyMirrored);
                    // Turns the RectTransform against the feed's rotation and adds 180° for a
                    // mirrored feed; for example rotation 90 unmirrored gives -90° on Z, and
                    // mirrored gives 90°.
                    rect.localEulerAngles = Vector3.forward * (-tex.videoRotationAngle + (tex.videoVerticallyMirrored ? 180 : 0f));
                    // A width of -1 starting at x=1 flips the image horizontally; otherwise the
                    // full texture is shown as is.
                    raw.uvRect = tex.videoVerticallyMirrored ? new Rect(1f, 0f, -1f, 1f) : new Rect(0f, 0f, 1f, 1f);
                },
                Debug.LogError
            );

        // The float cast avoids integer division: 1280x720 gives 1.78 rather than 1.
        createTexture
            .Select(tex => (float)tex.width / tex.height)
            .Subscribe(r => ratio.aspectRatio = r, Debug.LogError);

        // Connect runs last so both subscriptions are already attached when the shared texture is
        // emitted.
        createTexture.Connect();
    }
}
