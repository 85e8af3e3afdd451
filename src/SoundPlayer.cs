/// <summary>
/// Plays the "click" clip through the persistent SoundController.
/// </summary>
public static class SoundPlayer
{
    public static void PlayClick()
    {
        SoundController.Instance.Play("click");
    }
}
