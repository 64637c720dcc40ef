using UnityEngine;

/// <summary>
/// Fades the play-action page overlay (its CanvasGroup): Running 1 fades in over a second, then
/// holds at 2; Running 3 fades out, then rests at 0.
/// </summary>
public class PlayActionFadeInOut : MonoBehaviour
{
    public int Running;

    // Update is called once per frame
    void Update()
    {
        CanvasGroup Group = GetComponent<CanvasGroup>();
        if (Running == 1)
        {
            Group.alpha = Mathf.Min(Group.alpha + Time.deltaTime, 1);
            if (Group.alpha == 1)
            {
                Running = 2;
            }
        }
        if (Running == 3)
        {
            Group.alpha = Mathf.Max(Group.alpha - Time.deltaTime, 0);
            if (Group.alpha == 0)
            {
                Running = 0;
            }
        }
    }
}
