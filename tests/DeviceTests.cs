/*
 * Mostly opens the free drink's game screen and drives it with tap, wait, allow and deny commands,
 * checking the panel toggles, the pulsing hint on the glass button, the mute button and the
 * AudioSource pool, and a camera that starts only after the CAMERA permission is granted. Lines
 * such as "[sound]" and "[camera]" are read with Said, which is often called first just to drop
 * what Open printed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The panel buttons, the sound and the camera.
/// </summary>
public class DeviceTests : Play
{
    [Fact]
    public void ThePanelButtonsSwitchAndCloseThePanels()
    {
        // FruitButton opens the fruit panel and shows fruits_open; GlassButton then switches
        // panels, and a second GlassButton tap closes both, leaving status all_close.
        Open("FreeDrink");
        var panels = Find<checker_popup>("Panels");
        Do("tap FruitButton");
        Assert.True(panels.fruit_noda.activeSelf);
        Assert.False(panels.glass_noda.activeSelf);
        Assert.Equal("fruits_open", panels.f_button.GetComponent<Image>().sprite.name);
        Do("tap GlassButton");
        Assert.False(panels.fruit_noda.activeSelf);
        Assert.True(panels.glass_noda.activeSelf);
        Assert.Equal(new[] { "fruits_idle", "glasses_open" }, new[] { panels.f_button, panels.g_butoon }.Select(b => b.GetComponent<Image>().sprite.name));
        Do("tap GlassButton");
        Assert.False(panels.fruit_noda.activeSelf || panels.glass_noda.activeSelf);
        Assert.Equal(popup_stat.all_close, panels.status);

        // Each CameraPanelButton tap flips its popup: the first shows ObjPOPUP, the second hides
        // it.
        var opener = Find<popupOpenner>("CameraPanelButton");
        Do("tap CameraPanelButton");
        Assert.True(opener.ObjPOPUP.activeSelf);
        Do("tap CameraPanelButton");
        Assert.False(opener.ObjPOPUP.activeSelf);
    }

    [Fact]
    public void TheGlassButtonPulsesUntilItsFirstTap()
    {
        Open("FreeDrink");
        Image hint = Find<checker_popup>("Panels").startColorImage;
        // Eight samples 0.2 seconds apart cover 1.6 seconds, in which the alpha must rise above
        // 0.4 and fall below 0.2.
        var alphas = Enumerable.Range(0, 8).Select(_ =>
        {
            Do("wait 0.2");
            return hint.color.a;
        }).ToList();
        Assert.True(hint.gameObject.activeSelf);
        Assert.Contains(alphas, a => a > 0.4f);
        Assert.Contains(alphas, a => a < 0.2f);

        // The first tap hides the hint and freezes its alpha, checked after one more second.
        Do("tap GlassButton");
        Assert.False(hint.gameObject.activeSelf);
        float stopped = hint.color.a;
        Do("wait 1");
        Assert.Equal(stopped, hint.color.a);

        // After the Game scene reloads the hint stays hidden, so the first tap is remembered
        // beyond the scene.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        Do("wait 1");
        Assert.False(Find<checker_popup>("Panels").startColorImage.gameObject.activeSelf);
    }

    [Fact]
    public void TheMuteButtonStartsAndStopsTheLoopingIdleTrack()
    {
        Open("FreeDrink");
        Said();
        Do("tap Mute");
        Assert.Contains("[sound] idle (loop)", Said());
        Assert.Equal("sound_on", Find<Image>("Mute").sprite.name);
        // After 31 seconds the idle loop is still running, so the second tap prints the stop line
        // and shows sound_off.
        Do("wait 31", "tap Mute");
        Assert.Contains("[sound] idle stopped", Said());
        Assert.Equal("sound_off", Find<Image>("Mute").sprite.name);
    }

    [Fact]
    public void TheSoundPoolAddsASourceOnlyWhenAllArePlaying()
    {
        Boot();
        // Worked count: the looping idle takes one source and the first click another; a second
        // click while both still play leaves two.
        SoundController.Instance.Play("idle", true);
        SoundController.Instance.Play("click");
        SoundController.Instance.Play("click");
        Assert.Equal(2, Object.FindObjectsOfType<AudioSource>().Length);
        // After a second the click source is free, so coctail_empty reuses it; coktail_splash then
        // finds both busy and adds a third. The clip names show the click source now holds
        // coctail_empty.
        Do("wait 1");
        SoundController.Instance.Play("coctail_empty");
        Assert.Equal(2, Object.FindObjectsOfType<AudioSource>().Length);
        SoundController.Instance.Play("coktail_splash");
        Assert.Equal(3, Object.FindObjectsOfType<AudioSource>().Length);
        Assert.Equal(new[] { "idle", "coctail_empty", "coktail_splash" }, Object.FindObjectsOfType<AudioSource>().Select(s => s.clip.name));
    }

    [Fact]
    public void TheCameraButtonAsksThenPlaysAndStopsTheCamera()
    {
        Open("FreeDrink");
        var view = Find<RawImage>("Camera");
        var icon = Find<Image>("CameraButton");
        Said();
        // The first tap only asks for CAMERA; the view gets no texture until the request is
        // allowed.
        Do("tap CameraButton");
        Assert.Contains("[permission] CAMERA asked", Said());
        Assert.Null(view.texture);
        Do("allow");
        Assert.Contains("[camera] Back Camera on", Said());
        Assert.Equal("camera_stop", icon.sprite.name);
        Assert.NotNull(view.texture);
        // Once playing, the view is turned -90 degrees about z and its AspectRatioFitter gets
        // 1280/720, about 1.78.
        Assert.Equal(-90f, view.transform.localEulerAngles.z);
        Assert.Equal(1280f / 720f, view.GetComponent<AspectRatioFitter>().aspectRatio);

        Do("tap CameraButton");
        Assert.Contains("[camera] Back Camera off", Said());
        Assert.Equal("camera_play", icon.sprite.name);
        Assert.Null(view.texture);
        // Starting the camera again asks nothing, since the permission was already granted.
        Do("tap CameraButton");
        Assert.DoesNotContain("asked", Said());
        Assert.Equal("camera_stop", icon.sprite.name);
    }

    [Fact]
    public void OnlyOneOfSeveralBackCamerasIsPlayedAndStopped()
    {
        // A "Wide Camera" is inserted between the two existing devices; the static list is
        // restored before the asserts, so a failing assert cannot leave it changed for later
        // tests.
        WebCamDevice[] devices = WebCamTexture.devices;
        WebCamTexture.devices = new[] { devices[0], new WebCamDevice { name = "Wide Camera" }, devices[1] };
        Open("FreeDrink");
        Said();
        Do("tap CameraButton", "allow", "tap CameraButton");
        WebCamTexture.devices = devices;
        // Only camera lines are kept: one Back Camera turned on and then off, nothing for the
        // added device.
        Assert.Equal(new[] { "[camera] Back Camera on", "[camera] Back Camera off" },
                     Said().Split('\n').Where(line => line.StartsWith("[camera]")));
    }

    [Fact]
    public void ADeniedCameraStaysOffAndAsksAgain()
    {
        Open("FreeDrink");
        // After a denial nothing reaches the camera and the icon stays camera_play; the next tap
        // asks again.
        Do("tap CameraButton", "deny");
        Assert.DoesNotContain("[camera]", Said());
        Assert.Equal("camera_play", Find<Image>("CameraButton").sprite.name);
        Do("tap CameraButton");
        Assert.Contains("[permission] CAMERA asked", Said());
    }

    [Fact]
    public void TheCameraPanelRunsTheCameraWhileItIsOpen()
    {
        Open("FreeDrink");
        Said();
        // The camera panel also asks for CAMERA and, once allowed, gives rawBtn a texture and sets
        // isEnable; closing it stops the camera, and reopening starts it again.
        Do("tap CameraPanelButton");
        Assert.Contains("[permission] CAMERA asked", Said());
        Do("allow");
        Assert.Contains("[camera] Back Camera on", Said());
        Assert.True(rawBtn.inst.isEnable);
        Assert.NotNull(rawBtn.inst.GetComponent<RawImage>().texture);
        Do("tap CameraPanelButton");
        Assert.Contains("[camera] Back Camera off", Said());
        Assert.False(rawBtn.inst.isEnable);
        Do("tap CameraPanelButton");
        Assert.Contains("[camera] Back Camera on", Said());
    }

    [Fact]
    public void ADenialClosesTheCameraView()
    {
        Open("FreeDrink");
        // A denial from the panel hides rawBtn's object and leaves isEnable false.
        Do("tap CameraPanelButton", "deny");
        Assert.False(rawBtn.inst.gameObject.activeSelf);
        Assert.False(rawBtn.inst.isEnable);
    }
}
