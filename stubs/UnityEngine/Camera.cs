// Stand-in for the Unity engine: an orthographic camera over the screen's size. Nothing is rendered.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		const float orthographicSize = 5;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main => FindMain();

		static Camera FindMain()
		{
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				if (go.GetComponent<Camera>() is Camera camera && camera.enabled) return camera;
			return null;
		}

		float HalfWidth => orthographicSize * Screen.width / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x / Screen.width * 2 - 1) * HalfWidth,
				centre.y + (position.y / Screen.height * 2 - 1) * orthographicSize, centre.z + position.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3((position.x - centre.x) / HalfWidth / 2 + 0.5f,
				(position.y - centre.y) / orthographicSize / 2 + 0.5f, position.z - centre.z);
		}
	}
}
