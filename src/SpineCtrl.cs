/*
 * Plays, clears and speeds up animations on track 0 of a UI skeleton, exposed to Lua.
 */
using Spine.Unity;
using Spine;

[SLua.CustomLuaClass]

public class SpineCtrl : UnityEngine.MonoBehaviour
{
    public SkeletonGraphic spine;

    public TrackEntry PlayAnim(string name, bool loop)
    {
        spine.Initialize(false);

        TrackEntry track = spine.AnimationState.SetAnimation(0, name, loop);
        // Blends this entry from the setup pose rather than from the bones' current pose.
        track.mixBlend = Spine.MixBlend.Setup;
        track.mixTime = 0;

        return track;
    }
    
    public void ClearAnim()
    {
        // A zero mix duration empties track 0 at once, with no fade-out.
        spine.AnimationState.SetEmptyAnimation(0, 0);
    }

    public void SetTimeScale(float timeScale)
    {
        spine.timeScale = timeScale;
    }
}
