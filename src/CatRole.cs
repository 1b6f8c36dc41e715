/*
 * Lets Lua pause, tint or gray out a Spine character, found lazily among this object's children,
 * inactive ones included.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using SLua;

[CustomLuaClass]
public class CatRole : MonoBehaviour
{
    SkeletonGraphic _cat;

    SkeletonGraphic cat
    {
        get
        {
            if (_cat == null)
            {
                //这里分离.cat获得方法是因为不同阶段的Role有的Prefab结构不一样
                //Tips 页的接骨怪预制是 RoleUI > cat ( SkeletonGraphic )
                //Home 页的接骨怪预制是 RoleUI > cat > cat( SkeletonGraphic )
                _cat = gameObject.GetComponentInChildren<SkeletonGraphic>(true);
            }
            return _cat;
        }
    }

    public void SetPause(bool v)
    {
        // Resuming always sets the time scale to 1, not to any earlier value.
        cat.AnimationState.TimeScale = v ? 0 : 1;
    }

    public void SetColor(Color c)
    {
        cat.color = c;
    }

    public void SetGray(bool v)
    {
        cat.ChangeGray(v ? 2 : 0);
    }
}
