/*
 * Keeps this object's rotation equal to a camera's, so it points the same way as the view. In play
 * mode, Update copies the camera's euler angles every frame. With forceMainCamera set it follows
 * Camera.main; otherwise it follows toCamera, which OnEnable defaults to Camera.current.
 */
using UnityEngine;
using SLua;

[ExecuteInEditMode]
[CustomLuaClass]
public class FaceToCamera : MonoBehaviour {

	public Camera toCamera;
	public bool forceMainCamera = false;

    public void SetCamera(Camera camera)
    {
        toCamera = camera;
        this.transform.eulerAngles = toCamera.transform.eulerAngles;
    }

    public virtual void OnEnable()
    {
        if (toCamera == null)
        {
            toCamera = Camera.current;
        }
        if (forceMainCamera)
        {
            toCamera = Camera.main;
        }
    }
    public virtual void OnDisable()
    {

    }
    void EditorUpdate()
	{
	}

    void Update()
    {
		if(Application.isPlaying)
		{
			if(forceMainCamera)
			{
				if(toCamera!=Camera.main)
				{
					toCamera = Camera.main;
				}		
			}
			if(toCamera!=null)
			{
				this.transform.eulerAngles = toCamera.transform.eulerAngles;
			}
		}
    }
}
