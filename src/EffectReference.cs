/*
 * Keeps one copy of the refer prefab as a child of this object. The copy is created inactive when
 * the component is enabled, shown after delay seconds or at the end of the frame, and destroyed on
 * disable. It takes this object's layer, or the layer named by layerName when isForceLayer is set,
 * and createEvent runs after each copy is made. SetChildrenActive is remembered so the show step
 * can reapply it, and the instance property and animation getters create the copy on demand.
 */
using System;
using System.Collections;
using UnityEngine;

[SLua.CustomLuaClass]
public class EffectReference : MonoBehaviour
{
   public GameObject refer;
   [HideInInspector]
   public GameObject _instance;
   public Action createEvent;
   public float delay;
   public bool isForceLayer;
   public string layerName;
   public GameObject instance
   {
       get
       {
           // A missing refer only logs; Create then makes nothing and null is returned.
           if (!refer)
               Debug.LogErrorFormat("EffectReference.refer({0})  is null", this.name);
           if (!this || !gameObject) {
               throw new Exception("EffectReference is null，该对象已经被释放");
           }
           if (_instance == null)
               Create();
           return _instance;
       }
   }
   
   void OnEnable()
   {
       StartCoroutine(YieldDelayCreate());
   }

   IEnumerator YieldDelayCreate()
   {
       Create();
       // Delays under 0.001 seconds count as none, and the copy is shown at the end of the current
       // frame.
       if (delay >= 0.001f)
       {
           yield return new WaitForSeconds(delay);
           if (_instance != null)
           {
               _instance.SetActive(true);
               if (setChildrenActive)
               {
                   SetChildrenActive(childrenActive);
               }
           }
       }
       else
       {
           yield return new WaitForEndOfFrame();
           if (_instance != null)
           {
               _instance.SetActive(true);
               // A SetChildrenActive value set before the copy appeared is reapplied here, as after
               // a delay.
               if (setChildrenActive)
               {
                   SetChildrenActive(childrenActive);
               }
           }
       }
   }

   void OnDisable()
   {
       // Coroutines keep running when only the component is disabled, so they are stopped here to
       // drop a pending show.
       this.StopAllCoroutines();
       Destroy(_instance);
       _instance = null;
   }

   private bool childrenActive = true;
   protected void Create()
   {
       if (refer && !_instance)
       {
           _instance =  GameObject.Instantiate(refer);
           _instance.transform.SetParent(transform,false);
           // Without includeInactive, children that are inactive in the prefab keep their own
           // layer here; the forced-layer walk below reaches all of them.
           var rTransforms = _instance.transform.GetComponentsInChildren<Transform>();
           foreach (var trans in rTransforms)
           {
               trans.gameObject.layer = gameObject.layer;
           }
           _instance.SetActive(false);
           if (isForceLayer)
           {
	           int layer = LayerMask.NameToLayer(layerName);
               SetReferLayer(_instance.transform, layer);
           }

           if (createEvent != null)
           {
               createEvent();
           }
       }
   }

   protected void SetReferLayer(Transform rTrans, int nLayer)
   {
       if (rTrans == null)
       {
           return;
       } 
       rTrans.gameObject.layer = nLayer;
       var nCount = rTrans.childCount;
       for (int i = 0; i < nCount; ++i)
       {
           Transform rChild = rTrans.GetChild(i);
           SetReferLayer(rChild, nLayer);
       }
   }

   // 子对象item的active
   private bool setChildrenActive = false;
   /// <summary>
   /// Records the request even before a copy exists. Reading instance here creates the copy if
   /// needed, and the show step reapplies the value.
   /// </summary>
   public void SetChildrenActive(bool value)
   {
       setChildrenActive = true;
       childrenActive = value;

       if (instance)
       {
           instance.SetActive(childrenActive);
       }
   }

   private Animator _animator;
   /// <summary>
   /// A destroyed cached Animator tests false, so a new copy is searched again.
   /// </summary>
   public Animator childrenAnimator
   {
       get
       {
           if (!_animator && instance)
           {
               _animator = instance.GetComponentInChildren<Animator>();
           }
           return _animator;
       }
   }

   private Animation _animation;
   public Animation childrenAnimation
   {
       get
       {
           if (!_animation && instance)
           {
               _animation = instance.GetComponentInChildren<Animation>();
           }
           return _animation;
       }
   }
}
