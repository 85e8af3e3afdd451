// Stand-in for the Unity engine's assets and devices: Sprite and AudioClip (blank, a name and a
// length), AudioSource (prints what it plays) and WebCamTexture (a back and a front camera, or
// the devices a test sets).
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        private bool playing;
        private float startTime;

        /// <summary>
        /// A clip that does not loop stops by itself after its length.
        /// </summary>
        public bool isPlaying
        {
            get { return playing && (loop || Engine.time < startTime + clip.length); }
        }

        public void Play()
        {
            playing = true;
            startTime = Engine.time;
            Engine.Say("sound", clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            if (isPlaying) Engine.Say("sound", clip.name + " stopped");
            playing = false;
        }
    }

    public class Texture : Object
    {
    }

    public struct WebCamDevice
    {
        public string name;
        public bool isFrontFacing;
    }

    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices =
        {
            new WebCamDevice { name = "Back Camera", isFrontFacing = false },
            new WebCamDevice { name = "Front Camera", isFrontFacing = true }
        };

        private readonly WebCamDevice device;

        public WebCamTexture() : this(devices[0].name)
        {
        }

        public WebCamTexture(string deviceName)
        {
            device = devices.First(d => d.name == deviceName);
            name = deviceName;
        }

        public bool isPlaying { get; private set; }
        public int width => 1280;
        public int height => 720;
        public int videoRotationAngle => 90;
        public bool videoVerticallyMirrored => device.isFrontFacing;

        public void Play()
        {
            isPlaying = true;
            Engine.Say("camera", name + " on");
        }

        public void Stop()
        {
            if (isPlaying) Engine.Say("camera", name + " off");
            isPlaying = false;
        }
    }
}
