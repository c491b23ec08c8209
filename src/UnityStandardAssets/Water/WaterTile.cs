using UnityEngine;

namespace UnityStandardAssets.Water
{
    /// <summary>
    /// Runs in edit mode too, so the scene view camera also triggers the reflection and water
    /// updates below.
    /// </summary>
    [ExecuteInEditMode]
    public class WaterTile : MonoBehaviour
    {
        public PlanarReflection reflection;
        public WaterBase waterBase;

        public void Start()
        {
            AcquireComponents();
        }

        /// <summary>
        /// Fills only references left empty in the Inspector, looking on the parent when there is
        /// one and otherwise on this object. A parent without the component leaves the field null.
        /// </summary>
        void AcquireComponents()
        {
            if (!reflection)
            {
                if (transform.parent)
                {
                    reflection = transform.parent.GetComponent<PlanarReflection>();
                }
                else
                {
                    reflection = transform.GetComponent<PlanarReflection>();
                }
            }

            if (!waterBase)
            {
                if (transform.parent)
                {
                    waterBase = transform.parent.GetComponent<WaterBase>();
                }
                else
                {
                    waterBase = transform.GetComponent<WaterBase>();
                }
            }
        }

        // This is called when it is known that the object will be rendered by some
        // camera. We render reflections and do other updates here.
        // Because the script executes in edit mode, reflections for the scene view
        // camera will just work!
        public void OnWillRenderObject()
        {
            // Camera.current is the camera now rendering this tile. A missing component is
            // skipped.
            if (reflection)
            {
                reflection.WaterTileBeingRendered(transform, Camera.current);
            }
            if (waterBase)
            {
                waterBase.WaterTileBeingRendered(transform, Camera.current);
            }
        }
    }
}
