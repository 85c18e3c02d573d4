// Stand-in for the Unity engine (not its code): animation, sound and UI kept as plain data.
using System.Collections.Generic;

namespace UnityEngine {
	// Named parameters only: there is no state machine here.
	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new();
		Dictionary<string, int> ints = new();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { return bools.GetValueOrDefault(name); }

		public void SetInteger(string name, int value) { ints[name] = value; }

		public int GetInteger(string name) { return ints.GetValueOrDefault(name); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }

		internal override Component Copy() {
			Animator copy = (Animator)base.Copy();
			copy.bools = new(bools);
			copy.ints = new(ints);
			return copy;
		}
	}

	public struct AnimatorStateInfo {
		// With no state machine no state is ever playing, so no name matches.
		public bool IsName(string name) { return false; }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		// There is no sound device here.
		public void Play() { }
	}

	public class CanvasGroup : Behaviour {
		public bool blocksRaycasts = true;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
	}

	public interface IBeginDragHandler {
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler {
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler {
		void OnEndDrag(PointerEventData eventData);
	}

	public interface IDropHandler {
		void OnDrop(PointerEventData eventData);
	}
}
