/*
 * Each frame, multiplies the particle renderer pivot captured at Start by this transform's world
 * scale on each axis; for example, pivot (0, 1, 0) under scale 2 becomes (0, 2, 0).
 */
using UnityEngine;

// 缩放zs粒子的Pivot，防止震动
public class ParticlePivotAdjust : MonoBehaviour {

    ParticleSystemRenderer rRenderer = null;
    Vector3 originPivot = Vector3.zero;
	void Start () {
        rRenderer = GetComponent<ParticleSystemRenderer>();
        originPivot = rRenderer.pivot;
    }
	
	// 在Update中根据Scale修改Pivot
	void Update () {
        if (null == rRenderer)
            return;
        rRenderer.pivot = new Vector3(originPivot.x*transform.lossyScale.x,
            originPivot.y * transform.lossyScale.y, originPivot.z * transform.lossyScale.z);
	}
}
