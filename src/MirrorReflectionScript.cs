/*
 * Each time this object is about to render, asks the MirrorCameraScript found under its parent
 * (the parent itself or any descendant) to render the mirror.
 */
using UnityEngine;
using UnityEngine.UI;


	public class MirrorReflectionScript : MonoBehaviour 
	{
		
		private MirrorCameraScript childScript;

		private void Start()
		{
			
			childScript = gameObject.transform.parent.gameObject.GetComponentInChildren<MirrorCameraScript>();
			
			if (childScript == null)
			{
				Debug.LogError("Child script (MirrorCameraScript) should be in sibling object");							
			}
			
		}
			
		private void OnWillRenderObject()
		{
			childScript.RenderMirror();
		}
		
	}
