  /*
   * Toggles the _GRAY shader keyword on a mesh renderer's material. When mr is unassigned, Awake
   * takes the MeshRenderer on the same GameObject.
   */
  using UnityEngine;
  [SLua.CustomLuaClass]
  public class U3DGray : MonoBehaviour {
      public MeshRenderer mr;
      void Awake()
      {
          if (mr == null)
          {
              mr = GetComponent<MeshRenderer>();
          }
      }
 
      public void SetGray(bool is_gray)
      {
          // Renderer.material returns an instance for this renderer alone, so other renderers
          // sharing the material are unaffected.
          var mat = mr.material;
          if(mat)
          {
              if (is_gray)
                  mat.EnableKeyword("_GRAY");
              else
                  mat.DisableKeyword("_GRAY");
          }
      }
  }
