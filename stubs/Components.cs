// Stand-in for the Unity engine's built-in components and UI, and for Standard Assets' ButtonHandler:
// only the members that the game's scripts call; they hold state and draw or sound nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5, fieldOfView = 60;
	}

	public class SpriteRenderer : Behaviour { }

	public class Collider : Component { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play () => isPlaying = true;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => bools[name] = value;
		public bool GetBool (string name) => bools.GetValueOrDefault (name);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Toggle : Behaviour
	{
		public bool isOn = true;
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	public class ButtonHandler : UnityEngine.MonoBehaviour
	{
		public bool isDown;
		public void SetDownState () => isDown = true;
		public void SetUpState () => isDown = false;
	}
}
