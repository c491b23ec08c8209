// Stand-ins for the renderers of the standard water (PlanarReflection, WaterBase) and of the mirror
// (MirrorCameraScript). Nothing is drawn: each keeps the camera (and tile) it was last asked to render
// for, as the real renderer would use them.
using UnityEngine;

namespace UnityStandardAssets.Water {
	public class PlanarReflection : WaterTileRenderer { }

	public class WaterBase : WaterTileRenderer { }

	public class WaterTileRenderer : MonoBehaviour {
		public Transform lastTile;
		public Camera lastCamera;

		public void WaterTileBeingRendered (Transform tile, Camera camera) {
			lastTile = tile;
			lastCamera = camera;
		}
	}
}

public class MirrorCameraScript : MonoBehaviour {
	public Camera renderedFor;

	public void RenderMirror () => renderedFor = Camera.current;
}
